using System;
using System.Collections.Generic;
using System.Linq;
using Analog.NetworkTransferClass;
using System.Diagnostics;
using Analog.Register;
using Analog.CfgSupport;
using Analog.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections;

namespace Analog.DriverClasses
{
    public partial class DriverClass
    {
        /// <summary>
        /// Set in the private constructor from M2M2UARTTransferClass.Instance, the same property
        /// that the m2m_uartTransClassInst initializer reads. The code uses this name for settings
        /// such as the application type, tab name, slot modes, decimation and the calibration
        /// helpers. It uses the other name mostly for the queues and SendCommand.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass;
        public double SAMP_FREQUENCY;
        private readonly NetworkTransferClass.M2M2UARTTransferClass m2m_uartTransClassInst = NetworkTransferClass.M2M2UARTTransferClass.Instance;
        /// <summary>
        /// StopRawData writes the application type through this field. checkASICRevision reads and
        /// writes the type through uarttransferclass.m2m2CommandSerializerInst, and both fields
        /// come from an Instance property.
        /// </summary>
        public M2M2CommandSerializer m2m2CommandSerializerInst = M2M2CommandSerializer.Instance;
        /// <summary>
        /// Register access for the raw chip id read, the calibration reads of AFE_CTRL2 and the
        /// pulse fields, the offset register writes and the SYS_CTL read. It is taken from
        /// ADPDRegInstance once, when the object is built.
        /// </summary>
        protected Analog.Register.RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
        /// <summary>
        /// Extracts bit ranges from register values. The calls pass the value, then a low and a
        /// high bit number, as in (chipid, 0, 7) for the low byte or (value, 2, 2) for a single
        /// bit.
        /// </summary>
        private readonly Analog.CfgSupport.BitValuesClass m_bvc = new Analog.CfgSupport.BitValuesClass();
        /// <summary>
        /// Scratch packet reused by TestForDataSDCalc on every calibration reading.
        /// ReadDriverDataqueue_ADPD refills its ADPD arrays with -1 before each read, so values
        /// from the previous reading do not carry over.
        /// </summary>
        private Analog.Generic.DataPacketClass dataPack = new Analog.Generic.DataPacketClass();

        /// <summary>
        /// The fragments written by the calibration methods below are cleared on success or set to
        /// a short failure text ending in a tab. update_status joins five of them into cal_status,
        /// so an empty join means none of those five recorded a failure.
        /// </summary>
        public string cal_status = "";
        public string calclock_status = "";
        public string caloffsetA_status = "";
        public string caloffsetB_status = "";
        public string calusercal_status = "";
        public string calfloat_status = "";
        public string calNosignaloffset_status = "";
        /// <summary>
        /// Window title passed to every calibrationStatus call in this class.
        /// </summary>
        public string cal_status_title = "Calibration Status";
        /// <summary>
        /// Milliseconds each calibration status window stays open. calibrationStatus sleeps this
        /// long on the calling thread, so 3000 holds the caller for three seconds per message
        /// shown.
        /// </summary>
        public int delay_time = 3000;

        public int MESSAGE_PAUSE = 2600;
        /// <summary>
        /// Expected reading for slot A, which clockoffsetA_status passes to Channel_calib as
        /// Expected_Val.
        /// </summary>
        public int offsetA = 256;
        /// <summary>
        /// Expected reading for slot B, which clockoffsetB_status passes to Channel_calib.
        /// </summary>
        public int offsetB = 256;

        /// <summary>
        /// Set by checkASICRevision and copied to the transfer class. It keeps its last value when
        /// that method returns early for the Coolidge application type.
        /// </summary>
        public ushort chipid = 0;
        /// <summary>
        /// Scratch Count snapshots. Each reader stores a queue's Count here just before its
        /// threshold test. The ADPDCL field is shared by the slot checks, the SpO2 checks, the
        /// impulse reads and the interrupt-status read, so its value only means something right
        /// after it is written.
        /// </summary>
        private int TotalNumberOfBytesIn_ADPDCLQueue = 0;
        private int TotalNumberOfBytesIn_ADPDCLQueueCH1 = 0;
        private int TotalNumberOfBytesIn_ADPDCLQueueCH2 = 0;
        private int TotalNumberOfBytesIn_ADPDQueueA;
        private int TotalNumberOfBytesIn_ADPDQueueB;
        private int TotalNumberOfBytesIn_EDAQueue;
        private int TotalNumberOfBytesIn_BCMDataQueue;
        private int TotalNumberOfBytesIn_ADXLQueue;
        private int TotalNumberOfBytesIn_PPG_ADPDQueue;
        private int TotalNumberOfBytesIn_PPG_ADXLQueue;
        private int TotalNumberOfBytesIn_PPG_HRQueue;
        private int TotalNumberOfBytesIn_HRV_Queue;
        private int TotalNumberOfBytesIn_ECGDATAQueue;
        private int TotalNumberOfBytesIn_ECGDATAQueue_SPORT;
        private int TotalNumberOfBytesIn_ECGHRQueue;
        private int TotalNumberOfBytesIn_ECGHRQueue_SPORT;
        private int TotalNumberOfBytesIn_ECG_Info;
        private int TotalNumberOfBytesIn_TEMPQueue;
        private int TotalNumberOfBytesIn_SPO2_DEBUGQueue = 0;
        private int TotalNumberOfBytesIn_SPO2_MotionQueue = 0;
        private int TotalNumberOfBytesIn_RSSIQueue;

        /// <summary>
        /// Calibration selections read by update_status. When any of the seven flags tested there
        /// is set, a summary window is shown. This class reads these flags but does not set them.
        /// </summary>
        public bool is_32kclockchecked = false;
        public bool is_32Mclockchecked = false;
        public bool is_1Mclockchecked = false;
        public bool is_ZerooffsetSlotAchecked = false;
        public bool is_ZerooffsetSlotBchecked = false;
        public bool is_Usercalchecked = false;
        public bool is_Floatchecked = false;
        public bool is_ZeroNosignaloffsetchecked = false;
        public bool nSampleUpdate = false;
        public bool writeBuff = false;

        public bool is_paused = false;

        public bool is_playclicked = false;

        /// <summary>
        /// View-open flags. GetOpenedView names the first one set in its order. is_ecgopen and
        /// is_ppg_ecgopen force every slot to match in both pattern checks, and is_spo2open decides
        /// whether a successful match re-arms IsGetPattern.
        /// </summary>
        public bool is_adpdopen = false;
        public bool is_adpdclopen = false;
        public bool is_lrpopen = false;
        public bool is_adxlopen = false;
        public bool is_angleopen = false;
        public bool is_smokeopen = false;
        public bool is_gestureopen = false;
        public bool is_edaopen = false;
        public bool is_ecgopen = false;
        public bool is_ppgopen = false;
        public bool is_ppg_ecgopen = false;
        public bool is_ecg_edaopen = false;
        public bool is_bcmopen = false;
        public bool is_temperatureopen = false;
        public bool is_spo2open = false;

        public bool is_adpd_playclicked = false;
        public bool is_lrp_playclicked = false;
        public bool is_adxl_playclicked = false;
        public bool is_eda_playclicked = false;
        public bool is_ecg_playclicked = false;
        public bool is_ppg_playclicked = false;
        public bool is_ppg_ecg_playclicked = false;
        public bool is_ecg_eda_playclicked = false;
        public bool is_bcm_playclicked = false;
        public bool is_rssi_playclicked = false;
        public bool is_angle_playclicked = false;
        public bool is_gesture_playclicked = false;
        public bool is_smoke_playclicked = false;
        public bool is_temperature_playclicked = false;
        public bool is_spo2_playclicked = false;
        public bool is_statsopen;
        public bool is_calibrationopen;

        public bool is_AdpdCl_Highlevel = true;

        public bool is_operationopen;
        public bool is_testcommandopen;

        public bool is_sandboxon = false;

        /// <summary>
        /// Holds the revision last chosen by checkASICRevision. It starts as UNKNOWN, and that
        /// method sets R0 before any branch.
        /// </summary>
        private ASICREVISION currentASICVersion = ASICREVISION.UNKNOWN;

        /// <summary>
        /// Start_RawData sends the start command only when this equals Chip_Id. Any other value
        /// matches no case in its switch, so nothing is sent and true is returned.
        /// </summary>
        public CHIPVERSION GestureChipVersion = CHIPVERSION.Chip_Id;
        /// <summary>
        /// Shared result flag for one optical packet. ReadDriverDataqueue_Coolidge clears it;
        /// ReadSlotXCoolidgeSamples and the impulse path of ReadSlotXSPO2Samples set it;
        /// ReadIntStatusCoolidge returns it. It therefore means that at least one slot was read
        /// since the last clear.
        /// </summary>
        private bool coolidgeReadStatus = false;
        /// <summary>
        /// SpO2 counterpart of coolidgeReadStatus. It is cleared by ReadDriverDataqueue_SPO2 and
        /// set only by the non-impulse reads in ReadSlotXSPO2Samples.
        /// </summary>
        private bool SPO2ReadStatus = false;
        /// <summary>
        /// Working flags of ReadSlotXCoolidgeSamples. That method clears both at its start, so no
        /// value survives from one slot to the next.
        /// </summary>
        private bool isCH1Available = false;
        private bool isAllDataAvailable = false;
        /// <summary>
        /// Same working flags for ReadSlotXSPO2Samples, which clears them at its start.
        /// </summary>
        private bool isCH1AvailableSPO2 = false;
        private bool isAllDataAvailableSPO2 = false;
        /// <summary>
        /// Chooses which queues StopRawData sets to null. Only fourteen values have a branch there:
        /// ADPD, SMOKE, LRP, ANGLE, GESTURE, ADXL, EDA, ECG, ECG_EDA, PPG, PPG_ECG, BCM,
        /// TEMPERATURE and SPO2. NONE and the values after it clear no queue but still send the
        /// stop command, except the alias EnumSpO2, which equals SPO2.
        /// </summary>
        public CurrentView m_currentview = CurrentView.NONE;
        /// <summary>
        /// Register address that checkASICRevision reads for the chip id. The m_checkRevision
        /// property lets a caller change it before that read.
        /// </summary>
        private byte checkRevision = 0x08;

        public byte m_checkRevision
        {
            get { return this.checkRevision; }
            set { this.checkRevision = value; }
        }

        /// <summary>
        /// This always returns R0. Its real work is choosing the application type and reading
        /// chipid. An unreadable id of 0, 0xFF, 0xFF00 or 0xFFFF triggers one retry in STANDALONE
        /// mode.
        /// </summary>
        public ASICREVISION checkASICRevision()
        {
            currentASICVersion = ASICREVISION.R0;
            // For the Coolidge application type the method stops here. No register is read, chipid
            // and the transfer class's copy keep their previous values, and the type stays
            // Coolidge.
            if (this.uarttransferclass.m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.Coolidge)
            {
                return currentASICVersion;
            }
            // The type is set to GESTURE, or to STANDALONE for the VSM_PLUS_BITM board, before the
            // first read. The retry below differs from this read only in the type set just before
            // it.
            this.uarttransferclass.m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.GESTURE;
            if (this.uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_PLUS_BITM) { this.uarttransferclass.m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.STANDALONE; }
            // Reads through the raw path with the address in checkRevision. The result fills the
            // whole ushort, and only the STANDALONE step below narrows it.
            this.chipid = this.m_rc.I2CRawGetRegisterValue(this.checkRevision);
            // The four values tested are all bits clear, all bits set, and one byte set with the
            // other clear. Any of them leads to one more read in STANDALONE.
            if ((this.chipid == 0) || (this.chipid == 0xFFFF) || (this.chipid == 0xFF) || (this.chipid == 0xFF00))
            {
                this.uarttransferclass.m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.STANDALONE;
                // The second result is kept whatever it is. There is no further retry, and no
                // error is raised if it matches one of the four values again.
                this.chipid = this.m_rc.I2CRawGetRegisterValue(this.checkRevision);
            }
            // This also covers the case where the type was already STANDALONE from the board
            // check, so every STANDALONE path keeps only the low byte.
            if (this.uarttransferclass.m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.STANDALONE)
            {
                // In standalone mode only the low 8 bits of the id are kept.
                this.chipid = (ushort)this.m_bvc.getBitValues(this.chipid, 0, 7);
            }
            Console.WriteLine("CHIPID Detected = " + (this.chipid.ToString("X")));
            // Copies the final id to the transfer class, so both objects hold the same value after
            // detection.
            this.m2m_uartTransClassInst.chipid = this.chipid;
            return currentASICVersion;
        }

        /// <summary>
        /// Returns the first open view in this fixed order, so when several flags are set the
        /// earlier one wins.
        /// </summary>
        public string GetOpenedView()
        {
            // str starts null, and += on a null string yields the appended text. Every branch
            // appends a literal, so the method never returns null.
            string str = null;
            if (is_adpdopen) str += "ADPD";
            else if (is_adpdclopen) str += "ADPDCL";
            else if (is_lrpopen) str += "LRP";
            else if (is_adxlopen) str += "ADXL";
            else if (is_angleopen) str += "ANGLE";
            else if (is_smokeopen) str += "SMOKE";
            else if (is_gestureopen) str += "GESTURE";
            else if (is_ecgopen) str += "ECG";
            else if (is_ppgopen) str += "PPG";
            else if (is_ppg_ecgopen) str += "PPG+ECG";
            else if (is_temperatureopen) str += "TEMPERATURE";
            else if (is_ecg_edaopen)
            {
                // The ECG+EDA view is named with one of two part names, chosen by is_sensorboard3
                // on the transfer class.
                if (uarttransferclass.is_sensorboard3) str += "AD5940";
                else str += "AD7689";
            }
            else if (is_bcmopen) str += "BCM";
            else if (is_spo2open) str += "SpO2";
            else str += "Opened";
            // is_edaopen, is_lrp-style play flags and the stats or calibration flags have no
            // branch. An EDA-only view with no other flag set therefore gives Opened.
            return str;
        }

        /// <summary>
        /// The property and the public field read and write the same delegate, so a callback set
        /// through either name is seen through the other.
        /// </summary>
        public CallHighLevViewUpdate HighLevUpdateDelValue { get { return this.HighLevViewUpdate; } set { this.HighLevViewUpdate = value; } }
        public CallHighLevViewUpdate HighLevViewUpdate = null;

        /// <summary>
        /// Callback signature that receives a register name.
        /// </summary>
        public delegate void CallHighLevViewUpdate(string regname);

        /// <summary>
        /// checkASICRevision returns R0 on every path, so UNKNOWN appears only as the field's
        /// starting value.
        /// </summary>
        public enum ASICREVISION
        {
            UNKNOWN,
            R0
        }

        /// <summary>
        /// Start_RawData switches on this value, and Chip_Id is the only member with a case there.
        /// </summary>
        public enum CHIPVERSION
        {
            UNKNOWN = 0,
            Chip_Id = 0x16
        }

        /// <summary>
        /// The names after NONE that are assigned from another member are aliases with the same
        /// underlying value. ADPD4x00, ADPD400x_OpticalViewer and ADPD_CL_VIEW equal ADPDCLView,
        /// and EnumSpO2 equals SPO2, so comparing with either name gives the same result and a
        /// switch cannot list both as cases.
        /// </summary>
        public enum CurrentView
        {
            ADXL,
            ADPD,
            PPG,
            LRP,
            EDA,
            ECG,
            SMOKE,
            PPG_ECG,
            ECG_EDA,
            ANGLE,
            GESTURE,
            BCM,
            TEMPERATURE,
            SPO2,
            NONE,
            // Views the callers compare with and no code opens.
            Calibrated,
            View_BioZMathCalibrated,
            CurrentView_FACTORY_TRIM,
            // the ADPDCL view (and the HR view it tells apart)
            ADPDCLView,
            HR_VIEW,
            VIEW_ADXL367,
            // the multimode, multiview and multiview-SpO2 data handlers
            Multimode, MULTIVIEW, MultiviewSpO2,
            // the WPF ADPD4x00 view: the ADPDCL view's chip and slot streams
            ADPD4x00 = ADPDCLView,
            // the SpO2 view's names: itself, and the ADPD4x00 optical view (the ADPDCL view) it opens and stops as
            EnumSpO2 = SPO2, ADPD400x_OpticalViewer = ADPDCLView, ADPD_CL_VIEW = ADPDCLView
        }
        /// <summary>
        /// Register addresses paired by position with the names in m_registersToupdate: 0x14 with
        /// PD_SELECT, and so on, with 22 entries each.
        /// </summary>
        private readonly byte[] m_flotmode_registers = new byte[]
        {
           0x14,0x30,0x31,0x39,0x42,0x43,0x58,0x5E,0x35,0x36,0x3B,0x44,0x45,0x59,0x23,0x34,0x3C,0x54,0x3E,0x3F,0x5A,0x25
        };

