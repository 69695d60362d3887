/*
 * Holds the full list of RENNEZOTestcase entries, each with its slots.
 */
using System.Collections.Generic;

namespace ADPD4x00.Util
{
    public class SolreRelTestCases
    {
        public List<RENNEZOTestcase> RENNEZO_Testcases { get; set; }
    }
}
