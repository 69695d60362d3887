/*
 * Holds the shared static settings, data shapes and enums for the template view, runs the
 * background loops that pull sensor packets from the driver queues and hand them to DataHandler,
 * and wires the UDP control object to the form's handlers. Each ThreadProc_* loop runs until
 * m_stopThread is set. In m_datahandleronly mode a loop calls DataHandler(null) every 100 ms;
 * otherwise it reads only while m_state is PLAY or PAUSE. The loops share m_driver, m_datapacket
 * (or m_datapacket_CL and m_datapacket_I) and the uarttransferclass slot buffers, which the driver
 * reads fill through ref arguments. AssignDelegatesUDP must run before UDP commands can reach the
 * form, and UnAssignDelegatesUDP sets the delegate fields it lists back to null.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MathNet.Filtering.IIR;
using Analog;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Analog.DriverClasses;

namespace Analog.Views
{
    public partial class TemplateViewClass : MetroFramework.Forms.MetroForm
    {
        #region Variables

        /// <summary>
        /// Static, so every form instance and every background thread sees the same two-entry
        /// arrays; both start zeroed.
        /// </summary>
        public static double[] PrevNormFreq = new double[2];
        public static double[] NormFreq = new double[2];

        //ADPD400x Control Registers
        private static string ControlMapName = string.Empty;
        private static string ToolTipName = string.Empty;

        /// <summary>
        /// Evaluated once, when the type is first initialized, so it reflects the application's
        /// base directory at that moment and not any later working-directory change.
        /// </summary>
        public static string ApplicationDirectory = AppContext.BaseDirectory;
        protected static bool TimeviewdataNull = false;

        /// <summary>
        /// These path and name fields start as null (fsout as an empty string) and are static, so a
        /// value set by one view is visible to every view and thread.
        /// </summary>
        public static string FS_In_FilePath = null;
        public static string FS_In_tempFilePath = null;
        public static string FS_In_FilePath_Cancel = null;
        public static string FS_Out_FilePath = null;
        public static string SaveDCFG_FilePath = null;
        public static string FolderName = null;
        public static string LogDir = null;
        public static string fsout = "";

        public static string current_FSfilename = null;
        public static string TempDir = null;
        public static string date = null;
        public static string time = null;

        public static string logFolder = null;

        public static String INTERNAL_ONLY_KEY = "9d01458c-a7b9-4d96-8da4-c38e4a3b9b65";
        public static String LOG_REGISTER_DUMP_KEY = "7dabb51b-97b8-454b-9b5f-f7e6eb5191b2";

        public static readonly string ADPDCL_REG_OPMODE = "OPMODE";

        /// <summary>
        /// Starts equal to the numeric value of CL_LFOSC_ENUM.LF_32KHZ, 32000, stored as a double.
        /// </summary>
        public static double frequency_resolution = 32000;
        public static double G_PMDateTimeTicks = 0;
        /// <summary>
        /// Six independent static filter settings, all starting at NONE, so no pass type is in
        /// force until code assigns one.
        /// </summary>
        public static FILTER_PASSTYPE eFilter_PassType_0 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_1 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_2 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType_3 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassType = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE eFilter_PassTypePPG = FILTER_PASSTYPE.NONE;

        /// <summary>
        /// CH1_A through CH4_B are numbered 0 to 7, so slot A channels are 0 to 3 and slot B
        /// channels are 4 to 7; for example, channel 3 of slot B is 4 + (3 - 1) = 6, which is
        /// CH3_B. SUM_SLOTA and SUM_SLOTB have no explicit value and follow on as 8 and 9.
        /// </summary>
        protected enum CHANNEL_TYPE
        {
            CH1_A = 0,
            CH2_A = 1,
            CH3_A = 2,
            CH4_A = 3,
            CH1_B = 4,
            CH2_B = 5,
            CH3_B = 6,
            CH4_B = 7,
            SUM_SLOTA,
            SUM_SLOTB
        }

        /// <summary>
        /// Two groups of eleven flags each: raw selection (eight channels, two slot sums and one
        /// raw-data flag) and calibrated selection with the same layout. As a struct, a default
        /// instance has every flag false, and assigning it copies all flags.
        /// </summary>
        protected struct CHANNEL_SELECTION
        {
            public bool isCH1_A_Selected;
            public bool isCH2_A_Selected;
            public bool isCH3_A_Selected;
            public bool isCH4_A_Selected;
            public bool isCH1_B_Selected;
            public bool isCH2_B_Selected;
            public bool isCH3_B_Selected;
            public bool isCH4_B_Selected;
            public bool isSUM_SLOTA_Selected;
            public bool isSUM_SLOTB_Selected;
            public bool isOprRawData_Selected;

            public bool isCH1_calib_A_Selected;
            public bool isCH2_calib_A_Selected;
            public bool isCH3_calib_A_Selected;
            public bool isCH4_calib_A_Selected;
            public bool isCH1_calib_B_Selected;
            public bool isCH2_calib_B_Selected;
            public bool isCH3_calib_B_Selected;
            public bool isCH4_calib_B_Selected;
            public bool isSUM_calib_SLOTA_Selected;
            public bool isSUM_calib_SLOTB_Selected;
            public bool isOprCalibratedData_Selected;
        }

        /// <summary>
        /// Holds one value per CHANNEL_TYPE member, ten in all, declared in the enum's order; a
        /// default instance holds zero in every field.
        /// </summary>
        protected struct ADPD_SAMPLE
        {
            public double CH1_A;
            public double CH2_A;
            public double CH3_A;
            public double CH4_A;
            public double CH1_B;
            public double CH2_B;
            public double CH3_B;
            public double CH4_B;
            public double SUM_SLOTA;
            public double SUM_SLOTB;
        }

        /// <summary>
        /// A new instance gets a zero-filled slot_info array whose length is BIT_POSITION_12, and a
        /// sample_size of 0. The public setter lets callers replace the array with one of another
        /// length.
        /// </summary>
        public class fifo_data_pattern
        {
            public uint[] slot_info { get; set; }
            public uint sample_size { get; set; }
            public fifo_data_pattern()
            {
                slot_info = new uint[BIT_POSITION_12];
                sample_size = 0;
            }
        }

        /// <summary>
        /// The constructor sets every numeric field to 0 and both flags to false, so a new instance
        /// reads as no interrupt raised and no leads detected.
        /// </summary>
        public class IntStatusData
        {
            public double intStatus_timestamp { get; set; }
            public double intStatus_seq { get; set; }
            public double intStatus_data { get; set; }
            public double intStatus_lv0 { get; set; }
            public double intStatus_lv1 { get; set; }
            public double intStatus_ts1 { get; set; }
            public double intStatus_ts2 { get; set; }
            public bool isInterruptRaised { get; set; }
            public bool isLeadsONdetected { get; set; }
            public IntStatusData()
            {
                intStatus_timestamp = 0;
                intStatus_seq = 0;
                intStatus_data = 0;
                intStatus_lv0 = 0;
                intStatus_lv1 = 0;
                intStatus_ts1 = 0;
                intStatus_ts2 = 0;
                isInterruptRaised = false;
                isLeadsONdetected = false;
            }
        }

        /// <summary>
        /// Fourteen values: two groups (data1 and data2), each with a dark, signal and lit value
        /// for two indices, plus two impulse values. The constructor sets all fourteen to 0.
        /// </summary>
        public class ADPDCLData
        {
            public double data1Dark1 { get; set; }
            public double data1Signal1 { get; set; }
            public double data1Lit1 { get; set; }
            public double data1Dark2 { get; set; }
            public double data1Signal2 { get; set; }
            public double data1Lit2 { get; set; }
            public double data2Dark1 { get; set; }
            public double data2Signal1 { get; set; }
            public double data2Lit1 { get; set; }
            public double data2Dark2 { get; set; }
            public double data2Signal2 { get; set; }
            public double data2Lit2 { get; set; }
            public double dataImpulse1 { get; set; }
            public double dataImpulse2 { get; set; }
            public ADPDCLData()
            {
                data1Dark1 = 0; data1Signal1 = 0; data1Lit1 = 0; data1Dark2 = 0; data1Signal2 = 0; data1Lit2 = 0;
                data2Dark1 = 0; data2Signal1 = 0; data2Lit1 = 0; data2Dark2 = 0; data2Signal2 = 0; data2Lit2 = 0;
                dataImpulse1 = 0; dataImpulse2 = 0;
            }
        }

        /// <summary>
        /// ADPD and HR are aliases: ADPD equals Raw_data_Graph (2) and HR equals HR_Graph (3). A
        /// switch cannot list both names of a pair as separate cases, because they are the same
        /// constant. Enum.ToString on such a value may return either name.
        /// </summary>
        public enum GraphType
        {
            SlotA_NoOverlap = 0,
            SlotB_NoOverlap = 1,
            Raw_data_Graph = 2,
            HR_Graph = 3,
            None = 4,
            // the PPG view's names
            ADPD = Raw_data_Graph,
            HR = HR_Graph
        }

        // ADPD400x definitions
        public class adpd400xDrv_slot_t
        {
            /// <summary>
            /// Three parallel arrays, each BIT_POSITION_12 long and zero-filled on construction,
            /// meant to be read at the same index for one slot.
            /// </summary>
            public UInt32[] decimation { get; set; }
            public UInt32[] channelNum { get; set; }
            public UInt32[] slotFormat { get; set; }
            public adpd400xDrv_slot_t()
            {
                decimation = new UInt32[BIT_POSITION_12];
                channelNum = new UInt32[BIT_POSITION_12];
                slotFormat = new UInt32[BIT_POSITION_12];
            }
        }

        /// <summary>
        /// STOP is 0, so an unassigned or default STATE value reads as STOP. The ThreadProc loops
        /// read driver queues only in PLAY or PAUSE.
        /// </summary>
        public enum STATE
        {
            STOP = 0,
            PAUSE = 1,
            PLAY = 2
        }

        /// <summary>
        /// Each member's value is the number in its name, so a cast gives 1000000 or 32000
        /// directly.
        /// </summary>
        public enum CL_LFOSC_ENUM
        {
            LF_1MHZ = 1000000,
            LF_32KHZ = 32000
        }
        #endregion

        #region ThreadProcedure
        /// <summary>
        /// Background loop for the ECG view. It either drives DataHandler(null) on a 100 ms timer,
        /// or reads the COOLIDGE slot queues or the ECG queue and passes each filled packet to
        /// DataHandler. An exception inside one pass is printed and the loop continues. An
        /// exception outside the inner try only writes its message to the console and ends the
        /// thread.
        /// </summary>
        private void ThreadProc_ECG()
        {
            try
            {
                // Set once before the loop, so the driver starts each run with IsGetPattern on and
                // seqNo at 1; ThreadProc_PPG_ECG does the same, while the PPG, ECG_EDA and
                // TEMPERATURE loops do not.
                m_driver.IsGetPattern = true;
                m_driver.seqNo = 1;
                // In handler-only mode no queue is read. DataHandler gets null every 100 ms, and a
                // throw in one call is caught so the next tick still runs.
                if (m_datahandleronly)
                {
                    while (!m_stopThread)
                    {
                        try { DataHandler(null); }
                        catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); Console.WriteLine("Threadproc() catched"); }
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    // While m_state is STOP the body reads nothing and the loop rechecks
                    // m_stopThread and m_state straight away.
                    while (!m_stopThread)
                    {
                        if (m_state == TemplateViewClass.STATE.PLAY || m_state == TemplateViewClass.STATE.PAUSE)
                        {
                            try
                            {
                                // Devices of type COOLIDGE deliver data through the per-slot
                                // buffers on uarttransferclass. Every other type uses the single
                                // ECG queue.
                                if (uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.COOLIDGE)
                                {
                                    // The negated chain is true when at least one of the 24 slot
                                    // buffers (slots A to L, two channels each) is non-null. If
                                    // all 24 are null, no read happens on this pass.
                                    if (!(uarttransferclass.ADPDCL_Slot_A_Ch1 == null && uarttransferclass.ADPDCL_Slot_A_Ch2 == null && uarttransferclass.ADPDCL_Slot_B_Ch1 == null && uarttransferclass.ADPDCL_Slot_B_Ch2 == null && uarttransferclass.ADPDCL_Slot_C_Ch1 == null && uarttransferclass.ADPDCL_Slot_C_Ch2 == null && uarttransferclass.ADPDCL_Slot_D_Ch1 == null && uarttransferclass.ADPDCL_Slot_D_Ch2 == null && uarttransferclass.ADPDCL_Slot_E_Ch1 == null && uarttransferclass.ADPDCL_Slot_E_Ch2 == null && uarttransferclass.ADPDCL_Slot_F_Ch1 == null && uarttransferclass.ADPDCL_Slot_F_Ch2 == null && uarttransferclass.ADPDCL_Slot_G_Ch1 == null && uarttransferclass.ADPDCL_Slot_G_Ch2 == null && uarttransferclass.ADPDCL_Slot_H_Ch1 == null && uarttransferclass.ADPDCL_Slot_H_Ch2 == null && uarttransferclass.ADPDCL_Slot_I_Ch1 == null && uarttransferclass.ADPDCL_Slot_I_Ch2 == null && uarttransferclass.ADPDCL_Slot_J_Ch1 == null && uarttransferclass.ADPDCL_Slot_J_Ch2 == null && uarttransferclass.ADPDCL_Slot_K_Ch1 == null && uarttransferclass.ADPDCL_Slot_K_Ch2 == null && uarttransferclass.ADPDCL_Slot_L_Ch1 == null && uarttransferclass.ADPDCL_Slot_L_Ch2 == null))
                                    {
                                        // Every argument is passed by ref, so the driver can fill
                                        // or replace both packets and any slot buffer, and the new
                                        // references stay in the shared fields for the next pass.
                                        bool returnValue = m_driver.ReadDriverDataqueue_Coolidge(ref m_datapacket_CL, ref m_datapacket_I, ref uarttransferclass.ADPDCL_Slot_A_Ch1, ref uarttransferclass.ADPDCL_Slot_A_Ch2, ref uarttransferclass.ADPDCL_Slot_B_Ch1, ref uarttransferclass.ADPDCL_Slot_B_Ch2, ref uarttransferclass.ADPDCL_Slot_C_Ch1, ref uarttransferclass.ADPDCL_Slot_C_Ch2, ref uarttransferclass.ADPDCL_Slot_D_Ch1, ref uarttransferclass.ADPDCL_Slot_D_Ch2, ref uarttransferclass.ADPDCL_Slot_E_Ch1, ref uarttransferclass.ADPDCL_Slot_E_Ch2, ref uarttransferclass.ADPDCL_Slot_F_Ch1, ref uarttransferclass.ADPDCL_Slot_F_Ch2, ref uarttransferclass.ADPDCL_Slot_G_Ch1, ref uarttransferclass.ADPDCL_Slot_G_Ch2, ref uarttransferclass.ADPDCL_Slot_H_Ch1, ref uarttransferclass.ADPDCL_Slot_H_Ch2, ref uarttransferclass.ADPDCL_Slot_I_Ch1, ref uarttransferclass.ADPDCL_Slot_I_Ch2, ref uarttransferclass.ADPDCL_Slot_J_Ch1, ref uarttransferclass.ADPDCL_Slot_J_Ch2, ref uarttransferclass.ADPDCL_Slot_K_Ch1, ref uarttransferclass.ADPDCL_Slot_K_Ch2, ref uarttransferclass.ADPDCL_Slot_L_Ch1, ref uarttransferclass.ADPDCL_Slot_L_Ch2);
                                        // Both packets must exist, but only m_datapacket_CL is
                                        // handed on. A false read result sleeps 1 ms instead of
                                        // dispatching, so an empty queue does not spin at full
                                        // speed.
                                        if (m_datapacket_CL != null && m_datapacket_I != null)
                                        {
                                            if (returnValue) { DataHandler(m_datapacket_CL); }
                                            else { Thread.Sleep(1); }
                                        }
                                    }
                                }
                                else
                                {
                                    // Reads into the shared m_datapacket. The result is used only
                                    // after the null check and the driver's open and play flags
                                    // below.
                                    bool returnValue = m_driver.ReadDriverDataqueue_ECG(ref m_datapacket);
                                    if (m_datapacket != null)
                                    {
                                        // Dispatch requires the driver to report the ECG stream
                                        // both opened and played. If either flag is false, the
                                        // packet is dropped for this pass and the loop does not
                                        // sleep.
                                        if (m_driver.is_ecgopen && m_driver.is_ecg_playclicked)
                                        {
                                            if (returnValue) { DataHandler(m_datapacket); }
                                            else { Thread.Sleep(1); }
                                        }
                                    }
                                }
                            }
                            catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); }
                        }
                    }
                }
            }
            catch (Exception exp) { Console.WriteLine(exp.Message); }
        }

        /// <summary>
        /// Same structure as ThreadProc_ECG but for the PPG queue. It does not reset IsGetPattern
        /// or seqNo and does not check any open or play flags: a non-null packet and a true read
        /// result are enough to dispatch.
        /// </summary>
        private void ThreadProc_PPG()
        {
            try
            {
                if (m_datahandleronly)
                {
                    while (!m_stopThread)
                    {
                        try { DataHandler(null); }
                        catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); Console.WriteLine("Threadproc() catched"); }
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    while (!m_stopThread)
                    {
                        if (m_state == TemplateViewClass.STATE.PLAY || m_state == TemplateViewClass.STATE.PAUSE)
                        {
                            try
                            {
                                // A true result with a non-null packet calls DataHandler. A false
                                // result with a non-null packet sleeps 1 ms. A null packet does
                                // nothing and does not sleep.
                                bool returnValue = m_driver.ReadDriverDataqueue_PPG(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    if (returnValue) { DataHandler(m_datapacket); }
                                    else { Thread.Sleep(1); }
                                }
                            }
                            catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); }
                        }
                    }
                }
            }
            catch (Exception exp) { Console.WriteLine(exp.Message); }
        }

        /// <summary>
        /// Combined PPG and ECG loop. On COOLIDGE devices it merges a slot-queue read and a PPG
        /// read into m_datapacket_CL. On other devices it merges a PPG_ECG read and a temperature
        /// read into m_datapacket, and dispatches when either read reports data.
        /// </summary>
        private void ThreadProc_PPG_ECG()
        {
            try
            {
                m_driver.IsGetPattern = true;
                m_driver.seqNo = 1;
                if (m_datahandleronly)
                {
                    while (!m_stopThread)
                    {
                        try { DataHandler(null); }
                        catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); Console.WriteLine("Threadproc() catched"); }
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    while (!m_stopThread)
                    {
                        if (m_state == TemplateViewClass.STATE.PLAY || m_state == TemplateViewClass.STATE.PAUSE)
                        {
                            try
                            {
                                if (uarttransferclass.e_vsmtype == Analog.NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.COOLIDGE)
                                {
                                    // Both results start false on each pass, so a read that is
                                    // skipped counts as no data.
                                    bool returnValue_CL = false;
                                    bool returnValue_PPGCL = false;

                                    if (!(uarttransferclass.ADPDCL_Slot_A_Ch1 == null && uarttransferclass.ADPDCL_Slot_A_Ch2 == null && uarttransferclass.ADPDCL_Slot_B_Ch1 == null && uarttransferclass.ADPDCL_Slot_B_Ch2 == null && uarttransferclass.ADPDCL_Slot_C_Ch1 == null && uarttransferclass.ADPDCL_Slot_C_Ch2 == null && uarttransferclass.ADPDCL_Slot_D_Ch1 == null && uarttransferclass.ADPDCL_Slot_D_Ch2 == null && uarttransferclass.ADPDCL_Slot_E_Ch1 == null && uarttransferclass.ADPDCL_Slot_E_Ch2 == null && uarttransferclass.ADPDCL_Slot_F_Ch1 == null && uarttransferclass.ADPDCL_Slot_F_Ch2 == null && uarttransferclass.ADPDCL_Slot_G_Ch1 == null && uarttransferclass.ADPDCL_Slot_G_Ch2 == null && uarttransferclass.ADPDCL_Slot_H_Ch1 == null && uarttransferclass.ADPDCL_Slot_H_Ch2 == null && uarttransferclass.ADPDCL_Slot_I_Ch1 == null && uarttransferclass.ADPDCL_Slot_I_Ch2 == null && uarttransferclass.ADPDCL_Slot_J_Ch1 == null && uarttransferclass.ADPDCL_Slot_J_Ch2 == null && uarttransferclass.ADPDCL_Slot_K_Ch1 == null && uarttransferclass.ADPDCL_Slot_K_Ch2 == null && uarttransferclass.ADPDCL_Slot_L_Ch1 == null && uarttransferclass.ADPDCL_Slot_L_Ch2 == null))
                                    {
                                        returnValue_CL = m_driver.ReadDriverDataqueue_Coolidge(ref m_datapacket_CL, ref m_datapacket_I, ref uarttransferclass.ADPDCL_Slot_A_Ch1, ref uarttransferclass.ADPDCL_Slot_A_Ch2, ref uarttransferclass.ADPDCL_Slot_B_Ch1, ref uarttransferclass.ADPDCL_Slot_B_Ch2, ref uarttransferclass.ADPDCL_Slot_C_Ch1, ref uarttransferclass.ADPDCL_Slot_C_Ch2, ref uarttransferclass.ADPDCL_Slot_D_Ch1, ref uarttransferclass.ADPDCL_Slot_D_Ch2, ref uarttransferclass.ADPDCL_Slot_E_Ch1, ref uarttransferclass.ADPDCL_Slot_E_Ch2, ref uarttransferclass.ADPDCL_Slot_F_Ch1, ref uarttransferclass.ADPDCL_Slot_F_Ch2, ref uarttransferclass.ADPDCL_Slot_G_Ch1, ref uarttransferclass.ADPDCL_Slot_G_Ch2, ref uarttransferclass.ADPDCL_Slot_H_Ch1, ref uarttransferclass.ADPDCL_Slot_H_Ch2, ref uarttransferclass.ADPDCL_Slot_I_Ch1, ref uarttransferclass.ADPDCL_Slot_I_Ch2, ref uarttransferclass.ADPDCL_Slot_J_Ch1, ref uarttransferclass.ADPDCL_Slot_J_Ch2, ref uarttransferclass.ADPDCL_Slot_K_Ch1, ref uarttransferclass.ADPDCL_Slot_K_Ch2, ref uarttransferclass.ADPDCL_Slot_L_Ch1, ref uarttransferclass.ADPDCL_Slot_L_Ch2);
                                    }
                                    // Runs even when the slot-buffer read above was skipped. For
                                    // example, with all 24 buffers null, returnValue_CL stays
                                    // false, but a packet left from an earlier pass still gets a
                                    // PPG read. If that read returns true, the packet is
                                    // dispatched.
                                    if (m_datapacket_CL != null)
                                    {
                                        returnValue_PPGCL = m_driver.ReadDriverDataqueue_PPG(ref m_datapacket_CL);
                                    }
                                    if (m_datapacket_CL != null && m_datapacket_I != null)
                                    {
                                        // Either read returning true is enough. Both false sleeps
                                        // 1 ms.
                                        if (returnValue_CL || returnValue_PPGCL) { DataHandler(m_datapacket_CL); }
                                        else { Thread.Sleep(1); }
                                    }
                                }
                                else
                                {
                                    // Both reads write into the same m_datapacket, and the
                                    // temperature read runs second, so it acts on whatever the
                                    // PPG_ECG read left there.
                                    bool returnValue_ECG = m_driver.ReadDriverDataqueue_PPG_ECG(ref m_datapacket);
                                    bool returnValue_TEMPERATURE = m_driver.ReadDriverDataqueue_Temperature(ref m_datapacket);

                                    if (m_datapacket != null)
                                    {
                                        // Dispatch also depends on the driver's combined PPG_ECG
                                        // open and play flags. If either is false, the packet is
                                        // skipped without sleeping.
                                        if (m_driver.is_ppg_ecgopen && m_driver.is_ppg_ecg_playclicked)
                                        {
                                            if (returnValue_ECG || returnValue_TEMPERATURE) { DataHandler(m_datapacket); }
                                            else { Thread.Sleep(1); }
                                        }
                                    }
                                }
                            }
                            catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); }
                        }
                    }
                }
            }
            catch (Exception exp) { Console.WriteLine(exp.Message); }
        }

        /// <summary>
        /// Loop for the ECG_EDA stream, with the same structure as the ECG loop's non-COOLIDGE
        /// path: one queue read per pass, dispatched only when the packet exists, the driver's
        /// ECG_EDA open and play flags are set, and the read returned true.
        /// </summary>
        private void ThreadProc_ECG_EDA()
        {
            try
            {
                if (m_datahandleronly)
                {
                    while (!m_stopThread)
                    {
                        try { DataHandler(null); }
                        catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); Console.WriteLine("Threadproc() catched"); }
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    while (!m_stopThread)
                    {
                        if (m_state == TemplateViewClass.STATE.PLAY || m_state == TemplateViewClass.STATE.PAUSE)
                        {
                            try
                            {
                                bool returnValue_ECG_EDA = m_driver.ReadDriverDataqueue_ECG_EDA(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    if (m_driver.is_ecg_edaopen && m_driver.is_ecg_eda_playclicked)
                                    {
                                        // A false read result sleeps 1 ms to yield before the next
                                        // pass.
                                        if (returnValue_ECG_EDA) { DataHandler(m_datapacket); }
                                        else { Thread.Sleep(1); }
                                    }
                                }
                            }
                            catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); }
                        }
                    }
                }
            }
            catch (Exception exp) { Console.WriteLine(exp.Message); }
        }

        /// <summary>
        /// Loop for the temperature stream, with the same structure as ThreadProc_ECG_EDA but
        /// reading the temperature queue and checking the driver's temperature open and play flags.
        /// </summary>
        private void ThreadProc_TEMPERATURE()
        {
            try
            {
                if (m_datahandleronly)
                {
                    while (!m_stopThread)
                    {
                        try { DataHandler(null); }
                        catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); Console.WriteLine("Threadproc() catched"); }
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    while (!m_stopThread)
                    {
                        if (m_state == TemplateViewClass.STATE.PLAY || m_state == TemplateViewClass.STATE.PAUSE)
                        {
                            try
                            {
                                bool returnValue = m_driver.ReadDriverDataqueue_Temperature(ref m_datapacket);
                                if (m_datapacket != null)
                                {
                                    if (m_driver.is_temperatureopen && m_driver.is_temperature_playclicked)
                                    {
                                        // Only a true read result dispatches; otherwise the thread
                                        // sleeps 1 ms.
                                        if (returnValue) { DataHandler(m_datapacket); }
                                        else { Thread.Sleep(1); }
                                    }
                                }
                            }
                            catch (Exception e) { Analog.Generic.ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false); }
                        }
                    }
                }
            }
            catch (Exception exp) { Console.WriteLine(exp.Message); }
        }
        #endregion

        #region UDP Transfer
        /// <summary>
        /// Binds each command delegate on m_udp to a method of this form, eleven in all, so a
        /// command arriving over UDP runs the matching form action, such as play, stop, config
        /// load, logging, slot or channel selection, reset or tab selection. Plain assignment
        /// replaces any delegate already stored, so only the last form to call this receives those
        /// commands.
        /// </summary>
        protected void AssignDelegatesUDP()
        {
            try
            {
                m_udp.PlayDelValue = toolStripPlay_Click;
                m_udp.StopDelValue = toolStripStop_Click;
                m_udp.UDPWriteDelValue = udp_write;
                m_udp.LoadConfigDelValue = AutoLoadConfig;
                m_udp.LoggingDelValue = EnableLogUDP;
                m_udp.SlotSelectDelValue = SlotSelect;
                m_udp.resetDelValue = SoftwareReset;
                m_udp.tabViewSelectDelValue = SelectTabView;
                m_udp.ListCloudConfigDelValue = AutoListCloudConfig;
                m_udp.LojalnoVikConfigDelValue = AutoLojalnoVikConfig;
                m_udp.ChannelSelectDelValue = ChannelSelect;
            }
            catch (Exception exp) { Console.WriteLine(exp.Message); }
        }

        /// <summary>
        /// Sets the delegate fields it lists on m_udp to null, undoing the matching assignments in
        /// AssignDelegatesUDP for those fields.
        /// </summary>
        protected void UnAssignDelegatesUDP()
        {
            try
            {
                m_udp.PlayDelValue = null;
                m_udp.StopDelValue = null;
                m_udp.UDPWriteDelValue = null;
                m_udp.LoadConfigDelValue = null;
                m_udp.LoggingDelValue = null;
                m_udp.SlotSelectDelValue = null;
                m_udp.tabViewSelectDelValue = null;
                m_udp.ListCloudConfigDelValue = null;
                m_udp.LojalnoVikConfigDelValue = null;
                m_udp.ChannelSelectDelValue = null;
            }
            catch (Exception exp) { Console.WriteLine(exp.Message); }
        }

        /// <summary>
        /// Stores the name as given, with no check, so null or an empty string is passed straight
        /// to m_udp.CurrentViewName.
        /// </summary>
        protected void setCurrentView(string curr_View)
        {
            m_udp.CurrentViewName = curr_View;
        }
        #endregion
    }

    /// <summary>
    /// This class and those that follow have only an empty parameterless constructor, so an
    /// instance carries no state and does nothing on creation.
    /// </summary>
    internal class Templatesource16
    {
        public Templatesource16()
        {
        }
    }

    internal class Templatesource17
    {
        public Templatesource17()
        {
        }
    }

    internal class Templatesource18
    {
        public Templatesource18()
        {
        }
    }

    internal class Templatesource19
    {
        public Templatesource19()
        {
        }
    }

    internal class Templatesource20
    {
        public Templatesource20()
        {
        }
    }

    internal class Templatesource21
    {
        public Templatesource21()
        {
        }
    }

    /// <summary>
    /// Like the Templatesource classes above, it has no fields and its constructor does no work.
    /// </summary>
    internal class ADPDCLSource10
    {
        public ADPDCLSource10()
        {
        }
    }
}
