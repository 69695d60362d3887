namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The HR Apps view's state (036) that the Wavetool_Software main window sets: built only while that view's part
    /// (036_HRApplications.views.props, which holds these members) is not in the build.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The HR application the view opens with (its PPG, ECG or PPG-ECG panel).</summary>
        public HR_APPLICATIONS e_HRview = HR_APPLICATIONS.PPG;

        /// <summary>Set while another window stops the running view; the view then skips its own stop commands.</summary>
        public bool isForceStopView;
    }
}
