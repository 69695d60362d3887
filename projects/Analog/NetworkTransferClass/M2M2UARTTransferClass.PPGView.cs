using System;
using System.Collections.Generic;
using System.Linq;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the PPG debug window (with the PPG view) asks of the transport: the PPG application's
    /// debug queries (CTR value, signal metrics, state info), sent to the PPG application (0xC300) and answered into
    /// adpdInfoQueue.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>A request of the PPG application: header, command, status OK, payload.</summary>
        byte[] PPGRequest(byte command, params byte[] payload)
        {
            byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, (ushort)(10 + payload.Length), 0);
            byte[] request = new byte[10 + payload.Length];
            Array.Copy(header, request, header.Length);
            request[8] = command;
            Array.Copy(payload, 0, request, 10, payload.Length);
            return request;
        }

        /// <summary>Sends a PPG query and returns the payload (from byte 10) of its reply, null when none came.</summary>
        byte[] PPGQuery(byte command, byte response, string name, params byte[] payload)
        {
            if (is_not_responding)
                return null;
            Drain(adpdInfoQueue);
            ushort ppg = m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG;
            if (!SendAndWait(PPGRequest(command, payload), name, () => HasReply(adpdInfoQueue, ppg, response)))
                return null;
            byte[] reply = TakeReply(adpdInfoQueue, ppg, response);
            return reply == null ? null : reply.Skip(10).ToArray();
        }

        static long UInt32At(byte[] payload, int index)
        {
            return payload != null && index + 4 <= payload.Length ? BitConverter.ToUInt32(payload, index) : 0;
        }

        /// <summary>The CTR value of the PPG algorithm (GET_CTRVALUE, reply: u32).</summary>
        public void Get_CTR_Value(ref long ctrValue)
        {
            byte[] payload = PPGQuery(M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_GET_CTRVALUE_REQ, M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_GET_CTRVALUE_RESP, "GET CTR");
            ctrValue = UInt32At(payload, 0);
        }

        /// <summary>The three signal metrics of the PPG algorithm (GET_SMETRICS, reply: three u32).</summary>
        public void Get_S_Metrics(ref long metrics1, ref long metrics2, ref long metrics3)
        {
            byte[] payload = PPGQuery(M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_GET_SMETRICS_REQ, M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_GET_SMETRICS_RESP, "GET METRICS");
            metrics1 = UInt32At(payload, 0);
            metrics2 = UInt32At(payload, 4);
            metrics3 = UInt32At(payload, 8);
        }

        /// <summary>
        /// The ten info values of a state of the PPG algorithm (GET_STATES_INFO with the state byte; reply: the ten
        /// bytes deserialize_PS_PPG reads).
        /// </summary>
        public void Get_State_Info(ushort state, ref long state1, ref long state2, ref long state3, ref long state4, ref long state5,
            ref long state6, ref long state7, ref long state8, ref long state9, ref long state10)
        {
            byte[] payload = PPGQuery(M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_REQ, M2M2CommandSerializer.RALDAREN_MAIL_PPG_APP_CMD_GET_STATES_INFO_RESP, "GET STATE INFO", (byte)state);
            long[] info = new long[10];
            for (int i = 0; payload != null && i < 10 && i < payload.Length; i++)
                info[i] = payload[i];
            state1 = info[0]; state2 = info[1]; state3 = info[2]; state4 = info[3]; state5 = info[4];
            state6 = info[5]; state7 = info[6]; state8 = info[7]; state9 = info[8]; state10 = info[9];
        }
    }
}
