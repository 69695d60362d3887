/*
 * Declares an empty configuration class in the HighLevelADPD namespace, with no members.
 */
using Analog;

namespace HighLevelADPD
{
    public class HighLevelConfiguration
    {
    }
}
