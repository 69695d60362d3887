/*
 * Shows the PPG register dump lines held by PPG_DebugView.Instance.DumpInfo in a read-only
 * singleton dialog. The text is filled once, in the constructor. Closing hides the form instead of
 * disposing it, so the single Instance can be shown again. Both ways of closing clear
 * isDumpRegInfoOpen on the debug view.
 */
using Analog.CfgSupport;
using MetroFramework.Forms;
using System;
using System.Windows.Forms;

namespace Analog.Views
{
    public partial class Register_Dump_PPG : MetroForm
    {
        public Register_Dump_PPG()
        {
            InitializeComponent();

            try
            {
                rtb_dump_info.Clear();

                // Field initializers run before this body, so ppgHighlevel is already set here.
                if (ppgHighlevel.DumpInfo != null)
                {
                    foreach (string item in ppgHighlevel.DumpInfo)
                    {
                        rtb_dump_info.AppendText(item);
                        // Each item goes on its own line: items "A" and "B" give "A\nB\n".
                        rtb_dump_info.AppendText("\n");

                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This is created once, when the type is first used, and that is when the dump text is
        /// read.
        /// </summary>
        private static readonly Register_Dump_PPG InstanceValue = new Register_Dump_PPG();
        public static Register_Dump_PPG Instance { get { return Register_Dump_PPG.InstanceValue; } }

        private readonly DevCfgClass cfgSupport = DevCfgClass.Instance;

        PPG_DebugView ppgHighlevel = PPG_DebugView.Instance;


        private void Register_Dump_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //for closing dump form highlevel command
                ppgHighlevel.isDumpRegInfoOpen = false;

                // Cancelling keeps the form from being disposed, so Instance stays usable.
                e.Cancel = true;
                this.Hide();//Hide instead of Closing
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                //for closing dump form highlevel command
                ppgHighlevel.isDumpRegInfoOpen = false;

                // Hide does not raise FormClosing, so the flag has to be reset here as well.
                this.Hide();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
