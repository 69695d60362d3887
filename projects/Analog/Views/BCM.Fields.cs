using System;
using System.Collections.Generic;
using System.IO;
using Analog.CfgSupport;
using M2M2toJSON;
using Analog.NetworkTransferClass;
using ZedGraph;

namespace Analog.Views
{
    /// <summary>
    /// The state of the BCM view that its files use: the last impedance
    /// measurement, the sweep, the timers, the graph panes and the logging state.
    /// </summary>
    public partial class BCM
    {
        /// <summary>The sweep runs from SWEEP_START to SWEEP_STOP Hz over SWEEP_POINTS log-spaced points.</summary>
        private const double SWEEP_START = 10000;
        private const double SWEEP_STOP = 150000;
        private const double SWEEP_POINTS = 100;
        /// <summary>Device ticks per millisecond (32 kHz clock).</summary>
        private const double Freq_factor = 32;

        private BCM_Config configwindow;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        private ViewsMEFHandler m_views;
        private csv_writerClass m_csvwriter;
        private BCMLogConversion_Delegate logStatus;
        private IAsyncResult async_Operation;

        private GraphPane DataXYPane_Module;
        private GraphPane DataXYPane_Phase;
        private LineItem Line_Module;
        private LineItem Line_Phase;
        private float line_width = 1;
        private double time_Module;
        private double time_Phase;

        /// <summary>The last measurement: real and imaginary parts, their magnitude and phase, its time and sweep point.</summary>
        private double IMPEDANCE_REAL, IMPEDANCE_IMG, R, X, Module, Phase;
        private double BCM_TS;
        private byte bcm_index;
        private double SweepFrequency;
        private uint BCM_STABLE;
        private uint Prev_HR_Info;
        private string utcdate = "";
        private string utctime = "";
        /// <summary>Ring buffers of the last ten R, X, magnitude and phase values.</summary>
        private double[] R_buff = new double[10], X_buff = new double[10], mod = new double[10], phase = new double[10];
        private int count;
        /// <summary>Real parts counted while the signal settles.</summary>
        private List<double> mImpedanceList = new List<double>();
        private int ffm_ep, fm_ep;

        private bool is_play_started;
        private bool SweepSet;
        private bool WriteDetails;
        private int remaining_timer = 60;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer_fp = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer_status = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer SweepTimerNew = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer SweepTimer_update = new System.Windows.Forms.Timer();

        private StreamWriter LogWriter;
        private bool collectRawData;
        private bool savedata_initial;
        private string currentRawfilePath;
        private StreamWriter SaveRawDataBuffer;
        private int SAVE_SAMPLECOUNT;
        private bool is_conversion_started;
        private bool exporttoclipboard_BCM_Module;
        private string datatoexport_BCM_Module = "";
    }
}
