using System;
using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The register access of the ADPD4x00 (ADPDCL) application that its views and high-level window use:
    /// 16-bit registers at 16-bit addresses of the ADPDCL sensor (READ_REG_16/WRITE_REG_16: count, then
    /// address and value u16 pairs; the reply holds the count at 10, the address at 11, the value at 13).
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public bool ReadRegisterADPDCL(ushort address, out ushort value)
        {
            value = 0;
            if (is_not_responding)
                return false;
            Drain(registerDataQueue);
            List<byte> payload = new List<byte> { 1 };
            payload.AddRange(BitConverter.GetBytes(address));
            payload.AddRange(new byte[2]);
            if (!SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_REQ, payload.ToArray()), "ADPDCL REG READ"))
                return false;
            byte[] reply = TakeReply(registerDataQueue, m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_READ_REG_16_RESP);
            if (reply == null || reply.Length < 15)
                return false;
            value = BitConverter.ToUInt16(reply, 13);
            return true;
        }

        public bool WriteRegisterADPDCL(ushort address, ushort value)
        {
            if (is_not_responding)
                return false;
            List<byte> payload = new List<byte> { 1 };
            payload.AddRange(BitConverter.GetBytes(address));
            payload.AddRange(BitConverter.GetBytes(value));
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_WRITE_REG_16_REQ, payload.ToArray()), "ADPDCL REG WRITE");
        }
    }
}
