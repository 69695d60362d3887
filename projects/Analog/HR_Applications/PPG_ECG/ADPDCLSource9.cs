/*
 * Declares an internal class that has no members.
 */
namespace HR_Applications.PPG_ECG
{
    using System.IO.Ports;
    using System.Runtime.CompilerServices;

    internal class ADPDCLSource9
    {
    }
}
