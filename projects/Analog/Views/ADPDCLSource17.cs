/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Analog.Views {
    class ADPDCLSource17 {
    }
}
