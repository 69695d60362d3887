namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The float-mode configuration request; the board answers FLOATMODE_CFG_RESP (0x4E), which the receiver puts in calibrationInfoQueue.</summary>
        const byte FLOATMODE_CFG_REQ = FLOATMODE_CFG_RESP - 1;

        /// <summary>
        /// The operating-mode (float) calibration the views run between their two slot-mode calls: the ADPD
        /// works out its float-mode registers (FLOATMODE_CFG). True when the board replied with status OK; the
        /// views then read the registers back (m_registersToupdate), or write the saved ones back on false.
        /// </summary>
        public bool Mode_calibration()
        {
            if (is_not_responding)
            {
                return false;
            }
            Drain(calibrationInfoQueue);
            ushort adpd = m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD;
            byte[] _header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, adpd, 10, 0);
            byte[] _cmd_status = m2m2_cmd.get_cmd_status(FLOATMODE_CFG_REQ, m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            byte[] request = m2m2_inst.concatbytearray(_header, _cmd_status);
            if (!SendAndWait(request, "FLOATMODE CFG", () => HasReply(calibrationInfoQueue, adpd, FLOATMODE_CFG_RESP)))
            {
                return false;
            }
            byte[] reply = TakeReply(calibrationInfoQueue, adpd, FLOATMODE_CFG_RESP);
            return reply != null && reply[9] == m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK;
        }
    }
}
