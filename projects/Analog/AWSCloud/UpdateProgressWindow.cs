/*
 * Asks whether to download an installer and runs the download in the same window. Yes sets the
 * static approval flag and switches to the progress layout. It then awaits
 * ToolUpdateManager.Download_AWT_Software and shows the result. No clears the flag and hides the
 * window.
 */
using MetroFramework.Forms;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Analog.AWSCloud
{
    public partial class UpdateProgressWindow : MetroForm
    {
        /// <summary>
        /// Static, so other code can read it without this window. It stays true if a download
        /// fails.
        /// </summary>
        static public bool isDownloadApproved = false;

        string _installerName = string.Empty;
        public UpdateProgressWindow(string InstallerName)
        {
            InitializeComponent();

            _installerName = InstallerName;

            lbl_downloadInfo.Select();

        }

        private async void btn_Ok_Cancel_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;

            // The Yes and No buttons share this handler and are told apart only by their designer
            // texts, "Yes" and "No".
            if (btn.Text == "Yes")
            {
                isDownloadApproved = true; 
                UpdateUI();
                bool downloaded = await Initiate_AWT_SoftwareDownload(_installerName);
                pb_downloadProgress.Visible = false;
                lbl_message.Text = downloaded
                    ? "New Version of AWT Software Download Completed."
                    : "New Version of AWT Software Download Failed. Try again?";
                // On success, Run in Background is left as the way to hide the window. On failure,
                // Yes and No reappear so Yes retries.
                btn_Ok.Visible = !downloaded;
                btn_cancel.Visible = !downloaded;
                btn_RunInBackground.Visible = downloaded;
                
            }
            else
            {
                isDownloadApproved = false; 
                this.Hide();
            }

        }

        private void UpdateUI()
        {
            try
            {
                lbl_message.Text = "New Version of AWT Software Download In-Progess ...";
                btn_Ok.Visible = false;
                btn_cancel.Visible = false;

                pb_downloadProgress.Visible = true;
                btn_RunInBackground.Visible = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateUI API in UpdateProgressWindow = " + e);
            }
        }

        async Task<bool> Initiate_AWT_SoftwareDownload(string InstallerName)
        {
            bool status = false;
            
            try
            {
                status = await ToolUpdateManager.Download_AWT_Software(InstallerName);

                // The updater is moved only after a successful download. An exception leaves
                // status false, which the caller reports as a failure.
                if (status)
                {
                    ToolUpdateManager.MoveUpdaterToUserProfileDir(); 
                    isDownloadApproved = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Initiate_AWT_SoftwareDownload API = " + ex);

            }

            return status;
        }

        private void btn_RunInBackground_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
