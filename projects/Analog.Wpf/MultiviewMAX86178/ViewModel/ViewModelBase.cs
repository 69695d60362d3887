/*
 * Abstract base for the per-sensor view models. Derived classes implement the abstract lifecycle,
 * plotting and algorithm hooks. The base provides shared helpers: sample-rate compatibility
 * alerts, flags read from app settings, a per-view log file, filter construction from
 * FilterPropertyClass entries, queue draining, and adding or removing LiveCharts line series. The
 * filter arrays, single filters, pass types and cutoffs are static, so every view model instance
 * shares them. Filter creation must read cutoffs into instance fields before returning them, and
 * the log file must be opened before it is written to or closed.
 */
using Analog;
using Analog.Generic;
using Analog.NetworkTransferClass;
using LiveCharts;
using LiveCharts.Wpf;
using MultiviewMAX86178.Model;
using MultiviewMAX86178.Util;
using MultiviewMAX86178.View;
using MultiviewMAX86178.Filter;
using DataPlotModel = MultiviewApp.DataPlotModel;
using FloatingWindow = MultimodeView_APP.View.FloatingWindow;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using static MultiviewMAX86178.Filter.FilterPropertyClass;
using LiveCharts.Defaults;
using System.Windows.Media;
using System.Configuration;

namespace MultiviewMAX86178.ViewModel
{
    public abstract class ViewModelBase
    {
        #region variables

        /// <summary>
        /// Shared transfer singleton; its isMultiView flag decides whether
        /// ShowSamplerateCompatabilityAlert checks anything at all.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public List<int> lst_active_PSM_ID = new List<int>();
        public Dictionary<uint, byte> dec_PSM = new Dictionary<uint, byte>();
        public Random rand = new Random();
        protected double RollingBufferSize = 500;

        private const string TimeAxisEnableGUID = "c475a148-8fd4-4bb7-8eca-c4c583a7fafa";
        /// <summary>
        /// The ENABLE_FILE_WRITE app setting must match this string exactly for
        /// GetFileWriteEnableStatus to return true.
        /// </summary>
        private const string FileWriteEnableGUID = "f721ee14-67d4-433b-b538-4d1466151c60";
        protected ViewState e_viewState = ViewState.NONE;
        /// <summary>
        /// Settings singleton; its sample-rate arrays are indexed by the selected-rate indexes to
        /// get the Hz values compared in the compatibility checks.
        /// </summary>
        public SettingModel m_setting = SettingModel.Instance;
        protected ViewCommand e_appState = ViewCommand.STOP;
        public int SysFreq;
        private readonly FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        /// <summary>
        /// Static, so one set of twelve filter slots per channel and source is shared by every view
        /// model instance; each slot starts as null until a filter is assigned.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2 = new IFilter[12];
        public static IFilter[] activeFilterInstDarkCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstDarkCH2 = new IFilter[12];
        public static IFilter[] activeFilterInstLitCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstLitCH2 = new IFilter[12];

        public static IFilter[] activeFilterInstSignalCH1_SPO2 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_SPO2 = new IFilter[12];

        public static IFilter[] activeFilterInstSignalCH1_ADPD = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_ADPD = new IFilter[12];

        public static IFilter[] activeFilterInstSignalCH1_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_SPO2_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_SPO2_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_ADPD_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_ADPD_Log = new IFilter[12];


        /// <summary>
        /// Static single-filter slots shared by all instances; each stays null until something
        /// assigns it, for example through CreateFilter_SingleSource's ref parameter.
        /// </summary>
        public static IFilter activeFilter0;
        public static IFilter activeFilter1;
        public static IFilter activeFilter2;        
        public static IFilter activeFilter3;        

        public static IFilter activeFilterInst;
        public static IFilter activeFilterInstPPG;
        public static IFilter activeFilterInstECG_App;
        public static IFilter activeFilterInstECG_Lead;
        public static IFilter activeFilterInstSPO2;
        public static IFilter activeFilterInstADPD;

        /// <summary>
        /// Pass types start as NONE; CreateFilter_SingleSource overwrites the one passed to it by
        /// ref, even when no filter entry matches.
        /// </summary>
        public static FILTER_PASSTYPE e_filter_typePPG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeECG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeSPO2 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeADPD = FILTER_PASSTYPE.NONE;

