using System;
using System.Collections.Generic;
using System.IO;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The requests the views send: the BCM sweep and DFT
    /// settings, an application's LCFG field, the 32-bit AD5940 registers and its configuration, and
    /// the settings lines the views add to an open raw-data log.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public string adxl_logStatus = "";
        public bool Connection_Established;
        public bool is_ADPD185_device;
        public bool is_bcm_config_opened;

        /// <summary>A request of one command with the given payload from the tool to an application address.</summary>
        private byte[] ViewRequest(ushort destination, byte command, byte[] payload)
        {
            ushort length = (ushort)(8 + 2 + payload.Length);
            byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, destination, length, 0);
            byte[] cmdStatus = m2m2_cmd.get_cmd_status(command, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            return m2m2_inst.concatbytearray(header, cmdStatus, payload);
        }

        /// <summary>Starts the BCM frequency sweep (SWEEP_FREQ_ENABLE).</summary>
        public bool BCM_SweepFreqEnable()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_CMD_SWEEP_FREQ_ENABLE_REQ, new byte[0]), "BCM SWEEP ENABLE");
        }

        /// <summary>Sets the number of DFT points of the BCM measurement (SET_DFT_NUM).</summary>
        public bool BCM_SetDFTNum(byte dftNum)
        {
            if (is_not_responding)
                return false;
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_CMD_SET_DFT_NUM_REQ, new byte[] { dftNum }), "BCM SET DFT NUM");
        }

        /// <summary>
        /// Writes one LCFG field of the current application (BCM, ECG, EDA, else PPG): one
        /// operation, the field number and its 32-bit value.
        /// </summary>
        public bool Lcfg_WriteRegiser(byte field, uint value)
        {
            if (is_not_responding)
                return false;
            ushort destination;
            byte command;
            switch (m2m2_cmd.ApplicationType)
            {
                case M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION:
                    destination = m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM;
                    command = M2M2CommandSerializer.RALDAREN_MAIL_BCM_APP_CMD_WRITE_LCFG_REQ;
                    break;
                case M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION:
                    destination = m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG;
                    command = M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_ECG_CMD_WRITE_LCFG_REQ;
                    break;
                case M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION:
                    destination = m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA;
                    command = M2M2CommandSerializer.RALDAREN_MAIL_EDA_IMPEDANCE_CMD_WRITE_LCFG_REQ;
                    break;
                default:
                    destination = m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG;
                    command = M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_PPG_CMD_WRITE_LCFG_REQ;
                    break;
            }
            List<byte> payload = new List<byte> { 1, field };
            payload.AddRange(BitConverter.GetBytes(value));
            return SendAndWait(ViewRequest(destination, command, payload.ToArray()), "LCFG WRITE");
        }

        /// <summary>Writes a 32-bit AD5940 register (address and value, 32 bit each).</summary>
        public bool WriteRegiserADPD5940(uint address, uint value)
        {
            if (is_not_responding)
                return false;
            List<byte> payload = new List<byte> { 1 };
            payload.AddRange(BitConverter.GetBytes(address));
            payload.AddRange(BitConverter.GetBytes(value));
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_WRITE_REG_16_REQ, payload.ToArray()), "AD5940 REG WRITE");
        }

        /// <summary>
        /// Reads a 32-bit AD5940 register; the reply carries the address and the value, 32 bit
        /// each, from byte 11.
        /// </summary>
        public bool ReadRegisterADPD5940(uint address, ref uint data)
        {
            if (is_not_responding)
                return false;
            Drain(registerDataQueue);
            List<byte> payload = new List<byte> { 1 };
            payload.AddRange(BitConverter.GetBytes(address));
            payload.AddRange(new byte[4]);
            if (!SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_REQ, payload.ToArray()), "AD5940 REG READ"))
                return false;
            byte[] reply = TakeReply(registerDataQueue, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_RESP);
            if (reply == null || reply.Length < 19)
                return false;
            data = BitConverter.ToUInt32(reply, 15);
            return true;
        }

        /// <summary>Loads the EDA application's default configuration (LOAD_CFG).</summary>
        public bool LoadEDAConfig()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ, new byte[0]), "EDA LOAD CONFIG");
        }

        /// <summary>The slot a letter names ("A" .. "L", also "SLOT_A" or "Slot A").</summary>
        public COOLIDGE_SLOT GetSlot(string slot)
        {
            string letter = slot.Trim().Substring(slot.Trim().Length - 1).ToUpperInvariant();
            return (COOLIDGE_SLOT)(letter[0] - 'A' + 1);
        }

        /// <summary>Adds the Q-offset of each channel (mean of its collected values) to the open raw-data log.</summary>
        public void QOffset_Settings()
        {
            WriteLogSettings(string.Format("QOffset A: {0} {1} {2} {3}; B: {4} {5} {6} {7}",
                Mean(offsetlistCH1_A), Mean(offsetlistCH2_A), Mean(offsetlistCH3_A), Mean(offsetlistCH4_A),
                Mean(offsetlistCH1_B), Mean(offsetlistCH2_B), Mean(offsetlistCH3_B), Mean(offsetlistCH4_B)));
        }

        /// <summary>Adds the CTR parameters of slots A and B to the open raw-data log.</summary>
        public void CTR_Log_Settings()
        {
            WriteLogSettings(string.Format("CTR A: pulses {0} width {1} integ {2} tia {3} led {4} current {5}; B: pulses {6} width {7} integ {8} tia {9} led {10} current {11}",
                slotA_CTR.PulseNumber, slotA_CTR.PulseWidth, slotA_CTR.IntegRegVal, slotA_CTR.TiaFeedbackReg, slotA_CTR.LedSelect, slotA_CTR.FinalLedCurrent,
                slotB_CTR.PulseNumber, slotB_CTR.PulseWidth, slotB_CTR.IntegRegVal, slotB_CTR.TiaFeedbackReg, slotB_CTR.LedSelect, slotB_CTR.FinalLedCurrent));
        }

        private static double Mean(List<double> values)
        {
            if (values.Count == 0)
                return 0;
            double sum = 0;
            foreach (double v in values)
                sum += v;
            return sum / values.Count;
        }

        private void WriteLogSettings(string line)
        {
            try
            {
                if (rawdataFileWriter != null)
                    rawdataFileWriter.Write(System.Text.Encoding.ASCII.GetBytes("# " + line + Environment.NewLine));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in WriteLogSettings: " + ex.Message);
            }
        }
    }
}
