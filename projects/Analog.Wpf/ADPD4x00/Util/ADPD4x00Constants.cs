using Analog.Generic;

namespace ADPD4x00.Util
{
    /// <summary>The ADPD4x00 view model's constants.</summary>
    public static class ADPD4x00Constants
    {
        /// <summary>The command's name in the response timeout alert ("Start response timeout ...").</summary>
        public static string GetCommandType(PSM_REQUEST psm_command)
        {
            switch (psm_command)
            {
                case PSM_REQUEST.START:
                    return "Start";
                case PSM_REQUEST.STOP:
                    return "Stop";
                default:
                    return psm_command.ToString();
            }
        }
    }
}
