using System.Collections.Generic;

namespace SolreRel.Util
{
    /// <summary>
    /// Top-level holder for the list of test cases.
    /// </summary>
    public class SolreRelTestCases
    {
        public List<RENNEZOTestcase> RENNEZO_Testcases { get; set; }
    }
}