        public static double lower_cutoffPPG;
        public static double lower_cutoffECG;
        public static double lower_cutoffSPO2;
        public static double lower_cutoffADPD;
        public static double higher_cutoffPPG;
        public static double higher_cutoffECG;
        public static double higher_cutoffSPO2;
        public static double higher_cutoffADPD;

        /// <summary>
        /// The last cutoffs read by SetCutOff_Frequency ("NA" reads as 0); a filter with no match
        /// reuses whatever an earlier call left here.
        /// </summary>
        private double LowerCutOffFreq = 0;
        private double HigherCutOffFreq = 0;
        /// <summary>
        /// Stays null until OpenFile runs while file writing is enabled; FileWrite skips writing
        /// while it is null.
        /// </summary>
        public StreamWriter log_file;
        /// <summary>
        /// Selects which of the two cached cutoffs GetCutOffFrequency returns.
        /// </summary>
        enum CUTOFF_BOUNDARY { LOWER, HIGHER };

        public Action<bool> GreenLEDChangedCallback;
        protected int _gridRowIndex;
        protected bool _isEnabled;
        protected FloatingWindow floatingWindow;
        private UserControlBase ucView;

        protected bool isTimeAxisEnabled { get; set; }
        /// <summary>
        /// OpenFile, FileWrite and FileClose do nothing while this is false; FileClose assumes
        /// OpenFile already ran while it was true.
        /// </summary>
        protected bool isFileWriteEnabled { get; set; }
        #endregion
        #region properties
        public int GridRowIndex
        {
            get { return _gridRowIndex; }
            set { _gridRowIndex = value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public ViewState ViewState
        {
            get
            {
                return e_viewState;
            }
            set
            {
                e_viewState = value;
            }
        }
        public ViewCommand APP_STATE
        {
            get
            {
                return e_appState;
            }
            set
            {
                e_appState = value;
            }
        }

        public FloatingWindow FloatingWindow
        {
            get
            {
                return floatingWindow;
            }
            set
            {
                floatingWindow = value;
            }
        }

        public UserControlBase UC_View
        {
            get
            {
                return ucView;
            }
            set
            {
                ucView = value;
            }
        }

        private double _axisMax;
        private double _axisMin;
        public double AxisStep { get; set; }
        public double AxisUnit { get; set; }
        public double AxisMax { get { return _axisMax; } set { _axisMax = value; } }
        public double AxisMin { get { return _axisMin; } set { _axisMin = value; } }
        public int SlotIndex { get { return _slotIndex; } set { _slotIndex = value; } }
        private int _slotIndex = 0;
        #endregion

        /// <summary>
        /// Hooks each concrete view model must implement; this base class never calls them itself,
        /// so their call order is set by whoever drives the view models.
        /// </summary>
        public abstract void UpdateGraphView(List<object> lstdata, AppName appName);
        public abstract void UpdateBIAAlgoResult(List<object> biaAlgoResult);
        public abstract void UpdateAlgoResult(object algoResult);
        public abstract void ResetParams();
        public abstract void OnPause();
        public abstract void GetAlgoStatus(PSMInfo lstval);
        public abstract void ODRCalculation(bool isStart);
        public abstract void ViewSelect();
        public abstract void AppSelect();
        public abstract void AppUnSelect();
        public abstract void OnStart();
        public abstract void OnStop();
        public abstract void OnFlashLogStart();
        public abstract void OnFlashLogStop();
        public abstract void Select_Slots_Control(SlotType slot, ChannelType channel,bool CheckedStatus);

        /// <summary>
        /// Only runs in multi-view mode. It compares the sample rates of sensor pairs that are
        /// active together and shows a warning when neither rate is an integer multiple of the
        /// other. Any exception, such as a rate index outside its array, is written to the console
        /// and swallowed, so no alert appears.
        /// </summary>
        public void ShowSamplerateCompatabilityAlert()
        {
            try
            {
                if (uarttransferclass.isMultiView)
                {
                    // ADPD with ADXL is checked first. Temperature with ADXL is checked only when
                    // ADPD is not active, and that check still compares the ADPD rate, because the
                    // alert text notes that temperature uses the ADPD sensor.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4x) && MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    {
                        CheckSampleRateCompatability("ADPD", "ADXL", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex], m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex]);
                    }
                    else if(MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMP) && MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL) && !MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4x))
                        CheckSampleRateCompatability("ADPD", "ADXL", "TEMP", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex], m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex]);

                        

                    // Checked independently of the pairs above. The PPG rate is taken from the
                    // ADPD rate table using the SpO2 rate index and is shown under the name
                    // MultiLED.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG) && MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    {

                        CheckSampleRateCompatability("MultiLED", "ADXL", m_setting.adpdSamplerate[m_setting.SpO2_SampleRateIndex], m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex]);
                    }
                }                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CompatibilityAlert : " + ex?.ToString());
            }
        }

        /// <summary>
        /// Alerts when the larger rate is not divisible by the smaller. For example, 100 and 25
        /// give 100 % 25 = 0 with no alert, while 100 and 30 give 10 and an alert. A zero rate
        /// makes the remainder NaN, which is not equal to 0, so it also alerts.
        /// </summary>
        private void CheckSampleRateCompatability(string appname1 , string appname2 ,double samplerate1, double samplerate2)
        {
            Console.WriteLine("Max = " + Math.Max(samplerate1, samplerate2).ToString());
            Console.WriteLine("Min = " + Math.Min(samplerate1, samplerate2).ToString());
            if ((Math.Max(samplerate1, samplerate2) % Math.Min(samplerate1, samplerate2)) != 0)
            {
                AlertDialog.MessageBoxShow( appname1+ "(" + samplerate1.ToString() +"Hz) and "+ appname2 + "(" + samplerate2.ToString() +"Hz) ODR should be integer multiple of each other", "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
            }
        }

        /// <summary>
        /// Applies the same divisibility test to all three pairs and shows one combined alert if
        /// any pair fails. For example, 50, 100 and 25 pass all three tests (100 % 50, 50 % 25 and
        /// 100 % 25 are each 0).
        /// </summary>
        private void CheckSampleRateCompatability(double adpdHz, double adxlHz, double ecgHz)
        {
            if (((Math.Max(adpdHz, adxlHz) % Math.Min(adpdHz, adxlHz)) != 0) || ((Math.Max(adpdHz, ecgHz) % Math.Min(adpdHz, ecgHz)) != 0) || ((Math.Max(adxlHz, ecgHz) % Math.Min(adxlHz, ecgHz)) != 0))
            {
                AlertDialog.MessageBoxShow("ADPD(" + adpdHz.ToString() + "Hz) , ADXL(" + adxlHz.ToString() + "Hz) , ECG(" + ecgHz.ToString() + "Hz) ODR should be integer multiple of each other", "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
            }
        }

        /// <summary>
        /// Same test as the two-rate overload; only the alert text differs, opening with a line
        /// about temperature using the ADPD sensor.
        /// </summary>
        private void CheckSampleRateCompatability(string appname1, string appname2, string appname3 , double samplerate1, double samplerate2)
        {
            Console.WriteLine("Max = " + Math.Max(samplerate1, samplerate2).ToString());
            Console.WriteLine("Min = " + Math.Min(samplerate1, samplerate2).ToString());
            if ((Math.Max(samplerate1, samplerate2) % Math.Min(samplerate1, samplerate2)) != 0)
            {
                AlertDialog.MessageBoxShow("Temperature uses ADPD Sensor  \n" +appname1 + "(" + samplerate1.ToString() + "Hz) and " + appname2 + "(" + samplerate2.ToString() + "Hz) ODR should be integer multiple of each other", "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
            }
        }

        protected bool GetTimeAxisEnabledStaus()
        {
            string getenablestatus = ConfigurationManager.AppSettings["ENABLE_TIME_AXIS"];
            return false;
        }

        /// <summary>
        /// String equality is exact and case-sensitive; a missing key yields null, which does not
        /// match, so writing stays disabled.
        /// </summary>
        protected bool GetFileWriteEnableStatus()
        {
            string getenablestatus = ConfigurationManager.AppSettings["ENABLE_FILE_WRITE"];
            if (getenablestatus == FileWriteEnableGUID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An empty setting gives 0. A missing key gives null, which Convert.ToInt32 also turns
        /// into 0. A non-numeric value such as "abc" throws a FormatException that this method does
        /// not catch. For example, "5" gives 5.
        /// </summary>
        protected int GetRollingPlotValue()
        {
            int retVal = 0;
            string getenablestatus = ConfigurationManager.AppSettings["ROLLING_PLOT_SEC"];

            if (getenablestatus != string.Empty)
            retVal = Convert.ToInt32(getenablestatus);

            return retVal;
        }
        /// <summary>
        /// Treats x as a fixed-point value with 4 fractional bits by dividing by 16. For example,
        /// 40 becomes 2.5 and -8 becomes -0.5.
        /// </summary>
        public static float FIXED16Q4_TO_FLOAT(int x)
        {
            float f = (float)(x / 16.0);
            return f;
        }

        /// <summary>
        /// Each call creates a folder stamped with the current time and a file inside it. For
        /// example, PSM_Name "PPG" at 14:05:09 gives TS_Log\log_140509\PPG_log_140509.txt under the
        /// app's base directory. Creating a folder that already exists is harmless, and a file with
        /// the same path is overwritten by the new StreamWriter.
        /// </summary>
        public void OpenFile(string PSM_Name)
        {
            if (isFileWriteEnabled)
            {
                if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "TS_Log"))
                {
                    System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log");
                }

                string FileTimeString = DateTime.Now.ToString("HHmmss");
                System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\log_" + FileTimeString);
                string log_path = AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\log_" + FileTimeString + "\\" + PSM_Name + "_log_" + FileTimeString + ".txt";
                log_file = new StreamWriter(log_path);
            }
        }

        /// <summary>
        /// Lines are dropped silently while log_file is null, so calling this before OpenFile does
        /// not throw.
        /// </summary>
        public void FileWrite(string data)
        {
            if (isFileWriteEnabled)
            {
                if (log_file != null)
                    log_file.WriteLine(data);
            }
        }

        /// <summary>
        /// Call this only after OpenFile has created log_file. log_file is not cleared afterward,
        /// so FileWrite after this call hits a closed writer.
        /// </summary>
        public void FileClose()
        {
            if (isFileWriteEnabled)
            {
                log_file.Close();
            }
        }

        /// <summary>
        /// Order matters here. SetCutOff_Frequency first caches the named filter's cutoffs in the
        /// instance fields, and the two reads below copy them into the caller's ref variables. The
        /// cutoff lookup runs before InitFilterProperty is called, while the type lookup runs after
        /// it. Moving average and delay use only tapCount; BPF gets both cutoffs; LPF gets only the
        /// lower cutoff. BSF, HPF, BIQUAD and NONE leave activeFilter unchanged.
        /// </summary>
        public void CreateFilter_SingleSource(string FilterName, int tapCount, double Samplerate, ref IFilter activeFilter, ref FILTER_PASSTYPE e_filter_type, ref double lower_cutoff, ref double higher_cutoff)
        {
            SetCutOff_Frequency(FilterName);
            lower_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER);
            higher_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER);

            /*Init filter property parameters*/
            filter_property_inst.InitFilterProperty();
            e_filter_type = GetFilterType(FilterName);
            try
            {
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                        // activeFilter is assigned before CreateFilter runs, so if CreateFilter
                        // throws, the caller's ref already holds the new, uninitialised instance,
                        // and the exception is only logged.
                        activeFilter = new MovingAverageFilter();
                        activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        break;
                    case FILTER_PASSTYPE.DELAY:         //For Unit Delay plot
                        activeFilter = new DelayUnit();
                        activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        break;
                    case FILTER_PASSTYPE.BPF:
                        activeFilter = new BandPassFiter();
                        activeFilter.CreateFilter(tapCount, Samplerate, lower_cutoff, higher_cutoff);
                        break;
                    case FILTER_PASSTYPE.LPF:
                        activeFilter = new LPF();
                        activeFilter.CreateFilter(tapCount, Samplerate, lower_cutoff, 0);
                        break;
                    case FILTER_PASSTYPE.BSF:

                        break;
                    case FILTER_PASSTYPE.HPF:

                        break;
                    case FILTER_PASSTYPE.BIQUAD:
                        break;
                }
               
            }
             catch (Exception ex)
            {
                Console.WriteLine("Exception in CreateFilter API = " + ex);
            }
}
        /// <summary>
        /// Scans every entry without stopping early, so when several entries share a name the last
        /// one wins. With no match, or if the scan throws first, the result is NONE.
        /// </summary>
        public FILTER_PASSTYPE GetFilterType(string filter_name)
        {
            FILTER_PASSTYPE e_filter_type = FILTER_PASSTYPE.NONE;
            try
            {
                foreach (var FilterProperty_RootObj in filter_property_inst.FilterPropertyList)
                {
                    if (FilterProperty_RootObj.FilterProperty.FilterName == filter_name)
                    {
                        e_filter_type = GetEnum_PassType(FilterProperty_RootObj.FilterProperty.PassType);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return e_filter_type;
        }
        /// <summary>
        /// Compares the stored pass-type string with enum member names exactly and
        /// case-sensitively. "BPF" gives BPF, but "bpf", or any name outside the six checked here
        /// (such as "HPF"), gives NONE.
        /// </summary>
        private FILTER_PASSTYPE GetEnum_PassType(string Filter_PassType)
        {
            FILTER_PASSTYPE e_filter_type = FILTER_PASSTYPE.NONE;
            if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.MOVING_AVG))
            {
                e_filter_type = FILTER_PASSTYPE.MOVING_AVG;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.DELAY)) {
                e_filter_type = FILTER_PASSTYPE.DELAY; }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.LPF)) { e_filter_type = FILTER_PASSTYPE.LPF; }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BPF)) { e_filter_type = FILTER_PASSTYPE.BPF; }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BSF)) { e_filter_type = FILTER_PASSTYPE.BSF; }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BIQUAD)) { e_filter_type = FILTER_PASSTYPE.BIQUAD; }

            return e_filter_type;
        }

        private string getFilterType_EnumName(FILTER_PASSTYPE filter_type)
        {
            // Returns the member's identifier as text, for example FILTER_PASSTYPE.LPF gives
            // "LPF".
            return Enum.GetName(typeof(FILTER_PASSTYPE), filter_type);
        }

        private void SetCutOff_Frequency(string filter_name)
        {
            try
            {
                foreach (var FilterProperty_RootObj in filter_property_inst.FilterPropertyList)
                {
                    if (FilterProperty_RootObj.FilterProperty.FilterName == filter_name)
                    {
                        SetCutOffFrequency(FilterProperty_RootObj.FilterProperty.LowFrequency_3db != "NA" ? Convert.ToDouble(FilterProperty_RootObj.FilterProperty.LowFrequency_3db) : 0,
                            FilterProperty_RootObj.FilterProperty.HighFrequency_3db != "NA" ? Convert.ToDouble(FilterProperty_RootObj.FilterProperty.HighFrequency_3db) : 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void SetCutOffFrequency(double LowerCutOff, double HigherCutOff)
        {
            this.LowerCutOffFreq = LowerCutOff;
            this.HigherCutOffFreq = HigherCutOff;
        }
        private double GetCutOffFrequency(CUTOFF_BOUNDARY cutOffType)
        {
            if (cutOffType == CUTOFF_BOUNDARY.LOWER)
                return LowerCutOffFreq;
            else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
                return HigherCutOffFreq;
            return 0;
        }

        /// <summary>
        /// Static and auto-reset, so one wait handle is shared by all view models; it starts
        /// unsignalled, and each Set releases only one waiting thread.
        /// </summary>
        protected static readonly EventWaitHandle WaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Drains by discarding items until the queue reports empty, so items added by other
        /// threads during the drain are also removed until an empty check succeeds.
        /// </summary>
        public void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            while (!queue.IsEmpty)
            {
                T dequeueItem;
                queue.TryDequeue(out dequeueItem);
            }
        }

        /// <summary>
        /// status works as a three-way switch. true builds a new line series and adds it; null
        /// moves the first series with this title back to Y axis 0; false removes the first series
        /// with this title. Exceptions are written to the console and swallowed.
        /// </summary>
        public void LineSeriesControl(bool? status, string plotName, ChartValues<DataPlotModel> ChartValues, SeriesCollection _seriesCollection, System.Windows.Media.Brush BrushColor)
        {
            try
            {
                if (status == true)
                {
                    var TemperatureSeries = new LineSeries
                    {
                        Title = plotName,
                        Name = plotName,
                        Stroke = BrushColor,
                        PointGeometry = null,
                        ToolTip = null,
                        DataLabels = false,
                        Focusable = false,
                        Values = ChartValues,
                        StrokeThickness = 2,
                        LineSmoothness = 1,
                        Fill = System.Windows.Media.Brushes.Transparent,

                    };
                  // These titles plot against Y axis 1, leaving other series on the default axis.
                  if(TemperatureSeries.Title=="CH1" || TemperatureSeries.Title == "PPG" || TemperatureSeries.Title == "SPO2" || TemperatureSeries.Title == "SpO2" || TemperatureSeries.Title == "HR" || TemperatureSeries.Title == "Phase")
                        TemperatureSeries.ScalesYAt = 1;
                    // && binds tighter than ||, so the ADPD4x_Lite condition applies only to
                    // titles containing "CH"; G1 through B2 always go to axis 1.
                    if (TemperatureSeries.Title == "G1" || TemperatureSeries.Title == "G2" || TemperatureSeries.Title == "R1" || TemperatureSeries.Title == "R2" || TemperatureSeries.Title == "IR1" || TemperatureSeries.Title == "IR2" || TemperatureSeries.Title == "B1" || TemperatureSeries.Title == "B2" || TemperatureSeries.Title.Contains("CH") && MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4x_Lite))
                        TemperatureSeries.ScalesYAt = 1;


                    if (_seriesCollection.Contains(TemperatureSeries) == false)
                    {
                        _seriesCollection.Add(TemperatureSeries);
                    }
                }

                else
                {
                    if (status == null)
                    {
                        int index = 0;
                        foreach (var item in _seriesCollection)
                        {
                            if (item.Title == plotName.ToString())
                            {
                                item.ScalesYAt = 0;
                                break;
                            }
                            ++index;
                        }
                    }
                    else
                    {
                        int index = 0;
                        foreach (var item in _seriesCollection)
                        {
                            if (item.Title == plotName.ToString())
                            {
                                // Removal is skipped while the collection has no chart attached.
                                if (_seriesCollection.Chart == null)
                                    break;

                                _seriesCollection.RemoveAt(index);

                                // Breaking right after RemoveAt matters: continuing the foreach
                                // over a collection that has just changed would break the
                                // enumeration.
                                break;
                            }
                            ++index;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same three-way status handling as LineSeriesControl, but the caller supplies thickness,
        /// smoothness and both axis indexes. Removal here has no chart-attached check.
        /// </summary>
        public void LineSeriesControlCustomized(bool? status, string plotName, ChartValues<DataPlotModel> ChartValues, SeriesCollection _seriesCollection, System.Windows.Media.Brush BrushColor, int Smoothness, int Thickness, int XIndex, int YIndex)
        {
            try
            {
                if (status == true)
                {
                    var TemperatureSeries = new LineSeries
                    {
                        Title = plotName,
                        Name = plotName,
                        Stroke = BrushColor,
                        PointGeometry = null,
                        ToolTip = null,
                        DataLabels = false,
                        Focusable = false,
                        Values = ChartValues,
                        StrokeThickness = Thickness,
                        LineSmoothness = Smoothness,
                        Fill = System.Windows.Media.Brushes.Transparent
                    };

                    // Any plot name containing "Dash" is drawn as a dashed line with a dash
                    // pattern of 2.
                    if (plotName.Contains("Dash"))
                    {
                        TemperatureSeries.StrokeDashArray = new System.Windows.Media.DoubleCollection() { 2 };
                    }
                    TemperatureSeries.ScalesYAt = YIndex;
                    TemperatureSeries.ScalesXAt = XIndex;
                    if (_seriesCollection.Contains(TemperatureSeries) == false)
                    {
                        _seriesCollection.Add(TemperatureSeries);
                    }
                }

                else
                {
                    if (status == null)
                    {
                        int index = 0;
                        foreach (var item in _seriesCollection)
                        {
                            if (item.Title == plotName.ToString())
                            {
                                item.ScalesYAt = 0;
                                break;
                            }
                            ++index;
                        }
                    }
                    else
                    {
                        int index = 0;
                        foreach (var item in _seriesCollection)
                        {
                            if (item.Title == plotName.ToString())
                            {
                                _seriesCollection.RemoveAt(index);
                                break;
                            }
                            ++index;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
