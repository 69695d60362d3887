using System;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.AWSCloud;

namespace VSM_Tool
{
    /// <summary>
    /// Tool Update: asks the update service in the background whether a newer installer exists,
    /// then lets the cloud's update manager offer and download it.
    /// </summary>
    public class AutoUpdate
    {
        private BackgroundWorker bw;

        /// <summary>
        /// silent: say nothing when the tool is up to date (a check at start); false from the menu.
        /// </summary>
        public void checkForUpdate(bool silent)
        {
            if (bw != null && bw.IsBusy)
                return;
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += (s, e) => { e.Result = ToolUpdateManager.IsUpdateAvailable().Result; };
            bw.RunWorkerCompleted += async (s, e) =>
            {
                if (e.Cancelled || e.Error != null)
                    return;
                if ((bool)e.Result)
                    await ToolUpdateManager.CheckForSoftwareUpdate();
                else if (!silent)
                    MetroFramework.MetroMessageBox.Show(Form.ActiveForm, "No Software Update Available", "Tool Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Stops a running check; its result is then dropped.
        /// </summary>
        public void AbortBW()
        {
            if (bw != null && bw.IsBusy)
                bw.CancelAsync();
        }
    }
}
