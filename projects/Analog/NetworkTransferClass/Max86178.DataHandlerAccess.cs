namespace Analog.NetworkTransferClass
{
    /// <summary>The transport members the MAX86178 application's data handler calls.</summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The MAX86178 log handler (MAX86178LoggingHandler), created with the other log handlers.</summary>
        public MAX86178LoggingHandler max86178Logging_Inst;

        /// <summary>The MAX86178 slots as the handler reads them: active slots and the last sample of each channel.</summary>
        public CoolidgeSettings max86178_settings = new CoolidgeSettings();

        /// <summary>
        /// Sends the AGC on/off control (SET_AGC, 0x76) with the slots' status bytes to the optical sensor
        /// (0xC110, which answers SET_AGC_RESP) and waits for the reply.
        /// </summary>
        public bool Set_AGC_Control(byte[] reg_info, int size)
        {
            byte[] payload = new byte[size];
            System.Array.Copy(reg_info, payload, size);
            WaitHandle_Reset();
            Send_EncodedCmd(generateM2M2CommandInst.m2m2_SET_AGC_REQ(payload));
            return Waiting_for_Response();
        }
    }

    public partial class GenerateM2M2Commands
    {
        /// <summary>The AGC status byte (on/off) each active slot gets in the AGC control.</summary>
        public byte AGC_StatusByte;

        public byte[] m2m2_SET_AGC_REQ(object argument)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, m2m2_cmd.M2M2_CMD_SET_AGC_ONOFF_REQ, argument);
        }
    }
}
