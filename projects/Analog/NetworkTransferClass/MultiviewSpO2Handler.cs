/*
 * Sends commands to a connected device through an M2M2UARTTransferClass and reports whether each
 * command got a response. Each public operation may first set the application type on the shared
 * serializer, then calls Multiview_REQ_API. That method looks up a command-building delegate with
 * Get_REQ_Delegate and passes it to SendRequest, which sends the command, waits and retries. When
 * a request runs out of retries, the transfer object's is_not_responding flag is set and every
 * later request returns false at once. Register reads return data that the response parsers here
 * leave in fields. LogSettings turns raw capture on and off and converts the finished capture to
 * JSON and CSV in the background.
 */
using Analog.DataClass;
using LogHandlerSpO2;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using static Analog.NetworkTransferClass.CSharpSdkWrapper;
using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    public partial class MultiviewSpO2Handler
    {
        public static string LOG_REGISTER_DUMP_KEY = "7dabb51b-97b8-454b-9b5f-f7e6eb5191b2";
        private M2M2UARTTransferClass uartTransferClass;
        private GenerateM2M2Commands generateM2M2CommandInst;
        private M2M2CommandSerializer m2m2CommandSerializerInst;
        /// <summary>
        /// Labels for the selectable use cases. The static selectedUsecase and selectedUsecaseTag
        /// below are shared by every instance of this class.
        /// </summary>
        public const string USECASE_1 = "Usecase 1";
        public const string USECASE_2 = "Usecase 2";
        public const string USECASE_3 = "Usecase 3";
        public const string USECASE_4 = "Usecase 4";
        public const string USECASE_5 = "Usecase 5";
        public const string USECASE_6 = "Usecase 6";
        public const string USECASE_7 = "Usecase 7";
        public static string selectedUsecase = string.Empty;
        public static string selectedUsecaseTag = string.Empty;
        private static int PSM_Count = 0;
        private const int MAX_NUM_SLOTS_PER_PSM = 4;

        /// <summary>
        /// Callbacks that each take a List&lt;object&gt;. Of these, this file raises
        /// OnCommandResp_Received and the log-completion callbacks.
        /// </summary>
        public System.Action<System.Collections.Generic.List<object>> OnDecimationResp_Received;
        public System.Action<System.Collections.Generic.List<object>> OnClockCalibResp_Received;
        /// <summary>
        /// The log-completion callbacks receive a single-element list holding a bool. LogSettings
        /// raises them with false when it throws, and CSVconversionCompleted raises them with true.
        /// </summary>
        public System.Action<System.Collections.Generic.List<object>> OnLogCompletionMultiviewResp_Received;
        public System.Action<System.Collections.Generic.List<object>> OnLogCompletionADXL367Resp_Received;
        public System.Action<System.Collections.Generic.List<object>> OnLogCompletionMAX86178Resp_Received;
        public System.Action<System.Collections.Generic.List<object>> OnLogCompletionRespADPD_Received;
        public System.Action<System.Collections.Generic.List<object>> OnAGC_StatusResp_Received;
        /// <summary>
        /// Multiview_REQ_API raises this after every request that reaches SendRequest. The list is
        /// [bool result, MULTIVIEW_REQUEST kind].
        /// </summary>
        public System.Action<System.Collections.Generic.List<object>> OnCommandResp_Received;
        public System.Action<System.Collections.Generic.List<object>> OnPPG_LCFGReadResp_Received;
        /// <summary>
        /// Each member's value is the frequency, in hertz, that its name spells out.
        /// </summary>
        public enum CL_LFOSC_ENUM
        {
            LF_1MHZ = 1000000,
            LF_32KHZ = 32000
        }

        /// <summary>
        /// The constructor creates this list empty, together with lst_DataRate and lst_SysDataRate,
        /// so none of the three is null after construction.
        /// </summary>
        public List<object> lst_PSMinfo
        {
            get;
            set;
        }


        public List<object> lst_DataRate
        {
            get;
            set;
        }

        public List<object> lst_SysDataRate
        {
            get;
            set;
        }

        /// <summary>
        /// Milliseconds passed to Thread.Sleep after each request made by the wrappers in this
        /// file.
        /// </summary>
        private int sleepTime;

        /// <summary>
        /// Attempt counts used by SendRequest. Max_Retry_Limit applies to ordinary requests.
        /// FS_Max_Retry_Limit applies to file-system stream and info requests and to FS_RESET and
        /// FS_FORMAT.
        /// </summary>
        private int Max_Retry_Limit = 2;
        private int FS_Max_Retry_Limit = 1;

        /// <summary>
        /// Only the non-multiview branch of LogSettings sets these. FolderName is the per-capture
        /// folder, FS_In_FilePath is the raw .m2m2 file inside it, FS_Out_FilePath is the same name
        /// under a JSON subfolder, and fsout is the CSV subfolder.
        /// </summary>
        private string FolderName;
        private string FS_In_FilePath;
        private string FS_Out_FilePath;
        private string fsout;

        /// <summary>
        /// Scratch strings that LogSettings uses while building and decoding the capture file name.
        /// </summary>
        private string date;
        private string month;
        private string time;
        private string current_FSfilename;
        /// <summary>
        /// R is the handle and d the delegate of the background conversion that LogSettings starts.
        /// The same handle is passed to CSVconversionCompleted.
        /// </summary>
        private IAsyncResult R;

        private LogConversion_Delegate d;


        protected Register.RegisterClass m_rc = Analog.Register.RegisterClass.ADPDRegInstance;
        private Register.RegisterClass m_rc_adxl = Analog.Register.RegisterClass.ADXLRegInstance;
        /// <summary>
        /// Both values are read from the application settings when the instance is created. A
        /// missing key gives null.
        /// </summary>
        public string log_register_dump = System.Configuration.ConfigurationManager.AppSettings["LOG_REGISTER_DUMP"];
        public string release_build = System.Configuration.ConfigurationManager.AppSettings["RELEASE_BUILD"];
        private delegate void SetTextCallback(string text);
        /// <summary>
        /// Holds the result of the latest multi-register read as address to value. Both
        /// Parse_Multi_Read_Resp overloads replace it with a new dictionary, and Multi_ReadRegister
        /// hands that instance to its caller on success.
        /// </summary>
        private Dictionary<int, int> regdata = new Dictionary<int, int>();
        private Dictionary<int, int> regread_data = new Dictionary<int, int>();
        private List<int> regval = new List<int>();
        /// <summary>
        /// Holds the two bytes of the latest single-register read. Parse_ReadRegister_Resp replaces
        /// it with a new array and ReadRegister hands it out. Because the array is replaced rather
        /// than refilled, an array already given to a caller keeps its contents.
        /// </summary>
        private byte[] reg_data = new byte[2];
        public List<ushort> lst_AllSlotUID = new List<ushort>();


        /// <summary>
        /// The retry limits come from RETRY_COUNT and FS_RETRY_COUNT. RETRY_COUNT is parsed only
        /// when it is present and not empty, and FS_RETRY_COUNT only then and when it is also
        /// present and not empty. Otherwise the defaults of 2 and 1 apply.
        /// </summary>
        public MultiviewSpO2Handler(M2M2UARTTransferClass _uartTransferClass)
        {
                // The generator and serializer are taken from the transfer object. Application
                // types set through this class therefore change that shared serializer instance.
                uartTransferClass = _uartTransferClass;
                generateM2M2CommandInst = _uartTransferClass.generateM2M2CommandInst;
                m2m2CommandSerializerInst = _uartTransferClass.m2m2CommandSerializerInst;
                lst_PSMinfo = new List<object>();
                lst_DataRate = new List<object>();
                lst_SysDataRate = new List<object>();

            // Convert.ToInt32 throws on a non-numeric or out-of-range setting. The constructor has
            // no catch, so that exception reaches whoever creates the handler.
            string tempRetry = ConfigurationManager.AppSettings["RETRY_COUNT"];
            string fstempRetry = ConfigurationManager.AppSettings["FS_RETRY_COUNT"];
            if (!string.IsNullOrEmpty(tempRetry))
            {
                Max_Retry_Limit = Convert.ToInt32(tempRetry);
                if (!string.IsNullOrEmpty(fstempRetry))
                    FS_Max_Retry_Limit = Convert.ToInt32(fstempRetry);
            }
        }

        /// <summary>
        /// Sends the revert-to-default DCFG command. Its builder ignores the payload argument, so
        /// null is passed. Any failure or exception comes back as false.
        /// </summary>
        public bool SetDefaultDCFG()
        {
            bool stat = false;
            try
            {

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.DEFAULT_DCFG_CMD_REQ, null);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetDefaultDCFG API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// The clock input is boxed and passed as the payload to m2m2_CLOCK_CAL_REQ_WATCH through
        /// Multiview_REQ_API. A success is logged to the console.
        /// </summary>
        public bool Do_Clock_Calibration(ushort Clk_Input)
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.DPD_CLOCK_CAL_REQ, Clk_Input);
                if (stat)
                    Console.WriteLine("Multiview Clockcalibration Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Do_Clock_Calibration API = " + e);
            }
            return stat;

        }
        /// <summary>
        /// Points the shared serializer's ApplicationType at the application for app. The request
        /// wrappers here call this right before each stream request, and SendRequest reads the
        /// value to decide on the EDA start delay. An AppName with no case here leaves the
        /// previously set type in place.
        /// </summary>
        public void Set_ApplicationType(AppName app, int AGCFlag = 0)
        {
            switch (app)
            {
                case AppName.ADXL367:
                    {
                        m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL367_APPLICATION;
                        break;
                    }

                case AppName.CHESTCHESTI2C:
                    {
                        m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSOR_AMA_APPLICATION;
                        break;
                    }
                case AppName.HRM:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.HRM_APPLICATION;
                    break;
                case AppName.SPO2:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SPO2_APPLICATION;
                    break;
                case AppName.SH_RR_ALGO:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SH_RR_APPLICATION;
                    break;
                case AppName.SH_PR_ALGO:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SH_PR_APPLICATION;
                    break;
                case AppName.MAX86178:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.MAX86178_APPLICATION;
                    break;
                case AppName.TEMPERATURE:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.MAX30208_TEMPERATURE_APPLICATION;
                    break;
                case AppName.SQI:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SQI_APPLICATION;
                    break;
                case AppName.PEDOMETER:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APPLICATION;
                    break;
                case AppName.SH_REG:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SH_REG_APPLICATION;
                    break;
                case AppName.SH_DEBUGREG:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SH_DEBUG_REG_APPLICATION;
                    break;
                case AppName.EDA:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    break;
                case AppName.BIOZ:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORBIOZ_APPLICATION;
                    break;
                case AppName.ECG:
                    m2m2CommandSerializerInst.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SH_ECG_APPLICATION;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the keys of dict_ActiveApps are read here; the slot arrays in its values are not.
        /// Each step overwrites stat, so the return value reflects only the last request made, not
        /// any earlier failure.
        /// </summary>
        public bool Subscribe_Start_Apps(Dictionary<AppName, StreamInfo[]> dict_ActiveApps)
        {
            bool stat = false;
            // The low-battery flags and the alert-shown flag are cleared first. As a result, one
            // run of subscriptions shows at most one low-battery alert from Subscribe_App.
            uartTransferClass.is_stream_battery_low = false;
            uartTransferClass.is_subscribe_battery_low = false;
            uartTransferClass.is_sub_lowbattery_alert_shown = false;
            try
            {
                // A counter of subscribe runs kept on the transfer class. Unsubscribe_Stop_Apps
                // sets it back to 0.
                M2M2UARTTransferClass.no_of_subscribes++;
                
                // The ADPD CL data queue is cleared and recreated before any stream is subscribed.
                InitPSMQueue();

                // EDA and temperature are subscribed and also started here. ECG, BIOZ, HRM, SPO2,
                // the accelerometer apps and the two algorithm apps below are only subscribed.
                if (dict_ActiveApps.ContainsKey(AppName.EDA))
                {
                    stat = Start_Subscribe_App(AppName.EDA);
                }
                if (dict_ActiveApps.ContainsKey(AppName.TEMPERATURE))
                {
                    stat = Start_Subscribe_App(AppName.TEMPERATURE);
                }
                if (dict_ActiveApps.ContainsKey(AppName.ECG))
                {
                    stat = Subscribe_App(AppName.ECG);
                }
                if (dict_ActiveApps.ContainsKey(AppName.BIOZ))
                {
                    stat = Subscribe_App(AppName.BIOZ);
                }
                if (dict_ActiveApps.ContainsKey(AppName.HRM))
                {
                    stat = Subscribe_App(AppName.HRM);
                }
                if (dict_ActiveApps.ContainsKey(AppName.SPO2))
                {
                    stat = Subscribe_App(AppName.SPO2);
                }
                // ADXL367 is also subscribed when only CHESTCHESTI2C is in the set. CHESTCHESTI2C
                // itself is subscribed right after it.
                if (dict_ActiveApps.ContainsKey(AppName.ADXL367) || dict_ActiveApps.ContainsKey(AppName.CHESTCHESTI2C))
                {
                    stat = Subscribe_App(AppName.ADXL367);
                }
                if (dict_ActiveApps.ContainsKey(AppName.CHESTCHESTI2C))
                {
                    stat = Subscribe_App(AppName.CHESTCHESTI2C);
                }
                // SH_REG is subscribed for MAX86178 or ADXL367 unless CHESTCHESTI2C is active.
                // SH_DEBUGREG is added only when the transfer object has debug register config
                // enabled.
                if (dict_ActiveApps.ContainsKey(AppName.MAX86178) || dict_ActiveApps.ContainsKey(AppName.ADXL367))
                {
                    if (!dict_ActiveApps.ContainsKey(AppName.CHESTCHESTI2C))
                    {
                        stat = Subscribe_App(AppName.SH_REG);
                        if (uartTransferClass.IsDebugRegConfigEnabled)
                            stat = Subscribe_App(AppName.SH_DEBUGREG);
                    }
                }

                if (dict_ActiveApps.ContainsKey(AppName.SH_RR_ALGO))
                {
                    stat = Subscribe_App(AppName.SH_RR_ALGO);
                }
                if (dict_ActiveApps.ContainsKey(AppName.SH_PR_ALGO))
                {
                    stat = Subscribe_App(AppName.SH_PR_ALGO);
                }

                //New API For all apps Subscribe and then Start
                if (dict_ActiveApps.ContainsKey(AppName.MAX86178))
                {
                    // MAX86178 comes last. Start_Subscribe_App subscribes its three streams
                    // through Subscribe_ADPD and then starts it, unless NAND flash mode is on.
                    stat = Start_Subscribe_App(AppName.MAX86178);
                }
                else if (!uartTransferClass.Multiview_nandflash_enabled_state)
                {
                    stat = Sensor_Start(AppName.MAX86178);
                }
                else
                {
                    stat = true;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Subscribe_Start_Apps API = " + e.Message);
            }
            return stat;

        }

        /// <summary>
        /// Subscribes app and then starts it. MAX86178 subscribes through Subscribe_ADPD, and every
        /// other app sends the common stream subscribe. A failed subscribe returns false without
        /// sending a start. In NAND flash mode the start is skipped and true is returned.
        /// </summary>
        public bool Start_Subscribe_App(AppName app, StreamInfo[] slots=null)
        {
            bool stat = false;
            try
            {
                Set_ApplicationType(app, 0);
                if (app == AppName.MAX86178)
                {
                    stat = Subscribe_ADPD(slots);
                }
                else
                {
                    stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_SUBSCRIBE_REQ);
                }
                if (!stat)
                {
                    Console.WriteLine("Subscribe Failed for the PSM ID = " + app.ToString());
                    return stat;
                }
                else
                    Console.WriteLine(app.ToString() + " Subscribe Request Success");
                // The type is set again right before the start request, because ApplicationType
                // lives on the shared serializer that SendRequest reads.
                Thread.Sleep(sleepTime);
                Set_ApplicationType(app, 0);
                if (!uartTransferClass.Multiview_nandflash_enabled_state)
                {
                    stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_START_REQ);
                    if (stat)
                        Console.WriteLine(app.ToString() + " Start Request Success");
                    Thread.Sleep(sleepTime);
                }
                else
                {
                    stat = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Subscribe_Start_Apps API = " + e.Message);
            }
            return stat;
        }
        /// <summary>
        /// Subscribes one app without starting it. Low-battery flags on the transfer object are
        /// checked before anything is sent.
        /// </summary>
        public bool Subscribe_App(AppName app, int flag = 0)
        {
            bool stat = false;
            try
            {
                if (app == AppName.GESTURE)
                {
                    Set_ApplicationType(app, flag);
                }
                else
                {
                    Set_ApplicationType(app);
                }
                // The first call that finds a subscribe-side or stream-side low battery shows one
                // alert, marks it as shown and returns false.
                if (uartTransferClass.is_subscribe_battery_low && !uartTransferClass.is_sub_lowbattery_alert_shown)
                {
                    Analog.Generic.AlertDialog.MessageBoxShow("Stream subscription failed due to low battery", "Battery status", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Warning);
                    uartTransferClass.is_sub_lowbattery_alert_shown = true;
                    return false;
                }
                if (uartTransferClass.is_stream_battery_low && !uartTransferClass.is_sub_lowbattery_alert_shown)
                {
                    Analog.Generic.AlertDialog.MessageBoxShow("Stream start failed due to low battery", "Battery status", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Warning);
                    uartTransferClass.is_sub_lowbattery_alert_shown = true;
                    return false;
                }
                // Once the alert has been shown, any later call while either flag is still set
                // returns false without sending or alerting.
                if (uartTransferClass.is_subscribe_battery_low || uartTransferClass.is_stream_battery_low)
                    return false;
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_SUBSCRIBE_REQ);
                if (!stat)
                {
                    Console.WriteLine("Subscribe Failed for the PSM ID = " + app.ToString());
                }
                else
                    Console.WriteLine(app.ToString() + " Subscribe Request Success"); ;
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Subscribe_App API = " + e.Message);
            }
            return stat;

        }

        /// <summary>
        /// Tears down streams in this order: EDA and temperature are stopped and unsubscribed,
        /// MAX86178 is stopped, the other apps are unsubscribed, and SH_REG and SH_DEBUGREG come
        /// last. As in the subscribe path, stat holds only the last step's result.
        /// </summary>
        public bool Unsubscribe_Stop_Apps(Dictionary<AppName, StreamInfo[]> dict_ActiveApps)
        {
            bool stat = false;
            try
            {
                // The subscribe counter is reset and the per-app data queues are released before
                // any request is sent, whether or not those requests later succeed.
                M2M2UARTTransferClass.no_of_subscribes = 0;
                DeinitPSMQueue();

                if (dict_ActiveApps.ContainsKey(AppName.EDA))
                {
                    stat = Unsubscribe_Stop_App(AppName.EDA);
                }
                if (dict_ActiveApps.ContainsKey(AppName.TEMPERATURE))
                {
                    stat = Unsubscribe_Stop_App(AppName.TEMPERATURE);
                }

                // The MAX86178 slots come from the dictionary value. These are the stream ids that
                // UnSubscribe_ADPD unsubscribes one by one.
                if (dict_ActiveApps.ContainsKey(AppName.MAX86178))
                {
                    StreamInfo[] slots = null;
                    if (dict_ActiveApps.ContainsKey(AppName.MAX86178))
                        dict_ActiveApps.TryGetValue(AppName.MAX86178, out slots);
                    stat = Unsubscribe_Stop_App(AppName.MAX86178, slots);
                }
                else if (!uartTransferClass.Multiview_nandflash_enabled_state)
                {
                    Sensor_Stop(AppName.MAX86178);
                }
                else
                {
                    stat = true;
                }

                if (dict_ActiveApps.ContainsKey(AppName.ADXL367) || dict_ActiveApps.ContainsKey(AppName.CHESTCHESTI2C))
                {
                    stat = Unsubscribe_App(AppName.ADXL367);
                }
                if (dict_ActiveApps.ContainsKey(AppName.CHESTCHESTI2C))
                {
                    stat = Unsubscribe_App(AppName.CHESTCHESTI2C);
                }
                if (dict_ActiveApps.ContainsKey(AppName.ECG))
                {
                    stat = Unsubscribe_App(AppName.ECG);
                }
                if (dict_ActiveApps.ContainsKey(AppName.BIOZ))
                {
                    stat = Unsubscribe_App(AppName.BIOZ);
                }
                if (dict_ActiveApps.ContainsKey(AppName.HRM))
                {
                    stat = Unsubscribe_App(AppName.HRM);
                }
                if (dict_ActiveApps.ContainsKey(AppName.SPO2))
                {
                    stat = Unsubscribe_App(AppName.SPO2);
                }
                if (dict_ActiveApps.ContainsKey(AppName.SH_RR_ALGO))
                {
                    stat = Unsubscribe_App(AppName.SH_RR_ALGO);
                }
                if (dict_ActiveApps.ContainsKey(AppName.SH_PR_ALGO))
                {
                    stat = Unsubscribe_App(AppName.SH_PR_ALGO);
                }
                if (dict_ActiveApps.ContainsKey(AppName.MAX86178) || dict_ActiveApps.ContainsKey(AppName.ADXL367))
                {
                    if (!dict_ActiveApps.ContainsKey(AppName.CHESTCHESTI2C))
                    {
                        stat = Unsubscribe_App(AppName.SH_REG);
                        if (uartTransferClass.IsDebugRegConfigEnabled)
                            stat = Unsubscribe_App(AppName.SH_DEBUGREG);
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Subscribe_All_PSM API = " + e);
            }

            return stat;
        
    }

        /// <summary>
        /// Stops app and unsubscribes it only if the stop succeeded. In NAND flash mode no stop is
        /// sent and the stop counts as a success. MAX86178 and ADPD unsubscribe per slot through
        /// UnSubscribe_ADPD; a null slots array makes that method's foreach throw, which it catches
        /// and returns as false.
        /// </summary>
        public bool Unsubscribe_Stop_App(AppName app, StreamInfo[] slots = null)
        {
            bool stat = false;
            try
            {
                Set_ApplicationType(app);
                if (!uartTransferClass.Multiview_nandflash_enabled_state)
                {
                    stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_STOP_REQ);
                    if (stat)
                        Console.WriteLine(app.ToString() + " Stop Request Success");
                    else
                        Console.WriteLine(app.ToString() + " Stop request Failed");
                }
                else
                {
                    stat = true;
                }
                Thread.Sleep(sleepTime);
                Set_ApplicationType(app);
                if (stat)
                {
                    if (app == AppName.MAX86178 || app == AppName.ADPD)
                    {
                        stat = UnSubscribe_ADPD(slots);
                    }
                    else
                    {
                        stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ);
                    }
                    Thread.Sleep(sleepTime);
                    if (stat)
                        Console.WriteLine(app.ToString() + " Unsubsribe Request Success");
                    else
                        Console.WriteLine(app.ToString() + "Unsubscribe Failed");
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Unsubscribe_Stop_App API = " + e.Message);
            }
            return stat;
        }
        /// <summary>
        /// Sends the common stream unsubscribe for app. There is no battery check and no stop
        /// request first.
        /// </summary>
        public bool Unsubscribe_App(AppName app, int flag = 0)
        {
            bool stat = false;
            try
            {
                if (app == AppName.GESTURE)
                {
                    Set_ApplicationType(app, flag);
                }
                else
                {
                    Set_ApplicationType(app);
                }
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ);
                if (!stat)
                {
                    Console.WriteLine(app.ToString() + "Unsubscribe Failed");
                }
                else
                    Console.WriteLine(app.ToString() + " Unsubsribe Request Success");
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Unsubscribe_App API = " + e.Message);
            }
            return stat;
        }
        /// <summary>
        /// Sends MAX86178 stream subscribe requests with ids 0, 1 and 2 in turn and stops at the
        /// first failure. The result is that of the last request sent.
        /// </summary>
        public bool Subscribe_ADPD(StreamInfo[] slots)
        {
            bool stat = false;
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    stat = Multiview_REQ_API(MULTIVIEW_REQUEST.MAX86178_STREAM_SUBSCRIBE_REQ, i);
                    if (!stat)
                    {
                        Console.WriteLine("Subscribe Failed");
                        break;
                    }
                    Thread.Sleep(sleepTime);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Subscribe_ADPD API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Casts each StreamInfo value to int and sends it as the id of a MAX86178 unsubscribe,
        /// stopping at the first failure. An empty array sends nothing and returns false.
        /// </summary>
        public bool UnSubscribe_ADPD(StreamInfo[] slots)
        {
            bool stat = false;
            try
            {
                foreach (StreamInfo ss in slots)
                {
                    stat = Multiview_REQ_API(MULTIVIEW_REQUEST.MAX86178_STREAM_UNSUBSCRIBE_REQ, (int)ss);
                    if (!stat)
                    {
                        Console.WriteLine("Subscribe Failed");
                        break;
                    }
                    Thread.Sleep(sleepTime);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UnSubscribe_ADPD API = " + e);
            }
            return stat;
        }

        public bool WriteSampleRate(SampleRate_Params samplerate_info)
        {
            bool stat = false;
            try
            {
                StreamType strmtype = samplerate_info.StreamType;
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Control_AGC API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Calls the transfer object directly instead of going through Multiview_REQ_API. Neither
        /// the is_not_responding check nor OnCommandResp_Received applies here.
        /// </summary>
        public bool ADXL_LoadConfiguration()
        {
            bool stat = false;
            try
            {
                stat = uartTransferClass.m2m2_SENSOR_ADXL_COMMAND_LOAD_CONFIG_REQ(null);
                if (stat)
                    Console.WriteLine("Multiview Load Adxl Config Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ADXL_LoadConfiguration API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Toggles raw capture based on is_save_rawdata on the transfer object. When capture is
        /// off, this prepares the paths and turns it on. When it is on, this turns it off, closes
        /// the raw writer and converts the capture. If an exception is thrown, the log-completion
        /// callback for the current watch view receives false.
        /// </summary>
        public bool LogSettings()
        {
            bool stat = false;
            try
            {
                string str_filepath = uartTransferClass.LogDir;
                if (!uartTransferClass.is_save_rawdata)
                {
                    // In multiview mode the paths come from the transfer object (save_rawdata_path
                    // and FS_Out_FilePath1). Get_DateTime is skipped in the MATH_PERF_PROFILE test
                    // mode.
                    if (uartTransferClass.isMultiView)
                    {
                        if (DataClass.UDPStateManager.TEST_MODE != DataClass.AUTOMATION_MODE.MATH_PERF_PROFILE)
                            uartTransferClass.Get_DateTime();
                    }
                    else
                    {

                        // The file name packs the date and time as hex. "%M" gives the month with
                        // no leading zero. For 7 March at 14:30:25, the month gives "3" and the
                        // day gives "07". The time 143025, read as a decimal number, is 0x22EB1,
                        // so the name becomes "30722EB1.m2m2".
                        DateTime timeNow = DateTime.Now;
                        month = timeNow.ToString("Mdd");
                        date = timeNow.ToString("dd");
                        month = timeNow.ToString("%M");
                        short mon = Convert.ToInt16(month);
                        short dat = Convert.ToInt16(date);
                        string time1 = timeNow.ToString("HHmmss");
                        if (DataClass.UDPStateManager.TEST_MODE != DataClass.AUTOMATION_MODE.MATH_PERF_PROFILE)
                            uartTransferClass.Get_DateTime();
                        long phntime = Convert.ToInt64(time1);
                        // PadLeft(5) keeps the time part at five hex digits. The largest possible
                        // value, 235959, is 0x399F7, so it always fits.
                        string hexphntime = phntime.ToString("X").PadLeft(5, '0');
                        hexphntime = mon.ToString("X") + dat.ToString("X2") + hexphntime;
                        hexphntime = Path.ChangeExtension(hexphntime, ".m2m2");
                        current_FSfilename = hexphntime;
                        current_FSfilename = current_FSfilename.Replace("\0", "");
                        current_FSfilename = current_FSfilename.Replace(".LOG", ".m2m2");
                        // The name is then decoded back. Characters 3 to 7, "22EB1", give 143025.
                        // Padding to six digits keeps the leading zero for hours before 10, so
                        // 91500 becomes "091500". The first four digits then become "14-30".
                        time = current_FSfilename.Substring(3, 5);
                        Console.WriteLine("time: " + time);
                        int command = Convert.ToInt32(time, 16);
                        time = command.ToString().PadLeft(6, '0');
                        time = time.Substring(0, 4);
                        DateTime time_1 = DateTime.ParseExact(time, "HHmm", System.Globalization.CultureInfo.InstalledUICulture);
                        string hour_mins = time_1.ToString("HH-mm");
                        // Character 0 is the month in hex and characters 1 and 2 are the day in
                        // hex, giving "0307". The pattern has no year, so ParseExact uses the
                        // current year.
                        month = current_FSfilename.Substring(0, 1);
                        int command1 = Convert.ToInt32(month, 16);
                        month = command1.ToString().PadLeft(2, '0');
                        date = current_FSfilename.Substring(1, 2);
                        int command2 = Convert.ToInt32(date, 16);
                        date = command2.ToString().PadLeft(2, '0');
                        date = month + date;
                        DateTime date_1 = DateTime.ParseExact(date, "MMdd", System.Globalization.CultureInfo.InstalledUICulture);
                        string date1 = date_1.ToString("yyyy-MM-dd");
                        // In the example the folder is "YYYY-03-07_14-30_30722EB1". The raw file
                        // goes in that folder, the JSON output goes under JSON, and CSV files go
                        // under CSV.
                        FolderName = date1 + "_" + hour_mins + "_" + current_FSfilename.Replace(".m2m2", "");
                        FS_In_FilePath = str_filepath + "\\" + FolderName + "\\" + current_FSfilename;
                        FS_Out_FilePath = str_filepath + "\\" + FolderName + "\\JSON\\" + current_FSfilename;

                        uartTransferClass.save_rawdata_path = FS_In_FilePath;
                        fsout = str_filepath + "\\" + FolderName + "\\CSV\\";
                        // Both the JSON folder and the capture folder are created before capture
                        // begins. CreateDirectory does nothing for a folder that already exists.
                        System.IO.Directory.CreateDirectory(Path.GetDirectoryName(FS_Out_FilePath));
                        System.IO.Directory.CreateDirectory(Path.GetDirectoryName(FS_In_FilePath));
                    }
                    // Once the paths are ready, capture is marked active and every LogLocal stream
                    // flag is turned on.
                    uartTransferClass.is_log_convertion_progress = false;
                    uartTransferClass.is_save_rawdata = true;
                    uartTransferClass.LogLocal.IsADPD = true;
                    uartTransferClass.LogLocal.IsADXL = true;
                    uartTransferClass.LogLocal.IsPPG = true;
                    uartTransferClass.LogLocal.IsSQI = true;
                    uartTransferClass.LogLocal.IsSWO2 = true;
                    uartTransferClass.LogLocal.IsAD7689 = true;
                }
                else
                {
                    M2M2toJSON.csv_writerClass mWriter = null;
                    uartTransferClass.is_save_rawdata = false;
                    uartTransferClass.LogLocal.IsADPD = false;
                    uartTransferClass.LogLocal.IsADXL = false;
                    uartTransferClass.LogLocal.IsPPG = false;
                    uartTransferClass.LogLocal.IsSQI = false;
                    uartTransferClass.LogLocal.IsSWO2 = false;
                    uartTransferClass.LogLocal.IsAD7689 = false;
                    // The raw writer is closed and cleared before the log is parsed, so its
                    // buffered data is written to the file first.
                    if (uartTransferClass.rawdataFileWriter != null)
                    {
                        uartTransferClass.rawdataFileWriter.Close();
                        uartTransferClass.rawdataFileWriter = null;
                    }
                    // This flag stays true until CSVconversionCompleted clears it.
                    uartTransferClass.is_log_convertion_progress = true;
                    if (uartTransferClass.isMultiView)
                    {
                            
                        // Both branches parse the captured .m2m2 file into JSON. Multiview mode
                        // writes to the transfer object's FS_Out_FilePath1; the other mode writes
                        // to the path built when capture started.
                        uartTransferClass.jsonLogSpO2.ParseM2M2LogFile(uartTransferClass.Enc_Password, uartTransferClass.save_rawdata_path, uartTransferClass.FS_Out_FilePath1, uartTransferClass.JSON_Version, uartTransferClass.App_Version, false);
                    }
                    else
                    {
                        uartTransferClass.jsonLogSpO2.ParseM2M2LogFile(uartTransferClass.Enc_Password, uartTransferClass.save_rawdata_path, FS_Out_FilePath, uartTransferClass.JSON_Version, uartTransferClass.App_Version, false);
                    }
                    // csv_Adpdcl is an optional callback on the transfer object. It runs after
                    // parsing, only when it is set.
                    if (uartTransferClass.csv_Adpdcl != null)
                    {
                        uartTransferClass.csv_Adpdcl();
                    }

                    // Compute_Json runs through BeginInvoke on a thread-pool thread, with the
                    // output path plus ".json" as its argument. LogSettings returns without
                    // waiting, and CSVconversionCompleted runs when the conversion ends.
                    mWriter = new M2M2toJSON.csv_writerClass();
                    d = new LogConversion_Delegate(mWriter.Compute_Json);
                    string filename = "";
                    if (uartTransferClass.isMultiView)
                    {
                        filename = uartTransferClass.FS_Out_FilePath1 + ".json";
                    }
                    else
                    {
                        filename = FS_Out_FilePath + ".json";
                    }
                    R = d.BeginInvoke(filename, new AsyncCallback(CSVconversionCompleted), null);
                }
                return stat;
            }
            catch (Exception e)
            {
                List<Object> lst_rsp = new List<object>();
                lst_rsp.Add(false);
                if (uartTransferClass.e_watch_view == M2M2UARTTransferClass.WATCH_VIEW.ADPD)
                {
                    OnLogCompletionRespADPD_Received?.Invoke(lst_rsp);
                }
                else
                {
                    OnLogCompletionMultiviewResp_Received?.Invoke(lst_rsp);
                }
                string str_exp = "Exception in Log Settings : " + e;
                Console.WriteLine(str_exp);
                Generic.ExceptionPrint.PrintError(str_exp);
            }
            return stat;

        }

        public delegate Boolean LogConversion_Delegate(string filename);
        /// <summary>
        /// Runs on the thread that finished the conversion, not on the thread that called
        /// LogSettings, so callback handlers run on that thread too. It clears the conversion flag,
        /// reports true to the log-completion callbacks and then deletes intermediate CSV files.
        /// </summary>
        public void CSVconversionCompleted(IAsyncResult R)
        {
            string subcsv1 = "MAX86178AppStream_Stream";
            string[] files = null;
            try
            {
                uartTransferClass.is_log_convertion_progress = false;
                List<Object> lst_rsp = new List<object>();
                lst_rsp.Add(true);
                // The ADPD watch view gets only the ADPD callback. Any other view gets the
                // multiview, ADXL367 and MAX86178 callbacks.
                if (uartTransferClass.e_watch_view == M2M2UARTTransferClass.WATCH_VIEW.ADPD)
                {
                    OnLogCompletionRespADPD_Received?.Invoke(lst_rsp);
                }
                else
                {
                    Console.WriteLine("Log Completion received");
                    OnLogCompletionMultiviewResp_Received?.Invoke(lst_rsp);
                    OnLogCompletionADXL367Resp_Received?.Invoke(lst_rsp);
                    OnLogCompletionMAX86178Resp_Received?.Invoke(lst_rsp);
                }
                if (uartTransferClass.e_watch_view == M2M2UARTTransferClass.WATCH_VIEW.ADPD)
                {
                    // Files are listed from the transfer object's fsout1 folder. The callbacks
                    // have already run at this point, so deletion happens after handlers were told
                    // conversion finished.
                    files = Directory.GetFiles(uartTransferClass.fsout1);
                }
                else
                {
                    files = Directory.GetFiles(uartTransferClass.fsout1);
                }

                // Unless Keep_CSVSubFiles is set, each file whose path contains subcsv1 is
                // deleted. The match ignores case because both strings are upper-cased. If a
                // deletion throws, the loop stops and the error is logged.
                if (!uartTransferClass.Keep_CSVSubFiles)
                {
                    foreach (var file in files)
                    {
                        if (file != null)
                        {
                            if (file.ToUpper().Contains(subcsv1.ToUpper()))
                            {
                                System.IO.File.Delete(file);
                            }
                        }

                        else
                        {
                            Console.WriteLine("files not available to delete");
                        }

                    }
                }
            }
            catch (Exception e)
            {
                string str_exp = "file deletion problem " + e.Message;
                Console.WriteLine(str_exp);
                Generic.ExceptionPrint.PrintError(str_exp);
            }

        }

        /// <summary>
        /// The single entry point for requests. While is_not_responding is set, it returns false at
        /// once without raising OnCommandResp_Received. Otherwise it looks up the command builder,
        /// lets SendRequest send and wait, and reports the outcome. psm_id is whatever payload the
        /// builder expects: an id, a byte array, a list, a string or null.
        /// </summary>
        public bool Multiview_REQ_API(MULTIVIEW_REQUEST psm_req_type, object psm_id = null)
        {
            bool stat = false;
            List<Object> multivew_Cmd_Resp = new List<Object>();
            try
            {
                if (uartTransferClass.is_not_responding)
                {
                    return stat;
                }
                // A kind with no mapping yields a null delegate. Calling it in SendRequest throws,
                // SendRequest catches the exception, and the result here is false, which is still
                // reported to OnCommandResp_Received.
                Func<Object, byte[]> func_CreateCmd = null;
                func_CreateCmd = Get_REQ_Delegate(psm_req_type);
                stat = SendRequest(func_CreateCmd, psm_id, psm_req_type);
                if (!stat)
                    stat = false;



                multivew_Cmd_Resp.Add(stat);
                multivew_Cmd_Resp.Add(psm_req_type);
                OnCommandResp_Received?.Invoke(multivew_Cmd_Resp);


            }


            catch (Exception e)
            {
                Console.WriteLine("Exception in Multiview_REQ_API API = " + e);
            }
            return stat;
        }



        /// <summary>
        /// Maps each request kind to the generator method that builds its bytes, as a Func that
        /// takes the payload object. Every lookup first calls SetWaitTimeOut(false) on the transfer
        /// object, before the switch. Kinds that are not listed return null.
        /// </summary>
        public Func<Object, byte[]> Get_REQ_Delegate(MULTIVIEW_REQUEST psm_request)
        {
            uartTransferClass.SetWaitTimeOut(false);

            switch (psm_request)
            {
                case MULTIVIEW_REQUEST.DPD_CLOCK_CAL_REQ:
                    return generateM2M2CommandInst.m2m2_CLOCK_CAL_REQ_WATCH;
                case MULTIVIEW_REQUEST.DEFAULT_DCFG_CMD_REQ:
                    // This builder takes no payload. The lambda ignores its argument and always
                    // passes the revert-default DCFG command constant.
                    return psmid => generateM2M2CommandInst.m2m2_PSM_REQ(M2M2CommandSerializer.PSM_SET_REVERT_DEFAULT_DCFG_CMD, null);
                case MULTIVIEW_REQUEST.ADPD_STREAM_SUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_ADPD_STREAM_SUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.ADPD_STREAM_UNSUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_ADPD_STREAM_UNSUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.MAX86178_STREAM_SUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_MAX86178_STREAM_SUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.MAX86178_STREAM_UNSUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_MAX86178_STREAM_UNSUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_SUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_STREAM_SUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_STREAM_UNSUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_START_REQ:
                    return generateM2M2CommandInst.m2m_STREAM_START_REQ_WATCH;
                case MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_STOP_REQ:
                    return generateM2M2CommandInst.m2m_STREAM_STOP_REQ_WATCH;
                case MULTIVIEW_REQUEST.TEMPE_STREAM_SUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_TEMP_STREAM_SUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.TEMPE_STREAM_UNSUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_TEMP_STREAM_UNSUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.SET_SQI_LCFWG_REQ:
                    return generateM2M2CommandInst.m2m2_SET_SLOT_SQI_REQ;
                case MULTIVIEW_REQUEST.PPG_LCFG_WRITE_REQ:
                    return generateM2M2CommandInst.m2m2_PPG_WRITE_LCFG_REQ;
                case MULTIVIEW_REQUEST.TEMPERATURE_LCFG_WRITE_REQ:
                    return generateM2M2CommandInst.m2m2_TEMPERATURE_WRITE_LCFG_REQ;
                case MULTIVIEW_REQUEST.TEMPERATURE_LCFG_READ_REQ:
                    return generateM2M2CommandInst.m2m2_TEMPERATURE_READ_LCFG_REQ;
                case MULTIVIEW_REQUEST.EDA_LCFG_WRITE_REQ:
                    return generateM2M2CommandInst.m2m2_EDA_WRITE_LCFG_REQ;
                case MULTIVIEW_REQUEST.DCB_STATUS_REQ:
                    return generateM2M2CommandInst.m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ;
                case MULTIVIEW_REQUEST.PPG_READ_LCFG_REQ:
                    return generateM2M2CommandInst.m2m2_PPG_APP_CMD_SET_LCFG_REQ;
                case MULTIVIEW_REQUEST.SENSOR_COMMON_CMD_WRITE_EDA_DCFG_REQ:
                    return generateM2M2CommandInst.m2m2_SET_EDA_DCB_LCFG_REQ;
                case MULTIVIEW_REQUEST.SENSOR_COMMON_CMD_WRITE_ECG_DCFG_REQ:
                    return generateM2M2CommandInst.m2m2_SET_ECG_DCB_LCFG_REQ;
                case MULTIVIEW_REQUEST.SENSOR_COMMON_CMD_WRITE_BCM_DCFG_REQ:
                    return generateM2M2CommandInst.m2m2_SET_BCM_DCB_LCFG_REQ;
                case MULTIVIEW_REQUEST.SENSOR_COMMON_CMD_WRITE_TEMP_DCFG_REQ:
                    return generateM2M2CommandInst.m2m2_SET_TEMP_DCB_LCFG_REQ;
                case MULTIVIEW_REQUEST.SENSOR_COMMON_CMD_UC_HR_ENABLE_REQ:
                    return generateM2M2CommandInst.m2m2_SET_UC_HR_ENABLE_REQ;
                case MULTIVIEW_REQUEST.STREAM_FS_SUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ;
                case MULTIVIEW_REQUEST.STREAM_FS_UNSUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ;
                case MULTIVIEW_REQUEST.TEMPE_STREAM_FS_SUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_TEMP_STREAM_FS_SUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.TEMPE_STREAM_FS_UNSUBSCRIBE_REQ:
                    return generateM2M2CommandInst.m2m_TEMP_STREAM_FS_UNSUBSCRIBE_REQ_WATCH;
                case MULTIVIEW_REQUEST.STREAM_FS_STREAM_START:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ;
                case MULTIVIEW_REQUEST.STREAM_FS_STREAM_START_APPEND:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_APPEND_REQ;
                case MULTIVIEW_REQUEST.STREAM_FS_STREAM_STOP:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ;
                case MULTIVIEW_REQUEST.PPG_LCFG_MULTIWRITE:
                    return generateM2M2CommandInst.m2m2_PPG_APP_CMD_MULTI_WRITE_LCFG_REQ;
                case MULTIVIEW_REQUEST.PPG_LCFG_MULTIREAD:
                    return generateM2M2CommandInst.m2m2_PPG_APP_CMD_MULTI_READ_LCFG_REQ;
                case MULTIVIEW_REQUEST.MULTIWRITE_REG_16:
                    return generateM2M2CommandInst.m2m_SENSOR_COMMON_CMD_WRITE_MULTILIPLE_REG_16_REQ;
                case MULTIVIEW_REQUEST.MULTIREAD_REG_16:
                    return generateM2M2CommandInst.m2m_SENSOR_COMMON_CMD_READ_MULTILIPLE_REG_16_REQ;
                case MULTIVIEW_REQUEST.READ_REG_16:
                    return generateM2M2CommandInst.m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ;
                case MULTIVIEW_REQUEST.WRITE_REG_16:
                    return generateM2M2CommandInst.m2m_SENSOR_COMMON_CMD_WRITE_REG_16_REQ;
                case MULTIVIEW_REQUEST.GET_SLOTINFO:
                    return generateM2M2CommandInst.m2m2_SENSOR_ADPD_COMMAND_GET_SLOT_REQ;
                case MULTIVIEW_REQUEST.GET_FILE_COUNT:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ;
                case MULTIVIEW_REQUEST.FILESYS_VOLUME_INFO:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_VOLUME_INFO_REQ;
                case MULTIVIEW_REQUEST.FS_START_LOG:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_START_LOG_REQ;
                case MULTIVIEW_REQUEST.FS_STOP_LOG:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_STOP_LOG_REQ;
                case MULTIVIEW_REQUEST.FS_SEND_STREAM:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_SEND_STREAM_REQ;
                case MULTIVIEW_REQUEST.FS_SEND_STREAM_EOF:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_SEND_STREAM_REQ_EOF;
                case MULTIVIEW_REQUEST.FS_FORMAT:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_FORMAT_REQ;
                case MULTIVIEW_REQUEST.DCB_READ:
                    return generateM2M2CommandInst.m2m2_DCB_READ_REQ;
                case MULTIVIEW_REQUEST.DCB_WRITE:
                    return generateM2M2CommandInst.m2m2_DCB_WRITE_REQ;
                case MULTIVIEW_REQUEST.DCB_ERASE:
                    return generateM2M2CommandInst.m2m2_DCB_ERASE_REQ;
                case MULTIVIEW_REQUEST.FS_RESET:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_RESET_REQ;
                case MULTIVIEW_REQUEST.GET_FS_FILES:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_GET_FS_FILES_REQ;
                case MULTIVIEW_REQUEST.GET_FS_STREAM:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_GET_FS_STREAM_REQ;
                case MULTIVIEW_REQUEST.FS_RESUME_REQ:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_RESUME_REQ;
                case MULTIVIEW_REQUEST.FS_RESUME_DEBUG_INFO_REQ:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_RESUME_DEBUG_INFO_REQ;
                case MULTIVIEW_REQUEST.PKT_RETRANSMISSION_REQ:
                    return generateM2M2CommandInst.m2m_FILE_SYS_PKT_RETRANSMIT_REQ;
                case MULTIVIEW_REQUEST.USER0_CONFIGAPP_GET_STATE:
                    return generateM2M2CommandInst.m2m2_USER0_APP_CMD_GET_STATE_REQ;
                case MULTIVIEW_REQUEST.USER0_CONFIGAPP_SET_STATE:
                    return generateM2M2CommandInst.m2m2_USER0_APP_CMD_SET_STATE_REQ;
                case MULTIVIEW_REQUEST.GET_LOW_TOUCH_STATUS_REQ:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_GET_LOW_TOUCH_STATUS_REQ;
                case MULTIVIEW_REQUEST.USER0_READ_LCFG_REQ:
                    return generateM2M2CommandInst.m2m2_USER0_APP_CMD_READ_LCFG_REQ;
                case MULTIVIEW_REQUEST.USER0_WRITE_LCFG_REQ:
                    return generateM2M2CommandInst.m2m2_USER0_APP_CMD_WRITE_LCFG_REQ;
                case MULTIVIEW_REQUEST.LOW_TOUCH_READ_LCFG_REQ:
                    return generateM2M2CommandInst.m2m2_LT_APP_CMD_READ_LCFG_REQ;
                case MULTIVIEW_REQUEST.LOW_TOUCH_WRITE_LCFG_REQ:
                    return generateM2M2CommandInst.m2m2_LT_APP_CMD_WRITE_LCFG_REQ;
                case MULTIVIEW_REQUEST.LOW_TOUCH_READ_CH2_CAP_REQ:
                    return generateM2M2CommandInst.m2m2_LT_APP_CMD_READ_CH2_CAP_REQ;
                case MULTIVIEW_REQUEST.ACTIVATE_LOW_TOUCH_REQ:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_ACTIVATE_LOW_TOUCH_REQ;
                case MULTIVIEW_REQUEST.DEACTIVATE_LOW_TOUCH_REQ:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_DEACTIVATE_LOW_TOUCH_REQ;
                case MULTIVIEW_REQUEST.FS_LT_FILE_DELETE_REQ:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_LT_FILE_DELETE_REQ;
                case MULTIVIEW_REQUEST.FS_LT_FILE_FOUND_REQ:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_LT_FILE_FOUND_REQ;
                default:
                    return null;

            }
        }

        /// <summary>
        /// Sends one request and waits for its response, retrying up to the limit for its kind.
        /// File-system stream and info requests use WaitTime_FS, and FS_RESET and FS_FORMAT use
        /// WaitTime_FS_Format; both groups use FS_Max_Retry_Limit. All other requests use the
        /// default timeout and Max_Retry_Limit. With the defaults of 2 and 1, an ordinary request
        /// gets two attempts and a file-system request gets one.
        /// </summary>
        public bool SendRequest(Func<Object, byte[]> func_CreateCmd, object psmid, MULTIVIEW_REQUEST psm_req_type)
        {
            bool stat = false;
            try
            {
                int retry_count = 0;
                int retry_limit = Max_Retry_Limit;
                bool is_fs_request = psm_req_type == MULTIVIEW_REQUEST.STREAM_FS_STREAM_START
                    || psm_req_type == MULTIVIEW_REQUEST.STREAM_FS_STREAM_STOP
                    || psm_req_type == MULTIVIEW_REQUEST.STREAM_FS_SUBSCRIBE_REQ
                    || psm_req_type == MULTIVIEW_REQUEST.STREAM_FS_UNSUBSCRIBE_REQ
                    || psm_req_type == MULTIVIEW_REQUEST.STREAM_FS_STREAM_START_APPEND
                    || psm_req_type == MULTIVIEW_REQUEST.GET_FILE_COUNT
                    || psm_req_type == MULTIVIEW_REQUEST.FILESYS_VOLUME_INFO;
                bool is_fs_format_request = psm_req_type == MULTIVIEW_REQUEST.FS_RESET || psm_req_type == MULTIVIEW_REQUEST.FS_FORMAT;
                // Each attempt starts by resetting the shared wait handle and SDK timeout, and
                // then sets the timeout and retry limit for its kind.
                while (true)
                {
                    M2M2UARTTransferClass.WaitHandle_Reset();
                    uartTransferClass.m2m_SDK_RESET_TIMEOUT();
                    if (is_fs_request)
                    {
                        uartTransferClass.setSDKTimeOut(M2M2UARTTransferClass.WaitTime_FS);
                        retry_limit = FS_Max_Retry_Limit;
                    }
                    else if (is_fs_format_request)
                    {
                        uartTransferClass.setSDKTimeOut(M2M2UARTTransferClass.WaitTime_FS_Format);
                        retry_limit = FS_Max_Retry_Limit;
                    }
                    else
                    {
                        uartTransferClass.setSDKTimeOut();
                    }

                    // A builder may return null. In that case no bytes are sent, and
                    // checkForSDKResponse decides the result instead of a response wait.
                    byte[] cmd = func_CreateCmd(psmid);
                    if (cmd != null)
                    {
                        // Send_EncodedCmd receives the request's enum name. A failed send returns
                        // false at once, with no retry and without setting is_not_responding.
                        bool sent = uartTransferClass.Send_EncodedCmd(cmd, Enum.GetName(typeof(MULTIVIEW_REQUEST), psm_req_type));
                        // The default SDK timeout is restored right after sending, before the wait
                        // for the response.
                        uartTransferClass.setSDKTimeOut();
                        if (!sent)
                            return stat;
                        // An EDA stream start pauses 6000 ms after its first send only; retries
                        // skip this pause.
                        if (m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION && psm_req_type == MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_START_REQ && retry_count == 0)
                            Thread.Sleep(6000);
                        // The wait method matches the kind chosen above, so FS and format requests
                        // use their own response waits.
                        if (is_fs_request)
                            stat = uartTransferClass.Waiting_for_Response_FS();
                        else if (is_fs_format_request)
                            stat = uartTransferClass.Waiting_for_Response_FS_Format();
                        else
                            stat = uartTransferClass.Waiting_for_Response();
                    }
                    else
                    {
                        stat = uartTransferClass.checkForSDKResponse();
                    }

                    if (stat)
                        return stat;
                    // The count is compared after it is incremented, so the limit is the number of
                    // attempts. With a limit of 2: attempt one fails and the count becomes 1,
                    // attempt two fails and the count becomes 2, and the loop ends. Reaching the
                    // limit sets is_not_responding, which makes every later Multiview_REQ_API call
                    // return false at once while the flag stays set.
                    retry_count++;
                    if (retry_count == retry_limit)
                    {
                        uartTransferClass.is_not_responding = true;
                        return stat;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SendRequest API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Clears the transfer object's ADPD CL data queue and then creates it again, so a
        /// subscribe run starts from a fresh queue.
        /// </summary>
        private void InitPSMQueue()
        {
            uartTransferClass.AdpdClDataQueueClear();

            uartTransferClass.CreateAdpdClDataQueue();
        }
        /// <summary>
        /// Sets the six MAX86178 slot queues and the per-app queues on the transfer object to null.
        /// Any code that reads them afterwards must handle null.
        /// </summary>
        private void DeinitPSMQueue()
        {
            uartTransferClass.MAX86178_Slot_Red_Ch1 = null;
            uartTransferClass.MAX86178_Slot_Red_Ch2 = null;
            uartTransferClass.MAX86178_Slot_Green_Ch1 = null;
            uartTransferClass.MAX86178_Slot_Green_Ch2 = null;
            uartTransferClass.MAX86178_Slot_IR_Ch1 = null;
            uartTransferClass.MAX86178_Slot_IR_Ch2 = null;
            uartTransferClass.ADXL367_DataQueue = null;
            uartTransferClass.AMA_DataQueue = null;
            uartTransferClass.SH_ECG_DataQueue = null;
            uartTransferClass.HRM_DataQueue = null;
            uartTransferClass.SPO2_DataQueue = null;
            uartTransferClass.MAX30208_DataQueue = null;
            uartTransferClass.RR_AlgoQueue = null;
            uartTransferClass.PR_AlgoQueue = null;
        }
        /// <summary>
        /// Sends only the common stream start for app, with no subscription and no NAND flash
        /// check. Subscribe_Start_Apps uses it to start MAX86178 when that app is not in the active
        /// set.
        /// </summary>
        public bool Sensor_Start(AppName app)
        {
            bool stat = false;
            try
            {
                Set_ApplicationType(app);

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_START_REQ);
                if (stat)
                    Console.WriteLine(app.ToString() + " Start Request Success");
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Sensor_Start API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// The counterpart of Sensor_Start: it sends only the common stream stop, and
        /// Unsubscribe_Stop_Apps uses it for MAX86178 outside the active set.
        /// </summary>
        public bool Sensor_Stop(AppName app)
        {
            bool stat = false;
            try
            {
                Set_ApplicationType(app);
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_STOP_REQ);
                if (stat)
                    Console.WriteLine(app.ToString() + " Stop Request Success");
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Sensor_Stop API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Low-battery handling works like Subscribe_App. The first blocked call shows one alert
        /// and marks it as shown; later calls return false quietly while is_fs_sub_battery_low
        /// stays set. The request itself uses the FS timeout and FS retry limit.
        /// </summary>
        public bool FS_Subscribe()
        {
            bool stat = false;
            try
            {
                if (uartTransferClass.is_fs_sub_battery_low && !uartTransferClass.is_fs_lowbattery_alert_shown)
                {
                    Analog.Generic.AlertDialog.MessageBoxShow("FS subscription failed due to low battery", "Battery status", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Warning);
                    uartTransferClass.is_fs_lowbattery_alert_shown = true;
                    return false;
                }
                if (uartTransferClass.is_fs_sub_battery_low)
                    return false;
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.STREAM_FS_SUBSCRIBE_REQ);
                if (stat)
                    Console.WriteLine("Multiview FS Subscribe Success");
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Subscribe API = " + e);
            }
            return stat;
        }


        /// <summary>
        /// No battery check is made before unsubscribing. SendRequest gives this request the FS
        /// timeout and FS retry limit.
        /// </summary>
        public bool FS_UnSubscribe()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.STREAM_FS_UNSUBSCRIBE_REQ);
                if (stat)
                    Console.WriteLine("Multiview FS UnSubscribe Success");
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_UnSubscribe API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// A subscribe-side low battery blocks the start and returns false without an alert. A
        /// start-side low battery shows its own alert once and returns false.
        /// </summary>
        public bool FS_Start()
        {
            bool stat = false;
            try
            {
                if (uartTransferClass.is_fs_sub_battery_low)
                    return false;
                if (uartTransferClass.is_fs_start_battery_low && !uartTransferClass.is_fs_lowbattery_alert_shown)
                {
                    Analog.Generic.AlertDialog.MessageBoxShow("FS start failed due to low battery", "Battery status", Generic.AlertBoxForm.Buttons.OK, Generic.AlertBoxForm.Icons.Warning);
                    uartTransferClass.is_fs_lowbattery_alert_shown = true;
                    return false;
                }
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.STREAM_FS_STREAM_START);
                if (stat)
                    Console.WriteLine("Multiview FS Start Request Success");
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Start API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Sends the FS stream stop with the FS timeout and FS retry limit, then pauses for
        /// sleepTime.
        /// </summary>
        public bool FS_Stop()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.STREAM_FS_STREAM_STOP);
                if (stat)
                    Console.WriteLine("Multiview FS Stop Request Success");
                Thread.Sleep(sleepTime);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Stop API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// The address and value arrays are passed together as a two-element list, address first.
        /// That list is the payload the WRITE_REG_16 builder receives.
        /// </summary>
        public bool WriteRegister(byte[] regaddr, byte[] regvalue)
        {
            bool stat = false;
            try
            {
                List<byte[]> addresswt = new List<byte[]>();
                addresswt.Add(regaddr);
                addresswt.Add(regvalue);

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.WRITE_REG_16, addresswt);
                if (stat)
                    Console.WriteLine("Multiview Write Register Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Write Register API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Packs the addresses behind a one-byte count and returns, on success, the dictionary the
        /// response parser left in regdata.
        /// </summary>
        public bool Multi_ReadRegister(List<int> regaddr, ref Dictionary<int, int> RegRead_data)
        {
            bool stat = false;
            try
            {
                // Each address becomes four bytes in the machine's byte order, so count equals the
                // number of addresses. For addresses 0x10 and 0x20 on a little-endian machine, the
                // payload is 02 10 00 00 00 20 00 00 00. More than 255 addresses wrap around in
                // the byte count.
                var stringChars = regaddr.SelectMany(BitConverter.GetBytes).ToArray();
                byte[] lcfgaddr_count = new byte[1];
                int count = stringChars.Length / 4;
                lcfgaddr_count[0] = (byte)count;
                // regdata is replaced before sending, so a failed request never hands back an
                // earlier read.
                regdata = new Dictionary<int, int>();
                byte[] reg_values = concatbytearray(lcfgaddr_count, stringChars);
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.MULTIREAD_REG_16, reg_values);
                if (stat)
                {
                    Console.WriteLine("Multiview Multi_ReadRegister Success");
                    RegRead_data = regdata;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Multi_ReadRegister API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Flattens the address and value arrays and interleaves them two bytes each, behind a
        /// one-byte count of addresses. For address bytes 01 00 and value bytes 34 12, the payload
        /// is 01 01 00 34 12. Value bytes are read at the same index as address bytes. A shorter
        /// value list or an odd address length therefore throws inside the try and gives false.
        /// </summary>
        public bool Lcfg_Multi_WriteRegister(List<byte[]> regaddr, List<byte[]> regdata)
        {
            bool stat = false;
            try
            {
                var stringChars1 = regaddr.SelectMany(a => a).ToArray();
                var stringChars2 = regdata.SelectMany(a => a).ToArray();
                byte[] lcfgaddr_count = new byte[1];
                int count = stringChars1.Length / 2;
                lcfgaddr_count[0] = (byte)count;

                var reg_values = new byte[stringChars1.Length + stringChars2.Length];
                int j = 0;
                for (int i = 0; i < stringChars1.Length; i += 2)
                {
                    reg_values[j++] = stringChars1[i];
                    reg_values[j++] = stringChars1[i + 1];
                    reg_values[j++] = stringChars2[i];
                    reg_values[j++] = stringChars2[i + 1];
                }
                byte[] reg_valuesFinal = concatbytearray(lcfgaddr_count, reg_values);
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.PPG_LCFG_MULTIWRITE, reg_valuesFinal);
                if (stat)
                {
                    Console.WriteLine("Multiview LCFG Multi_WriteRegister Success");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LCFG Lcfg_Multi_WriteRegister API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Decodes a raw multi-read response into regdata, but only when byte 8 is 0x22; otherwise
        /// regdata is left empty. Byte 9 is the high byte and byte 10 the low byte of the entry
        /// count. Each entry takes four bytes starting at offset 11: a little-endian address, then
        /// a little-endian value. For count 1 and bytes 10 00 AB CD at offsets 11 to 14, regdata
        /// gets 0x0010 mapped to 0xCDAB.
        /// </summary>
        public void Parse_Multi_Read_Resp(byte[] parsedData)
        {
            try
            {
                int lcfgreg_addr = 0;
                int lcfgreg_value = 0;
                int addrstart_pos = 11;
                int readstart_pos = 13;
                int lcfgreg_count = 0;
                regdata = new Dictionary<int, int>();
                if (parsedData[8] == 0x22)
                {
                    lcfgreg_count = (parsedData[10] & 0xFF) | ((parsedData[9] << 8) & 0xFF00);
                    int step_size = 4;
                    for (int i = 0; i < lcfgreg_count; i++)
                    {
                        lcfgreg_addr = (parsedData[addrstart_pos + (i * step_size)] & 0xFF) | ((parsedData[addrstart_pos + ((i * step_size) + 1)] << 8) & 0xFF00);
                        lcfgreg_value = (parsedData[readstart_pos + (i * step_size)] & 0xFF) | ((parsedData[readstart_pos + ((i * step_size) + 1)] << 8) & 0xFF00);
                        // A repeated address makes Dictionary.Add throw. The catch logs it, and
                        // regdata keeps the entries added before it. A count larger than the data
                        // present throws in the same way with an index error.
                        regdata.Add(lcfgreg_addr, lcfgreg_value);
                    }

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_Multi_Read_Resp API = " + e);
            }
        }

        /// <summary>
        /// Keeps the first two bytes of BitConverter.GetBytes of the first value. On a
        /// little-endian machine these are the low byte and the next byte; any higher bytes are
        /// dropped.
        /// </summary>
        public void Parse_ReadRegister_Resp(Registers regInfo)
        {
            try
            {
                reg_data = new byte[2];
                byte[] temp = BitConverter.GetBytes(regInfo.Value[0]);
                reg_data[0] = temp[0];
                reg_data[1] = temp[1];
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_ReadRegister_Resp API = " + e);
            }
        }

        /// <summary>
        /// Fills a new regdata from the first regInfo.length address and value pairs. A repeated
        /// address throws, leaving only the entries added before it.
        /// </summary>
        public void Parse_Multi_Read_Resp(Registers regInfo)
        {
            try
            {
                regdata = new Dictionary<int, int>();
                    for (int i = 0; i < regInfo.length; i++)
                    {
                        regdata.Add(regInfo.address[i], regInfo.Value[i]);
                    }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_Multi_Read_Resp API = " + e);
            }
        }
        /// <summary>
        /// Logs the address packet, sends READ_REG_16 and, on success, hands back reg_data as the
        /// response parser last stored it. A failed request leaves the caller's array unchanged.
        /// </summary>
        public bool ReadRegister(byte[] regaddr, ref byte[] regdata)
        {
            bool stat = false;
            try
            {
                uartTransferClass.Print_Command_Pkts(regaddr, "Reg Read Address..................... ");
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.READ_REG_16, regaddr);

                if (stat)
                {
                    Console.WriteLine("Multiview Read Register Success");
                    regdata = reg_data;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Read Register API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Builds a six-byte payload: 0x01, the address, the value's two bytes in the machine's
        /// byte order, and two zero bytes. For address 0x05 and value 0x1234 on a little-endian
        /// machine, the payload is 01 05 34 12 00 00.
        /// </summary>
        public bool EDA_WriteRegiser(byte regaddr, ushort regdata)
        {
            bool stat = false;
            byte[] reg_value = BitConverter.GetBytes(regdata);
            byte[] reg_val = new byte[6];
            reg_val[0] = 0x01;
            reg_val[1] = regaddr;
            reg_val[2] = reg_value[0];
            reg_val[3] = reg_value[1];

            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.EDA_LCFG_WRITE_REQ, reg_val);
                if (stat)
                    Console.WriteLine("Multiview EDA_WriteRegiser Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in EDA_WriteRegiser API = " + e);
            }
            return stat;
        }


        /// <summary>
        /// Requests slot info for ids 1 to 12 in turn and does not stop on a failure, so the result
        /// is that of id 12 alone. If one id runs out of retries, is_not_responding makes the
        /// remaining ids return false without sending.
        /// </summary>
        public bool Get_Slot()
        {
            bool stat = false;
            try
            {
                for (int psm_id = 1; psm_id < 13; psm_id++)
                {
                    stat = Multiview_REQ_API(MULTIVIEW_REQUEST.GET_SLOTINFO, psm_id);
                    if (stat)
                        Console.WriteLine("Multiview Get_Slot Success");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_Slot API = " + e);

            }
            return stat;
        }
        /// <summary>
        /// The transfer object's file list is cleared before formatting, whether or not the format
        /// succeeds. SendRequest gives this request the format timeout and the FS retry limit.
        /// </summary>
        public bool FS_Format()
        {
            bool stat = false;
            try
            {
                uartTransferClass.fileInfo.Clear();
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_FORMAT);
                if (stat)
                    Console.WriteLine("Multiview FS_Format Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Format API = " + e);
            }
            return stat;
        }


        /// <summary>
        /// FS_START_LOG is not among SendRequest's file-system kinds, so it uses the default
        /// timeout and Max_Retry_Limit. FS_STOP_LOG below does the same.
        /// </summary>
        public bool FS_ConfigLogStart()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_START_LOG);
                if (stat)
                    Console.WriteLine("Multiview FS_ConfigLogStart Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStart API = " + e);
            }
            return stat;
        }

        public bool FS_ConfigLogStop()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_STOP_LOG);
                if (stat)
                    Console.WriteLine("Multiview FS_ConfigLogStop Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStop API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// The caller's bytes are passed unchanged as the payload. FS_ConfigLogStream_EOF below
        /// differs only in its request kind.
        /// </summary>
        public bool FS_ConfigLogStream(byte[] stream)
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_SEND_STREAM, stream);
                if (stat)
                    Console.WriteLine("Multiview FS_ConfigLogStream Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStream API = " + e);
            }
            return stat;
        }

        public bool FS_ConfigLogStream_EOF(byte[] stream)
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_SEND_STREAM_EOF, stream);
                if (stat)
                    Console.WriteLine("Multiview FS_ConfigLogStream_EOF Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_ConfigLogStream_EOF API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Builds five bytes per address, with the address first and four zero bytes after it,
        /// behind a one-byte count. For addresses 02 and 03, the payload is 02 02 00 00 00 00 03 00
        /// 00 00 00. More than 255 addresses wrap around in the count.
        /// </summary>
        public bool LT_User0_Lcfg_ReadRegiser(byte[] reg_Address)
        {
            bool stat = false;
            try
            {

                byte[] lcfgaddr_count = new byte[1];
                int count = reg_Address.Length;
                lcfgaddr_count[0] = (byte)count;
                byte[] reg_value = new byte[count * 5];
                int j = 0;
                for (int i = 0; i < count; i++)
                {
                    reg_value[j] = reg_Address[i];
                    j += 5;
                }
                byte[] reg_valuesFinal = concatbytearray(lcfgaddr_count, reg_value);


                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.USER0_READ_LCFG_REQ, reg_valuesFinal);
                if (stat)
                    Console.WriteLine("Multiview LT_User0_Lcfg_ReadRegiser Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_ReadRegiser API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Builds five bytes per entry: the address, then the four bytes of its value in the
        /// machine's byte order. The index j advances by exactly five per entry. For address 0x05
        /// and value 0x102 on a little-endian machine, the payload is 01 05 02 01 00 00. A Value
        /// array shorter than reg_Address throws inside the try and gives false.
        /// </summary>
        public bool LT_User0_Lcfg_WriteRegiser(byte[] reg_Address, uint[] Value)
        {
            bool stat = false;
            try
            {
                byte[] lcfgaddr_count = new byte[1];
                int count = reg_Address.Length;
                lcfgaddr_count[0] = (byte)count;
                byte[] reg_value = new byte[count * 5];
                int j = 0;
                for (int i = 0; i < count; i++)
                {
                    var valueBytes = BitConverter.GetBytes(Value[i]);
                    reg_value[j] = reg_Address[i];
                    reg_value[++j] = valueBytes[0];
                    reg_value[++j] = valueBytes[1];
                    reg_value[++j] = valueBytes[2];
                    reg_value[++j] = valueBytes[3];
                    j++;
                }
                byte[] reg_valuesFinal = concatbytearray(lcfgaddr_count, reg_value);


                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.USER0_WRITE_LCFG_REQ, reg_valuesFinal);
                if (stat)
                    Console.WriteLine("Multiview LT_User0_Lcfg_ReadRegiser Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_ReadRegiser API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Builds the same payload as LT_User0_Lcfg_WriteRegiser and sends the same
        /// USER0_WRITE_LCFG_REQ kind.
        /// </summary>
        public bool LT_Lcfg_MultiWriteRegiser(byte[] reg_Address, uint[] Value)
        {
            bool stat = false;
            try
            {
                byte[] lcfgaddr_count = new byte[1];
                int count = reg_Address.Length;
                lcfgaddr_count[0] = (byte)count;
                byte[] reg_value = new byte[count * 5];
                int j = 0;
                for (int i = 0; i < count; i++)
                {
                    var valueBytes = BitConverter.GetBytes(Value[i]);
                    reg_value[j] = reg_Address[i];
                    reg_value[++j] = valueBytes[0];
                    reg_value[++j] = valueBytes[1];
                    reg_value[++j] = valueBytes[2];
                    reg_value[++j] = valueBytes[3];
                    j++;
                }
                byte[] reg_valuesFinal = concatbytearray(lcfgaddr_count, reg_value);


                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.USER0_WRITE_LCFG_REQ, reg_valuesFinal);
                if (stat)
                    Console.WriteLine("Multiview LT_User0_Lcfg_ReadRegiser Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LT_User0_Lcfg_ReadRegiser API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// state becomes two bytes in the machine's byte order, so 0x0102 is sent as 02 01 on a
        /// little-endian machine.
        /// </summary>
        public bool Set_User0_Config_App_State(ushort state)
        {
            bool stat = false;
            try
            {
                var stateBytes = BitConverter.GetBytes(state);
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.USER0_CONFIGAPP_SET_STATE, stateBytes);
                if (stat)
                    Console.WriteLine("Multiview Set_User0_Config_App_State Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Set_User0_Config_App_State API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Sends the get-state request with no payload. Whatever state the device returns is
        /// handled by the response side, not returned here.
        /// </summary>
        public bool Get_User0_Config_App_State()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.USER0_CONFIGAPP_GET_STATE);
                if (stat)
                    Console.WriteLine("Multiview Get_User0_Config_App_State Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_User0_Config_App_State API = " + e);
            }
            return stat;
        }


        /// <summary>
        /// Sends the deactivate request with no payload and the default timeout and retry limit.
        /// </summary>
        public bool Deactivate_LowTouch()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.DEACTIVATE_LOW_TOUCH_REQ);
                if (stat)
                    Console.WriteLine("Multiview Get_LowTouch_CurrentCapacitance Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_LowTouch_CurrentCapacitance API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Sends the activate request with no payload and the default timeout and retry limit.
        /// </summary>
        public bool Activate_LowTouch()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.ACTIVATE_LOW_TOUCH_REQ);
                if (stat)
                    Console.WriteLine("Multiview Activate_LowTouch Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Activate_LowTouch API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Sends the low-touch file delete request with no payload. Only success or failure is
        /// returned.
        /// </summary>
        public bool LowTouch_File_Delete()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_LT_FILE_DELETE_REQ);
                if (stat)
                    Console.WriteLine("Multiview LowTouch_File_Delete Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_File_Delete API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Sends the low-touch file found request with no payload. The result only says whether a
        /// response arrived.
        /// </summary>
        public bool LowTouch_File_Found()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_LT_FILE_FOUND_REQ);
                if (stat)
                    Console.WriteLine("Multiview LowTouch_File_Found Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_File_Found API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// GET_FILE_COUNT is one of SendRequest's file-system kinds, so it uses WaitTime_FS and
        /// FS_Max_Retry_Limit.
        /// </summary>
        public bool FS_FileCount()
        {
            bool stat = false;
            try
            {

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.GET_FILE_COUNT);
                if (stat)
                    Console.WriteLine("Multiview FS_FileCount Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_FileCount API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// FILESYS_VOLUME_INFO is also a file-system kind in SendRequest and gets the FS timeout
        /// and the FS retry limit.
        /// </summary>
        public bool FS_Vol_Info()
        {
            bool stat = false;
            try
            {

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FILESYS_VOLUME_INFO);
                if (stat)
                    Console.WriteLine("Multiview FS_Vol_Info Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Vol_Info API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Resets dcb_read_iteration and gives the transfer object a new regread_data dictionary
        /// before the request, so the read starts from an empty result.
        /// </summary>
        public bool DCB_Read()
        {
            bool stat = false;
            try
            {
                uartTransferClass.dcb_read_iteration = 0;
                uartTransferClass.regread_data = new Dictionary<int, int>();
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.DCB_READ);
                if (stat)
                    Console.WriteLine("Multiview DCB_Read Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DCB_Read API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// reg_info is passed unchanged as the payload of the DCB write builder.
        /// </summary>
        public bool DCB_Write(byte[] reg_info)
        {
            bool stat = false;
            try
            {

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.DCB_WRITE, reg_info);
                if (stat)
                    Console.WriteLine("Multiview DCB_Write Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DCB_Write API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Sends the DCB erase request with no payload and the default timeout and retry limit.
        /// </summary>
        public bool DCB_Erase()
        {
            bool stat = false;
            try
            {

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.DCB_ERASE);
                if (stat)
                    Console.WriteLine("Multiview DCB_Erase Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in DCB_Erase API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Clears the file list first, like FS_Format. FS_RESET also gets the format timeout and
        /// the FS retry limit.
        /// </summary>
        public bool FS_Reset()
        {
            bool stat = false;
            try
            {
                uartTransferClass.fileInfo.Clear();
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_RESET);
                if (stat)
                    Console.WriteLine("Multiview FS_Reset Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Reset API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Sends the low-touch status request with no payload. Only success or failure is returned.
        /// </summary>
        public bool Get_Low_Touch_Status()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.GET_LOW_TOUCH_STATUS_REQ);
                if (stat)
                    Console.WriteLine("Multiview Get_Low_Touch_Status Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_Low_Touch_Status API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Sends the CH2 capacitance read with no payload. The value read is not returned here.
        /// </summary>
        public bool Get_LowTouch_CurrentCapacitance()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.LOW_TOUCH_READ_CH2_CAP_REQ);
                if (stat)
                    Console.WriteLine("Multiview Get_LowTouch_CurrentCapacitance Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_LowTouch_CurrentCapacitance API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Uses a four-byte payload: 01, the address, then two zero bytes.
        /// </summary>
        public bool LowTouch_Lcfg_ReadRegiser(byte reg_Address)
        {
            bool stat = false;
            try
            {
                byte[] reg_value = new byte[4];
                reg_value[0] = 0x01;
                reg_value[1] = reg_Address;


                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.LOW_TOUCH_READ_LCFG_REQ, reg_value);
                if (stat)
                    Console.WriteLine("Multiview LowTouch_Lcfg_ReadRegiser Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_Lcfg_ReadRegiser API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Only the low two bytes of Value are sent, after 01 and the address. On a little-endian
        /// machine, 0x00012345 goes out as 01, the address, 45, 23, and the upper 16 bits are
        /// dropped.
        /// </summary>
        public bool LowTouch_Lcfg_WriteRegiser(byte Address, uint Value)
        {
            bool stat = false;
            try
            {
                var valueBytes = BitConverter.GetBytes(Value);
                byte[] reg_value = new byte[4];
                reg_value[0] = 0x01;
                reg_value[1] = Address;
                reg_value[2] = valueBytes[0];
                reg_value[3] = valueBytes[1];

                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.LOW_TOUCH_WRITE_LCFG_REQ, reg_value);
                if (stat)
                    Console.WriteLine("Multiview LowTouch_Lcfg_WriteRegiser Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in LowTouch_Lcfg_WriteRegiser API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Clears the file list before the request. Success comes from checkForFsLSResponse on the
        /// transfer object rather than from the request's own result.
        /// </summary>
        public bool Get_FS_Files()
        {
            bool stat = false;
            try
            {
                uartTransferClass.fileInfo.Clear();
                Multiview_REQ_API(MULTIVIEW_REQUEST.GET_FS_FILES);
                stat = uartTransferClass.checkForFsLSResponse();
                if (stat)
                    Console.WriteLine("Multiview Get_FS_Files Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_FS_Files API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Resets the byte counter and the cancel, collect and end-of-file flags on the transfer
        /// object, then sends the file name string itself as the payload.
        /// </summary>
        public bool Get_FS_Stream(string filename)
        {
            bool stat = false;
            try
            {
                uartTransferClass.bytescount = 0;
                uartTransferClass.CancelDownload = false;
                uartTransferClass.collectRawData = true;
                uartTransferClass.is_fs_eof_reached = false;
                string str_filepath = "";
                byte[] bytevalues = System.Text.Encoding.ASCII.GetBytes(filename);
                StringBuilder sb = new StringBuilder();
                sb.Append(str_filepath);
                foreach (byte byt in bytevalues)
                    if (byt != 0x00 && byt != 0x0D && byt != 0x0A)
                        sb.Append(byt.ToString("X"));
                str_filepath = sb.ToString();
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.GET_FS_STREAM, filename);
                if (stat)
                    Console.WriteLine("Multiview Get_FS_Stream Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_FS_Stream API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Resets the same flags as Get_FS_Stream except bytescount, which keeps its value across
        /// the resume.
        /// </summary>
        public bool FS_Resume()
        {
            bool stat = false;
            try
            {
                uartTransferClass.CancelDownload = false;
                uartTransferClass.collectRawData = true;
                uartTransferClass.is_fs_eof_reached = false;
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_RESUME_REQ);
                if (stat)
                    Console.WriteLine("Multiview FS_Resume Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Resume API = " + e);
            }
            return stat;
        }
        /// <summary>
        /// Sends the resume debug info request with no payload and the default timeout and retry
        /// limit.
        /// </summary>
        public bool FS_Resume_Debug_Info()
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.FS_RESUME_DEBUG_INFO_REQ);
                if (stat)
                    Console.WriteLine("Multiview FS_Resume_Debug_Info Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Resume_Debug_Info API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// The request is sent with no payload, so its builder receives null.
        /// </summary>
        public bool FS_Pkt_Retransmission(int rollover, byte[] seqno, string fs_filename)
        {
            bool stat = false;
            try
            {
                stat = Multiview_REQ_API(MULTIVIEW_REQUEST.PKT_RETRANSMISSION_REQ);
                if (stat)
                    Console.WriteLine("Multiview FS_Pkt_Retransmission Success");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in FS_Pkt_Retransmission API = " + e);
            }
            return stat;
        }

        /// <summary>
        /// Returns a followed by b in one new array. For [02] and [10 00], the result is [02 10
        /// 00]. A null argument throws at the allocation, before the try, so the exception reaches
        /// the caller's own catch.
        /// </summary>
        public byte[] concatbytearray(byte[] a, byte[] b)
        {
            byte[] c = new byte[a.Length + b.Length];
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {

                    ms.Write(a, 0, a.Length);
                    ms.Write(b, 0, b.Length);
                    c = ms.ToArray();
                }

            }
            catch (Exception e)
            {
                string str_exp = " Error in concat byte array = " + e;
                Console.WriteLine(str_exp);
            }
            return c;
        }

        /// <summary>
        /// Replaces bits startBit to endBit of a 16-bit value. For bits 4 to 7, the mask goes
        /// 0xFFFF, then 0xFF00, 0x00FF, 0x000F and 0x00F0, and is inverted to 0xFF0F. With original
        /// 0x1234 and field 0xA, the result is 0x1204 | 0xA0 = 0x12A4. Bitfieldval is not masked,
        /// so a value wider than the field is ORed into the bits above endBit.
        /// </summary>
        public int setBitValues(int OriginalRegVal, int Bitfieldval, int startBit, int endBit)
        {
            UInt16 mask = 0xffff;

            UInt16 _OriginalRegVal = (UInt16)OriginalRegVal;
            mask <<= (15 - endBit);
            mask >>= (15 - endBit);
            mask >>= startBit;
            mask <<= startBit;
            mask = (UInt16)~mask;
            UInt16 _RegVal = (UInt16)((_OriginalRegVal & mask) | (Bitfieldval << startBit));

            return (UInt16)_RegVal;

        }

        /// <summary>
        /// Extracts bits startBit to endBit. For x 0x12A4 with bits 4 to 7: shifting left by 8 and
        /// truncating to 16 bits gives 0xA400, and shifting right by 12 gives 0xA. The truncation
        /// is what drops the bits above endBit.
        /// </summary>
        public int getBitValues(int x, int startBit, int endBit)
        {
            return (UInt16)(((UInt16)((UInt16)x << (15 - endBit))) >> ((15 - endBit) + startBit));
        }

    }
}
