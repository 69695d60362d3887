using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace Analog.Views
{
    /// <summary>
    /// The high-level configuration window of the ADPD4x00 (ADPDCL) views: a single shared window.
    /// Holds the register dump lines its dump window shows and decides from the interrupt-status
    /// words of a packet whether an interrupt was raised.
    /// </summary>
    public partial class HighLevelADPDCL : MetroForm
    {
        private static HighLevelADPDCL m_instance;
        private static readonly object padlock = new object();

        /// <summary>Lines of the last register dump, "&lt;address&gt; value".</summary>
        public List<string> DumpInfo = new List<string>();
        public bool is_DumpRegInfo_open = false;

        public static HighLevelADPDCL Instance
        {
            get
            {
                lock (padlock)
                {
                    if (m_instance == null || m_instance.IsDisposed)
                        m_instance = new HighLevelADPDCL();
                    return m_instance;
                }
            }
        }

        public HighLevelADPDCL()
        {
            InitializeComponent();
            Text = "High Level Configuration";
        }

        private void HighLevelADPDCL_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
            Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance.is_adpd_highlevel_opened = false;
        }

        /// <summary>
        /// True when a level (lv0, lv1) or threshold (ts1, ts2) interrupt bit is set in the status
        /// words; the data-ready word alone is no interrupt.
        /// </summary>
        public bool UpdateInterruptStatus(TemplateViewClass.IntStatusData intStatusData)
        {
            return intStatusData.intStatus_lv0 != 0 || intStatusData.intStatus_lv1 != 0 ||
                   intStatusData.intStatus_ts1 != 0 || intStatusData.intStatus_ts2 != 0;
        }
    }
}
