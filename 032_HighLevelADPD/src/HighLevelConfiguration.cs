using Analog;
using Analog.ADPD;
using Analog.Functions;

namespace HighLevelADPD
{
    /// <summary>
    /// Declared with no members.
    /// </summary>
    public class HighLevelConfiguration
    {
    }
}
