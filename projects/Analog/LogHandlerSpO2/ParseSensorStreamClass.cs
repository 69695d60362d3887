/*
 * Keeps sample buffers for math operations, indexed by slot (twelve entries) and data index (six
 * lists per slot), and converts stream timestamps to times relative to the logging start.
 * Init_MathOper_List must run before AddSlotData or GetChannelData, because both index into the
 * list it builds. MinChannelDataCount resolves each source selected for a math entry to a slot and
 * data index, then reports the shortest matching buffer. Timestamps are shifted by epochTS and
 * then measured from ParseM2M2headerClass.epochdatetime.
 */
using RegisterClass;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogHandlerSpO2
{
    partial class ParseSensorStreamClass
    {


        /// <summary>
        /// Keeps the low 14 bits of a raw value.
        /// </summary>
        const short PRM_DATA_VALUE_MASK = 0x3FFF;
        const short PRM_SIGN_EXTENSION_MASK = 0x3000;

        const string strSlotNone = "PLOT_OFF";
        const string strSlotA = "SLOT_A";
        const string strSlotB = "SLOT_B";
        const string strSlotC = "SLOT_C";
        const string strSlotD = "SLOT_D";
        const string strSlotE = "SLOT_E";
        const string strSlotF = "SLOT_F";
        const string strSlotG = "SLOT_G";
        const string strSlotH = "SLOT_H";
        const string strSlotI = "SLOT_I";
        const string strSlotJ = "SLOT_J";
        const string strSlotK = "SLOT_K";
        const string strSlotL = "SLOT_L";

        public static List<PacketStructureClass.ECGUnitPair> ECG_Filter;    //Global data list for Ecg Filter Data

        public static List<PacketStructureClass.EcgQoffset_Pair> ecgdataQoffset;    //Global data list for Ecg Filter Data with QOffset
        public static List<PacketStructureClass.AdpdCl_Pair> unitData_cl;   //Global data list for ADPDCL Unit Data
        public static List<PacketStructureClass.AdpdClFilter_Pair> filteredData_cl;     //Global data list for ADPDCL Filtered Data
        public static List<PacketStructureClass.ECGUnitPair> ECG_Unit;  //Global data list for ECG Unit Data
        public static List<PacketStructureClass.ADPDCL_MathPair> math_cl;

        static double OprVal;
        static ADPDCLUpdateGraphData CoolidgeData;   //Object for ADPDCL Data
        static ADPDUpdateGraphData ADPDData;     //Object for ADPD Data

        public static void Init_MathOper_List()
        {
            //init list        
            mathOpr_Lst.Clear();

            // Slot indices 0 to 11, the same count as the SLOT_A to SLOT_L names; data indices 0
            // to 5 match the dataIndex values that getSourceDataIndex produces.
            for (int i = 0; i < 12; i++)
            {
                mathOpr_Lst.Add(new MathList { slot = i, lst_ChData = new Dictionary<int, List<double>>() });
                for (int j = 0; j < 6; j++)
                {
                    mathOpr_Lst[i].lst_ChData.Add(j, new List<double>());
                }
            }
        }

        private static void AddSlotData(int slot, int Channel, double data)
        {
            try
            {
                // A bad slot or channel is only logged, so that sample is dropped and parsing goes
                // on.
                mathOpr_Lst[slot].lst_ChData[Channel].Add(data);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in AddSlotData: " + ex.Message);
            }
        }
        public static List<double> GetChannelData(int slot, int Channel)
        {
            // Returns the stored list itself, so the caller sees later appends; a bad index throws
            // here.
            return mathOpr_Lst[slot].lst_ChData[Channel];
        }

        public static int MinChannelDataCount(int j)
        {
            int dataIndex = 0, channelIndex = 0;
            List<int> count = new List<int>();
            for (int k = 0; k < MathOperation.math_list[j].no_of_rows; k++)
            {
                // Resets for each row, so a source with no recognised token falls back to index 0
                // and does not reuse the previous row's values.
                dataIndex = 0;
                channelIndex = 0;

                int slotIndex = ParseM2M2headerClass.getSlotIndex(MathOperation.math_list[j].sourceSelected_lst[k]);
                getSourceDataIndex(MathOperation.math_list[j].sourceSelected_lst[k], ref dataIndex, ref channelIndex);
                List<double> lst = GetChannelData(slotIndex, dataIndex);
                count.Add(lst.Count);
            }
            // With sources whose buffers hold 120 and 118 samples, the result is 118. Min throws
            // if no_of_rows is 0.
            return count.Min();
        }

        public static void getSourceDataIndex(string sourceSelected, ref int dataIndex, ref int channelIndex)
        {
            // Tokens are tested in order and the first match wins. "S2" gives dataIndex 4 and
            // channelIndex 1. If no token matches, both ref values keep what the caller passed in.
            if (sourceSelected.Contains("D1"))
            {
                dataIndex = 0;
                channelIndex = 0;
            }
            else if (sourceSelected.Contains("S1"))
            {
                dataIndex = 1;
                channelIndex = 1;
            }
            else if (sourceSelected.Contains("L1"))
            {
                dataIndex = 2;
                channelIndex = 2;
            }
            else if (sourceSelected.Contains("D2"))
            {
                dataIndex = 3;
                channelIndex = 0;
            }
            else if (sourceSelected.Contains("S2"))
            {
                dataIndex = 4;
                channelIndex = 1;
            }
            else if (sourceSelected.Contains("L2"))
            {
                dataIndex = 5;
                channelIndex = 2;
            }
        }

        //Function to get Timestamp in Epoch relative to the logging start datetime
        public static double? GetEpochDeltaTime(double? ts)
        {
            // A null ts gives null. For example, ts 5, epochTS 1000 and epochdatetime 900 give
            // 105.
            return (ts + epochTS) - ParseM2M2headerClass.epochdatetime;
        }
    }
}
