/*
 * Declares an empty internal class with no members or behaviour.
 */
namespace Analog.Views
{
    internal class ADPDCLSource9
    {
    }
}
