using System;
using Analog.Generic;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    /// <summary>
    /// The ECG view's reading of the slot it plots out of a data packet, which its DataHandler
    /// calls; as the HR Apps ECG panel reads it.
    /// </summary>
    public partial class ECG
    {
        /// <summary>
        /// Reads the slot's six values (dark, signal, lit of both channels), or with GetI_X set its
        /// impulse value, into the sample; false when the packet is missing.
        /// </summary>
        private bool GetSlotA_TimeView(ref CoolidgeDataPacket CLsample, DataPacketClass datapacket_CL, DataPacketClass datapacket_I, int GetI_X, M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX)
        {
            bool bGotSample = true;
            try
            {
                int index = m_driverclass.GetCoolidgeSampleIndex(SLOTX);
                if (GetI_X > 0)
                {
                    if (datapacket_I != null)
                        CLsample.Impulse1 = datapacket_I.ADPDCL_DATA_I[index / 6];
                    else
                        bGotSample = false;
                }
                else if (datapacket_CL != null)
                {
                    CLsample.strm1_D1 = datapacket_CL.ADPDCL_DATA[index++];
                    CLsample.strm1_S1 = datapacket_CL.ADPDCL_DATA[index++];
                    CLsample.strm1_L1 = datapacket_CL.ADPDCL_DATA[index++];
                    CLsample.strm1_D2 = datapacket_CL.ADPDCL_DATA[index++];
                    CLsample.strm1_S2 = datapacket_CL.ADPDCL_DATA[index++];
                    CLsample.strm1_L2 = datapacket_CL.ADPDCL_DATA[index++];
                }
                else
                {
                    bGotSample = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SlotX_TimeView API = " + ex.ToString());
            }
            return bGotSample;
        }

        /// <summary>
        /// The slot named "SLOT_A".."SLOT_L" read from the packet; any other name reads nothing and
        /// is true.
        /// </summary>
        private bool GetCoolidgeParameters_SlotA(string SlotName, ref CoolidgeDataPacket CL_datasamples, DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            if (SlotName == null || !SlotName.StartsWith("SLOT_") || SlotName.Length != 6)
                return true;
            int slot = SlotName[5] - 'A';
            if (slot < 0 || slot >= 12)
                return true;
            int[] impulse =
            {
                GenerateM2M2Commands.GetI_A, GenerateM2M2Commands.GetI_B, GenerateM2M2Commands.GetI_C, GenerateM2M2Commands.GetI_D,
                GenerateM2M2Commands.GetI_E, GenerateM2M2Commands.GetI_F, GenerateM2M2Commands.GetI_G, GenerateM2M2Commands.GetI_H,
                GenerateM2M2Commands.GetI_I, GenerateM2M2Commands.GetI_J, GenerateM2M2Commands.GetI_K, GenerateM2M2Commands.GetI_L
            };
            return GetSlotA_TimeView(ref CL_datasamples, datapacket_CL, datapacket_I, impulse[slot], (M2M2UARTTransferClass.COOLIDGE_SLOT)(slot + 1));
        }

        /// <summary>
        /// Loads the uV parameters of the ADPD4000 slots (SLOT_A..L) that the view's uV conversion reads by slot
        /// name, as the HR Apps ECG panel loads them; the view base's one is the ADPD108x window's. Only the
        /// last slot's result counts.
        /// </summary>
        private new bool UpdateUVParameter()
        {
            bool bSlotDone = false;
            for (char chrSlot = 'A'; chrSlot <= 'L'; chrSlot++)
            {
                bSlotDone = m_UVCalc.inituVParameters("SLOT_" + chrSlot);
            }
            if (bSlotDone)
            {
                UVCalculation.isuVInitDone = true;
            }
            return bSlotDone;
        }
    }
}
