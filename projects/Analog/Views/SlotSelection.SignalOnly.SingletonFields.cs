using Analog.Data;
using System;
using System.Windows.Forms;

namespace Analog.Views
{
    /// <summary>
    /// This Form displays all the available channels
    /// </summary>
    public partial class SlotSelection : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Lock object for synchronization
        /// </summary>
        private static readonly object padlock = new object();
        /// <summary>
        /// Instance of SlotSelection class used for singleton pattern
        /// </summary>
        private static SlotSelection m_instance = null;
        /// <summary>
        /// Delegate to handle X-axis checked changed
        /// </summary>
        /// <param name="sender">Sender of the checked changed</param>
        public delegate void cb_SlotX_CheckedChanged(object sender);
    }
}
