/*
 * Shows per-slot signal statistics in a grid window and fills its cells from StatsClass results.
 * The constructor builds fixed grid rows and sizes the window from an app setting and the screen
 * DPI. Update_SD_Mean walks twelve slots, takes each slot's six offsets from the shared UART
 * transfer singleton, and hands them to Update_SD_Mean_X. That method switches to the UI thread
 * and writes mean, SD, SNR, min and max into consecutive grid columns, advancing the shared
 * colIndex cursor. The async setters push work onto the thread pool and only log exceptions, so
 * callers never see a failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using MetroFramework.Forms;
using Analog.Generic;
using Analog.Views;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;
using bitmapeditor;

namespace Analog.Views
{
    public partial class Statistics : MetroForm
    {
        #region Public Members
        /// <summary>
        /// Public text holder; nothing in this class reads or writes it after initialisation.
        /// </summary>
        public string comment_text = "";
        #endregion

        #region Private Members
        /// <summary>
        /// Raw-data capture state; the members shown here never change these fields.
        /// </summary>
        private bool collectRawData = false;
        private string currentRawfilePath = null;
        public System.IO.StreamWriter SaveRawDataBuffer = null;
        private int samplesize = 0;

        /// <summary>
        /// Two-letter codes for the twelve slots, in the same A-to-L order as the twelve cases in
        /// Update_SD_Mean.
        /// </summary>
        string[] slot = { "SA", "SB", "SC", "SD", "SE", "SF",
                          "SG", "SH", "SI", "SJ", "SK", "SL"};
        /// <summary>
        /// Display labels for slots A through L, one per entry of the slot array above.
        /// </summary>
        private string slotA = "Slot A";
        private string slotB = "Slot B";
        private string slotC = "Slot C";
        private string slotD = "Slot D";
        private string slotE = "Slot E";
        private string slotF = "Slot F";
        private string slotG = "Slot G";
        private string slotH = "Slot H";
        private string slotI = "Slot I";
        private string slotJ = "Slot J";
        private string slotK = "Slot K";
        private string slotL = "Slot L";
        /// <summary>
        /// Shared grid column cursor. Update_SD_Mean resets it to 1, and Update_SD_Mean_X moves it
        /// six columns per displayed slot. It is not thread-local, so overlapping calls would
        /// interleave their columns.
        /// </summary>
        int colIndex = 0;
        /// <summary>
        /// Per-slot offsets that Update_SD_Mean loads before each Update_SD_Mean_X call. They are
        /// added to the displayed averages unless sboolstatsOffset is set.
        /// </summary>
        double offsetD1 = 0;
        double offsetS1 = 0;
        double offsetL1 = 0;
        double offsetD2 = 0;
        double offsetS2 = 0;
        double offsetL2 = 0;

        /// <summary>
        /// Process-wide singletons. This form reads slot check flags, closed-loop settings and
        /// per-slot offsets from uarttransferclass, and writes back its SD/mean-updated flags.
        /// </summary>
        public M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private M2M2CommandSerializer m2m2_cmd = M2M2CommandSerializer.Instance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        public SweepMeasurement m_sweep = SweepMeasurement.Instance;
        // thead members
        public volatile bool m_stopThread = true;

        protected Thread m_workerThread = null;
        ThreadStart m_threadDelegate = null;
        bool isWindowOpen = false;
        /// <summary>
        /// Rows of the stats grid, by index. These must match the order in which the constructor
        /// adds rows: channel, mean, SD, SNR, min, max, offset.
        /// </summary>
        private List<statsData> statsbindingList = new List<statsData>();
        public bool savedata_initial = false;
        int row_channel = 0;
        int row_mean = 1;
        int row_sd = 2;
        int row_snr = 3;
        int row_min = 4;
        int row_max = 5;
        int row_offset = 6;
        /// <summary>
        /// Raw-value grid columns: channels 1 to 4 and SUM for A and B, then the operation column.
        /// Each raw column takes an odd index so that its calibrated partner sits at the next even
        /// index.
        /// </summary>
        int col_ch1A = 1, col_ch2A = 3, col_ch3A = 5, col_ch4A = 7, col_sumA = 9;
        int col_ch1B = 11, col_ch2B = 13, col_ch3B = 15, col_ch4B = 17, col_sumB = 19;
        int col_Opr = 21;
        /// <summary>
        /// Calibrated partners of the raw columns above, each one column to the right; e.g.
        /// col_ch1A is 1 and col_ch1A_calibrated is 2. This matches the raw/Calib pairing in
        /// channelFieldADPD.
        /// </summary>
        int col_ch1A_calibrated = 2, col_ch2A_calibrated = 4, col_ch3A_calibrated = 6, col_ch4A_calibrated = 8, col_sumA_calibrated = 10;
        int col_ch1B_calibrated = 12, col_ch2B_calibrated = 14, col_ch3B_calibrated = 16, col_ch4B_calibrated = 18, col_sumB_calibrated = 20;
        int col_Opr_calibrated = 22;
        int D1_C = 12;
        int statistic_grab_iteration_count = 0;
        /// <summary>
        /// Default height. The constructor always replaces it with a DPI- and setting-dependent
        /// value before applying it.
        /// </summary>
        int windowHeight = 500;
        public String ch1 = "CH1";
        public String ch2 = "CH2";
        public String ch3 = "CH3";
        public String ch4 = "CH4";
        public String sum = "SUM";
        public String sum_calibrated = "SUM-Calib";

        /// <summary>
        /// Header labels in grid column order: raw and calibrated alternate for each channel, and
        /// the array ends with an empty entry.
        /// </summary>
        string[] channelFieldADPD = { "CH1", "CH1-Calib", "CH2", "CH2-Calib", "CH3", "CH3-Calib", "CH4","CH4-Calib", "SUM", "SUM-Calib", ""};
        /// <summary>
        /// Names of the six channels a slot reports. Their order matches the six per-slot
        /// checkboxes and the X1, X2, L1, Y1, Y2, L2 statistics used in Update_SD_Mean_X.
        /// </summary>
        string[] channelFieldADPDCL = { "D1", "S1", "L1", "D2", "S2", "L2" };

        int count = 0;

        /// <summary>
        /// Colours for a control's enabled and disabled state.
        /// </summary>
        Color enabledClr = Color.LightSkyBlue;
        Color disabledClr = Color.White;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Builds the grid rows, locks all but the offset row, and sizes the window and the layout
        /// rows for the configured mode and the screen DPI.
        /// </summary>
        public Statistics()
        {
            // Must run first: dgStat, tableLayoutStat and btn_Sweep are only available after
            // designer initialisation.
            InitializeComponent();

            // Read from the application config file. The result is null when the key is absent,
            // and then the later comparison fails and the non-internal layout is used.
            string internal_only = ConfigurationManager.AppSettings["INTERNAL_ONLY"];

            // Clears the sweep singleton's open flag when the form is created.
            m_sweep.IsWindowOpen = false;

            // Add rows  
            dgStat.Rows.Add(new object[] { "CHANNELS" });
            // Row order here defines the row_* indices, so mean lands at index 1 and the offset
            // row at index 6. Reordering these lines breaks every cell write that uses those
            // indices.
            dgStat.Rows.Add(new object[] { "Mean (R)" });
            dgStat.Rows.Add(new object[] { "Standard Deviation (R)" });
            dgStat.Rows.Add(new object[] { "SNR (R)" });
            dgStat.Rows.Add(new object[] { "Minimum (R)" });
            dgStat.Rows.Add(new object[] { "Maximum (R)" });
            dgStat.Rows.Add(new object[] { "Stats Offset (R/W)" });



            // Locks every row so displayed statistics cannot be edited by hand.
            foreach (DataGridViewRow row in dgStat.Rows)
            {
                row.ReadOnly = true;
            }

            // Re-enables editing for the offset row only; it has to come after the loop above,
            // which locked it.
            dgStat.Rows[row_offset].ReadOnly = false;

            //Get resolution
            Graphics graphics = this.CreateGraphics();
            // A horizontal DPI below 100 (e.g. 96 at 100% scaling) selects the shorter window
            // height in both branches below.
            float dpiX = graphics.DpiX;
            float dpiY = graphics.DpiY;

            // Clears designer row styles so each branch can add exactly three percentage rows.
            tableLayoutStat.RowStyles.Clear();
            // Internal mode shows the sweep button and the editable offset row and uses a taller
            // window: 550 below 100 DPI, otherwise 580.
            if (internal_only != "" && internal_only == INTERNAL_ONLY_KEY)
            {
                btn_Sweep.Visible = true;
                dgStat.Rows[row_offset].Visible = true;
                if (dpiX < 100)
                {
                    windowHeight = 550;
                }
                else
                {
                    windowHeight = 580;
                }
                // Three percentage rows for the layout table. In internal mode the grid row gets
                // about 73%.
                tableLayoutStat.RowStyles.Add(new RowStyle(SizeType.Percent, 13.72835f));
                tableLayoutStat.RowStyles.Add(new RowStyle(SizeType.Percent, 14.90351f));
                tableLayoutStat.RowStyles.Add(new RowStyle(SizeType.Percent, 73.00814f));
                this.Height = windowHeight;
                // MaximumSize keeps the current width but caps the height at windowHeight, so the
                // user cannot stretch the window taller.
                this.MaximumSize = new System.Drawing.Size(this.Width, windowHeight);
            }
            else
            {
                // Default mode hides the sweep button and the offset row and uses heights of 510
                // or 550, with slightly larger top rows and a 70% grid row.
                btn_Sweep.Visible = false;
                dgStat.Rows[row_offset].Visible = false;
                if (dpiX < 100)
                {
                    windowHeight = 510;
                }
                else
                {
                    windowHeight = 550;
                }
                tableLayoutStat.RowStyles.Add(new RowStyle(SizeType.Percent, 15.63835f)); 
                tableLayoutStat.RowStyles.Add(new RowStyle(SizeType.Percent, 16.29351f));
                tableLayoutStat.RowStyles.Add(new RowStyle(SizeType.Percent, 70.00814f));
                this.Height = windowHeight;
                this.MaximumSize = new System.Drawing.Size(this.Width, windowHeight);
            }

            // Freezes the label column so the row names stay visible while the wide grid scrolls
            // horizontally.
            dgStat.Columns[0].Frozen = true;


        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Plain flag wrapper around isWindowOpen; this class sets it nowhere else.
        /// </summary>
        public bool IsWindowOpen
        {
            get { return isWindowOpen; }
            set { isWindowOpen = value; }
        }

        /// <summary>
        /// Returns the static m_instance field without creating anything, so its value depends on
        /// whoever assigns that field.
        /// </summary>
        public static Statistics Instance
        {
            get
            {
                return m_instance;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Fire-and-forget entry point. Being async void, the caller cannot await it, so exceptions
        /// are caught and logged here rather than reaching the caller.
        /// </summary>
        public async void setStatisticsData(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D)
        {
            try {
                // Resumes after the thread-pool work finishes; any exception thrown there is
                // already handled inside SetStatAsynchronously.
                await SetStatAsynchronously(sc_A, sc_B, sc_C, sc_D);
             }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics setStatisticsData");
            }
        }

        /// <summary>
        /// Runs SetStatData on a thread-pool thread, so it must not touch UI controls directly.
        /// </summary>
        private async Task SetStatAsynchronously(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D)
        {
            try
            {
                await Task.Run(() =>
                {
                    // Skips the update entirely unless slot A or slot B is checked on the transfer
                    // singleton. The flags are read on the worker thread at run time, not when the
                    // call was queued.
                    if (uarttransferclass.is_SlotA_checked || uarttransferclass.is_SlotB_checked) 
                        SetStatData(sc_A, sc_B, sc_C, sc_D);
                 });
             }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics SetStatAsynchronously");
            }
        }

        /// <summary>
        /// Twelve-slot variant of setStatisticsData plus a math-operation result, using the same
        /// fire-and-forget pattern. Its log text names the single-slot method.
        /// </summary>
        public async void setStatisticsDataMultiSlot(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D,
            StatsClass sc_E, StatsClass sc_F, StatsClass sc_G, StatsClass sc_H, StatsClass sc_I, StatsClass sc_J,
            StatsClass sc_K, StatsClass sc_L, StatsClass sc_MathOp)
        {
            try
            {
                await SetStatAsynchronouslyMultiSlot(sc_A, sc_B, sc_C, sc_D, sc_E, sc_F, sc_G, sc_H, sc_I, sc_J, sc_K, sc_L, sc_MathOp);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics setStatisticsData");
            }
        }

        /// <summary>
        /// Unlike the single-slot version, this one calls SetStatDataMultiSlot on the thread pool
        /// with no slot-check guard.
        /// </summary>
        private async Task SetStatAsynchronouslyMultiSlot(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D,
            StatsClass sc_E, StatsClass sc_F, StatsClass sc_G, StatsClass sc_H, StatsClass sc_I, StatsClass sc_J,
            StatsClass sc_K, StatsClass sc_L, StatsClass sc_MathOp)
        {
            try
            {
                await Task.Run(() =>
                {
                    SetStatDataMultiSlot(sc_A, sc_B, sc_C, sc_D, sc_E, sc_F, sc_G, sc_H, sc_I, sc_J, sc_K, sc_L, sc_MathOp);
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintInfo("Exception in Statistics SetStatAsynchronously");
            }
        }


        /// <summary>
        /// Refreshes the grid for all twelve slots in A-to-L order. Each slot's stats object and
        /// its six offsets are passed to Update_SD_Mean_X, which fills the columns starting at the
        /// shared colIndex.
        /// </summary>
        public void Update_SD_Mean(StatsClass sc_A, StatsClass sc_B, StatsClass sc_C, StatsClass sc_D,
            StatsClass sc_E, StatsClass sc_F, StatsClass sc_G, StatsClass sc_H, StatsClass sc_I, StatsClass sc_J,
            StatsClass sc_K, StatsClass sc_L)
        {
            // Holds the current slot's stats; each switch case reassigns it, and it may be null.
            StatsClass sc = null;

            // Offsets are reset and then reloaded for every slot. The cursor starts at 1 because
            // column 0 holds the row labels.
            offsetD1 = 0;
            offsetS1 = 0;
            offsetL1 = 0;
            offsetD2 = 0;
            offsetS2 = 0;
            offsetL2 = 0;
            colIndex = 1;

            // Exactly twelve iterations, indexed 0 to 11. The index is also used as the slot index
            // into active_slot, low_power and slot_List, so it must stay aligned with the A-to-L
            // case order.
            for (int i = 0; i < 12; i++)
            {
                switch (i)
                {
                    case 0:
                        // Marks slot A's SD/mean as updated on the singleton, but only when stats
                        // were supplied. Offsets are loaded even when the stats object is null.
                        sc = sc_A;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotA_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotA_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetA;
                        offsetS1 = uarttransferclass.s1OffsetA;
                        offsetL1 = uarttransferclass.l1OffsetA;
                        offsetD2 = uarttransferclass.d2OffsetA;
                        offsetS2 = uarttransferclass.s2OffsetA;
                        offsetL2 = uarttransferclass.l2OffsetA;
                        break;
                    case 1:
                        // Same pattern for slot B: flag set only for non-null stats, then its six
                        // offsets.
                        sc = sc_B;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotB_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotB_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetB;
                        offsetS1 = uarttransferclass.s1OffsetB;
                        offsetL1 = uarttransferclass.l1OffsetB;
                        offsetD2 = uarttransferclass.d2OffsetB;
                        offsetS2 = uarttransferclass.s2OffsetB;
                        offsetL2 = uarttransferclass.l2OffsetB;
                        break;
                    case 2:
                        // Slot C: updated flag on non-null stats, then offsets from the C fields.
                        sc = sc_C;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotC_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotC_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetC;
                        offsetS1 = uarttransferclass.s1OffsetC;
                        offsetL1 = uarttransferclass.l1OffsetC;
                        offsetD2 = uarttransferclass.d2OffsetC;
                        offsetS2 = uarttransferclass.s2OffsetC;
                        offsetL2 = uarttransferclass.l2OffsetC;
                        break;
                    case 3:
                        // Slot D, same flag and offset loading.
                        sc = sc_D;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotD_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotD_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetD;
                        offsetS1 = uarttransferclass.s1OffsetD;
                        offsetL1 = uarttransferclass.l1OffsetD;
                        offsetD2 = uarttransferclass.d2OffsetD;
                        offsetS2 = uarttransferclass.s2OffsetD;
                        offsetL2 = uarttransferclass.l2OffsetD;
                        break;
                    case 4:
                        // Slot E, same flag and offset loading.
                        sc = sc_E;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotE_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotE_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetE;
                        offsetS1 = uarttransferclass.s1OffsetE;
                        offsetL1 = uarttransferclass.l1OffsetE;
                        offsetD2 = uarttransferclass.d2OffsetE;
                        offsetS2 = uarttransferclass.s2OffsetE;
                        offsetL2 = uarttransferclass.l2OffsetE;
                        break;
                    case 5:
                        // Slot F, same flag and offset loading.
                        sc = sc_F;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotF_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotF_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetF;
                        offsetS1 = uarttransferclass.s1OffsetF;
                        offsetL1 = uarttransferclass.l1OffsetF;
                        offsetD2 = uarttransferclass.d2OffsetF;
                        offsetS2 = uarttransferclass.s2OffsetF;
                        offsetL2 = uarttransferclass.l2OffsetF;
                        break;
                    case 6:
                        // Slot G, same flag and offset loading.
                        sc = sc_G;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotG_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotG_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetG;
                        offsetS1 = uarttransferclass.s1OffsetG;
                        offsetL1 = uarttransferclass.l1OffsetG;
                        offsetD2 = uarttransferclass.d2OffsetG;
                        offsetS2 = uarttransferclass.s2OffsetG;
                        offsetL2 = uarttransferclass.l2OffsetG;
                        break;
                    case 7:
                        // Slot H, same flag and offset loading.
                        sc = sc_H;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotH_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotH_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetH;
                        offsetS1 = uarttransferclass.s1OffsetH;
                        offsetL1 = uarttransferclass.l1OffsetH;
                        offsetD2 = uarttransferclass.d2OffsetH;
                        offsetS2 = uarttransferclass.s2OffsetH;
                        offsetL2 = uarttransferclass.l2OffsetH;
                        break;
                    case 8:
                        // Slot I, same flag and offset loading.
                        sc = sc_I;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotI_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotI_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetI;
                        offsetS1 = uarttransferclass.s1OffsetI;
                        offsetL1 = uarttransferclass.l1OffsetI;
                        offsetD2 = uarttransferclass.d2OffsetI;
                        offsetS2 = uarttransferclass.s2OffsetI;
                        offsetL2 = uarttransferclass.l2OffsetI;
                        break;
                    case 9:
                        // Slot J, same flag and offset loading.
                        sc = sc_J;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotJ_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotJ_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetJ;
                        offsetS1 = uarttransferclass.s1OffsetJ;
                        offsetL1 = uarttransferclass.l1OffsetJ;
                        offsetD2 = uarttransferclass.d2OffsetJ;
                        offsetS2 = uarttransferclass.s2OffsetJ;
                        offsetL2 = uarttransferclass.l2OffsetJ;
                        break;
                    case 10:
                        // Slot K, same flag and offset loading.
                        sc = sc_K;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotK_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotK_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetK;
                        offsetS1 = uarttransferclass.s1OffsetK;
                        offsetL1 = uarttransferclass.l1OffsetK;
                        offsetD2 = uarttransferclass.d2OffsetK;
                        offsetS2 = uarttransferclass.s2OffsetK;
                        offsetL2 = uarttransferclass.l2OffsetK;
                        break;
                    case 11:
                        // Slot L, the last case, same flag and offset loading.
                        sc = sc_L;
                        if (sc != null)
                        {
                            if (uarttransferclass.SlotL_SD_Mean_Updated == false)
                            {
                                uarttransferclass.SlotL_SD_Mean_Updated = true;
                            }
                        }
                        offsetD1 = uarttransferclass.d1OffsetL;
                        offsetS1 = uarttransferclass.s1OffsetL;
                        offsetL1 = uarttransferclass.l1OffsetL;
                        offsetD2 = uarttransferclass.d2OffsetL;
                        offsetS2 = uarttransferclass.s2OffsetL;
                        offsetL2 = uarttransferclass.l2OffsetL;
                        break;
                }
                // Called for every slot, including null ones. Update_SD_Mean_X then decides
                // whether the slot uses columns; a skipped slot leaves colIndex where it was.
                Update_SD_Mean_X(sc, i, offsetD1, offsetS1, offsetL1, offsetD2,
                            offsetS2, offsetL2);

            }


        }

        /// <summary>
        /// Writes one slot's six channels into six consecutive grid columns starting at colIndex.
        /// Columns are used only if the stats exist and the slot is active and not in low power. So
        /// if A and C qualify but B does not, A fills columns 1 to 6 and C fills 7 to 12.
        /// </summary>
        public void Update_SD_Mean_X(StatsClass sc_X, int slot_index, double offsetD1, double offsetS1, double offsetL1, double offsetD2,
                            double offsetS2, double offsetL2)
        {

            try
            {
                // Declared outside the lambda and captured by it. Each channel block overwrites it
                // before use.
                double avg = 0;
                // Invoke runs the delegate on the UI thread and blocks until it finishes, so
                // colIndex advances in order across successive calls. An exception thrown inside
                // comes back through Invoke to the catch below.
                Invoke(new Action(() => {
                    // Enabled on every call, even when this slot writes nothing.
                    subtractMeanToolStrip.Enabled = true;
                    if (sc_X != null)
                    {
                        // Both per-slot closed-loop flags are indexed by slot_index (0 to 11). An
                        // inactive or low-power slot takes no columns at all.
                        if (uarttransferclass.cl_settings.active_slot[slot_index] &&
                        !uarttransferclass.cl_settings.low_power[slot_index])
                        {
                            // Six checkboxes per slot, so slot 2's first channel uses entry 12. An
                            // unchecked channel writes nothing, but colIndex still advances, which
                            // leaves that column showing its previous values.
                            if (slot_List[slot_index * 6].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                            {
                                // When sboolstatsOffset is set, the raw average is shown.
                                // Otherwise the slot's D1 offset is added, e.g. average 1000.0
                                // plus offset 24.0 shows 1024.0.
                                if (uarttransferclass.sboolstatsOffset == true)
                                {
                                    avg = sc_X.Avg_X1;

                                }
                                else
                                {
                                    avg = sc_X.Avg_X1 + offsetD1;
                                }
                                // SNR is computed from the displayed, offset-adjusted average and
                                // stored back on the stats object, replacing any earlier SNR_X1.
                                sc_X.SNR_X1 = Caluculate_SNR(avg, sc_X.SD_X1);
                                // Mean, min and max are formatted to one decimal and SD and SNR to
                                // two. Min and max are shown raw, without the offset.
                                dgStat.Rows[row_mean].Cells[colIndex].Value = avg.ToString("F1");
                                dgStat.Rows[row_sd].Cells[colIndex].Value = sc_X.SD_X1.ToString("F2");
                                dgStat.Rows[row_snr].Cells[colIndex].Value = sc_X.SNR_X1.ToString("F2");
                                dgStat.Rows[row_max].Cells[colIndex].Value = sc_X.Max_X1.ToString("F1");
                                dgStat.Rows[row_min].Cells[colIndex].Value = sc_X.Min_X1.ToString("F1");
                            }
                            // Always advances, so the next channel lands one column right whether
                            // or not this one was written.
                            colIndex++;
                            // Second channel (entry +1): X2 statistics adjusted by the S1 offset.
                            if (slot_List[slot_index * 6 + 1].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                            {
                                if (uarttransferclass.sboolstatsOffset == true)
                                {
                                    avg = sc_X.Avg_X2;

                                }
                                else
                                {
                                    avg = sc_X.Avg_X2 + offsetS1;
                                }
                                sc_X.SNR_X2 = Caluculate_SNR(avg, sc_X.SD_X2);
                                dgStat.Rows[row_mean].Cells[colIndex].Value = avg.ToString("F1");
                                dgStat.Rows[row_sd].Cells[colIndex].Value = sc_X.SD_X2.ToString("F2");
                                dgStat.Rows[row_snr].Cells[colIndex].Value = sc_X.SNR_X2.ToString("F2");
                                dgStat.Rows[row_max].Cells[colIndex].Value = sc_X.Max_X2.ToString("F1");
                                dgStat.Rows[row_min].Cells[colIndex].Value = sc_X.Min_X2.ToString("F1");
                            }
                            colIndex++;

                            // Third channel (entry +2): L1 statistics with the L1 offset.
                            if (slot_List[slot_index * 6 + 2].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                            {
                                if (uarttransferclass.sboolstatsOffset == true)
                                {
                                    avg = sc_X.Avg_L1;

                                }
                                else
                                {
                                    avg = sc_X.Avg_L1 + offsetL1;
                                }
                                sc_X.SNR_L1 = Caluculate_SNR(avg, sc_X.SD_L1);
                                dgStat.Rows[row_mean].Cells[colIndex].Value = avg.ToString("F1");
                                dgStat.Rows[row_sd].Cells[colIndex].Value = sc_X.SD_L1.ToString("F2");
                                dgStat.Rows[row_snr].Cells[colIndex].Value = sc_X.SNR_L1.ToString("F2");
                                dgStat.Rows[row_max].Cells[colIndex].Value = sc_X.Max_L1.ToString("F1");
                                dgStat.Rows[row_min].Cells[colIndex].Value = sc_X.Min_L1.ToString("F1");
                            }
                            colIndex++;

                        // Fourth channel (entry +3): Y1 statistics with the D2 offset.
                        if (slot_List[slot_index * 6 + 3].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                            {
                                if (uarttransferclass.sboolstatsOffset == true)
                                {
                                    avg = sc_X.Avg_Y1;

                                }
                                else
                                {
                                    avg = sc_X.Avg_Y1 + offsetD2;
                                }
                                sc_X.SNR_Y1 = Caluculate_SNR(avg, sc_X.SD_Y1);
                                dgStat.Rows[row_mean].Cells[colIndex].Value = avg.ToString("F1");
                                dgStat.Rows[row_sd].Cells[colIndex].Value = sc_X.SD_Y1.ToString("F2");
                                dgStat.Rows[row_snr].Cells[colIndex].Value = sc_X.SNR_Y1.ToString("F2");
                                dgStat.Rows[row_max].Cells[colIndex].Value = sc_X.Max_Y1.ToString("F1");
                                dgStat.Rows[row_min].Cells[colIndex].Value = sc_X.Min_Y1.ToString("F1");
                            }
                            colIndex++;
                            // Fifth channel (entry +4): Y2 statistics with the S2 offset.
                            if (slot_List[slot_index * 6 + 4].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                            {
                                if (uarttransferclass.sboolstatsOffset == true)
                                {
                                    avg = sc_X.Avg_Y2;

                                }
                                else
                                {
                                    avg = sc_X.Avg_Y2 + offsetS2;
                                }
                                sc_X.SNR_Y2 = Caluculate_SNR(avg, sc_X.SD_Y2);
                                dgStat.Rows[row_mean].Cells[colIndex].Value = avg.ToString("F1");
                                dgStat.Rows[row_sd].Cells[colIndex].Value = sc_X.SD_Y2.ToString("F2");
                                dgStat.Rows[row_snr].Cells[colIndex].Value = sc_X.SNR_Y2.ToString("F2");
                                dgStat.Rows[row_max].Cells[colIndex].Value = sc_X.Max_Y2.ToString("F1");
                                dgStat.Rows[row_min].Cells[colIndex].Value = sc_X.Min_Y2.ToString("F1");
                            }
                            colIndex++;
                            // Sixth channel (entry +5): L2 statistics with the L2 offset.
                            if (slot_List[slot_index * 6 + 5].CheckboxState != CheckBox_ThreeState.CheckBox_State.Unchecked)
                            {
                                if (uarttransferclass.sboolstatsOffset == true)
                                {
                                    avg = sc_X.Avg_L2;

                                }
                                else
                                {
                                    avg = sc_X.Avg_L2 + offsetL2;
                                }
                                sc_X.SNR_L2 = Caluculate_SNR(avg, sc_X.SD_L2);
                                dgStat.Rows[row_mean].Cells[colIndex].Value = avg.ToString("F1");
                                dgStat.Rows[row_sd].Cells[colIndex].Value = sc_X.SD_L2.ToString("F2");
                                dgStat.Rows[row_snr].Cells[colIndex].Value = sc_X.SNR_L2.ToString("F2");
                                dgStat.Rows[row_max].Cells[colIndex].Value = sc_X.Max_L2.ToString("F1");
                                dgStat.Rows[row_min].Cells[colIndex].Value = sc_X.Min_L2.ToString("F1");
                            }
                            // After this a qualifying slot has moved colIndex six columns right,
                            // ready for the next slot's call.
                            colIndex++;
                        }
                    }

                }));
            }
            catch (Exception ex)
            {
                // Logs this class and method name with the message. The exception is not rethrown,
                // so Update_SD_Mean continues with the next slot.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                ExceptionPrint.PrintInfo("Exception in Statistics Update_SD_Mean_A");
            }
        }


        /// <summary>
        /// Returns 20·log10(Mean/StDev) in decibels; e.g. a mean of 1000 and an SD of 10 give a
        /// ratio of 100 and an SNR of 40.
        /// </summary>
        public double Caluculate_SNR (double Mean, double StDev)
        {
            // A zero StDev with a non-zero mean gives an infinite ratio; zero over zero gives NaN.
            double calc = Mean / StDev;
            // A zero ratio gives negative infinity and a negative ratio gives NaN, so a negative
            // mean yields NaN.
            double SNR = 20 * Math.Log(calc, 10);
            // Both infinities are turned into NaN, so a zero SD or a zero mean is shown as NaN
            // rather than as an infinity.
            if(Double.IsInfinity(SNR))
            {
                SNR = Double.NaN;
            }
            return SNR;
        }

        /// <summary>
        /// Formats a value with fewer decimals as its magnitude grows. Each branch's second
        /// assignment replaces the first, so the custom pattern decides the result and trailing
        /// zeros are dropped; e.g. 12345.678 gives "12345.68" and 250.5 gives "250.5".
        /// </summary>
        public String significant_digits(double value)
        {
            string final = "";
            try
            {
                // Anything below 1, including zero and all negatives, uses scientific notation
                // with up to five mantissa decimals.
                if (value < (double)1)
                {
                    final = string.Format("{0:0.#####E+0}", value);
                }
                else if (value > (double)1000000)
                {
                    // Above one million no decimals are shown.
                    final = value.ToString("F0");
                }
                else if (value > (double)100000)
                {
                    final = value.ToString("F1");
                    final = value.ToString("0.#");
                }
                else if (value > (double)10000)
                {
                    final = value.ToString("F2");
                    final = value.ToString("0.##");
                }
                else if (value > (double)1000)
                {
                    final = value.ToString("F3");
                    final = value.ToString("0.###");
                }
                else if (value > (double)100)
                {
                    final = value.ToString("F4");
                    final = value.ToString("0.####");
                }
                else if (value > (double)10)
                {
                    final = value.ToString("F5");
                    final = value.ToString("0.#####");
                }
                else if (value > (int)1 & value < (int)10)
                {
                    final = value.ToString("F5");
                    final = value.ToString("0.#####");
                }
                else
                {
                    // Reached for exactly 1, exactly 10 or NaN, giving "1", "10" or the NaN text.
                    final = value.ToString("F0");
                }
            }
            catch (Exception ex) { Console.WriteLine("Exception in significant_digits API : " + ex.Message); }
            // Returns the empty string if formatting threw, since final is only assigned inside
            // the try.
            return final;
        }
        #endregion
    }
}
