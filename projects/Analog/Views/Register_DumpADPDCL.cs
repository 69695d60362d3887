using System;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace Analog.Views
{
    /// <summary>
    /// Public class to display Register Dump List.
    /// </summary>
    public partial class Register_DumpADPDCL : MetroForm
    {
        private readonly Analog.CfgSupport.DevCfgClass m_cfgsupport = Analog.CfgSupport.DevCfgClass.Instance;
        /// <summary>
        /// Built once, when the class is first used. The constructor fills the box from DumpInfo at
        /// that moment, so a later dump shows only after Reg_Dump is called.
        /// </summary>
        private static readonly Register_DumpADPDCL m_instance = new Register_DumpADPDCL();

        private HighLevelADPDCL adpd_highlevel = HighLevelADPDCL.Instance;
        #region Constructor(s)
        /// <summary>
        /// ctor - Register dump instance UI.
        /// </summary>
        public Register_DumpADPDCL()
        {
            InitializeComponent();

            try
            {
                rtb_dumpinfo.Clear();
                //read dump information
                if (adpd_highlevel.DumpInfo != null)
                {
                    foreach (string RegisterValue in adpd_highlevel.DumpInfo)
                    {
                        rtb_dumpinfo.AppendText(RegisterValue);
                        rtb_dumpinfo.AppendText("\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex - {0}", ex);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Register dump Instance
        /// </summary>
        public static Register_DumpADPDCL Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Register dump list
        /// </summary>
        public void Reg_Dump()
        {
            try
            {
                // Clearing first keeps a repeated call from stacking a second copy of the dump
                // under the first. A null DumpInfo leaves the box empty.
                rtb_dumpinfo.Clear();
                //read dump information
                if (adpd_highlevel.DumpInfo != null)
                {
                    foreach (string RegisterValue in adpd_highlevel.DumpInfo)
                    {
                        // Writes one register value per line. Each line ends with a newline, so
                        // the box always ends with an empty line.
                        rtb_dumpinfo.AppendText(RegisterValue);
                        rtb_dumpinfo.AppendText("\n");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only written to the console. Whatever text was appended before the
                // failure stays in the box.
                Console.WriteLine("ex - {0}", ex);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Register Dump form closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Register_Dump_FormClosing(object sender, FormClosingEventArgs e)
        {
            //mark register dump view as closed
            adpd_highlevel.is_DumpRegInfo_open = false;

            //close dialog using [x] window button
            e.Cancel = true;
            // Canceling the close keeps the single shared instance alive, so Instance never
            // returns a disposed form. This path also runs for every close request, not only the
            // [x] button.
            this.Hide();
        }

        /// <summary>
        /// click on OK button 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Mirrors the form closing handler, because Hide does not raise FormClosing.
            adpd_highlevel.is_DumpRegInfo_open = false;
            rtb_dumpinfo.Select();
            this.Hide();
        }
        #endregion

    }
}
