using System;
using System.Collections.Generic;
using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// Keeps what the board reports about its PSMs (the multimode sensor modules): the slot
    /// sources that stream through them, their info, data rates, and the replies of clock
    /// calibration and AGC, which it hands on to the handlers the data handlers set.
    /// </summary>
    public partial class PSMHandler
    {
        private readonly M2M2UARTTransferClass uarttransferclass;

        /// <summary>Stream sources (slot UIDs) of all PSMs; Data_splitter sends their frames to the SDK.</summary>
        public List<ushort> lst_AllSlotUID = new List<ushort>();
        public List<object> lst_PSMinfo = new List<object>();
        public List<object> lst_DataRate = new List<object>();
        public List<object> lst_SysDataRate = new List<object>();

        public Action<List<object>> OnClockCalibResp_Received;
        public Action<List<object>> OnAGC_StatusResp_Received;
        public Action<List<object>> OnCommandResp_Received;
        public Action<List<object>> OnDecimationResp_Received;
        public Action<List<object>> OnLogCompletionResp_Received;
        public Action<List<object>> OnLogCompletionRespADPD_Received;

        public PSMHandler(M2M2UARTTransferClass _uartTransferClass)
        {
            uarttransferclass = _uartTransferClass;
        }

        static ushort U16(byte[] packet, int index)
        {
            return (ushort)(packet[index] | (packet[index + 1] << 8));
        }

        /// <summary>Clock calibration reply: true when the status byte is OK.</summary>
        public void ParseClockCalibResp(byte[] packet)
        {
            OnClockCalibResp_Received?.Invoke(new List<object> { packet[9] == 0x00 });
        }

        /// <summary>AGC status reply: the status byte and the AGC state bytes that follow it.</summary>
        public void Parse_AGC_Status_Response(byte[] packet)
        {
            List<object> values = new List<object> { packet[9] == 0x00 };
            for (int i = 10; i < packet.Length; i++)
            {
                values.Add(packet[i]);
            }
            OnAGC_StatusResp_Received?.Invoke(values);
        }

        /// <summary>PSM count reply: a new list of PSMs follows, so the known ones are cleared.</summary>
        public void Parse_PSMCountResponse(byte[] packet)
        {
            lst_PSMinfo.Clear();
            lst_AllSlotUID.Clear();
        }

        /// <summary>
        /// PSM info reply: PSM id at 10, library state at 11, then the 16-bit slot UIDs of the
        /// PSM (little-endian) to the end of the frame.
        /// </summary>
        public void Parse_PSMInfo(byte[] packet)
        {
            PSMInfo info = new PSMInfo();
            info.PSMID = packet[10];
            info.isLibActive = packet[11] != 0;
            for (int i = 12; i + 1 < packet.Length; i += 2)
            {
                ushort uid = U16(packet, i);
                if (!lst_AllSlotUID.Contains(uid))
                {
                    lst_AllSlotUID.Add(uid);
                }
            }
            lst_PSMinfo.Add(info);
        }

        /// <summary>PSM data rate reply: the 16-bit rate at 10.</summary>
        public void Parse_PSMDataRate(byte[] packet)
        {
            lst_DataRate.Add(U16(packet, 10));
        }

        /// <summary>Host (system) data rate reply: the 16-bit rate at 10.</summary>
        public void Parse_HostDataRate(byte[] packet)
        {
            lst_SysDataRate.Add(U16(packet, 10));
        }
    }
}
