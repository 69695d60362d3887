namespace Telritix.Views
{
    public partial class GESTURE
    {
        /// <summary>The view's Settings button opens its configuration window, as its "ADPD Config" button does.</summary>
        protected override void ConfigurationOpen()
        {
            btn_Gestureconfig_Click(null, null);
        }
    }
}
