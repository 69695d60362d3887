using System.Collections.Generic;

namespace SolreRel.Util
{
    /// <summary>
    /// A named test case and the slots it uses.
    /// </summary>
    public class RENNEZOTestcase
    {
        public string TestCaseName { get; set; }

        public List<SlotInfo> SlotInfo { get; set; }
    }
}
