/*
 * Part of a partial class that keeps shared static buffers for parsed sensor streams and gathers
 * per-slot, per-channel values for math operations on CSV data. Init_MathOper_List fills
 * mathOpr_Lst with 12 slots of 6 channel lists each. AddSlotData appends to those lists, and
 * GetChannelData hands them out. MinChannelDataCount uses getSourceDataIndex to find the shortest
 * list among a math operation's selected sources. Init_MathOper_List must run first, since the
 * other list methods index mathOpr_Lst directly.
 */
using LogHandlerSpO2;
using System;
using System.Collections.Generic;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;
using Analog.QRSDetector;
using System.Collections;


namespace M2M2toJSON
{
    partial class ParseSensorStreamClass
    {
        /// <summary>
        /// 0x3FFF keeps the low 14 bits of a value, and 0x3000 selects bits 12 and 13.
        /// </summary>
        private const Int16 PRM_DATA_VALUE_MASK = 0x3FFF;
        private const Int16 PRM_SIGN_EXTENSION_MASK = 0x3000;

        /// <summary>
        /// There are twelve names from SLOT_A to SLOT_L, the same count as the 12 slots built in
        /// Init_MathOper_List.
        /// </summary>
        private const string strSlotNone = "PLOT_OFF";
        private const string strSlotA = "SLOT_A";
        private const string strSlotB = "SLOT_B";
        private const string strSlotC = "SLOT_C";
        private const string strSlotD = "SLOT_D";
        private const string strSlotE = "SLOT_E";
        private const string strSlotF = "SLOT_F";
        private const string strSlotG = "SLOT_G";
        private const string strSlotH = "SLOT_H";
        private const string strSlotI = "SLOT_I";
        private const string strSlotJ = "SLOT_J";
        private const string strSlotK = "SLOT_K";
        private const string strSlotL = "SLOT_L";

        /// <summary>
        /// These lists are static, so every caller of the class shares one copy of each.
        /// </summary>
        public static List<PacketStructureClass.ECGUnitPair> ECG_Filter = new List<PacketStructureClass.ECGUnitPair>();
        public static List<PacketStructureClass.EcgQoffset_Pair> ecgdataQoffset = new List<PacketStructureClass.EcgQoffset_Pair>();

        public static List<PacketStructureClass.AdpdCl_Pair> unitData_cl = new List<PacketStructureClass.AdpdCl_Pair>();
        public static List<PacketStructureClass.AdpdClFilter_Pair> filteredData_cl = new List<PacketStructureClass.AdpdClFilter_Pair>();
        public static List<PacketStructureClass.ECGUnitPair> ECG_Unit = new List<PacketStructureClass.ECGUnitPair>();
        public static List<PacketStructureClass.ADPDCL_MathPair> math_cl = new List<PacketStructureClass.ADPDCL_MathPair>();

        static double OprVal = 0;
        static ADPDCLUpdateGraphData CoolidgeData = new ADPDCLUpdateGraphData();
        static ADPDUpdateGraphData ADPDData = new ADPDUpdateGraphData();

        /// <summary>
        /// ecgPlugins starts empty, and currentEcgPlugin is null until something assigns it.
        /// </summary>
        public static IEnumerable<IECG> ecgPlugins=new List<IECG>();
        public static IECG currentEcgPlugin;

        #region Math_Operation_OnCSV_Data

        public static void Init_MathOper_List()
        {
            //Initialize per slot math operation channel specific value for each chanal
            mathOpr_Lst.Clear();
            // The list is cleared first, so each slot's list index equals its slot number, 0 to
            // 11, and repeated calls don't add extra slots.
            for (int slot_index = 0; slot_index < 12; slot_index++)
            {
                mathOpr_Lst.Add(new MathList() { slot = slot_index, lst_ChData = new Dictionary<int, List<double>>() });
                for (int j = 0; j < 6; j++)
                {
                    // This index lookup is valid because the slot was just added at position
                    // slot_index.
                    MathList m = mathOpr_Lst[slot_index];
                    // Keys 0 to 5 are the dataIndex values that getSourceDataIndex produces.
                    m.lst_ChData.Add(j, new List<double>());
                }
            }
        }

        private static void AddSlotData(int slot, int Channel, double data)
        {
            //add per slot channel value into list for Math operation
            try
            {
                // A slot out of range or a missing channel key is caught here: the value is
                // dropped and only a console message is written.
                List<double> channelSpecificList = mathOpr_Lst[slot].lst_ChData[Channel];
                channelSpecificList.Add(data);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception in AddSlotData: " + e.Message);
            }
        }

        public static List<double> GetChannelData(int slot, int Channel)
        {
            // Unlike AddSlotData, nothing is caught here, so a bad slot or channel throws. The
            // stored list itself is returned, so changes the caller makes to it alter the buffer.
            List<double> channelSpecificList = mathOpr_Lst[slot].lst_ChData[Channel];   //get slot specific channel data
            return channelSpecificList;
        }

        public static int MinChannelDataCount(int curIndex)
        {
            int slotIndex = 0;
            int dataIndex = 0, channelIndex = 0;
            List<int> ChannelData_Count_lst = new List<int>();
            int minCount = 0;

            // There is one row per selected source in the math operation.
            for (int row = 0; row < MathOperation.math_list[curIndex].no_of_rows; row++) 
            {
                slotIndex = 0; dataIndex = 0; channelIndex = 0;

                //Get  slot  and  sourcechannel
                slotIndex = ParseM2M2headerClass.getSlotIndex(MathOperation.math_list[curIndex].sourceSelected_lst[row]);
                //Get sourceSelected dataindex and channelindex
                getSourceDataIndex(MathOperation.math_list[curIndex].sourceSelected_lst[row], ref dataIndex, ref channelIndex);

                //Get per channel data
                List<double> lstChData = GetChannelData(slotIndex, dataIndex);
                ChannelData_Count_lst.Add(lstChData.Count);
            }
            // For example, counts 120, 98 and 130 give 98. If there are no rows, Min throws
            // InvalidOperationException.
            minCount = ChannelData_Count_lst.Min();
            return minCount;
        }

        /// <summary>
        /// The tests run in order and the first match wins, so a source that contains both "D1" and
        /// "S2" resolves as D1. If nothing matches, both refs keep the caller's values, which is 0
        /// from MinChannelDataCount. For example, "S2" gives dataIndex 4 and channelIndex 1.
        /// </summary>
        public static void getSourceDataIndex(string sourceSelected, ref int dataIndex, ref int channelIndex)
        {
            if ((sourceSelected.Contains("D1")))
            {
                dataIndex = 0;
                channelIndex = 0;
            }
            else if ((sourceSelected.Contains("S1")))
            {
                dataIndex = 1;
                channelIndex = 1;
            }
            else if ((sourceSelected.Contains("L1")))
            {
                dataIndex = 2;
                channelIndex = 2;
            }
            else if ((sourceSelected.Contains("D2")))
            {
                dataIndex = 3;
                channelIndex = 0;
            }
            else if ((sourceSelected.Contains("S2")))
            {
                dataIndex = 4;
                channelIndex = 1;
            }
            else if ((sourceSelected.Contains("L2")))
            {
                dataIndex = 5;
                channelIndex = 2;
            }

        }

        #endregion

        /// <summary>
        /// A null ts makes the result null. For example, ts 5, epochTS 1000 and epochdatetime 900
        /// give 105.
        /// </summary>
        public static double? GetEpochDeltaTime(double? ts)
        {
            double? timeD = null;
            timeD = ts + epochTS;
            timeD = timeD - ParseM2M2headerClass.epochdatetime;
            return timeD;
        }
    }
}
