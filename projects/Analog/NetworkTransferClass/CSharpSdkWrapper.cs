/*
 * Wraps the native sensor SDK in gen4_sdk.dll for managed callers through P/Invoke, and the rest
 * of the program reaches it through the single shared object returned by Instance. Outgoing
 * traffic starts in native code, which calls Tx_cb; Tx_cb copies each packet into a byte array and
 * raises Callback so the transport can send it. Incoming bytes passed to dispatch_SdkPackets go
 * back into native code, which calls the private per-stream callbacks, and those re-raise the
 * matching public events. Each stream keeps one private delegate field that is both the function
 * pointer given to native code and the reference that keeps that delegate alive, and several
 * subscribe, set, start and stop paths share the same field. Most other public methods forward to
 * one native call and turn SDKStatus.SDK_OK into true and any other status into false.
 */
using Analog.Generic;
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using Newtonsoft.Json;


namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// All stream state lives in instance fields: events, native delegate fields and the
    /// transfer-class reference. m_instance is the shared object, but the class declares no
    /// constructor, so the default public one also lets other code build separate objects, each
    /// with its own events and delegate fields.
    /// </summary>
    public class CSharpSdkWrapper
    {
        /// <summary>
        /// Every public handler delegate takes its stream struct by value, so each subscriber gets
        /// its own copy of the sample that the private ref callback received from native code.
        /// </summary>
        public delegate void BatteryCallbackEventHandler(adp5360_bat_info batteryStream);

        public delegate void AD7156_CallbackEventHandler(ad7156_stream_cb_data ad7156Data);

        public delegate void PSM_CallbackEventHandler(psm_stream_cb_data psmData);

        public delegate void SQI_CallbackEventHandler(sqi_stream_cb_data sqiData);

        public delegate void FS_ls_CallbackEventHandler(fs_ls_data fslsData);
        public delegate void FS_Stream_CallbackEventHandler(fs_stream_cb_data fsStreamData);

        public delegate void PedometerCallbackEventHandler(pedometer_stream pedometerStream);

        public delegate void ADPD4xxx_CallbackEventHandler(adpd4000_stream_cb_data adpd4xxxData);
        public delegate void ADPD4xxx_Interrupt_CallbackEventHandler(adpd4000_interrupt_stream_cb_data adpd4xxxInterruptData);

        public delegate void SysAlertCallbackEventHandler(SYS_ALERT_MESSAGE sysAlert);

        /// <summary>
        /// Handler type for the Callback event; it receives one outgoing packet that Tx_cb has
        /// already copied out of native memory into a new array.
        /// </summary>
        public delegate void CallbackEventHandler(byte[] TXBytes);

        public delegate void PPGCallbackEventHandler(ppg_stream ppgStream);

        public delegate void SyncPPGCallbackEventHandler(syncppg_stream syncppgStream);

        public delegate void HRVCallbackEventHandler(hrv_stream hrvStream);

        public delegate void AGCCallbackEventHandler(agc_stream agcStream);

        public delegate void BIACallbackEventHandler(bia_stream biaStream);
        public delegate void BIA_ALGOCallbackEventHandler(bia_algo_stream biaStream);

        public delegate void ECGCallbackEventHandler(ecg_stream ecgStream);

        public delegate void EDACallbackEventHandler(eda_stream ecgStream);

        public delegate void ADXLCallbackEventHandler(adxl_stream adxlStream);

        public delegate void TemperatureCallbackEventHandler(temperature_stream temperatureStream);

        /// <summary>
        /// Only the summed ADPD stream has a handler type and a public event; the four-channel
        /// stream has a private callback but no public delegate.
        /// </summary>
        public delegate void ADPDCallbackEventHandler(adpd_stream_SUM adpdStream);

        /// <summary>
        /// Holds the transmit delegate handed to initializesdk. Native code keeps only a function
        /// pointer, so this field is what keeps the delegate reachable for the garbage collector
        /// for as long as the SDK may call it.
        /// </summary>
        private Tx_Callback mInstance;
        /// <summary>
        /// Keeps the system-alert delegate passed to initializesdk reachable, for the same reason
        /// as mInstance.
        /// </summary>
        private sys_alert_Cb sys_alert_callback;
        /// <summary>
        /// This field and the ones below each hold the one delegate object passed to native code
        /// for a stream. A null field means the next subscribe, set or start call on that stream
        /// creates a new delegate; the guarded methods also attach their handler only at that
        /// moment.
        /// </summary>
        private PPG_Stream_Cb ppg_callback;
        /// <summary>
        /// Shared by the PPG paths, which pass it as the second native callback, and by the
        /// SyncPPG-only paths, so clearing it in either group affects both.
        /// </summary>
        private SyncPPG_Stream_Cb syncppg_callback;
        private ecg_stream_cb ecg_callback;
        private eda_stream_cb eda_callback;
        /// <summary>
        /// The summed and four-channel ADPD delegates are created and passed to native code
        /// together by subscribeADPD and start_ADPD.
        /// </summary>
        private adpd_stream_sum adpdSUM_callback;
        private adpd_stream_4ch adpd4CH_callback;
        private adxl_stream_Cb adxl_callback;
        private temperature_stream_cb temperature_callback;
        /// <summary>
        /// Used by both the dynamic AGC and the static AGC methods, so both feed AGC_CallbackEvent
        /// and a reset in either path clears the delegate for the other.
        /// </summary>
        private agc_stream_cb agc_callback;
        private bia_stream_cb bia_callback;
        private bia_algo_stream_cb bia_algo_callback;
        private hrv_stream_cb hrv_callback;
        /// <summary>
        /// Shared by the dedicated battery subscribe and unsubscribe methods, the battery set and
        /// reset methods, subscribeBattery and start_Battery.
        /// </summary>
        private battery_stream_cb battery_callback;
        private pedometer_stream_cb pedometer_callback;
        /// <summary>
        /// One delegate serves every ADPD4XXX_SOURCE slot; the slot is only an argument to the
        /// native call, so every slot's samples arrive through the same event.
        /// </summary>
        private adpd4xxx_stream_cb adpd4xxx_callback;
        private adpd4xxx_interrupt_stream_cb adpd4xxx_interrupt_callback;
        /// <summary>
        /// Shared by file download and file resume, so both deliver pages to
        /// fs_stream_CallbackEvent.
        /// </summary>
        private fs_stream_cb fs_stream_callback;
        private fs_ls_stream_cb fs_ls_callback;
        private sqi_stream_cb sqi_callback;
        private psm_stream_cb psm_callback;
        private ad7156_stream_cb ad7156_callback;
        /// <summary>
        /// Read from M2M2UARTTransferClass.Instance when this object is built. sdk_start_stream and
        /// sdk_fs_subscribe set battery-low flags on it, and the UICR methods read and write their
        /// register data through it.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        #region native SDK imports
        /// <summary>
        /// Each import binds to the exported function named in EntryPoint. The library is loaded
        /// and the entry point resolved on the first call to that import, so a missing DLL or
        /// export shows up as DllNotFoundException or EntryPointNotFoundException at that call, not
        /// at startup.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_ad7156")]
        private static extern APP_COMMON_STATUS subscribe_ad7156([MarshalAs(UnmanagedType.FunctionPtr)] ad7156_stream_cb ad7156StreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "adp5360_loadAdp5360Cfg")]
        public static extern SDKStatus adp5360_loadAdp5360Cfg();

        /// <summary>
        /// The caller passes a struct by reference and the native side fills it; adp5360_bat_info
        /// must keep the same field order and types as the native struct.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "adp5360_get_battery_info")]
        private static extern void adp5360_get_battery_info(ref adp5360_bat_info pSysBatInfo);

        [DllImport("gen4_sdk.dll", EntryPoint = "adp5360_set_battery_threshold")]
        private static extern void adp5360_set_battery_threshold(byte nLowLvl, byte nCriticalLvl);

        /// <summary>
        /// Registers the raw BIA and the BIA algorithm callbacks in one call, which is why the BIA
        /// wrappers always create and pass both delegates.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "set_bia_callback")]
        private static extern void set_bia_callback([MarshalAs(UnmanagedType.FunctionPtr)] bia_stream_cb biaStreamCb, [MarshalAs(UnmanagedType.FunctionPtr)] bia_algo_stream_cb biaAlgoStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_sqi_callback")]
        private static extern SDKStatus set_sqi_callback([MarshalAs(UnmanagedType.FunctionPtr)] sqi_stream_cb sqi_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_temperature_callback")]
        private static extern void set_temperature_callback([MarshalAs(UnmanagedType.FunctionPtr)] temperature_stream_cb temperatureStreamCb);

        /// <summary>
        /// Takes the PPG and SyncPPG callbacks together; the SyncPPG delegate passed here is the
        /// same object used by the SyncPPG-only imports below.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "set_ppg_callback")]
        private static extern void set_ppg_callback([MarshalAs(UnmanagedType.FunctionPtr)] PPG_Stream_Cb ppgStreamCb, [MarshalAs(UnmanagedType.FunctionPtr)] SyncPPG_Stream_Cb syncppgStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_syncppg_callback")]
        private static extern void set_syncppg_callback([MarshalAs(UnmanagedType.FunctionPtr)] SyncPPG_Stream_Cb syncppgStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_hrv_callback")]
        private static extern void set_hrv_callback([MarshalAs(UnmanagedType.FunctionPtr)] hrv_stream_cb hrvStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_agc_callback")]
        private static extern void set_agc_callback([MarshalAs(UnmanagedType.FunctionPtr)] agc_stream_cb agcStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_staticagc_callback")]
        private static extern void set_staticagc_callback([MarshalAs(UnmanagedType.FunctionPtr)] agc_stream_cb agcStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_eda_callback")]
        private static extern void set_eda_callback([MarshalAs(UnmanagedType.FunctionPtr)] eda_stream_cb edaStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_ecg_callback")]
        private static extern void set_ecg_callback([MarshalAs(UnmanagedType.FunctionPtr)] ecg_stream_cb ecgStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_adxl_callback")]
        private static extern void set_adxl_callback([MarshalAs(UnmanagedType.FunctionPtr)] adxl_stream_Cb adxlStreamCb);

        /// <summary>
        /// The callback parameter has no MarshalAs attribute, but a delegate parameter is marshaled
        /// as a function pointer by default, so it reaches native code the same way as the
        /// attributed ones.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "set_adpd4xxx_callback")]
        private static extern void set_adpd4xxx_callback(ADPD4XXX_SOURCE src, adpd4xxx_stream_cb adpd4xxx_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_adpd4xxx_interrupt_callback")]
        private static extern void set_adpd4xxx_interrupt_callback(adpd4xxx_interrupt_stream_cb adpd4xxx_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_ad7156_callback")]
        private static extern void set_ad7156_callback([MarshalAs(UnmanagedType.FunctionPtr)] ad7156_stream_cb ad7156StreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "set_battery_callback")]
        private static extern void set_battery_callback([MarshalAs(UnmanagedType.FunctionPtr)] battery_stream_cb batteryStreamCb);

        /// <summary>
        /// Native-side reset for one sensor's callback registration, used by every sdk_reset_*
        /// method with the matching Sensors value.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "reset_callback")]
        private static extern void reset_callback(Sensors sensor);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_bia")]
        private static extern APP_COMMON_STATUS subscribe_bia([MarshalAs(UnmanagedType.FunctionPtr)] bia_stream_cb biaStreamCb, [MarshalAs(UnmanagedType.FunctionPtr)] bia_algo_stream_cb biaAlgoStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "bia_load_cfg")]
        public static extern SDKStatus bia_load_cfg();

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_load_cfg")]
        public static extern SDKStatus adpd4xxx_load_cfg();

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_set_slot")]
        private static extern SDKStatus adpd4xxx_set_slot(byte nSlotNum, byte nSlotEnableState, ushort nSlotFormat, byte nChannelNum);

        /// <summary>
        /// Fills the caller's get_slot_info for slot nSlotNum and reports the outcome as SDKStatus.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_get_slot")]
        private static extern SDKStatus adpd4xxx_get_slot(byte nSlotNum, ref get_slot_info pSlotInfo);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_set_slot_active")]
        private static extern SDKStatus adpd4xxx_set_slot_active(byte nSlotNum, byte nSlotActvState);

        /// <summary>
        /// Writes a slot number and an active state back through the two byte references.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_get_slot_active")]
        private static extern SDKStatus adpd4xxx_get_slot_active(byte nSlotNum, ref byte pSlotNum, ref byte pSlotActvState);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_calibrate_clock")]
        public static extern SDKStatus adpd4xxx_calibrate_clock(byte nClockCalibID);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_adpd4xxx")]
        private static extern APP_COMMON_STATUS subscribe_adpd4xxx(ADPD4XXX_SOURCE src, adpd4xxx_stream_cb adpd4xxx_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "unsubscribe_adpd4xxx")]
        private static extern void unsubscribe_adpd4xxx(ADPD4XXX_SOURCE src);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_adpd4xxx_interrupt")]
        private static extern void subscribe_adpd4xxx_interrupt(adpd4xxx_interrupt_stream_cb adpd4xxx_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "unsubscribe_adpd4xxx_interrupt")]
        private static extern void unsubscribe_adpd4xxx_interrupt();

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_getComMode")]
        public static extern byte adpd4xxx_getComMode();

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_setPause")]
        public static extern SDKStatus adpd4xxx_setPause(bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_set_adpd4k_fs")]
        public static extern SDKStatus adpd4xxx_set_adpd4k_fs(ushort odr);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_disable_adpd4k_slots")]
        public static extern SDKStatus adpd4xxx_disable_adpd4k_slots();

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_agc_ctrl")]
        public static extern SDKStatus adpd4xxx_agc_ctrl(ref AgcCtrl agcValue);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_set_agc_config")]
        public static extern SDKStatus adpd4xxx_set_agc_config(ushort psmid, byte agcFlag);

        [DllImport("gen4_sdk.dll", EntryPoint = "aadpd4xxx_get_agc_config")]
        public static extern byte aadpd4xxx_get_agc_config(ushort psmid);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_reset_dcfg")]
        public static extern SDKStatus adpd4xxx_reset_dcfg();

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_agc_info")]
        public static extern SDKStatus adpd4xxx_agc_info(byte led_ctrl, get_agcInfo agc_info);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_write_ecg4k_lcfg")]
        public static extern void adpd4xxx_write_ecg4k_lcfg(ref Registers pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_create_ecg4k_lcfg")]
        public static extern void adpd4xxx_create_ecg4k_lcfg(ref Registers pReg);

        /// <summary>
        /// Addresses here are 16-bit, while read_registers takes 32-bit addresses; each read import
        /// must get the array type its native signature expects.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_read_ecg4k_lcfg")]
        public static extern void adpd4xxx_read_ecg4k_lcfg(ushort[] pAddress, int nLength, ref Registers pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_setAgcStatus")]
        public static extern SDKStatus adpd4xxx_setAgcStatus(byte type, byte agcstatus);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_setUCHrEnable")]
        public static extern SDKStatus adpd4xxx_setUCHrEnable(byte control, ushort slotNum);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd4xxx_setSlotSaturationEnable")]
        public static extern SDKStatus adpd4xxx_setSlotSaturationEnable(ushort slotbitvalues);

        [DllImport("gen4_sdk.dll", EntryPoint = "unsubscribe_Staticagc")]
        public static extern void unsubscribe_Staticagc();

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_loadConfig")]
        private static extern SDKStatus adpd_loadConfig(SENSOR_ADPD_DEVICE_ID deviceid);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_clockCalibration")]
        private static extern SDKStatus adpd_clockCalibration();

        /// <summary>
        /// Returns four unsigned values through references; the caller's variables are overwritten
        /// by the native call.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_darkoffset")]
        private static extern void adpd_darkoffset(ref uint pValue1, ref uint pValue2, ref uint pValue3, ref uint pValue4);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_floatConfig")]
        private static extern void adpd_floatConfig(ref uint pValue1, ref uint pValue2, ref uint pValue3);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_getctrvalue")]
        private static extern SDKStatus adpd_getctrvalue(ref uint pValue1, ref uint pValue2, ref uint pValue3);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_get_testcommandA")]
        private static extern void adpd_get_testcommandA(ushort input, ref uint pValue1, ref uint pValue2, ref uint pValue3);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_get_testcommandB")]
        private static extern void adpd_get_testcommandB(ushort input, ref uint pValue1, ref uint pValue2, ref uint pValue3);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_get_testcommandC")]
        private static extern void adpd_get_testcommandC(ushort input, ref uint pValue1, ref uint pValue2, ref uint pValue3);

        [DllImport("gen4_sdk.dll", EntryPoint = "adpd_set_slot")]
        private static extern void adpd_set_slot(ADPD_SLOT_MODE_ENUM slot_a, ADPD_SLOT_MODE_ENUM slot_b);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_adxl")]
        private static extern APP_COMMON_STATUS subscribe_adxl([MarshalAs(UnmanagedType.FunctionPtr)] adxl_stream_Cb adxlStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "adxl_loadConfig")]
        public static extern SDKStatus adxl_loadConfig();

        /// <summary>
        /// out parameter: the marshaler builds the managed struct from the native one, including
        /// the fixed-size version and vendor strings.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "get_version")]
        private static extern void get_version(Sensors sensor, out common_app_version pVersion);

        [DllImport("gen4_sdk.dll", EntryPoint = "get_dcfg")]
        private static extern void get_dcfg(Sensors sensor, ref Registers pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "setTimeout")]
        private static extern void setTimeout(Sensors sensor, ushort time);

        [DllImport("gen4_sdk.dll", EntryPoint = "getTimeout")]
        private static extern ushort getTimeout(Sensors sensor);

        /// <summary>
        /// Reports two byte values for the sensor through references.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "stream_status")]
        private static extern void stream_status(Sensors sensor, ref byte nSubreq, ref byte nStartreq);

        [DllImport("gen4_sdk.dll", EntryPoint = "get_algo_vendor_version")]
        private static extern void get_algo_vendor_version(Sensors sensor, out common_app_version pVersion);

        [DllImport("gen4_sdk.dll", EntryPoint = "get_lcfg")]
        private static extern void get_lcfg(Sensors sensor, ref Registers pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "start_stream")]
        private static extern APP_COMMON_STATUS start_stream(Sensors sensor);

        [DllImport("gen4_sdk.dll", EntryPoint = "stop_stream")]
        private static extern void stop_stream(Sensors sensor);

        [DllImport("gen4_sdk.dll", EntryPoint = "unsubscribe_stream")]
        private static extern void unsubscribe_stream(Sensors sensor);

        /// <summary>
        /// pReg comes back through out, so the marshaler allocates its 230-element arrays; length
        /// tells how many entries the native side reports as filled.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "read_registers")]
        private static extern void read_registers(Sensors sensor, uint[] pAddress, int length, out Registers pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "write_register")]
        private static extern void write_register(Sensors sensor, ref Registers pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "write_lcfgreg")]
        private static extern void write_lcfgreg(Sensors sensor, ref Registers pReg);

        /// <summary>
        /// Same pattern as read_registers, with 16-bit addresses.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "read_lfcgreg")]
        private static extern void read_lfcgreg(Sensors sensor, ushort[] pAddress, int length, out Registers pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "setTimeoutforAllSensor")]
        private static extern void setTimeoutforAllSensor(ushort time);

        [DllImport("gen4_sdk.dll", EntryPoint = "resetTimeout")]
        private static extern void resetTimeout();

        /// <summary>
        /// Receives the transmit and alert function pointers; initialize_sdk is the only caller and
        /// keeps both delegates in fields.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "initializesdk")]
        private static extern void initializesdk([MarshalAs(UnmanagedType.FunctionPtr)] Tx_Callback fn, [MarshalAs(UnmanagedType.FunctionPtr)] sys_alert_Cb sys_fn);

        /// <summary>
        /// The byte array is passed as a pointer to its first element together with the explicit
        /// length, so native code reads exactly length bytes of the managed buffer during the call.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "dispatch_SDK")]
        private static extern void dispatch_SDK(byte[] pkt, int length);

        [DllImport("gen4_sdk.dll", EntryPoint = "setPlatform")]
        private static extern void setPlatform(SDK_PLATFORM platform);

        [DllImport("gen4_sdk.dll", EntryPoint = "enableLowTouch")]
        private static extern void enableLowTouch(bool status);

        /// <summary>
        /// The start and stop imports for each sensor return L2_COMMAND_STATUS, a different status
        /// type from the subscribe imports; every wrapper in this class discards that value.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "startPPG")]
        private static extern L2_COMMAND_STATUS startPPG(PPG_Stream_Cb ppg_cb, SyncPPG_Stream_Cb syncppg_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopPPG")]
        private static extern L2_COMMAND_STATUS stopPPG();

        [DllImport("gen4_sdk.dll", EntryPoint = "startADXL")]
        private static extern L2_COMMAND_STATUS startADXL(adxl_stream_Cb adxl_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopADXL")]
        private static extern L2_COMMAND_STATUS stopADXL();

        [DllImport("gen4_sdk.dll", EntryPoint = "startADPD")]
        private static extern L2_COMMAND_STATUS startADPD(adpd_stream_sum adpd_sum_cb, adpd_stream_4ch adpd_4ch_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopADPD")]
        private static extern L2_COMMAND_STATUS stopADPD();

        [DllImport("gen4_sdk.dll", EntryPoint = "startECG")]
        private static extern L2_COMMAND_STATUS startECG(ecg_stream_cb ecg_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopECG")]
        private static extern L2_COMMAND_STATUS stopECG();

        [DllImport("gen4_sdk.dll", EntryPoint = "startEDA")]
        private static extern L2_COMMAND_STATUS startEDA(eda_stream_cb eda_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopEDA")]
        private static extern L2_COMMAND_STATUS stopEDA();

        [DllImport("gen4_sdk.dll", EntryPoint = "startTEMPARATURE")]
        private static extern L2_COMMAND_STATUS startTEMPARATURE(temperature_stream_cb temp_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopTEMPARATURE")]
        private static extern L2_COMMAND_STATUS stopTEMPARATURE();

        [DllImport("gen4_sdk.dll", EntryPoint = "startBIA")]
        private static extern L2_COMMAND_STATUS startBIA(bia_stream_cb bia_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopBIA")]
        private static extern L2_COMMAND_STATUS stopBIA();

        [DllImport("gen4_sdk.dll", EntryPoint = "startHRV")]
        private static extern L2_COMMAND_STATUS startHRV(hrv_stream_cb hrv_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopHRV")]
        private static extern L2_COMMAND_STATUS stopHRV();

        [DllImport("gen4_sdk.dll", EntryPoint = "startPEDOMETER")]
        private static extern L2_COMMAND_STATUS startPEDOMETER(pedometer_stream_cb ped_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopPEDOMETER")]
        private static extern L2_COMMAND_STATUS stopPEDOMETER();

        [DllImport("gen4_sdk.dll", EntryPoint = "startBATTERY")]
        private static extern L2_COMMAND_STATUS startBATTERY(battery_stream_cb battery_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "stopBATTERY")]
        private static extern L2_COMMAND_STATUS stopBATTERY();

        /// <summary>
        /// The startLog and stopLog imports take no callback, so these paths deliver no samples
        /// through this class; none of the methods here calls them.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "startLogADXL")]
        private static extern L2_COMMAND_STATUS startLogADXL();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogADXL")]
        private static extern L2_COMMAND_STATUS stopLogADXL();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogADPD")]
        private static extern L2_COMMAND_STATUS startLogADPD();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogADPD")]
        private static extern L2_COMMAND_STATUS stopLogADPD();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogPPG")]
        private static extern L2_COMMAND_STATUS startLogPPG();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogPPG")]
        private static extern L2_COMMAND_STATUS stopLogPPG();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogECG")]
        private static extern L2_COMMAND_STATUS startLogECG();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogECG")]
        private static extern L2_COMMAND_STATUS stopLogECG();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogTEMPERATURE")]
        private static extern L2_COMMAND_STATUS startLogTEMPERATURE();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogTEMPERATURE")]
        private static extern L2_COMMAND_STATUS stopLogTEMPERATURE();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogEDA")]
        private static extern L2_COMMAND_STATUS startLogEDA();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogEDA")]
        private static extern L2_COMMAND_STATUS stopLogEDA();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogPEDOMETER")]
        private static extern L2_COMMAND_STATUS startLogPEDOMETER();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogPEDOMETER")]
        private static extern L2_COMMAND_STATUS stopLogPEDOMETER();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogBIA")]
        private static extern L2_COMMAND_STATUS startLogBIA();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogBIA")]
        private static extern L2_COMMAND_STATUS stopLogBIA();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogHRV")]
        private static extern L2_COMMAND_STATUS startLogHRV();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogHRV")]
        private static extern L2_COMMAND_STATUS stopLogHRV();

        [DllImport("gen4_sdk.dll", EntryPoint = "startLogBATTERY")]
        private static extern L2_COMMAND_STATUS startLogBATTERY();

        [DllImport("gen4_sdk.dll", EntryPoint = "stopLogBATTERY")]
        private static extern L2_COMMAND_STATUS stopLogBATTERY();

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_ped")]
        private static extern APP_COMMON_STATUS subscribe_ped([MarshalAs(UnmanagedType.FunctionPtr)] pedometer_stream_cb pedometerStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_battery")]
        private static extern APP_COMMON_STATUS subscribe_battery([MarshalAs(UnmanagedType.FunctionPtr)] battery_stream_cb batteryStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_adpd")]
        private static extern void subscribe_adpd([MarshalAs(UnmanagedType.FunctionPtr)] adpd_stream_sum adpdSUM_StreamCb, [MarshalAs(UnmanagedType.FunctionPtr)] adpd_stream_4ch adpd4CH_StreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "unsubscribe_battery")]
        private static extern void unsubscribe_battery();

        [DllImport("gen4_sdk.dll", EntryPoint = "dcb_deleteConfig")]
        private static extern SDKStatus dcb_deleteConfig(Sensors sensor);

        [DllImport("gen4_sdk.dll", EntryPoint = "dcb_deleteAppConfig")]
        private static extern SDKStatus dcb_deleteAppConfig(Sensors sensor, DCB_DATA_FLAG dcbState);

        [DllImport("gen4_sdk.dll", EntryPoint = "dcb_setLCFG")]
        private static extern SDKStatus dcb_setLCFG(Sensors sensor);

        [DllImport("gen4_sdk.dll", EntryPoint = "dcb_writeReg")]
        private static extern SDKStatus dcb_writeReg(Sensors sensor, ref DCBRegisters pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "dcb_readReg")]
        private static extern void dcb_readReg(Sensors sensor, ref DCBRegisters pReg);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_ecg")]
        private static extern APP_COMMON_STATUS subscribe_ecg([MarshalAs(UnmanagedType.FunctionPtr)] ecg_stream_cb ecgStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_dynamicScaling")]
        public static extern SDKStatus eda_dynamicScaling(bool isEnable, ushort minScale, ushort maxScale, ushort lprtiasel);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_set_dft_num")]
        public static extern SDKStatus eda_set_dft_num(byte dftnum);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_load_cfg")]
        public static extern SDKStatus eda_load_cfg();

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_eda")]
        private static extern APP_COMMON_STATUS subscribe_eda([MarshalAs(UnmanagedType.FunctionPtr)] eda_stream_cb edaStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_reset_baseline_impedance")]
        public static extern SDKStatus eda_reset_baseline_impedance();

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_set_baseline_impedance")]
        public static extern SDKStatus eda_set_baseline_impedance(ref set_baseline_imp imp_value);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_get_baseline_impedance")]
        public static extern SDKStatus eda_get_baseline_impedance(ref get_baseline_imp imp_value);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_get_rtia_cal_table")]
        public static extern void eda_get_rtia_cal_table(ref RtiaTable rtiaTable);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_calibrateRTIA_table")]
        public static extern SDKStatus eda_calibrateRTIA_table(ref RtiaTable rtiaTable);

        [DllImport("gen4_sdk.dll", EntryPoint = "eda_deleteRTIA_table")]
        public static extern SDKStatus eda_deleteRTIA_table();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_format")]
        public static extern SDKStatus fsapp_format();

        /// <summary>
        /// The free-memory output is 16 bits wide while total and used are 32 bits.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_volume_info")]
        public static extern void fsapp_volume_info(ref uint total_Memory, ref uint used_Memory, ref ushort free_Memory);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_get_file_count")]
        public static extern void fsapp_get_file_count(ref ushort maxFileCount);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_find_config_file")]
        public static extern SDKStatus fsapp_find_config_file();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_delete_config_file")]
        public static extern byte fsapp_delete_config_file();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_config_log")]
        public static extern byte fsapp_config_log(bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_mount")]
        public static extern byte fsapp_mount();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_refhr")]
        public static extern void fsapp_refhr(ushort refhr, sys_date_time time_info);

        /// <summary>
        /// Sends one buffer of the config file; isEOF marks the last buffer of the sequence.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_config_write")]
        public static extern void fsapp_config_write(byte[] buffer, short nLength, bool isEOF);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_status")]
        public static extern byte fsapp_status();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_ls")]
        private static extern void fsapp_ls(fs_ls_stream_cb cb);

        /// <summary>
        /// The file name is marshaled with the default DllImport character set, which is ANSI, so
        /// characters outside the current code page are changed on the way out.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_get")]
        private static extern void fsapp_get(string filename, fs_stream_cb cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_resume")]
        private static extern void fsapp_resume(fs_stream_cb cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_resume_debug_info")]
        private static extern void fsapp_resume_debug_info(ref resume_debugInfo resumeInfo);

        /// <summary>
        /// Fills the caller's fs_stream_cb_data for one chunk of one page of the named file.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_get_stream_chunk")]
        private static extern void fsapp_get_stream_chunk(byte type, byte roll_over, ushort chunk_num, ushort pageNum, string filename, ref fs_stream_cb_data cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_keyvaluepair")]
        public static extern SDKStatus fsapp_keyvaluepair(string value_id);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_debug_info")]
        public static extern void fsapp_debug_info(fs_ENUM_STREAM stream, ref uint packets_received, ref uint packets_missed);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_stream_subscription_status")]
        public static extern byte fsapp_stream_subscription_status(fs_ENUM_STREAM stream);

        /// <summary>
        /// Returns FSSTATUS rather than SDKStatus; sdk_fs_subscribe interprets three cases of it.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_subscribe")]
        public static extern FSSTATUS fsapp_subscribe(fs_ENUM_STREAM stream);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_unsubscribe")]
        public static extern SDKStatus fsapp_unsubscribe(fs_ENUM_STREAM stream);

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_abort")]
        public static extern byte fsapp_abort();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_get_number_of_bad_blocks")]
        public static extern uint fsapp_get_number_of_bad_blocks();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_logStart")]
        public static extern FSSTATUS fsapp_logStart();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_logStop")]
        public static extern FSSTATUS fsapp_logStop();

        [DllImport("gen4_sdk.dll", EntryPoint = "fsapp_append")]
        public static extern FSSTATUS fsapp_append();

        [DllImport("gen4_sdk.dll", EntryPoint = "lowTouch_dcb_delete_config")]
        public static extern SDKStatus lowTouch_dcb_delete_config();

        [DllImport("gen4_sdk.dll", EntryPoint = "lowTouch_read_ch2_cap")]
        public static extern ushort lowTouch_read_ch2_cap();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_get_system_info")]
        private static extern void pm_get_system_info(ref pm_sys_info pSysInfo);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_get_mcu_version")]
        private static extern void pm_get_mcu_version(ref byte pMCU_Type);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_set_date_time")]
        private static extern SDKStatus pm_set_date_time(ref sys_date_time pTimeInfo);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_get_date_time")]
        private static extern void pm_get_date_time(ref sys_date_time pTimeInfo);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_set_usb_power")]
        private static extern void pm_set_usb_power(bool enable, bool action);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_set_power_state")]
        private static extern void pm_set_power_state(byte nPowerState);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_ping")]
        private static extern SDKStatus pm_ping();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_enable_or_disable_battery_charger")]
        private static extern SDKStatus pm_enable_or_disable_battery_charger(bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_enable_or_disable_thermistor_state_change")]
        private static extern SDKStatus pm_enable_or_disable_thermistor_state_change(bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_powerboost_m3")]
        private static extern SDKStatus pm_powerboost_m3(byte nEnableState, byte nOVPValue);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_powerboost_m4")]
        private static extern byte pm_powerboost_m4(byte nEnableState);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_boost_m4")]
        private static extern byte pm_boost_m4(byte nEnableState, byte nBoostVoltage);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_read_EEPROM")]
        private static extern byte pm_read_EEPROM(out eeprom_info pEEPROM_Info);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_get_low_touch_status")]
        private static extern byte pm_get_low_touch_status();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_enable_config_log")]
        private static extern byte pm_enable_config_log(bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_flash_reset")]
        public static extern SDKStatus pm_flash_reset();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_system_reset")]
        public static extern SDKStatus pm_system_reset();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_system_hardware_reset")]
        public static extern SDKStatus pm_system_hardware_reset();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_ldo_control")]
        public static extern SDKStatus pm_ldo_control(byte ldo_num, bool ldo_enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_enter_bootloader")]
        public static extern SDKStatus pm_enter_bootloader();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_cap_sense_test")]
        public static extern SDKStatus pm_cap_sense_test(bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_setMaxPktCombineCnt")]
        public static extern SDKStatus pm_setMaxPktCombineCnt(byte count);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_getMaxPktCombineCnt")]
        public static extern ushort pm_getMaxPktCombineCnt();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_dcb_delete_config_wrist_detect")]
        public static extern SDKStatus pm_dcb_delete_config_wrist_detect();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_getHibernateModeStatus")]
        public static extern bool pm_getHibernateModeStatus();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_setHibernateModeStatus")]
        public static extern SDKStatus pm_setHibernateModeStatus(bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_dg502_software_control")]
        public static extern SDKStatus pm_dg502_software_control(PM_SYS_DG2502_SELECT_ENUM sw_name, bool enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_get_chipID")]
        public static extern ushort pm_get_chipID(PM_SYS_CHIP_ID_ENUM chipname);

        /// <summary>
        /// pValue is a raw pointer to memory the caller owns; nLength is passed by reference so
        /// native code can read and change it.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "pm_query_dcb_blk_status")]
        public static extern SDKStatus pm_query_dcb_blk_status(IntPtr pValue, ref byte nLength);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_activateTouchSensor")]
        public static extern SDKStatus pm_activateTouchSensor();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_deactivateTouchSensor")]
        public static extern SDKStatus pm_deactivateTouchSensor();

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_getManufactureDate")]
        public static extern SDKStatus pm_getManufactureDate(ref int year, ref int month, ref int date);

        /// <summary>
        /// The read and write UICR imports both use uicr_cust_reg_data_info, whose fields each pack
        /// up to four ASCII characters into one uint.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "pm_readUICRCustReg")]
        public static extern UICR_CUST_REG_ACCESS_STATUS pm_readUICRCustReg(ref uicr_cust_reg_data_info pUICR_Cust_Info);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_writeUICRCustReg")]
        public static extern UICR_CUST_REG_ACCESS_STATUS pm_writeUICRCustReg(ref uicr_cust_reg_data_info pUICR_Cust_Info);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_enable_sync_timer")]
        public static extern SDKStatus pm_enable_sync_timer(bool timer_enable);

        [DllImport("gen4_sdk.dll", EntryPoint = "pm_start_sync_timer")]
        public static extern SDKStatus pm_start_sync_timer(bool start_status);

        [DllImport("gen4_sdk.dll", EntryPoint = "ppg_load_lcfg")]
        private static extern SDKStatus ppg_load_lcfg(SENSOR_PPG_LCFG_ID lcfg_id);

        [DllImport("gen4_sdk.dll", EntryPoint = "ppg_getLastState")]
        public static extern SDKStatus ppg_getLastState(IntPtr pValue, ref byte nLength);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_ppg")]
        private static extern APP_COMMON_STATUS subscribe_ppg([MarshalAs(UnmanagedType.FunctionPtr)] PPG_Stream_Cb ppgStreamCb, [MarshalAs(UnmanagedType.FunctionPtr)] SyncPPG_Stream_Cb syncppgStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_syncppg")]
        private static extern APP_COMMON_STATUS subscribe_syncppg([MarshalAs(UnmanagedType.FunctionPtr)] SyncPPG_Stream_Cb syncppgStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_hrv")]
        private static extern APP_COMMON_STATUS subscribe_hrv([MarshalAs(UnmanagedType.FunctionPtr)] hrv_stream_cb hrvStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_agc")]
        private static extern APP_COMMON_STATUS subscribe_agc([MarshalAs(UnmanagedType.FunctionPtr)] agc_stream_cb agcStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_Staticagc")]
        private static extern APP_COMMON_STATUS subscribe_Staticagc([MarshalAs(UnmanagedType.FunctionPtr)] agc_stream_cb agcStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "psm_get_number")]
        public static extern byte psm_get_number();

        [DllImport("gen4_sdk.dll", EntryPoint = "psm_set_freq")]
        public static extern SDKStatus psm_set_freq(ushort systemfreq);

        [DllImport("gen4_sdk.dll", EntryPoint = "psm_calibrate_clock")]
        public static extern SDKStatus psm_calibrate_clock(byte clockcalid);

        [DllImport("gen4_sdk.dll", EntryPoint = "psm_set_datarate")]
        public static extern SDKStatus psm_set_datarate(PSMID id, ushort systemfreq, ushort decimation);

        [DllImport("gen4_sdk.dll", EntryPoint = "psm_get_datarate")]
        public static extern SDKStatus psm_get_datarate(PSMID id, ref ushort systemfreq, ref ushort decimation);

        [DllImport("gen4_sdk.dll", EntryPoint = "psm_get_freq")]
        public static extern SDKStatus psm_get_freq(ref ushort systemfreq);

        [DllImport("gen4_sdk.dll", EntryPoint = "psm_get_detail")]
        public static extern void psm_get_detail(ushort psmid, ref psm_detail_info psm_info);

        /// <summary>
        /// Unlike most subscribe imports this one returns SDKStatus; subscribePSM discards it.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_PSM")]
        private static extern SDKStatus subscribe_PSM(PSM_SOURCE_STREAM_ENUM src, [MarshalAs(UnmanagedType.FunctionPtr)] psm_stream_cb psm_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "unsubscribe_PSM")]
        private static extern SDKStatus unsubscribe_PSM(PSM_SOURCE_STREAM_ENUM src);

        [DllImport("gen4_sdk.dll", EntryPoint = "sqi_set_slot")]
        public static extern SDKStatus sqi_set_slot(ushort slot_id);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_sqi")]
        private static extern APP_COMMON_STATUS subscribe_sqi([MarshalAs(UnmanagedType.FunctionPtr)] sqi_stream_cb sqi_cb);

        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_temperature")]
        private static extern APP_COMMON_STATUS subscribe_temperature([MarshalAs(UnmanagedType.FunctionPtr)] temperature_stream_cb temperatureStreamCb);

        /// <summary>
        /// The source selects which temperature stream is subscribed, while one temperature
        /// delegate serves all sources.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "subscribe_temperature_stream")]
        private static extern void subscribe_temperature_stream(TEMPERATURE_SOURCE src, [MarshalAs(UnmanagedType.FunctionPtr)] temperature_stream_cb temperatureStreamCb);

        [DllImport("gen4_sdk.dll", EntryPoint = "unsubscribe_temperature_stream")]
        private static extern void unsubscribe_temperature_stream(TEMPERATURE_SOURCE src);

        /// <summary>
        /// Writes temperature LCFG registers for the selected field from the caller's Registers
        /// struct.
        /// </summary>
        [DllImport("gen4_sdk.dll", EntryPoint = "temperature_write_lcfgreg")]
        private static extern void temperature_write_lcfgreg(byte field, ref Registers pReg);
        #endregion

        /// <summary>
        /// A method that set ad7156 callback.
        /// This method internally invokes subscribe_ad7156().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_AD7156(AD7156_CallbackEventHandler ad7156_handler)
        {
            // The handler is attached only when no native delegate exists yet. A second call while
            // ad7156_callback is set skips the attach but still re-subscribes natively with the
            // same delegate, so a different handler passed on that call never receives data.
            if (ad7156_callback == null)
            {
                ad7156_stream_CallbackEvent += ad7156_handler;
                ad7156_callback = new ad7156_stream_cb(ad7156_cb);
            }
            // The native subscribe runs on every call, including repeated ones, and its status
            // goes to the caller unchanged.
            APP_COMMON_STATUS ret = subscribe_ad7156(ad7156_callback);
            return ret;
        }

        /// <summary>
        /// Pairs with sdk_subscribe_AD7156 and sdk_set_ad7156_callback, which share ad7156_callback
        /// and ad7156_stream_CallbackEvent.
        /// </summary>
        public void sdk_unsubscribe_AD7156(AD7156_CallbackEventHandler ad7156_handler)
        {
            // The handler is removed only while a delegate is held. Clearing the field afterwards
            // means the next subscribe creates a new delegate and attaches its handler again, so
            // subscribe and unsubscribe pairs do not leave extra handlers behind.
            if (ad7156_callback != null)
            {
                ad7156_stream_CallbackEvent -= ad7156_handler;
                ad7156_callback = null;
            }
            // Runs whether or not anything was subscribed through this class, so calling it twice
            // just repeats the native unsubscribe.
            unsubscribe_stream(Sensors.AD7156);
        }

        /// <summary>
        /// A method that set battery callback.
        /// This method internally invokes subscribe_battery().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_Battery(BatteryCallbackEventHandler battery_handler)
        {
            // Same guarded pattern as AD7156: a second subscribe with a different handler while
            // battery_callback is held only repeats the native subscribe and does not attach that
            // handler.
            if (battery_callback == null)
            {
                Battery_CallbackEvent += battery_handler;
                battery_callback = new battery_stream_cb(battery_cb);
            }
            APP_COMMON_STATUS ret = subscribe_battery(battery_callback);
            return ret;
        }

        public void sdk_unsubscribe_Battery(BatteryCallbackEventHandler battery_handler)
        {
            if (battery_callback != null)
            {
                Battery_CallbackEvent -= battery_handler;
                battery_callback = null;
            }
            // Uses the dedicated battery unsubscribe import, while unsubscribeBattery below goes
            // through the generic unsubscribe_stream with Sensors.PM.
            unsubscribe_battery();
        }

        /// <summary>
        /// A method that load adp5360 config.
        /// This method internally invokes adp5360_loadAdp5360Cfg().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_adp5360_loadAdp5360Cfg()
        {
            // Only SDK_OK counts as success; every other SDKStatus value becomes false, so callers
            // cannot tell failure kinds apart.
            SDKStatus ret = adp5360_loadAdp5360Cfg();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that get battery level.
        /// This method internally invokes adp5360_get_battery_info().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_adp5360_get_battery_info(ref string bat_level_info)
        {
            // Starts from a zeroed struct that native code fills. Only bat_lvl is used: it is
            // formatted in decimal, so a level of 87 yields the string "87". Charge status,
            // millivolts and timestamp are dropped.
            adp5360_bat_info batInfo = new adp5360_bat_info();
            adp5360_get_battery_info(ref batInfo);
            string bat_lvl = batInfo.bat_lvl.ToString();
            bat_level_info = bat_lvl;
        }

        /// <summary>
        /// A method that set callback for pedometer.
        /// This method internally invokes subscribe_ped().
        /// both methods are mapped by name.
        /// </summary>
        public APP_COMMON_STATUS sdk_subscribe_Pedometer(PedometerCallbackEventHandler ped_handler)
        {
            // Unlike the guarded subscribe methods, this one attaches the handler on every call.
            // Subscribing the same handler twice therefore makes it run twice per sample until it
            // is unsubscribed twice; the native delegate is still created only once.
            Pedometer_CallbackEvent += ped_handler;

            if (pedometer_callback == null)
            {
                pedometer_callback = new pedometer_stream_cb(pedometer_cb);
            }
            // Reuses the existing pedometer delegate if any other pedometer path already created
            // it, so every pedometer path feeds the same event.
            APP_COMMON_STATUS ret = subscribe_ped(pedometer_callback);
            return ret;
        }

        /// <summary>
        /// Removes one attached copy of the handler and leaves pedometer_callback set, so a later
        /// subscribe reuses the same delegate.
        /// </summary>
        public void sdk_unsubscribe_Pedometer(PedometerCallbackEventHandler pedometerHandler)
        {
            Pedometer_CallbackEvent -= pedometerHandler;
            unsubscribe_stream(Sensors.PEDOMETER);
        }

        /// <summary>
        /// A method that set callback for pedometer and start it.
        /// This method internally invokes startPEDOMETER().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_start_Pedometer(PedometerCallbackEventHandler ped_handler)
        {
            // Behaves like start_Pedometer: the handler is attached on every call and the status
            // from startPEDOMETER is discarded.
            Pedometer_CallbackEvent += ped_handler;

            if (pedometer_callback == null)
            {
                pedometer_callback = new pedometer_stream_cb(pedometer_cb);
            }
            startPEDOMETER(pedometer_callback);
        }

        /// <summary>
        /// Detaches one copy of the handler before stopping; the native delegate stays referenced.
        /// </summary>
        public void sdk_stop_Pedometer(PedometerCallbackEventHandler pedometerHandler)
        {
            Pedometer_CallbackEvent -= pedometerHandler;
            stopPEDOMETER();
        }

        /// <summary>
        /// A method that set callback for temperature.
        /// This method internally invokes set_temperature_callback().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_set_Temperature_Callback(TemperatureCallbackEventHandler temperature_handler)
        {
            // Guarded: the handler is attached only if no temperature delegate exists, and
            // temperature_callback is shared with subscribeTemperature, start_Temperature and the
            // temperature stream methods, so a handler passed after any of those ran is not
            // attached here.
            if (temperature_callback == null)
            {
                Temperature_CallbackEvent += temperature_handler;
                temperature_callback = new temperature_stream_cb(temperature_cb);
            }
            // Gives native code the delegate through the set import, which returns nothing, so
            // this method cannot report failure.
            set_temperature_callback(temperature_callback);
        }

        /// <summary>
        /// Clears the shared temperature delegate, which also affects every other temperature path
        /// until one of them creates a new delegate.
        /// </summary>
        public void sdk_reset_Temperature_Callback(TemperatureCallbackEventHandler temperature_handler)
        {
            if (temperature_callback != null)
            {
                Temperature_CallbackEvent -= temperature_handler;
                temperature_callback = null;
            }
            reset_callback(Sensors.TEMPERATURE);
        }

        /// <summary>
        /// A method that set callback for sqi.
        /// This method internally invokes set_sqi_callback().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_set_sqi_callback(SQI_CallbackEventHandler sqi_handler)
        {
            // Guarded like the other set methods; sqi_callback is shared with subscribeSQI and
            // sdk_subscribe_SQI.
            if (sqi_callback == null)
            {
                sqi_stream_CallbackEvent += sqi_handler;
                sqi_callback = new sqi_stream_cb(sqiStream_cb);
            }
            // The SDKStatus returned by set_sqi_callback is discarded.
            set_sqi_callback(sqi_callback);
        }

        public void sdk_reset_sqi_callback(SQI_CallbackEventHandler sqi_handler)
        {
            if (sqi_callback != null)
            {
                sqi_stream_CallbackEvent -= sqi_handler;
                sqi_callback = null;
            }
            reset_callback(Sensors.SQI);
        }

        /// <summary>
        /// The PPG and SyncPPG delegates are checked separately, so one handler can be attached
        /// while the other is skipped. For example, if sdk_set_syncppg_callback ran earlier, only
        /// ppg_handler is attached here and syncppg_handler is ignored.
        /// </summary>
        public void sdk_set_ppg_callback(PPGCallbackEventHandler ppg_handler, SyncPPGCallbackEventHandler syncppg_handler)
        {
            if (ppg_callback == null)
            {
                PPG_CallbackEvent += ppg_handler;
                ppg_callback = new PPG_Stream_Cb(ppg_cb);
            }
            if (syncppg_callback == null)
            {
                SyncPPG_CallbackEvent += syncppg_handler;
                syncppg_callback = new SyncPPG_Stream_Cb(syncppg_cb);
            }
            // Both delegates are always passed, whichever of them already existed.
            set_ppg_callback(ppg_callback, syncppg_callback);
        }

        /// <summary>
        /// Each handler is removed only if its own delegate field is set, then both fields are
        /// cleared before the single native reset for Sensors.PPG.
        /// </summary>
        public void sdk_reset_ppg_callback(PPGCallbackEventHandler ppg_handler, SyncPPGCallbackEventHandler syncppg_handler)
        {
            if (ppg_callback != null)
            {
                PPG_CallbackEvent -= ppg_handler;
                ppg_callback = null;
            }
            if (syncppg_callback != null)
            {
                SyncPPG_CallbackEvent -= syncppg_handler;
                syncppg_callback = null;
            }
            reset_callback(Sensors.PPG);
        }

        /// <summary>
        /// syncppg_callback is shared with every PPG path, so if any of them created it first, this
        /// handler is not attached.
        /// </summary>
        public void sdk_set_syncppg_callback(SyncPPGCallbackEventHandler syncppg_handler)
        {
            if (syncppg_callback == null)
            {
                SyncPPG_CallbackEvent += syncppg_handler;
                syncppg_callback = new SyncPPG_Stream_Cb(syncppg_cb);
            }
            set_syncppg_callback(syncppg_callback);
        }

        /// <summary>
        /// Clearing syncppg_callback here also affects the PPG paths that pass it as their second
        /// callback.
        /// </summary>
        public void sdk_reset_syncppg_callback(SyncPPGCallbackEventHandler syncppg_handler)
        {
            if (syncppg_callback != null)
            {
                SyncPPG_CallbackEvent -= syncppg_handler;
                syncppg_callback = null;
            }
            reset_callback(Sensors.SYNCPPG);
        }

        /// <summary>
        /// Guarded attach; subscribeHRV, start_HRV and sdk_subscribe_HRV attach unconditionally but
        /// share hrv_callback, so the order of calls decides whether this handler is added.
        /// </summary>
        public void sdk_set_hrv_callback(HRVCallbackEventHandler hrv_handler)
        {
            if (hrv_callback == null)
            {
                HRV_CallbackEvent += hrv_handler;
                hrv_callback = new hrv_stream_cb(hrv_cb);
            }
            set_hrv_callback(hrv_callback);
        }

        public void sdk_reset_hrv_callback(HRVCallbackEventHandler hrv_handler)
        {
            if (hrv_callback != null)
            {
                HRV_CallbackEvent -= hrv_handler;
                hrv_callback = null;
            }
            reset_callback(Sensors.HRV);
        }

        /// <summary>
        /// Shares agc_callback and AGC_CallbackEvent with the static AGC methods, so handlers
        /// attached through either path receive samples from both native registrations.
        /// </summary>
        public void sdk_set_agc_callback(AGCCallbackEventHandler agc_handler)
        {
            if (agc_callback == null)
            {
                AGC_CallbackEvent += agc_handler;
                agc_callback = new agc_stream_cb(agc_cb);
            }
            set_agc_callback(agc_callback);
        }

        /// <summary>
        /// Resets the native callback for Sensors.AGC; the static AGC reset uses the same sensor
        /// value.
        /// </summary>
        public void sdk_reset_agc_callback(AGCCallbackEventHandler agc_handler)
        {
            if (agc_callback != null)
            {
                AGC_CallbackEvent -= agc_handler;
                agc_callback = null;
            }
            reset_callback(Sensors.AGC);
        }

        /// <summary>
        /// Shares battery_callback with sdk_subscribe_Battery, subscribeBattery and start_Battery.
        /// </summary>
        public void sdk_set_battery_callback(BatteryCallbackEventHandler battery_handler)
        {
            if (battery_callback == null)
            {
                Battery_CallbackEvent += battery_handler;
                battery_callback = new battery_stream_cb(battery_cb);
            }
            set_battery_callback(battery_callback);
        }

        /// <summary>
        /// Resets native registration under Sensors.PM, the same sensor value unsubscribeBattery
        /// passes to unsubscribe_stream.
        /// </summary>
        public void sdk_reset_battery_callback(BatteryCallbackEventHandler battery_handler)
        {
            if (battery_callback != null)
            {
                Battery_CallbackEvent -= battery_handler;
                battery_callback = null;
            }
            reset_callback(Sensors.PM);
        }

        /// <summary>
        /// Guarded attach; eda_callback is also used by subscribeEDA, start_EDA and
        /// sdk_subscribe_EDA.
        /// </summary>
        public void sdk_set_eda_callback(EDACallbackEventHandler eda_handler)
        {
            if (eda_callback == null)
            {
                EDA_CallbackEvent += eda_handler;
                eda_callback = new eda_stream_cb(eda_cb);
            }
            set_eda_callback(eda_callback);
        }

        public void sdk_reset_eda_callback(EDACallbackEventHandler eda_handler)
        {
            if (eda_callback != null)
            {
                EDA_CallbackEvent -= eda_handler;
                eda_callback = null;
            }
            reset_callback(Sensors.EDA);
        }
        /// <summary>
        /// Guarded attach; ecg_callback is also used by subscribeECG, start_ECG and
        /// sdk_subscribe_ECG.
        /// </summary>
        public void sdk_set_ecg_callback(ECGCallbackEventHandler ecg_handler)
        {
            if (ecg_callback == null)
            {
                ECG_CallbackEvent += ecg_handler;
                ecg_callback = new ecg_stream_cb(ecg_cb);
            }
            set_ecg_callback(ecg_callback);
        }

        public void sdk_reset_ecg_callback(ECGCallbackEventHandler ecg_handler)
        {
            if (ecg_callback != null)
            {
                ECG_CallbackEvent -= ecg_handler;
                ecg_callback = null;
            }
            reset_callback(Sensors.ECG);
        }

        /// <summary>
        /// The raw BIA and BIA algorithm delegates are guarded independently, so the same
        /// split-attach case as sdk_set_ppg_callback applies. start_BIA creates only bia_callback,
        /// which can leave bia_algo_callback null until this method or sdk_subscribe_BIA runs.
        /// </summary>
        public void sdk_set_bia_callback(BIACallbackEventHandler bia_handler, BIA_ALGOCallbackEventHandler bia_algo_handler)
        {
            if (bia_callback == null)
            {
                BIA_CallbackEvent += bia_handler;
                bia_callback = new bia_stream_cb(bia_cb);
            }
            if (bia_algo_callback == null)
            {
                BIA_ALGO_CallbackEvent += bia_algo_handler;
                bia_algo_callback = new bia_algo_stream_cb(bia_algo_cb);
            }
            // Both delegates are passed together because the native import registers them in one
            // call.
            set_bia_callback(bia_callback, bia_algo_callback);
        }

        /// <summary>
        /// Removes each handler only if its delegate is held, then issues one reset for
        /// Sensors.BIA.
        /// </summary>
        public void sdk_reset_bia_callback(BIACallbackEventHandler bia_handler, BIA_ALGOCallbackEventHandler bia_algo_handler)
        {
            if (bia_callback != null)
            {
                BIA_CallbackEvent -= bia_handler;
                bia_callback = null;
            }
            if(bia_algo_callback != null)
            {
                BIA_ALGO_CallbackEvent -= bia_algo_handler;
                bia_algo_callback = null;
            }

            reset_callback(Sensors.BIA);
        }

        /// <summary>
        /// Guarded attach; adxl_callback is also used by subscribeADXL, start_ADXL and
        /// sdk_subscribe_ADXL.
        /// </summary>
        public void sdk_set_adxl_callback(ADXLCallbackEventHandler adxl_handler)
        {
            if (adxl_callback == null)
            {
                ADXL_CallbackEvent += adxl_handler;
                adxl_callback = new adxl_stream_Cb(adxl_cb);
            }
            set_adxl_callback(adxl_callback);
        }

        public void sdk_reset_adxl_callback(ADXLCallbackEventHandler adxl_handler)
        {
            if (adxl_callback != null)
            {
                ADXL_CallbackEvent -= adxl_handler;
                adxl_callback = null;
            }
            reset_callback(Sensors.ADXL);
        }


        /// <summary>
        /// The handler is attached only on the first call while adpd4xxx_callback is null, whatever
        /// the slot, so registering further slots with other handlers does not attach those
        /// handlers. All slots deliver to the same event.
        /// </summary>
        public void sdk_set_adpd4xxx_callback(int slotNum, ADPD4xxx_CallbackEventHandler  adpd4xxx_handler)
        {
            if (adpd4xxx_callback == null)
            {
                adpd4xxx_stream_CallbackEvent += adpd4xxx_handler;
                adpd4xxx_callback = new adpd4xxx_stream_cb(adpd4xxx_cb);
            }
            // Any int is cast to ADPD4XXX_SOURCE without a range check, so out-of-range numbers
            // reach native code as they are.
            ADPD4XXX_SOURCE slot = (ADPD4XXX_SOURCE)slotNum;
            set_adpd4xxx_callback(slot, adpd4xxx_callback);
        }

        /// <summary>
        /// Takes no slot: it clears the single shared delegate and resets native callbacks under
        /// Sensors.ADPD4000.
        /// </summary>
        public void sdk_reset_adpd4xxx_callback(ADPD4xxx_CallbackEventHandler  adpd4xxx_handler)
        {
            if (adpd4xxx_callback != null)
            {
                adpd4xxx_stream_CallbackEvent -= adpd4xxx_handler;
                adpd4xxx_callback = null;
            }
            reset_callback(Sensors.ADPD4000);
        }


        /// <summary>
        /// Same field and event as sdk_set_agc_callback; only the native import differs.
        /// </summary>
        public void sdk_set_staticagc_callback(AGCCallbackEventHandler agc_handler)
        {
            if (agc_callback == null)
            {
                AGC_CallbackEvent += agc_handler;
                agc_callback = new agc_stream_cb(agc_cb);
            }
            set_staticagc_callback(agc_callback);
        }

        /// <summary>
        /// Clears the delegate shared with the dynamic AGC methods.
        /// </summary>
        public void sdk_reset_staticagc_callback(AGCCallbackEventHandler agc_handler)
        {
            if (agc_callback != null)
            {
                AGC_CallbackEvent -= agc_handler;
                agc_callback = null;
            }
            reset_callback(Sensors.AGC);
        }

        /// <summary>
        /// Registers through the set import; the field and event are shared with
        /// sdk_subscribe_AD7156.
        /// </summary>
        public void sdk_set_ad7156_callback(AD7156_CallbackEventHandler ad7156_handler)
        {
            if (ad7156_callback == null)
            {
                ad7156_stream_CallbackEvent += ad7156_handler;
                ad7156_callback = new ad7156_stream_cb(ad7156_cb);
            }
            set_ad7156_callback(ad7156_callback);
        }

        public void sdk_reset_ad7156_callback(AD7156_CallbackEventHandler ad7156_handler)
        {
            if (ad7156_callback != null)
            {
                ad7156_stream_CallbackEvent -= ad7156_handler;
                ad7156_callback = null;
            }
            reset_callback(Sensors.AD7156);
        }

        /// <summary>
        /// A method that subscribe to BIA
        /// This method internally invokes subscribe_bia
        /// both methods are mapped by name.
        /// </summary>
        public APP_COMMON_STATUS sdk_subscribe_BIA(BIACallbackEventHandler bia_handler, BIA_ALGOCallbackEventHandler bia_algo_handler)
        {
            // Same split guard as sdk_set_bia_callback; returns the native subscribe status
            // unchanged.
            if (bia_callback == null)
            {
                BIA_CallbackEvent += bia_handler;
                bia_callback = new bia_stream_cb(bia_cb);
            }
            if (bia_algo_callback == null)
            {
                BIA_ALGO_CallbackEvent += bia_algo_handler;
                bia_algo_callback = new bia_algo_stream_cb(bia_algo_cb);
            }
            APP_COMMON_STATUS ret = subscribe_bia(bia_callback, bia_algo_callback);
            return ret;
        }

        /// <summary>
        /// A method that unsubscribe to BIA.
        /// This method internally invokes unsubscribe_stream().
        /// </summary>
        public void sdk_unsubscribe_BIA(BIACallbackEventHandler bia_handler, BIA_ALGOCallbackEventHandler bia_algo_handler)
        {
            // Handlers are removed only if their delegates are held, then the generic unsubscribe
            // runs for Sensors.BIA.
            if (bia_callback != null)
            {
                BIA_CallbackEvent -= bia_handler;
                bia_callback = null;
            }
            if (bia_algo_callback != null)
            {
                BIA_ALGO_CallbackEvent -= bia_algo_handler;
                bia_algo_callback = null;
            }
            unsubscribe_stream(Sensors.BIA);
        }

        /// <summary>
        /// A method that load BIA
        /// This method internally invokes bia_load_cfg
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_bia_load_config()
        {
            // true only for SDK_OK.
            SDKStatus ret = bia_load_cfg();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that set slot for adpd4xxx.
        /// This method internally invokes adpd4xxx_set_slot().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool setSlotAdpd4xxx(byte nSlotNum, byte nSlotEnableState, ushort nSlotFormat, byte nChannelNum)
        {
            // All four arguments are passed straight through; no range checks happen here.
            SDKStatus ret = adpd4xxx_set_slot(nSlotNum, nSlotEnableState, nSlotFormat, nChannelNum);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that load config for adpd4xxx.
        /// This method internally invokes adpd4xxx_load_cfg().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_adpd4xxx_load_config()
        {
            // Boolean form of loadconfigADPDxxx, which calls the same import but returns the raw
            // status.
            SDKStatus ret = adpd4xxx_load_cfg();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that enable/disable UC HR for a slot.
        /// This method internally invokes adpd4xxx_setUCHrEnable().
        /// </summary>
        /// 
        public bool sdk_set_UC_HR_ENABLE (byte control, ushort slotNum)
        {
            // control and slotNum are passed unchanged; the result is true only for SDK_OK.
            SDKStatus ret = adpd4xxx_setUCHrEnable(control, slotNum);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// A method that enable/disable slot saturation.
        /// This method internally invokes adpd4xxx_setSlotSaturationEnable().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_set_saturation_enable(ushort slotBitValues)
        {

            // The 16-bit slot value is passed to native code as it is; this method does no
            // validation.
            SDKStatus ret = adpd4xxx_setSlotSaturationEnable(slotBitValues);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// A method that calibrate adpd clock.
        /// This method internally invokes adpd4xxx_calibrate_clock().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_clock_calibration(byte id)
        {
            // Boolean form of clockcalibrationADPDxxx, which calls the same import and returns the
            // raw status.
            SDKStatus ret = adpd4xxx_calibrate_clock(id);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that get slot for adpd4xxx.
        /// This method internally invokes adpd4xxx_get_slot().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public SDKStatus getSlotAdpd4xxx(byte nSlotNum, ref get_slot_info pSlotInfo)
        {
            // Returns the raw SDKStatus; on failure the caller's struct may hold whatever native
            // code left in it.
            SDKStatus ret = adpd4xxx_get_slot(nSlotNum, ref pSlotInfo);
            return ret;
        }

        /// <summary>
        /// A method that get slot active state for adpd4xxx.
        /// This method internally invokes adpd4xxx_get_slot_active().
        /// both methods are mapped by name.
        /// </summary>
        ///
        public bool sdk_adpd4xxx_getSlotPower(byte nSlotNum, ref byte pSlotNum, ref byte pSlotState)
        { 
                // The two byte references are filled by native code; the result is true only for
                // SDK_OK.
                SDKStatus ret = adpd4xxx_get_slot_active(nSlotNum, ref pSlotNum, ref pSlotState);

            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that subscribe adpd4xxx to get stream data.
        /// This method internally invokes subscribe_adpd4xxx.
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_ADPD4xxx(int slotNum, ADPD4xxx_CallbackEventHandler adpd4xxx_handler)
        {
            // Same guarded single-delegate rule as sdk_set_adpd4xxx_callback: the handler is
            // attached only while adpd4xxx_callback is null.
            if (adpd4xxx_callback == null)
            {
                adpd4xxx_stream_CallbackEvent += adpd4xxx_handler;
                adpd4xxx_callback = new adpd4xxx_stream_cb(adpd4xxx_cb);
            }
            APP_COMMON_STATUS ret;
            // Unchecked cast of the caller's int to the source enum.
            ADPD4XXX_SOURCE slot = (ADPD4XXX_SOURCE)slotNum;
            ret = subscribe_adpd4xxx(slot, adpd4xxx_callback);
            return ret;
        }

        /// <summary>
        /// A method that unsubscribe adpd4xxx
        /// This method internally invokes unsubscribe_adpd4xxx.
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_unsubscribe_ADPD4xxx(int slotNum, ADPD4xxx_CallbackEventHandler adpd4xxx_handler)
        {
            // The delegate field is shared by every slot, so clearing it here means the next
            // subscribe for any slot creates a new delegate and attaches its handler again, while
            // the native unsubscribe targets only the given slot.
            if (adpd4xxx_callback != null)
            {
                adpd4xxx_stream_CallbackEvent -= adpd4xxx_handler;
                adpd4xxx_callback = null;
            }
            ADPD4XXX_SOURCE slot = (ADPD4XXX_SOURCE)slotNum;
            unsubscribe_adpd4xxx(slot);
        }

        /// <summary>
        /// A method that set static agc callback .
        /// This method internally invokes subscribe_Staticagc().
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_static_AGC(AGCCallbackEventHandler agc_handler)
        {
            // Uses the AGC delegate and event shared with dynamic AGC; returns the native status
            // unchanged.
            if (agc_callback == null)
            {
                AGC_CallbackEvent += agc_handler;
                agc_callback = new agc_stream_cb(agc_cb);
            }
            APP_COMMON_STATUS ret = subscribe_Staticagc(agc_callback);
            return ret;
        }

        /// <summary>
        /// A method that unsubscribe to staticAgc.
        /// This method internally invokes unsubscribe_Staticagc().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_unsubscribe_static_AGC(AGCCallbackEventHandler agc_handler)
        {
            // Clears the shared AGC delegate and handler, then calls the public static-AGC
            // unsubscribe import, which takes no arguments.
            if (agc_callback != null)
            {
                AGC_CallbackEvent -= agc_handler;
                agc_callback = null;
            }
            unsubscribe_Staticagc();
        }

        /// <summary>
        /// A method that set AGC CTRL.
        /// This method internally invokes adpd4xxx_agc_ctrl().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_agcCtrl(ref AgcCtrl agcValue)
        {
            // AgcCtrl holds two fixed arrays of five bytes each; the SDKStatus from the import is
            // discarded, so failures are not reported.
            adpd4xxx_agc_ctrl(ref agcValue);
        }

        /// <summary>
        /// A method that set auto led control..
        /// This method internally invokes adpd4xxx_setAgcStatus().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_adpd4xxx_setAgcStatus(byte type, byte agcStatus)
        { 
            // type and agcStatus are passed through; the result is true only for SDK_OK.
            SDKStatus ret = adpd4xxx_setAgcStatus(type, agcStatus);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that load config to adpd.
        /// This method internally invokes adpd_loadConfig().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_adpd_load_config(SENSOR_ADPD_DEVICE_ID deviceid)
        {

            // Boolean form of loadconfigADPD.
            SDKStatus ret = adpd_loadConfig(deviceid);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that calibrate clock for adpd.
        /// This method internally invokes adpd_clockCalibration().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_adpd_clock_calibration()
        {
            // Boolean form of clockcalibrationADPD.
            SDKStatus ret = adpd_clockCalibration();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that set adxl acceleration callback.
        /// This method internally invokes subscribe_adxl().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_ADXL(ADXLCallbackEventHandler adxl_handler)
        {
            // Guarded attach, as in sdk_set_adxl_callback; returns the native status.
            if (adxl_callback == null)
            {
                ADXL_CallbackEvent += adxl_handler;
                adxl_callback = new adxl_stream_Cb(adxl_cb);
            }
            APP_COMMON_STATUS ret = subscribe_adxl(adxl_callback);
            return ret;
        }

        /// <summary>
        /// Removes the handler only while adxl_callback is set, then clears it and unsubscribes
        /// natively for Sensors.ADXL.
        /// </summary>
        public void sdk_unsubscribe_ADXL(ADXLCallbackEventHandler adxl_handler)
        {
            if (adxl_callback != null)
            {
                ADXL_CallbackEvent -= adxl_handler;
                adxl_callback = null;
            }
            unsubscribe_stream(Sensors.ADXL);
        }

        /// <summary>
        /// A method that load adxl config.
        /// This method internally invokes adxl_loadConfig().
        /// Both methods are mapped to the same name sake.
        /// </summary>
        /// 
        public bool sdk_load_adxl_config()
        {
            // true only for SDK_OK.
            SDKStatus ret = adxl_loadConfig();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that get general version for sensor.
        /// This method internally invokes get_version().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_getVersion(Sensors sensor, ref long Major, ref long Minor, ref long Patch, ref string String_Name, ref string Watch_Name)
        {           
            // The struct is filled through out. The 16-bit major, minor and patch values widen to
            // long without change; String_Name receives vendstr and Watch_Name receives verstr,
            // the two fixed-size strings.
            common_app_version version = new common_app_version();
            get_version(sensor, out version);
            Major = version.major;
            Minor = version.minor;
            Patch = version.patch;
            String_Name = version.vendstr;
            Watch_Name = version.verstr;
        }

        /// <summary>
        /// A method that get algo version for sensor.
        /// This method internally invokes get_algo_vendor_version().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_getAlgoVersion(Sensors sensor, ref long Major, ref long Minor, ref long Patch, ref string String_Name, ref string Watch_Name)
        {
           
            // Same copying as sdk_getVersion, from the algorithm vendor version import.
            common_app_version version = new common_app_version();
            get_algo_vendor_version(sensor, out version);
            Major = version.major;
            Minor = version.minor;
            Patch = version.patch;
            String_Name = version.vendstr;
            Watch_Name = version.verstr;
        }


        /// <summary>
        /// A method that start stream to sensor.
        /// This method internally invokes start_stream().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_start_stream(Sensors sensorType)
        {
            // Only two statuses are handled. Battery-low prints a message and sets
            // is_stream_battery_low on the transfer class; started only prints; any other status
            // is ignored, and the flag is never cleared here.
            APP_COMMON_STATUS ret = start_stream(sensorType);
            if (ret == APP_COMMON_STATUS.APP_COMMON_STATUS_STREAM_NOT_STARTED_BATTERY_LOW)
            {
                System.Console.WriteLine("APP_COMMON_STATUS_STREAM_NOT_STARTED_BATTERY_LOW");
                uarttransferclass.is_stream_battery_low = true;
            }
            else if (ret == APP_COMMON_STATUS.APP_COMMON_STATUS_STREAM_STARTED)
            {
                System.Console.WriteLine("APP_COMMON_STATUS_STREAM_STARTED");
            }
        }

        /// <summary>
        /// A method that stop stream to sensor.
        /// This method internally invokes stop_stream().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_stop_stream(Sensors sensorType)
        {
            // No status is available from stop_stream.
            stop_stream(sensorType);
        }

        /// <summary>
        /// A method that set timeout for all sensors.
        /// This method internally invokes setTimeoutforAllSensor().
        /// </summary>
        public void sdk_setTimeOut(ushort time)
        {
            // Applies one timeout value to every sensor through a single native call.
            setTimeoutforAllSensor(time);
        }

        /// <summary>
        /// A method that reset timeout for sensor.
        /// This method internally invokes resetTimeout().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_resetTimeOut()
        {
            resetTimeout();
        }

        /// <summary>
        /// A method that write 230 register for sensor.
        /// This method internally invokes write_register().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_MultiRegWrite(Sensors sensor, ref Registers pReg)
        {
            // pReg.address and pReg.Value must each be 230-element arrays, since the ByValArray
            // fields are marshaled with that fixed size; length says how many entries are used.
            write_register(sensor, ref pReg);
        }

        /// <summary>
        /// A method that read 230 register for sensor.
        /// This method internally invokes read_registers().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_MultiRegRead(Sensors sensor, uint[] pAddress, int length, out Registers pReg)
        {
            // pAddress and length go through as given; pReg is created by the marshaler from the
            // native result.
            read_registers(sensor, pAddress, length, out pReg);
        }

        /// <summary>
        /// A method that write lcfg registers for sensor.
        /// This method internally invokes write_lcfgreg().
        /// </summary>
        /// 
        public void sdk_MultiLCFGWrite(Sensors sensor, ref Registers pReg)
        {
            // Same Registers layout rules as sdk_MultiRegWrite.
            write_lcfgreg(sensor, ref pReg);
        }

        /// <summary>
        /// A method that read lcfg registers for sensor.
        /// This method internally invokes read_lfcgreg().
        /// </summary>
        /// 
        public void sdk_MultiLCFGRead(Sensors sensor, ushort[] pAddress, int length, out Registers pReg)
        {
            // LCFG addresses are 16-bit, unlike sdk_MultiRegRead's 32-bit addresses.
            read_lfcgreg(sensor, pAddress, length, out pReg);
        }

        /// <summary>
        /// A Static method that obtain instance of object.
        /// </summary>
        public static CSharpSdkWrapper Instance
        {
            // Returns the object created once by the static initializer of m_instance, so every
            // caller using Instance shares the same events and delegate fields.
            get
            {
                return CSharpSdkWrapper.m_instance;
            }
        }

        /// <summary>
        /// Raised by Tx_cb with each outgoing packet; initialize_sdk attaches to it and
        /// deinitialize_sdk clears it.
        /// </summary>
        public event CallbackEventHandler Callback;
        /// <summary>
        /// Raised by sysAlertCb; if nothing is attached, alerts are only printed.
        /// </summary>
        public event SysAlertCallbackEventHandler sysAlertCallback;
        public event PPGCallbackEventHandler PPG_CallbackEvent;
        public event SyncPPGCallbackEventHandler SyncPPG_CallbackEvent;
        public event ECGCallbackEventHandler ECG_CallbackEvent;
        public event EDACallbackEventHandler EDA_CallbackEvent;
        /// <summary>
        /// The only ADPD event; it carries summed samples from adpd_sum_cb.
        /// </summary>
        public event ADPDCallbackEventHandler ADPDSUM_CallbackEvent;
        public event ADXLCallbackEventHandler ADXL_CallbackEvent;
        public event TemperatureCallbackEventHandler Temperature_CallbackEvent;
        public event AGCCallbackEventHandler AGC_CallbackEvent;
        public event BIACallbackEventHandler BIA_CallbackEvent;
        public event BIA_ALGOCallbackEventHandler BIA_ALGO_CallbackEvent;
        public event HRVCallbackEventHandler HRV_CallbackEvent;
        public event BatteryCallbackEventHandler Battery_CallbackEvent;
        public event PedometerCallbackEventHandler Pedometer_CallbackEvent;
        public event FS_ls_CallbackEventHandler fs_ls_CallbackEvent;
        public event FS_Stream_CallbackEventHandler fs_stream_CallbackEvent;
        public event ADPD4xxx_CallbackEventHandler adpd4xxx_stream_CallbackEvent;
        public event ADPD4xxx_Interrupt_CallbackEventHandler adpd4xxx_interrupt_CallbackEvent;
        public event SQI_CallbackEventHandler sqi_stream_CallbackEvent;
        public event PSM_CallbackEventHandler psm_stream_CallbackEvent;
        public event AD7156_CallbackEventHandler ad7156_stream_CallbackEvent;
        /// <summary>
        /// Static readonly, so it is created once when the type is initialized; building it also
        /// runs the instance field initializers, including the read of
        /// M2M2UARTTransferClass.Instance.
        /// </summary>
        public static readonly CSharpSdkWrapper m_instance = new CSharpSdkWrapper();

        #region sys_alert_Cb method that handle AlertCb
        /// <summary>
        /// Called by native code through sys_alert_callback. With no subscriber the alert is lost
        /// apart from the console message.
        /// </summary>
        private void sysAlertCb(SYS_ALERT_MESSAGE SDKAlertMessage)
        {
            if (sysAlertCallback != null)
            {
                sysAlertCallback(SDKAlertMessage);
            }
            else
            {
                System.Console.WriteLine("Sys Alert callback not initialized");
            }

        }
        #endregion

        #region Tx_cb 
        /// <summary>
        /// Called by native code through mInstance with a pointer and a byte count. A length of 0
        /// gives an empty array that is still raised; a negative length makes the array allocation
        /// throw inside this callback.
        /// </summary>
        private void Tx_cb(IntPtr pkt, int length)
        {
            //Create a byte array to store data
            byte[] buffer = new byte[length];
            //Copy from the buffer to the byte array
            Marshal.Copy(pkt, buffer, 0, length);
            // Handlers get a fresh array for every packet, so they can keep it after the callback
            // returns.
            if (Callback != null)
            {
                Callback(buffer);
                // The hex log is written only after all Callback handlers return, and only when at
                // least one is attached.
                System.Console.WriteLine("TX" + ByteArrayToString(buffer));
            }

            else
            {
                System.Console.WriteLine("Tx callback not initialized");
            }
        }
        #endregion
        /// <summary>
        /// Each byte becomes two lowercase hex digits with no separators; for example {0x0A, 0xFF}
        /// gives "0aff". The builder capacity is set to exactly twice the byte count.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        #region initialize_sdk
        /// <summary>
        /// Attaches the caller's handlers, builds the two native delegates and stores them in
        /// fields, then registers them with initializesdk. Calling it again attaches the handlers a
        /// second time and replaces both delegate fields with new objects.
        /// </summary>
        public void initialize_sdk(CallbackEventHandler Tx_callback_handler, SysAlertCallbackEventHandler sysAlert_cb_handler)
        {
            try
            {
                // The handlers are attached before the native call, so they stay attached even if
                // initializesdk throws.
                Callback += Tx_callback_handler;
                sysAlertCallback += sysAlert_cb_handler;
                // Create callback instance.
                mInstance = new Tx_Callback(Tx_cb);
                sys_alert_callback = new sys_alert_Cb(sysAlertCb);
                // Pass callback into initializesdk, the method will perform data callback to us.
                initializesdk(mInstance, sys_alert_callback);
            }
            catch (Exception ex)
            {
                // Any exception, including a missing DLL or entry point, is only printed; callers
                // get no failure signal from this method.
                ExceptionPrint.PrintError(ex.Message);
                System.Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region deinitialize_sdk
        /// <summary>
        /// Detaches the given handlers; sysAlertCallback keeps any other subscribers.
        /// </summary>
        public void deinitialize_sdk(CallbackEventHandler Tx_callback_handler, SysAlertCallbackEventHandler sysAlert_cb_handler)
        {
            // Callback is set to null on the next line anyway, so every Tx subscriber is dropped,
            // not only the one passed in.
            Callback -= Tx_callback_handler;
            sysAlertCallback -= sysAlert_cb_handler;
            // mInstance stays set because native code may still call Tx_cb after this point.
            Callback = null;
        }
        #endregion

        /// <summary>
        /// Forwards the flag to enableLowTouch with no status returned.
        /// </summary>
        public void set_lowTouch(bool status)
        {
            enableLowTouch(status);
        }

        /// <summary>
        /// Forwards the platform value unchanged.
        /// </summary>
        public void sdk_setPlatform(SDK_PLATFORM platform)
        {
            setPlatform(platform);
        }

        /// <summary>
        /// A method that invokes dispatch_SDK.
        /// This method internally invokes dispatch_SDK()
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void dispatch_SdkPackets(byte[] rx_bytes)
        {
            string str = BitConverter.ToString(rx_bytes);
            // The whole array is handed to native code with its full length. Any stream events it
            // leads to arrive through the private callbacks below, called from native code.
            dispatch_SDK(rx_bytes, rx_bytes.Length);
        }

        #region ppgStream_cb to figure streamings of PPG sensor
        /// <summary>
        /// Called by native code with a reference to its PPG struct; the event receives a copy.
        /// With no subscriber the sample is dropped.
        /// </summary>
        private void ppg_cb(ref ppg_stream ppgStream)
        {
            if (PPG_CallbackEvent != null)
                PPG_CallbackEvent(ppgStream);
        }
        #endregion

        #region syncppgStream_cb to handle streamings of PPG sensor
        /// <summary>
        /// Shared entry point for the PPG paths and the SyncPPG-only paths.
        /// </summary>
        private void syncppg_cb(ref syncppg_stream syncppgStream)
        {
            if (SyncPPG_CallbackEvent != null)
                SyncPPG_CallbackEvent(syncppgStream);
        }
        #endregion

        #region ad7156Stream_cb to handle streamings of ad7156 sensor
        /// <summary>
        /// Serves both the subscribe and the set paths for AD7156.
        /// </summary>
        private void ad7156_cb(ref ad7156_stream_cb_data ad7156Stream)
        {
            if (ad7156_stream_CallbackEvent != null)
                ad7156_stream_CallbackEvent(ad7156Stream);
        }
        #endregion

        #region adpdStream_cb to handle streamings of ADPD sensor
        /// <summary>
        /// Forwards summed ADPD samples to ADPDSUM_CallbackEvent; nothing is raised if no handler
        /// is attached.
        /// </summary>
        private void adpd_sum_cb(ref adpd_stream_SUM adpdSUM_Stream)
        {
            if (ADPDSUM_CallbackEvent != null)
                ADPDSUM_CallbackEvent(adpdSUM_Stream);
        }

        private void adpd_4ch_cb(ref adpd_stream_4CH adpd4ch_Stream)
        {
        }
        #endregion

        #region ecgStream_cb to handle streamings of ECG sensor
        /// <summary>
        /// Copies each ECG sample to ECG_CallbackEvent subscribers.
        /// </summary>
        private void ecg_cb(ref ecg_stream ecgStream)
        {
            if (ECG_CallbackEvent != null)
                ECG_CallbackEvent(ecgStream);
        }
        #endregion

        #region adxlStream_cb to handle streamings of ADXL sensor
        /// <summary>
        /// Copies each accelerometer sample to ADXL_CallbackEvent subscribers.
        /// </summary>
        private void adxl_cb(ref adxl_stream adxlStream)
        {
            if (ADXL_CallbackEvent != null)
                ADXL_CallbackEvent(adxlStream);
        }
        #endregion

        #region edaStream_cb to handle streamings of EDA sensor
        /// <summary>
        /// Copies each EDA sample to EDA_CallbackEvent subscribers.
        /// </summary>
        private void eda_cb(ref eda_stream edaStream)
        {
            if (EDA_CallbackEvent != null)
                EDA_CallbackEvent(edaStream);
        }
        #endregion

        #region temperatureStream_cb to handle run time streamings of temperature
        /// <summary>
        /// All temperature paths, including per-source streams, end here, so handlers tell sources
        /// apart through tempSource in the sample.
        /// </summary>
        private void temperature_cb(ref temperature_stream tempStream)
        {
            if (Temperature_CallbackEvent != null)
                Temperature_CallbackEvent(tempStream);
        }

        /// <summary>
        /// Raw BIA samples; algorithm results arrive separately through bia_algo_cb.
        /// </summary>
        private void bia_cb(ref bia_stream biaStream)
        {
            if (BIA_CallbackEvent != null)
                BIA_CallbackEvent(biaStream);
        }
        private void bia_algo_cb(ref bia_algo_stream biaAlgoStream)
        {
            if (BIA_ALGO_CallbackEvent != null)
                BIA_ALGO_CallbackEvent(biaAlgoStream);
        }

        /// <summary>
        /// Both dynamic and static AGC registrations call this method.
        /// </summary>
        private void agc_cb(ref agc_stream agcStream)
        {
            if (AGC_CallbackEvent != null)
                AGC_CallbackEvent(agcStream);
        }

        private void hrv_cb(ref hrv_stream hrvStream)
        {
            if (HRV_CallbackEvent != null)
                HRV_CallbackEvent(hrvStream);
        }

        /// <summary>
        /// Copies pedometer samples to Pedometer_CallbackEvent subscribers.
        /// </summary>
        private void pedometer_cb(ref pedometer_stream pedometerStream)
        {
            if (Pedometer_CallbackEvent != null)
                Pedometer_CallbackEvent(pedometerStream);
        }

        /// <summary>
        /// Battery samples arrive as adp5360_bat_info, the same struct sdk_adp5360_get_battery_info
        /// fills on request.
        /// </summary>
        private void battery_cb(ref adp5360_bat_info batteryStream)
        {
            if (Battery_CallbackEvent != null)
                Battery_CallbackEvent(batteryStream);
        }

        /// <summary>
        /// Every ADPD4XXX slot arrives here; the src field in the sample identifies the slot.
        /// </summary>
        private void adpd4xxx_cb(ref adpd4000_stream_cb_data adpd4xxxStream)
        {
            if (adpd4xxx_stream_CallbackEvent != null)
                adpd4xxx_stream_CallbackEvent(adpd4xxxStream);
        }

        /// <summary>
        /// Interrupt data goes to its own event, separate from slot sample data.
        /// </summary>
        private void adpd4xxx_interrupt_cb(ref adpd4000_interrupt_stream_cb_data  adpd4xxxStream)
        {
            if (adpd4xxx_interrupt_CallbackEvent != null)
                adpd4xxx_interrupt_CallbackEvent(adpd4xxxStream);
        }

        /// <summary>
        /// Used by sdk_fs_ls for file-list entries.
        /// </summary>
        private void fsls_cb(ref fs_ls_data fslsdata)
        {
            if (fs_ls_CallbackEvent != null)
                fs_ls_CallbackEvent(fslsdata);
        }
        /// <summary>
        /// Used by both file download and file resume.
        /// </summary>
        private void fsStream_cb(ref fs_stream_cb_data fsstreamdata)
        {
            if (fs_stream_CallbackEvent != null)
                fs_stream_CallbackEvent(fsstreamdata);
        }

        /// <summary>
        /// Copies SQI results to sqi_stream_CallbackEvent subscribers.
        /// </summary>
        private void sqiStream_cb(ref sqi_stream_cb_data sqistreamdata)
        {
            if (sqi_stream_CallbackEvent != null)
                sqi_stream_CallbackEvent(sqistreamdata);
        }

        /// <summary>
        /// One callback for every PSM source subscribed through subscribePSM.
        /// </summary>
        private void psmStream_cb(ref psm_stream_cb_data psmstreamdata)
        {
            if (psm_stream_CallbackEvent != null)
                psm_stream_CallbackEvent(psmstreamdata);
        }

        #endregion

        /// <summary>
        /// A method that subscribe to Syncppg sensor.
        /// This method internally invokes subscribe_syncppg().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeSyncPPG(SyncPPGCallbackEventHandler syncppg_cb_handler)
        {
            // Attaches the handler on every call, unlike sdk_subscribe_SYNCPPG; the native status
            // is discarded.
            SyncPPG_CallbackEvent += syncppg_cb_handler;

            if (syncppg_callback == null)
            {
                syncppg_callback = new SyncPPG_Stream_Cb(syncppg_cb);
            }
            subscribe_syncppg(syncppg_callback);
        }


        /// <summary>
        /// A method that subscribe to ADPD sensor.
        /// This method internally invokes subscribe_adpd().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeADPD(ADPDCallbackEventHandler adpd_handler)
        {
            // Both native ADPD delegates are created once and passed together, but only summed
            // samples reach a public event.
            ADPDSUM_CallbackEvent += adpd_handler;

            if (adpdSUM_callback == null)
            {
                adpdSUM_callback = new adpd_stream_sum(adpd_sum_cb);
            }
            if (adpd4CH_callback == null)
            {
                adpd4CH_callback = new adpd_stream_4ch(adpd_4ch_cb);
            }
            subscribe_adpd(adpdSUM_callback, adpd4CH_callback);
        }

        /// <summary>
        /// A method that subscribe to ADXL sensor.
        /// This method internally invokes subscribe_adxl().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeADXL(ADXLCallbackEventHandler adxl_handler)
        {
            // Unguarded attach with a discarded native status; compare sdk_subscribe_ADXL, which
            // guards the attach and returns the status.
            ADXL_CallbackEvent += adxl_handler;
            if (adxl_callback == null)
            {
                adxl_callback = new adxl_stream_Cb(adxl_cb);
            }
            subscribe_adxl(adxl_callback);
        }

        /// <summary>
        /// A method that subscribe to ECG sensor.
        /// This method internally invokes subscribe_ecg().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeECG(ECGCallbackEventHandler ecg_handler)
        {
            // Unguarded attach; the status from subscribe_ecg is discarded.
            ECG_CallbackEvent += ecg_handler;
            if (ecg_callback == null)
            {
                ecg_callback = new ecg_stream_cb(ecg_cb);
            }
            subscribe_ecg(ecg_callback);
        }

        /// <summary>
        /// A method that subscribe to EDA sensor.
        /// This method internally invokes subscribe_eda().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeEDA(EDACallbackEventHandler eda_handler)
        {
            // Unguarded attach; the status from subscribe_eda is discarded.
            EDA_CallbackEvent += eda_handler;
            if (eda_callback == null)
            {
                eda_callback = new eda_stream_cb(eda_cb);
            }
            subscribe_eda(eda_callback);
        }

        /// <summary>
        /// A method that subscribe to Temperature sensor.
        /// This method internally invokes subscribe_temperature().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeTemperature(TemperatureCallbackEventHandler temp_handler)
        {
            // Unguarded attach; the temperature delegate is shared with the set, start and
            // per-source stream paths.
            Temperature_CallbackEvent += temp_handler;
            if (temperature_callback == null)
            {
                temperature_callback = new temperature_stream_cb(temperature_cb);
            }
            subscribe_temperature(temperature_callback);
        }

        /// <summary>
        /// A method that subscribe to AGC.
        /// This method internally invokes subscribe_agc().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeAGC(AGCCallbackEventHandler agc_handler)
        {
            // Attaches to the AGC event shared with static AGC and subscribes dynamic AGC
            // natively.
            AGC_CallbackEvent += agc_handler;
            if (agc_callback == null)
            {
                agc_callback = new agc_stream_cb(agc_cb);
            }
            subscribe_agc(agc_callback);
        }

        /// <summary>
        /// A method that subscribe to HRV sensor.
        /// This method internally invokes subscribe_hrv().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeHRV(HRVCallbackEventHandler hrv_handler)
        {
            // Unguarded attach; the status from subscribe_hrv is discarded.
            HRV_CallbackEvent += hrv_handler;
            if (hrv_callback == null)
            {
                hrv_callback = new hrv_stream_cb(hrv_cb);
            }
            subscribe_hrv(hrv_callback);
        }
        /// <summary>
        /// A method that subscribe to Pedometer.
        /// This method internally invokes subscribe_ped().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribePedometer(PedometerCallbackEventHandler ped_handler)
        {
            // Same behavior as sdk_subscribe_Pedometer except that the status is discarded.
            Pedometer_CallbackEvent += ped_handler;

            if (pedometer_callback == null)
            {
                pedometer_callback = new pedometer_stream_cb(pedometer_cb);
            }
            subscribe_ped(pedometer_callback);
        }

        /// <summary>
        /// A method that subscribe to battery state.
        /// This method internally invokes subscribe_battery().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeBattery(BatteryCallbackEventHandler battery_handler)
        {
            // Unguarded attach; the status from subscribe_battery is discarded.
            Battery_CallbackEvent += battery_handler;
            if (battery_callback == null)
            { 
             battery_callback = new battery_stream_cb(battery_cb);
                }
            subscribe_battery(battery_callback);
        }

        /// <summary>
        /// A method that subscribe to SQI.
        /// This method internally invokes subscribe_sqi().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribeSQI(SQI_CallbackEventHandler sqi_handler)
        {
            // Unguarded attach; the status from subscribe_sqi is discarded.
            sqi_stream_CallbackEvent += sqi_handler;
            if (sqi_callback == null)
            {
                sqi_callback = new sqi_stream_cb(sqiStream_cb);
            }
            subscribe_sqi(sqi_callback);
        }

        /// <summary>
        /// A method that subscribe to PSM.
        /// This method internally invokes subscribe_PSM().
        /// both methods are mapped by name.
        /// </summary>
        public void subscribePSM(PSM_SOURCE_STREAM_ENUM src, PSM_CallbackEventHandler psm_handler)
        {
            // One delegate and one event serve every PSM source, so handlers added for different
            // sources all receive every source's data; each call attaches the handler again.
            psm_stream_CallbackEvent += psm_handler;
            if (psm_callback == null)
            {
                psm_callback = new psm_stream_cb(psmStream_cb);
            }
            subscribe_PSM(src, psm_callback);
        }

        /// <summary>
        /// A method that unsubscribe from running stream.
        /// This method internally invokes unsubscribe_stream().
        /// both methods are mapped by name.
        /// </summary>
        public void unsubscribeStream(Sensors sensor)
        {
            // Generic unsubscribe used by the per-sensor unsubscribe methods below; it leaves
            // every delegate field and event untouched.
            unsubscribe_stream(sensor);
        }

        /// <summary>
        /// A method that unsubscribe to PPG
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribePPG(PPGCallbackEventHandler ppgHandler)
        {
            // Removes one copy of the handler and keeps ppg_callback, so the next PPG subscribe
            // reuses the same delegate; SyncPPG handlers stay attached.
            PPG_CallbackEvent -= ppgHandler;
            unsubscribeStream(Sensors.PPG);
        }

        /// <summary>
        /// A method that unsubscribe to ppgSync
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeSyncPPG(SyncPPGCallbackEventHandler syncppgHandler)
        {
            // Keeps syncppg_callback, which the PPG paths still pass to native code.
            SyncPPG_CallbackEvent -= syncppgHandler;
            unsubscribeStream(Sensors.SYNCPPG);
        }

        /// <summary>
        /// A method that unsubscribe to ADPD
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeADPD(ADPDCallbackEventHandler adpdHandler)
        {
            // Detaches only summed-ADPD handlers; both ADPD delegates stay referenced.
            ADPDSUM_CallbackEvent -= adpdHandler;
            unsubscribeStream(Sensors.ADPD);
        }

        /// <summary>
        /// A method that unsubscribe to ADXL
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeADXL(ADXLCallbackEventHandler adxlHandler)
        {
            // Handler removed and native stream unsubscribed; adxl_callback is kept for reuse.
            ADXL_CallbackEvent -= adxlHandler;
            unsubscribeStream(Sensors.ADXL);
        }

        /// <summary>
        /// A method that unsubscribe to ECG
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeECG(ECGCallbackEventHandler ecgHandler)
        {
            // Handler removed and native stream unsubscribed; ecg_callback is kept for reuse.
            ECG_CallbackEvent -= ecgHandler;
            unsubscribeStream(Sensors.ECG);
        }

        /// <summary>
        /// A method that unsubscribe to EDA
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeEDA(EDACallbackEventHandler edaHandler)
        {
            // Handler removed and native stream unsubscribed; eda_callback is kept for reuse.
            EDA_CallbackEvent -= edaHandler;
            unsubscribeStream(Sensors.EDA);
        }

        /// <summary>
        /// A method that unsubscribe to Temperature
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeTemperature(TemperatureCallbackEventHandler tempHandler)
        {
            // Handler removed and native stream unsubscribed; temperature_callback is kept for
            // reuse.
            Temperature_CallbackEvent -= tempHandler;
            unsubscribeStream(Sensors.TEMPERATURE);
        }

        /// <summary>
        /// A method that unsubscribe to BIA
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeBIA(BIACallbackEventHandler biaHandler)
        {
            // Detaches only the raw BIA handler; BIA algorithm handlers stay attached.
            BIA_CallbackEvent -= biaHandler;
            unsubscribeStream(Sensors.BIA);
        }

        /// <summary>
        /// A method that unsubscribe to AGC
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeAGC(AGCCallbackEventHandler agcHandler)
        {
            // Unsubscribes dynamic AGC natively; handlers on the shared AGC event used by static
            // AGC lose this handler too.
            AGC_CallbackEvent -= agcHandler;
            unsubscribeStream(Sensors.AGC);
        }

        /// <summary>
        /// A method that unsubscribe to HRV
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeHRV(HRVCallbackEventHandler hrvHandler)
        {
            // Handler removed and native stream unsubscribed; hrv_callback is kept for reuse.
            HRV_CallbackEvent -= hrvHandler;
            unsubscribeStream(Sensors.HRV);
        }

        /// <summary>
        /// A method that unsubscribe to pedometer
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribePedometer(PedometerCallbackEventHandler pedometerHandler)
        {
            // Same effect as sdk_unsubscribe_Pedometer.
            Pedometer_CallbackEvent -= pedometerHandler;
            unsubscribeStream(Sensors.PEDOMETER);
        }

        /// <summary>
        /// A method that unsubscribe to battery
        /// This method internally invokes unsubscribeStream()
        /// </summary>
        public void unsubscribeBattery(BatteryCallbackEventHandler batteryHandler)
        {
            Battery_CallbackEvent -= batteryHandler;
            // Battery uses Sensors.PM as its sensor value here, matching
            // sdk_reset_battery_callback.
            unsubscribeStream(Sensors.PM);
        }

        /// <summary>
        /// A method that unsubscribe to PSM
        /// This method internally invokes unsubscribe_PSM()
        /// </summary>
        public void unsubscribePSM(PSM_SOURCE_STREAM_ENUM src, PSM_CallbackEventHandler psmHandler)
        {
            // The native unsubscribe targets one source, but the handler is removed from the event
            // shared by every source, so it also stops receiving data from sources still
            // subscribed.
            psm_stream_CallbackEvent -= psmHandler;
            unsubscribe_PSM(src);
        }


        /// <summary>
        /// A method that subscribe to adpd4xxx.
        /// This method internally invokes subscribe_adpd4xxx().
        /// </summary>
        public void subscribeadpd4xxx(ADPD4XXX_SOURCE src, ADPD4xxx_CallbackEventHandler adpd4xxxHandler)
        {
            // Takes the source already typed as ADPD4XXX_SOURCE and attaches the handler on every
            // call; the native status is discarded.
            adpd4xxx_stream_CallbackEvent += adpd4xxxHandler;
            if (adpd4xxx_callback == null)
            {
                adpd4xxx_callback = new adpd4xxx_stream_cb(adpd4xxx_cb);
            }
            subscribe_adpd4xxx(src, adpd4xxx_callback);
        }

        /// <summary>
        /// A method that unsubscribe to adpd4xxx.
        /// This method internally invokes unsubscribe_adpd4xxx().
        /// both methods are mapped by name.
        /// </summary>
        public void unsubscribeadpd4xxx(ADPD4XXX_SOURCE src, ADPD4xxx_CallbackEventHandler adpd4xxxHandler)
        {
            // The handler leaves the event shared by all slots even though only src is
            // unsubscribed natively.
            adpd4xxx_stream_CallbackEvent -= adpd4xxxHandler;
            unsubscribe_adpd4xxx(src);
        }

        //adpd4xxx interrupt callback
        /// <summary>
        /// A method that subscribe to adpd4xxx interrupts.
        /// This method internally invokes subscribe_adpd4xxx_interrupt().
        /// </summary>
        public void subscribeadpd4xxxInterrupt(ADPD4xxx_Interrupt_CallbackEventHandler adpd4xxxHandler)
        {
            // Attaches on every call; the interrupt delegate is created once and reused.
            adpd4xxx_interrupt_CallbackEvent += adpd4xxxHandler;
            if (adpd4xxx_interrupt_callback == null)
            {
                adpd4xxx_interrupt_callback = new adpd4xxx_interrupt_stream_cb(adpd4xxx_interrupt_cb);
            }
            subscribe_adpd4xxx_interrupt(adpd4xxx_interrupt_callback);
        }

        /// <summary>
        /// A method that unsubscribe to adpd4xxx interrupts.
        /// This method internally invokes unsubscribe_adpd4xxx_interrupt().
        /// </summary>
        public void unsubscribeadpd4xxxInterrupt( ADPD4xxx_Interrupt_CallbackEventHandler adpd4xxxHandler)
        {
            // Removes one copy of the handler and unsubscribes all interrupt data natively; the
            // delegate field is kept.
            adpd4xxx_interrupt_CallbackEvent -= adpd4xxxHandler;
            unsubscribe_adpd4xxx_interrupt();
        }

        /// <summary>
        /// A method that load config to adpdxxx.
        /// This method internally invokes adpd4xxx_load_cfg().
        /// both methods are mapped by name.
        /// </summary>
        public SDKStatus loadconfigADPDxxx()
        {
            // Returns the raw status, unlike sdk_adpd4xxx_load_config, which reduces it to a bool.
            SDKStatus ret = adpd4xxx_load_cfg();
            return ret;
        }
        /// <summary>
        /// A method that calibrate clock adpdxxx.
        /// This method internally invokes adpd4xxx_calibrate_clock().
        /// both methods are mapped by name.
        /// </summary>
        public SDKStatus clockcalibrationADPDxxx(byte deviceid)
        {
            // The byte is passed to native code as the clock calibration id, unchanged.
            SDKStatus ret = adpd4xxx_calibrate_clock(deviceid);
            return ret;
        }

        /// <summary>
        /// A method that load config to adpd.
        /// This method internally invokes adpd_loadConfig().
        /// both methods are mapped by name.
        /// </summary>
        public SDKStatus loadconfigADPD(SENSOR_ADPD_DEVICE_ID deviceid)
        {
            // Returns the raw status of the same call sdk_adpd_load_config makes.
            SDKStatus ret = adpd_loadConfig(deviceid);
            return ret;
        }
        /// <summary>
        /// A method that calibrate clock adpd.
        /// This method internally invokes adpd_clockCalibration().
        /// both methods are mapped by name.
        /// </summary>
        public SDKStatus clockcalibrationADPD()
        {
            // Returns the raw status of the same call sdk_adpd_clock_calibration makes.
            SDKStatus ret = adpd_clockCalibration();
            return ret;
        }

        /// <summary>
        /// A method that load config to ppg.
        /// This method internally invokes ppg_load_lcfg().
        /// both methods are mapped by name.
        /// </summary>
        public SDKStatus loadconfigPPG(SENSOR_PPG_LCFG_ID config_id)
        {
            // Returns the raw status; sdk_ppg_set_lcfg makes the same call and returns a bool.
            SDKStatus ret = ppg_load_lcfg(config_id);
            return ret;
        }

        /// <summary>
        /// A method that start stream for sensor
        /// This method internally invokes start_stream().
        /// both methods are mapped by name.
        /// </summary>
        public void startStream(Sensors sensor)
        {
            // Discards the native status, so unlike sdk_start_stream it never sets the battery-low
            // flag.
            start_stream(sensor);
        }

        /// <summary>
        /// A method that stop stream for sensor
        /// This method internally invokes stop_stream().
        /// both methods are mapped by name.
        /// </summary>
        public void stopStream(Sensors sensor)
        {
            // Same call as sdk_stop_stream.
            stop_stream(sensor);
        }

        /// <summary>
        /// A method that read register for sensor
        /// This method internally invokes read_registers().
        /// </summary>
        public int[] readRegister(Sensors sensor, uint[] address)
        {
            // address.Length is passed as the count, so a null array throws before the native
            // call. The result has reg.length entries as reported by native code; for example,
            // reading two addresses where native reports length 2 returns Value[0] and Value[1]
            // widened from the marshaled ints.
            Registers reg = new Registers();
            read_registers(sensor, address, address.Length, out reg);
            int[] readAdd = new int[reg.length];
            for (int i = 0; i < reg.length; i++)
            {
                readAdd[i] = reg.address[i];
            }
            int[] Values = new int[reg.length];
            for (int i = 0; i < reg.length; i++)
            {
                Values[i] = reg.Value[i];
            }
            return Values;
        }

        /// <summary>
        /// A method that write register for sensor
        /// This method internally invokes write_register().
        /// both methods are mapped by name.
        /// </summary>
        public void write_registers(Sensors sensor, int[] address, int[] value)
        {
            // Both arrays are sized 230 to match the SizeConst of the marshaled Registers fields.
            // reg.length comes from address.Length only: two addresses with values {5, 6} give
            // length 2, entries 0 and 1 filled and the rest zero.
            Registers reg = new Registers();
            reg.address = new int[230];
            // More than 230 addresses or values throw IndexOutOfRangeException here, before
            // anything is sent.
            for (int i = 0; i < address.Length; i++)
            {
                reg.address[i] = address[i];
            }
            reg.Value = new int[230];
            for (int i = 0; i < value.Length; i++)
            {
                reg.Value[i] = value[i];
            }
            // A value array longer than the address array is copied but ignored by the length; a
            // shorter one leaves zeros in the trailing used slots.
            reg.length = (short)address.Length;
            write_register(sensor, ref reg);
        }


        /// <summary>
        /// A method that start ppg
        /// This method internally invokes startPPG().
        /// both methods are mapped by name.
        /// </summary>
        public void start_PPG(PPGCallbackEventHandler ppg_cb_handler, SyncPPGCallbackEventHandler syncppg_cb_handler)
        {
            // Both handlers are attached on every call, unlike the guarded set and subscribe PPG
            // methods.
            PPG_CallbackEvent += ppg_cb_handler;

            if (ppg_callback == null)
            {
                ppg_callback = new PPG_Stream_Cb(ppg_cb);
            }

            SyncPPG_CallbackEvent += syncppg_cb_handler;

            if (syncppg_callback == null)
            {
                syncppg_callback = new SyncPPG_Stream_Cb(syncppg_cb);
            }

            // Starts PPG with both delegates; the L2_COMMAND_STATUS result is discarded.
            startPPG(ppg_callback,syncppg_callback);
        }

        /// <summary>
        /// A method that start adpd
        /// This method internally invokes startADPD().
        /// both methods are mapped by name.
        /// </summary>
        public void start_ADPD(ADPDCallbackEventHandler adpd_handler)
        {
            // Same delegate setup as subscribeADPD, then starts the stream; the status is
            // discarded.
            ADPDSUM_CallbackEvent += adpd_handler;

            if (adpdSUM_callback == null)
            {
                adpdSUM_callback = new adpd_stream_sum(adpd_sum_cb);
            }
            if (adpd4CH_callback == null)
            {
                adpd4CH_callback = new adpd_stream_4ch(adpd_4ch_cb);
            }
            startADPD(adpdSUM_callback,adpd4CH_callback);
        }

        /// <summary>
        /// A method that start adxl
        /// This method internally invokes startADXL().
        /// both methods are mapped by name.
        /// </summary>
        public void start_ADXL(ADXLCallbackEventHandler adxl_handler)
        {
            // Handler attached on every call; the start status is discarded.
            ADXL_CallbackEvent += adxl_handler;

            if (adxl_callback == null)
            {
                adxl_callback = new adxl_stream_Cb(adxl_cb);
            }

            startADXL(adxl_callback);
        }

        /// <summary>
        /// A method that start ecg
        /// This method internally invokes startECG().
        /// both methods are mapped by name.
        /// </summary>
        public void start_ECG(ECGCallbackEventHandler ecg_handler)
        {
            // Handler attached on every call; the start status is discarded.
            ECG_CallbackEvent += ecg_handler;

            if (ecg_callback == null)
            {
                ecg_callback = new ecg_stream_cb(ecg_cb);
            }

            startECG(ecg_callback);
        }

        /// <summary>
        /// A method that start eda
        /// This method internally invokes startEDA().
        /// both methods are mapped by name.
        /// </summary>
        public void start_EDA(EDACallbackEventHandler eda_handler)
        {
            // Handler attached on every call; the start status is discarded.
            EDA_CallbackEvent += eda_handler;

            if (eda_callback == null)
            {
                eda_callback = new eda_stream_cb(eda_cb);
            }

            startEDA(eda_callback);
        }

        /// <summary>
        /// A method that start temperature
        /// This method internally invokes startTEMPARATURE().
        /// </summary>
        public void start_Temperature(TemperatureCallbackEventHandler temp_handler)
        {
            // Handler attached on every call; the delegate is shared with the other temperature
            // paths.
            Temperature_CallbackEvent += temp_handler;
            if (temperature_callback == null)
            {
                temperature_callback = new temperature_stream_cb(temperature_cb);
            }
            startTEMPARATURE(temperature_callback);
        }

        /// <summary>
        /// A method that start bia
        /// This method internally invokes startBIA().
        /// both methods are mapped by name.
        /// </summary>
        public void start_BIA(BIACallbackEventHandler bia_handler)
        {
            // Creates only the raw BIA delegate; algorithm results are not wired up by this
            // method.
            BIA_CallbackEvent += bia_handler;
            if (bia_callback == null)
            {
                bia_callback = new bia_stream_cb(bia_cb);
            }
            startBIA(bia_callback);

        }

        /// <summary>
        /// A method that start hrv
        /// This method internally invokes startHRV().
        /// both methods are mapped by name.
        /// </summary>
        public void start_HRV(HRVCallbackEventHandler hrv_handler)
        {
            // Handler attached on every call; the start status is discarded.
            HRV_CallbackEvent += hrv_handler;
            if (hrv_callback == null)
            {
                hrv_callback = new hrv_stream_cb(hrv_cb);
            }
            startHRV(hrv_callback);
        }

        /// <summary>
        /// A method that start pedometer
        /// This method internally invokes startPEDOMETER().
        /// </summary>
        public void start_Pedometer(PedometerCallbackEventHandler ped_handler)
        {
            // Identical in effect to sdk_start_Pedometer.
            Pedometer_CallbackEvent += ped_handler;

            if (pedometer_callback == null)
            {
                pedometer_callback = new pedometer_stream_cb(pedometer_cb);
            }
            startPEDOMETER(pedometer_callback);
        }

        /// <summary>
        /// A method that start battery
        /// This method internally invokes startBATTERY().
        /// </summary>
        public void start_Battery(BatteryCallbackEventHandler battery_handler)
        {
            // Handler attached on every call; the delegate is shared with the other battery paths.
            Battery_CallbackEvent += battery_handler;
            if (battery_callback == null)
            {
                battery_callback = new battery_stream_cb(battery_cb);
            }
            startBATTERY(battery_callback);
        }

        /// <summary>
        /// A method that stop ppg
        /// This method internally invokes stopPPG().
        /// both methods are mapped by name.
        /// </summary>
        public void stop_PPG(PPGCallbackEventHandler ppgHandler, SyncPPGCallbackEventHandler syncppgHandler)
        {
            // Detaches both handlers before stopping; both delegate fields stay set for reuse.
            PPG_CallbackEvent -= ppgHandler;
            SyncPPG_CallbackEvent -= syncppgHandler;
            stopPPG();
        }

        /// <summary>
        /// A method that stop adpd
        /// This method internally invokes stopADPD().
        /// both methods are mapped by name.
        /// </summary>
        public void stop_ADPD(ADPDCallbackEventHandler adpdHandler)
        {
            // Only summed-ADPD handlers are detached.
            ADPDSUM_CallbackEvent -= adpdHandler;
            stopADPD();
        }

        /// <summary>
        /// A method that stop adxl
        /// This method internally invokes stopADXL().
        /// both methods are mapped by name.
        /// </summary>
        public void stop_ADXL(ADXLCallbackEventHandler adxlHandler)
        {
            // Detach, then native stop; the status is discarded.
            ADXL_CallbackEvent -= adxlHandler;
            stopADXL();
        }

        /// <summary>
        /// A method that stop ecg
        /// This method internally invokes stopECG().
        /// both methods are mapped by name.
        /// </summary>
        public void stop_ECG(ECGCallbackEventHandler ecgHandler)
        {
            // Detach, then native stop; the status is discarded.
            ECG_CallbackEvent -= ecgHandler;
            stopECG();
        }

        /// <summary>
        /// A method that stop eda
        /// This method internally invokes stopEDA().
        /// both methods are mapped by name.
        /// </summary>
        public void stop_EDA(EDACallbackEventHandler edaHandler)
        {
            // Detach, then native stop; the status is discarded.
            EDA_CallbackEvent -= edaHandler;
            stopEDA();
        }

        /// <summary>
        /// A method that stop temperature
        /// This method internally invokes stopTEMPARATURE().
        /// </summary>
        public void stop_Temperature(TemperatureCallbackEventHandler tempHandler)
        {
            // Detach, then native stop; the temperature delegate stays shared.
            Temperature_CallbackEvent -= tempHandler;
            stopTEMPARATURE();
        }

        /// <summary>
        /// A method that stop bia
        /// This method internally invokes stopBIA().
        /// both methods are mapped by name.
        /// </summary>
        public void stop_BIA(BIACallbackEventHandler biaHandler)
        {
            // Detach of the raw BIA handler only, then native stop.
            BIA_CallbackEvent -= biaHandler;
            stopBIA();
        }

        /// <summary>
        /// A method that stop hrv
        /// This method internally invokes stopHRV().
        /// both methods are mapped by name.
        /// </summary>
        public void stop_HRV(HRVCallbackEventHandler hrvHandler)
        {
            // Detach, then native stop; the status is discarded.
            HRV_CallbackEvent -= hrvHandler;
            stopHRV();
        }

        /// <summary>
        /// A method that stop pedometer
        /// This method internally invokes stopPEDOMETER().
        /// </summary>
        public void stop_Pedometer(PedometerCallbackEventHandler pedometerHandler)
        {
            Pedometer_CallbackEvent -= pedometerHandler;
            // Detach, then native stop; the status is discarded.
            stopPEDOMETER();
        }

        /// <summary>
        /// A method that stop battery
        /// This method internally invokes stopBATTERY().
        /// </summary>
        public void stop_Battery(BatteryCallbackEventHandler batteryHandler)
        {
            Battery_CallbackEvent -= batteryHandler;
            // Detach, then native stop; the status is discarded.
            stopBATTERY();
        }

    



        /// <summary>
        /// A method that delete config to sensor.
        /// This method internally invokes dcb_deleteConfig().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_dcb_deleteConfig(Sensors sensorType)
        {
            // true only for SDK_OK.
            SDKStatus ret = dcb_deleteConfig(sensorType);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that delete configs related to app in sensor.
        /// This method internally invokes dcb_deleteAppConfig().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_dcb_deleteConfig(Sensors sensorType, DCB_DATA_FLAG dcbState)
        {
            // Overload with a DCB_DATA_FLAG, which goes to the app-config delete import instead.
            SDKStatus ret = dcb_deleteAppConfig(sensorType, dcbState);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that write to dacb register for sensor.
        /// This method internally invokes dcb_writeReg().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_DCB_Write(Sensors sensor, ref DCBRegisters pReg)
        {
            // DCBRegisters.address and Value must be 230-element arrays to marshal; length,
            // numPackets and state are passed as set by the caller.
            SDKStatus ret = dcb_writeReg(sensor, ref pReg);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that send lcfg packet.
        /// This method internally invokes dcb_setLCFG().
        /// </summary>
        public bool sdk_DCB_lcfg(Sensors sensor)
        {
            // true only for SDK_OK.
            SDKStatus ret = dcb_setLCFG(sensor);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that read from dacb register for sensor.
        /// This method internally invokes dcb_readReg().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_DCB_Read(Sensors sensor, ref DCBRegisters pReg)
        {
            // Native code fills the caller's struct; there is no status to check.
            dcb_readReg(sensor, ref pReg);
        }

        /// <summary>
        /// A method that set ecg callback.
        /// This method internally invokes subscribe_ecg().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_ECG(ECGCallbackEventHandler ecg_handler)
        {
            // Guarded attach: if subscribeECG or start_ECG already created ecg_callback, this
            // handler is not attached.
            if (ecg_callback == null)
            {
                ECG_CallbackEvent += ecg_handler;
                ecg_callback = new ecg_stream_cb(ecg_cb);
            }
            APP_COMMON_STATUS ret = subscribe_ecg(ecg_callback);
            return ret;
        }

        /// <summary>
        /// Clears ecg_callback, which the unguarded ECG paths will then recreate on their next
        /// call.
        /// </summary>
        public void sdk_unsubscribe_ECG(ECGCallbackEventHandler ecg_handler)
        {
            if (ecg_callback != null)
            {
                ECG_CallbackEvent -= ecg_handler;
                ecg_callback = null;
            }
            unsubscribe_stream(Sensors.ECG);
        }


        /// <summary>
        /// A method that set baseline imp. value on device.
        /// This method internally invokes eda_set_baseline_impedance().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_eda_set_imp(ref set_baseline_imp imp_value)
        {
            // The struct goes by reference; only SDK_OK yields true.
            SDKStatus ret = eda_set_baseline_impedance(ref imp_value);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that get baseline imp. value from device.
        /// This method internally invokes eda_get_baseline_impedance().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_eda_get_imp(ref get_baseline_imp imp_value)
        {
            // Native code fills imp_value; its contents on a false result are whatever native code
            // left there.
            SDKStatus ret = eda_get_baseline_impedance(ref imp_value);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that load config to eda.
        /// This method internally invokes eda_load_cfg().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_eda_load_config()
        {
            // true only for SDK_OK.
            SDKStatus ret = eda_load_cfg();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that reset impedance.
        /// This method internally invokes eda_reset_baseline_impedance().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_eda_reset_impedance()
        {
            // true only for SDK_OK.
            SDKStatus ret = eda_reset_baseline_impedance();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that set eda callback.
        /// This method internally invokes subscribe_eda().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_EDA(EDACallbackEventHandler eda_handler)
        {
            // Guarded attach shared with the other EDA paths; returns the native status.
            if (eda_callback == null)
            {
                EDA_CallbackEvent += eda_handler;
                eda_callback = new eda_stream_cb(eda_cb);
            }
            APP_COMMON_STATUS ret = subscribe_eda(eda_callback);
            return ret;
        }

        /// <summary>
        /// Removes the handler only while eda_callback is set, then clears it and unsubscribes
        /// Sensors.EDA natively.
        /// </summary>
        public void sdk_unsubscribe_EDA(EDACallbackEventHandler eda_handler)
        {
            if (eda_callback != null)
            {
                EDA_CallbackEvent -= eda_handler;
                eda_callback = null;
            }
            unsubscribe_stream(Sensors.EDA);
        }

        /// <summary>
        /// A method that enable automatic rtia scaling.
        /// This method internally invokes eda_dynamicScaling().
        /// </summary>
        public bool sdk_rtia_auto_scale_enable(bool isEnable, ushort minScale, ushort maxScale, ushort lprtiasel)
        {
            // All four scaling arguments are passed unchanged; there is no range check here.
            SDKStatus ret = eda_dynamicScaling(isEnable, minScale, maxScale, lprtiasel);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that get rtia auto scale table.
        /// This method internally invokes eda_get_rtia_cal_table().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_get_rtiaCalTable(ref RtiaTable rtiaTable)
        {
            // Fills the caller's table: two arrays of 27 values plus the header fields.
            eda_get_rtia_cal_table(ref rtiaTable);
        }

        /// <summary>
        /// A method that recalibrate rrtia table.
        /// This method internally invokes eda_calibrateRTIA_table().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_rtia_recalibration(ref RtiaTable rtiaTable)
        {
            // The table goes by reference; only SDK_OK yields true.
            SDKStatus ret = eda_calibrateRTIA_table(ref rtiaTable);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that Delete rtia table.
        /// This method internally invokes eda_deleteRTIA_table().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_rtia_delete()
        {
            // true only for SDK_OK.
            SDKStatus ret = eda_deleteRTIA_table();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        

        /// <summary>
        /// A method that check file system status.
        /// This method internally invokes fsapp_status().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public byte sdk_fsStatus()
        {
            // Returns the native byte as it is, with no mapping to an enum.
            byte ret = 0;
            ret = fsapp_status();
            return ret;
        }

        /// <summary>
        /// A method that Find config file.
        /// This method internally invokes fsapp_find_config_file().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_fs_find_configFile(ref bool status)
        {
            // Reports through the ref flag rather than a return value: true only for SDK_OK.
            SDKStatus ret = fsapp_find_config_file();
            if (ret == SDKStatus.SDK_OK)
            {
                status = true;
            }
            else
            {
                status = false;
            }
        }

        /// <summary>
        /// A method that delete Config file.
        /// This method internally invokes fsapp_delete_config_file().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public byte sdk_fs_DeleteConfigFIle()
        {
            // Raw byte result from the native delete.
            byte ret = 0;
            ret = fsapp_delete_config_file();
            return ret;
        }

        /// <summary>
        /// A method that subscribe stream such as temp,ppg,adxl,ecg,eda,syncppg,battery,pedometer.
        /// This method internally invokes fsapp_subscribe().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_fs_subscribe(fs_ENUM_STREAM stream)
        {
            // FS_CMD_SUBSCRIBER_ADDED is the only success case. FS_SUB_FAILED_BATTERY_LOW also
            // sets is_fs_sub_battery_low on the transfer class; any other status just prints a
            // message and returns false.
            FSSTATUS ret = fsapp_subscribe(stream);
            if (ret == FSSTATUS.FS_CMD_SUBSCRIBER_ADDED)
            {
                Console.WriteLine("FS_CMD_SUBSCRIBER_ADDED");
                return true;
            }
            else if (ret == FSSTATUS.FS_SUB_FAILED_BATTERY_LOW)
            {
                Console.WriteLine("FS_SUB_FAILED_BATTERY_LOW");
                uarttransferclass.is_fs_sub_battery_low = true;
                return false;
            }
            else
            {
                Console.WriteLine("FS_CMD_SUBSCRIBER_ADDED Failed");
                return false;
            }

        }

        /// <summary>
        /// A method that Unsubscribe stream such as temp,ppg,adxl,ecg,eda,syncppg,battery,pedometer.
        /// This method internally invokes fsapp_unsubscribe().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_fs_unsubscribe(fs_ENUM_STREAM stream)
        {
            // true only for SDK_OK.
            SDKStatus ret = fsapp_unsubscribe(stream);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that check filecount in file system.
        /// This method internally invokes fsapp_get_file_count().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public UInt16 sdk_get_fileCount()
        {
            // Starts at 0, so if native code does not write the value the caller gets 0.
            ushort fileCnt = 0;
            fsapp_get_file_count(ref fileCnt);
            return fileCnt;
        }

        /// <summary>
        /// A method that get volume info.
        /// This method internally invokes fsapp_volume_info().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_getVolumeInfo(ref uint total_Memory, ref uint used_Memory, ref ushort free_Memory)
        {
            // Native code writes directly into the caller's three variables.
            fsapp_volume_info(ref total_Memory, ref used_Memory, ref free_Memory);
        }

        /// <summary>
        /// A method that format file system.
        /// This method internally invokes fsapp_format().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public bool sdk_fs_format()
        {
            // true only for SDK_OK.
            SDKStatus ret = fsapp_format();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that do logging start in file system.
        /// This method internally invokes fsapp_logStart().
        /// </summary>
        /// 
        public FSSTATUS sdk_fs_logStart()
        {
            // Raw FSSTATUS for the caller to interpret.
            FSSTATUS ret = fsapp_logStart();
            return ret;
        }

        /// <summary>
        /// A method that do logging stop in file system.
        /// This method internally invokes fsapp_logStop().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public FSSTATUS sdk_fs_logStop()
        {
            // Raw FSSTATUS for the caller to interpret.
            FSSTATUS ret = fsapp_logStop();
            return ret;
        }

        /// <summary>
        /// A method that do logging append in file system.
        /// This method internally invokes fsapp_append().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public FSSTATUS sdk_fs_append()
        {
            // Raw FSSTATUS for the caller to interpret.
            FSSTATUS ret = fsapp_append();
            return ret;
        }

        /// <summary>
        /// A method that maintains log of currently enabled configuration.
        /// This method internally invokes fsapp_config_log().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public FSSTATUS sdk_fs_ConfiglogStart(bool enable)
        {
            // The native byte is cast straight to FSSTATUS, so its numeric value must line up with
            // that enum's values.
            FSSTATUS ret = (FSSTATUS)fsapp_config_log(enable);
            return ret;
        }

        /// <summary>
        /// length is a short, so buffers are described to native code with at most 32767 bytes per
        /// call; exceptions are printed and swallowed.
        /// </summary>
        public void sdk_fs_config_write(byte[] buffer, short length, bool isEOF)
        {
            try
            {
                fsapp_config_write(buffer, length, isEOF);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in sdk_fs_config_write() = " + ex);
            }
        }

        /// <summary>
        /// A method that list files present in file system.
        /// This method internally invokes fsapp_ls().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_fs_ls(FS_ls_CallbackEventHandler ls_handler)
        {
            // Guarded attach: only the handler passed while fs_ls_callback is null is attached,
            // and later calls reuse it until sdk_deinit_fs_ls_callback runs.
            if (fs_ls_callback == null)
            {
                fs_ls_CallbackEvent += ls_handler;
                fs_ls_callback = new fs_ls_stream_cb(fsls_cb);
            }
            fsapp_ls(fs_ls_callback);
        }

        /// <summary>
        /// Purely managed: detaches the handler and clears the delegate without any native call.
        /// </summary>
        public void sdk_deinit_fs_ls_callback(FS_ls_CallbackEventHandler ls_handler)
        {
            if (fs_ls_callback != null)
            {
                fs_ls_CallbackEvent -= ls_handler;
                fs_ls_callback = null;
            }
        }

        /// <summary>
        /// In the default unchecked context the casts truncate: roll_over 256 becomes 0 and
        /// chunk_num 70000 becomes 4464, so callers must keep values within byte and ushort range.
        /// </summary>
        public void sdk_fsapp_get_stream_chunk(byte type, int roll_over, int chunk_num, int page_num, string filename, ref fs_stream_cb_data pData)
        {

            fsapp_get_stream_chunk(type, (byte)roll_over, (ushort)chunk_num, (ushort)page_num, filename, ref pData);
        }

        /// <summary>
        /// A method that download file from fiile system .
        /// This method internally invokes fsapp_get().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_fs_download_stream(string fileName, FS_Stream_CallbackEventHandler fs_stream_handler)
        {
            // Guarded attach; the stream delegate is shared with sdk_fs_resume_stream, so
            // whichever runs first decides the attached handler.
            if (fs_stream_callback == null)
            {
                fs_stream_CallbackEvent += fs_stream_handler;
                fs_stream_callback = new fs_stream_cb(fsStream_cb);
            }
            fsapp_get(fileName, fs_stream_callback);
        }

        /// <summary>
        /// A method that resume file.
        /// This method internally invokes fsapp_resume().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_fs_resume_stream(FS_Stream_CallbackEventHandler fs_stream_handler)
        {
            // Reuses the download delegate and event when one is already held.
            if (fs_stream_callback == null)
            {
                fs_stream_CallbackEvent += fs_stream_handler;
                fs_stream_callback = new fs_stream_cb(fsStream_cb);
            }
            fsapp_resume(fs_stream_callback);
        }

        /// <summary>
        /// A method that get file name , chunk number and page number info if device stream is stoped .
        /// This method internally invokes fsapp_resume_debug_info().
        /// both methods are mapped by name.
        /// </summary>
        public void sdk_fs_resume_debug_info(ref byte page_chunk_number, ref ushort page_number, ref string filename)
        {
            // Outputs are written only after the native call returns; if it throws, the exception
            // is printed and the caller's variables keep their previous values.
            try
            {
                resume_debugInfo dinfo = new resume_debugInfo();
                fsapp_resume_debug_info(ref dinfo);
                page_chunk_number = dinfo.chunkNum;
                page_number = dinfo.pageNum;
                filename = dinfo.fileName;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

        }

        /// <summary>
        /// A method that delete config to low touch.
        /// This method internally invokes lowTouch_dcb_delete_config().
        /// </summary>
        /// 
        public bool sdk_LT_dcb_deleteConfig()
        {
            // true only for SDK_OK.
            SDKStatus ret = lowTouch_dcb_delete_config();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that read 16 bit value using low touch.
        /// This method internally invokes lowTouch_read_ch2_cap().
        /// </summary>
        /// 
        public ushort sdk_LT_read_ch2_cap()
        {
            // Returns the native 16-bit value unchanged.
            ushort val = lowTouch_read_ch2_cap();
            return val;
        }

        /// <summary>
        /// A method that perform function to set date and time.
        /// This method internally invokes pm_set_date_time().
        /// </summary>
        public void sdk_pm_SetDateTime(ref sys_date_time dateInfo)
        {
            // The SDKStatus from pm_set_date_time is discarded, so a failed set is not reported.
            pm_set_date_time(ref dateInfo);
        }

        /// <summary>
        /// A method that perform function to Get date and time.
        /// This method internally invokes pm_get_date_time().
        /// </summary>
        public void sdk_pm_GetDateTime(ref sys_date_time dateInfo)
        {
            // Native code fills the caller's struct.
            pm_get_date_time(ref dateInfo);
        }
        /// <summary>
        /// A method that perform function to Read EEPROM.
        /// This method internally invokes pm_read_EEPROM().
        /// </summary>
        public void sdk_pm_eepromRead(out eeprom_info eepromInfo)
        {
            // The native byte result is discarded; only the out struct reaches the caller.
            pm_read_EEPROM(out eepromInfo);
        }

        /// <summary>
        /// A method that perform function to get MCU version .
        /// This method internally invokes pm_get_mcu_version().
        /// </summary>
        
        public void sdk_pm_getMcu(ref byte mcuType)
        {
            // Native code writes the MCU type into the caller's byte.
            pm_get_mcu_version(ref mcuType);
        }

        /// <summary>
        /// A method that perform function to get system info.
        /// This method internally invokes pm_get_system_info().
        /// </summary>
        public void sdk_pm_getSysInfo(ref int HW_ID, ref int BOM_ID, ref int BATCH, ref int CHIP_ID, ref string p_MAC_ID, ref int watchType)
        {
            // Copies selected fields out of the native system info. device_id is cast from uint to
            // int, so values above int.MaxValue come out negative; mac_addr is at most 12
            // characters because of its 13-character fixed buffer.
            pm_sys_info PMinfo = new pm_sys_info();

            pm_get_system_info(ref PMinfo);

            HW_ID = PMinfo.hw_id;
            BOM_ID = PMinfo.bom_id;
            BATCH = PMinfo.batch_id;
            CHIP_ID = (int)PMinfo.device_id;
            p_MAC_ID = PMinfo.mac_addr;
            watchType = PMinfo.type;
        }


        /// <summary>
        /// A method that get low touch state.
        /// This method internally invokes pm_get_low_touch_status().
        /// </summary>
        public void sdk_pm_getLowTouchStatus(ref byte status)
        {
            // The native byte is copied into the caller's variable unchanged.
            byte retStatus = 0;
            retStatus = pm_get_low_touch_status();
            status = retStatus;
        }

        /// <summary>
        /// A method that do power manager flash reset.
        /// This method internally invokes pm_flash_reset().
        /// </summary>
        /// 
        public bool sdk_pm_flashReset()
        {
            // true only for SDK_OK.
            SDKStatus ret = pm_flash_reset();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that activate touch sensor.
        /// This method internally invokes pm_activateTouchSensor().
        /// </summary>
        public bool sdk_pm_activateTouchSensor()
        {
            // true only for SDK_OK.
            SDKStatus ret = pm_activateTouchSensor();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that deactivate touch sensor.
        /// This method internally invokes pm_deactivateTouchSensor().
        /// </summary>
        public bool sdk_pm_deactivateTouchSensor()
        {
            // true only for SDK_OK.
            SDKStatus ret = pm_deactivateTouchSensor();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that get  status of DACB.
        /// This method internally invokes pm_query_dcb_blk_status().
        /// </summary>
        public bool sdk_pm_dcb_querey_status(IntPtr pValue, ref byte nLength)
        {
            // The caller owns the memory behind pValue; this wrapper neither allocates nor frees
            // it.
            SDKStatus ret = pm_query_dcb_blk_status(pValue, ref nLength);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that enter the bootloader.
        /// This method internally invokes pm_enter_bootloader().
        /// </summary>
        /// 
        public bool sdk_pm_enterbootloader()
        {
            // true only for SDK_OK.
            SDKStatus ret =  pm_enter_bootloader();
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that get manufacture date.
        /// This method internally invokes pm_getManufactureDate().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_pm_getManufactureDate(ref int year, ref int month, ref int date)
        {
            // Native code writes the three date parts into the caller's variables; true only for
            // SDK_OK.
            SDKStatus ret = pm_getManufactureDate(ref year, ref month, ref date);
            if (ret == SDKStatus.SDK_OK)
            {
                 return true;
             }
             else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that read UICR customer registrer
        /// This method internally invokes pm_readUICRCustReg().
        /// </summary>
        public void sdk_pm_readUICRCustReg()
        {

            // Stores the native status on uicr_cust_info, then decodes every field whatever that
            // status is. Each uint turns into up to four ASCII characters, and the pieces are
            // joined in register order.
            uicr_cust_reg_data_info UICR_Cust_Info = new uicr_cust_reg_data_info();
            // Re-reads the shared transfer-class instance before use, replacing whatever the field
            // held.
            uarttransferclass = M2M2UARTTransferClass.Instance;

            uarttransferclass.uicr_cust_info.status = pm_readUICRCustReg(ref UICR_Cust_Info);

            // One register gives the manufacturer name, with trailing NUL bytes removed.
            uarttransferclass.uicr_cust_info.Manufacturer_Name = GetStringFromBytes(UICR_Cust_Info.manu_name);
            string model_num0 = GetStringFromBytes(UICR_Cust_Info.model_num0);
            string model_num1 = GetStringFromBytes(UICR_Cust_Info.model_num1);
            string model_num2 = GetStringFromBytes(UICR_Cust_Info.model_num2);
            string model_num3 = GetStringFromBytes(UICR_Cust_Info.model_num3);
            // Four registers make the model number; each piece is trimmed of trailing NULs on its
            // own, so a short piece is not padded inside the result.
            string modelNum = model_num0 + model_num1 + model_num2 + model_num3;
            uarttransferclass.uicr_cust_info.Model_Number = modelNum;
            string hwrev = Convert.ToString(UICR_Cust_Info.hw_rev0) + Convert.ToString(UICR_Cust_Info.hw_rev1);
            string hw_rev0 = GetStringFromBytes(UICR_Cust_Info.hw_rev0);
            string hw_rev1 = GetStringFromBytes(UICR_Cust_Info.hw_rev1);
            // The hardware revision is built from two registers.
            hwrev = hw_rev0 + hw_rev1;
            uarttransferclass.uicr_cust_info.Hardware_Revision = hwrev;
            string serial_num0 = GetStringFromBytes(UICR_Cust_Info.serial_num0);
            string serial_num1 = GetStringFromBytes(UICR_Cust_Info.serial_num1);
            string serial_num2 = GetStringFromBytes(UICR_Cust_Info.serial_num2);
            // The serial number is built from three registers.
            string serialNum = serial_num0 + serial_num1 + serial_num2;
            uarttransferclass.uicr_cust_info.Serial_Number = serialNum;
            string MDate = Convert.ToString(UICR_Cust_Info.manu_date0) + Convert.ToString(UICR_Cust_Info.manu_date1) + Convert.ToString(UICR_Cust_Info.manu_date2);
            string manu_date0 = GetStringFromBytes(UICR_Cust_Info.manu_date0);
            string manu_date1 = GetStringFromBytes(UICR_Cust_Info.manu_date1);
            string manu_date2 = GetStringFromBytes(UICR_Cust_Info.manu_date2);
            // The manufacturing date is built from three registers.
            MDate = manu_date0 + manu_date1 + manu_date2;
            uarttransferclass.uicr_cust_info.Manufacturing_Date = MDate;
            // The CRC is kept as a decimal string of the raw uint, not decoded as characters.
            uarttransferclass.uicr_cust_info.CRC = Convert.ToString(UICR_Cust_Info.crc_8);
            Console.WriteLine("uarttransferclass.uicr_cust_info.Manufacturer_Name : " + uarttransferclass.uicr_cust_info.Manufacturer_Name);
            Console.WriteLine("uarttransferclass.uicr_cust_info.Model_Number : " + uarttransferclass.uicr_cust_info.Model_Number);
            Console.WriteLine("uarttransferclass.uicr_cust_info.Hardware_Revision : " + uarttransferclass.uicr_cust_info.Hardware_Revision);
            Console.WriteLine("uarttransferclass.uicr_cust_info.Serial_Number : " + uarttransferclass.uicr_cust_info.Serial_Number);
            Console.WriteLine("uarttransferclass.uicr_cust_info.Manufacturing_Date : " + uarttransferclass.uicr_cust_info.Manufacturing_Date);
            Console.WriteLine("uarttransferclass.uicr_cust_info.CRC : " + uarttransferclass.uicr_cust_info.CRC);
        }

        /// <summary>
        /// A method that Write UICR customer registrer
        /// This method internally invokes pm_writeUICRCustReg().
        /// </summary>
        public void sdk_pm_writeUICRCustReg()
        {
            // Reads the strings staged in uicr_cust_info_write and cuts them at fixed offsets.
            // Manufacturer needs 3 characters, model 15 (4+4+4+3), hardware revision 6 (4+2),
            // serial 12 (4+4+4) and date 10 (4+4+2); a shorter string throws
            // ArgumentOutOfRangeException here, and this method does not catch it.
            uicr_cust_reg_data_info UICR_Cust_Info = new uicr_cust_reg_data_info();
            uarttransferclass = M2M2UARTTransferClass.Instance;
            // Three characters get one NUL added in StringtoUint, so they fill a four-byte
            // register.
            UICR_Cust_Info.manu_name = StringtoUint(uarttransferclass.uicr_cust_info_write.Manufacturer_Name.Substring(0, 3));
            UICR_Cust_Info.model_num0 = StringtoUint(uarttransferclass.uicr_cust_info_write.Model_Number.Substring(0, 4));
            UICR_Cust_Info.model_num1 = StringtoUint(uarttransferclass.uicr_cust_info_write.Model_Number.Substring(4, 4));
            UICR_Cust_Info.model_num2 = StringtoUint(uarttransferclass.uicr_cust_info_write.Model_Number.Substring(8, 4));
            // The fourth model register holds only characters 12 to 14.
            UICR_Cust_Info.model_num3 = StringtoUint(uarttransferclass.uicr_cust_info_write.Model_Number.Substring(12, 3));
            UICR_Cust_Info.hw_rev0 = StringtoUint(uarttransferclass.uicr_cust_info_write.Hardware_Revision.Substring(0, 4));
            UICR_Cust_Info.hw_rev1 = StringtoUint(uarttransferclass.uicr_cust_info_write.Hardware_Revision.Substring(4, 2));
            UICR_Cust_Info.serial_num0 = StringtoUint(uarttransferclass.uicr_cust_info_write.Serial_Number.Substring(0, 4));
            UICR_Cust_Info.serial_num1 = StringtoUint(uarttransferclass.uicr_cust_info_write.Serial_Number.Substring(4, 4));
            UICR_Cust_Info.serial_num2 = StringtoUint(uarttransferclass.uicr_cust_info_write.Serial_Number.Substring(8, 4));
            UICR_Cust_Info.manu_date0 = StringtoUint(uarttransferclass.uicr_cust_info_write.Manufacturing_Date.Substring(0, 4));
            UICR_Cust_Info.manu_date1 = StringtoUint(uarttransferclass.uicr_cust_info_write.Manufacturing_Date.Substring(4, 4));
            UICR_Cust_Info.manu_date2 = StringtoUint(uarttransferclass.uicr_cust_info_write.Manufacturing_Date.Substring(8, 2));
            UICR_Cust_Info.crc_8 = StringtoUint("");

            // The write status is stored on uicr_cust_info, the same object the read method
            // updates, not on uicr_cust_info_write.
            uarttransferclass.uicr_cust_info.status = pm_writeUICRCustReg(ref UICR_Cust_Info);

            Console.WriteLine("UICR Write status : " + uarttransferclass.uicr_cust_info.status);

        }

        /// <summary>
        /// A method that enable sync timer .
        /// This method internally invokes pm_enable_sync_timer().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_pm_enableSyncTimer(bool timer_enable)
        {
            // true only for SDK_OK.
            SDKStatus ret = pm_enable_sync_timer(timer_enable);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that start sync timer .
        /// This method internally invokes pm_start_sync_timer().
        /// both methods are mapped by name.
        /// </summary>
        public bool sdk_pm_startSyncTimer(bool start_status)
        {
            // true only for SDK_OK.
            SDKStatus ret = pm_start_sync_timer(start_status);
            if (ret == SDKStatus.SDK_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Reverse of StringtoUint. BitConverter uses the machine byte order, little-endian on the
        /// usual Windows targets, so 0x00434241 becomes bytes 41 42 43 00, decodes to "ABC" and the
        /// trailing NUL is trimmed.
        /// </summary>
        public string GetStringFromBytes(uint value)
        {
            string myString = "";
            try
            {
                byte[] byteValue = BitConverter.GetBytes(value);
                // Bytes above 0x7F decode as '?' under ASCII, and NULs in the middle are kept;
                // only trailing ones are trimmed.
                myString = Encoding.ASCII.GetString(byteValue).TrimEnd('\0');
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetStringFromBytes : " + ex.Message);
            }

            return myString;
        }

        /// <summary>
        /// Packs up to four ASCII characters into a uint in machine byte order. For example "AB" is
        /// padded to "AB\0\0", giving bytes 41 42 00 00 and, little-endian, 0x00004241;
        /// GetStringFromBytes turns that back into "AB".
        /// </summary>
        public uint StringtoUint(string value)
        {
            uint uintValue = 0;
            try
            {
                // One, two or three characters are padded with NULs up to four bytes; four
                // characters are used as they are.
                if (value.Length == 3 || value.Length == 0)
                {
                    value = value + "\0";
                }
                else if (value.Length == 2)
                {
                    value = value + "\0\0";
                }
                else if (value.Length == 1)
                {
                    value = value + "\0\0\0";
                }
                // Characters outside ASCII become '?' bytes.
                byte[] bytes = Encoding.ASCII.GetBytes(value);
                // Only the first four bytes are read, so a longer string is silently cut to its
                // first four characters.
                uintValue = BitConverter.ToUInt32(bytes, 0);
            }
            catch (Exception ex)
            {
                // On any exception the method prints it and returns 0.
                Console.WriteLine("Exception in StringtoUint : " + ex.Message);
            }
            return uintValue;
        }
        /// <summary>
        /// A method that set ppg callback.
        /// This method internally invokes subscribe_ppg().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_PPG(PPGCallbackEventHandler ppg_handler, SyncPPGCallbackEventHandler syncppg_handler)
        {
            // The PPG and SyncPPG delegates are guarded separately, as in sdk_set_ppg_callback;
            // the native status is returned unchanged.
            if (ppg_callback == null)
            {
                PPG_CallbackEvent += ppg_handler;
                ppg_callback = new PPG_Stream_Cb(ppg_cb);
            }
            if (syncppg_callback == null)
            {
                SyncPPG_CallbackEvent += syncppg_handler;
                syncppg_callback = new SyncPPG_Stream_Cb(syncppg_cb);
            }
            APP_COMMON_STATUS ret = subscribe_ppg(ppg_callback, syncppg_callback);
            return ret;
        }

        /// <summary>
        /// Removes each handler only if its delegate is held, clears both fields, then unsubscribes
        /// Sensors.PPG natively.
        /// </summary>
        public void sdk_unsubscribe_PPG(PPGCallbackEventHandler ppg_handler, SyncPPGCallbackEventHandler syncppg_handler)
        {
            if (ppg_callback != null)
            {
                PPG_CallbackEvent -= ppg_handler;
                ppg_callback = null;
            }
            if (syncppg_callback != null)
            {
                SyncPPG_CallbackEvent -= syncppg_handler;
                syncppg_callback = null;
            }
            unsubscribe_stream(Sensors.PPG);
        }

        /// <summary>
        /// A method that set syncppg callback.
        /// This method internally invokes subscribe_syncppg().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_SYNCPPG(SyncPPGCallbackEventHandler syncppg_handler)
        {
            // Guarded on the SyncPPG delegate shared with the PPG paths; returns the native
            // status.
            if (syncppg_callback == null)
            {
                SyncPPG_CallbackEvent += syncppg_handler;
                syncppg_callback = new SyncPPG_Stream_Cb(syncppg_cb);
            }
            APP_COMMON_STATUS ret = subscribe_syncppg(syncppg_callback);
            return ret;
        }

        /// <summary>
        /// Clears syncppg_callback, which the PPG paths also pass to native code.
        /// </summary>
        public void sdk_unsubscribe_SYNCPPG(SyncPPGCallbackEventHandler syncppg_handler)
        {
            if (syncppg_callback != null)
            {
                SyncPPG_CallbackEvent -= syncppg_handler;
                syncppg_callback = null;
            }
            unsubscribe_stream(Sensors.SYNCPPG);
        }

        /// <summary>
        /// A method that set hrv callback.
        /// This method internally invokes subscribe_hrv().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_HRV(HRVCallbackEventHandler hrv_handler)
        {
            // Unlike most sdk_subscribe methods, this one attaches the handler on every call; only
            // the delegate creation is guarded.
            HRV_CallbackEvent += hrv_handler;
            if (hrv_callback == null)
            {
                hrv_callback = new hrv_stream_cb(hrv_cb);
            }
            APP_COMMON_STATUS ret = subscribe_hrv(hrv_callback);
            return ret;
        }

        /// <summary>
        /// Removes one copy of the handler and keeps hrv_callback for reuse.
        /// </summary>
        public void sdk_unsubscribe_HRV(HRVCallbackEventHandler hrv_handler)
        {
            HRV_CallbackEvent -= hrv_handler;
            unsubscribe_stream(Sensors.HRV);
        }

        /// <summary>
        /// A method that set agc callback.
        /// This method internally invokes subscribe_agc().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public APP_COMMON_STATUS sdk_subscribe_AGC(AGCCallbackEventHandler agc_handler)
        {
            // Attaches on every call to the AGC event shared with static AGC, then returns the
            // native status.
            AGC_CallbackEvent += agc_handler;
            if (agc_callback == null)
            {
                agc_callback = new agc_stream_cb(agc_cb);
            }
            APP_COMMON_STATUS ret = subscribe_agc(agc_callback);
            return ret;
        }
        /// <summary>
        /// Removes one copy of the handler; agc_callback stays set.
        /// </summary>
        public void sdk_unsubscribe_AGC(AGCCallbackEventHandler agc_handler)
        {
            AGC_CallbackEvent -= agc_handler;
            unsubscribe_stream(Sensors.AGC);
        }

        /// <summary>
        /// A method that set ppg lcfg.
        /// This method internally invokes ppg_load_lcfg().
        /// </summary>
        public bool sdk_ppg_set_lcfg(SENSOR_PPG_LCFG_ID lcfgID)
        {
             // Boolean form of loadconfigPPG.
             SDKStatus ret = ppg_load_lcfg(lcfgID);
             if (ret == SDKStatus.SDK_OK)
             {
                 return true;
             }
             else
            {
                return false;
            }
        }

        /// <summary>
        /// A method that set sqi callback.
        /// This method internally invokes subscribe_sqi().
        /// </summary>
        public APP_COMMON_STATUS sdk_subscribe_SQI(SQI_CallbackEventHandler sqi_handler)
        {
            // Guarded attach shared with sdk_set_sqi_callback and subscribeSQI; returns the native
            // status.
            if (sqi_callback == null)
            {
                sqi_stream_CallbackEvent += sqi_handler;
                sqi_callback = new sqi_stream_cb(sqiStream_cb);
            }
            APP_COMMON_STATUS ret = subscribe_sqi(sqi_callback);
            return ret;
        }

        /// <summary>
        /// Removes the handler only while sqi_callback is set, then clears it and unsubscribes
        /// Sensors.SQI natively.
        /// </summary>
        public void sdk_unsubscribe_SQI(SQI_CallbackEventHandler sqi_handler)
        {
            if (sqi_callback != null)
            {
                sqi_stream_CallbackEvent -= sqi_handler;
                sqi_callback = null;
            }
            unsubscribe_stream(Sensors.SQI);
        }

        /// <summary>
        /// A method that set sqi slot.
        /// This method internally invokes sqi_set_slot().
        /// </summary>
        public void sdk_setSlotSQI(ushort slotID)
        {
            // The SDKStatus from sqi_set_slot is discarded.
            sqi_set_slot(slotID);
        }

        /// <summary>
        /// A method that set temperature callback.
        /// This method internally invokes subscribe_temperature().
        /// both methods are mapped by name.
        /// </summary>
        public APP_COMMON_STATUS sdk_subscribe_Temperature(TemperatureCallbackEventHandler temperature_handler)
        {
            // Guarded attach on the shared temperature delegate; returns the native status.
            if (temperature_callback == null)
            {
                Temperature_CallbackEvent += temperature_handler;
                temperature_callback = new temperature_stream_cb(temperature_cb);
            }
            APP_COMMON_STATUS ret = subscribe_temperature(temperature_callback);
            return ret;
        }

        /// <summary>
        /// Clearing temperature_callback here also affects the per-source temperature streams,
        /// which use the same delegate.
        /// </summary>
        public void sdk_unsubscribe_Temperature(TemperatureCallbackEventHandler temperature_handler)
        {
            if (temperature_callback != null)
            {
                Temperature_CallbackEvent -= temperature_handler;
                temperature_callback = null;
            }
            unsubscribe_stream(Sensors.TEMPERATURE);
        }

        /// <summary>
        /// A method that set temperature_stream callback.
        /// This method internally invokes subscribe_temperature_stream().
        /// both methods are mapped by name.
        /// </summary>
        /// 
        public void sdk_subscribe_Temp_stream(int slotNum, TemperatureCallbackEventHandler temp_handler)
        {
            // Guarded attach; the int slot is cast to TEMPERATURE_SOURCE without a range check,
            // and one delegate serves every source.
            if (temperature_callback == null)
            {
                Temperature_CallbackEvent += temp_handler;
                temperature_callback = new temperature_stream_cb(temperature_cb);
            }
            TEMPERATURE_SOURCE slot = (TEMPERATURE_SOURCE)slotNum;
            subscribe_temperature_stream(slot, temperature_callback);
        }

        /// <summary>
        /// Clears the shared temperature delegate even though only one source is unsubscribed
        /// natively.
        /// </summary>
        public void sdk_unsubscribe_Temp_stream(int slotNum, TemperatureCallbackEventHandler temp_handler)
        {
            if (temperature_callback != null)
            {
                Temperature_CallbackEvent -= temp_handler;
                temperature_callback = null;
            }
            TEMPERATURE_SOURCE slot = (TEMPERATURE_SOURCE)slotNum;
            unsubscribe_temperature_stream(slot);
        }

        /// <summary>
        /// A method that write on temp lcfg register
        /// This method internally invokes temperature_write_lcfgreg().
        /// </summary>
        public void sdk_temp_MultiLCFGWrite(byte field, ref Registers pReg)
        {
            // The Registers struct must carry 230-element arrays to marshal, as with the other
            // LCFG writes.
            temperature_write_lcfgreg(field, ref pReg);
        }

        #region native callback delegates
        /// <summary>
        /// Native transmit signature: a pointer to the packet bytes and their count. Tx_cb copies
        /// the bytes out at once, so handlers never hold the native pointer.
        /// </summary>
        private delegate void Tx_Callback(IntPtr packet, int length);
        /// <summary>
        /// Alert signature; the message arrives by value as SYS_ALERT_MESSAGE.
        /// </summary>
        private delegate void sys_alert_Cb(SYS_ALERT_MESSAGE sys_alertmsg);
        /// <summary>
        /// Each stream delegate takes its struct by reference: native code passes a pointer, and
        /// the marshaler presents the struct to the managed callback, which then hands copies to
        /// the public events.
        /// </summary>
        private delegate void PPG_Stream_Cb(ref ppg_stream ppgStream);
        private delegate void SyncPPG_Stream_Cb(ref syncppg_stream syncppgStream);
        private delegate void ad7156_stream_cb(ref ad7156_stream_cb_data bcmAlgoData);
        private delegate void adpd4xxx_interrupt_stream_cb(ref adpd4000_interrupt_stream_cb_data adpd4xxxInterruptData);
        private delegate void adpd4xxx_stream_cb(ref adpd4000_stream_cb_data adpd4xxxData);
        private delegate void adpd_stream_4ch(ref adpd_stream_4CH adpd4CH_Stream);
        private delegate void adpd_stream_sum(ref adpd_stream_SUM adpdSum_Stream);
        private delegate void adxl_stream_Cb(ref adxl_stream adxlStream);
        private delegate void agc_stream_cb(ref agc_stream agcStream);
        private delegate void battery_stream_cb(ref adp5360_bat_info batteryStream);
        private delegate void bia_algo_stream_cb(ref bia_algo_stream bcmAlgoData);
        private delegate void bia_stream_cb(ref bia_stream biaStream);
        private delegate void ecg_stream_cb(ref ecg_stream ecgStream);
        private delegate void eda_stream_cb(ref eda_stream edaStream);
        private delegate void fs_ls_stream_cb(ref fs_ls_data fslsData);
        private delegate void fs_stream_cb(ref fs_stream_cb_data fsStreamData);
        private delegate void hrv_stream_cb(ref hrv_stream hrvStream);
        private delegate void pedometer_stream_cb(ref pedometer_stream pedometerStream);
        private delegate void psm_stream_cb(ref psm_stream_cb_data psmData);
        private delegate void sqi_stream_cb(ref sqi_stream_cb_data sqiData);
        private delegate void temperature_stream_cb(ref temperature_stream temperatureStream);
        #endregion

        #region native data structures
        /// <summary>
        /// No StructLayout is given, so the default sequential layout applies to this and every
        /// struct below; field order and types must match the native definitions. Both arrays here
        /// must hold exactly 5 bytes to marshal.
        /// </summary>
        public struct AgcCtrl
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] ctrl;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] type;
            public short length;
        }

        /// <summary>
        /// The address and value arrays are fixed at 230 entries; numPackets and state travel with
        /// the register set.
        /// </summary>
        public struct DCBRegisters
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 230)]
            public int[] address;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 230)]
            public int[] Value;
            public int length;
            public short numPackets;
            public DCB_DATA_FLAG state;
        }

        /// <summary>
        /// Fixed at 230 address and value slots; length, a short, marks how many are used, which is
        /// why write_registers fills 230-element arrays and sets length from the address count.
        /// </summary>
        public struct Registers
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 230)]
            public int[] address;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 230)]
            public int[] Value;
            public short length;
        }

        /// <summary>
        /// Up to 27 calibrated and actual value pairs; num_calibrated_values says how many of the
        /// 27 are filled.
        /// </summary>
        public struct RtiaTable
        {
            public ushort minscale;
            public ushort maxscale;
            public ushort lowpowerrtia;
            public ushort num_calibrated_values;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
            public uint[] calibratedvalue;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
            public uint[] actualvalue;
            public byte state;
        }

        /// <summary>
        /// The timestamp is a double here and in the other stream structs.
        /// </summary>
        public struct ad7156_stream_cb_data
        {
            public ushort seqNum;
            public double timestamp;
            public ushort CH1_cap;
            public ushort CH2_cap;
        }

        /// <summary>
        /// Same shape as the start of pm_sys_bat_info, without the temperature field.
        /// </summary>
        public struct adp5360_bat_info
        {
            public double timestamp;
            public byte bat_chrg_stat;
            public byte bat_lvl;
            public ushort bat_mv;
        }

        public struct adpd4000_interrupt_stream_cb_data
        {
            public ushort seq_num;
            private double timestamp;
            public ushort data_int;
            public ushort level0_int;
            public ushort level1_int;
            public ushort tia_ch1_int;
            public ushort tia_ch2_int;
        }

        /// <summary>
        /// Three fixed 24-entry data arrays, each paired with a length. adpd_l_length comes before
        /// adpddata_l while the other lengths follow their arrays, and this order has to stay as it
        /// is to match native memory.
        /// </summary>
        public struct adpd4000_stream_cb_data
        {
            public ushort seq_num;
            public byte src;
            public byte dark;
            public byte signal;
            public byte impulse;
            public byte lit;
            public byte channel_num;
            public byte sampleNum;
            public double timestamp;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public int[] adpddata_d;
            public short adpd_d_length;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public int[] adpddata_s;
            public short adpd_s_length;
            public short adpd_l_length;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public int[] adpddata_l;
        }

        /// <summary>
        /// Four channel values per sample in a fixed array.
        /// </summary>
        public struct adpd_stream_4CH
        {
            public ushort seqnum;
            public double timestamp;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public uint[] ch_data;
        }

        /// <summary>
        /// One summed value per sample.
        /// </summary>
        public struct adpd_stream_SUM
        {
            public ushort seqnum;
            public double timestamp;
            public uint adpd_data;
        }

        /// <summary>
        /// x, y and z are signed 16-bit readings.
        /// </summary>
        public struct adxl_stream
        {
            public ushort sequence_number;
            public double timestamp;
            public short x;
            public short y;
            public short z;
        }

        /// <summary>
        /// Six mts values and ten setting values, each 16-bit, in declaration order.
        /// </summary>
        public struct agc_stream
        {
            public ushort seqnum;
            public double timestamp;
            public ushort mts0;
            public ushort mts1;
            public ushort mts2;
            public ushort mts3;
            public ushort mts4;
            public ushort mts5;
            public ushort setting0;
            public ushort setting1;
            public ushort setting2;
            public ushort setting3;
            public ushort setting4;
            public ushort setting5;
            public ushort setting6;
            public ushort setting7;
            public ushort setting8;
            public ushort setting9;
        }

        /// <summary>
        /// All algorithm outputs are doubles.
        /// </summary>
        public struct bia_algo_stream
        {
            public ushort sequence_num;
            public double time_stamp;
            public double ffm_estimated;
            public double bmi;
            public double fat_percent;
        }

        /// <summary>
        /// Mixes integer raw parts with double magnitude and phase values; freq_index is unsigned.
        /// </summary>
        public struct bia_stream
        {
            public ushort seqnum;
            public double timestamp;
            public byte datatype;
            public byte bia_info;
            public int real;
            public int img;
            public int impedance_real;
            public int impedance_img;
            public byte signal_stability;
            public double impedance_magnitude;
            public double impedance_phase;
            public double admittance_magnitude;
            public double admittance_phase;
            public uint freq_index;
        }

        /// <summary>
        /// verstr and vendstr are fixed character buffers of 20 and 80, including the terminator,
        /// so the strings are at most 19 and 79 characters.
        /// </summary>
        public struct common_app_version
        {
            public ushort major;
            public ushort minor;
            public ushort patch;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string verstr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string vendstr;
        }

        /// <summary>
        /// All ECG fields after the timestamp are unsigned 16-bit.
        /// </summary>
        public struct ecg_stream
        {
            public ushort seqnum;
            public double timestamp;
            public ushort datatype;
            public ushort leadsoff;
            public ushort HR;
            public ushort ecg_data;
        }

        /// <summary>
        /// Ten doubles follow the timestamp in a fixed order.
        /// </summary>
        public struct eda_stream
        {
            public ushort seqnum;
            public double timestamp;
            public double real;
            public double img;
            public double admittance_real;
            public double admittance_img;
            public double impedance_real;
            public double impedance_img;
            public double admittance_magnitude;
            public double admittance_phase;
            public double impedance_magnitude;
            public double impedance_phase;
        }

        /// <summary>
        /// Mixed widths: batch_id is one byte, date and additional_detail are 32-bit.
        /// </summary>
        public struct eeprom_info
        {
            public uint manufacture_id;
            public ushort hw_id;
            public ushort bom_id;
            public byte batch_id;
            public uint date;
            public uint additional_detail;
        }

        /// <summary>
        /// The filename is a fixed 80-character buffer, so names are at most 79 characters.
        /// </summary>
        public struct fs_ls_data
        {
            public byte status;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string filename;
            public byte filetype;
            public uint filesize;
        }

        /// <summary>
        /// page_chunk_bytes holds up to 512 bytes and rawData up to 529; page_chunk_size and
        /// rawDataLength say how many of each are valid.
        /// </summary>
        public struct fs_stream_cb_data
        {
            public byte status;
            public byte page_chunk_number;
            public ushort page_number;
            public ushort page_chunk_size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] page_chunk_bytes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 529)]
            public byte[] rawData;
            public ushort rawDataLength;
            public ushort crc16;
        }

        /// <summary>
        /// Two fixed arrays of 10 values per channel.
        /// </summary>
        public struct get_agcInfo
        {
            public byte led_index;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] led_ch1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] led_ch2;
            public ushort DC0_LEDcurrent;
            public ushort TIA_ch1_i;
            public ushort TIA_ch2_i;
        }

        /// <summary>
        /// eda_user_baseline_imp_set comes first; the rest matches set_baseline_imp.
        /// </summary>
        public struct get_baseline_imp
        {
            public short eda_user_baseline_imp_set;
            public double imp_real_dft16;
            public double imp_img_dft16;
            public double imp_real_dft8;
            public double imp_img_dft8;
            public uint resistor_baseline;
        }

        /// <summary>
        /// Layout the native adpd4xxx_get_slot fills.
        /// </summary>
        public struct get_slot_info
        {
            public byte slot_num;
            public byte slot_enable;
            public ushort slot_format;
            public byte channel_num;
        }

        /// <summary>
        /// rr_interval is signed, rmssd and is_gap unsigned.
        /// </summary>
        public struct hrv_stream
        {
            public ushort seqnum;
            public double timestamp;
            public short rr_interval;
            public ushort is_gap;
            public ushort rmssd;
        }

        /// <summary>
        /// The timestamp comes after the step count and status here, unlike most stream structs.
        /// </summary>
        public struct pedometer_stream
        {
            public ushort seqnum;
            public int NumSteps;
            public ushort AlgoStatus;
            public double TimeStamp;
            public byte Reserved;
        }

        public struct pm_sys_bat_info
        {
            public double timestamp;
            public byte bat_chrg_stat;
            public byte bat_lvl;
            public ushort bat_mv;
            public ushort bat_temp;
        }

        /// <summary>
        /// mac_addr is a 13-character buffer; sdk_pm_getSysInfo reads mac_addr, device_id, hw_id,
        /// bom_id, batch_id and type.
        /// </summary>
        public struct pm_sys_info
        {
            public ushort version;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string mac_addr;
            public uint device_id;
            public uint model_number;
            public ushort hw_id;
            public ushort bom_id;
            public byte batch_id;
            public uint date;
            public byte type;
        }

        /// <summary>
        /// hr and confidence are single-precision floats; debugInfo is fixed at 10 entries.
        /// </summary>
        public struct ppg_stream
        {
            public ushort seqnum;
            public double timestamp;
            public ushort adpdlibstate;
            public float hr;
            public float confidence;
            public ushort hr_type;
            public ushort rr_interval;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public ushort[] debugInfo;
        }

        /// <summary>
        /// Four-entry arrays for uid, channel, format, decimation and active state, in this order.
        /// </summary>
        public struct psm_detail_info
        {
            public ushort PSMID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ushort[] nUID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] nChannelNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ushort[] nSlotFormat;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] nDecimation;
            public string sName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] nActive;
            public byte nLibrary;
            public byte PacketType;
        }

        /// <summary>
        /// psm_data is fixed at 24 ints per callback.
        /// </summary>
        public struct psm_stream_cb_data
        {
            private PSM_SOURCE_STREAM_ENUM psmStream;
            public double timestamp;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public int[] psm_data;
        }

        /// <summary>
        /// fileName is an 80-character buffer; sdk_fs_resume_debug_info copies all three fields
        /// out.
        /// </summary>
        public struct resume_debugInfo
        {
            public byte chunkNum;
            public ushort pageNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string fileName;
        }

        /// <summary>
        /// Same impedance fields as get_baseline_imp, without the leading flag.
        /// </summary>
        public struct set_baseline_imp
        {
            public double imp_real_dft16;
            public double imp_img_dft16;
            public double imp_real_dft8;
            public double imp_img_dft8;
            public uint resistor_baseline;
        }

        /// <summary>
        /// sqi and nTimeStamp are doubles; the rest are 16-bit.
        /// </summary>
        public struct sqi_stream_cb_data
        {
            public ushort seq_num;
            public double sqi;
            public ushort nSQISlot;
            public ushort nAlgoStatus;
            public double nTimeStamp;
            public short nReserved;
        }

        /// <summary>
        /// One PPG value plus x, y and z per sample.
        /// </summary>
        public struct syncppg_stream
        {
            public ushort seqnum;
            public double timestamp;
            public uint ppg;
            public short x;
            public short y;
            public short z;
        }

        /// <summary>
        /// TZ_sec is an unsigned 32-bit count of seconds.
        /// </summary>
        public struct sys_date_time
        {
            public ushort year;
            public byte month;
            public byte day;
            public byte hour;
            public byte minute;
            public byte second;
            public uint TZ_sec;
        }

        public struct temperature_stream
        {
            public ushort seqnum;
            public ushort tempSource;
            public double timestamp;
            public double temp_skin;
            public double temp_ambient;
        }

        /// <summary>
        /// Each uint packs up to four ASCII characters written by StringtoUint and read by
        /// GetStringFromBytes; crc_8 is the only field shown as a plain number.
        /// </summary>
        public struct uicr_cust_reg_data_info
        {
            public uint manu_name;
            public uint model_num0;
            public uint model_num1;
            public uint model_num2;
            public uint model_num3;
            public uint hw_rev0;
            public uint hw_rev1;
            public uint serial_num0;
            public uint serial_num1;
            public uint serial_num2;
            public uint manu_date0;
            public uint manu_date1;
            public uint manu_date2;
            public uint crc_8;
        }
        #endregion
    }
}
