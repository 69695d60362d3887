/*
 * Settings panel for a native gesture recogniser that takes four-channel samples, with every
 * option passed through P/Invoke to LSCFGestureLib.dll. Most numeric thresholds are also saved to
 * the application's user settings. The constructor and Init push timing and mode defaults into the
 * library and copy its orientation and calibration flags into the checkboxes. Init, which is where
 * GestureLib_Init is called, then loads each saved threshold, falling back to the library's own
 * value when the setting cannot be read. Samples arrive through setDataRaw, which hands them to
 * GestureLib_ParseData, watches the calibration status and can append to a log file.
 * InvokeTransposeXY, backgroundCalibrationEnable and udp_LscfIntensitySetting let other code
 * change the same parameters, updating the control and the library together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using MetroFramework;
using MetroFramework.Forms;
using Properties = GestureLSCF.Properties;

namespace Analog.Gestures
{
    public partial class GestureLSCFControl : UserControl
    {
        #region Variable Declaration

        /// <summary>
        /// Returns the handle of the window that has the user's focus, or IntPtr.Zero when none
        /// does; ApplicationIsActivated compares that window's owning process with this one.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Writes the owning process id of the given window into processId; the returned thread id
        /// is not used here.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        /// <summary>
        /// Gesture numbers reported by the library. The position of each member is also its index
        /// into gesturename and gl, so all three must keep the same order. Members after GESTURE_LR
        /// take consecutive values, so GESTURE_CLK is 13 and NUMGESTURE is 58.
        /// </summary>
        private enum GestureID_t
        {
            /// <summary>
            /// Zero also fills the unused byte slots of a packed result, so isGestureFound matches
            /// it against any zero byte.
            /// </summary>
            GESTURE_NONE = 0,
            GESTURE_LR = 1,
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
            GESTURE_START,   // Gesture 'Start' - Start of hold Air mouse gestures
            GESTURE_CONTINUE, // Gesture 'Continue' - Continue of hold Air mouse gestures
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
            GESTURE_BEEP, // This is used only by PA devices
            GESTURE_PROXIMITY_ON,
            GESTURE_PROXIMITY_OFF,
            GESTURE_UNKNOWN,
            NUMGESTURE
        }
        /// <summary>
        /// Sum of the four raw channels of the latest sample passed to setDataRaw; samples of 10,
        /// 20, 30 and 40 give 100.
        /// </summary>
        public int int_intensity;
        private Image imgLeft_g, imgRight_g, imgUp_g, imgDown_g;
        private Image imgLeft, imgRight, imgUp, imgDown;
        private Image imgNE_g, imgSE_g, imgSW_g, imgNW_g;
        private Image imgNE, imgSE, imgSW, imgNW;
        private Image imgCenter_g;
        private Image imgCenter;
        private Image imgCenter_Zoom;
        private Image imgCenter_ZoomIn;
        private Image imgCenter_ZoomOut;
        private Image imgLeftHover;
        private Image imgRightHover;
        private Image imgTiltLeft;
        private Image imgTiltRight;
        private Image imgTiltTop;
        private Image imgTiltBottom;
        private Image imgTiltLeft_HL;
        private Image imgTiltRight_HL;
        private Image imgTiltTop_HL;
        private Image imgTiltBottom_HL;
        private Image imgVerticalCW;
        private Image imgVerticalCCW;
        private Image imgVerticalCW_Y;
        private Image imgVerticalCCW_Y;
        private Image imgForward;
        private Image imgBackward;
        private Image imgDbackward;
        private Image imgDforward;
        private Image imgCenterPause;
        private Image imgEnter;
        private Image imgRightHoverDim;
        private Image imgLeftHoverDim;
        private Image imgZoomRuler;
        private Image imgZoomIndicator;
        private Image imgDoubleClick;
        /// <summary>
        /// Static, so one set of 200-entry buffers is shared by every instance;
        /// udp_getGestureRawData prints them row by row up to the first index where any of the four
        /// is not positive.
        /// </summary>
        static int[] x1 = new int[200];
        static int[] x2 = new int[200];
        static int[] y1 = new int[200];
        static int[] y2 = new int[200];
        /// <summary>
        /// Peak intensity text cached by GesturePeakIntensity and returned unchanged by
        /// getGesturePeakIntensity; static, so all instances see the same value.
        /// </summary>
        static string Intensity = "";
        /// <summary>
        /// Log path chosen in cb_logfile_CheckedChanged; setDataRaw appends to it only while it is
        /// non-empty and the log box is checked.
        /// </summary>
        static string currentRawFilePath1 = "";
        uint m_gid = 0;
        private delegate void Update_GestureViewCallback(uint data);
        /// <summary>
        /// Gesture number for the latest sample, copied in setDataRaw from m_gid; a value of zero
        /// is neither printed nor logged.
        /// </summary>
        uint gestureID = 0;
        /// <summary>
        /// Text form of int_intensity, replaced on every setDataRaw call.
        /// </summary>
        public string str_intensity = "None";
        /// <summary>
        /// Last value returned by GestureLib_checkCalibration; setDataRaw compares the library's
        /// current status against it on each sample to notice when calibration finishes.
        /// </summary>
        int calibrationStatus = 0;
        bool enableCircle = false;
        /// <summary>
        /// Zoom threshold as read back from the library after udp_LscfIntensitySetting selector 2
        /// sets it.
        /// </summary>
        int zoomThreshold = 0;
        /// <summary>
        /// Hover entry time choices in milliseconds, bound to cbTimeToHold; index i holds (i + 1) *
        /// 100, so index 7 is 800.
        /// </summary>
        int[] holdingTimeArrayHover = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
        /// <summary>
        /// Double-click timeout choices with the same layout, bound to cbDClick; index 1 is 200.
        /// </summary>
        int[] holdingTimeArrayDClick = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
        /// <summary>
        /// Bit flags that setGestureMode ORs into the single mode word sent to GestureLib_setMode;
        /// each is its own bit, from 1 up to 32, so combinations never collide.
        /// </summary>
        int MODE_1 = 1;
        int MODE_2 = 2;
        int MODE_3 = 4;
        int MODE_4 = 8;
        int MODE_5 = 16;
        int MODE_6 = 32;
        /// <summary>
        /// Display text for each gesture number, indexed like GestureID_t; for example
        /// gesturename[13] is the single-click text for GESTURE_CLK (13).
        /// </summary>
        public string[] gesturename = {"No Gesture",
                                       "Swipe: West  to East ",
                                       "Swipe: East  to West ",
                                       "Swipe: South to North",
                                       "Swipe: North to South",
                                       "Swipe: NE to SW",
                                       "Swipe: NW to SE",
                                       "Swipe: SE to NW",
                                       "Swipe: SW to NE",
                                       "Swipe: Bakward",
                                       "Swipe: Forward",
                                       "Swipe: Delayed Backward",
                                       "Swipe: Delayed Forward",
                                       "Click: Single",
                                       "Click: Double",
                                       "Click: Multiple",
                                       "Enter",
                                       "Hover: From West",
                                       "Hover: From East",
                                       "Hover: From Top",
                                       "Hover: Zoom In",
                                       "Hover: Zoom Out",
                                       "Tilt : to West",
                                       "Tilt : to East",
                                       "Tilt : to South",
                                       "Tilt : to North",
                                       "Tilt : to West (L)",
                                       "Tilt : to East (L)",
                                       "Tilt : to South(L)",
                                       "Tilt : to North(L)",
                                       "Exit from Hover",
                                       "Click",
                                       "[ON GLASS] Double Click",
                                       "[ON GLASS] Multi Click",
                                       "[ON GLASS] Swipe: West  to East",
                                       "[ON GLASS] Swipe: East  to West",
                                       "[ON GLASS] Swipe: South to North",
                                       "[ON GLASS] Swipe: North to South",
                                       "Circle in X: CCW",
                                       "Circle in X: CW",
                                       "Circle in Y: CCW",
                                       "Circle in Y: CW",
                                       "Start",
                                       "CONTINUE",
                                       "Top-Pause-Left",
                                       "Top-Pause-Right",
                                       "Left-Pause-Top",
                                       "Right-Pause-Top",
                                       "Left-Pause-Left",
                                       "Right-Pause-Right",
                                       "Left-Center-Left",
                                       "Right-Center-Right",
                                       "Swipe: West  to East (PAUSE) ",
                                       "Swipe: East  to West (PAUSE) ",
                                       "Valid gesture, wait for further signal",
                                       "PROXIMITY : ON",
                                       "PROXIMITY : OFF",
                                       "Unknown Gesture",
                                       "NUMGESTURE"
                                        };
        /// <summary>
        /// Enum member names as strings in the same order as GestureID_t; getListGestures hands out
        /// this list.
        /// </summary>
        private List<String> gl = new List<String>{
        "GESTURE_NONE",
            "GESTURE_LR",
            "GESTURE_RL",
            "GESTURE_BT",
            "GESTURE_TB",
            "GESTURE_SW",
            "GESTURE_SE",
            "GESTURE_NW",
            "GESTURE_NE",
            "GESTURE_BACK",
            "GESTURE_FORW",
            "GESTURE_PAUSE_BACK",
            "GESTURE_PAUSE_FORW",
            "GESTURE_CLK" ,
            "GESTURE_DCLK",
            "GESTURE_MCLK",
            "GESTURE_ENTER",
            "GESTURE_HOVER_L",
            "GESTURE_HOVER_R",
            "GESTURE_HOVER_TOP",
            "GESTURE_HOVER_IN",
            "GESTURE_HOVER_OUT",
            "GESTURE_TILT_L",
            "GESTURE_TILT_R",
            "GESTURE_TILT_B",
            "GESTURE_TILT_T",
            "GESTURE_TILT_LL",
            "GESTURE_TILT_RR",
            "GESTURE_TILT_BB",
            "GESTURE_TILT_TT",
            "GESTURE_HOVER_EXIT",
            "GESTURE_TAP_CLK",
            "GESTURE_TAP_DCLK",
            "GESTURE_TAP_MCLK",
            "GESTURE_TAP_EAST",
            "GESTURE_TAP_WEST",
            "GESTURE_TAP_SOUTH",
            "GESTURE_TAP_NORTH",
            "GESTURE_X_CCW",
            "GESTURE_X_CW",
            "GESTURE_Y_CCW",
            "GESTURE_Y_CW",
            "GESTURE_START",
            "GESTURE_CONTINUE",
            "GESTURE_TOPIN_LOUT",
            "GESTURE_TOPIN_ROUT",
            "GESTURE_LIN_TOPOUT",
            "GESTURE_RIN_TOPOUT",
            "GESTURE_LIN_LOUT_PAUSE",
            "GESTURE_RIN_ROUT_PAUSE",
            "GESTURE_LIN_LOUT",
            "GESTURE_RIN_ROUT",
            "GESTURE_PAUSE_LR",
            "GESTURE_PAUSE_RL",
            "GESTURE_BEEP",
            "GESTURE_PROXIMITY_ON",
            "GESTURE_PROXIMITY_OFF",
            "GESTURE_UNKNOWN",
            "NUMGESTURE"
                };


        #region LibFuncDeclarations

        /// <summary>
        /// Fills four arrays that the caller allocates; the [Out] attribute makes the marshaller
        /// copy the native writes back into the managed arrays.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_GetRawdata(
                                 [Out] Int32[] x1,
                                 [Out] Int32[] x2,
                                 [Out] Int32[] y1,
                                 [Out] Int32[] y2);

        /// <summary>
        /// Starts the library session; Init calls it before copying flags and loading saved
        /// thresholds.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_Init();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_DeInit();

        /// <summary>
        /// Hands one four-channel sample to the recogniser; setDataRaw calls it once per sample and
        /// ignores the returned int.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_ParseData(
                                                int x0,
                                                int x1,
                                                int y0,
                                                int y1);

        /// <summary>
        /// Returns up to four gesture numbers packed one per byte, lowest byte first, which
        /// isGestureFound unpacks.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern UInt32 GestureLib_GetGestureID();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setSamplingFrequency(int sf);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getSamplingFrequency();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getPeakIntensity();

        /// <summary>
        /// From here on the set/get pairs exchange single integer parameters; flag getters return
        /// nonzero for enabled, which is how the constructor and Init test them.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setDIDTThreshold(int dt);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getDIDTThreshold();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setThresholdDiagonal(int td);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getThresholdDiagonal();

        /// <summary>
        /// Receives 1 to turn background calibration on and 0 to turn it off, the two values
        /// cbEnableBkgCal_CheckedChanged and backgroundCalibrationEnable send.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setBackgroundCalibration(int en);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getBackgroundCalibration();

        /// <summary>
        /// Receives the OR-combined mode word built by setGestureMode.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setMode(int am);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getMode();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setTransposeXY(int t);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getTransposeXY();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setInvertX(int t);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getInvertX();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setInvertY(int t);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getInvertY();

        /// <summary>
        /// Starts a calibration on demand; btnCalibrate_Click calls it, and setDataRaw polls
        /// GestureLib_checkCalibration afterwards to report when the status changes to 0.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_forceCalibration();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_checkCalibration();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getDirection();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getVelocity();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setClickThreshold(int s);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getClickThreshold();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getGestureVersion();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getEnableDiagonal();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getHoverThreshold();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setHoverThreshold(int h);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getTiltThreshold();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setTiltThreshold(int s);

        /// <summary>
        /// Both arguments are passed by reference, so the library can read and overwrite the
        /// caller's two ints.
        /// </summary>
        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getTiltAngleWidth(ref int h, ref int w);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getZoom();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getZoomThreshold();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setZoomThreshold(int zt);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getHoverInitialTime();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setHoverInitialTime(int t);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getDClickTimeOut();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setDClickTimeOut(int t);

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setMinGestureLength(int s);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getMinGestureLength();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setGestureDetectLength(int s);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getGestureDetectLength();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setClickSensitivity(int s);

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getClickSensitivity();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getGestureLength();

        [DllImport("LSCFGestureLib.dll")]
        static extern int GestureLib_getAngleThreshold();

        [DllImport("LSCFGestureLib.dll")]
        static extern void GestureLib_setAngleThreshold(int s);

        #endregion

        #region FormDefines

        /// <summary>
        /// Set to true when a log file is picked while the log box is checked; static, so shared by
        /// all instances.
        /// </summary>
        static bool collectRawData;
        /// <summary>
        /// Receives every intensity sum computed in setDataRaw, one entry per sample.
        /// </summary>
        List<int> DataI = new List<int>(100);    //To check the list empty or not...
        bool isprevgestureIDTilt = false;
        int prevZoomValue = 0;
        bool hoverMode = false;
        bool drawDonut = false;
        int positionCircle = 0;
        #endregion

        #endregion

        /// <summary>
        /// Builds the controls, loads icon images, pushes hover and double-click timing into the
        /// library, sends a mode word and copies the library's orientation and calibration flags
        /// into the checkboxes. These library calls happen before GestureLib_Init, which only Init
        /// calls.
        /// </summary>
        public GestureLSCFControl()
        {
            InitializeComponent();
            
            // Icon bitmaps come from the resources of GestureLSCF, reached through the Properties
            // alias in the using directives.
            imgLeft_g      = Properties.Resources.Arrow_left_g;
            imgRight_g     = Properties.Resources.Arrow_right_g;
            imgUp_g        = Properties.Resources.Arrow_up_g;
            imgDown_g      = Properties.Resources.Arrow_down_g;

            imgLeft        = Properties.Resources.Arrow_left;
            imgRight       = Properties.Resources.Arrow_right;
            imgUp          = Properties.Resources.Arrow_up;
            imgDown        = Properties.Resources.Arrow_down;

            imgNE_g        = Properties.Resources.Arrow_NE_g;
            imgSE_g        = Properties.Resources.Arrow_SE_g;
            imgSW_g        = Properties.Resources.Arrow_SW_g;
            imgNW_g        = Properties.Resources.Arrow_NW_g;

            imgNE          = Properties.Resources.Arrow_NE;
            imgSE          = Properties.Resources.Arrow_SE;
            imgSW          = Properties.Resources.Arrow_SW;
            imgNW          = Properties.Resources.Arrow_NW;

            imgCenter_g    = Properties.Resources.round_1_g;
            imgCenter      = Properties.Resources.round_2;
            imgCenter_Zoom = Properties.Resources.Zoom_icon;
            imgCenter_ZoomIn = Properties.Resources.Zoom_In_icon;
            imgCenter_ZoomOut = Properties.Resources.Zoom_Out_icon;

            imgLeftHover   = Properties.Resources.Arrow_double_left_icon;
            imgLeftHoverDim = Properties.Resources.Arrow_double_left_icon_Dim;
            imgRightHover  = Properties.Resources.Arrow_double_right_icon;
            imgRightHoverDim = Properties.Resources.Arrow_double_right_icon_Dim;

            imgTiltLeft    = Properties.Resources.tiltLeft;
            imgTiltRight   = Properties.Resources.tiltRight;
            imgTiltTop     = Properties.Resources.tiltUp;
            imgTiltBottom  = Properties.Resources.tiltDown;

            imgTiltLeft_HL = Properties.Resources.tiltLeftHL;
            imgTiltRight_HL = Properties.Resources.tiltRightHL;
            imgTiltTop_HL  = Properties.Resources.tiltUpHL;
            imgTiltBottom_HL = Properties.Resources.tiltDownHL;

            imgVerticalCCW = Properties.Resources.verical_ccw;
            imgVerticalCW  = Properties.Resources.vertical_cw;
            imgVerticalCW_Y = Properties.Resources.verical_cwy;
            imgVerticalCCW_Y = Properties.Resources.verical_ccwy;

            imgBackward    = Properties.Resources.backward;
            imgDbackward   = Properties.Resources.delaybackward;
            imgForward     = Properties.Resources.forward;
            imgDforward    = Properties.Resources.delayforward;
            imgEnter       = Properties.Resources.enter;
            imgCenterPause = Properties.Resources.pause;
            imgDoubleClick = Properties.Resources.round_double;
            imgZoomRuler   = Properties.Resources.zoomRulerGrady;
            imgZoomIndicator = Properties.Resources.zoomIndicator;

            // Library defaults for hover entry time and double-click timeout; the combo indexes
            // chosen below point at these same values.
            GestureLib_setHoverInitialTime(800);
            GestureLib_setDClickTimeOut(200);
            // Binding the int array makes each combo item an int, so the SelectedIndexChanged
            // handlers can map the index straight back to milliseconds.
            cbTimeToHold.DataSource = holdingTimeArrayHover;
            int defaultTimeToHold = GestureLib_getHoverInitialTime();
            // Selecting by value only works when the library returned a listed value; the explicit
            // index on the next line fixes the choice at index 7, which is 800 ms, the value just
            // sent.
            cbTimeToHold.SelectedItem = defaultTimeToHold;
            cbTimeToHold.SelectedIndex = 7;

            cbDClick.DataSource = holdingTimeArrayDClick;
            int defaultDClickTime = GestureLib_getDClickTimeOut();
            cbDClick.SelectedItem = defaultDClickTime;
            // Index 1 is 200 ms, the timeout set a few lines up.
            cbDClick.SelectedIndex = 1;

            // Runs while rbBasicMode is still unchecked from InitializeComponent, so both the zoom
            // and diagonal boxes get disabled and the zero word falls back to MODE_1.
            setGestureMode();

            // InitializeComponent attaches no CheckedChanged handler to rbBasicMode, so this does
            // not rerun setGestureMode; the next line re-enables only the zoom box, and
            // checkBoxDiagonal stays disabled.
            rbBasicMode.Checked = true;
            cbEnableZoom.Enabled = rbBasicMode.Checked;

            // Copy each library flag into its checkbox. Checking a box raises CheckedChanged,
            // whose handler writes the same value back, so box and library agree; a zero flag
            // leaves the box unchecked as InitializeComponent created it.
            if (GestureLib_getTransposeXY() != 0)
            {
                cbTransposeXY.Checked = true;
            }
            if (GestureLib_getInvertX() != 0)
            {
                cbInvertX.Checked = true;
            }
            if (GestureLib_getInvertY() != 0)
            {
                cbInvertY.Checked = true;
            }
            if(GestureLib_getBackgroundCalibration() != 0)
            {
                cbEnableBkgCal.Checked = true;
            }
           
            // Seed the cached status so that setDataRaw only reacts to later changes.
            calibrationStatus = GestureLib_checkCalibration();

            int gestureFWVersion = GestureLib_getGestureVersion();

            checkBoxTiltEnable_CheckedChanged(null, new EventArgs());
            // The box is already unchecked, so CheckedChanged does not fire and setGestureMode is
            // not run again.
            checkBoxDiagonal.Checked = false;
            // The track bar, ranging from -100 to 100, already holds 0, so ValueChanged does not
            // fire; the explicit call below makes sure the library receives the 0.
            trackBarClick.Value = 0;
            GestureLib_setClickSensitivity(trackBarClick.Value);
        }//End of Constructor

        /// <summary>
        /// Builds the mode word from the option checkboxes, which are not mutually exclusive, so
        /// flags combine. Basic with zoom and diagonal gives 1 | 4 | 2 = 7; Advanced 3 alone gives
        /// 16 | 32 = 48; Advanced 1 and Advanced 2 both add 8.
        /// </summary>
        private void setGestureMode()
        {
            int selValue = 0;

            if (rbBasicMode.Checked)
            {
                // Zoom and diagonal only count under Basic, so their boxes are enabled only while
                // Basic is checked and their state is ignored otherwise.
                cbEnableZoom.Enabled = true;
                checkBoxDiagonal.Enabled = true;
                selValue |= MODE_1;
                if (cbEnableZoom.Checked)
                {
                    selValue |= MODE_3;
                }

                if (checkBoxDiagonal.Checked)
                {
                    selValue |= MODE_2;
                }
            }
            else
            {
                cbEnableZoom.Enabled = false;
                checkBoxDiagonal.Enabled = false;
            }

            if (rbAdvMode1.Checked)
            {
                selValue |= MODE_4;
            }

            if (rbAdvMode2.Checked)
            {
                selValue |= MODE_4;
            }

            if (rbAdvMode3.Checked)
            {
                selValue |= MODE_5 | MODE_6;
            }

            // if all modes are disabled, then enable the best stroke
            if (selValue == 0)
            {
                // An all-clear selection gives 0, which this method replaces with MODE_1, so it
                // does not send a zero word.
                selValue = MODE_1;
            }

            // Each option handler calls this method, so the library gets the word for the checkbox
            // state after each change.
            GestureLib_setMode(selValue);
        }

        #region LSCFGestureTAB Methods

        //The function will send the keys only if this application is not active.
        public static void SendKeysToActiveApplication(string keystr)
        {
            // SendWait blocks until the foreground application has processed the keystrokes.
            if (!ApplicationIsActivated())
            {
                SendKeys.SendWait(keystr);
            }
        }

        // Returns true if any of the main application's windows
        // are currently activated.
        public static bool ApplicationIsActivated()
        {
            IntPtr hwnd = GetForegroundWindow();

            // No window is currently activated
            if (hwnd == IntPtr.Zero)
                return false;

            // Compare the owner of the foreground window with this process; a window of any other
            // process gives false.
            var currentProcessId = Process.GetCurrentProcess().Id;
            int activeProcessId;

            GetWindowThreadProcessId(hwnd, out activeProcessId);

            return (activeProcessId == currentProcessId);
        }

        #region GestureLSCF Functions

        /// <summary>
        /// Starts the library, repeats the constructor's flag copying, then for each threshold
        /// reads the saved setting, falls back to the library's value if that read throws, and
        /// writes the result to both the numeric box and the library.
        /// </summary>
        public void Init()
        {
            GestureLib_Init();

            checkBoxTiltEnable_CheckedChanged(null, new EventArgs());

            // After the constructor rbBasicMode is already checked, so this sends Basic plus any
            // checked zoom or diagonal option.
            setGestureMode();

            rbBasicMode.Checked = true;
            cbEnableZoom.Enabled = rbBasicMode.Checked;

            if (GestureLib_getTransposeXY() != 0)
            {
                cbTransposeXY.Checked = true;
            }
            if (GestureLib_getInvertX() != 0)
            {
                cbInvertX.Checked = true;
            }
            if (GestureLib_getInvertY() != 0)
            {
                cbInvertY.Checked = true;
            }
            if (GestureLib_getBackgroundCalibration() != 0)
            {
                cbEnableBkgCal.Checked = true;
            }

            calibrationStatus = GestureLib_checkCalibration();

            int gestureFWVersion = GestureLib_getGestureVersion();

            checkBoxTiltEnable_CheckedChanged(null, new EventArgs());

            checkBoxDiagonal.Checked = false;

            int val;
            try
            {
                // If reading the saved setting throws, the library's current value is used
                // instead, and the pattern repeats for every threshold below.
                val = Properties.Settings.Default.dIThreshold;
            }
            catch
            {
                val = GestureLib_getDIDTThreshold();
            }
            // The box throws ArgumentOutOfRangeException for values outside its range, 0 to 20000
            // here, and nothing catches it. When the value differs from the box's current one, its
            // ValueChanged handler already sends and saves it; the explicit call below covers an
            // equal value, such as a saved 200 matching the default.
            nudTriggerThreshold.Value = (decimal)val;
            GestureLib_setDIDTThreshold(val);


            try
            {
                val = Properties.Settings.Default.HoverThreshold;
            }
            catch
            {
                val = GestureLib_getHoverThreshold();
            }
            // Hover box range is 0 to 200; its ValueChanged handler also saves the value.
            nudHoverThreshold.Value = (decimal)val;
            GestureLib_setHoverThreshold(val);


            try
            {
                val = Properties.Settings.Default.ClickThreshold;
            }
            catch
            {
                val = GestureLib_getClickThreshold();
            }
            // Click threshold box range is 0 to 200.
            nudThresholdClick.Value = (decimal)val;
            GestureLib_setClickThreshold(val);

            try
            {
                val = Properties.Settings.Default.ZoomThreshold;
            }
            catch
            {
                val = GestureLib_getZoomThreshold();
            }
            // nudZoomThreshold_ValueChanged does nothing, so only the explicit call below reaches
            // the library and nothing is saved for zoom here.
            nudZoomThreshold.Value = (decimal)val;
            GestureLib_setZoomThreshold(val);


            try
            {
                val = Properties.Settings.Default.TiltThreshold;
            }
            catch
            {
                val = GestureLib_getTiltThreshold();
            }
            // Range 0 to 200; the handler InitializeComponent attaches,
            // nudTiltThreshold_ValueChanged_1, also sends and saves.
            nudTiltThreshold.Value = (decimal)val;
            GestureLib_setTiltThreshold(val);


            try
            {
                val = Properties.Settings.Default.MinNumPnts;
            }
            catch
            {
                val = GestureLib_getMinGestureLength();
            }
            // The library calls this value the minimum gesture length; the box allows 0 to 200.
            nudMinNumPnts.Value = (decimal)val;
            GestureLib_setMinGestureLength(val);


            try
            {
                val = Properties.Settings.Default.DiagonalThreshold;
            }
            catch
            {
                val = GestureLib_getThresholdDiagonal();
            }
            // Diagonal box range is 0 to 90; the box is hidden but still carries the value.
            nudDiagonalThreshold.Value = (decimal)val;
            GestureLib_setThresholdDiagonal(val);


            try
            {
                val = Properties.Settings.Default.GestureDetectLength;
            }
            catch
            {
                val = GestureLib_getGestureDetectLength();
            }
            // Gesture detect length box range is 0 to 90.
            nudGestureDetectLength.Value = (decimal)val;
            GestureLib_setGestureDetectLength(val);


            try
            {
                val = Properties.Settings.Default.ZAngleThreshold;
            }
            catch
            {
                val = GestureLib_getAngleThreshold();
            }
            // Z angle box range is 0 to 90.
            nudZAngleThreshold.Value = (decimal)val;
            GestureLib_setAngleThreshold(val);

        }

        public void DeInit()
        {
            // Ends the library session that Init starts.
            GestureLib_DeInit();
        }
        #endregion

        public void ConfigGUIUpdate(uint data)
        {
            Update_GestureView(data);
        }

        public void ParamGUIUpdate()
        {
        }

        public void setXYZLimits(int Xmin, int Xmax, int Ymin, int Ymax, int Zmin, int Zmax)
        {
        }

        public void setData(int X, int Y, int Z)
        {
        }

        /// <summary>
        /// Handles one raw sample: records the channel sum, passes the sample to the library,
        /// reports a finished calibration and, if enabled, logs the gesture number.
        /// </summary>
        internal void setDataRaw(int X0, int X1, int Y0, int Y1)
        {
            // Intensity is the plain sum of the four channels, for example 100 + 120 + 90 + 110 =
            // 420.
            int_intensity = X0 + X1 + Y0 + Y1;
            str_intensity = int_intensity.ToString();
            DataI.Add(int_intensity);
            try
            {
                if (DataI.Count > 0)
                {
                    double t = 0; // total
                    for (int i = 0; i < DataI.Count; i++)
                    {
                        if (DataI.Count > 100)
                        {
                            break;
                        }
                        t += DataI[i];
                    }

                    t /= DataI.Count; // avg
                }
            }
            catch
            {
            }

            // The library receives the channels in the order the caller passes them: X0, X1, Y0,
            // Y1.
            GestureLib_ParseData(X0, X1, Y0, Y1);

            try
            {
                int gestureLength = GestureLib_getGestureLength();
            }
            catch (Exception e)
            {
            }

            //show message box when the calibration status is done...
            if (calibrationStatus != GestureLib_checkCalibration())
            {
                // Calibration is done
                calibrationStatus = GestureLib_checkCalibration();

                // Only a change to 0 shows the message; a change to any other value just updates
                // the cache. A status of 1 followed by 0 shows the box once, and the next sample
                // sees no change.
                if (calibrationStatus == 0)
                {
                    MetroMessageBox.Show(this,"Calibration done.");
                }
            }

            // Copies m_gid into the field that the console output and the log use below.
            gestureID = m_gid;

            if (gestureID != 0)
            {
                Console.WriteLine("gestureID = " + gestureID);

                // Logs only when the log box is checked and a file was picked; AppendAllText
                // creates the file if it does not exist.
                if (cb_logfile.Checked == true && currentRawFilePath1 != "")
                {
                    string message = "Non UI Thread ->";
                    // The entry is the gesture number, a tab, the time as 24-hour HH:mm:ss
                    // followed by the AM/PM designator, and two tabs, with no newline, so entries
                    // follow each other on one line.
                    message = String.Format("{0}\t{1}\t\t", gestureID.ToString(), DateTime.Now.ToString("HH:mm:ss tt"));
                    System.IO.File.AppendAllText(currentRawFilePath1, message);
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Splits resID into four bytes, lowest first, and reports whether any of them equals
        /// cmpGest. For 0x00000D01 the bytes are 1 (GESTURE_LR), 13 (GESTURE_CLK), 0 and 0, so both
        /// gestures match. Because unused bytes are 0, asking for GESTURE_NONE returns true unless
        /// all four bytes are nonzero.
        /// </summary>
        bool isGestureFound(UInt32 resID, GestureID_t cmpGest)
        {
            UInt32 gest_1 = resID & 0xFF;
            UInt32 gest_2 = (resID >>  8) & 0xFF;
            UInt32 gest_3 = (resID >> 16) & 0xFF;
            UInt32 gest_4 = (resID >> 24) & 0xFF;
            if ((gest_1 == (UInt32)cmpGest) || (gest_2 == (UInt32)cmpGest) || (gest_3 == (UInt32)cmpGest) || (gest_4 == (UInt32)cmpGest))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This function is used to update the current Gesture in GUI.
        /// </summary>
        /// <param name="data"></param>
        public void Update_GestureView(UInt32 data)
        {
        }

        /// <summary>
        /// Reads the latest packed result straight from the library; the local variable hides the
        /// gestureID field, which this call leaves unchanged.
        /// </summary>
        public UInt32 getGestureID()
        {
            UInt32 gestureID = GestureLib_GetGestureID();
            return gestureID;
        }

        /// <summary>
        /// Refills any numeric box whose text was erased with its saved setting; boxes that still
        /// show a value are left alone, and any exception from reading settings is ignored.
        /// </summary>
        public void updateUI_Gesture()
        {
            // Take values from configuration...
            // copy that config value to our online value...
            try
            {
                if (nudTriggerThreshold.Text == "")
                {
                    nudTriggerThreshold.Text = Properties.Settings.Default.dIThreshold.ToString();
                }
                if (nudMinNumPnts.Text == "")
                {
                    nudMinNumPnts.Text = Properties.Settings.Default.MinNumPnts.ToString();
                }
                if (nudGestureDetectLength.Text == "")
                {
                    nudGestureDetectLength.Text = Properties.Settings.Default.GestureDetectLength.ToString();
                }
                if (nudThresholdClick.Text == "")
                {
                    nudThresholdClick.Text = Properties.Settings.Default.ClickThreshold.ToString();
                }
                if (nudZAngleThreshold.Text == "")
                {
                    nudZAngleThreshold.Text = Properties.Settings.Default.ZAngleThreshold.ToString();
                }

            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Returns the list itself, not a copy, so changes made by a caller show up in later calls.
        /// </summary>
        public List<string> getListGestures()
        {
            return gl;
        }

        #region Events
        /// <summary>
        /// Shows the wait cursor only while GestureLib_forceCalibration runs; when the status later
        /// changes to 0, setDataRaw tells the user.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            GestureLib_forceCalibration();
            // Moves focus off the button onto the settings group box.
            groupBox4.Select();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Re-sends the mode and turns the tilt group off whenever the Basic option changes.
        /// </summary>
        private void rbBasicMode_CheckedChanged(object sender, EventArgs e)
        {
            cbEnableZoom.Enabled = rbBasicMode.Checked;
            setGestureMode();

            gbTilt.Enabled = false;
        }

        /// <summary>
        /// Attached to Advanced 1; the tilt group stays enabled only while Advanced 2 is checked.
        /// </summary>
        private void rbAdvMode_CheckedChanged(object sender, EventArgs e)
        {
            setGestureMode();

            if (rbAdvMode2.Checked == false)
                gbTilt.Enabled = false;
        }

        /// <summary>
        /// The tilt group follows Advanced 2: enabled while it is checked, disabled otherwise.
        /// </summary>
        private void rbAdvMode2_CheckedChanged(object sender, EventArgs e)
        {
            setGestureMode();

            if (rbAdvMode2.Checked)
            {
                gbTilt.Enabled = true;
            }
            else if (rbAdvMode2.Checked == false)
            {
                gbTilt.Enabled = false;
            }
        }

        /// <summary>
        /// Advanced 3 does not enable tilt; it turns the group off unless Advanced 2 is checked.
        /// </summary>
        private void rbAdvMode3_CheckedChanged(object sender, EventArgs e)
        {
            setGestureMode();            
            if (rbAdvMode2.Checked == false)
                gbTilt.Enabled = false;
        }

        /// <summary>
        /// Sets one orientation flag from code: orient 0 is transpose, 1 is invert X, 2 is invert
        /// Y; CheckEnable 1 turns it on and 0 off, and any other value of either argument does
        /// nothing. For example (1, 1) checks Invert X and sends 1 to GestureLib_setInvertX.
        /// </summary>
        public void InvokeTransposeXY(int orient, int CheckEnable)
        {
            if (orient == 0)
            {
                if (CheckEnable == 0)
                {
                    // Changing Checked raises CheckedChanged, whose handler sends the same value;
                    // Invalidate plus Update repaint the box at once, and the direct library call
                    // covers a box that already had this state.
                    cbTransposeXY.Checked = false;
                    cbTransposeXY.Invalidate();
                    cbTransposeXY.Update();
                    GestureLib_setTransposeXY(0);
                }
                else if (CheckEnable == 1)
                {
                    cbTransposeXY.Checked = true;
                    cbTransposeXY.Invalidate();
                    cbTransposeXY.Update();
                    GestureLib_setTransposeXY(1);
                }
            }
            else if (orient == 1)
            {
                if (CheckEnable == 0)
                {
                    cbInvertX.Checked = false;
                    cbInvertX.Invalidate();
                    cbInvertX.Update();
                    GestureLib_setInvertX(0);
                }
                else if (CheckEnable == 1)
                {
                    cbInvertX.Checked = true;
                    cbInvertX.Invalidate();
                    cbInvertX.Update();
                    GestureLib_setInvertX(1);
                }
            }
            else if (orient == 2)
            {
                if (CheckEnable == 0)
                {
                    cbInvertY.Checked = false;
                    cbInvertY.Invalidate();
                    cbInvertY.Update();
                    GestureLib_setInvertY(0);
                }
                else if (CheckEnable == 1)
                {
                    cbInvertY.Checked = true;
                    cbInvertY.Invalidate();
                    cbInvertY.Update();
                    GestureLib_setInvertY(1);
                }
            }
        }

        /// <summary>
        /// Library orientation flags use 1 for on and 0 for off, matching what the constructor
        /// reads back.
        /// </summary>
        private void cbTransposeXY_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransposeXY.Checked)
           {
               GestureLib_setTransposeXY(1);
           }
           else
           {
               GestureLib_setTransposeXY(0);
           }
        }

        private void cbInvertX_CheckedChanged(object sender, EventArgs e)
        {
            if (cbInvertX.Checked)
            {
                GestureLib_setInvertX(1);
            }
            else
            {
                GestureLib_setInvertX(0);
            }
        }

        private void cbInvertY_CheckedChanged(object sender, EventArgs e)
        {
            if (cbInvertY.Checked)
            {
                GestureLib_setInvertY(1);
            }
            else
            {
                GestureLib_setInvertY(0);
            }
        }

        /// <summary>
        /// Same effect as ticking the background calibration box; values other than 0 and 1 change
        /// nothing.
        /// </summary>
        public void backgroundCalibrationEnable(int enable)
        {
            if (enable == 1)
            {
                GestureLib_setBackgroundCalibration(1);
                cbEnableBkgCal.Checked = true;
            }
            else if (enable == 0)
            {
                cbEnableBkgCal.Checked = false;
                GestureLib_setBackgroundCalibration(0);
            }
        }

        /// <summary>
        /// Runs for user clicks and also when the constructor, Init or backgroundCalibrationEnable
        /// set Checked to a new value.
        /// </summary>
        private void cbEnableBkgCal_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnableBkgCal.Checked)
            {
                GestureLib_setBackgroundCalibration(1);
            }
            else
            {
                GestureLib_setBackgroundCalibration(0);
            }
        }

        /// <summary>
        /// Re-sends the mode word; the diagonal flag counts only while Basic is checked.
        /// </summary>
        private void checkBoxDiagonal_CheckedChanged(object sender, EventArgs e)
        {
            setGestureMode();
        }

        private void checkBoxTiltEnable_CheckedChanged(object sender, EventArgs e)
        {
        }
        #region ComboBox Holding Time

        /// <summary>
        /// Sends the chosen hover entry time, so index 3 sends 400 ms; the index is expected to be
        /// 0 to 9 while the array is bound.
        /// </summary>
        private void cbTimeToHold_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ht = holdingTimeArrayHover[cbTimeToHold.SelectedIndex];
            GestureLib_setHoverInitialTime(ht);
        }
        /// <summary>
        /// Same index-to-milliseconds mapping for the double-click timeout, so index 0 sends 100
        /// ms; the value is also printed to the console.
        /// </summary>
        private void cbDClick_SelectedIndexChanged(object sender, EventArgs e)
        {
            int dct = holdingTimeArrayDClick[cbDClick.SelectedIndex];
            Console.WriteLine("dct= " + dct);
            GestureLib_setDClickTimeOut(dct);
        }

        #endregion

        private void btnClearCounts_Click(object sender, EventArgs e)
        {
        }

        private void cbEnableCounters_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Zoom counts only under Basic, which setGestureMode checks before adding MODE_3.
        /// </summary>
        private void cbEnableZoom_CheckedChanged(object sender, EventArgs e)
        {
            setGestureMode();
        }
        #endregion

        #region numericUpDowns

        /// <summary>
        /// Pattern used by the threshold boxes: send the value to the library first, then save it
        /// to user settings. A failed save is ignored, so the library keeps the new value even when
        /// it is not stored.
        /// </summary>
        private void nudTriggerThreshold_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setDIDTThreshold((int)nudTriggerThreshold.Value);
            try
            {
                Properties.Settings.Default.dIThreshold = (int)nudTriggerThreshold.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the saved value when the text was cleared; e.Cancel is not set, so focus still
        /// leaves the box.
        /// </summary>
        private void nudTriggerThreshold_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nudTriggerThreshold.Text == "")
            {
                MetroMessageBox.Show(this,"Value should not be Empty");
                nudTriggerThreshold.Text = Properties.Settings.Default.dIThreshold.ToString();
            }
        }

        /// <summary>
        /// The hover box is hidden, so its value comes from Init and from udp_LscfIntensitySetting
        /// selector 1.
        /// </summary>
        private void nudHoverThreshold_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setHoverThreshold((int)nudHoverThreshold.Value);
            try
            {
                Properties.Settings.Default.HoverThreshold = (int)nudHoverThreshold.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Click threshold: library first, then saved setting.
        /// </summary>
        private void nudThresholdClick_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setClickThreshold((int)nudThresholdClick.Value);
            try
            {
                Properties.Settings.Default.ClickThreshold = (int)nudThresholdClick.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Detect length: library first, then saved setting.
        /// </summary>
        private void nudGestureDetectLength_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setGestureDetectLength((int)nudGestureDetectLength.Value);
            try
            {
                Properties.Settings.Default.GestureDetectLength = (int)nudGestureDetectLength.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        private void nudZoomThreshold_ValueChanged(object sender, EventArgs e)
        {
        }

        private void nudTiltThreshold_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The minimum number of points goes to the library's minimum gesture length and is saved
        /// as MinNumPnts.
        /// </summary>
        private void nudMinNumPnts_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setMinGestureLength((int)nudMinNumPnts.Value);
            try
            {
                Properties.Settings.Default.MinNumPnts = (int)nudMinNumPnts.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The diagonal box is hidden, yet Init and udp_LscfIntensitySetting selector 5 set it, and
        /// this handler passes those values on.
        /// </summary>
        private void nudDiagonalThreshold_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setThresholdDiagonal((int)nudDiagonalThreshold.Value);
            try
            {
                Properties.Settings.Default.DiagonalThreshold = (int)nudDiagonalThreshold.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// This is the handler that InitializeComponent attaches to nudTiltThreshold's
        /// ValueChanged.
        /// </summary>
        private void nudTiltThreshold_ValueChanged_1(object sender, EventArgs e)
        {
            GestureLib_setTiltThreshold((int)nudTiltThreshold.Value);
            try
            {
                Properties.Settings.Default.TiltThreshold = (int)nudTiltThreshold.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Z angle values range from 0 to 90 per the box limits.
        /// </summary>
        private void nudZAngleThreshold_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setAngleThreshold((int)nudZAngleThreshold.Value);
            try
            {
                Properties.Settings.Default.ZAngleThreshold = (int)nudZAngleThreshold.Value;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }



        #endregion


        /// <summary>
        /// Sent on every change but not saved; the constructor resets the bar to 0.
        /// </summary>
        private void trackBarClick_ValueChanged(object sender, EventArgs e)
        {
            GestureLib_setClickSensitivity(trackBarClick.Value);
        }


        private void lblGIDAlgo1_Click(object sender, EventArgs e)
        {

        }

        private void tabGesture_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds text from the static sample buffers: a leading newline, then one line per index
        /// with x1, x2, y1 and y2 separated by spaces, stopping at the first index where any value
        /// is 0 or negative. With 5, 6, 7, 8 at index 0 and a zero at index 1 the result is a
        /// newline, then 5 6 7 8 and a newline. The result replaces gesRawdata.
        /// </summary>
        public void udp_getGestureRawData(ref string gesRawdata)
        {
            gesRawdata = "\n";
            for (int i = 0; i < x1.Length; i++)
            {
                // At most 200 rows, one per buffer index, each appended by string concatenation.
                if (x1[i] > 0 && x2[i] > 0 && y1[i] > 0 && y2[i] > 0)
                    gesRawdata = gesRawdata + x1[i] + " " + x2[i] + " " + y1[i] + " " + y2[i] + "\n";
                else
                    break;
            }
        }

        public void getGestureLen(ref string length)
        {
        }

        

        /// <summary>
        /// Returns the text cached by the last GesturePeakIntensity call without asking the
        /// library.
        /// </summary>
        public string getGesturePeakIntensity()
        {
            return Intensity;
        }

        /// <summary>
        /// Asks the library for the peak intensity and caches it for getGesturePeakIntensity.
        /// </summary>
        public string GesturePeakIntensity()
        {
            Intensity = GestureLib_getPeakIntensity().ToString();
            return Intensity;
        }

        /// <summary>
        /// Sets one parameter chosen by IntensitySel: 0 trigger, 1 hover, 2 zoom, 3 tilt, 4 minimum
        /// points, 5 diagonal, 6 detect length, 7 click threshold, 8 Z angle; other selectors do
        /// nothing. Each branch updates the box and the library and, except for zoom, the saved
        /// setting.
        /// </summary>
        public void udp_LscfIntensitySetting(int IntensitySel, int Value)
        {
            if (IntensitySel == 0)
            {
                //Limit check - Do it at UI level - No further check here.
                nudTriggerThreshold.Value = Value;
                // Setting Value raises ValueChanged only when it changes, so the library is set
                // again here; a value outside the box's range throws ArgumentOutOfRangeException
                // from the line above.
                GestureLib_setDIDTThreshold((int)nudTriggerThreshold.Value);
                try
                {
                    Properties.Settings.Default.dIThreshold = (int)nudTriggerThreshold.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
            else if (IntensitySel == 1)
            {
                nudHoverThreshold.Value = Value;
                GestureLib_setHoverThreshold((int)nudHoverThreshold.Value);
                try
                {
                    Properties.Settings.Default.HoverThreshold = (int)nudHoverThreshold.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
            else if (IntensitySel == 2)
            {
                // Zoom is read back from the library into zoomThreshold and is not saved to
                // settings.
                nudZoomThreshold.Value = Value;
                GestureLib_setZoomThreshold((int)nudZoomThreshold.Value);
                zoomThreshold = GestureLib_getZoomThreshold();
            }
            else if (IntensitySel == 3)
            {
                nudTiltThreshold.Value = Value;
                GestureLib_setTiltThreshold((int)nudTiltThreshold.Value);
                try
                {
                    Properties.Settings.Default.TiltThreshold = (int)nudTiltThreshold.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
            else if (IntensitySel == 4)
            {
                nudMinNumPnts.Value = Value;
                GestureLib_setMinGestureLength((int)nudMinNumPnts.Value);
                try
                {
                    Properties.Settings.Default.MinNumPnts = (int)nudMinNumPnts.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
            else if (IntensitySel == 5)
            {
                nudDiagonalThreshold.Value = Value;
                GestureLib_setThresholdDiagonal((int)nudDiagonalThreshold.Value);
                try
                {
                    Properties.Settings.Default.DiagonalThreshold = (int)nudDiagonalThreshold.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
            else if (IntensitySel == 6)
            {
                nudGestureDetectLength.Value = Value;
                GestureLib_setGestureDetectLength((int)nudGestureDetectLength.Value);
                try
                {
                    Properties.Settings.Default.GestureDetectLength = (int)nudGestureDetectLength.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
            else if (IntensitySel == 7)
            {
                nudThresholdClick.Value = Value;
                GestureLib_setClickThreshold((int)nudThresholdClick.Value);
                try
                {
                    Properties.Settings.Default.ClickThreshold = (int)nudThresholdClick.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
            else if (IntensitySel == 8)
            {
                nudZAngleThreshold.Value = Value;
                GestureLib_setAngleThreshold((int)nudZAngleThreshold.Value);
                try
                {
                    Properties.Settings.Default.ZAngleThreshold = (int)nudZAngleThreshold.Value;
                    Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
        }
        

        /// <summary>
        /// When checked, asks for a file: OK stores the path and sets collectRawData, while Cancel
        /// keeps any earlier path. Unchecking clears nothing, but setDataRaw stops logging because
        /// it tests the box.
        /// </summary>
        private void cb_logfile_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_logfile.Checked)
            {
                SaveFileDialog ofd_2 = new SaveFileDialog();
                ofd_2.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

                ofd_2.FilterIndex = 1;
                ofd_2.RestoreDirectory = true;
                ofd_2.OverwritePrompt = true;
                ofd_2.DefaultExt = "txt";
                // Starts in the folder of the running executable; OverwritePrompt asks before
                // reusing an existing file, although setDataRaw appends to the file rather than
                // replacing it.
                ofd_2.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);

                if (ofd_2.ShowDialog() == DialogResult.OK)
                {
                    currentRawFilePath1 = ofd_2.FileName;

                    if (cb_logfile.Checked)
                    {
                        collectRawData = true;
                    }
                    else
                    {
                        collectRawData = false;
                    }
                }

            }
        }

        /// <summary>
        /// Same restore-on-empty rule as the trigger threshold box, using MinNumPnts.
        /// </summary>
        private void nudMinNumPnts_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nudMinNumPnts.Text == "")
            {
                MetroMessageBox.Show(this, "Value should not be Empty");
                nudMinNumPnts.Text = Properties.Settings.Default.MinNumPnts.ToString();
            }
        }

        private void nudGestureDetectLength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nudGestureDetectLength.Text == "")
            {
                MetroMessageBox.Show(this, "Value should not be Empty");
                nudGestureDetectLength.Text = Properties.Settings.Default.GestureDetectLength.ToString();
            }
        }

        private void nudThresholdClick_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nudThresholdClick.Text == "")
            {
                MetroMessageBox.Show(this, "Value should not be Empty");
                nudThresholdClick.Text = Properties.Settings.Default.ClickThreshold.ToString();
            }
        }

        private void nudZAngleThreshold_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nudZAngleThreshold.Text == "")
            {
                MetroMessageBox.Show(this, "Value should not be Empty");
                nudZAngleThreshold.Text = Properties.Settings.Default.ZAngleThreshold.ToString();
            }
        }


        /// <summary>
        /// Swallows the minus key so negative numbers cannot be typed. Enter on an empty box
        /// restores the saved value to both Text and Value; the Enter key itself is not marked
        /// handled, and other keys pass through.
        /// </summary>
        private void nudTriggerThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)13)
            {
                if (nudTriggerThreshold.Text == "")
                {
                    MetroMessageBox.Show(this, "Enter a valid value");
                    nudTriggerThreshold.Text = Properties.Settings.Default.dIThreshold.ToString();
                    nudTriggerThreshold.Value = Properties.Settings.Default.dIThreshold;
                }
            }
        }

        /// <summary>
        /// Same key rules, restoring MinNumPnts.
        /// </summary>
        private void nudMinNumPnts_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)13)
            {
                if (nudMinNumPnts.Text == "")
                {
                    MetroMessageBox.Show(this, "Enter a valid value");
                    nudMinNumPnts.Text = Properties.Settings.Default.MinNumPnts.ToString();
                    nudMinNumPnts.Value = Properties.Settings.Default.MinNumPnts;
                }
            }
        }

        /// <summary>
        /// Same key rules, restoring GestureDetectLength.
        /// </summary>
        private void nudGestureDetectLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)13)
            {
                if (nudGestureDetectLength.Text == "")
                {
                    MetroMessageBox.Show(this, "Enter a valid value");
                    nudGestureDetectLength.Text = Properties.Settings.Default.GestureDetectLength.ToString();
                    nudGestureDetectLength.Value = Properties.Settings.Default.GestureDetectLength;
                }
            }
        }

        /// <summary>
        /// Same key rules, restoring ClickThreshold.
        /// </summary>
        private void nudThresholdClick_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)13)
            {
                if (nudThresholdClick.Text == "")
                {
                    MetroMessageBox.Show(this, "Enter a valid value");
                    nudThresholdClick.Text = Properties.Settings.Default.ClickThreshold.ToString();
                    nudThresholdClick.Value = Properties.Settings.Default.ClickThreshold;
                }
            }
        }

        /// <summary>
        /// Same key rules, restoring ZAngleThreshold.
        /// </summary>
        private void nudZAngleThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)13)
            {
                if (nudZAngleThreshold.Text == "")
                {
                    MetroMessageBox.Show(this, "Enter a valid value");
                    nudZAngleThreshold.Text = Properties.Settings.Default.ZAngleThreshold.ToString();
                    nudZAngleThreshold.Value = Properties.Settings.Default.ZAngleThreshold;
                }
            }
        }

        #endregion
    }
}
