using System;
using System.Collections.Generic;
using System.Linq;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the PPG view (049) and its debug window ask of the transport and no file held: the hand-over of control
    /// between views, the ADPD4000 slot reads, and the PPG application's debug queries (CTR value, signal metrics,
    /// state info), sent to the PPG application (0xC300) and answered into adpdInfoQueue.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Set while another view takes the board (a running view stops) and when it gives it back (the view restarts).</summary>
        public bool isGetControl, isSetControl;

        /// <summary>The views stopped when another took control, by the application they play; they play again when control returns.</summary>
        public List<string> viewplayList = new List<string>();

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

        /// <summary>
        /// Reads the settings of the twelve ADPD4000 slots (GET_SLOT 0x48 to 0xC110, one request a slot); the replies
        /// come to lst_getSlotInfoQueue through the receive path.
        /// </summary>
        public void Coolidge_getSlot()
        {
            lst_getSlotInfoQueue.Clear();
            for (byte slot = 1; slot <= 12 && !is_not_responding; slot++)
            {
                byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC110, 11, 0);
                byte[] request = new byte[11];
                Array.Copy(header, request, header.Length);
                request[8] = M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_ADPD_COMMAND_GET_SLOT_REQ;
                request[10] = slot;
                int before = lst_getSlotInfoQueue.Count;
                SendAndWait(request, "GET SLOT", () => lst_getSlotInfoQueue.Count > before);
            }
        }

        /// <summary>
        /// Reads whether each ADPD4000 slot is powered (GET_SLOT_ACTIVE 0x6E to 0xC110 with the slot number; reply 0x6F:
        /// slot number at 10, state at 11, queued in registerDataQueue) into cl_settings.active_slot.
        /// </summary>
        public void get_Slot_Power()
        {
            for (byte slot = 1; slot <= 12 && !is_not_responding; slot++)
            {
                Drain(registerDataQueue);
                byte[] header = m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, 0xC110, 11, 0);
                byte[] request = new byte[11];
                Array.Copy(header, request, header.Length);
                request[8] = RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SLOT_ACTIVE_RESP - 1;
                request[10] = slot;
                if (SendAndWait(request, "GET SLOT ACTIVE", () => HasReply(registerDataQueue, 0xC110, RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SLOT_ACTIVE_RESP)))
                {
                    byte[] reply = TakeReply(registerDataQueue, 0xC110, RALDAREN_MAIL_APPLICATION_COMMON_CMD_GET_SLOT_ACTIVE_RESP);
                    if (reply != null && reply.Length > 11)
                        cl_settings.active_slot[slot - 1] = reply[11] != 0;
                }
            }
        }
    }
}
