/*
 * Drives the gesture view: it sets up the sensor slot and register data, starts and stops
 * streaming, and turns each data packet into a shown gesture and two live plots. CreateView checks
 * that no incompatible view is open, loads the gesture plugins and the register XML, and sets up
 * the graph panes. OnClickStart then builds the curves, writes the slot mode into the shared
 * transfer instance and starts raw data. DataHandler takes each packet, feeds the active slot's
 * four channel values to the current plugin, and passes the result to Update_GestureView, the time
 * plot and the ratio plot, moving the work to the UI thread where needed. Slot modes, channel
 * flags and open flags live in shared singletons, so the radio-button handlers, start and form
 * closing all rewrite the same state.
 */
using System;
using System.Threading;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using Analog.Generic;
using Analog.CfgSupport;
using Analog.Register;
using Analog.NetworkDataTransfer;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Gestures;
using Analog.Views;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace Telritix.Views
{
    [Export(typeof(IViewsInterface))]
    public partial class GESTURE : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Single shared instance, created when the type is first used and returned by Instance;
        /// FormClosing keeps this form alive by cancelling the close until DestroyView(true) has
        /// set m_finalDestroy.
        /// </summary>
        public static readonly GESTURE m_instance = new GESTURE();
        /// <summary>
        /// Set by DestroyView; while it is false, GESTURE_FormClosing cancels the close, so the
        /// form object is not disposed.
        /// </summary>
        private bool m_finalDestroy = false;
        /// <summary>
        /// True from a start until OnClickStop. OnClickStop only clears the plots and stops the
        /// HighLevel timer when it is set, and the config button uses it to choose the status text.
        /// </summary>
        private bool is_play_started = false;
        /// <summary>
        /// DataStreamXYPane and DataXYPane are taken from the two graph controls in CreateView;
        /// OnClickStart and the curve builders use them, so CreateView must have run before
        /// streaming starts.
        /// </summary>
        private GraphPane DataStreamXYPane, GestureDataXYPane, DataXYPane;
        /// <summary>
        /// Set when the configuration window is opened. Calibration pushes register updates to that
        /// window only while this is true.
        /// </summary>
        public bool is_highlevelopen = false;

        // **** User Data Members ******
        private int RollingXYBufferSize;
        /// <summary>
        /// Overwritten in ZedgraphCurve_DataStream from the measured data rate. It sets the
        /// capacity of every rolling curve list and the width of the time-plot X window.
        /// </summary>
        private int RollingBufferSize = 1000;
        /// <summary>
        /// Sum of the four raw channel values, plotted when the time graph is in SUM_4CH_16 mode:
        /// XS for slot A and XS1 for slot B.
        /// </summary>
        private double XS = 0, XS1 = 0;
        /// <summary>
        /// Threshold for the zero-offset XY plot. DataHandler refreshes it from
        /// nupGesture_mincorrected on each packet, and the input handlers write it back into that
        /// control when its text is left empty.
        /// </summary>
        private int minCorrectedValue = 25;
        /// <summary>
        /// Largest number of points the XY trail may hold. It mirrors num_samplecount and is
        /// written back into that control on empty input.
        /// </summary>
        private int Countvalue = 20;

        // Zedgraph object handles
        private LineItem X1Line, X2Line, Y1Line, Y2Line;
        private LineItem X3Line, X4Line, Y3Line, Y4Line;
        /// <summary>
        /// XSLine and XS1Line are bound to curves 0 and 4, the same curves as X1Line and X3Line, so
        /// sum points land on the first curve of each slot.
        /// </summary>
        private LineItem XSLine, XS1Line, Gesture_XY_Line;

        /// <summary>
        /// X coordinate of the next time-plot point. It goes up once per plotted packet and
        /// OnClickStop resets it to 0.
        /// </summary>
        private int time = 0;

        // Gesture Algorithm settings
        private double targetvalue = 250;
        /// <summary>
        /// Plugins found by GestureImporter in CreateView. OnClickStop adds their names back to the
        /// dropdown when they are missing.
        /// </summary>
        IEnumerable<IGesture> gesturePlugins;
        /// <summary>
        /// Plugin that receives raw data in DataHandler. While it is null, packets are still
        /// plotted but no gesture is detected or shown.
        /// </summary>
        IGesture currentGesurePlugin = null;
        /// <summary>
        /// Holds the dropdown index when the plugin is switched while streaming is not stopped.
        /// </summary>
        private int tempSelectedIndex = 0;
        private bool gesturecontrol = false;

        // Gesture Algorithm object
        private HighLevel Gesture_highlevelwindow;

        // Resources for ImageItem
        Image imgLeft_g, imgRight_g, imgUp_g, imgDown_g;
        /// <summary>
        /// Each arrow has a plain image and a _g image. deactivateAllImages puts the _g set on all
        /// nine picture boxes, and Update_GestureView switches a single box to its plain image.
        /// </summary>
        Image imgLeft, imgRight, imgUp, imgDown;
        Image imgNE_g, imgSE_g, imgSW_g, imgNW_g;
        Image imgNE, imgSE, imgSW, imgNW;
        Image imgCenter_g, imgCenter, imgCenter_Zoom, imgCenter_ZoomIn, imgCenter_ZoomOut;
        Image imgLeftHover, imgRightHover;
        Image imgTiltLeft, imgTiltRight, imgTiltTop, imgTiltBottom;
        Image imgTiltLeft_HL, imgTiltRight_HL, imgTiltTop_HL, imgTiltBottom_HL;
        Image imgVerticalCW, imgVerticalCCW;
        Image imgVerticalCW_Y, imgVerticalCCW_Y;
        Image imgForward, imgBackward, imgDbackward, imgDforward;
        Image imgCenterPause, imgEnter, imgRightHoverDim, imgLeftHoverDim;
        Image imgZoomRuler, imgZoomIndicator, imgDoubleClick;

        // Data Inputs
        double corrected_XRA = 0.0, corrected_XLA = 0.0;
        /// <summary>
        /// Baseline-corrected channel values of the last packet, where the A and B suffixes stand
        /// for the two slots: raw value minus targetvalue, clamped to at least 1. DataHandler
        /// writes them and UpdateGraphViewGesture_XYGraph reads them for its minimum-signal test.
        /// </summary>
        double corrected_YTA = 0.0, corrected_YBA = 0.0;
        double corrected_XRB = 0.0, corrected_XLB = 0.0;
        double corrected_YTB = 0.0, corrected_YBB = 0.0;
        /// <summary>
        /// Latest peak intensity text from the plugin. It is copied to Intensity_value whenever a
        /// gesture ID other than NONE is shown.
        /// </summary>
        private string IntensityValue;

        // Graph Settings
        bool Gesture_plotXY = false;
        int m_XYRefreshCnt = 0;

        // View Handler
        private ViewsMEFHandler d;

        // Gesture ID 
        enum GestureID_t
        {
            /// <summary>
            /// Values are matched against the low byte of the plugin's gesture ID, so adding or
            /// reordering members changes which gesture is shown. Counting from GESTURE_NONE = 0,
            /// GESTURE_LR is 1, GESTURE_RL 2, GESTURE_BT 3, GESTURE_TB 4, the diagonals 5 to 8 and
            /// GESTURE_CLK 13.
            /// </summary>
            GESTURE_NONE = 0,
            GESTURE_LR,
            GESTURE_RL,
            GESTURE_BT,
            GESTURE_TB,
            GESTURE_SW,
            GESTURE_SE,
            GESTURE_NW,
            GESTURE_NE,
            GESTURE_BACK,
            GESTURE_FORW,
            GESTURE_PAUSE_BACK,
            GESTURE_PAUSE_FORW,
            GESTURE_CLK,
            GESTURE_DCLK,
            GESTURE_MCLK,
            GESTURE_ENTER,
            GESTURE_HOVER_L,
            GESTURE_HOVER_R,
            GESTURE_HOVER_TOP,
            GESTURE_HOVER_IN,
            GESTURE_HOVER_OUT,
            GESTURE_TILT_L,
            GESTURE_TILT_R,
            GESTURE_TILT_B,
            GESTURE_TILT_T,
            GESTURE_TILT_LL,
            GESTURE_TILT_RR,
            GESTURE_TILT_BB,
            GESTURE_TILT_TT,
            GESTURE_HOVER_EXIT,
            GESTURE_TAP_CLK,
            GESTURE_TAP_DCLK,
            GESTURE_TAP_MCLK,
            GESTURE_TAP_EAST,
            GESTURE_TAP_WEST,
            GESTURE_TAP_SOUTH,
            GESTURE_TAP_NORTH,
            GESTURE_X_CCW,
            GESTURE_X_CW,
            GESTURE_Y_CCW,
            GESTURE_Y_CW,
            GESTURE_START,
            GESTURE_CONTINUE,
            GESTURE_TOPIN_LOUT,
            GESTURE_TOPIN_ROUT,
            GESTURE_LIN_TOPOUT,
            GESTURE_RIN_TOPOUT,
            GESTURE_LIN_LOUT_PAUSE,
            GESTURE_RIN_ROUT_PAUSE,
            GESTURE_LIN_LOUT,
            GESTURE_RIN_ROUT,
            GESTURE_PAUSE_LR,
            GESTURE_PAUSE_RL,
            GESTURE_BEEP,
            GESTURE_PROXIMITY_ON,
            GESTURE_PROXIMITY_OFF,
            GESTURE_UNKNOWN,
            NUMGESTURE
        };

        /// <summary>
        /// Text of the plugin chosen in cb_GestureDrop. It is static, so all uses of the class
        /// share it, and it is rewritten on every selection change.
        /// </summary>
        public static string plugIndexName = "None";

        /// <summary>
        /// Passed to the closing delegate and returned by GetName.
        /// </summary>
        readonly string m_viewName = "Gesture Device";

        /// <summary>
        /// Shared singleton instances. The slot modes, channel flags and view-open flags this view
        /// sets are stored in them, not in this form, so they stay set after the view closes unless
        /// reset.
        /// </summary>
        readonly DriverClass m_driverclass = DriverClass.Instance;
        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        protected RegisterClass m_rc = RegisterClass.ADPDRegInstance;
        readonly UDPTransferClass m_udp = UDPTransferClass.Instance;

        //ClosingView Delegate

        private ClosingView m_closingDelegate = null;

        // graphics control
        private int tmp_rollingbuff = 0;


        /// <summary>
        /// Builds the controls, then loads every image resource into the fields above.
        /// </summary>
        public GESTURE()
        {
            ClosingDelegate = null;
            ViewHandler = null;
            InitializeComponent();
            imgLeft_g = global::GESTURE.Properties.Resources.Arrow_left_g;
            imgRight_g = global::GESTURE.Properties.Resources.Arrow_right_g;
            imgUp_g = global::GESTURE.Properties.Resources.Arrow_up_g;
            imgDown_g = global::GESTURE.Properties.Resources.Arrow_down_g;

            imgLeft = global::GESTURE.Properties.Resources.Arrow_left;
            imgRight = global::GESTURE.Properties.Resources.Arrow_right;
            imgUp = global::GESTURE.Properties.Resources.Arrow_up;
            imgDown = global::GESTURE.Properties.Resources.Arrow_down;
            imgNE_g = global::GESTURE.Properties.Resources.Arrow_NE_g;
            imgSE_g = global::GESTURE.Properties.Resources.Arrow_SE_g;
            imgSW_g = global::GESTURE.Properties.Resources.Arrow_SW_g;
            imgNW_g = global::GESTURE.Properties.Resources.Arrow_NW_g;
            imgNE = global::GESTURE.Properties.Resources.Arrow_NE;
            imgSE = global::GESTURE.Properties.Resources.Arrow_SE;
            imgSW = global::GESTURE.Properties.Resources.Arrow_SW;
            imgNW = global::GESTURE.Properties.Resources.Arrow_NW;
            imgCenter_g = global::GESTURE.Properties.Resources.round_1_g;
            imgCenter = global::GESTURE.Properties.Resources.round_2;
            imgCenter_Zoom = global::GESTURE.Properties.Resources.Zoom_icon;
            imgCenter_ZoomIn = global::GESTURE.Properties.Resources.Zoom_In_icon;
            imgCenter_ZoomOut = global::GESTURE.Properties.Resources.Zoom_Out_icon;
            imgLeftHover = global::GESTURE.Properties.Resources.Arrow_double_left_icon;
            imgLeftHoverDim = global::GESTURE.Properties.Resources.Arrow_double_left_icon_Dim;
            imgRightHover = global::GESTURE.Properties.Resources.Arrow_double_right_icon;
            imgRightHoverDim = global::GESTURE.Properties.Resources.Arrow_double_right_icon_Dim;
            imgTiltLeft = global::GESTURE.Properties.Resources.tiltLeft;
            imgTiltRight = global::GESTURE.Properties.Resources.tiltRight;
            imgTiltTop = global::GESTURE.Properties.Resources.tiltUp;
            imgTiltBottom = global::GESTURE.Properties.Resources.tiltDown;
            imgTiltLeft_HL = global::GESTURE.Properties.Resources.tiltLeftHL;
            imgTiltRight_HL = global::GESTURE.Properties.Resources.tiltRightHL;
            imgTiltTop_HL = global::GESTURE.Properties.Resources.tiltUpHL;
            imgTiltBottom_HL = global::GESTURE.Properties.Resources.tiltDownHL;
            imgVerticalCCW = global::GESTURE.Properties.Resources.verical_ccw;
            imgVerticalCW = global::GESTURE.Properties.Resources.vertical_cw;
            imgVerticalCW_Y = global::GESTURE.Properties.Resources.verical_cwy;
            imgVerticalCCW_Y = global::GESTURE.Properties.Resources.verical_ccwy;
            imgBackward = global::GESTURE.Properties.Resources.backward;
            imgDbackward = global::GESTURE.Properties.Resources.delaybackward;
            imgForward = global::GESTURE.Properties.Resources.forward;
            imgDforward = global::GESTURE.Properties.Resources.delayforward;
            imgEnter = global::GESTURE.Properties.Resources.enter;
            imgCenterPause = global::GESTURE.Properties.Resources.pause;
            imgDoubleClick = global::GESTURE.Properties.Resources.round_double;
            // Needs the picture boxes from InitializeComponent and the nine _g images assigned
            // above, so that each box starts in its inactive state. The zoom images loaded after
            // it are not used here.
            deactivateAllImages();
            imgZoomRuler = global::GESTURE.Properties.Resources.zoomRulerGrady;
            imgZoomIndicator = global::GESTURE.Properties.Resources.zoomIndicator;
        }

        #region View Interface Implementation
        public string GetName
        {
            get
            {
                return m_viewName;
            }
        }

        /// <summary>
        /// Stops the device through the base class, records for FormClosing whether this is the
        /// final teardown, and de-initialises and detaches the active plugin. Always returns true.
        /// </summary>
        public bool DestroyView(bool final=false)
        {
            ShutDownDevice();
            m_finalDestroy = final;
            if (currentGesurePlugin != null)
            {
                currentGesurePlugin.GestureDeInit();
                currentGesurePlugin = null;
            }
            return true;
        }

        public ViewType GetViewType
        {
            get
            {
                return ViewType.ACTIVE_VIEW;
            }
        }

        public static GESTURE Instance
        {
            get { return m_instance; }
        }

        public ViewsMEFHandler ViewHandler { get => d; set => d = value; }
        public ClosingView ClosingDelegate
        {
            get
            {
                return m_closingDelegate;
            }
            set
            {
                m_closingDelegate = value;
            }
        }

        /// <summary>
        /// Runs when the view closes. It passes the view name to the closing delegate, then hides
        /// the statistics, calibration and test-command windows and clears their open flags. The
        /// test-command window has its sandbox switched off before it is hidden.
        /// </summary>
        protected override bool OnClosing()
        {
            if (m_closingDelegate != null)
            {
                m_closingDelegate(m_viewName);
            }
            if (Stats != null)
            {
                Stats.Hide();
                Stats.Close();
            }
            if (m_calibration != null)
            {
                m_calibration.Hide();
                m_driverclass.is_calibrationopen = false;
            }
            if (m_TestCommand != null)
            {
                m_TestCommand.SandBox_Off();
                m_TestCommand.Hide();
                m_driverclass.is_testcommandopen = false;
            }
            return true;
        }



        /// <summary>
        /// Opens the view. It returns false when an ADPD, angle, LRP or smoke view is open or when
        /// rc is null. Any exception shows a connection message, and the method then returns true.
        /// </summary>
        public bool CreateView(System.Windows.Forms.Form owner, RegisterClass rc, int x, int y)
        {
            try
            {
                if (m_driverclass.is_adpdopen || m_driverclass.is_angleopen || m_driverclass.is_lrpopen || m_driverclass.is_smokeopen)
                {
                    MetroFramework.MetroMessageBox.Show(this, "ADPD/ANGLE/LRP/SMOKE View should be closed", "Incompatible view", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    // Statistics is a shared instance, needed below for ResetData and UI_Update.
                    if (Stats == null)
                    {
                        Stats = Statistics.Instance;
                    }

                    // HighLevel supplies the measured data rate used by ZedgraphCurve_DataStream
                    // and the ODR timer started in OnClickStart.
                    Gesture_highlevelwindow = HighLevel.Instance;

                    RollingBufferSize = 1000;

                    tb_Gesture.SelectedIndex = 0;
                    // Selects the LSLF plugin by its display text. The loop below matches plugin
                    // names against this exact string.
                    cb_GestureDrop.Text = "LSLF Swipe determination";
                    m_driverclass.m_currentview = DriverClass.CurrentView.GESTURE;
                    // Plugins are imported again on each open. The one whose name equals the
                    // dropdown text is initialised and its settings control placed on the settings
                    // tab. Every other plugin is de-initialised.
                    GestureImporter importer = new GestureImporter();
                    importer.DoImport();
                    gesturePlugins = importer.getPlugins();
                    currentGesurePlugin = null;
                    comboBox1.Text = "4CH_16 Data";
                    if (gesturePlugins != null)
                    {
                        foreach (var plugin in gesturePlugins)
                        {
                            if (plugin.getName().ToString() == cb_GestureDrop.Text)
                            {
                                ges_settingPanel.Controls.Clear();
                                plugin.GestureInit();

                                UserControl pluginUI = plugin.getUserControl();
                                // A plugin without a settings control stays initialised but is not
                                // made current, so DataHandler runs no detection with it.
                                if (pluginUI != null)
                                {
                                    ges_settingPanel.Controls.Add(pluginUI);
                                    currentGesurePlugin = plugin;

                                    if (currentGesurePlugin != null)
                                        currentGesurePlugin.setXYZLimits(-1.0, +1.0, -1.0, +1.0, -1.0, +1.0);
                                    pluginUI.Show();
                                }
                            }
                            else
                            {
                                plugin.GestureDeInit();
                            }
                        }
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.GESTURE;
                    if (rc == null)
                    {
                        return false;
                    }

                    #region Registers XML
                    if (owner != null)
                        Owner = owner;
                    // Register XML is loaded only once. The flag lives in the shared transfer
                    // instance, so later opens skip this block, while a failed load leaves the
                    // flag false so the next open tries again.
                    if (!uarttransferclass.is_xmlinitialized)
                    {
                        if (!initXMLRegData())
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                        }
                        else
                        {
                            uarttransferclass.is_xmlinitialized = true;
                        }
                        // Update the register cache here after enumerating
                        m_rc.UpdateRegisterView("All", true);
                    }
                    #endregion

                    base.PowerCalculationThreadStart();

                    Thread.Sleep(1);
                    Show();
                    // Curves from an earlier session are dropped here; OnClickStart creates new
                    // ones.
                    zedGraph_DataStream.GraphPane.CurveList.Clear();
                    zedGraph_Gesture.GraphPane.CurveList.Clear();

                    // Only titles, colours and fonts are set here. OnClickStart sets the title
                    // sizes, the grids and the fixed ±0.4 ratio scale each time streaming starts.
                    DataStreamXYPane = zedGraph_DataStream.GraphPane;
                    DataStreamXYPane.Title.Text = "Raw Data";
                    DataStreamXYPane.XAxis.Title.Text = "Samples";
                    DataStreamXYPane.XAxis.Title.FontSpec.Size = 16;
                    DataStreamXYPane.YAxis.Title.FontSpec.Size = 16;
                    DataStreamXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                    DataStreamXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                    DataStreamXYPane.Title.FontSpec.FontColor = Color.SteelBlue;
                    DataStreamXYPane.XAxis.Scale.FontSpec.Size = 16;
                    DataStreamXYPane.YAxis.Scale.FontSpec.Size = 16;
                    DataStreamXYPane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                    DataStreamXYPane.YAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                    DataStreamXYPane.YAxis.Scale.FontSpec.IsBold = true;
                    DataStreamXYPane.XAxis.Scale.FontSpec.IsBold = true;
                    DataStreamXYPane.YAxis.Title.Text = "Amplitude";

                    DataXYPane = zedGraph_Gesture.GraphPane;
                    DataXYPane.Title.Text = "Y Ratio vs X Ratio";
                    DataXYPane.XAxis.Title.Text = "X Ratio";
                    DataXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                    DataXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                    DataXYPane.Title.FontSpec.FontColor = Color.SteelBlue;
                    DataXYPane.XAxis.Scale.FontSpec.Size = 18;
                    DataXYPane.YAxis.Scale.FontSpec.Size = 18;
                    DataXYPane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                    DataXYPane.YAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                    DataXYPane.YAxis.Scale.FontSpec.IsBold = true;
                    DataXYPane.XAxis.Scale.FontSpec.IsBold = true;
                    DataXYPane.YAxis.Title.Text = "Y Ratio";

                    // Writes the mode strings for the chosen slot: the streaming slot gets
                    // ADPDDrv_4CH_16 and the other ADPDDrv_SLOT_OFF. DataHandler and both plot
                    // methods later choose the slot by checking these strings for 4CH.
                    if (rb_modeA.Checked)
                    {
                        uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                        uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                    }
                    else
                    {
                        uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                        uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                    }

                    if (rb_modeB.Checked)
                    {
                        uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                        uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                    }
                    else
                    {
                        uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                        uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                    }

                    // Turns on the four channels, the sum and the slot flag for the streaming slot
                    // and clears them for the other, then resets the statistics.
                    if (rb_modeA.Checked)
                    {
                        uarttransferclass.is_ch1_Achecked = true;
                        uarttransferclass.is_ch2_Achecked = true;
                        uarttransferclass.is_ch3_Achecked = true;
                        uarttransferclass.is_ch4_Achecked = true;
                        uarttransferclass.is_chSum_Achecked = true;
                        uarttransferclass.is_SlotA_checked = true;
                        uarttransferclass.is_ch1_Bchecked = false;
                        uarttransferclass.is_ch2_Bchecked = false;
                        uarttransferclass.is_ch3_Bchecked = false;
                        uarttransferclass.is_ch4_Bchecked = false;
                        uarttransferclass.is_chSum_Bchecked = false;
                        uarttransferclass.is_SlotB_checked = false;
                        Stats.ResetData();
                    }

                    if (rb_modeB.Checked)
                    {
                        uarttransferclass.is_ch1_Bchecked = true;
                        uarttransferclass.is_ch2_Bchecked = true;
                        uarttransferclass.is_ch3_Bchecked = true;
                        uarttransferclass.is_ch4_Bchecked = true;
                        uarttransferclass.is_chSum_Bchecked = true;
                        uarttransferclass.is_SlotB_checked = true;
                        uarttransferclass.is_ch1_Achecked = false;
                        uarttransferclass.is_ch2_Achecked = false;
                        uarttransferclass.is_ch3_Achecked = false;
                        uarttransferclass.is_ch4_Achecked = false;
                        uarttransferclass.is_chSum_Achecked = false;
                        uarttransferclass.is_SlotA_checked = false;
                        Stats.ResetData();
                    }

                    // Marks the gesture view open, sends the slot configuration to the device and
                    // calls clear_ccqueue before the first packet arrives.
                    m_driverclass.is_gestureopen = true;
                    uarttransferclass.set_slot();
                    clear_ccqueue();

                    Stats.UI_Update();

                    btn_Opr_selection.Visible = false;
                    tableLayoutPanel1.Select();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception is :" + e);
                MetroFramework.MetroMessageBox.Show(this, "Target board is not connected Properly");
            }
            return true;
        }


        /// <summary>
        /// Checks the chip revision, then loads the ADPD register map into m_rc. Only revision R0
        /// is accepted; any other result shows a message and returns false before registers are
        /// loaded.
        /// </summary>
        public bool initXMLRegData()
        {
            m_driverclass.m_checkRevision = 8;
            switch (m_driverclass.checkASICRevision())
            {
                case DriverClass.ASICREVISION.R0:
                    break;
                default:
                    MetroFramework.MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                    return false;
            }
            // Either way the registers come from m_rc.Initialize(ADPD). The app setting only feeds
            // the error text, and when it is missing the file name in that text is left blank.
            string xmlFileName = ConfigurationManager.AppSettings["VSM_WaveTool-XML-ADPD"];
            if (string.IsNullOrEmpty(xmlFileName))
            {
                xmlFileName = "";
                if (!m_rc.Initialize(InitializeRegisters.ADPD))
                {
                    ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Unable to find the encrypted XML file, " + xmlFileName + ", exiting program.", true);
                    return false;
                }
            }
            else
            {
                if (!m_rc.Initialize(InitializeRegisters.ADPD))
                {
                    ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Unable to find XML file, " + xmlFileName + ", exiting program.", true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the eight rolling curves of the time plot: curves 0 to 3 for slot A, then 4 to 7
        /// for slot B. UpdateGraphViewGesture_DataStream picks curves by these positions, so the
        /// order must be kept.
        /// </summary>
        public void ZedgraphCurve_DataStream()
        {
            // Keeps twice CalcODR points, truncated to int: a rate of 50 gives 100 points and 12.7
            // gives 25. A rate of exactly 0 falls back to 100 points.
            RollingBufferSize = (int)(Gesture_highlevelwindow.CalcODR * 2);
            if (Gesture_highlevelwindow.CalcODR == 0) { RollingBufferSize = 100; }

            RollingPointPairList list1;
            RollingPointPairList list2;
            RollingPointPairList list3;
            RollingPointPairList list4;
            RollingPointPairList list5;
            RollingPointPairList list6;
            RollingPointPairList list7;
            RollingPointPairList list8;

            list1 = new RollingPointPairList(RollingBufferSize);
            list2 = new RollingPointPairList(RollingBufferSize);
            list3 = new RollingPointPairList(RollingBufferSize);
            list4 = new RollingPointPairList(RollingBufferSize);
            list5 = new RollingPointPairList(RollingBufferSize);
            list6 = new RollingPointPairList(RollingBufferSize);
            list7 = new RollingPointPairList(RollingBufferSize);
            list8 = new RollingPointPairList(RollingBufferSize);

            X1Line = DataStreamXYPane.AddCurve("", list1, Color.Blue, SymbolType.None);
            X2Line = DataStreamXYPane.AddCurve("", list2, Color.Green, SymbolType.None);
            Y1Line = DataStreamXYPane.AddCurve("", list3, Color.Red, SymbolType.None);
            Y2Line = DataStreamXYPane.AddCurve("", list4, Color.Black, SymbolType.None);
            X3Line = DataStreamXYPane.AddCurve("", list5, Color.DarkTurquoise, SymbolType.None);
            X4Line = DataStreamXYPane.AddCurve("", list6, Color.Magenta, SymbolType.None);
            Y3Line = DataStreamXYPane.AddCurve("", list7, Color.DarkOrange, SymbolType.None);
            Y4Line = DataStreamXYPane.AddCurve("", list8, Color.DeepPink, SymbolType.None);
        }

        /// <summary>
        /// Adds the single ratio curve, curve 0 of the XY pane, drawn as white-filled circles. Its
        /// capacity is the current RollingBufferSize, so calling it after ZedgraphCurve_DataStream
        /// gives it the rate-based size.
        /// </summary>
        public void ZedgraphCurve_XYGraph()
        {

            RollingPointPairList list9;
            list9 = new RollingPointPairList(RollingBufferSize);
            Gesture_XY_Line = DataXYPane.AddCurve("", list9, Color.PowderBlue, SymbolType.Circle);
            Gesture_XY_Line.Symbol.Fill = new Fill(Color.White, true);
            Gesture_XY_Line.Symbol.Size = 9;
            Gesture_XY_Line.Symbol.FirstSymbolScaleFactor = 0.5f;
        }


        /// <summary>
        /// Starts streaming: rebuilds the curves, writes the slot mode again, resends the slot
        /// setup when a change is pending, starts raw data and restarts the HighLevel ODR timer. A
        /// failure shows a connection message, and the base OnClickStart is called in every case.
        /// </summary>
        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.GESTURE;
                currentview = DriverClass.CurrentView.GESTURE;
                Gesture_highlevelwindow = HighLevel.Instance;
                #region Update UI Components, ZedGraph curve and graph settings

                // Kept for SetLayout at the end, which needs a Graphics object to make the XY pane
                // square.
                Graphics graph = CreateGraphics();

                //Clear Line graph view allocations
                zedGraph_DataStream.GraphPane.CurveList.Clear();
                zedGraph_Gesture.GraphPane.CurveList.Clear();

                base.PowerCalculationThreadStart();
                Thread.Sleep(1);

                // Read before plotting starts, so the XY trail uses the current displayed-points
                // setting from the first sample.
                Countvalue = (int)num_samplecount.Value;

                ZedgraphCurve_DataStream();
                ZedgraphCurve_XYGraph();

                #endregion
                #region Reset Values
                m_driverclass.is_gestureopen = true;
                m_driverclass.is_gesture_playclicked = true;
                // Slot selection is locked while streaming; OnClickStop enables it again.
                gb_SlotSelect.Enabled = false;

                // Makes the shown text match Value. Text that was typed but not yet committed is
                // replaced by the committed value.
                if (nupGesture_mincorrected.Text == "" || nupGesture_mincorrected.Text != nupGesture_mincorrected.Value.ToString())
                {
                    nupGesture_mincorrected.Text = nupGesture_mincorrected.Value.ToString();
                }
                if (num_samplecount.Text == "" || num_samplecount.Text != num_samplecount.Value.ToString())
                {
                    num_samplecount.Text = num_samplecount.Value.ToString();
                }
                #endregion
                #region Graph Settings
                DataStreamXYPane.Title.Text = "Raw Data";
                DataStreamXYPane.Title.FontSpec.Size = 23;
                DataStreamXYPane.XAxis.Title.Text = "Samples";
                DataStreamXYPane.XAxis.Title.FontSpec.Size = 23;
                DataStreamXYPane.YAxis.Title.Text = "Amplitude";
                DataStreamXYPane.YAxis.Title.FontSpec.Size = 23;
                DataStreamXYPane.XAxis.MajorGrid.IsVisible = true;
                DataStreamXYPane.YAxis.MajorGrid.IsVisible = true;
                DataStreamXYPane.XAxis.MinorGrid.IsVisible = true;
                DataStreamXYPane.XAxis.MajorGrid.IsVisible = true;

                DataXYPane.Title.Text = "Y Ratio vs X Ratio";
                DataXYPane.Title.FontSpec.Size = 16;
                DataXYPane.XAxis.Title.Text = "X Ratio";
                DataXYPane.XAxis.Title.FontSpec.Size = 16;
                DataXYPane.YAxis.Title.Text = "Y Ratio";
                DataXYPane.YAxis.Title.FontSpec.Size = 16;
                DataXYPane.XAxis.MajorGrid.IsVisible = true;
                DataXYPane.YAxis.MajorGrid.IsVisible = true;
                DataXYPane.XAxis.MinorGrid.IsVisible = true;
                DataXYPane.XAxis.MajorGrid.IsVisible = true;

                // AxisChange runs before the fixed limits are set, so the ratio plot starts at
                // ±0.4 on both axes instead of auto-scaling. The track bar changes this range
                // later.
                zedGraph_Gesture.AxisChange();
                zedGraph_DataStream.AxisChange();
                zedGraph_Gesture.GraphPane.YAxis.Scale.MinAuto = false;
                zedGraph_Gesture.GraphPane.YAxis.Scale.MaxAuto = false;
                zedGraph_Gesture.GraphPane.YAxis.Scale.Min = -0.4;
                zedGraph_Gesture.GraphPane.YAxis.Scale.Max = +0.4;
                zedGraph_Gesture.GraphPane.XAxis.Scale.Min = -0.4;
                zedGraph_Gesture.GraphPane.XAxis.Scale.Max = +0.4;

                #endregion

                if (currentGesurePlugin != null)
                    currentGesurePlugin.updateUI_Gesture();

                #region mode_setting
                if (rb_modeA.Checked)
                {
                    uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                    uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                }
                else
                {
                    uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                    uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                }

                if (rb_modeB.Checked)
                {
                    uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                    uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                }
                else
                {
                    uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                    uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                }

                if (rb_modeA.Checked)
                {
                    uarttransferclass.is_ch1_Achecked = true;
                    uarttransferclass.is_ch2_Achecked = true;
                    uarttransferclass.is_ch3_Achecked = true;
                    uarttransferclass.is_ch4_Achecked = true;
                    uarttransferclass.is_chSum_Achecked = true;
                    uarttransferclass.is_SlotA_checked = true;
                    uarttransferclass.is_ch1_Bchecked = false;
                    uarttransferclass.is_ch2_Bchecked = false;
                    uarttransferclass.is_ch3_Bchecked = false;
                    uarttransferclass.is_ch4_Bchecked = false;
                    uarttransferclass.is_chSum_Bchecked = false;
                    uarttransferclass.is_SlotB_checked = false;
                    Stats.UI_Update();
                }

                if (rb_modeB.Checked)
                {
                    uarttransferclass.is_ch1_Bchecked = true;
                    uarttransferclass.is_ch2_Bchecked = true;
                    uarttransferclass.is_ch3_Bchecked = true;
                    uarttransferclass.is_ch4_Bchecked = true;
                    uarttransferclass.is_chSum_Bchecked = true;
                    uarttransferclass.is_SlotB_checked = true;
                    uarttransferclass.is_ch1_Achecked = false;
                    uarttransferclass.is_ch2_Achecked = false;
                    uarttransferclass.is_ch3_Achecked = false;
                    uarttransferclass.is_ch4_Achecked = false;
                    uarttransferclass.is_chSum_Achecked = false;
                    uarttransferclass.is_SlotA_checked = false;
                    Stats.UI_Update();
                }
                // The stream thread takes the four channel values of each sample from the chosen slot's queue.
                uarttransferclass.samplesize_A = rb_modeA.Checked ? 4 : 0;
                uarttransferclass.samplesize_B = rb_modeB.Checked ? 4 : 0;
                #endregion
                // set_slot is sent only when calibration or other code has flagged a slot change
                // or setslot_ctr is set. Both flags are then cleared, so the next start does not
                // send it again.
                if (Gesture_highlevelwindow.is_slotmode_change || uarttransferclass.setslot_ctr)
                {
                    uarttransferclass.set_slot();
                    Gesture_highlevelwindow.is_slotmode_change = false;
                    uarttransferclass.setslot_ctr = false;
                }
                #region START
                // After Start_RawData, m_Pause is cleared so DataHandler starts plotting, and
                // is_play_started tells OnClickStop to clean up the plots.
                m_driverclass.Start_RawData();
                m_Pause = false;
                is_play_started = true;
                Thread.Sleep(100);
                ssTemplateView.Refresh();

                Gesture_highlevelwindow.timer1.Start();
                Gesture_highlevelwindow.Reset_ODRMeasurement();

                zedGraph_Gesture.MasterPane.SetLayout(graph, PaneLayout.ForceSquare);
                Stats.UI_Update();
                #endregion
            }
            catch
            {
                MetroFramework.MetroMessageBox.Show(this, "Target board is not connected Properly");
            }
            return base.OnClickStart(ref currentview);
        }

        delegate void Update_GestureViewCallback(uint data);

        /// <summary>
        /// Shows a gesture on the nine-arrow grid and in the text boxes. A call from another thread
        /// is run again on the UI thread through Invoke, which blocks the caller until it is done,
        /// and the update itself runs under lock(this). Only the low byte of data is matched:
        /// 0x0102 has low byte 2, GESTURE_RL, so the west arrow lights and the text shows LEFT.
        /// </summary>
        private void Update_GestureView(uint data)
        {
            if (pbE.InvokeRequired || pbW.InvokeRequired || pbN.InvokeRequired || pbS.InvokeRequired || pbCenter.InvokeRequired
                || pbNW.InvokeRequired || pbNE.InvokeRequired || pbSW.InvokeRequired || pbSE.InvokeRequired)
            {
                Update_GestureViewCallback d = new Update_GestureViewCallback(Update_GestureView);
                Invoke(d, new object[] { data });
            }
            else
            {
                lock (this)
                {
                    // An ID of exactly zero leaves the whole display as it is.
                    if (data == (uint)GestureID_t.GESTURE_NONE)
                    {
                    }
                    else
                    {
                        // Any other ID updates the intensity box, even when its gesture is not
                        // drawn.
                        Intensity_value.Text = IntensityValue;
                        // IDs in this list leave the arrows and the gesture text unchanged.
                        if (((data & 0xff) == (uint)GestureID_t.GESTURE_ENTER) || ((data & 0xff) == (uint)GestureID_t.GESTURE_DCLK)
                            || ((data & 0xff) == (uint)GestureID_t.GESTURE_MCLK) || ((data & 0xff) == (uint)GestureID_t.GESTURE_UNKNOWN)
                            || ((data & 0xff) >= (uint)GestureID_t.GESTURE_TAP_CLK && (data & 0xff) <= (uint)GestureID_t.GESTURE_TAP_NORTH)
                            || ((data & 0xff) >= (uint)GestureID_t.GESTURE_HOVER_EXIT && (data & 0xff) <= (uint)GestureID_t.GESTURE_TILT_TT)) //Not Handled By Tool
                        {

                        }
                        else
                        {
                            // Only RL, LR, BT, TB and CLK have cases, and each first greys all
                            // boxes so a single box is lit. Any other low byte, such as the
                            // diagonal IDs 5 to 8, changes neither images nor text.
                            switch (data & 0xff)
                            {
                                case (uint)GestureID_t.GESTURE_RL:
                                    deactivateAllImages();
                                    pbW.Image = imgLeft; Gesture_value.Text = "LEFT";
                                    break;
                                case (uint)GestureID_t.GESTURE_LR:
                                    deactivateAllImages();
                                    pbE.Image = imgRight; Gesture_value.Text = "RIGHT";
                                    break;
                                case (uint)GestureID_t.GESTURE_BT:
                                    deactivateAllImages();
                                    pbN.Image = imgUp; Gesture_value.Text = "UP";
                                    break;
                                case (uint)GestureID_t.GESTURE_TB:
                                    deactivateAllImages();
                                    pbS.Image = imgDown; Gesture_value.Text = "DOWN";
                                    break;
                                case (uint)GestureID_t.GESTURE_CLK:
                                    deactivateAllImages();
                                    pbCenter.Image = imgCenter; Gesture_value.Text = "CLICK";
                                    break;
                                default: break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the _g image on all nine picture boxes. The four diagonal boxes are hidden in the
        /// designer but still receive their images.
        /// </summary>
        private void deactivateAllImages()
        {
            pbW.Image = imgLeft_g;
            pbS.Image = imgDown_g;
            pbN.Image = imgUp_g;
            pbE.Image = imgRight_g;
            pbNE.Image = imgNE_g;
            pbNW.Image = imgNW_g;
            pbSE.Image = imgSE_g;
            pbSW.Image = imgSW_g;
            pbCenter.Image = imgCenter_g;
        }

        /// <summary>
        /// Handles each packet. Slot A is read when its mode string contains 4CH, otherwise slot B;
        /// the four values go to the plugin and then to both plots and the statistics queues, and
        /// the unread slot keeps -1 in all four values. Returns false on an early skip or a
        /// plotting error, otherwise true, which includes a null packet.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            if (datapacket != null)
            {
                // -1 marks a channel as not read; the skip checks below compare against it.
                double x1Data1 = -1, x2Data1 = -1, y1Data1 = -1, y2Data1 = -1;
                double x1Data2 = -1, x2Data2 = -1, y1Data2 = -1, y2Data2 = -1;
                double X1 = 0, X2 = 0, Y1 = 0, Y2 = 0, Sum = 0;
                double X3 = 0, X4 = 0, Y3 = 0, Y4 = 0, Sum1 = 0;
                double XR = 0, YR = 0, Sum2 = 0;

                #region Data handling
                // In both slot arrays the values sit at indexes 0 to 3 as x1, x2, y1 and y2.
                if (uarttransferclass.current_modeA.Contains("4CH"))
                {
                    x1Data1 = datapacket.GESTURE_DATA_A[0];
                    x2Data1 = datapacket.GESTURE_DATA_A[1];
                    y1Data1 = datapacket.GESTURE_DATA_A[2];
                    y2Data1 = datapacket.GESTURE_DATA_A[3];
                    if (currentGesurePlugin != null)
                    {

                        if (x1Data1 == -1 || x2Data1 == -1 && y1Data1 == -1 || y2Data1 == -1)
                        {
                            Thread.Sleep(5);
                            return false;
                        }
                        else if (x1Data1 != -1 && x2Data1 != -1 && y1Data1 != -1 && y2Data1 != -1)
                        {
                            // Values are truncated to int for the plugin, and the plugin's gesture
                            // ID and peak intensity are read right after each sample.
                            currentGesurePlugin.setDataRAW((int)x1Data1, (int)x2Data1,
                                                           (int)y1Data1, (int)y2Data1);
                            uint gestureID = currentGesurePlugin.getGestureID();
                            /**** Gesture ID Update ***/
                            IntensityValue = currentGesurePlugin.gesturePeakIntensity();

                            if (gestureID != (uint)GestureID_t.GESTURE_NONE)
                            {
                                Console.WriteLine("Gesture ID slot A: " + gestureID);
                                Console.WriteLine("Intensity_value slot A: " + Intensity_value);
                                Update_GestureView(gestureID);
                            }
                        }
                    }
                }
                else if (uarttransferclass.current_modeB.Contains("4CH"))
                {
                    x1Data2 = datapacket.GESTURE_DATA_B[0];
                    x2Data2 = datapacket.GESTURE_DATA_B[1];
                    y1Data2 = datapacket.GESTURE_DATA_B[2];
                    y2Data2 = datapacket.GESTURE_DATA_B[3];
                    if (currentGesurePlugin != null)
                    {
                        // Slot B is skipped only when all four values are -1. A sample with just
                        // some -1 values is not fed to the plugin but still falls through to the
                        // plots below.
                        if (x1Data2 == -1 && x2Data2 == -1 && y1Data2 == -1 && y2Data2 == -1)
                        {
                            return false;
                        }
                        else if (x1Data2 != -1 && x2Data2 != -1 && y1Data2 != -1 && y2Data2 != -1)
                        {
                            currentGesurePlugin.setDataRAW((int)x1Data2, (int)x2Data2,
                                                           (int)y1Data2, (int)y2Data2);
                            uint gestureID = currentGesurePlugin.getGestureID();
                            /**** Gesture ID Update ***/

                            IntensityValue = currentGesurePlugin.gesturePeakIntensity();

                            if (gestureID != (uint)GestureID_t.GESTURE_NONE)
                            {
                                Console.WriteLine("Gesture ID slot B: " + gestureID);
                                Update_GestureView(gestureID);
                            }
                        }
                    }
                }
                // Both arrays are zeroed once their values have been copied into the locals above.
                Array.Clear(datapacket.GESTURE_DATA_A, 0, datapacket.GESTURE_DATA_A.Length);
                Array.Clear(datapacket.GESTURE_DATA_B, 0, datapacket.GESTURE_DATA_B.Length);

                #endregion

                #region Corrected Data Handling
                // Subtracts the 250 baseline and clamps the result to 1: raw 300 gives 50, raw 200
                // gives -50 and then 1, and the -1 of an unread slot also ends as 1. Since each
                // corrected value is at least 1, the ratio denominators in the zero-offset branch
                // are at least 2.
                corrected_XRA = x1Data1 - targetvalue;
                corrected_XLA = x2Data1 - targetvalue;
                corrected_YTA = y1Data1 - targetvalue;
                corrected_YBA = y2Data1 - targetvalue;

                corrected_XRB = x1Data2 - targetvalue;
                corrected_XLB = x2Data2 - targetvalue;
                corrected_YTB = y1Data2 - targetvalue;
                corrected_YBB = y2Data2 - targetvalue;

                if (corrected_XRA < 1)
                    corrected_XRA = 1;
                if (corrected_XLA < 1)
                    corrected_XLA = 1;
                if (corrected_YTA < 1)
                    corrected_YTA = 1;
                if (corrected_YBA < 1)
                    corrected_YBA = 1;
                if (corrected_XRB < 1)
                    corrected_XRB = 1;
                if (corrected_XLB < 1)
                    corrected_XLB = 1;
                if (corrected_YTB < 1)
                    corrected_YTB = 1;
                if (corrected_YBB < 1)
                    corrected_YBB = 1;

                // Read on every packet, so a change in the numeric box applies from the next XY
                // point.
                minCorrectedValue = Convert.ToInt32(nupGesture_mincorrected.Value);

                #endregion

                /***** data handling to plot zedgraph (x,y) *****/
                #region Graph plot data handling
                try
                {
                    /**** Skip the XY plots ****/
                    if (x1Data1 == -1 && x2Data1 == -1 && x1Data2 == -1 && x2Data2 == -1 && y1Data1 == -1 && y2Data1 == -1 && y1Data2 == -1 && y2Data2 == -1)
                        return false;

                    // With zero offsets on, ratios use corrected values: XRA 50 and XLA 1 give (50
                    // - 1) / (50 + 1), about 0.96. Without it raw values are used, and a raw pair
                    // summing to 0 gives NaN or infinity in double arithmetic rather than an
                    // exception. An unread slot's ratios come out as 0 in both branches.
                    if (chkbGesturezeroOffset.Checked)
                    {
                        XR = (corrected_XRA - corrected_XLA) / (corrected_XRA + corrected_XLA);
                        YR = (corrected_YTA - corrected_YBA) / (corrected_YTA + corrected_YBA);

                        Sum1 = (corrected_XRB - corrected_XLB) / (corrected_XRB + corrected_XLB);
                        Sum = (corrected_YTB - corrected_YBB) / (corrected_YTB + corrected_YBB);

                        X1 = (corrected_XRA + corrected_XLA + corrected_YTA + corrected_YBA) / 4;
                        X2 = (corrected_XRB + corrected_XLB + corrected_YTB + corrected_YBB) / 4;

                        Y1 = (corrected_XRA + corrected_XLA + corrected_YTA + corrected_YBA + corrected_XRB + corrected_XLB + corrected_YTB + corrected_YBB) / 8;
                        // Only the slot whose mode string contains 4CH is plotted: its two ratios
                        // go to the XY plot and its four raw values to the time plot.
                        if (uarttransferclass.current_modeA.Contains("4CH"))
                        {
                            Y2 = XR;
                            Y3 = YR;
                            Y4 = x1Data1;
                            X3 = x2Data1;
                            X4 = y1Data1;
                            Sum2 = y2Data1;
                        }

                        if (uarttransferclass.current_modeB.Contains("4CH"))
                        {
                            Y2 = Sum1;
                            Y3 = Sum;
                            Y4 = x1Data2;
                            X3 = x2Data2;
                            X4 = y1Data2;
                            Sum2 = y2Data2;
                        }
                    }
                    else
                    {
                        XR = (x1Data1 - x2Data1) / (x1Data1 + x2Data1);
                        YR = (y1Data1 - y2Data1) / (y1Data1 + y2Data1);

                        Sum1 = (x1Data2 - x2Data2) / (x1Data2 + x2Data2);
                        Sum = (y1Data2 - y2Data2) / (y1Data2 + y2Data2);

                        X1 = (x1Data1 + x2Data1 + y1Data1 + y2Data1) / 4;
                        X2 = (x1Data2 + x2Data2 + y1Data2 + y2Data2) / 4;
                        Y1 = (x1Data1 + x2Data1 + y1Data1 + y2Data1 +
                             x1Data2 + x2Data2 + y1Data2 + y2Data2) / 8;


                        if (uarttransferclass.current_modeA.Contains("4CH"))
                        {
                            Y2 = XR;
                            Y3 = YR;
                            Y4 = x1Data1;
                            X3 = x2Data1;
                            X4 = y1Data1;
                            Sum2 = y2Data1;
                        }

                        if (uarttransferclass.current_modeB.Contains("4CH"))
                        {
                            Y2 = Sum1;
                            Y3 = Sum;
                            Y4 = x1Data2;
                            X3 = x2Data2;
                            X4 = y1Data2;
                            Sum2 = y2Data2;
                        }
                    }

                    // While paused, packets still reach the plugin and the statistics queues, but
                    // neither plot is updated.
                    if (!m_Pause)
                    {
                        UpdateGraphViewGesture_DataStream(Y4, X3, X4, Sum2);
                        UpdateGraphViewGesture_XYGraph(Y2, Y3);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                    return false;
                }
                #endregion

                #region STATS SNR
                // Statistics are collected only while an update is requested and nSampleUpdate has
                // not yet marked the sample window as full.
                maxElementsForSNR = uarttransferclass.sampleWindow;
                int packetLen = datapacket.GESTURE_DATA_A.Length + datapacket.GESTURE_DATA_B.Length;

                double tmp;
                if (uarttransferclass.sboolUpdateStats != false || uarttransferclass.c_update != false)
                {
                    if (!m_driverclass.nSampleUpdate)
                    {
                        // A queue that has reached maxElementsForSNR is emptied completely rather
                        // than trimmed by one, so with a window of 100 the next value starts a new
                        // window holding 1 value.
                        if (cqX1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX1.TryDequeue(out tmp);
                            } while (cqX1.Count > 0);
                        }

                        if (cqX2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX2.TryDequeue(out tmp);
                            } while (cqX2.Count > 0);
                        }

                        if (cqY1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY1.TryDequeue(out tmp);
                            } while (cqY1.Count > 0);
                        }

                        if (cqY2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY2.TryDequeue(out tmp);
                            } while (cqY2.Count > 0);
                        }

                        if (cqSumA.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqSumA.TryDequeue(out tmp);
                            } while (cqSumA.Count > 0);
                        }

                        // Appends one tab-separated line holding all eight values; the unread slot
                        // adds its four -1 values.
                        statsRawData += "\t\t" + x1Data1 + "\t\t" + x2Data1 + "\t\t" + y1Data1 + "\t\t" + y2Data1 + "\t\t";
                        statsRawData += x1Data2 + "\t\t" + x2Data2 + "\t\t" + y1Data2 + "\t\t" + y2Data2 + "\n";

                        cqX1.Enqueue(x1Data1);
                        cqX2.Enqueue(x2Data1);
                        cqY1.Enqueue(y1Data1);
                        cqY2.Enqueue(y2Data1);
                        // The sum queue stores the four-channel sum, which is -4 for an unread
                        // slot.
                        cqSumA.Enqueue((x1Data1 + x2Data1 + y1Data1 + y2Data1));

                        if (cqX3.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX3.TryDequeue(out tmp);
                            } while (cqX3.Count > 0);
                        }

                        if (cqX4.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX4.TryDequeue(out tmp);
                            } while (cqX4.Count > 0);
                        }

                        if (cqY3.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY3.TryDequeue(out tmp);
                            } while (cqY3.Count > 0);
                        }

                        if (cqY4.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY4.TryDequeue(out tmp);
                            } while (cqY4.Count > 0);
                        }

                        if (cqSumB.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqSumB.TryDequeue(out tmp);
                            } while (cqSumB.Count > 0);
                        }

                        cqX3.Enqueue(x1Data2);
                        cqX4.Enqueue(x2Data2);
                        cqY3.Enqueue(y1Data2);
                        cqY4.Enqueue(y2Data2);
                        cqSumB.Enqueue((x1Data2 + x2Data2 + y1Data2 + y2Data2));

                        // When either slot's queue reaches the sample window set in the statistics
                        // window, nSampleUpdate stops further collection until it is cleared
                        // again.
                        if (cqX1.Count == (int)Stats.nudSampleWindow.Value || cqX3.Count == (int)Stats.nudSampleWindow.Value)
                        {
                            m_driverclass.nSampleUpdate = true;
                        }
                    }
                }
                #endregion
            }
            return true;
        }

        /// <summary>
        /// Runs the calibration steps whose driver checkboxes are set, in this order: clock, user
        /// zero offset per slot, no-signal zero offset, then float calibration. It always ends with
        /// update_status and returns true.
        /// </summary>
        protected override bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            bool status = false;
            bool is_slotmodechanged = false;
            /********** 32KHz CLOCK *****************************************************/
            if (m_driverclass.is_32kclockchecked)
            {
                // The 32 kHz clock takes precedence: when it is chosen the 32 MHz step is skipped.
                // Both mark a slot-mode change, so the next OnClickStart sends set_slot again.
                is_slotmodechanged = true;
                Gesture_highlevelwindow.is_slotmode_change = true;
                m_driverclass.clock_status(1);
            }
            /********** 32MHz CLOCK *****************************************************/
            if (m_driverclass.is_32Mclockchecked && !is_slotmodechanged)
            {
                Gesture_highlevelwindow.is_slotmode_change = true;
                m_driverclass.clock_status(4);
            }
            /********** User Defined Zero offset - Slot A ****************************/
            if (m_driverclass.is_ZerooffsetSlotAchecked)
            {
                m_driverclass.clockoffsetA_status();
            }
            /********** User Defined Zero offset - Slot B ****************************/
            if (m_driverclass.is_ZerooffsetSlotBchecked)
            {
                m_driverclass.clockoffsetB_status();
            }
            /********** User Calibration ****************************/
            if (m_driverclass.is_Usercalchecked)
            {

            }
            /********** Calibrate no-signal new feature for Zero offset ****************************/
            if (m_driverclass.is_ZeroNosignaloffsetchecked)
            {
                // On success the four slot B offset registers are read back, and the configuration
                // window, when open, shows the new values.
                status = m_driverclass.ZeroNosignaloffset_status();
                if (status == true)
                {
                    m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);

                    if (is_highlevelopen == true)
                    {
                        Gesture_highlevelwindow.SelectedFieldViewUpdate("CH1_OFFSET_B");
                        Gesture_highlevelwindow.SelectedFieldViewUpdate("CH2_OFFSET_B");
                        Gesture_highlevelwindow.SelectedFieldViewUpdate("CH3_OFFSET_B");
                        Gesture_highlevelwindow.SelectedFieldViewUpdate("CH4_OFFSET_B");
                    }
                }
            }
            /********** Floatvalue Calibration MODE B ****************************/
            if (m_driverclass.is_Floatchecked)
            {
                // Register values are saved before calibration so that a failure can write them
                // back.
                int[] preRegVal = new int[m_driverclass.m_registersToupdate.Length];
                for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                {
                    preRegVal[i] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i], false);
                }
                uarttransferclass.set_slot();

                // On success the registers are read again and the HighLevel views refreshed. On
                // failure a status message is shown, the failure text stored in calfloat_status,
                // and the saved values written back.
                status = uarttransferclass.Mode_calibration();
                if (status == true)
                {
                    Gesture_highlevelwindow.is_operatingmode_change = true;
                    m_driverclass.calfloat_status = "";
                    for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                    {
                        m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i], true);
                        if (is_highlevelopen == true)
                        {
                            Gesture_highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                            Gesture_highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                        }
                    }
                }
                else
                {
                    m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                    m_driverclass.calfloat_status = "Float calibration Failure\t";
                    /* Revert the register values to last saved */
                    for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                    {
                        m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[i], preRegVal[i]);
                        if (is_highlevelopen == true)
                        {
                            Gesture_highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                            Gesture_highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                        }
                    }
                }
                // set_slot is sent again after either outcome, and the configuration window's
                // operating mode refreshed when it is open.
                uarttransferclass.set_slot();
                if (is_highlevelopen == true)
                {
                    Gesture_highlevelwindow.set_operatingmode();
                }
            }
            m_driverclass.update_status();
            return true;
        }

        delegate void UpdateGraphViewGesture_DataStream_Callback(double X1, double X2, double Y1, double Y2);

        /// <summary>
        /// Adds one sample to the time plot; the four arguments are the raw channel values of the
        /// streaming slot. In 4CH_16 mode each value goes to its own curve, and in SUM_4CH_16 mode
        /// their sum goes to the slot's first curve. A call from another thread is run again on the
        /// UI thread, and with no curves, as after OnClickStop, it returns without drawing.
        /// </summary>
        private void UpdateGraphViewGesture_DataStream(double X1, double X2, double Y1, double Y2)
        {
            try
            {
                Gesture_highlevelwindow = HighLevel.Instance;
                if (zedGraph_DataStream.InvokeRequired)
                {
                    UpdateGraphViewGesture_DataStream_Callback d = new UpdateGraphViewGesture_DataStream_Callback(UpdateGraphViewGesture_DataStream);
                    Invoke(d, new object[] { X1, X2, Y1, Y2 });
                }
                else
                {
                    if (zedGraph_DataStream.GraphPane.CurveList.Count == 0)
                    {
                        return;
                    }

                    // Curves are picked by position, 0 to 3 for slot A and 4 to 7 for slot B, as
                    // ZedgraphCurve_DataStream created them.
                    if (uarttransferclass.current_modeA.Contains("4CH") && comboBox1.Text == "4CH_16 Data")
                    {
                        X1Line = zedGraph_DataStream.GraphPane.CurveList[0] as LineItem;
                        X2Line = zedGraph_DataStream.GraphPane.CurveList[1] as LineItem;
                        Y1Line = zedGraph_DataStream.GraphPane.CurveList[2] as LineItem;
                        Y2Line = zedGraph_DataStream.GraphPane.CurveList[3] as LineItem;
                    }

                    if (uarttransferclass.current_modeB.Contains("4CH") && comboBox1.Text == "4CH_16 Data")
                    {
                        X3Line = zedGraph_DataStream.GraphPane.CurveList[4] as LineItem;
                        X4Line = zedGraph_DataStream.GraphPane.CurveList[5] as LineItem;
                        Y3Line = zedGraph_DataStream.GraphPane.CurveList[6] as LineItem;
                        Y4Line = zedGraph_DataStream.GraphPane.CurveList[7] as LineItem;
                    }
                    XSLine = zedGraph_DataStream.GraphPane.CurveList[0] as LineItem;
                    XS1Line = zedGraph_DataStream.GraphPane.CurveList[4] as LineItem;

                    IPointListEdit list1 = X1Line.Points as IPointListEdit;
                    IPointListEdit list2 = X2Line.Points as IPointListEdit;
                    IPointListEdit list3 = Y1Line.Points as IPointListEdit;
                    IPointListEdit list4 = Y2Line.Points as IPointListEdit;
                    IPointListEdit list5 = X3Line.Points as IPointListEdit;
                    IPointListEdit list6 = X4Line.Points as IPointListEdit;
                    IPointListEdit list7 = Y3Line.Points as IPointListEdit;
                    IPointListEdit list8 = Y4Line.Points as IPointListEdit;
                    IPointListEdit list10 = XSLine.Points as IPointListEdit;
                    IPointListEdit list11 = XS1Line.Points as IPointListEdit;
                    /***** fix the graph scroll range ****/


                    if (uarttransferclass.current_modeA.Contains("4CH"))
                    {
                        // The X window is RollingBufferSize samples wide and ends at the current
                        // time: with 100 points and time 150 it spans 50 to 150, after which time
                        // becomes 151.
                        DataStreamXYPane.XAxis.Scale.Min = time - RollingBufferSize;
                        DataStreamXYPane.XAxis.Scale.Max = time;
                        time++;
                    }

                    if (uarttransferclass.current_modeB.Contains("4CH"))
                    {
                        DataStreamXYPane.XAxis.Scale.Min = time - RollingBufferSize;
                        DataStreamXYPane.XAxis.Scale.Max = time;
                        time++;
                    }
                    /***** Clear all data if mode settings change to OFF state ****/
                    if (uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF")
                    {
                        // Curves of a slot that is switched off are emptied on every sample.
                        list1.Clear();
                        list2.Clear();
                        list3.Clear();
                        list4.Clear();
                    }
                    if (uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF")
                    {
                        list5.Clear();
                        list6.Clear();
                        list7.Clear();
                        list8.Clear();
                    }
                    if ((uarttransferclass.current_modeA == "ADPDDrv_SLOT_OFF") && (comboBox1.Text == "SUM_4CH_16 Data"))
                    {
                        list10.Clear();
                    }
                    if ((uarttransferclass.current_modeB == "ADPDDrv_SLOT_OFF") && (comboBox1.Text == "SUM_4CH_16 Data"))
                    {
                        list11.Clear();
                    }

                    /***** Add point to the graph lists ***/
                    if (uarttransferclass.current_modeA.Contains("4CH") && comboBox1.Text == "4CH_16 Data")
                    {
                        list1.Add(time, X1);
                        list2.Add(time, X2);
                        list3.Add(time, Y1);
                        list4.Add(time, Y2);
                    }

                    if (uarttransferclass.current_modeB.Contains("4CH") && comboBox1.Text == "4CH_16 Data")
                    {
                        list5.Add(time, X1);
                        list6.Add(time, X2);
                        list7.Add(time, Y1);
                        list8.Add(time, Y2);
                    }


                    if (uarttransferclass.current_modeA.Contains("4CH") && comboBox1.Text == "SUM_4CH_16 Data")
                    {
                        // Sum mode: raw values 300, 310, 290 and 305 are plotted as one point of
                        // 1205 at the current time.
                        XS = X1 + X2 + Y1 + Y2;
                        list10.Add((time), XS);
                    }

                    if (uarttransferclass.current_modeB.Contains("4CH") && comboBox1.Text == "SUM_4CH_16 Data")
                    {
                        XS1 = X1 + X2 + Y1 + Y2;
                        list11.Add((time), XS1);
                    }

                    /****** Update graph ****/

                    zedGraph_DataStream.AxisChange();
                    zedGraph_DataStream.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
        }

        delegate void UpdateGraphViewGesture_XYGraph_Callback(double X, double Y);

        /// <summary>
        /// Adds one ratio point to the XY trail, capped at Countvalue points. Each call either adds
        /// the new point or drops the oldest one, never both: below the cap it adds, at the cap it
        /// drops, so in steady state a point is added on every second sample. With zero offsets on,
        /// a sample where no corrected value exceeds minCorrectedValue drops the oldest point
        /// instead, so the trail shrinks while no signal is present.
        /// </summary>
        private void UpdateGraphViewGesture_XYGraph(double X, double Y)
        {
            try
            {
                if (zedGraph_Gesture.InvokeRequired)
                {
                    UpdateGraphViewGesture_XYGraph_Callback d = new UpdateGraphViewGesture_XYGraph_Callback(UpdateGraphViewGesture_XYGraph);
                    Invoke(d, new object[] { X, Y });
                }
                else
                {
                    if (zedGraph_Gesture.GraphPane.CurveList.Count == 0)
                    {
                        return;
                    }

                    Gesture_XY_Line = zedGraph_Gesture.GraphPane.CurveList[0] as LineItem;

                    if (Gesture_XY_Line == null)
                        return;

                    IPointListEdit list9 = Gesture_XY_Line.Points as IPointListEdit;
                    /**** Plot (X,Y) values ****/

                    #region Display min.Corrected Value
                    if (chkbGesturezeroOffset.Checked == true)
                    {
                        Gesture_plotXY = true;
                    }
                    else
                    {
                        Gesture_plotXY = true;
                    }
                    #endregion //min. corrected value

                    Gesture_XY_Line.Symbol.AdvancedGraphMode = false;
                    Gesture_XY_Line.Symbol.FirstSymbolScaleFactor = 0.5f;
                    if (list9.Count < Countvalue)
                    {
                        if (Gesture_plotXY == true)
                        {
                            if (chkbGesturezeroOffset.Checked == true)
                            {
                                if (corrected_XRA > minCorrectedValue || corrected_XLA > minCorrectedValue || corrected_YTA > minCorrectedValue || corrected_YBA > minCorrectedValue ||
                                    corrected_XRB > minCorrectedValue || corrected_XLB > minCorrectedValue || corrected_YTB > minCorrectedValue || corrected_YBB > minCorrectedValue)
                                {
                                    list9.Add(X, Y);
                                }
                                else
                                {
                                    // Dropping the oldest point: values shift one place toward the
                                    // front and the last entry is removed, so [p0, p1, p2] becomes
                                    // [p1, p2].
                                    int popNum = (int)list9.Count;
                                    if (popNum > 0)
                                    {
                                        for (int w = 0; w < popNum - 1; w++)
                                        {
                                            list9[w].X = list9[w + 1].X;
                                            list9[w].Y = list9[w + 1].Y;
                                        }
                                        try
                                        {
                                            list9.RemoveAt(popNum - 1);
                                        }
                                        catch { }
                                    }
                                }
                            }
                            else
                            {
                                list9.Add(X, Y);
                            }
                        }
                    }
                    else
                    {
                        // At or above the cap the oldest point is dropped and this sample is not
                        // added, so lowering Countvalue from 20 to 5 shrinks the trail by one
                        // point per sample; a Countvalue of 0 keeps the trail empty.
                        int popNum = (int)list9.Count;
                        if (popNum > 0)
                        {
                            for (int w = 0; w < popNum - 1; w++)
                            {
                                list9[w].X = list9[w + 1].X;
                                list9[w].Y = list9[w + 1].Y;
                            }

                            list9.RemoveAt(popNum - 1);
                        }
                    }
                    /**** Update graph ****/
                    zedGraph_Gesture.AxisChange();
                    zedGraph_Gesture.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
        }

        /// <summary>
        /// Stops streaming: clears the driver flags, stops power calculation and resets the gesture
        /// display. If streaming had started, it also removes all curves, greys the arrows and
        /// stops the HighLevel ODR timer. Slot selection is enabled again and time reset to 0, so
        /// the next run's X axis starts from zero.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.GESTURE;
                Gesture_highlevelwindow = HighLevel.Instance;
                m_driverclass.is_gesture_playclicked = false;
                m_driverclass.is_gestureopen = false;
                base.PowerCalculationThreadStop();

                Intensity_value.Text = "0";
                Gesture_value.Text = "NONE";

                if (is_play_started)
                {
                    /**** Clear the zedgraph data ****/
                    zedGraph_DataStream.Invalidate();
                    zedGraph_Gesture.GraphPane.CurveList.Clear();
                    zedGraph_DataStream.GraphPane.CurveList.Clear();
                    zedGraph_Gesture.Invalidate();
                    deactivateAllImages();
                    Gesture_highlevelwindow.timer1.Stop();
                    Gesture_highlevelwindow.Reset_ODRMeasurement();
                    Gesture_highlevelwindow.RefreshViewControl();
                }
                //**** Slot Selection ****/
                gb_SlotSelect.Enabled = true;
                //**** Gesture Plug-ins update ****/
                if (gesturePlugins != null)
                {
                    foreach (var plugin in gesturePlugins)
                    {
                        // Adds back any plugin name that is missing from the dropdown; FindString
                        // gives a negative index when no item matches.
                        if (cb_GestureDrop.FindString(plugin.getName().ToString()) < 0)
                        {
                            cb_GestureDrop.Items.Add(plugin.getName().ToString());
                        }
                    }
                }
                is_play_started = false;
                time = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("GESTURE Stop Failed...");
            }
            return true;
        }

        // min corrected value handling
        private void nupGesture_mincorrected_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true; /* ignore minus sign */
            }
            // Enter on an empty box, or one holding only a minus sign, shows a message and
            // restores minCorrectedValue, the value last read from this control.
            if (e.KeyChar == (char)13) // KeyChar = Enter key
            {
                if (nupGesture_mincorrected.Text == "" || nupGesture_mincorrected.Text == "-")
                {
                    MetroFramework.MetroMessageBox.Show(this, "Enter a valid Min Corrected value");
                    nupGesture_mincorrected.Text = minCorrectedValue.ToString();
                    nupGesture_mincorrected.Value = (decimal)minCorrectedValue;
                }
            }
        }

        //sample count handling
        private void num_samplecount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true; /* ignore minus sign */
            }
            if (e.KeyChar == (char)13) // KeyChar = Enter key
            {
                // Enter on an empty box, or one holding only a minus sign, shows a message and
                // restores Countvalue, the last committed sample count.
                if (num_samplecount.Text == "" || num_samplecount.Text == "-")
                {
                    MetroFramework.MetroMessageBox.Show(this, "Enter a valid Displayed points value");
                    num_samplecount.Text = Countvalue.ToString();
                    num_samplecount.Value = (decimal)Countvalue;
                }
            }
        }

        // min corrected value handling
        private void nupGesture_mincorrected_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same restore as on Enter, run when focus leaves the box. The event is not cancelled,
            // so focus still moves on.
            if (nupGesture_mincorrected.Text == "" || nupGesture_mincorrected.Text == "-")
            {
                MetroFramework.MetroMessageBox.Show(this, "Enter a valid Min Corrected value");
                nupGesture_mincorrected.Text = minCorrectedValue.ToString();
                nupGesture_mincorrected.Value = (decimal)minCorrectedValue;
            }
        }

        // sample count handling
        private void num_samplecount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same restore as on Enter, run when focus leaves the box; the event is not cancelled.
            if (num_samplecount.Text == "" || num_samplecount.Text == "-")
            {
                MetroFramework.MetroMessageBox.Show(this, "Enter a valid Displayed points value");
                num_samplecount.Text = Countvalue.ToString();
                num_samplecount.Value = (decimal)Countvalue;
            }
        }

        public void Update(object obj)
        {
        }

        /// <summary>
        /// Unless DestroyView(true) has set m_finalDestroy, the close is cancelled, which keeps
        /// this shared form from being disposed. Either way the view is marked closed, power
        /// calculation stops, the packet type and current view are reset, the configuration window
        /// is closed, and every channel and slot flag is switched back on with both sums off.
        /// </summary>
        private void GESTURE_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (!m_finalDestroy)
                e.Cancel = true;
            m_driverclass.is_gestureopen = false;
            base.PowerCalculationThreadStop();

            uarttransferclass.m_currentDataPacket = M2M2UARTTransferClass.DataPackets.DEFAULT_PACKET;
            m_driverclass.m_currentview = DriverClass.CurrentView.NONE;

            if (uarttransferclass.is_gesture_highlevel_opened == true)
            {
                Gesture_highlevelwindow.Close();
                uarttransferclass.is_gesture_highlevel_opened = false;
            }
            uarttransferclass.is_ch1_Achecked = true;
            uarttransferclass.is_ch2_Achecked = true;
            uarttransferclass.is_ch3_Achecked = true;
            uarttransferclass.is_ch4_Achecked = true;
            uarttransferclass.is_chSum_Achecked = false;
            uarttransferclass.is_SlotA_checked = true;
            uarttransferclass.is_ch1_Bchecked = true;
            uarttransferclass.is_ch2_Bchecked = true;
            uarttransferclass.is_ch3_Bchecked = true;
            uarttransferclass.is_ch4_Bchecked = true;
            uarttransferclass.is_chSum_Bchecked = false;
            uarttransferclass.is_SlotB_checked = true;

            clear_ccqueue();
            m_udp.CurrentViewName = "No View";

        }

        /// <summary>
        /// Same square-range computation as trbGesture_xyGraphRange_ValueChanged.
        /// </summary>
        private void trbGesture_xyGraphRange_Scroll(object sender, EventArgs e)
        {
            double graphRange = ((double)trbGesture_xyGraphRange.Value / trbGesture_xyGraphRange.Maximum);
            zedGraph_Gesture.GraphPane.YAxis.Scale.Min = -graphRange;
            zedGraph_Gesture.GraphPane.XAxis.Scale.Min = -graphRange;
            zedGraph_Gesture.GraphPane.YAxis.Scale.Max = graphRange;
            zedGraph_Gesture.GraphPane.XAxis.Scale.Max = graphRange;
        }

        /// <summary>
        /// Keeps Countvalue in step with the control, so the next XY update uses the new cap.
        /// </summary>
        private void num_samplecount_ValueChanged(object sender, EventArgs e)
        {
            Countvalue = (int)num_samplecount.Value;
        }

        /// <summary>
        /// Switches the gesture plugin. None clears the settings tab and detaches the plugin, so
        /// detection stops and the arrows turn grey. The LSLF entry initialises the plugin with
        /// that name and de-initialises the others, both when stopped and while streaming; while
        /// streaming the index is also stored.
        /// </summary>
        private void cb_GestureDrop_SelectedIndexChanged(object sender, EventArgs e)
        {
            plugIndexName = cb_GestureDrop.Text;
            if (cb_GestureDrop.Text == "None")
            {
                ges_settingPanel.Controls.Clear();
                currentGesurePlugin = null;
                deactivateAllImages();
            }

            if (m_state == STATE.STOP && cb_GestureDrop.Text == "LSLF Swipe determination")
            {
                gesturecontrol = true;
                currentGesurePlugin = null;
                if (gesturePlugins != null)
                {
                    foreach (var plugin in gesturePlugins)
                    {
                        if (plugin.getName().ToString() == cb_GestureDrop.Text)
                        {
                            ges_settingPanel.Controls.Clear();
                            plugin.GestureInit();

                            UserControl pluginUI = plugin.getUserControl();
                            if (pluginUI != null)
                            {
                                ges_settingPanel.Controls.Add(pluginUI);
                                currentGesurePlugin = plugin;

                                if (currentGesurePlugin != null)
                                    currentGesurePlugin.setXYZLimits(-1.0, +1.0, -1.0, +1.0, -1.0, +1.0);
                                pluginUI.Show();
                            }
                        }
                        else
                        {
                            plugin.GestureDeInit();
                        }
                    }
                }
            }
            else if (m_state != STATE.STOP && cb_GestureDrop.Text == "LSLF Swipe determination")
            {
                ges_settingPanel.Controls.Clear();
                currentGesurePlugin = null;
                if (gesturePlugins != null)
                {
                    foreach (var plugin in gesturePlugins)
                    {
                        if (plugin.getName().ToString() == cb_GestureDrop.Text)
                        {
                            ges_settingPanel.Controls.Clear();
                            plugin.GestureInit();

                            UserControl pluginUI = plugin.getUserControl();
                            if (pluginUI != null)
                            {
                                ges_settingPanel.Controls.Add(pluginUI);
                                currentGesurePlugin = plugin;

                                if (currentGesurePlugin != null)
                                    currentGesurePlugin.setXYZLimits(-1.0, +1.0, -1.0, +1.0, -1.0, +1.0);
                                pluginUI.Show();
                            }
                        }
                        else
                        {
                            plugin.GestureDeInit();
                        }
                    }
                }
                tempSelectedIndex = cb_GestureDrop.SelectedIndex;
            }
        }

        /// <summary>
        /// Opens the HighLevel configuration window the first time; later clicks only bring it to
        /// the front. When the VSM_TYPE setting is OPTICAL and the window was closed earlier, it is
        /// refreshed from the register cache before being shown.
        /// </summary>
        private void btn_Gestureconfig_Click(object sender, EventArgs e)
        {
            if (uarttransferclass.is_gesture_highlevel_opened == false)
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.GESTURE;
                Gesture_highlevelwindow = HighLevel.Instance;
                ssTemplateViewText.Text = "Loading....";
                ssTemplateView.Refresh();
                Thread.Sleep(500);
                Cursor.Current = Cursors.WaitCursor;
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    if (uarttransferclass.is_gesture_formclosed == true)
                    {
                        if (!Gesture_highlevelwindow.IsDisposed)
                        {
                            m_rc.UpdateRegisterView("All", true);
                            Gesture_highlevelwindow.RefreshViewControl();
                        }
                        uarttransferclass.is_gesture_formclosed = false;
                    }
                }
                // Both open flags are set before Show, so calibration and FormClosing treat the
                // window as open from here on.
                uarttransferclass.is_gesture_highlevel_opened = true;
                is_highlevelopen = true;
                is_formclosed = false;
                Gesture_highlevelwindow.Show();
                Gesture_highlevelwindow.Reset_ODRMeasurement();
                Gesture_highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                Gesture_highlevelwindow.lbl_cfg.Refresh();
                Gesture_highlevelwindow.RefreshViewControl();
                Gesture_highlevelwindow.Highlevel_color_change();
                if (is_play_started) { ssTemplateViewText.Text = "Playing..."; } else { ssTemplateViewText.Text = ""; }
                Cursor.Current = Cursors.Default;
            }
            Gesture_highlevelwindow.BringToFront();
            tableLayoutPanel1.Select();
        }

        /// <summary>
        /// Choosing Mode A sets slot A to four 16-bit channels, turns slot B off, sends set_slot
        /// and moves every channel flag to slot A. CheckedChanged also fires when the button is
        /// cleared; in that case only the statistics refresh.
        /// </summary>
        private void rb_modeA_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_modeA.Checked == true)
            {
                uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.SLOTA_4CH_16bit;
                uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.NONE;
                uarttransferclass.current_modeA = "ADPDDrv_4CH_16";
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
                uarttransferclass.set_slot();
                uarttransferclass.is_ch1_Achecked = true;
                uarttransferclass.is_ch2_Achecked = true;
                uarttransferclass.is_ch3_Achecked = true;
                uarttransferclass.is_ch4_Achecked = true;
                uarttransferclass.is_chSum_Achecked = true;
                uarttransferclass.is_SlotA_checked = true;
                uarttransferclass.is_ch1_Bchecked = false;
                uarttransferclass.is_ch2_Bchecked = false;
                uarttransferclass.is_ch3_Bchecked = false;
                uarttransferclass.is_ch4_Bchecked = false;
                uarttransferclass.is_chSum_Bchecked = false;
                uarttransferclass.is_SlotB_checked = false;
            }
            Stats.UI_Update();
        }

        /// <summary>
        /// Mirror of the Mode A handler: slot B gets four 16-bit channels, slot A is turned off,
        /// set_slot is sent and the channel flags move to slot B.
        /// </summary>
        private void rb_modeB_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_modeB.Checked == true)
            {
                uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.NONE;
                uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.SLOTB_4CH_16bit;
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
                uarttransferclass.current_modeB = "ADPDDrv_4CH_16";
                uarttransferclass.set_slot();
                uarttransferclass.is_ch1_Bchecked = true;
                uarttransferclass.is_ch2_Bchecked = true;
                uarttransferclass.is_ch3_Bchecked = true;
                uarttransferclass.is_ch4_Bchecked = true;
                uarttransferclass.is_chSum_Bchecked = true;
                uarttransferclass.is_SlotB_checked = true;
                uarttransferclass.is_ch1_Achecked = false;
                uarttransferclass.is_ch2_Achecked = false;
                uarttransferclass.is_ch3_Achecked = false;
                uarttransferclass.is_ch4_Achecked = false;
                uarttransferclass.is_chSum_Achecked = false;
                uarttransferclass.is_SlotA_checked = false;
            }
            Stats.UI_Update();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void Intensity_value_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void zedGraph_Gesture_Load(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void btn_Gestureconfig_Click_1(object sender, EventArgs e)
        {

        }

        private void trbGesture_xyGraphRange_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Maps the track bar to a square range of ±Value/Maximum: the default 20 of 110 gives
        /// about ±0.18, 110 gives ±1.0 and 1 gives about ±0.009. No redraw is requested here, so
        /// the new limits appear the next time the plot is redrawn.
        /// </summary>
        private void trbGesture_xyGraphRange_ValueChanged(object sender, EventArgs e)
        {
            double graphRange = ((double)trbGesture_xyGraphRange.Value / trbGesture_xyGraphRange.Maximum);
            zedGraph_Gesture.GraphPane.YAxis.Scale.Min = -graphRange;
            zedGraph_Gesture.GraphPane.XAxis.Scale.Min = -graphRange;
            zedGraph_Gesture.GraphPane.YAxis.Scale.Max = graphRange;
            zedGraph_Gesture.GraphPane.XAxis.Scale.Max = graphRange;
        }
    }
    #endregion
}
