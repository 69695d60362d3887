using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the WPF ADPD view keeps on the transport: the null offset's sum samples of
    /// slots A and B (the channels' lists are in M2M2UARTTransferClass.ViewState.cs), the math operation's copies of all of them, and the
    /// view's subscriber count per ADPD slot.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public List<double> offsetlistSUM16_A = new List<double>(), offsetlistSUM32_A = new List<double>();
        public List<double> offsetlistSUM16_B = new List<double>(), offsetlistSUM32_B = new List<double>();
        public List<double> offsetlistCH1_A_MATH = new List<double>(), offsetlistCH2_A_MATH = new List<double>(), offsetlistCH3_A_MATH = new List<double>(),
            offsetlistCH4_A_MATH = new List<double>(), offsetlistSUM16_A_MATH = new List<double>(), offsetlistSUM32_A_MATH = new List<double>();
        public List<double> offsetlistCH1_B_MATH = new List<double>(), offsetlistCH2_B_MATH = new List<double>(), offsetlistCH3_B_MATH = new List<double>(),
            offsetlistCH4_B_MATH = new List<double>(), offsetlistSUM16_B_MATH = new List<double>(), offsetlistSUM32_B_MATH = new List<double>();
        public Dictionary<ADPDSLOT, int> dict_adpd_activeSlots = new Dictionary<ADPDSLOT, int>();
    }
}
