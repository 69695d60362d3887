using System.Windows.Forms;
using DataClass;

namespace Analog.AWSCloud
{
    /// <summary>
    /// Every endpoint targets the staging stage. SERVICE and the ds/ URLs repeat BASE_URL, so
    /// switching stage means editing each constant.
    /// </summary>
    internal static class AWS_Environment
    {
        //STAGING
        internal const string AUTH = "AUTH_TOKEN_PLACEHOLDER";
        internal const string STAGE = "staging";
        internal const string BASE_URL = "https://api.sensorcloud.example/staging";
        internal const string SERVICE = "https://api.sensorcloud.example/staging/tokens";
        internal const string CONFIG_URL = "https://api.sensorcloud.example/staging/ds/configs";  
        internal const string UPDATE_URL = "https://api.sensorcloud.example/staging/ds/updates";  
        internal const string DOC_URL = "https://api.sensorcloud.example/staging/ds/docs";    
        internal const string SERVICE_DOWNLINK = "https://api.sensorcloud.example/staging/ds/downlink";   
    }
}