        /// <summary>
        /// Kept in the same order as m_flotmode_registers, so position k names the register at
        /// position k of that array. Adding or removing an entry in one array without the other
        /// shifts every later pair.
        /// </summary>
        public readonly string[] m_registersToupdate = new string[]
        {
            "PD_SELECT",
            "PULSE_OFFSET_A",
            "PULSE_PERIOD_A",
            "AFE_CTRL_A",
            "AFE_TRIM_A",
            "AFE_TEST_A",
            "CALIBRATE",
            "QRESET_VCM_A",
            "PULSE_OFFSET_B",
            "PULSE_PERIOD_B",
            "AFE_CTRL_B",
            "AFE_TRIM_B",
            "AFE_TEST_B",
            "QRESET_VCM_B",
            "LED1_DRV",
            "LED_DISABLE",
            "AFE_CTRL2",
            "AFE_POWER_CTL",
            "AFE_FGL_A",
            "AFE_FGL_B",
            "TIMING_OPTIONS",
            "LED_TRIM"
        };
        /// <summary>
        /// Singleton. It always shares the UART transfer singleton, so every caller sees the same
        /// queues.
        /// </summary>
        private DriverClass()
        {
            this.uarttransferclass = M2M2UARTTransferClass.Instance;
        }
        /// <summary>
        /// Built once by the static initializer. With the constructor private, Instance returns
        /// this one object to every caller.
        /// </summary>
        private static readonly DriverClass m_instance = new DriverClass();
        public static DriverClass Instance
        {
            get
            {
                return m_instance;
            }
        }
        /// <summary>
        /// Entry point for starting streams. Setslot_start also calls it during calibration, and it
        /// dispatches on GestureChipVersion.
        /// </summary>
        public bool Start_RawData()
        {
            // status starts true, so only an explicit false from Send_PlayCommand makes this
            // false. An exception is printed and leaves status true.
            bool status = true;
            try
            {
                switch (GestureChipVersion)
                {
                    case CHIPVERSION.Chip_Id:
                        status = Send_PlayCommand();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Recreates every data queue before the start command so no samples from an earlier run
        /// are read. Exceptions are logged and still give true.
        /// </summary>
        private bool Send_PlayCommand()
        {
            try
            {
                // Each assignment swaps in a new empty queue instead of clearing the old one, so
                // the old contents are no longer reachable through the field. TEMP_DataQueue_2 and
                // ADPDCL_Queue_I are not replaced here: they keep their current object, or null
                // where StopRawData cleared TEMP_DataQueue_2.
                m2m_uartTransClassInst.EDA_Queue_1 = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.PPG_HRQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.ECG_DataQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.ECG_DataQueue_SPORT = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.TEMP_DataQueue_1 = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.ECG_HR_MONITORQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.ECG_HR_SPORTQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.ECG_Info_Queue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.ECG_LOQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.RSSIQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.HRV_Queue_1 = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.BCM_Queue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.BCM_TimeStampQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.BCMData_Queue = new ConcurrentQueue<DataPacketClass.BCMData>();
                // The slot A and B queues hold one entry per value with its timestamp.
                // ReadDriverDataqueue_ADPD, _ANGLE and _GESTURE all read these two queues.
                m2m_uartTransClassInst.ADPD_QueueSlotA = new ConcurrentQueue<Analog.Generic.DataPacketClass.ADPDDataSlotA>();
                m2m_uartTransClassInst.ADPD_QueueSlotB = new ConcurrentQueue<Analog.Generic.DataPacketClass.ADPDDataSlotB>();
                m2m_uartTransClassInst.ADXL_Queue = new ConcurrentQueue<Analog.Generic.DataPacketClass.ADXLData>();
                m2m_uartTransClassInst.PPG_AdpdQueue = new ConcurrentQueue<Analog.Generic.DataPacketClass.PPGADPDData>();
                m2m_uartTransClassInst.PPG_AdxlQueue = new ConcurrentQueue<Analog.Generic.DataPacketClass.PPGADXLData>();
                // Two queues per slot from A to L, one for channel 1 and one for channel 2. Their
                // single-byte entries are later packed into samples by Cl_data_Dequeue.
                m2m_uartTransClassInst.ADPDCL_Slot_A_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_A_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_B_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_B_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_C_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_C_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_D_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_D_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_E_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_E_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_F_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_F_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_G_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_G_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_H_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_H_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_I_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_I_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_J_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_J_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_K_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_K_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_L_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                m2m_uartTransClassInst.ADPDCL_Slot_L_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.CoolidgeData>();
                // Interrupt status values, which ReadIntStatusCoolidge takes seven at a time.
                m2m_uartTransClassInst.ADPDCL_Int_Status = new ConcurrentQueue<double>();
                // The SpO2 slot queues mirror the ADPDCL set with the same 24 slot and channel
                // pairs, and ReadSlotXSPO2Samples reads them.
                m2m_uartTransClassInst.SPO2_Slot_A_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_A_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_B_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_B_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_C_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_C_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_D_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_D_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_E_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_E_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_F_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_F_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_G_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_G_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_H_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_H_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_I_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_I_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_J_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_J_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_K_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_K_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_L_Ch1 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                m2m_uartTransClassInst.SPO2_Slot_L_Ch2 = new ConcurrentQueue<Analog.Generic.DataPacketClass.SPO2Data>();
                // Debug and motion queues, which ReadDriverDataqueue_SPO2 drains before its slot
                // queues.
                m2m_uartTransClassInst.SPO2_DEBUGQueue = new ConcurrentQueue<double>();
                m2m_uartTransClassInst.SPO2_MotionQueue = new ConcurrentQueue<double>();


                bool cmd_status = false;
                // Only an explicit false from SendCommand makes this method return false. The new
                // queues stay in place in that case too.
                cmd_status = m2m_uartTransClassInst.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_START_STREAMING_CMD);

                if (!cmd_status)
                    return false;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
            return true;
        }

        /// <summary>
        /// Sends the pause command and ignores its result. The queues keep their objects and
        /// contents, so data queued before the pause is still there to read afterwards.
        /// </summary>
        public void PauseRawData()
        {
            m2m_uartTransClassInst.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_PAUSE_STREAMING_CMD);
        }
        /// <summary>
        /// Sends the resume command. No queue is replaced or cleared, so values queued before the
        /// pause come out first because the queues are FIFO.
        /// </summary>
        public void UnPauseRawData()
        {
            m2m_uartTransClassInst.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_RESUME_STREAMING_CMD);
        }
        /// <summary>
        /// Only the queues of the current view are set to null. Readers check for null and skip
        /// them, so no more data is taken from those queues.
        /// </summary>
        public void StopRawData()
        {
            try
            {
                // These five views share the slot A and B queues, so stopping any of them clears
                // both.
                if ((m_currentview == CurrentView.ADPD) || (m_currentview == CurrentView.SMOKE) || (m_currentview == CurrentView.LRP) || (m_currentview == CurrentView.ANGLE) || (m_currentview == CurrentView.GESTURE))
                {
                    m2m_uartTransClassInst.ADPD_QueueSlotA = null;
                    m2m_uartTransClassInst.ADPD_QueueSlotB = null;
                }
                // Only the ADPD view also clears the 24 ADPDCL slot queues. ADPDCLView and its
                // aliases match no branch in this method, so stopping that view sends the stop
                // command and leaves those queues in place.
                if (m_currentview == CurrentView.ADPD)
                {
                    m2m_uartTransClassInst.ADPDCL_Slot_A_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_A_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_B_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_B_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_C_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_C_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_D_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_D_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_E_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_E_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_F_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_F_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_G_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_G_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_H_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_H_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_I_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_I_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_J_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_J_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_K_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_K_Ch2 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_L_Ch1 = null;
                    m2m_uartTransClassInst.ADPDCL_Slot_L_Ch2 = null;
                }

                if (m_currentview == CurrentView.ADXL)
                {
                    // Stopping the ADXL view switches the application type back to Coolidge, which
                    // checkASICRevision then takes as is.
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.Coolidge;
                    m2m_uartTransClassInst.ADXL_Queue = null;
                }


                if (m_currentview == CurrentView.EDA)
                {
                    m2m_uartTransClassInst.EDA_Queue_1 = null;
                }
                // ECG clears its data, heart-rate and info queues. RSSIQueue is not cleared here.
                if (m_currentview == CurrentView.ECG)
                {
                    m2m_uartTransClassInst.ECG_DataQueue = null;
                    m2m_uartTransClassInst.ECG_DataQueue_SPORT = null;
                    m2m_uartTransClassInst.ECG_HR_MONITORQueue = null;
                    m2m_uartTransClassInst.ECG_HR_SPORTQueue = null;
                    m2m_uartTransClassInst.ECG_Info_Queue = null;
                }
                // ECG_EDA clears the ECG queues, both temperature queues and the EDA queue. That
                // covers every queue ReadDriverDataqueue_ECG_EDA checks for null.
                if (m_currentview == CurrentView.ECG_EDA)
                {
                    m2m_uartTransClassInst.ECG_DataQueue = null;
                    m2m_uartTransClassInst.ECG_DataQueue_SPORT = null;
                    m2m_uartTransClassInst.TEMP_DataQueue_1 = null;
                    m2m_uartTransClassInst.TEMP_DataQueue_2 = null;
                    m2m_uartTransClassInst.ECG_HR_MONITORQueue = null;
                    m2m_uartTransClassInst.ECG_HR_SPORTQueue = null;
                    m2m_uartTransClassInst.ECG_Info_Queue = null;
                    m2m_uartTransClassInst.EDA_Queue_1 = null;

                }
                // PPG clears the three queues its reader checks for null, plus the HRV queue that
                // the same reader checks separately.
                if (m_currentview == CurrentView.PPG)
                {
                    m2m_uartTransClassInst.PPG_AdpdQueue = null;
                    m2m_uartTransClassInst.PPG_AdxlQueue = null;
                    m2m_uartTransClassInst.PPG_HRQueue = null;
                    m2m_uartTransClassInst.HRV_Queue_1 = null;
                }
                // PPG_ECG clears exactly the union of the PPG and ECG branches above.
                if (m_currentview == CurrentView.PPG_ECG)
                {
                    m2m_uartTransClassInst.PPG_AdpdQueue = null;
                    m2m_uartTransClassInst.PPG_AdxlQueue = null;
                    m2m_uartTransClassInst.PPG_HRQueue = null;
                    m2m_uartTransClassInst.HRV_Queue_1 = null;
                    m2m_uartTransClassInst.ECG_DataQueue = null;
                    m2m_uartTransClassInst.ECG_DataQueue_SPORT = null;
                    m2m_uartTransClassInst.ECG_HR_MONITORQueue = null;
                    m2m_uartTransClassInst.ECG_HR_SPORTQueue = null;
                    m2m_uartTransClassInst.ECG_Info_Queue = null;
                }
                // BCM clears the value, timestamp and packet queues. ReadDriverDataqueue_BCM gates
                // on BCM_Queue before it reads BCMData_Queue, so its reads stop once BCM_Queue is
                // null.
                if (m_currentview == CurrentView.BCM)
                {
                    m2m_uartTransClassInst.BCM_Queue = null;
                    m2m_uartTransClassInst.BCM_TimeStampQueue = null;
                    m2m_uartTransClassInst.BCMData_Queue = null;
                }
                // TEMPERATURE clears both temperature queues, although its reader reads only
                // TEMP_DataQueue_1.
                if (m_currentview == CurrentView.TEMPERATURE)
                {
                    m2m_uartTransClassInst.TEMP_DataQueue_1 = null;
                    m2m_uartTransClassInst.TEMP_DataQueue_2 = null;
                }
                // SpO2 clears all 24 slot queues plus the debug and motion queues, which is every
                // SpO2 queue that Send_PlayCommand creates.
                if (m_currentview == CurrentView.SPO2)
                {
                    m2m_uartTransClassInst.SPO2_Slot_A_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_A_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_B_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_B_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_C_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_C_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_D_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_D_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_E_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_E_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_F_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_F_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_G_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_G_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_H_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_H_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_I_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_I_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_J_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_J_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_K_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_K_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_Slot_L_Ch1 = null;
                    m2m_uartTransClassInst.SPO2_Slot_L_Ch2 = null;
                    m2m_uartTransClassInst.SPO2_DEBUGQueue = null;
                    m2m_uartTransClassInst.SPO2_MotionQueue = null;
                }
                // The stop command goes out after the queues are cleared. If anything above
                // throws, the catch prints the message and the command is not sent.
                m2m_uartTransClassInst.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Packs data_length queued bytes into one sample value at ADPDCL_DATA[position] and stores
        /// the slot's timestamp at CoolidgeTimestamp[slotIndex].
        /// </summary>
        public void Cl_data_Dequeue(ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot, int data_length, ref DataPacketClass datapacket, int position, int slotIndex)
        {
            // DATA is a double, and the (int) cast below truncates toward zero, so a queued 18.9
            // contributes 18.
            DataPacketClass.CoolidgeData adpdcl;
            int samples = 0;
            double readData = 0;
            double timestamp = 0;
            // data_length is a part size from cl_settings. The callers call this only for sizes
            // above 0 and write 0 themselves otherwise.
            for (int i = 0; i < data_length; i++)
            {
                // TryDequeue's return value is ignored. On an empty queue adpdcl holds its default
                // value, so zeros are packed. Callers check Count against dark+signal+lit first
                // for this reason.
                ADPDCL_Slot.TryDequeue(out adpdcl);
                readData = adpdcl.DATA;
                // Each dequeued value is treated as one byte and OR-ed in little-endian order, so
                // data_length 3 with bytes 0x12, 0x34, 0x56 gives 0x563412. Above 4 bytes the
                // shift passes 32 bits, and C# masks an int shift count to its low 5 bits.
                samples |= (int)readData << (i * 8);
                // Only the timestamp of the last byte dequeued is kept for the slot.
                timestamp = adpdcl.Timestamp;
            }

            // position is the slot base from GetCoolidgeSampleIndex plus 0, 1 or 2 for dark,
            // signal and lit, or 3 to 5 for channel 2.
            datapacket.ADPDCL_DATA[position] = samples;
            // Dark, signal and lit all write the same timestamp entry, and channel 2 writes it
            // again. The entry therefore ends with the timestamp of the last byte of the last part
            // read for the slot.
            datapacket.CoolidgeTimestamp[slotIndex] = timestamp;
        }
        /// <summary>
        /// Checks whether one slot's queues hold a full sample without dequeuing anything. Results
        /// are reported through the ref flags and checkSlotInfo.
        /// </summary>
        private void CheckSlotXCoolidgeStream(ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX, ref bool isSamplesCH1Available, ref bool isSamplesCH2Available)
        {
            try
            {
                // The slot's pattern entry is cleared first. It gets the slot number back only
                // when channel 1 holds a full sample. ReadDriverDataqueue_Coolidge compares this
                // array against the expected FIFO pattern.
                checkSlotInfo[(int)SLOTX - 1] = 0;
                // An inactive or low-power slot is skipped after its entry is cleared, and the two
                // ref flags keep whatever the previous call left. A caller that checks the slots
                // in turn then sees the earlier slot's result for this one.
                if ((m2m_uartTransClassInst.cl_settings.active_slot[(int)SLOTX - 1]) && (m2m_uartTransClassInst.cl_settings.low_power[(int)SLOTX - 1] == false))
                {
                    // Impulse-mode slots are read from the separate ADPDCL_Queue_I. This method
                    // returns early and leaves the caller's availability flags unchanged.
                    if (m2m_uartTransClassInst.cl_settings.impulse[(int)SLOTX - 1] > 0)
                    {
                        return;
                    }
                    // From here both flags are recomputed. A null channel 1 queue leaves channel 1
                    // false and the slot's entry at 0.
                    isSamplesCH1Available = false;
                    isSamplesCH2Available = false;
                    if (ADPDCL_Slot_X_Ch1 != null)
                    {
                        // Count is a snapshot, and the queue can grow right after it is read. A
                        // slot found short here may be full a moment later and is then picked up
                        // on a later call.
                        TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch1.Count;
                        // A full sample for a slot is dark_size + signal_size + lit_size queued
                        // bytes. For example, sizes 2, 3 and 0 need at least 5 entries.
                        if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)SLOTX - 1]))
                        {
                            isSamplesCH1Available = true;
                            checkSlotInfo[(int)SLOTX - 1] = (uint)SLOTX;
                        }
                        else
                        {
                            isSamplesCH1Available = false;
                        }
                    }
                    // channel_num 3 marks a slot with a second channel, which has its own queue of
                    // the same per-sample size.
                    if (m2m_uartTransClassInst.cl_settings.channel_num[(int)SLOTX - 1] == 3)
                    {
                        if (ADPDCL_Slot_X_Ch2 != null)
                        {
                            TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch2.Count;
                            if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)SLOTX - 1]))
                            {
                                // Channel 2 readiness does not touch checkSlotInfo. Only channel 1
                                // decides the pattern entry, and the callers catch a half-ready
                                // pair with their XOR test.
                                isSamplesCH2Available = true;
                            }
                            else
                            {
                                isSamplesCH2Available = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A slot value outside 1 to 12 indexes past the 12-entry checkSlotInfo and ends up
                // here. The flags keep whatever was set before the throw.
                Console.WriteLine("Exception in SlotXCoolidgeStream API = " + ex.ToString());
            }
        }

