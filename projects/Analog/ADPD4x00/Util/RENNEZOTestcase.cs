/*
 * A named test case with its list of slot entries.
 */
using System.Collections.Generic;

namespace ADPD4x00.Util
{
    public class RENNEZOTestcase
    {
        public string TestCaseName { get; set; }

        public List<SlotInfo> SlotInfo { get; set; }
    }
}
