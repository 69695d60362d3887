/*
 * Declares the state of the Statistics MetroForm: a StatsClass reference, two sweep flags, four
 * integer counters, a saved register address and value, and the WinForms and MetroFramework
 * controls. The controls include toolbar buttons, a sample-window spinner, a comment box, a
 * context menu and a MetroGrid backed by 74 text columns. No field has an initializer, so the
 * bools start false, the ints start at 0 and every reference is null until assigned. The
 * StatsClass, the spinner, the checkbox list and four toolbar buttons are public, so code outside
 * the form can read, replace or drive them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework.Forms;
using bitmapeditor;
using Analog.Generic;

namespace Analog.Views
{
	/// <summary>
	/// This metroform class opens the Statistics window.It invokes the sweeper class and Network Transfer class to implement the sweeep feature. It also displays various
	/// statistics based on the register values fetched from the slot display.
	/// </summary>
	public partial class Statistics : MetroForm
	{
		/// <summary>
		/// Public with no initializer, so it is null until assigned, and any member access before
		/// then throws NullReferenceException.
		/// </summary>
		public StatsClass sc;
		/// <summary>
		/// Both sweep flags start false, so a new form reads as having no sweep started and no
		/// upward pass done until they are set.
		/// </summary>
		private bool is_sweep_started;
		private bool is_upward_done;
		/// <summary>
		/// The four counters start at 0. Plain int arithmetic is unchecked by default in C#, so
		/// incrementing past int.MaxValue wraps to int.MinValue rather than throwing.
		/// </summary>
		private int grab_counter;
		private int value_counter;
		private int grab_loop;
		private int value_loop;
		/// <summary>
		/// The address and value both start at 0, so a stored 0 cannot be told apart from never
		/// having saved one.
		/// </summary>
		private int save_register_value;
		private int save_register_address;
		/// <summary>
		/// Caption label declared beside nudSampleWindow below; it holds no value of its own.
		/// </summary>
		private MetroFramework.Controls.MetroLabel lblSampleWindow;
		/// <summary>
		/// Stores the number of samples to display the running average of the measurements done.
		/// </summary>
		public System.Windows.Forms.NumericUpDown nudSampleWindow;
		/// <summary>
		/// his stores the grid that displays all the statistical outputs.
		/// </summary>
		private MetroFramework.Controls.MetroGrid dgStat;
		/// <summary>
		/// Stores the tble layout panel.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutStat;
		/// <summary>
		/// Holds array of Checkboxes
		/// </summary>
		public List<CheckBox_ThreeState> slot_List;
		/// <summary>
		/// panel1 and panel2 are plain container panels with no state of their own.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
    /// <summary>
    /// Free-text comment box; its text is whatever the user typed, including an empty string.
    /// </summary>
    private MetroFramework.Controls.MetroTextBox tb_Comment;
		/// <summary>
		/// Declared with the two menu items that follow; their names refer to subtracting a mean
		/// and resetting an offset.
		/// </summary>
		private MetroFramework.Controls.MetroContextMenu statContextmenu;
    private System.Windows.Forms.ToolStripMenuItem subtractMeanToolStrip;
    private System.Windows.Forms.ToolStripMenuItem resetOffsetToolStrip;
    private Panel panel2;
    private ToolStrip toolStripStatistics;
    /// <summary>
    /// Update, Save, Sweep and Run are public, so outside code can enable, disable or trigger them,
    /// while the ToolStrip that would host them is private.
    /// </summary>
    public ToolStripButton btn_Update;
    public ToolStripButton btn_Save;
    public ToolStripButton btn_Sweep;
    /// <summary>
    /// Tooltip component for the statistics controls.
    /// </summary>
    private ToolTip toolTipStatistics;
    public ToolStripButton btn_Run;
    /// <summary>
    /// Plain WinForms label rather than a MetroLabel like lblSampleWindow.
    /// </summary>
    private Label lblCount;
    /// <summary>
    /// First of 74 DataGridViewTextBoxColumn fields. A text column holds its cells as strings in
    /// the grid, so numbers placed there must be formatted before display.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlot;
    /// <summary>
    /// Slot A has six numbered columns, A1 to A6, while slot B below has five, B1 to B5.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotA1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotA2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotA3;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotA4;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotA5;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotA6;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotB1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotB2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotB3;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotB4;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotB5;
    /// <summary>
    /// This operation column is declared between the B group and the C group.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn colOperation;
    /// <summary>
    /// Slots C through L each get six columns: D, S and L suffixes, each with a 1 and a 2. That
    /// makes 10 slots times 6, or 60 columns.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotC_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotC_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotC_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotC_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotC_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotC_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotD_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotD_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotD_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotD_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotD_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotD_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotE_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotE_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotE_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotE_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotE_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotE_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotF_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotF_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotF_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotF_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotF_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotF_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotG_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotG_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotG_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotG_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotG_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotG_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotH_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotH_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotH_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotH_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotH_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotH_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotI_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotI_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotI_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotI_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotI_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotI_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotJ_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotJ_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotJ_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotJ_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotJ_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotJ_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotK_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotK_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotK_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotK_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotK_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotK_L2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotL_D1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotL_S1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotL_L1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotL_D2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotL_S2;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSlotL_L2;
    /// <summary>
    /// Last column declared, with its name used as it stands, and the second operation column after
    /// colOperation.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn colOperationADPDCL;
	}
}
