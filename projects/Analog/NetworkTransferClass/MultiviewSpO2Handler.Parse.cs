using System;
using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>The reply parsers the transport hands multi-view replies to.</summary>
    public partial class MultiviewSpO2Handler
    {
        /// <summary>The EDA baseline impedance the board reported last.</summary>
        public CSharpSdkWrapper.get_baseline_imp eda_baseline_imp;
        /// <summary>The EDA RTIA calibration table the board reported last.</summary>
        public CSharpSdkWrapper.RtiaTable rtia_table;

        /// <summary>
        /// SwO2 LCFG read reply: entry count (16 bit) at 9, then per entry a 16-bit address and a
        /// 16-bit value from 11, as the other multi-read replies; kept in regdata.
        /// </summary>
        public void Parse_SwO2LCFG_Multi_Read_Resp(byte[] parsedData)
        {
            try
            {
                regdata = new Dictionary<int, int>();
                int count = (parsedData[10] & 0xFF) | ((parsedData[9] << 8) & 0xFF00);
                for (int i = 0; i < count && 14 + i * 4 < parsedData.Length; i++)
                {
                    int address = (parsedData[11 + i * 4] & 0xFF) | ((parsedData[12 + i * 4] << 8) & 0xFF00);
                    int value = (parsedData[13 + i * 4] & 0xFF) | ((parsedData[14 + i * 4] << 8) & 0xFF00);
                    regdata[address] = value;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_SwO2LCFG_Multi_Read_Resp API = " + e);
            }
        }

        public void Parse_EDA_Multi_Read_Resp(ref CSharpSdkWrapper.get_baseline_imp baselineImpedance)
        {
            eda_baseline_imp = baselineImpedance;
        }

        public void ParseRTIATable_Resp(CSharpSdkWrapper.RtiaTable table)
        {
            rtia_table = table;
        }
    }
}
