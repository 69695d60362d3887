
/*
 * Declares an internal class with only a parameterless constructor and no state.
 */
namespace HR_Applications.PPG
{
    internal class ADPDSource15
    {
        public ADPDSource15()
        {
        }
    }
}
