/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace NetworkTransferClass.sdk.sdkCommands
{
    class ad7156Commands
    {
        public ad7156Commands()
        {
        }
    }
}
