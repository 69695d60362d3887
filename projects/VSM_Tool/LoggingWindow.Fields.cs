using MetroFramework.Forms;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm
    {
        /// <summary>The name of the configuration file last loaded by the load buttons.</summary>
        string variable;
    }
}
