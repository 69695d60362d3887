/*
 * Declares the protected controls of TemplateViewClass. InitializeComponent creates each one,
 * styles it, places it on a strip or on the form, and wires its click handlers, so every field
 * stays null until that method has run. Strip items appear in the order their AddRange call lists
 * them, not the order declared here. Most toolbar buttons and all plot-2 labels start hidden or
 * disabled, so derived views must show the ones they use.
 */
using System.Windows.Forms;

namespace Analog.Views
{
    /// <summary>The controls InitializeComponent creates; the derived views use them, so they are protected.</summary>
    public partial class TemplateViewClass
    {
        /// <summary>
        /// Clicking this button or toolStripSigma runs the same handler, btn_Opr_selection_Click.
        /// </summary>
        protected MetroFramework.Controls.MetroButton btn_Opr_selection;
        /// <summary>
        /// Clicking this button or toolStripClock runs btn_cal_selection_Click.
        /// </summary>
        protected MetroFramework.Controls.MetroButton btn_cal_selection;
        /// <summary>
        /// Clicking this button or toolStripStatistics runs btn_stat_Click.
        /// </summary>
        protected MetroFramework.Controls.MetroButton btn_stat;
        protected MetroFramework.Controls.MetroButton btn_test_command;
        /// <summary>
        /// Created auto-sized with no text, so it takes no width until Text is set.
        /// </summary>
        protected System.Windows.Forms.Label lblDummyCalibration;
        protected System.Windows.Forms.Label lbl_calibA;
        /// <summary>
        /// This is the bottom strip, at y 503. It holds the UDP and logging states and a hidden
        /// progress bar. toolStripStatusLabel16 springs to push the logging labels to the right
        /// edge.
        /// </summary>
        protected System.Windows.Forms.StatusStrip ssTemplateView;
        protected System.Windows.Forms.ToolStripStatusLabel ssTemplateViewText;
        /// <summary>
        /// This strip sits just above ssTemplateView, at y 481. Spring labels 19 and 15 share its
        /// free width around the plot-2 group.
        /// </summary>
        protected System.Windows.Forms.StatusStrip statusBar;
        protected System.Windows.Forms.ToolStripStatusLabel statusDroppedSamples;
        /// <summary>
        /// All _P2 labels use navy text and start hidden, as do toolStripPlot1 and toolStripPlot2,
        /// so only plot 1's readouts show at first.
        /// </summary>
        protected System.Windows.Forms.ToolStripStatusLabel statusDroppedSamples_P2;
        protected System.Windows.Forms.ToolStripStatusLabel statusExpODR;
        protected System.Windows.Forms.ToolStripStatusLabel statusExpODR_P2;
        protected System.Windows.Forms.ToolStripStatusLabel statusLogging;
        protected System.Windows.Forms.ToolStripStatusLabel statusMeasuredODR;
        protected System.Windows.Forms.ToolStripStatusLabel statusMeasuredODR_P2;
        /// <summary>
        /// Starts as "OFF" on a tomato background, like statusLogging.
        /// </summary>
        protected System.Windows.Forms.ToolStripStatusLabel statusUDPTransfer;
        protected System.Windows.Forms.ToolStripStatusLabel template_cfg;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// Pause is CheckOnClick and starts disabled, like Stop; Play is enabled at start.
        /// </summary>
        protected System.Windows.Forms.ToolStripButton toolStripButtonPause;
        protected System.Windows.Forms.ToolStripButton toolStripCal32KHzClock;
        protected System.Windows.Forms.ToolStripButton toolStripChannelConfig;
        protected System.Windows.Forms.ToolStripButton toolStripClock;
        protected System.Windows.Forms.ToolStripButton toolStripConfig;
        protected System.Windows.Forms.ToolStripButton toolStripDCB;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripDroppedSamples;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripDroppedSamples_P2;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripExpODR;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripExpODR_P2;
        protected System.Windows.Forms.ToolStripButton toolStripLCFGConfig;
        protected System.Windows.Forms.ToolStripButton toolStripLedCalibration;
        protected System.Windows.Forms.ToolStripButton toolStripLog;
        /// <summary>
        /// Drawn as an always-underlined link; clicking it runs toolStripLoggingOpen_Click.
        /// </summary>
        protected System.Windows.Forms.ToolStripStatusLabel toolStripLoggingOpen;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripLoggingState;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripLoggingStatus;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripMeasuredODR;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripMeasuredODR_P2;
        protected System.Windows.Forms.ToolStripButton toolStripModeCal;
        protected System.Windows.Forms.ToolStripButton toolStripPlay;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripPlot1;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripPlot2;
        protected System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        protected System.Windows.Forms.ToolStripButton toolStripSigma;
        protected System.Windows.Forms.ToolStripButton toolStripStatistics;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel10;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel12;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel13;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel15;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel16;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel19;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel8;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel9;
        protected System.Windows.Forms.ToolStripButton toolStripStop;
        /// <summary>
        /// Created with the Tag "UDPDisabled"; toolStripLog gets the Tag "LogDisabled".
        /// </summary>
        protected System.Windows.Forms.ToolStripButton toolStripUDP;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripUDPTransferRate;
        /// <summary>
        /// ShowAlways is set on this tooltip.
        /// </summary>
        protected System.Windows.Forms.ToolTip toolTipTemplateView;
    }
}
