using System.Configuration;
using System.Windows.Forms;

namespace Analog.AWSCloud
{
    /// <summary>
    /// Every endpoint targets the staging stage. SERVICE and the ds/ URLs follow BASE_URL, which the
    /// CLOUD_BASE_URL appSetting overrides.
    /// </summary>
    internal static class AWS_Environment
    {
        //STAGING
        internal const string AUTH = "AUTH_TOKEN_PLACEHOLDER";
        internal const string STAGE = "staging";
        internal static string BASE_URL => ConfigurationManager.AppSettings["CLOUD_BASE_URL"] ?? "https://api.sensorcloud.example/staging";
        internal static string SERVICE => BASE_URL + "/tokens";
        internal static string CONFIG_URL => BASE_URL + "/ds/configs";
        internal static string UPDATE_URL => BASE_URL + "/ds/updates";
        internal static string DOC_URL => BASE_URL + "/ds/docs";
        internal static string SERVICE_DOWNLINK => BASE_URL + "/ds/downlink";
    }
}
