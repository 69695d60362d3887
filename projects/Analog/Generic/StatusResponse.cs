/*
 * Carries a status flag, message text and message type; with no constructor, they start as false,
 * null and the enum's default.
 */
namespace Analog.Generic
{
    public class StatusResponse
    {
        public bool status { get; set; }
        public string statusMessage { get; set; }
        public STATUS_MSG_TYPE e_msgType { get; set; }
    }
}