        /// <summary>
        /// streamType is a COOLIDGE_SLOT value. SLOTA maps to settings index 0, because every array
        /// access subtracts 1. A value outside SLOTA to SLOTL matches no case and returns the
        /// incoming isCH1SamplesAvailable unchanged.
        /// </summary>
        public bool isCoolidgeSamplesAvailable(int streamType, ref bool isCH1SamplesAvailable, ref bool isCH2SamplesAvailable, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_A_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_A_Ch2,
                   ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_B_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_B_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_C_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_C_Ch2,
                   ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_D_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_D_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_E_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_E_Ch2,
                   ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_F_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_F_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_G_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_G_Ch2,
                   ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_H_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_H_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_I_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_I_Ch2,
                   ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_J_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_J_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_K_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_K_Ch2,
                   ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_L_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_L_Ch2)
        {
            // The int is cast to the slot enum. The 24 queue references are passed on by ref, so
            // the check reads the caller's own queue variables.
            switch ((M2M2UARTTransferClass.COOLIDGE_SLOT)streamType)
            {
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_A_Ch1, ref ADPDCL_Slot_A_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_B_Ch1, ref ADPDCL_Slot_B_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_C_Ch1, ref ADPDCL_Slot_C_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_D_Ch1, ref ADPDCL_Slot_D_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_E_Ch1, ref ADPDCL_Slot_E_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_F_Ch1, ref ADPDCL_Slot_F_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_G_Ch1, ref ADPDCL_Slot_G_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_H_Ch1, ref ADPDCL_Slot_H_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_I_Ch1, ref ADPDCL_Slot_I_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_J_Ch1, ref ADPDCL_Slot_J_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_K_Ch1, ref ADPDCL_Slot_K_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL:
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_L_Ch1, ref ADPDCL_Slot_L_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
            }
            // Only the channel 1 result is returned. Callers read the channel 2 result through the
            // ref flag.
            return isCH1SamplesAvailable;
        }
        /// <summary>
        /// Reads one slot's sample into datapacket when every enabled channel has a full sample.
        /// Impulse slots instead take a single value into datapacketI. Returns the shared
        /// coolidgeReadStatus, which the caller resets per packet.
        /// </summary>
        private bool ReadSlotXCoolidgeSamples(ref ConcurrentQueue<double> ADPDCL_Queue_I, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_X_Ch2, ref DataPacketClass datapacket, ref DataPacketClass datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT StreamType)
        {
            double irdata = 0;
            isCH1Available = false;
            isAllDataAvailable = false;
            int i = 0;
            try
            {
                // A slot that is inactive or in low power reads nothing. The method then returns
                // coolidgeReadStatus as the earlier slots of the same packet left it.
                if ((m2m_uartTransClassInst.cl_settings.active_slot[(int)StreamType - 1]) && (m2m_uartTransClassInst.cl_settings.low_power[(int)StreamType - 1] == false))
                {
                    // Impulse slots read the single shared ADPDCL_Queue_I, whichever slot they
                    // are, and write index 0 of datapacketI.ADPDCL_DATA_I. Two impulse slots due
                    // in one step therefore share that entry, and the later one's value remains.
                    if (m2m_uartTransClassInst.cl_settings.impulse[(int)StreamType - 1] > 0)
                    {
                        if (ADPDCL_Queue_I != null)
                        {
                            // One queued value is enough here. The threshold is above 0, not a
                            // part size.
                            TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Queue_I.Count;
                            if (TotalNumberOfBytesIn_ADPDCLQueue > 0)
                            {
                                // This loop runs once, so only the first impulse value is taken
                                // per call.
                                for (int index = 0; index < 1; index++)
                                {
                                    try
                                    {
                                        ADPDCL_Queue_I.TryDequeue(out irdata);
                                        datapacketI.ADPDCL_DATA_I[index] = irdata;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                                coolidgeReadStatus = true;
                            }
                        }
                    }
                    else
                    {
                        // i is the slot's base in ADPDCL_DATA, six entries apart: dark, signal and
                        // lit for channel 1, then for channel 2.
                        i = GetCoolidgeSampleIndex((M2M2UARTTransferClass.COOLIDGE_SLOT)StreamType);
                        if (ADPDCL_Slot_X_Ch1 != null)
                        {
                            TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch1.Count;
                            // The same three sizes are summed in a different order. A slot whose
                            // three sizes are all 0 passes even with an empty queue and gets zeros
                            // written.
                            if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1]))
                            {
                                isCH1Available = true;
                                // For a one-channel slot channel 1 alone decides, so
                                // isAllDataAvailable is set here and stays set.
                                isAllDataAvailable = true;
                            }
                            // For two-channel slots both channels must be full before anything is
                            // dequeued. This keeps channel 1 and channel 2 from the same sample
                            // period together.
                            if (m2m_uartTransClassInst.cl_settings.channel_num[(int)StreamType - 1] == 3)
                            {
                                if (ADPDCL_Slot_X_Ch2 != null)
                                {
                                    TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch2.Count;
                                    if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                    {
                                        if (isCH1Available)
                                        {
                                            isAllDataAvailable = true;
                                        }
                                    }
                                    else
                                    {
                                        // Channel 2 short resets the combined flag even when
                                        // channel 1 was full, so the whole slot waits for the next
                                        // call.
                                        isAllDataAvailable = false;
                                    }
                                }
                            }
                        }

                        // Read all slot data a time
                        if (isAllDataAvailable)
                        {
                            if (ADPDCL_Slot_X_Ch1 != null)
                            {
                                TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch1.Count;
                                // Channel 1 is read completely before channel 2, so each channel's
                                // dark, signal and lit bytes are taken in queue order from its own
                                // queue.
                                if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                {
                                    // A zero-sized part writes 0 instead of dequeuing, so a later
                                    // part always lands at the same offset within the slot's six
                                    // entries.
                                    if (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] > 0)
                                    {
                                        // Worked layout for SLOTB: the base is 6, so dark goes to
                                        // entry 6, signal to 7 and lit to 8, and channel 2 then
                                        // fills 9, 10 and 11. The post-increment passes the
                                        // current position and then moves i on.
                                        Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch1, m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                    }
                                    else
                                    {
                                        datapacket.ADPDCL_DATA[i++] = 0;
                                    }
                                    if (m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] > 0)
                                    {
                                        Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch1, m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                    }
                                    else
                                    {
                                        datapacket.ADPDCL_DATA[i++] = 0;
                                    }
                                    if (m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1] > 0)
                                    {
                                        Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch1, m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                    }
                                    else
                                    {
                                        datapacket.ADPDCL_DATA[i++] = 0;
                                    }
                                    // Marks channel 1 as read, so the channel 2 block below knows
                                    // the pair should be completed and may wait briefly for it.
                                    isCH1Available = true;
                                    coolidgeReadStatus = true;
                                }
                                else
                                {
                                    // This skips channel 1's three entries so channel 2 still
                                    // writes at base+3 to base+5. The timestamp is zeroed to mark
                                    // the slot as not read.
                                    i = i + 3;
                                    datapacket.CoolidgeTimestamp[(int)StreamType - 1] = 0;
                                }
                            }
                            // Channel 2 is read only for two-channel slots. For the other slots,
                            // entries base+3 to base+5 keep the -1 from the packet fill.
                            if (m2m_uartTransClassInst.cl_settings.channel_num[(int)StreamType - 1] == 3)
                            {
                                if (ADPDCL_Slot_X_Ch2 != null)
                                {
                                    TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch2.Count;
                                    if (isCH1Available)
                                    {
                                        if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                        {

                                        }
                                        else
                                        {
                                            // This gives the receive thread a moment to finish
                                            // filling channel 2 before the count is read again.
                                            Thread.Sleep(3);
                                        }
                                    }
                                    // Counted again after the optional wait. Only this second
                                    // count decides whether channel 2 is read.
                                    TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Slot_X_Ch2.Count;
                                    if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                    {
                                        if (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] > 0)
                                        {
                                            Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch2, m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                        }
                                        else
                                        {
                                            datapacket.ADPDCL_DATA[i++] = 0;
                                        }
                                        if (m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] > 0)
                                        {
                                            Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch2, m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                        }
                                        else
                                        {
                                            datapacket.ADPDCL_DATA[i++] = 0;
                                        }
                                        if (m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1] > 0)
                                        {
                                            Cl_data_Dequeue(ref ADPDCL_Slot_X_Ch2, m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                        }
                                        else
                                        {
                                            datapacket.ADPDCL_DATA[i++] = 0;
                                        }
                                        coolidgeReadStatus = true;
                                    }
                                    else
                                    {
                                        // The zero overwrites any timestamp that channel 1 has
                                        // just written, so a slot read on channel 1 only reports
                                        // timestamp 0.
                                        i = i + 3;
                                        datapacket.CoolidgeTimestamp[(int)StreamType - 1] = 0;
                                        if (isCH1Available)
                                        {
                                            // Diagnostic output for the case where channel 1 was
                                            // consumed but channel 2 stayed short, which leaves
                                            // the two channels out of step.
                                            Console.WriteLine(@"1. Before = {0}	After = {1}	Slot = {2}", TotalNumberOfBytesIn_ADPDCLQueue, ADPDCL_Slot_X_Ch2.Count, StreamType.ToString());
                                            Thread.Sleep(2);
                                            Console.WriteLine(@"2. Before = {0}	After = {1}	Slot = {2}", TotalNumberOfBytesIn_ADPDCLQueue, ADPDCL_Slot_X_Ch2.Count, StreamType.ToString());
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ReadSlotXCoolidgeSamples API = " + ex.ToString());
            }
            // The shared flag is returned, so true can come from an earlier slot in the same
            // packet even when this slot read nothing.
            return coolidgeReadStatus;
        }

        /// <summary>
        /// Needs exactly 7 queued status values before taking any, so the status array is never
        /// partly filled. Returns coolidgeReadStatus, not whether status values were read.
        /// </summary>
        private bool ReadIntStatusCoolidge(ref ConcurrentQueue<double> ADPDCL_Int_Status, ref DataPacketClass datapacket)
        {
            double irdata = 0;
            try
            {
                // A null queue is skipped, and the status entries keep the -1 fill from
                // ReadDriverDataqueue_Coolidge.
                if (ADPDCL_Int_Status != null)
                {
                    TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Int_Status.Count;
                    if (TotalNumberOfBytesIn_ADPDCLQueue >= 7)
                    {
                        // Indices 0 to 6 are written, so ADPDCL_INT_STATUS needs at least seven
                        // entries.
                        for (int index = 0; index < 7; index++)
                        {
                            ADPDCL_Int_Status.TryDequeue(out irdata);
                            datapacket.ADPDCL_INT_STATUS[index] = irdata;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return coolidgeReadStatus;
        }

        /// <summary>
        /// Gives the base index of a slot in ADPDCL_DATA and SPO2_DATA: 6 entries per slot, so
        /// SLOTC gives 12 and SLOTL gives 66. Unknown values give 0.
        /// </summary>
        public int GetCoolidgeSampleIndex(M2M2UARTTransferClass.COOLIDGE_SLOT streamType)
        {
            // An unmatched value leaves 0, the same base as SLOTA, so its writes would land on
            // slot A's entries.
            int index = 0;
            try
            {
                // The hex cases are multiples of 6: 0x12 is 18, 0x1E is 30, 0x2A is 42 and 0x36 is
                // 54. SLOTL's base of 66 plus the last channel 2 offset of 5 reaches 71, so
                // ADPDCL_DATA and SPO2_DATA need at least 72 entries.
                switch (streamType)
                {
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA:
                        index = 0;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB:
                        index = 6;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC:
                        index = 0xC;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD:
                        index = 0x12;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE:
                        index = 0x18;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF:
                        index = 0x1E;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG:
                        index = 0x24;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH:
                        index = 0x2A;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI:
                        index = 0x30;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ:
                        index = 0x36;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK:
                        index = 0x3C;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL:
                        index = 0x42;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString());
            }
            return index;
        }

        /// <summary>
        /// Gives a stride of 3 per slot, so SLOTC gives 6 and SLOTL gives 33.
        /// </summary>
        public int GetCoolidgeChannelIndex(M2M2UARTTransferClass.COOLIDGE_SLOT streamType)
        {
            // An unmatched value gives 0, the same as SLOTA. SLOTD, for example, gives 9.
            int index = 0;
            try
            {
                switch (streamType)
                {
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA:
                        index = 0;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB:
                        index = 3;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC:
                        index = 6;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD:
                        index = 9;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE:
                        index = 12;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF:
                        index = 15;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG:
                        index = 18;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH:
                        index = 21;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI:
                        index = 24;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ:
                        index = 27;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK:
                        index = 30;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL:
                        index = 33;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString());
            }
            return index;
        }

        /// <summary>
        /// Gives the zero-based slot position, which matches the (int)slot - 1 used for settings
        /// arrays.
        /// </summary>
        public int GetSlotIndex(M2M2UARTTransferClass.COOLIDGE_SLOT streamType)
        {
            // An unmatched value gives 0, the same as SLOTA, so the two cannot be told apart from
            // the result.
            int index = 0;
            try
            {
                switch (streamType)
                {
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA:
                        index = 0;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB:
                        index = 1;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC:
                        index = 2;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD:
                        index = 3;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE:
                        index = 4;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF:
                        index = 5;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG:
                        index = 6;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH:
                        index = 7;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI:
                        index = 8;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ:
                        index = 9;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK:
                        index = 10;
                        break;
                    case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL:
                        index = 11;
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetCoolidgeSampleIndex API = " + ex.ToString());
            }
            return index;
        }

        /// <summary>
        /// This is the SpO2 counterpart of Cl_data_Dequeue, with the same little-endian byte
        /// packing and the same reliance on the caller's Count check.
        /// </summary>
        public void SPO2_data_Dequeue(ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot, int data_length, ref DataPacketClass datapacket, int position, int slotIndex)
        {
            DataPacketClass.SPO2Data spo2;
            int samples = 0;
            double readData = 0;
            double timestamp = 0;
            for (int i = 0; i < data_length; i++)
            {
                // As in Cl_data_Dequeue, an empty queue yields the default entry and adds zero
                // bits. For example, data_length 2 with values 0x10 and 0x02 gives 0x0210.
                SPO2_Slot.TryDequeue(out spo2);
                readData = spo2.DATA;
                samples |= (int)readData << (i * 8);
                timestamp = spo2.Timestamp;
            }

            datapacket.SPO2_DATA[position] = samples;
            // The timestamp goes to SPO2Timestamp at the slot's zero-based index and is
            // overwritten by every part read for the slot.
            datapacket.SPO2Timestamp[slotIndex] = timestamp;
        }
        /// <summary>
        /// This mirrors CheckSlotXCoolidgeStream but records into checkSlotInfoSPO2. It still uses
        /// the shared cl_settings slot configuration.
        /// </summary>
        private void CheckSlotXSPO2Stream(ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_X_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_X_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT SLOTX, ref bool isSamplesCH1Available, ref bool isSamplesCH2Available)
        {
            try
            {
                // Cleared first, then set to the slot number only when the SpO2 channel 1 queue
                // holds a full sample. This is the same rule as the optical check.
                checkSlotInfoSPO2[(int)SLOTX - 1] = 0;
                // Inactive and low-power slots keep entry 0 and leave the ref flags as the
                // previous call set them.
                if ((m2m_uartTransClassInst.cl_settings.active_slot[(int)SLOTX - 1]) && (m2m_uartTransClassInst.cl_settings.low_power[(int)SLOTX - 1] == false))
                {
                    if (m2m_uartTransClassInst.cl_settings.impulse[(int)SLOTX - 1] > 0)
                    {
                        return;
                    }
                    isSamplesCH1Available = false;
                    isSamplesCH2Available = false;
                    if (SPO2_Slot_X_Ch1 != null)
                    {
                        TotalNumberOfBytesIn_ADPDCLQueue = SPO2_Slot_X_Ch1.Count;
                        if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)SLOTX - 1]))
                        {
                            isSamplesCH1Available = true;
                            checkSlotInfoSPO2[(int)SLOTX - 1] = (uint)SLOTX;
                        }
                        else
                        {
                            isSamplesCH1Available = false;
                        }
                    }
                    if (m2m_uartTransClassInst.cl_settings.channel_num[(int)SLOTX - 1] == 3)
                    {
                        if (SPO2_Slot_X_Ch2 != null)
                        {
                            TotalNumberOfBytesIn_ADPDCLQueue = SPO2_Slot_X_Ch2.Count;
                            if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)SLOTX - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)SLOTX - 1]))
                            {
                                isSamplesCH2Available = true;
                            }
                            else
                            {
                                isSamplesCH2Available = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SlotXCoolidgeStream API = " + ex.ToString());
            }
        }

        /// <summary>
        /// SpO2 counterpart of isCoolidgeSamplesAvailable. It casts streamType to a slot, runs
        /// CheckSlotXSPO2Stream on that slot's two queues and returns the channel 1 flag. Values
        /// outside SLOTA to SLOTL leave both flags as passed in.
        /// </summary>
        public bool isSPO2SamplesAvailable(int streamType, ref bool isCH1SamplesAvailable, ref bool isCH2SamplesAvailable, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_A_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_A_Ch2,
                   ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_B_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_B_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_C_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_C_Ch2,
                   ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_D_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_D_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_E_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_E_Ch2,
                   ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_F_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_F_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_G_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_G_Ch2,
                   ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_H_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_H_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_I_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_I_Ch2,
                   ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_J_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_J_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_K_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_K_Ch2,
                   ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_L_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_L_Ch2)
        {
            switch ((M2M2UARTTransferClass.COOLIDGE_SLOT)streamType)
            {
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_A_Ch1, ref SPO2_Slot_A_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_B_Ch1, ref SPO2_Slot_B_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_C_Ch1, ref SPO2_Slot_C_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_D_Ch1, ref SPO2_Slot_D_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_E_Ch1, ref SPO2_Slot_E_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_F_Ch1, ref SPO2_Slot_F_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_G_Ch1, ref SPO2_Slot_G_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_H_Ch1, ref SPO2_Slot_H_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_I_Ch1, ref SPO2_Slot_I_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_J_Ch1, ref SPO2_Slot_J_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_K_Ch1, ref SPO2_Slot_K_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
                case M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL:
                    CheckSlotXSPO2Stream(ref SPO2_Slot_L_Ch1, ref SPO2_Slot_L_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL, ref isCH1SamplesAvailable, ref isCH2SamplesAvailable);
                    break;
            }
            return isCH1SamplesAvailable;
        }
        /// <summary>
        /// This mirrors ReadSlotXCoolidgeSamples for the SpO2 queues. Impulse slots still read
        /// ADPDCL_Queue_I and set coolidgeReadStatus, not SPO2ReadStatus.
        /// </summary>
        private bool ReadSlotXSPO2Samples(ref ConcurrentQueue<double> ADPDCL_Queue_I, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_X_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_X_Ch2, ref DataPacketClass datapacket, ref DataPacketClass datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT StreamType)
        {
            double irdata = 0;
            isCH1AvailableSPO2 = false;
            isAllDataAvailableSPO2 = false;
            int i = 0;
            try
            {
                if ((m2m_uartTransClassInst.cl_settings.active_slot[(int)StreamType - 1]) && (m2m_uartTransClassInst.cl_settings.low_power[(int)StreamType - 1] == false))
                {
                    // The impulse path matches the optical reader's and takes from the same
                    // ADPDCL_Queue_I, so an impulse value read here is gone for the optical
                    // reader.
                    if (m2m_uartTransClassInst.cl_settings.impulse[(int)StreamType - 1] > 0)
                    {
                        if (ADPDCL_Queue_I != null)
                        {
                            TotalNumberOfBytesIn_ADPDCLQueue = ADPDCL_Queue_I.Count;
                            if (TotalNumberOfBytesIn_ADPDCLQueue > 0)
                            {
                                for (int index = 0; index < 1; index++)
                                {
                                    try
                                    {
                                        ADPDCL_Queue_I.TryDequeue(out irdata);
                                        datapacketI.ADPDCL_DATA_I[index] = irdata;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                                coolidgeReadStatus = true;
                            }
                        }
                    }
                    else
                    {
                        // The base from GetCoolidgeSampleIndex indexes SPO2_DATA here, with the
                        // same six entries per slot.
                        i = GetCoolidgeSampleIndex((M2M2UARTTransferClass.COOLIDGE_SLOT)StreamType);
                        if (SPO2_Slot_X_Ch1 != null)
                        {
                            TotalNumberOfBytesIn_ADPDCLQueue = SPO2_Slot_X_Ch1.Count;
                            if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1]))
                            {
                                isCH1AvailableSPO2 = true;
                                isAllDataAvailableSPO2 = true;
                            }
                            if (m2m_uartTransClassInst.cl_settings.channel_num[(int)StreamType - 1] == 3)
                            {
                                if (SPO2_Slot_X_Ch2 != null)
                                {
                                    TotalNumberOfBytesIn_ADPDCLQueue = SPO2_Slot_X_Ch2.Count;
                                    if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                    {
                                        if (isCH1AvailableSPO2)
                                        {
                                            isAllDataAvailableSPO2 = true;
                                        }
                                    }
                                    else
                                    {
                                        isAllDataAvailableSPO2 = false;
                                    }
                                }
                            }
                        }

                        // Read all slot data a time
                        if (isAllDataAvailableSPO2)
                        {
                            if (SPO2_Slot_X_Ch1 != null)
                            {
                                TotalNumberOfBytesIn_ADPDCLQueue = SPO2_Slot_X_Ch1.Count;
                                if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                {
                                    if (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] > 0)
                                    {
                                        SPO2_data_Dequeue(ref SPO2_Slot_X_Ch1, m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                    }
                                    else
                                    {
                                        datapacket.SPO2_DATA[i++] = 0;
                                    }
                                    if (m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] > 0)
                                    {
                                        SPO2_data_Dequeue(ref SPO2_Slot_X_Ch1, m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                    }
                                    else
                                    {
                                        datapacket.SPO2_DATA[i++] = 0;
                                    }
                                    if (m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1] > 0)
                                    {
                                        SPO2_data_Dequeue(ref SPO2_Slot_X_Ch1, m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                    }
                                    else
                                    {
                                        datapacket.SPO2_DATA[i++] = 0;
                                    }
                                    isCH1AvailableSPO2 = true;
                                    SPO2ReadStatus = true;
                                }
                                else
                                {
                                    // Skips channel 1's three entries and zeroes the slot's SpO2
                                    // timestamp, as the optical reader does.
                                    i = i + 3;
                                    datapacket.SPO2Timestamp[(int)StreamType - 1] = 0;
                                }
                            }
                            if (m2m_uartTransClassInst.cl_settings.channel_num[(int)StreamType - 1] == 3)
                            {
                                if (SPO2_Slot_X_Ch2 != null)
                                {
                                    TotalNumberOfBytesIn_ADPDCLQueue = SPO2_Slot_X_Ch2.Count;
                                    if (isCH1AvailableSPO2)
                                    {
                                        if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                        {

                                        }
                                        else
                                        {
                                            Thread.Sleep(3);
                                        }
                                    }
                                    TotalNumberOfBytesIn_ADPDCLQueue = SPO2_Slot_X_Ch2.Count;
                                    if (TotalNumberOfBytesIn_ADPDCLQueue >= (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] + m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1]))
                                    {
                                        if (m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1] > 0)
                                        {
                                            SPO2_data_Dequeue(ref SPO2_Slot_X_Ch2, m2m_uartTransClassInst.cl_settings.dark_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                        }
                                        else
                                        {
                                            datapacket.SPO2_DATA[i++] = 0;
                                        }
                                        if (m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1] > 0)
                                        {
                                            SPO2_data_Dequeue(ref SPO2_Slot_X_Ch2, m2m_uartTransClassInst.cl_settings.signal_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                        }
                                        else
                                        {
                                            datapacket.SPO2_DATA[i++] = 0;
                                        }
                                        if (m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1] > 0)
                                        {
                                            SPO2_data_Dequeue(ref SPO2_Slot_X_Ch2, m2m_uartTransClassInst.cl_settings.lit_size[(int)StreamType - 1], ref datapacket, i++, (int)StreamType - 1);
                                        }
                                        else
                                        {
                                            datapacket.SPO2_DATA[i++] = 0;
                                        }
                                        SPO2ReadStatus = true;
                                    }
                                    else
                                    {
                                        i = i + 3;
                                        datapacket.SPO2Timestamp[(int)StreamType - 1] = 0;
                                        if (isCH1AvailableSPO2)
                                        {
                                            Console.WriteLine(@"1. Before = {0}	After = {1}	Slot = {2}", TotalNumberOfBytesIn_ADPDCLQueue, SPO2_Slot_X_Ch2.Count, StreamType.ToString());
                                            Thread.Sleep(2);
                                            Console.WriteLine(@"2. Before = {0}	After = {1}	Slot = {2}", TotalNumberOfBytesIn_ADPDCLQueue, SPO2_Slot_X_Ch2.Count, StreamType.ToString());
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ReadSlotXCoolidgeSamples API = " + ex.ToString());
            }
            // A slot read only through the impulse path returns false here unless an earlier SpO2
            // slot in the packet was read, because that path sets coolidgeReadStatus.
            return SPO2ReadStatus;
        }
        /// <summary>
        /// Expected FIFO layout for one sequence step. slot_info[k] holds k+1 when slot k is due,
        /// otherwise 0, and sample_size is the total bytes due.
        /// </summary>
        public class fifo_data_pattern
        {
            public uint[] slot_info
            {
                get;
                set;
            }
            /// <summary>
            /// Total bytes due at the step, with two-channel slots counted twice. 0 means no slot
            /// was found due.
            /// </summary>
            public uint sample_size
            {
                get;
                set;
            }

            public fifo_data_pattern()
            {
                // Twelve entries, where index k stands for slot k+1. get_current_datapattern
                // clears all of them before each fill.
                slot_info = new uint[12];
                sample_size = 0;
            }
        }
        /// <summary>
        /// Optical readiness from CheckSlotXCoolidgeStream. Entry k holds k+1 when slot k+1's
        /// channel 1 queue holds a full sample, otherwise 0. ReadDriverDataqueue_SPO2 also compares
        /// against it, so the optical check must run for the SpO2 check to see current values.
        /// </summary>
        public uint[] checkSlotInfo = new uint[12];
        /// <summary>
        /// The same readiness for the SpO2 queues, written by CheckSlotXSPO2Stream.
        /// </summary>
        public uint[] checkSlotInfoSPO2 = new uint[12];
        /// <summary>
        /// Both start true so that the first call builds a pattern. A failed match or an empty read
        /// sets them false, and the next call then compares the same pattern again instead of
        /// building a new one.
        /// </summary>
        public bool IsGetPatternSPO2 = true;
        public bool IsGetPattern = true;
        /// <summary>
        /// MAX_SLOT caps highest_slot_num and the ECG forcing loops, and SLOT_NUM sizes the copy
        /// loop in the pattern builders. Both are 12, the length of the per-slot arrays built in
        /// this class.
        /// </summary>
        private int MAX_SLOT = 12;
        private int SLOT_NUM = 12;
        /// <summary>
        /// Per-slot decimation, channel count and format, with 12 entries each, one per slot A to
        /// L.
        /// </summary>
        public class adpd400xDrv_slot_t
        {
            /// <summary>
            /// Copied from decimationADPDCL on each pattern build. Entry k is the step divisor for
            /// slot k+1, and 0 means the slot is never due.
            /// </summary>
            public uint[] decimation
            {
                get;
                set;
            }
            /// <summary>
            /// Copied from cl_settings.channel_num. The value 3 marks a slot whose byte count is
            /// doubled for a second channel.
            /// </summary>
            public uint[] channelNum
            {
                get;
                set;
            }

            public uint[] slotFormat
            {
                get;
                set;
            }
            public adpd400xDrv_slot_t()
            {
                decimation = new uint[12];
                channelNum = new uint[12];
                slotFormat = new uint[12];
            }
        }
        /// <summary>
        /// Starts at 0, and 0 modulo any decimation is 0. The first pattern therefore marks every
        /// slot with a non-zero decimation as due. After that the counter runs from 1 to the LCM
        /// and wraps.
        /// </summary>
        public uint seqNo = 0;
        /// <summary>
        /// A separate counter for the SpO2 pattern, so the two readers step through the sequence
        /// independently.
        /// </summary>
        public uint seqNoSPO2 = 0;
        /// <summary>
        /// Overwritten from the transfer class settings on every pattern build, so it holds only
        /// the values of the last build.
        /// </summary>
        public adpd400xDrv_slot_t slot = new adpd400xDrv_slot_t();
        /// <summary>
        /// The current expected pattern. It is kept between calls while IsGetPattern is false.
        /// </summary>
        public fifo_data_pattern p_adpd_cl_datapattern = new fifo_data_pattern();

        public adpd400xDrv_slot_t slotSPO2 = new adpd400xDrv_slot_t();
        public fifo_data_pattern p_adpd_cl_datapatternSPO2 = new fifo_data_pattern();

        /// <summary>
        /// Builds one packet from the 12 slot queue pairs. Entries not read stay at -1. Returns
        /// false without dequeuing when the queued data does not match the expected pattern.
        /// </summary>
        public bool ReadDriverDataqueue_Coolidge(ref DataPacketClass datapacket, ref DataPacketClass datapacketI, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_A_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_A_Ch2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_B_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_B_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_C_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_C_Ch2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_D_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_D_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_E_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_E_Ch2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_F_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_F_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_G_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_G_Ch2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_H_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_H_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_I_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_I_Ch2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_J_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_J_Ch2, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_K_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_K_Ch2,
            ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_L_Ch1, ref ConcurrentQueue<DataPacketClass.CoolidgeData> ADPDCL_Slot_L_Ch2)
        {
            bool status = false;
            bool isCH1Samples = false;
            bool isCH2Samples = false;
            // Cleared once per packet. Every slot read and the interrupt-status read report
            // through this flag.
            coolidgeReadStatus = false;
            // -1 is the fill for every data, timestamp and status entry, and it stays in any entry
            // that no slot writes during this call.
            double irdata = -1;
            uint temp = 0;
            int i, p;
            try
            {
                // The -1 fill lets the consumer tell unread entries apart from real zero samples.
                for (i = 0; i < datapacket.ADPDCL_DATA.Length; i++)
                {
                    // SPO2_DATA is filled over the ADPDCL_DATA length, so it must be at least as
                    // long. ReadDriverDataqueue_SPO2 has no fill of its own for SPO2_DATA.
                    datapacket.ADPDCL_DATA[i] = irdata;
                    datapacket.SPO2_DATA[i] = irdata;
                }

                for (i = 0; i < datapacket.CoolidgeTimestamp.Length; i++)
                {
                    datapacket.CoolidgeTimestamp[i] = irdata;
                    // SPO2Timestamp is likewise filled over the CoolidgeTimestamp length.
                    datapacket.SPO2Timestamp[i] = irdata;
                }

                for (i = 0; i < datapacket.ADPDCL_INT_STATUS.Length; i++)
                {
                    datapacket.ADPDCL_INT_STATUS[i] = irdata;
                }
                // The tab name is compared exactly, case included. A name other than MultiSlot
                // View or Time View skips both readiness passes, so checkSlotInfo keeps what
                // earlier calls wrote.
                if (string.Equals(uarttransferclass.m_AdpdClCurrentTabName, "MultiSlot View"))
                {
                    // Besides setting the two flags, each call rewrites this slot's checkSlotInfo
                    // entry, which the pattern comparison below uses.
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_A_Ch1, ref ADPDCL_Slot_A_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[0] == 3)
                    {
                        // Exactly one channel of a two-channel slot being ready means a sample is
                        // half received, so the whole packet is deferred rather than read out of
                        // step.
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_B_Ch1, ref ADPDCL_Slot_B_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[1] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_C_Ch1, ref ADPDCL_Slot_C_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[2] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_D_Ch1, ref ADPDCL_Slot_D_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[3] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_E_Ch1, ref ADPDCL_Slot_E_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[4] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_F_Ch1, ref ADPDCL_Slot_F_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[5] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_G_Ch1, ref ADPDCL_Slot_G_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[6] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_H_Ch1, ref ADPDCL_Slot_H_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[7] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_I_Ch1, ref ADPDCL_Slot_I_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[8] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_J_Ch1, ref ADPDCL_Slot_J_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[9] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_K_Ch1, ref ADPDCL_Slot_K_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[10] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_L_Ch1, ref ADPDCL_Slot_L_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[11] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                }
                else if (string.Equals(uarttransferclass.m_AdpdClCurrentTabName, "Time View"))
                {
                    // The four locals hold channel 1 and channel 2 of the first displayed stream,
                    // then of the second.
                    bool isCH1AndCH2SamplesAvailable = false;
                    bool isCH1AndCH2SamplesAvailable2 = false;
                    bool isCH1SamplesAvailable3 = false;
                    bool isCH2SamplesAvailable4 = false;

                    // This pass refreshes checkSlotInfo for all twelve slots. The flags it leaves
                    // are not used, because the displayed slots are checked again below with their
                    // own flags.
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_A_Ch1, ref ADPDCL_Slot_A_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_B_Ch1, ref ADPDCL_Slot_B_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_C_Ch1, ref ADPDCL_Slot_C_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_D_Ch1, ref ADPDCL_Slot_D_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_E_Ch1, ref ADPDCL_Slot_E_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_F_Ch1, ref ADPDCL_Slot_F_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_G_Ch1, ref ADPDCL_Slot_G_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_H_Ch1, ref ADPDCL_Slot_H_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_I_Ch1, ref ADPDCL_Slot_I_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_J_Ch1, ref ADPDCL_Slot_J_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_K_Ch1, ref ADPDCL_Slot_K_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK, ref isCH1Samples, ref isCH2Samples);
                    CheckSlotXCoolidgeStream(ref ADPDCL_Slot_L_Ch1, ref ADPDCL_Slot_L_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL, ref isCH1Samples, ref isCH2Samples);
                    // Time View checks only the two slots chosen for display. The slot number is
                    // 1-based, so 0 means no slot is chosen.
                    if (m2m_uartTransClassInst.CoolidgeStream1_SlotNum > 0)
                    {
                        // The bool result is not used; the ref flags carry the answer. The call
                        // checks that slot's queues again and rewrites its checkSlotInfo entry.
                        if (!this.isCoolidgeSamplesAvailable(m2m_uartTransClassInst.CoolidgeStream1_SlotNum, ref isCH1AndCH2SamplesAvailable, ref isCH1AndCH2SamplesAvailable2, ref ADPDCL_Slot_A_Ch1, ref ADPDCL_Slot_A_Ch2, ref ADPDCL_Slot_B_Ch1, ref ADPDCL_Slot_B_Ch2,
                            ref ADPDCL_Slot_C_Ch1, ref ADPDCL_Slot_C_Ch2, ref ADPDCL_Slot_D_Ch1, ref ADPDCL_Slot_D_Ch2, ref ADPDCL_Slot_E_Ch1, ref ADPDCL_Slot_E_Ch2,
                              ref ADPDCL_Slot_F_Ch1, ref ADPDCL_Slot_F_Ch2, ref ADPDCL_Slot_G_Ch1, ref ADPDCL_Slot_G_Ch2, ref ADPDCL_Slot_H_Ch1, ref ADPDCL_Slot_H_Ch2,
                              ref ADPDCL_Slot_I_Ch1, ref ADPDCL_Slot_I_Ch2, ref ADPDCL_Slot_J_Ch1, ref ADPDCL_Slot_J_Ch2, ref ADPDCL_Slot_K_Ch1, ref ADPDCL_Slot_K_Ch2,
                              ref ADPDCL_Slot_L_Ch1, ref ADPDCL_Slot_L_Ch2))
                        { }
                        if (m2m_uartTransClassInst.cl_settings.channel_num[(m2m_uartTransClassInst.CoolidgeStream1_SlotNum) - 1] == 3)
                        {
                            if (isCH1AndCH2SamplesAvailable ^ isCH1AndCH2SamplesAvailable2)
                            { return false; }
                        }
                    }
                    if (m2m_uartTransClassInst.CoolidgeStream2_SlotNum > 0)
                    {
                        if (!this.isCoolidgeSamplesAvailable(m2m_uartTransClassInst.CoolidgeStream2_SlotNum, ref isCH1SamplesAvailable3, ref isCH2SamplesAvailable4, ref ADPDCL_Slot_A_Ch1, ref ADPDCL_Slot_A_Ch2, ref ADPDCL_Slot_B_Ch1, ref ADPDCL_Slot_B_Ch2,
                            ref ADPDCL_Slot_C_Ch1, ref ADPDCL_Slot_C_Ch2, ref ADPDCL_Slot_D_Ch1, ref ADPDCL_Slot_D_Ch2, ref ADPDCL_Slot_E_Ch1, ref ADPDCL_Slot_E_Ch2,
                              ref ADPDCL_Slot_F_Ch1, ref ADPDCL_Slot_F_Ch2, ref ADPDCL_Slot_G_Ch1, ref ADPDCL_Slot_G_Ch2, ref ADPDCL_Slot_H_Ch1, ref ADPDCL_Slot_H_Ch2,
                              ref ADPDCL_Slot_I_Ch1, ref ADPDCL_Slot_I_Ch2, ref ADPDCL_Slot_J_Ch1, ref ADPDCL_Slot_J_Ch2, ref ADPDCL_Slot_K_Ch1, ref ADPDCL_Slot_K_Ch2,
                              ref ADPDCL_Slot_L_Ch1, ref ADPDCL_Slot_L_Ch2))
                        { }
                        if (m2m_uartTransClassInst.cl_settings.channel_num[(m2m_uartTransClassInst.CoolidgeStream2_SlotNum) - 1] == 3)
                        {
                            if ((isCH1SamplesAvailable3 ^ isCH2SamplesAvailable4))
                            { return false; }
                        }
                    }
                    // With no data in either displayed stream nothing is read this call.
                    if (!isCH1AndCH2SamplesAvailable &&
                        !isCH1AndCH2SamplesAvailable2 &&
                        !isCH1SamplesAvailable3 &&
                        !isCH2SamplesAvailable4
                        )
                    { return false; }
                }

                // The pattern advances seqNo only while IsGetPattern is set. After a mismatch the
                // same pattern is checked again on the next call instead of skipping ahead.
                if (IsGetPattern)
                {
                    // Each call moves seqNo past the step it describes. Example with two active
                    // slots, decimations 1 and 2, and LCM 2: step 0 has A and B due, step 1 only
                    // A, step 2 both, and then the sequence returns to step 1.
                    get_current_datapattern(ref seqNo, ref slot, uarttransferclass.nLcmValue, uarttransferclass.activeSlots, ref p_adpd_cl_datapattern);
                }

                if (is_ecgopen || is_ppg_ecgopen)
                {
                    // In ECG views every slot is forced to 1 on both sides, so the pattern
                    // comparison below always passes.
                    for (i = 0; i < MAX_SLOT; i++)
                    {
                        p_adpd_cl_datapattern.slot_info[i] = 1;
                        checkSlotInfo[i] = 1;
                    }
                }

                // Only the first activeSlots entries are compared, so slots beyond that count are
                // not part of the check.
                for (p = 0; p < (uint)uarttransferclass.activeSlots; p++)
                {
                    if (p_adpd_cl_datapattern.slot_info[p] > 0)
                    {
                        // A due slot must show the same slot number in checkSlotInfo, which is set
                        // only when its queue holds a full sample.
                        if (p_adpd_cl_datapattern.slot_info[p] == checkSlotInfo[p])
                        {
                            continue;
                        }
                        else
                        {
                            // This return happens before any dequeue. The queues keep their data
                            // and the packet keeps its -1 fill.
                            IsGetPattern = false;
                            return false;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                // While the SpO2 view is open IsGetPattern is left as it is, so the two pattern
                // sequences do not advance independently.
                if (is_spo2open == false)
                {
                    IsGetPattern = true;
                }
                // temp walks the pattern entries 0 to 11 in slot order A to L. Each post-increment
                // moves to the next slot whether or not the current one is read.
                temp = 0;

                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    // Each read overwrites status, but every read returns the shared
                    // coolidgeReadStatus. The last value therefore reflects all slots read so far.
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_A_Ch1, ref ADPDCL_Slot_A_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_B_Ch1, ref ADPDCL_Slot_B_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_C_Ch1, ref ADPDCL_Slot_C_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_D_Ch1, ref ADPDCL_Slot_D_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_E_Ch1, ref ADPDCL_Slot_E_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_F_Ch1, ref ADPDCL_Slot_F_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_G_Ch1, ref ADPDCL_Slot_G_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_H_Ch1, ref ADPDCL_Slot_H_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_I_Ch1, ref ADPDCL_Slot_I_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_J_Ch1, ref ADPDCL_Slot_J_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_K_Ch1, ref ADPDCL_Slot_K_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK);
                }
                if (p_adpd_cl_datapattern.slot_info[temp++] != 0)
                {
                    status = ReadSlotXCoolidgeSamples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref ADPDCL_Slot_L_Ch1, ref ADPDCL_Slot_L_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL);
                }
                // status ends up as the interrupt read result, which returns coolidgeReadStatus.
                // So the packet counts as read if any slot was read.
                status = ReadIntStatusCoolidge(ref m2m_uartTransClassInst.ADPDCL_Int_Status, ref datapacket);

                if (status == false)
                {
                    // With no slot read, the pattern is held and compared again on the next call.
                    IsGetPattern = false;
                }
            }
            catch (Exception ex)
            {
                // An exception returns status as it was before the throw, and IsGetPattern keeps
                // its current value.
                Console.WriteLine("Inside the Read driver Queue" + ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Finds the next sequence number at which at least one slot is due and fills
        /// p_adpd_cl_datapattern with the slots due and their byte total. For example, decimations
        /// {1, 2} at seq 3 give slot A only, and at seq 4 both.
        /// </summary>
        public bool get_current_datapattern(ref uint seq_no, ref adpd400xDrv_slot_t slot,
            uint lcm_value, uint highest_slot_num, ref fifo_data_pattern p_adpd_cl_datapattern)
        {
            uint total_sample_size = 0;
            uint slotSampleSum = 0, i, steps = 0;
            // The copy runs on every call, so changes to decimationADPDCL or channel_num on the
            // transfer class take effect at the next build. Entries from index highest_slot_num
            // upward stay 0 from this clear.
            for (int j = 0; j < SLOT_NUM; j++)
            {
                p_adpd_cl_datapattern.slot_info[j] = 0;
                slot.decimation[j] = (uint)uarttransferclass.decimationADPDCL[j];
                slot.channelNum[j] = (uint)uarttransferclass.cl_settings.channel_num[j];
            }
            // The null check comes after the arrays were already written in the loop above.
            if ((slot.decimation == null) ||
                (lcm_value == 0) ||
                (highest_slot_num > MAX_SLOT) ||
                (p_adpd_cl_datapattern.slot_info == null)
                )
                return false;
            uint curSeqNo;
            curSeqNo = seq_no;
            do
            {
                for (i = 0; i < highest_slot_num; i++)
                {
                    if (slot.decimation[i] != 0)
                    {
                        // Slot i+1 is due at any step divisible by its decimation. With decimation
                        // 4 it is due at steps 4, 8 and so on, and at the starting step 0.
                        if ((curSeqNo % slot.decimation[i]) == 0)
                        {
                            // Stores the 1-based slot number so it can be compared directly with
                            // checkSlotInfo, which holds (uint)SLOTX.
                            p_adpd_cl_datapattern.slot_info[i] = i + 1;
                            // A slot's bytes are its dark, signal and lit sizes added together;
                            // sizes 2, 3 and 0 give 5.
                            slotSampleSum = (uint)(uarttransferclass.cl_settings.dark_size[i] +
                            uarttransferclass.cl_settings.signal_size[i] +
                            uarttransferclass.cl_settings.lit_size[i]);
                            total_sample_size += slotSampleSum;

                            // A two-channel slot doubles its byte count.
                            if (slot.channelNum[i] == 3)
                            {
                                total_sample_size += slotSampleSum;
                            }
                        }
                        else
                        {
                            p_adpd_cl_datapattern.slot_info[i] = 0;
                        }
                    }
                    else
                    {
                        p_adpd_cl_datapattern.slot_info[i] = 0;
                    }
                }

                // Written on every pass, so after the loop it holds the total of the step that
                // ended the search. If no slot is ever due, the search tries at most lcm_value + 1
                // steps, leaves an all-zero pattern and returns false.
                p_adpd_cl_datapattern.sample_size = total_sample_size;
                // The sequence wraps from lcm_value to 1, so it cycles through every decimation
                // combination. 0 is never used again after the start.
                curSeqNo++;
                if (curSeqNo > lcm_value)
                {
                    curSeqNo = 1;
                }
            } while (total_sample_size == 0 && ++steps <= lcm_value);

            // seq_no is returned already advanced, pointing at the step after the one just
            // described.
            seq_no = curSeqNo;

            if (total_sample_size != 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This is the SpO2 twin of get_current_datapattern, using seqNoSPO2 and the SpO2 pattern
        /// objects.
        /// </summary>
        public bool get_current_datapatternSPO2(ref uint seq_no, ref adpd400xDrv_slot_t slotSPO2,
            uint lcm_value, uint highest_slot_num, ref fifo_data_pattern p_adpd_cl_datapatternSPO2)
        {
            uint total_sample_size = 0;
            uint slotSampleSum = 0, i, steps = 0;
            // Reads the same decimationADPDCL and channel_num as the optical builder. Both
            // sequences follow the same settings and differ only in their counters and pattern
            // objects.
            for (int j = 0; j < SLOT_NUM; j++)
            {
                p_adpd_cl_datapatternSPO2.slot_info[j] = 0;
                slotSPO2.decimation[j] = (uint)uarttransferclass.decimationADPDCL[j];
                slotSPO2.channelNum[j] = (uint)uarttransferclass.cl_settings.channel_num[j];
            }
            if ((slotSPO2.decimation == null) ||
                (lcm_value == 0) ||
                (highest_slot_num > MAX_SLOT) ||
                (p_adpd_cl_datapatternSPO2.slot_info == null)
                )
                return false;
            uint curSeqNo;
            curSeqNo = seq_no;
            do
            {
                for (i = 0; i < highest_slot_num; i++)
                {
                    if (slotSPO2.decimation[i] != 0)
                    {
                        if ((curSeqNo % slotSPO2.decimation[i]) == 0)
                        {
                            p_adpd_cl_datapatternSPO2.slot_info[i] = i + 1;
                            slotSampleSum = (uint)(uarttransferclass.cl_settings.dark_size[i] +
                            uarttransferclass.cl_settings.signal_size[i] +
                            uarttransferclass.cl_settings.lit_size[i]);
                            total_sample_size += slotSampleSum;

                            if (slotSPO2.channelNum[i] == 3)
                            {
                                total_sample_size += slotSampleSum;
                            }
                        }
                        else
                        {
                            p_adpd_cl_datapatternSPO2.slot_info[i] = 0;
                        }
                    }
                    else
                    {
                        p_adpd_cl_datapatternSPO2.slot_info[i] = 0;
                    }
                }

                p_adpd_cl_datapatternSPO2.sample_size = total_sample_size;
                curSeqNo++;
                if (curSeqNo > lcm_value)
                {
                    curSeqNo = 1;
                }
            } while (total_sample_size == 0 && ++steps <= lcm_value);

            // seqNoSPO2 is returned already advanced, in the same way as seqNo.
            seq_no = curSeqNo;

            if (total_sample_size != 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Sums bytes due at one sequence number over the first high_slot_num slots (12: all of
        /// them).
        /// </summary>
        public uint get_max_sample_size(uint seq_no, ref adpd400xDrv_slot_t slot, uint high_slot_num)
        {
            uint total_sample_size = 0;
            int i;
            // Unlike get_current_datapattern, step 0 gives 0 here, and the slot arrays are used as
            // passed rather than refreshed from the transfer class.
            if ((slot.decimation == null) || (seq_no == 0) || (high_slot_num > MAX_SLOT))
                return 0;
            for (i = 0; i < high_slot_num; i++)
            {
                if (slot.decimation[i] != 0)
                {
                    if ((seq_no % slot.decimation[i]) == 0)
                    {
                        total_sample_size = total_sample_size + (uint)(uarttransferclass.cl_settings.dark_size[i] +
                            uarttransferclass.cl_settings.signal_size[i] +
                            uarttransferclass.cl_settings.lit_size[i]);

                        // Example: slot A's sizes add to 3 with decimation 1, and slot B's add to
                        // 2 with decimation 2 and channel_num 3. Step 2 gives 3 + 2 + 2 = 7, and
                        // step 1 gives 3.
                        if (slot.channelNum[i] == 3)
                        {
                            total_sample_size = total_sample_size + (uint)(uarttransferclass.cl_settings.dark_size[i] +
                            uarttransferclass.cl_settings.signal_size[i] +
                            uarttransferclass.cl_settings.lit_size[i]);
                        }
                    }
                }
            }
            return total_sample_size;
        }
        /// <summary>
        /// Adds up bytes over no_of_samples non-empty sequence steps from seq_no and returns seq_no
        /// advanced past them. Returns 0 on seq_no 0, lcm 0 or too many slots.
        /// </summary>
        public uint get_samples_size(uint no_of_samples, ref adpd400xDrv_slot_t slot, ref uint seq_no, uint lcm_value, uint high_slot_num)
        {
            uint total_sample_size = 0;
            uint curSeqNo;
            uint i, j, steps;
            uint n_sample_size = 0;
            if ((seq_no == 0) || (slot.decimation == null) ||
                (lcm_value == 0) ||
                (high_slot_num > MAX_SLOT)
                )
                return 0;
            curSeqNo = seq_no;
            // Each outer pass finds the next step with any bytes due and adds those bytes to the
            // running total. Steps with nothing due are skipped and do not count as a sample.
            for (i = 0; i < no_of_samples; i++)
            {
                n_sample_size = 0;
                steps = 0;
                do
                {
                    for (j = 0; j < high_slot_num; j++)
                    {
                        if (slot.decimation[j] != 0)
                        {
                            if ((curSeqNo % slot.decimation[j]) == 0)
                            {
                                total_sample_size = total_sample_size + (uint)(uarttransferclass.cl_settings.dark_size[j] +
            uarttransferclass.cl_settings.signal_size[j] +
            uarttransferclass.cl_settings.lit_size[j]);

                                n_sample_size = n_sample_size + (uint)(uarttransferclass.cl_settings.dark_size[j] +
            uarttransferclass.cl_settings.signal_size[j] +
            uarttransferclass.cl_settings.lit_size[j]);
                                if (slot.channelNum[j] == 3)
                                {
                                    total_sample_size = total_sample_size + (uint)(uarttransferclass.cl_settings.dark_size[j] +
            uarttransferclass.cl_settings.signal_size[j] +
            uarttransferclass.cl_settings.lit_size[j]);

                                    n_sample_size = n_sample_size + (uint)(uarttransferclass.cl_settings.dark_size[j] +
            uarttransferclass.cl_settings.signal_size[j] +
            uarttransferclass.cl_settings.lit_size[j]);
                                }
                            }
                        }
                    }
                    // Example with A summing to 3 at decimation 1 and B summing to 2 at decimation
                    // 2, single channel, LCM 2, starting at step 1 and asking for 2 samples: step
                    // 1 gives 3 and step 2 gives 5, for a total of 8. seq_no comes back as 1 after
                    // the wrap.
                    curSeqNo++;
                    if (curSeqNo > lcm_value)
                    {
                        curSeqNo = 1;
                    }
                } while ((n_sample_size == 0) && (++steps <= lcm_value));
            }
            seq_no = curSeqNo;
            return total_sample_size;
        }
        /// <summary>
        /// SpO2 reader. Each call returns one kind of data: a motion value, a debug block, or slot
        /// samples, in that order of priority.
        /// </summary>
        public bool ReadDriverDataqueue_SPO2(ref DataPacketClass datapacket, ref DataPacketClass datapacketI, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_A_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_A_Ch2,
            ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_B_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_B_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_C_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_C_Ch2,
            ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_D_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_D_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_E_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_E_Ch2,
            ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_F_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_F_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_G_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_G_Ch2,
            ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_H_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_H_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_I_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_I_Ch2,
            ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_J_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_J_Ch2, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_K_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_K_Ch2,
            ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_L_Ch1, ref ConcurrentQueue<DataPacketClass.SPO2Data> SPO2_Slot_L_Ch2)
        {
            bool status = false;
            bool isCH1Samples = false;
            bool isCH2Samples = false;
            SPO2ReadStatus = false;
            double irdata = -1;
            uint temp = 0;
            int i, p;
            // A debug record is 15 values, at indices 0 to 14, and one queued motion value is
            // enough to return.
            int spo2DebugIndex = 14;
            int motionDataIndex = 1;
            try
            {
                // Debug entries are reset to 0, not -1, and the motion value to -1. The consumer
                // can read a motion value of -1 as none this call.
                for (i = 0; i < (datapacket.SPO2_DEBUG_DATA.Length); i++)
                {
                    datapacket.SPO2_DEBUG_DATA[i] = 0;
                }

                datapacket.SPO2_MOTION_DATA = -1;

                // Count is read without a null check. When StopRawData has cleared this queue for
                // the SpO2 view, the outer catch prints the message and false is returned.
                TotalNumberOfBytesIn_SPO2_MotionQueue = m2m_uartTransClassInst.SPO2_MotionQueue.Count;
                // motionDataIndex is 1, so any queued motion value is returned on its own and the
                // slot queues wait for a later call.
                if (TotalNumberOfBytesIn_SPO2_MotionQueue >= motionDataIndex)
                {
                    try
                    {
                        m2m_uartTransClassInst.SPO2_MotionQueue.TryDequeue(out irdata);
                        datapacket.SPO2_MOTION_DATA = irdata;
                        // Returning here skips the debug and slot queues. A steady motion stream
                        // therefore delays slot data until the motion queue is empty.
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                    }
                }
                TotalNumberOfBytesIn_SPO2_DEBUGQueue = m2m_uartTransClassInst.SPO2_DEBUGQueue.Count;
                // This dequeues indices 0 through 14, which is 15 values, so it waits for a whole
                // record of 15 values.
                if (TotalNumberOfBytesIn_SPO2_DEBUGQueue > spo2DebugIndex)
                {
                    for (int index = 0; index <= spo2DebugIndex; index++)
                    {
                        try
                        {
                            m2m_uartTransClassInst.SPO2_DEBUGQueue.TryDequeue(out irdata);
                            datapacket.SPO2_DEBUG_DATA[index] = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }
                    // A debug record also ends the call before any slot is checked.
                    return true;
                }
                // Only MultiSlot View runs a per-slot readiness pass here. For other tab names,
                // checkSlotInfoSPO2 keeps the values from earlier calls.
                if (string.Equals(uarttransferclass.m_AdpdClCurrentTabName, "MultiSlot View"))
                {
                    CheckSlotXSPO2Stream(ref SPO2_Slot_A_Ch1, ref SPO2_Slot_A_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[0] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_B_Ch1, ref SPO2_Slot_B_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[1] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_C_Ch1, ref SPO2_Slot_C_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[2] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_D_Ch1, ref SPO2_Slot_D_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[3] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_E_Ch1, ref SPO2_Slot_E_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[4] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_F_Ch1, ref SPO2_Slot_F_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[5] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_G_Ch1, ref SPO2_Slot_G_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[6] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_H_Ch1, ref SPO2_Slot_H_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[7] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_I_Ch1, ref SPO2_Slot_I_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[8] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_J_Ch1, ref SPO2_Slot_J_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[9] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_K_Ch1, ref SPO2_Slot_K_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[10] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                    CheckSlotXSPO2Stream(ref SPO2_Slot_L_Ch1, ref SPO2_Slot_L_Ch2, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL, ref isCH1Samples, ref isCH2Samples);
                    if (m2m_uartTransClassInst.cl_settings.channel_num[11] == 3)
                    {
                        if (isCH1Samples ^ isCH2Samples)
                        { return false; }
                    }
                }

                // Built only when the previous call did not hold the pattern, and seqNoSPO2 moves
                // on with each build.
                if (IsGetPatternSPO2)
                {
                    get_current_datapatternSPO2(ref seqNoSPO2, ref slotSPO2, uarttransferclass.nLcmValue, uarttransferclass.activeSlots, ref p_adpd_cl_datapatternSPO2);
                }

                if (is_ecgopen || is_ppg_ecgopen)
                {
                    for (i = 0; i < MAX_SLOT; i++)
                    {
                        p_adpd_cl_datapatternSPO2.slot_info[i] = 1;
                        checkSlotInfoSPO2[i] = 1;
                    }
                }

                // Each active slot must agree three ways: the SpO2 pattern, the SpO2 readiness and
                // the most recent optical readiness. A slot that is not due still fails the call
                // when its optical queue holds a full sample and its SpO2 queue does not.
                for (p = 0; p < (uint)uarttransferclass.activeSlots; p++)
                {
                    if (p_adpd_cl_datapatternSPO2.slot_info[p] > 0)
                    {
                        if (p_adpd_cl_datapatternSPO2.slot_info[p] != checkSlotInfoSPO2[p])
                        {
                            IsGetPatternSPO2 = false;
                            return false;
                        }
                    }
                    // The SpO2 readiness must also match the optical readiness per slot, which
                    // ties the two pattern checks together.
                    if (checkSlotInfoSPO2[p] != checkSlotInfo[p])
                    {
                        IsGetPatternSPO2 = false;
                        return false;
                    }
                }
                if (is_spo2open == false)
                {
                    IsGetPatternSPO2 = true;
                }
                temp = 0;

                // Slots are read from A to L following the pattern, as in the optical reader. No
                // interrupt-status read follows, so status is the return value of the last slot
                // read.
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_A_Ch1, ref SPO2_Slot_A_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTA);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_B_Ch1, ref SPO2_Slot_B_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTB);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_C_Ch1, ref SPO2_Slot_C_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTC);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_D_Ch1, ref SPO2_Slot_D_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTD);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_E_Ch1, ref SPO2_Slot_E_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTE);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_F_Ch1, ref SPO2_Slot_F_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTF);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_G_Ch1, ref SPO2_Slot_G_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTG);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_H_Ch1, ref SPO2_Slot_H_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTH);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_I_Ch1, ref SPO2_Slot_I_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTI);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_J_Ch1, ref SPO2_Slot_J_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTJ);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_K_Ch1, ref SPO2_Slot_K_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTK);
                }
                if (p_adpd_cl_datapatternSPO2.slot_info[temp++] != 0)
                {
                    status = ReadSlotXSPO2Samples(ref m2m_uartTransClassInst.ADPDCL_Queue_I, ref SPO2_Slot_L_Ch1, ref SPO2_Slot_L_Ch2, ref datapacket, ref datapacketI, M2M2UARTTransferClass.COOLIDGE_SLOT.SLOTL);
                }

                // With nothing read, the SpO2 pattern is held and compared again on the next call.
                if (status == false)
                {
                    IsGetPatternSPO2 = false;
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Inside the Read driver Queue" + ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Reads samplesize_A and samplesize_B values from the two ADPD slot queues. Entries not
        /// filled stay at -1.
        /// </summary>
        public bool ReadDriverDataqueue_ADPD(ref DataPacketClass datapackets)
        {
            bool status = false;
            DataPacketClass.ADPDDataSlotA adpdA;
            DataPacketClass.ADPDDataSlotB adpdB;
            double irdata = -1;
            int i;
            // Value counts per read for slots A and B come from the transfer class. The
            // calibration path uses the first four values of its slot.
            int sampleCountA = m2m_uartTransClassInst.samplesize_A;
            int sampleCountB = m2m_uartTransClassInst.samplesize_B;
            // Both arrays are filled with -1 over ADPD_DATA_A's length, so ADPD_DATA_B must be at
            // least as long. Entries past the read count keep -1.
            for (i = 0; i < (datapackets.ADPD_DATA_A.Length); i++)
            {
                datapackets.ADPD_DATA_A[i] = irdata;
                datapackets.ADPD_DATA_B[i] = irdata;
            }
            try
            {
                // Both queues must exist even when one slot is off. If either is null, nothing is
                // read and false is returned.
                if ((m2m_uartTransClassInst.ADPD_QueueSlotA != null) && (m2m_uartTransClassInst.ADPD_QueueSlotB != null))
                {
                    TotalNumberOfBytesIn_ADPDQueueA = m2m_uartTransClassInst.ADPD_QueueSlotA.Count;
                    TotalNumberOfBytesIn_ADPDQueueB = m2m_uartTransClassInst.ADPD_QueueSlotB.Count;
                    // Modes are compared as text against ADPDDrv_SLOT_OFF, the same text that
                    // Setslot_start passes to SetSelected_SlotMode. With both slots on, both
                    // queues must pass their count test before either is read, which keeps A and B
                    // values from the same read together.
                    if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    {
                        // The strict > leaves at least one extra entry queued, so a sample is read
                        // only once more data has followed it.
                        if ((TotalNumberOfBytesIn_ADPDQueueA > sampleCountA) &&
                                (TotalNumberOfBytesIn_ADPDQueueB > sampleCountB))
                        {
                            if (TotalNumberOfBytesIn_ADPDQueueA >= sampleCountA)
                            {
                                for (i = 0; i < sampleCountA; i++)
                                {
                                    try
                                    {
                                        m2m_uartTransClassInst.ADPD_QueueSlotA.TryDequeue(out adpdA);
                                        datapackets.ADPD_DATA_A[i] = adpdA.ADPD_DATA_A;
                                        // The packet keeps the timestamp of the last value
                                        // dequeued for the slot.
                                        datapackets.slotATimestamp = adpdA.slotATimestamp;
                                        status = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                            }
                            if (TotalNumberOfBytesIn_ADPDQueueB >= sampleCountB)
                            {
                                for (i = 0; i < sampleCountB; i++)
                                {
                                    try
                                    {
                                        m2m_uartTransClassInst.ADPD_QueueSlotB.TryDequeue(out adpdB);
                                        datapackets.ADPD_DATA_B[i] = adpdB.ADPD_DATA_B;
                                        datapackets.slotBTimestamp = adpdB.slotBTimestamp;
                                        status = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With a slot off, each queue is read on its own, again only when it holds
                        // more than its count. Example: a count of 4 with 4 queued reads nothing,
                        // while 5 queued reads 4 and leaves 1.
                        if (TotalNumberOfBytesIn_ADPDQueueA > sampleCountA)
                        {
                            for (i = 0; i < sampleCountA; i++)
                            {
                                try
                                {
                                    m2m_uartTransClassInst.ADPD_QueueSlotA.TryDequeue(out adpdA);
                                    datapackets.ADPD_DATA_A[i] = adpdA.ADPD_DATA_A;
                                    datapackets.slotATimestamp = adpdA.slotATimestamp;
                                    status = true;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                }
                            }
                        }
                        if (TotalNumberOfBytesIn_ADPDQueueB > sampleCountB)
                        {
                            for (i = 0; i < sampleCountB; i++)
                            {
                                try
                                {
                                    m2m_uartTransClassInst.ADPD_QueueSlotB.TryDequeue(out adpdB);
                                    datapackets.ADPD_DATA_B[i] = adpdB.ADPD_DATA_B;
                                    datapackets.slotBTimestamp = adpdB.slotBTimestamp;
                                    status = true;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Same as the ADPD reader but uses &gt;=, and when both slots are off neither queue is
        /// read.
        /// </summary>
        public bool ReadDriverDataqueue_ANGLE(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = -1;
            DataPacketClass.ADPDDataSlotA adpdA;
            DataPacketClass.ADPDDataSlotB adpdB;
            int i;
            int sampleCountA = m2m_uartTransClassInst.samplesize_A;
            int sampleCountB = m2m_uartTransClassInst.samplesize_B;
            // Angle data goes to ANGLE_DATA_A and _B, filled with -1 over the A array's length.
            for (i = 0; i < (datapackets.ANGLE_DATA_A.Length); i++)
            {
                datapackets.ANGLE_DATA_A[i] = irdata;
                datapackets.ANGLE_DATA_B[i] = irdata;
            }
            try
            {
                if ((m2m_uartTransClassInst.ADPD_QueueSlotA != null) && (m2m_uartTransClassInst.ADPD_QueueSlotB != null))
                {
                    TotalNumberOfBytesIn_ADPDQueueA = m2m_uartTransClassInst.ADPD_QueueSlotA.Count;
                    TotalNumberOfBytesIn_ADPDQueueB = m2m_uartTransClassInst.ADPD_QueueSlotB.Count;
                    if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" && uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    {
                        // Here a queue holding exactly the count is enough, so a count of 4 with 4
                        // queued is read.
                        if ((TotalNumberOfBytesIn_ADPDQueueA >= sampleCountA) &&
                            (TotalNumberOfBytesIn_ADPDQueueB >= sampleCountB))
                        {
                            if (TotalNumberOfBytesIn_ADPDQueueA >= sampleCountA)
                            {
                                for (i = 0; i < sampleCountA; i++)
                                {
                                    try
                                    {
                                        m2m_uartTransClassInst.ADPD_QueueSlotA.TryDequeue(out adpdA);
                                        datapackets.ANGLE_DATA_A[i] = adpdA.ADPD_DATA_A;
                                        datapackets.slotATimestamp = adpdA.slotATimestamp;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                                // status is set after the loop, so it is true even if a dequeue
                                // inside the loop threw and was logged.
                                status = true;
                            }
                            if (TotalNumberOfBytesIn_ADPDQueueB >= sampleCountB)
                            {
                                for (i = 0; i < sampleCountB; i++)
                                {
                                    try
                                    {
                                        m2m_uartTransClassInst.ADPD_QueueSlotB.TryDequeue(out adpdB);
                                        datapackets.ANGLE_DATA_B[i] = adpdB.ADPD_DATA_B;
                                        datapackets.slotBTimestamp = adpdB.slotBTimestamp;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                                status = true;
                            }
                        }
                    }
                    else if (uarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF")
                    {
                        // With only slot A on, only A is read; with only B on, only B is read;
                        // with both off, nothing is read.
                        if (TotalNumberOfBytesIn_ADPDQueueA >= sampleCountA)
                        {
                            for (i = 0; i < sampleCountA; i++)
                            {
                                try
                                {
                                    m2m_uartTransClassInst.ADPD_QueueSlotA.TryDequeue(out adpdA);
                                    datapackets.ANGLE_DATA_A[i] = adpdA.ADPD_DATA_A;
                                    datapackets.slotATimestamp = adpdA.slotATimestamp;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                }
                            }
                            status = true;
                        }
                    }
                    else if (uarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                    {
                        if (TotalNumberOfBytesIn_ADPDQueueB >= sampleCountB)
                        {
                            for (i = 0; i < sampleCountB; i++)
                            {
                                try
                                {
                                    m2m_uartTransClassInst.ADPD_QueueSlotB.TryDequeue(out adpdB);
                                    datapackets.ANGLE_DATA_B[i] = adpdB.ADPD_DATA_B;
                                    datapackets.slotBTimestamp = adpdB.slotBTimestamp;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                }
                            }
                            status = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// ADXL samples come as three consecutive queue entries, which this code treats as one
        /// reading.
        /// </summary>
        public bool ReadDriverDataqueue_ADXL(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = 0;
            try
            {
                DataPacketClass.ADXLData adxl;
                int i;
                // Three values make one reading and are written to ADXL_DATA entries 0 to 2.
                int sampleCount = 3;
                if (m2m_uartTransClassInst.ADXL_Queue != null)
                {
                    TotalNumberOfBytesIn_ADXLQueue = m2m_uartTransClassInst.ADXL_Queue.Count;
                    // ADXL_DATA is not reset. When fewer than three values are queued, the packet
                    // keeps its earlier values and false is returned.
                    if (TotalNumberOfBytesIn_ADXLQueue >= sampleCount)
                    {
                        for (i = 0; i < sampleCount; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.ADXL_Queue.TryDequeue(out adxl);
                                datapackets.ADXL_DATA[i] = adxl.ADXL_DATA;
                                // The packet keeps the timestamp of the third value.
                                datapackets.adxlTimestamp = adxl.adxlTimestamp;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// EDA reader: two values per reading go into EDA_DATA 0 and 1 once at least two are
        /// queued. EDA_DATA is not reset when nothing is read.
        /// </summary>
        public bool ReadDriverDataqueue_EDA(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = 0;
            try
            {
                int i;
                int sampleCount = 2;
                if (m2m_uartTransClassInst.EDA_Queue_1 != null)
                {
                    TotalNumberOfBytesIn_EDAQueue = m2m_uartTransClassInst.EDA_Queue_1.Count;
                    if (TotalNumberOfBytesIn_EDAQueue >= sampleCount)
                    {
                        for (i = 0; i < sampleCount; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.EDA_Queue_1.TryDequeue(out irdata);
                                datapackets.EDA_DATA[i] = irdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// ECG reader: it takes at most one value from each of the RSSI, data, heart-rate and info
        /// queues per call and returns true if any was taken.
        /// </summary>
        public bool ReadDriverDataqueue_ECG(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = 0;
            try
            {
                int sampleCount = 1;
                int sampleCount1 = 1;
                int sampleCount2 = 1;
                // The two heart-rate fields are zeroed on every call, so 0 means no heart rate was
                // taken this time. ECG_DATA, ECG_DATA_SPORT, RSSI_DATA and ECG_INFO are not reset
                // and keep their older values.
                datapackets.ECG_HR_DATA = 0;
                datapackets.ECG_HR_DATA_SPORT = 0;
                // All five queues must exist, but ECG_Info_Queue is not in this null check even
                // though its Count is read below.
                if (m2m_uartTransClassInst.ECG_DataQueue != null && m2m_uartTransClassInst.ECG_HR_MONITORQueue != null && m2m_uartTransClassInst.ECG_DataQueue_SPORT != null && m2m_uartTransClassInst.ECG_HR_SPORTQueue != null && m2m_uartTransClassInst.RSSIQueue != null)
                {
                    TotalNumberOfBytesIn_ECGDATAQueue = m2m_uartTransClassInst.ECG_DataQueue.Count;
                    TotalNumberOfBytesIn_ECGDATAQueue_SPORT = m2m_uartTransClassInst.ECG_DataQueue_SPORT.Count;
                    TotalNumberOfBytesIn_ECGHRQueue = m2m_uartTransClassInst.ECG_HR_MONITORQueue.Count;
                    TotalNumberOfBytesIn_ECGHRQueue_SPORT = m2m_uartTransClassInst.ECG_HR_SPORTQueue.Count;
                    TotalNumberOfBytesIn_ECG_Info = m2m_uartTransClassInst.ECG_Info_Queue.Count;
                    TotalNumberOfBytesIn_RSSIQueue = m2m_uartTransClassInst.RSSIQueue.Count;
                    // RSSI and the two data queues are read as soon as one value is queued, unlike
                    // the heart-rate and info queues.
                    if (TotalNumberOfBytesIn_RSSIQueue >= sampleCount)
                    {
                        try
                        {
                            m2m_uartTransClassInst.RSSIQueue.TryDequeue(out irdata);
                            datapackets.RSSI_DATA = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        // Any single value read makes the call return true.
                        status = true;
                    }
                    if (TotalNumberOfBytesIn_ECGDATAQueue >= sampleCount)
                    {
                        try
                        {
                            irdata = -1;
                            m2m_uartTransClassInst.ECG_DataQueue.TryDequeue(out irdata);
                            datapackets.ECG_DATA = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }

                    if (TotalNumberOfBytesIn_ECGDATAQueue_SPORT >= sampleCount)
                    {
                        try
                        {
                            irdata = -1;
                            m2m_uartTransClassInst.ECG_DataQueue_SPORT.TryDequeue(out irdata);
                            datapackets.ECG_DATA_SPORT = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }

                    // Heart-rate and info values are read only when more than one is queued, so
                    // the newest always stays behind.
                    if (TotalNumberOfBytesIn_ECGHRQueue > sampleCount1)
                    {
                        try
                        {
                            m2m_uartTransClassInst.ECG_HR_MONITORQueue.TryDequeue(out irdata);
                            datapackets.ECG_HR_DATA = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }

                    if (TotalNumberOfBytesIn_ECGHRQueue_SPORT > sampleCount1)
                    {
                        try
                        {
                            m2m_uartTransClassInst.ECG_HR_SPORTQueue.TryDequeue(out irdata);
                            datapackets.ECG_HR_DATA_SPORT = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }
                    if (TotalNumberOfBytesIn_ECG_Info > sampleCount2)
                    {
                        try
                        {
                            m2m_uartTransClassInst.ECG_Info_Queue.TryDequeue(out irdata);
                            datapackets.ECG_INFO = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// PPG_ADPD_DATA is set to -1 so the consumer can see when no optical value was read this
        /// call.
        /// </summary>
        public bool ReadDriverDataqueue_PPG(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = -1;
            int sampleCountA = m2m_uartTransClassInst.samplesize_A;
            int sampleCountB = m2m_uartTransClassInst.samplesize_B;
            datapackets.PPG_ADPD_DATA = irdata;
            irdata = 0;
            try
            {
                DataPacketClass.PPGADPDData ppgAdpd;
                DataPacketClass.PPGADXLData ppgAdxl;

                int i;
                // Per call the reader takes one optical value, three motion values and sixteen
                // debug values. Each is read independently once its queue holds that many.
                int sampleCount = 1;
                int sampleCount1 = 3;
                int sampleCount2 = 16;

                if ((m2m_uartTransClassInst.PPG_AdpdQueue != null) && (m2m_uartTransClassInst.PPG_AdxlQueue != null) && (m2m_uartTransClassInst.PPG_HRQueue != null))
                {
                    TotalNumberOfBytesIn_PPG_ADPDQueue = m2m_uartTransClassInst.PPG_AdpdQueue.Count;
                    TotalNumberOfBytesIn_PPG_ADXLQueue = m2m_uartTransClassInst.PPG_AdxlQueue.Count;
                    TotalNumberOfBytesIn_PPG_HRQueue = m2m_uartTransClassInst.PPG_HRQueue.Count;

                    if (TotalNumberOfBytesIn_PPG_ADPDQueue >= 1)
                    {
                        for (i = 0; i < sampleCount; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.PPG_AdpdQueue.TryDequeue(out ppgAdpd);
                                datapackets.PPG_ADPD_DATA = ppgAdpd.PPG_ADPD_DATA;
                                datapackets.ppgADPDTimestamp = ppgAdpd.ppgADPDTimestamp;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }
                    if (TotalNumberOfBytesIn_PPG_ADXLQueue >= 3)
                    {
                        for (i = 0; i < sampleCount1; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.PPG_AdxlQueue.TryDequeue(out ppgAdxl);
                                datapackets.PPG_ADXL_DATA[i] = ppgAdxl.PPG_ADXL_DATA;
                                // The packet keeps the timestamp of the last of the three motion
                                // values.
                                datapackets.ppgADXLTimestamp = ppgAdxl.ppgADXLTimestamp;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }
                    // Debug values are read in blocks of 16 so each packet's array is complete.
                    if (TotalNumberOfBytesIn_PPG_HRQueue >= sampleCount2)
                    {
                        for (i = 0; i < sampleCount2; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.PPG_HRQueue.TryDequeue(out irdata);
                                datapackets.PPG_DEBUG_DATA[i] = irdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }
                }

                // The HRV queue is checked on its own, outside the three-queue null test. Reading
                // it does not set status, so HRV data alone makes the call return false.
                if (m2m_uartTransClassInst.HRV_Queue_1 != null)
                {
                    TotalNumberOfBytesIn_HRV_Queue = m2m_uartTransClassInst.HRV_Queue_1.Count;
                    int sampleCount3 = 2;
                    if (TotalNumberOfBytesIn_HRV_Queue >= sampleCount3)
                    {
                        for (i = 0; i < sampleCount3; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.HRV_Queue_1.TryDequeue(out irdata);
                                datapackets.HRV_DATA[i] = irdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                    }
                    else
                    {
                        // A short HRV queue clears the array so stale values are not shown again.
                        System.Array.Clear(datapackets.HRV_DATA, 0, datapackets.HRV_DATA.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return status;
        }
        /// <summary>
        /// Combines the PPG reads with the ECG reads. The two halves are independent, so a packet
        /// can carry new PPG values, new ECG values, or both.
        /// </summary>
        public bool ReadDriverDataqueue_PPG_ECG(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = -1;
            int sampleCount = 1;
            int sampleCount1 = 1;
            int sampleCount2 = 1;
            // The PPG optical value is set to -1 and both heart rates to 0 before any read, so
            // those fields show whether a new value arrived.
            datapackets.PPG_ADPD_DATA = irdata;
            datapackets.ECG_HR_DATA = 0;
            datapackets.ECG_HR_DATA_SPORT = 0;
            try
            {
                DataPacketClass.PPGADPDData ppgAdpd;
                DataPacketClass.PPGADXLData ppgAdxl;

                int i;
                int sampleCount4 = 1;
                int sampleCount5 = 3;
                int sampleCount6 = 16;

                if ((m2m_uartTransClassInst.PPG_AdpdQueue != null) && (m2m_uartTransClassInst.PPG_AdxlQueue != null) && (m2m_uartTransClassInst.PPG_HRQueue != null))
                {
                    TotalNumberOfBytesIn_PPG_ADPDQueue = m2m_uartTransClassInst.PPG_AdpdQueue.Count;
                    TotalNumberOfBytesIn_PPG_ADXLQueue = m2m_uartTransClassInst.PPG_AdxlQueue.Count;
                    TotalNumberOfBytesIn_PPG_HRQueue = m2m_uartTransClassInst.PPG_HRQueue.Count;

                    // Here each PPG queue must hold more than its count: two optical values to
                    // read one, and four motion values to read three. The debug block still needs
                    // only 16.
                    if (TotalNumberOfBytesIn_PPG_ADPDQueue > sampleCount4)
                    {
                        for (i = 0; i < sampleCount4; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.PPG_AdpdQueue.TryDequeue(out ppgAdpd);
                                datapackets.PPG_ADPD_DATA = ppgAdpd.PPG_ADPD_DATA;
                                datapackets.ppgADPDTimestamp = ppgAdpd.ppgADPDTimestamp;
                                status = true;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                    }
                    if (TotalNumberOfBytesIn_PPG_ADXLQueue > sampleCount5)
                    {
                        for (i = 0; i < sampleCount5; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.PPG_AdxlQueue.TryDequeue(out ppgAdxl);
                                datapackets.PPG_ADXL_DATA[i] = ppgAdxl.PPG_ADXL_DATA;
                                datapackets.ppgADXLTimestamp = ppgAdxl.ppgADXLTimestamp;
                                status = true;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                    }
                    // The debug block does not set status, and neither do the heart-rate and info
                    // reads below.
                    if (TotalNumberOfBytesIn_PPG_HRQueue >= sampleCount6)
                    {
                        for (i = 0; i < sampleCount6; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.PPG_HRQueue.TryDequeue(out irdata);
                                datapackets.PPG_DEBUG_DATA[i] = irdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                    }
                }

                // The OR means one existing queue is enough to enter, yet all are dereferenced. A
                // null queue throws and ends the read with status as it stands.
                if ((m2m_uartTransClassInst.ECG_DataQueue != null) || (m2m_uartTransClassInst.ECG_HR_MONITORQueue != null) || (m2m_uartTransClassInst.ECG_DataQueue_SPORT != null) || (m2m_uartTransClassInst.ECG_HR_SPORTQueue != null))
                {
                    TotalNumberOfBytesIn_ECGDATAQueue = m2m_uartTransClassInst.ECG_DataQueue.Count;
                    TotalNumberOfBytesIn_ECGDATAQueue_SPORT = m2m_uartTransClassInst.ECG_DataQueue_SPORT.Count;
                    TotalNumberOfBytesIn_ECGHRQueue = m2m_uartTransClassInst.ECG_HR_MONITORQueue.Count;
                    TotalNumberOfBytesIn_ECGHRQueue_SPORT = m2m_uartTransClassInst.ECG_HR_SPORTQueue.Count;
                    TotalNumberOfBytesIn_ECG_Info = m2m_uartTransClassInst.ECG_Info_Queue.Count;

                    // ECG data needs two queued values to read one, so the newest value stays
                    // queued.
                    if (TotalNumberOfBytesIn_ECGDATAQueue > sampleCount)
                    {
                        try
                        {
                            irdata = -1;
                            m2m_uartTransClassInst.ECG_DataQueue.TryDequeue(out irdata);
                            datapackets.ECG_DATA = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }

                    if (TotalNumberOfBytesIn_ECGDATAQueue_SPORT > sampleCount)
                    {
                        try
                        {
                            irdata = -1;
                            m2m_uartTransClassInst.ECG_DataQueue_SPORT.TryDequeue(out irdata);
                            datapackets.ECG_DATA_SPORT = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }

                    if (TotalNumberOfBytesIn_ECGHRQueue > sampleCount1)
                    {
                        try
                        {
                            irdata = 0;
                            m2m_uartTransClassInst.ECG_HR_MONITORQueue.TryDequeue(out irdata);
                            datapackets.ECG_HR_DATA = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }

                    if (TotalNumberOfBytesIn_ECGHRQueue_SPORT > sampleCount1)
                    {
                        try
                        {
                            irdata = 0;
                            m2m_uartTransClassInst.ECG_HR_SPORTQueue.TryDequeue(out irdata);
                            datapackets.ECG_HR_DATA_SPORT = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }

                    if (TotalNumberOfBytesIn_ECG_Info > sampleCount2)
                    {
                        try
                        {
                            m2m_uartTransClassInst.ECG_Info_Queue.TryDequeue(out irdata);
                            datapackets.ECG_INFO = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// ECG_EDA reader: it reads EDA, temperature and ECG values from their own queues in one
        /// call, each part independently of the others.
        /// </summary>
        public bool ReadDriverDataqueue_ECG_EDA(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = 0;
            int sampleEDA = 2;
            int sampleTemp = 2;
            int sampleECGDataCount = 1;
            int sampleECGHRCount = 1;
            int sampleECGInfoCount = 1;
            try
            {
                // Six queues must exist before anything is read; if any one is null the whole view
                // is skipped.
                if (m2m_uartTransClassInst.EDA_Queue_1 != null && m2m_uartTransClassInst.ECG_DataQueue != null && m2m_uartTransClassInst.ECG_DataQueue_SPORT != null && m2m_uartTransClassInst.ECG_HR_SPORTQueue != null && m2m_uartTransClassInst.ECG_HR_MONITORQueue != null && m2m_uartTransClassInst.TEMP_DataQueue_1 != null)
                {
                    TotalNumberOfBytesIn_EDAQueue = m2m_uartTransClassInst.EDA_Queue_1.Count;
                    // Strict >: three EDA values must be queued to read two, and the same applies
                    // to temperature.
                    if (TotalNumberOfBytesIn_EDAQueue > sampleEDA)
                    {
                        for (int i = 0; i < sampleEDA; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.EDA_Queue_1.TryDequeue(out irdata);
                                datapackets.EDA_DATA[i] = irdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        // The EDA, temperature and ECG data reads set status. The heart-rate and
                        // info reads do not.
                        status = true;
                    }


                    TotalNumberOfBytesIn_TEMPQueue = m2m_uartTransClassInst.TEMP_DataQueue_1.Count;
                    if (TotalNumberOfBytesIn_TEMPQueue > sampleTemp)
                    {
                        for (int i = 0; i < sampleTemp; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.TEMP_DataQueue_1.TryDequeue(out irdata);
                                datapackets.TEMP_DATA[i] = irdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }

                    TotalNumberOfBytesIn_ECGDATAQueue = m2m_uartTransClassInst.ECG_DataQueue.Count;
                    TotalNumberOfBytesIn_ECGDATAQueue_SPORT = m2m_uartTransClassInst.ECG_DataQueue_SPORT.Count;
                    TotalNumberOfBytesIn_ECGHRQueue = m2m_uartTransClassInst.ECG_HR_MONITORQueue.Count;
                    TotalNumberOfBytesIn_ECGHRQueue_SPORT = m2m_uartTransClassInst.ECG_HR_SPORTQueue.Count;
                    TotalNumberOfBytesIn_ECG_Info = m2m_uartTransClassInst.ECG_Info_Queue.Count;

                    if (TotalNumberOfBytesIn_ECGDATAQueue > sampleECGDataCount)
                    {
                        try
                        {
                            irdata = -1;
                            m2m_uartTransClassInst.ECG_DataQueue.TryDequeue(out irdata);
                            datapackets.ECG_DATA = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }

                    if (TotalNumberOfBytesIn_ECGDATAQueue_SPORT > sampleECGDataCount)
                    {
                        try
                        {
                            irdata = -1;
                            m2m_uartTransClassInst.ECG_DataQueue_SPORT.TryDequeue(out irdata);
                            datapackets.ECG_DATA_SPORT = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                        status = true;
                    }

                    if (TotalNumberOfBytesIn_ECGHRQueue > sampleECGHRCount)
                    {
                        try
                        {
                            m2m_uartTransClassInst.ECG_HR_MONITORQueue.TryDequeue(out irdata);
                            datapackets.ECG_HR_DATA = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }

                    }

                    if (TotalNumberOfBytesIn_ECGHRQueue_SPORT > sampleECGHRCount)
                    {
                        try
                        {
                            m2m_uartTransClassInst.ECG_HR_SPORTQueue.TryDequeue(out irdata);
                            datapackets.ECG_HR_DATA_SPORT = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }

                    if (TotalNumberOfBytesIn_ECG_Info > sampleECGInfoCount)
                    {
                        try
                        {
                            m2m_uartTransClassInst.ECG_Info_Queue.TryDequeue(out irdata);
                            datapackets.ECG_INFO = irdata;
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Temperature reader: it needs three values queued to read two into TEMP_DATA 0 and 1, and
        /// it reads only TEMP_DataQueue_1.
        /// </summary>
        public bool ReadDriverDataqueue_Temperature(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = 0;
            int sampleCount = 2;
            try
            {
                if (m2m_uartTransClassInst.TEMP_DataQueue_1 != null)
                {
                    TotalNumberOfBytesIn_TEMPQueue = m2m_uartTransClassInst.TEMP_DataQueue_1.Count;
                    if (TotalNumberOfBytesIn_TEMPQueue > sampleCount)
                    {
                        for (int i = 0; i < sampleCount; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.TEMP_DataQueue_1.TryDequeue(out irdata);
                                datapackets.TEMP_DATA[i] = irdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Gesture reader: it takes from the same ADPD slot A and B queues as the ADPD and angle
        /// readers but fills GESTURE_DATA_A and _B, which are preset to -1 over the A array's
        /// length.
        /// </summary>
        public bool ReadDriverDataqueue_GESTURE(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = -1;
            DataPacketClass.ADPDDataSlotA adpdA;
            DataPacketClass.ADPDDataSlotB adpdB;
            int i;
            int sampleCountA = m2m_uartTransClassInst.samplesize_A;
            int sampleCountB = m2m_uartTransClassInst.samplesize_B;
            for (i = 0; i < (datapackets.GESTURE_DATA_A.Length); i++)
            {
                datapackets.GESTURE_DATA_A[i] = irdata;
                datapackets.GESTURE_DATA_B[i] = irdata;
            }
            try
            {
                if ((m2m_uartTransClassInst.ADPD_QueueSlotA != null) && (m2m_uartTransClassInst.ADPD_QueueSlotB != null))
                {
                    TotalNumberOfBytesIn_ADPDQueueA = m2m_uartTransClassInst.ADPD_QueueSlotA.Count;
                    TotalNumberOfBytesIn_ADPDQueueB = m2m_uartTransClassInst.ADPD_QueueSlotB.Count;
                    // The B comparison string differs in form from the A one, so an off B mode may
                    // not be recognised here.
                    if (uarttransferclass.current_modeA != "GESTUREDrv_SLOTA_OFF" && uarttransferclass.current_modeB != "GESTURE Drv_SLOTB_OFF")
                    {
                        // With both slots counted as on, both queues must hold at least their
                        // count before either is read.
                        if ((TotalNumberOfBytesIn_ADPDQueueA >= sampleCountA) &&
                            (TotalNumberOfBytesIn_ADPDQueueB >= sampleCountB))
                        {
                            if (TotalNumberOfBytesIn_ADPDQueueA >= sampleCountA)
                            {
                                for (i = 0; i < sampleCountA; i++)
                                {
                                    try
                                    {
                                        m2m_uartTransClassInst.ADPD_QueueSlotA.TryDequeue(out adpdA);
                                        datapackets.GESTURE_DATA_A[i] = adpdA.ADPD_DATA_A;
                                        datapackets.slotATimestamp = adpdA.slotATimestamp;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                                status = true;
                            }
                            if (TotalNumberOfBytesIn_ADPDQueueB >= sampleCountB)
                            {
                                for (i = 0; i < sampleCountB; i++)
                                {
                                    try
                                    {
                                        m2m_uartTransClassInst.ADPD_QueueSlotB.TryDequeue(out adpdB);
                                        datapackets.GESTURE_DATA_B[i] = adpdB.ADPD_DATA_B;
                                        datapackets.slotBTimestamp = adpdB.slotBTimestamp;
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                    }
                                }
                                status = true;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise each slot's queue is read on its own once it holds its count.
                        if (TotalNumberOfBytesIn_ADPDQueueA >= sampleCountA)
                        {
                            for (i = 0; i < sampleCountA; i++)
                            {
                                try
                                {
                                    m2m_uartTransClassInst.ADPD_QueueSlotA.TryDequeue(out adpdA);
                                    datapackets.GESTURE_DATA_A[i] = adpdA.ADPD_DATA_A;
                                    datapackets.slotATimestamp = adpdA.slotATimestamp;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                }
                            }
                            status = true;
                        }
                        if (TotalNumberOfBytesIn_ADPDQueueB >= sampleCountB)
                        {
                            for (i = 0; i < sampleCountB; i++)
                            {
                                try
                                {
                                    m2m_uartTransClassInst.ADPD_QueueSlotB.TryDequeue(out adpdB);
                                    datapackets.GESTURE_DATA_B[i] = adpdB.ADPD_DATA_B;
                                    datapackets.slotBTimestamp = adpdB.slotBTimestamp;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                                }
                            }
                            status = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// BCM reader: it takes at most one packet per call from BCMData_Queue.
        /// </summary>
        public bool ReadDriverDataqueue_BCM(ref DataPacketClass datapackets)
        {
            bool status = false;
            double irdata = -1;
            try
            {
                DataPacketClass.BCMData bcmdata;
                int i;
                int sampleCount = 1;

                // Real and imaginary are set to -1 first. When a value is read the whole struct is
                // replaced, so both parts come from the queue.
                datapackets.m_BCM_DATA.real = -1;
                datapackets.m_BCM_DATA.imaginary = -1;

                if (m2m_uartTransClassInst.BCM_Queue != null)
                {
                    // BCM_Queue is null-checked but BCMData_Queue is the one read.
                    TotalNumberOfBytesIn_BCMDataQueue = m2m_uartTransClassInst.BCMData_Queue.Count;
                    // One queued value is enough, and each call reads at most one.
                    if (TotalNumberOfBytesIn_BCMDataQueue >= sampleCount)
                    {
                        for (i = 0; i < sampleCount; i++)
                        {
                            try
                            {
                                m2m_uartTransClassInst.BCMData_Queue.TryDequeue(out bcmdata);
                                datapackets.m_BCM_DATA = bcmdata;
                            }
                            catch (Exception ex)
                            {
                                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                            }
                        }
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /****Calibration API****/

        public bool Channel_calib(int timeSlot, int Expected_Val)
        {
            // X1, X2, Y1 and Y2 hold the four offset register values being written. The Calc names
            // keep the previous values for the range fallback on the single-step path.
            int X1, X2, Y1, Y2, CalcX1, CalcX2, CalcY1, CalcY2 = 0;
            int nChannel = 0, ccCalOffset = 0, iDCVal = 1;
            // A Tolerance of 10 means plus or minus 10 percent around Expected_Val.
            ushort Upper_Limit, Lower_Limit, Tolerance = 10;
            // TestForDataSDCalc uses this rate to turn its sample-count timeout into milliseconds.
            double EffectiveSamplingRate = 100;
            ushort Calculated_Val_X1 = 0, Calculated_Val_X2 = 0, Calculated_Val_Y1 = 0, Calculated_Val_Y2 = 0;
            bool x1_status = false; bool x2_status = false; bool y1_status = false; bool y2_status = false;
            bool status = true;
            string offsetreg_A_X1 = null; string offsetreg_A_X2 = null; string offsetreg_A_Y1 = null; string offsetreg_A_Y2 = null;
            // Example: an Expected_Val of 256 gives 25.6, truncated to 25, so the limits are 281
            // and 231.
            Upper_Limit = (ushort)(Expected_Val + (ushort)((float)Expected_Val * (Tolerance / 100.0)));
            Lower_Limit = (ushort)(Expected_Val - (ushort)((float)Expected_Val * (Tolerance / 100.0)));

            // iDCVal is still 1 here, so the start offset is always 8192 - 4096 = 4096 whatever
            // pulse count is read below.
            ccCalOffset = 8192 - 4096 / iDCVal;
            int dispCounter = 0;
            // timeSlot 1 reads slot A fields and names the four slot A offset registers, and 2
            // does the same for slot B. Any other value matches no case in either switch, so no
            // slot is started and the register names stay null.
            switch (timeSlot)
            {
                case 1:
                    nChannel = m_rc.I2CGetRegisterValue("AFE_CTRL2", false);
                    // Bits 1 and 2 of AFE_CTRL2 are read as the per-slot mode selector that
                    // chooses between the two calibration paths below.
                    nChannel = m_bvc.getBitValues(nChannel, 1, 1);
                    // iDCVal is the count read from the slot's PULSE_PERIOD field. It divides each
                    // reading on the iterative path, and a count of 0 makes that division throw,
                    // which the catch turns into false.
                    iDCVal = m_rc.I2CGetRegisterFieldValue("PULSE_PERIOD_A", "SLOTA_LED_NUMBER", false); offsetreg_A_X1 = "CH1_OFFSET_A"; offsetreg_A_X2 = "CH2_OFFSET_A"; offsetreg_A_Y1 = "CH3_OFFSET_A"; offsetreg_A_Y2 = "CH4_OFFSET_A"; break;
                case 2:
                    nChannel = m_rc.I2CGetRegisterValue("AFE_CTRL2", false);
                    nChannel = m_bvc.getBitValues(nChannel, 2, 2);
                    iDCVal = m_rc.I2CGetRegisterFieldValue("PULSE_PERIOD_B", "SLOTB_NUMPULSES", false); offsetreg_A_X1 = "CH1_OFFSET_B"; offsetreg_A_X2 = "CH2_OFFSET_B"; offsetreg_A_Y1 = "CH3_OFFSET_B"; offsetreg_A_Y2 = "CH4_OFFSET_B"; break;
            }
            // Starting the slot reconfigures the slot modes and recreates the queues. If the start
            // fails, the method returns false at once, before any register write and without the
            // set_slot restore at the end.
            switch (timeSlot)
            {
                case 1:

                    status = Setslot_start(timeSlot); break;
                case 2:

                    status = Setslot_start(timeSlot); break;
            }
            if (status == false)
            {
                return status;
            }
            try
            {
                X1 = 0; X2 = 0; Y1 = 0; Y2 = 0;
                // A non-zero mode bit picks the iterative path with up to four corrections, and
                // zero picks the single-step path.
                if (nChannel != 0)
                {
                    ushort Loop_var = 4;
                    Upper_Limit = (ushort)(Expected_Val + (ushort)((float)Expected_Val * (Tolerance / 100.0)));
                    Lower_Limit = (ushort)(Expected_Val - (ushort)((float)Expected_Val * (Tolerance / 100.0)));
                    status = false;
                    Console.WriteLine("pulse number is" + iDCVal);
                    // The same start value goes to all four offset registers, and X1 to Y2 track
                    // it as the base of the first correction.
                    m_rc.I2CSetRegisterValue(offsetreg_A_X1, ccCalOffset); m_rc.I2CSetRegisterValue(offsetreg_A_X2, ccCalOffset); m_rc.I2CSetRegisterValue(offsetreg_A_Y1, ccCalOffset); m_rc.I2CSetRegisterValue(offsetreg_A_Y2, ccCalOffset);
                    X1 = ccCalOffset; X2 = ccCalOffset; Y1 = ccCalOffset; Y2 = ccCalOffset;
                    // At most 4 adjust-and-measure rounds, each needing two full averaging passes.
                    while (!status && Loop_var-- > 0)
                    {
                        // The first average measures with the current offsets and feeds the
                        // correction. A failed average ends the method with false, skipping the
                        // stop and the set_slot restore.
                        status = AFE_AllChannels_Average(timeSlot, EffectiveSamplingRate, ref Calculated_Val_X1, ref Calculated_Val_X2,
                             ref Calculated_Val_Y1, ref Calculated_Val_Y2); if (status == false) return false;
                        // Each step moves the offset by the per-pulse error, Expected/pulses vs
                        // measured/pulses. For example, 4 pulses, measured 400 and expected 256
                        // raise the offset by 100 - 64 = 36.
                        X1 = (ushort)((Calculated_Val_X1 / (ushort)iDCVal) + X1 - (Expected_Val / (ushort)iDCVal));
                        // Integer division truncates: 401 / 4 gives 100, so an error smaller than
                        // the pulse count can produce no change.
                        X2 = (ushort)((Calculated_Val_X2 / (ushort)iDCVal) + X2 - (Expected_Val / (ushort)iDCVal));
                        Y1 = (ushort)((Calculated_Val_Y1 / (ushort)iDCVal) + Y1 - (Expected_Val / (ushort)iDCVal));
                        Y2 = (ushort)((Calculated_Val_Y2 / (ushort)iDCVal) + Y2 - (Expected_Val / (ushort)iDCVal));
                        m_rc.I2CSetRegisterValue(offsetreg_A_X1, X1);
                        m_rc.I2CSetRegisterValue(offsetreg_A_X2, X2);
                        m_rc.I2CSetRegisterValue(offsetreg_A_Y1, Y1);
                        m_rc.I2CSetRegisterValue(offsetreg_A_Y2, Y2);
                        // The second average measures the corrected offsets, and only these values
                        // are tested against the limits.
                        status = AFE_AllChannels_Average(timeSlot, EffectiveSamplingRate, ref Calculated_Val_X1, ref Calculated_Val_X2,
                             ref Calculated_Val_Y1, ref Calculated_Val_Y2);
                        if (status == false) return false;
                        // All four channels must lie within the limits in the same round to end
                        // the loop. After four rounds without that, status stays false.
                        if (Calculated_Val_X1 <= Upper_Limit && Calculated_Val_X1 >= Lower_Limit && Calculated_Val_X2 <= Upper_Limit && Calculated_Val_X2 >= Lower_Limit
                            && Calculated_Val_Y1 <= Upper_Limit && Calculated_Val_Y1 >= Lower_Limit
                            && Calculated_Val_Y2 <= Upper_Limit && Calculated_Val_Y2 >= Lower_Limit)
                        {
                            status = true;
                        }
                        else
                        {
                            status = false;
                        }
                    }
                    // Streaming is stopped on both paths so the next calibration or view starts
                    // from a stopped device.
                    StopRawData();
                }
                else
                {
                    // do/while(false) runs once, so this path makes a single correction step with
                    // no check afterwards.
                    do
                    {
                        // On this path X1 to Y2 are still 0 from the reset above, so the first
                        // write sets all four offsets to 0 before measuring.
                        m_rc.I2CSetRegisterValue(offsetreg_A_X1, X1);
                        m_rc.I2CSetRegisterValue(offsetreg_A_X2, X2);
                        m_rc.I2CSetRegisterValue(offsetreg_A_Y1, Y1);
                        m_rc.I2CSetRegisterValue(offsetreg_A_Y2, Y2);
                        status = AFE_AllChannels_Average(timeSlot, EffectiveSamplingRate, ref Calculated_Val_X1, ref Calculated_Val_X2, ref Calculated_Val_Y1, ref Calculated_Val_Y2);
                        if (status == false) return false;
                        // Each channel is judged on its own, and only out-of-range channels get a
                        // new offset below.
                        if (Calculated_Val_X1 <= Upper_Limit && Calculated_Val_X1 >= Lower_Limit)
                        { x1_status = true; dispCounter = dispCounter + 25; }
                        if (Calculated_Val_X2 <= Upper_Limit && Calculated_Val_X2 >= Lower_Limit)
                        { x2_status = true; dispCounter = dispCounter + 25; }
                        if (Calculated_Val_Y1 <= Upper_Limit && Calculated_Val_Y1 >= Lower_Limit)
                        { y1_status = true; dispCounter = dispCounter + 25; }
                        if (Calculated_Val_Y2 <= Upper_Limit && Calculated_Val_Y2 >= Lower_Limit)
                        { y2_status = true; dispCounter = dispCounter + 25; }
                        if (!x1_status)
                        {
                            CalcX1 = X1;
                            // The difference is cast to ushort, so a reading below Expected wraps
                            // to a large value. The 16383 check then keeps the previous offset, so
                            // this path only raises offsets.
                            X1 = X1 + (ushort)(Calculated_Val_X1 - Expected_Val);
                            // Example: an offset of 0, a measurement of 300 and an expected value
                            // of 256 give a new offset of 44.
                            if (X1 > 16383)
                            { X1 = CalcX1; }
                        }
                        if (!x2_status)
                        {
                            CalcX2 = X2;
                            X2 = X2 + (ushort)(Calculated_Val_X2 - Expected_Val);
                            if (X2 > 16383)
                            { X2 = CalcX2; }
                        }
                        if (!y1_status)
                        {
                            CalcY1 = Y1;
                            Y1 = Y1 + (ushort)(Calculated_Val_Y1 - Expected_Val);
                            if (Y1 > 16383)
                            {
                                Y1 = CalcY1;
                            }
                        }
                        if (!y2_status)
                        {
                            CalcY2 = Y2;
                            Y2 = Y2 + (ushort)(Calculated_Val_Y2 - Expected_Val);
                            if (Y2 > 16383)
                            {
                                Y2 = CalcY2;
                            }
                        }
                        // The adjusted offsets are written back, and status stays true from the
                        // last average, whatever the per-channel results were.
                        m_rc.I2CSetRegisterValue(offsetreg_A_X1, X1);
                        m_rc.I2CSetRegisterValue(offsetreg_A_X2, X2);
                        m_rc.I2CSetRegisterValue(offsetreg_A_Y1, Y1);
                        m_rc.I2CSetRegisterValue(offsetreg_A_Y2, Y2);
                        // Each offset is logged as four hex digits.
                        Console.WriteLine("X1:{0} X2:{1} Y1:{2} Y2:{3}", X1.ToString("X4"), X2.ToString("X4"), Y1.ToString("X4"), Y2.ToString("X4"));
                    } while (false);
                    StopRawData();
                }
            }
            catch (Exception ex)
            {
                // An exception returns false directly, skipping the stop and the set_slot restore.
                ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "ADUX1022 Channel Calibration exception", true);
                Console.WriteLine(ex.Message);
                return false;
            }
            // This puts the slot settings back after calibration changed the slot modes through
            // Setslot_start.
            uarttransferclass.set_slot();
            return status;
        }
        /// <summary>
        /// Averages 50 four-channel readings from one slot. A reading more than 200 counts from the
        /// last kept one drops that last reading and retries. After more than 200 retries, or when
        /// no data arrives, it gives up and returns false.
        /// </summary>
        private bool AFE_AllChannels_Average(int timeSlot, double EffectiveSamplingRate, ref ushort Calculated_Val_X1, ref ushort Calculated_Val_X2, ref ushort Calculated_Val_Y1, ref ushort Calculated_Val_Y2)
        {
            // 50 kept readings make one average. mSamplingInterval is passed on as each reading's
            // timeout in sample periods.
            int avgNum = 50; int i = 0;
            double[] debugDataArray;
            int mSamplingInterval = 500;
            List<double> XChannel1Val = new List<double>();
            List<double> XChannel2Val = new List<double>();
            List<double> YChannel1Val = new List<double>();
            List<double> YChannel2Val = new List<double>();
            bool status = true;
            // tries counts only rejected readings, so up to 200 rejections are allowed on top of
            // the 50 kept readings.
            i = 0; int tries = 0;
            while (i < avgNum)
            {
                // The try limit is tested before reading, so once it is passed no further reading
                // is taken. A reading that times out also ends the average with false.
                if (tries > 4 * avgNum || TestForDataSDCalc(timeSlot, EffectiveSamplingRate, mSamplingInterval, out debugDataArray) == 0)
                {
                    status = false;
                    break;
                }
                // The entries are the four channel values of one 4-channel read.
                double t1 = debugDataArray[0];
                double t2 = debugDataArray[1];
                double t3 = debugDataArray[2];
                double t4 = debugDataArray[3];
                // The jump check starts only once two readings are kept. A removed reading is
                // replaced on the next pass, so isolated spikes and the readings just before them
                // are dropped.
                if (XChannel1Val.Count > 1 && ((Math.Abs(XChannel1Val[i - 1] - t1) > 200) || (Math.Abs(XChannel2Val[i - 1] - t2) > 200) || (Math.Abs(YChannel1Val[i - 1] - t3) > 200)
                    || (Math.Abs(YChannel2Val[i - 1] - t4) > 200)))
                {
                    // i equals the list length, so i - 1 is the last kept reading. Example: last
                    // kept 1000, new 1250, difference 250 > 200, so 1000 is removed, 1250 is not
                    // added, and i goes from 5 to 4.
                    XChannel1Val.RemoveAt(i - 1);
                    XChannel2Val.RemoveAt(i - 1);
                    YChannel1Val.RemoveAt(i - 1);
                    YChannel2Val.RemoveAt(i - 1);
                    i--;
                    tries++;
                    continue;
                }
                XChannel1Val.Add((double)t1);
                XChannel2Val.Add((double)t2);
                YChannel1Val.Add((double)t3);
                YChannel2Val.Add((double)t4);
                i++;
            }
            if (!status) { return false; }
            Console.WriteLine("listcount = \t" + XChannel1Val.Count + "     " + XChannel2Val.Count + "     " + YChannel1Val.Count + "     " + YChannel2Val.Count);
            // The averages are truncated to ushort, so fractions are dropped.
            Calculated_Val_X1 = (ushort)XChannel1Val.Average(); Calculated_Val_X2 = (ushort)XChannel2Val.Average(); Calculated_Val_Y1 = (ushort)YChannel1Val.Average();
            Calculated_Val_Y2 = (ushort)YChannel2Val.Average();
            Console.WriteLine("Calculated_Val_X1: {0} Calculated_Val_X2: {1} Calculated_Val_Y1: {2} Calculated_Val_Y2: {3}", Calculated_Val_X1, Calculated_Val_X2, Calculated_Val_Y1, Calculated_Val_Y2);
            return status;
        }
        /// <summary>
        /// This puts the chosen slot into 4-channel 16-bit mode with the other slot off, then
        /// starts streaming, which also recreates every data queue.
        /// </summary>
        private bool Setslot_start(int timeslot)
        {
            bool status = false;
            // Slot 1 puts A in 4-channel 16-bit mode and turns B off, and slot 2 does the reverse.
            // Any other value changes no mode but still starts streaming.
            switch (timeslot)
            {
                case 1:
                    uarttransferclass.SetSelected_SlotMode("ADPDDrv_4CH_16", "ADPDDrv_SLOT_OFF"); break;
                case 2:
                    uarttransferclass.SetSelected_SlotMode("ADPDDrv_SLOT_OFF", "ADPDDrv_4CH_16"); break;
            }
            // Start_RawData sends the start only for the Chip_Id chip version and returns true
            // otherwise.
            status = this.Start_RawData();

            if (status == false)
            { return false; }
            return true;
        }

        /// <summary>
        /// Takes one four-channel reading from the chosen slot by polling the ADPD reader until it
        /// returns data or the timeout passes. The return value is 1 for a reading and 0 for a
        /// timeout.
        /// </summary>
        private int TestForDataSDCalc(int timeSlot, double EffectiveSamplingRate, int SampleSensitivity, out double[] data)
        {
            // status starts true, so a timeSlot other than 1 or 2 leaves the loop on its first
            // pass with four zeros and a Result of 1.
            int Result = 1; bool status = true;
            // The timeout is SampleSensitivity sample periods. 500 at 100 Hz gives 500 × 10 = 5000
            // ms.
            uint ncalclocksampledelay = (uint)(SampleSensitivity * (1000 / EffectiveSamplingRate));
            // A new array is created on each call, so nothing carries over from the previous
            // reading.
            data = new double[4];
            Stopwatch sw = new Stopwatch();
            sw.Reset(); sw.Start();
            try
            {
                // This busy-polls the queue without sleeping until a packet is read or the timeout
                // passes, and returns 0 on timeout.
                while (true)
                {
                    switch (timeSlot)
                    {
                        case 1:
                            // Because of the reader's -1 fill, a failed read copies -1 values into
                            // data. A later pass overwrites them, or they stay as they are on
                            // timeout.
                            status = ReadDriverDataqueue_ADPD(ref dataPack);
                            // Only the first four entries are used, one per channel in 4-channel
                            // mode.
                            for (int b = 0; b < 4; b++) { data[b] = dataPack.ADPD_DATA_A[b]; } break;
                        case 2:
                            status = ReadDriverDataqueue_ADPD(ref dataPack);
                            for (int b = 0; b < 4; b++) { data[b] = dataPack.ADPD_DATA_B[b]; } break;
                    }

                    // Until the timeout the loop retries at once, and elapsed time is checked only
                    // after a failed read.
                    if (status != true)
                    {
                        if (sw.ElapsedMilliseconds >= ncalclocksampledelay)
                        {
                            Result = 0;
                            break;
                        }
                    }
                    else
                    {
                        // A short pause after each reading spaces out consecutive samples in the
                        // average.
                        Thread.Sleep(4);
                        break;
                    }
                }
                sw.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return Result;
        }
        /// <summary>
        /// Runs the clock calibration in the transfer class for the given clock code and records
        /// the outcome in calclock_status.
        /// </summary>
        public void clock_status(int clock)
        {
            try
            {
                bool status = false;
                string clock_used = "";
                status = uarttransferclass.Clock_calibration1(clock);
                if (status)
                {
                    // Success clears the fragment without showing a window.
                    calclock_status = "";
                }
                else
                {
                    // The fragment is set before the window is shown, so update_status sees the
                    // failure even if the window throws.
                    calclock_status = "Clock calibration Failed\t";
                    // The clock codes map 1 to 32 kHz, 2 to 1 MHz and 4 to 32 MHz. 5 and 6 stand
                    // for pairs. Other codes leave the name empty in the message.
                    if (clock == 1)
                    { clock_used = "32KHz"; }
                    if (clock == 2)
                    { clock_used = "1MHz"; }
                    if (clock == 4)
                    { clock_used = "32MHz"; }
                    if (clock == 5)
                    { clock_used = "32KHz and 32MHz"; }
                    if (clock == 6)
                    { clock_used = "32MHz and 1MHz"; }

                    clock_used = "Unable to complete " + clock_used + " clock Calibration";
                    // This blocks the caller for delay_time ms while the status window is shown.
                    calibrationStatus(clock_used, cal_status_title, delay_time);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Runs slot A's offset calibration with offsetA as the expected reading. The call blocks
        /// through the averaging and any status window.
        /// </summary>
        public void clockoffsetA_status()
        {
            try
            {
                bool status = false;
                status = Channel_calib(1, offsetA);
                if (status)
                {
                    caloffsetA_status = "";
                }
                else
                {
                    // The window is shown first, and the fragment is set after it closes,
                    // delay_time later.
                    calibrationStatus("Unable to complete Zero offsetA calibration", cal_status_title, delay_time);
                    caloffsetA_status = "zero offsetA Failure\t";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Runs slot B's offset calibration with offsetB and reports it the same way as slot A.
        /// </summary>
        public void clockoffsetB_status()
        {
            try
            {
                bool status = false;
                status = Channel_calib(2, offsetB);
                if (status)
                {
                    caloffsetB_status = "";
                }
                else
                {
                    calibrationStatus("Unable to complete Zero offsetB calibration", cal_status_title, delay_time);
                    caloffsetB_status = "Zero offsetB Failure\t";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Runs the zero DC offset calibration in the transfer class and returns the result as well
        /// as recording it. An exception gives false.
        /// </summary>
        public bool ZeroNosignaloffset_status()
        {
            bool status = false;
            try
            {
                status = uarttransferclass.zero_DCoffset();
                if (status)
                {
                    calNosignaloffset_status = "";
                }
                else
                {
                    calibrationStatus("Unable to complete Zero DC offset calibration", cal_status_title, delay_time);
                    calNosignaloffset_status = "Zero DC offset Failure\t";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Shows one summary window for the selected calibrations. With none of the seven flags
        /// set, nothing is shown.
        /// </summary>
        public void update_status()
        {
            try
            {
                if (is_32kclockchecked == true || is_1Mclockchecked == true || is_32Mclockchecked == true || is_ZerooffsetSlotAchecked == true || is_ZerooffsetSlotBchecked == true || is_Floatchecked == true || is_ZeroNosignaloffsetchecked == true)
                {
                    // The fragments are each empty on success, so an empty join means every
                    // selected calibration passed. is_Usercalchecked does not take part in this
                    // check.
                    cal_status = calclock_status + caloffsetA_status + caloffsetB_status + calfloat_status + calNosignaloffset_status;
                    // Example: a slot B failure alone gives the text "Calibrations Finished with"
                    // and a tab, followed by "Zero offsetB Failure" and a tab.
                    if (cal_status == "")
                    {
                        calibrationStatus("Calibrations completed \t", cal_status_title, delay_time);
                    }
                    else { calibrationStatus("Calibrations Finished with \t" + cal_status, cal_status_title, delay_time); }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// This shows a status window for timeDelay ms and then closes it. Thread.Sleep blocks the
        /// calling thread, so the window is not repainted if that thread is the UI thread.
        /// </summary>
        public void calibrationStatus(string status, string title, int timeDelay)
        {
            try
            {//Create Form and show it: let it do its work while we sleep (sort of)
                // The form is created on the calling thread and disposed by the using block after
                // Close.
                using (CalStatus test = new CalStatus() { Text = title })
                {
                    // BringToFront and TopMost are applied both before and after Show, so the
                    // window is put in front before it appears and again once it is visible.
                    test.BringToFront();
                    test.TopMost = true;
                    test.Show();
                    test.BringToFront();
                    test.TopMost = true;
                    test.statusupdate(status);
                    // The sleep holds the calling thread for timeDelay ms with the window open. A
                    // timeDelay of 0 closes it at once.
                    Thread.Sleep(timeDelay);
                    test.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Returns bit 2 of SYS_CTL, read with its second argument set to true.
        /// </summary>
        public int get_clock_SelectUpdate()
        {
            int clock_offset = 0;

            // The second argument is true here, unlike the calibration register reads, which pass
            // false.
            clock_offset = m_rc.I2CGetRegisterValue("SYS_CTL", true);
            // Bits 2 to 2 select a single bit, so the result is 0 or 1.
            clock_offset = m_bvc.getBitValues(clock_offset, 2, 2);

            return clock_offset;
        }
    }
}
