/*
 * Shows a list of text lines in a read-only rich text box on one shared form reached through
 * Instance. Callers fill DumpInfo, then call Reg_Dump to redraw the box with one line per entry.
 * The constructor runs the same fill, but the list is still empty then, so the box starts blank.
 * Closing the window or pressing OK hides the form instead of disposing it and sets IsWindowOpen
 * to false, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework.Forms;
using MetroFramework.Controls;
using Analog.CfgSupport;

namespace Analog.Views
{
    public partial class Register_Dump : MetroForm
    {
        public bool IsWindowOpen 
        { 
            get { return isWindowOpen; } 
            set { isWindowOpen = value; } 
        }

        readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        public List<string> DumpInfo = new List<string> { };

        private bool isWindowOpen = false;

        public Register_Dump()
        {
            InitializeComponent();

            try
            {
                rtb_dumpinfo.Clear();

                if (DumpInfo != null)
                {
                    foreach (var item in DumpInfo)
                    {
                        rtb_dumpinfo.AppendText(item);
                        rtb_dumpinfo.AppendText("\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Created once when the class is first used; every Instance call returns this same form.
        /// </summary>
        private static readonly Register_Dump m_instance = new Register_Dump();

        public static Register_Dump Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Clears the box, then appends each entry followed by a newline, so ["A","B"] shows as
        /// "A\nB\n"; any exception is only written to the console.
        /// </summary>
        public void Reg_Dump()
        {
            try
            {
                rtb_dumpinfo.Clear();

                if (DumpInfo != null)
                {
                    foreach (var item in DumpInfo)
                    {
                        rtb_dumpinfo.AppendText(item);
                        rtb_dumpinfo.AppendText("\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void Register_Dump_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                isWindowOpen = false;
                // Cancelling the close keeps the shared form alive, because a disposed form could
                // not be shown again through Instance.
                e.Cancel = true;
                Hide();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                isWindowOpen = false;
                rtb_dumpinfo.Select();
                Hide();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
