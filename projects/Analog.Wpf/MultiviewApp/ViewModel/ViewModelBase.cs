/*
 * Supplies the shared base for the application view models: subclasses implement the abstract
 * start, stop, select and update hooks, and this class provides the common services. Filter setup
 * looks up a named filter in the FilterPropertyClass list, keeps its cutoffs in instance fields,
 * then builds the matching IFilter into the caller's ref slot. Static filter slots, pass types and
 * cutoffs are shared by all subclasses. Other helpers warn when active multiview sensors have
 * sample rates that are not integer multiples, write per-sensor text logs when config enables it,
 * and add, rescale or remove LiveCharts line series by title.
 */
namespace MultiviewApp.ViewModel
{
    using System;
    using TemplateView.Filter;
    using FILTER_PASSTYPE = MultimodeView_APP.ViewModel.FILTER_PASSTYPE;
    using FloatingWindow = MultimodeView_APP.View.FloatingWindow;
    using System.IO;
    using System.Collections.Generic;
    using System.Threading;
    using Analog.NetworkTransferClass;
    using Analog.Generic;
    using System.Collections.Concurrent;
    using System.Configuration;
    using MultiviewApp.Model;
    using MultiviewApp.Util;
    using MultiviewApp.View;
    using LiveCharts;
    using LiveCharts.Wpf;
    using System.Windows.Media;

    public abstract class ViewModelBase
    {
        /*************************** Varraibles*********************************/
        #region Variables
        private const string TimeAxisEnableGUID = "c475a148-8fd4-4bb7-8eca-c4c583a7fafa";
        private const string FileWriteEnableGUID = "f721ee14-67d4-433b-b538-4d1466151c60";
        /// <summary>
        /// Static and created unsignaled, so one auto-reset event is shared by every view model
        /// instance; each Set releases at most one waiter and then resets.
        /// </summary>
        protected static readonly EventWaitHandle WaitHandle = new AutoResetEvent(false);
        protected bool isTimeAxisEnabled { get; set; }
        protected bool isFileWriteEnabled { get; set; }

        /// <summary>
        /// Taken from the transfer class singleton; its isMultiView flag gates the sample rate
        /// alert.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        public List<int> lst_active_PSM_ID = new List<int>();
        public Dictionary<uint, byte> dec_PSM = new Dictionary<uint, byte>();
        public int SysFreq = 0;
        public Random rand = new Random();

       protected double RollingBufferSize = 500;
       public StreamWriter log_file;

        public SettingModel m_setting = SettingModel.Instance;

        public Action<Boolean> GreenLEDChangedCallback;

        /// <summary>
        /// Twelve-slot arrays, valid indexes 0 to 11. They are static, so every view model sees and
        /// replaces the same filter instances.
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
        /// Pass type per source, NONE until a caller passes one as the ref e_filter_type argument
        /// of CreateFilter_SingleSource.
        /// </summary>
        public static FILTER_PASSTYPE e_filter_typePPG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeECG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeSPO2 = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeADPD = FILTER_PASSTYPE.NONE;

        protected int _gridRowIndex;
        protected bool _isEnabled;



        protected ViewState e_viewState = ViewState.NONE;
        protected ViewCommand e_appState = ViewCommand.STOP;


        /// <summary>
        /// Singleton whose FilterPropertyList supplies the filter names, pass types and cutoff
        /// texts read by the lookups below.
        /// </summary>
        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        /// <summary>
        /// Static, so shared by all view models; CreateFilter_SingleSource can write them through
        /// its ref cutoff arguments.
        /// </summary>
        public static double lower_cutoffPPG;
        public static double lower_cutoffECG;
        public static double lower_cutoffSPO2;
        public static double lower_cutoffADPD;
        public static double higher_cutoffPPG;
        public static double higher_cutoffECG;
        public static double higher_cutoffSPO2;
        public static double higher_cutoffADPD;
        /// <summary>
        /// Per-instance scratch cutoffs, starting at 0. SetCutOff_Frequency writes them and
        /// GetCutOffFrequency reads them, so a lookup that finds no entry leaves the previous
        /// values.
        /// </summary>
        double LowerCutOffFreq = 0;
        double HigherCutOffFreq = 0;

        protected FloatingWindow floatingWindow;
        UserControlBase ucView;
        double _axisMax = 0;
        double _axisMin = 0;
        int _slotIndex;


        /// <summary>
        /// Selects which of the two stored cutoffs GetCutOffFrequency returns.
        /// </summary>
        private enum CUTOFF_BOUNDARY
        {
            LOWER,
            HIGHER
        };
        #endregion

        public abstract void UpdateGraphView(List<object> lstdata, AppName appName);

        public abstract void UpdateBIAAlgoResult(List<Object> biaAlgoResult);

        /*********************** Method Declaration*************************/
        #region Methods
        #region AbastractMethods
        public abstract void UpdateAlgoResult(Object algoResult);
        public abstract void ResetParams();

        public abstract void OnPause();

        public abstract void GetAlgoStatus(PSMInfo lstval);

        public abstract void ODRCalculation(Boolean isStart);

        public abstract void ViewSelect();

        public abstract void AppSelect();

        public abstract void AppUnSelect();

        public abstract void OnStart();

        public abstract void OnStop();

        public abstract void Select_Slots_Control(SlotType slot, ChannelType channel, bool CheckedStatus);
        #endregion

        /// <summary>
        /// Warns about ODR mismatches among active multiview apps; does nothing outside multiview
        /// mode. The else-if chain runs one check, preferring the ADPD, ADXL and ECG trio over any
        /// pair. Tempsensor with ADXL but without ADPD still checks the ADPD rate against ADXL. Any
        /// exception, such as a sample rate index outside its array, is written to the console and
        /// swallowed.
        /// </summary>
        public void ShowSamplerateCompatabilityAlert()
        {
            try
            {
                if (uarttransferclass.isMultiView)
                {
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD) &&
                    MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL) && MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                    {
                        { CheckSampleRateCompatability(m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex], m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex], m_setting.ecgSampleRate[m_setting.Ecg_SampleRateIndex]); }

                    }
                    else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD) &&
                         MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    { CheckSampleRateCompatability("ADPD", "ADXL", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex], m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex]); }
                    else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD) &&
                    MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                    { CheckSampleRateCompatability("ADPD", "ECG", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex], m_setting.ecgSampleRate[m_setting.Ecg_SampleRateIndex]); }
                    else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL) &&
                    MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                    { CheckSampleRateCompatability("ADXL", "ECG", m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex], m_setting.ecgSampleRate[m_setting.Ecg_SampleRateIndex]); }


                    else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.Tempsensor) &&
                   MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL) && !MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD))
                    { CheckSampleRateCompatability("ADPD", "ADXL", "TEMP", m_setting.adpdSamplerate[m_setting.Adpd_SampleRateIndex], m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex]); }




                    // A separate if, not part of the chain above, so this alert can follow
                    // another. The SpO2_LED rate is read from the ADPD rate table at the SpO2
                    // index.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SpO2_LED) &&
                        MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    { CheckSampleRateCompatability("MultiLED", "ADXL", m_setting.adpdSamplerate[m_setting.SpO2_SampleRateIndex], m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex]); }
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Exception in CompatibilityAlert : " + ex);
            }
        }

        /// <summary>
        /// Alerts when the larger rate is not an exact multiple of the smaller. For example, 100
        /// and 50 give 100 % 50 = 0 and no alert, while 100 and 30 give 10 and an alert. A rate of
        /// 0 makes the remainder NaN, which is unequal to 0 and so also alerts.
        /// </summary>
        private void CheckSampleRateCompatability(string appname1, string appname2, double samplerate1, double samplerate2)
        {

            Console.WriteLine("Max = " + Math.Max(samplerate1, samplerate2));
            Console.WriteLine("Min = " + Math.Min(samplerate1, samplerate2));

            if (Math.Max(samplerate1, samplerate2) % Math.Min(samplerate1, samplerate2) != 0)
            {
                string alertmessage = appname1 + "(" + samplerate1 + "Hz) and " + appname2 + "(" + samplerate2 + "Hz) ODR should be integer multiple of each other";
                AlertDialog.MessageBoxShow(alertmessage, "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.WARNING_YELLOW);
            }
        }

        /// <summary>
        /// Checks all three pairs and alerts if any pair fails; the condition reduces to not pair1
        /// or not pair2 or not pair3. Example: 100, 50 and 250 Hz pass ADPD/ADXL (100 % 50 = 0) but
        /// fail ADPD/ECG (250 % 100 = 50), so one alert lists all three rates.
        /// </summary>
        private void CheckSampleRateCompatability(double adpdHz, double adxlHz, double ecgHz)
        {
            if (!(Math.Max(adpdHz, adxlHz) % Math.Min(adpdHz, adxlHz) == 0 && Math.Max(adpdHz, ecgHz) % Math.Min(adpdHz, ecgHz) == 0) || !(Math.Max(adxlHz, ecgHz) % Math.Min(adxlHz, ecgHz) == 0))
            {
                string alertmessage = "ADPD(" + adpdHz + "Hz) , ADXL(" + adxlHz + "Hz) , ECG(" + ecgHz + "Hz) ODR should be integer multiple of each other";
                AlertDialog.MessageBoxShow(alertmessage, "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.WARNING_YELLOW);
            }
        }

        /// <summary>
        /// Same single-pair test as the two-name overload, with the alert prefixed by a line about
        /// the temperature sensor using ADPD.
        /// </summary>
        private void CheckSampleRateCompatability(string appname1, string appname2, string appname3, double samplerate1, double samplerate2)
        {

            Console.WriteLine("Max = " + Math.Max(samplerate1, samplerate2));
            Console.WriteLine("Min = " + Math.Min(samplerate1, samplerate2));

            if ((Math.Max(samplerate1, samplerate2) % Math.Min(samplerate1, samplerate2) != 0))
            {
                string alertmessage = "Temperature uses ADPD Sensor " + " \n" + appname1 + "(" + samplerate1 + "Hz) and " + appname2 + "(" + samplerate2 + "Hz) ODR should be integer multiple of each other";
                AlertDialog.MessageBoxShow(alertmessage, "Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.WARNING_YELLOW);
            }


        }

        /// <summary>
        /// Method to read the Time Axis setting from .config file;
        /// the Time Axis Graph stays disabled
        /// </summary>
        /// <returns></returns>
        protected Boolean GetTimeAxisEnabledStaus()
        {
            string value = ConfigurationManager.AppSettings["ENABLE_TIME_AXIS"];

            return false;
        }

        /// <summary>
        /// Method to check the enable status of File Write from .config file
        /// for the GUID mentioned in App settings
        /// </summary>
        /// <returns></returns>
        protected Boolean GetFileWriteEnableStatus()
        {
            string value = ConfigurationManager.AppSettings["ENABLE_FILE_WRITE"];

            // Enabled only when the setting equals FileWriteEnableGUID exactly; a missing key
            // reads as null and gives false, as does any other text.
            if (value == FileWriteEnableGUID)
            {
                return true;
            }
            else

                return false;
        }

        /// <summary>
        /// Method to read the rolling plot value from .config file
        /// </summary>
        protected int GetRollingPlotValue()
        {
            string value = ConfigurationManager.AppSettings["ROLLING_PLOT_SEC"];

            // A missing key gives null, which passes this test, and Convert.ToInt32(null) returns
            // 0. A non-numeric value throws FormatException to the caller.
            if (value != string.Empty)
            {
                return Convert.ToInt32(value);
            }
            else return 0;
        }


        /// <summary>
        /// Treats x as fixed point with 4 fractional bits by dividing by 16; for example 40 becomes
        /// 2.5 and -8 becomes -0.5.
        /// </summary>
        public static float FIXED16Q4_TO_FLOAT(int x)
        {
            float r = (float)(x / 16.0);

            return r;
        }

        /// <summary>
        /// Does nothing unless isFileWriteEnabled is set. Folder and file names share the current
        /// time as HHmmss: at 14:05:09 with ECG the file is TS_Log\log_140509\ECG_log_140509.txt
        /// under the application base directory.
        /// </summary>
        public void OpenFile(string PSM_Name)
        {
            if (isFileWriteEnabled)
            {
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "TS_Log"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log");
                }

                // Calls within the same second share one folder, and the same PSM name in that
                // second gets the same path, which the new StreamWriter overwrites.
                string t = DateTime.Now.ToString("HHmmss");
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\" + "log_" + t);

                string filename = AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\" + "log_" + t + "\\" + PSM_Name + "_log_" + t + ".txt";
                // The writer is kept in log_file for FileWrite and FileClose to use.
                log_file = new StreamWriter(filename);
            }

        }

        public void FileWrite(string data)
        {
            if (isFileWriteEnabled)
            {
                // Lines are dropped silently when no file has been opened by OpenFile.
                if (log_file != null)
                {
                    log_file.WriteLine(data);
                }
            }
        }

        public void FileClose()
        {
            // Expects OpenFile to have opened log_file while file writing was enabled, since the
            // writer is used here without a null check.
            if (isFileWriteEnabled)
            {
                log_file.Close();
            }
        }

        /// <summary>
        /// The cutoffs are looked up by FilterName and written to the ref arguments before the
        /// filter is built ("NA" reads as 0). If the name is not found, the values from the
        /// previous call are used again.
        /// </summary>
        public void CreateFilter_SingleSource(string FilterName, int tapCount, double Samplerate, ref IFilter activeFilter, ref FILTER_PASSTYPE e_filter_type, ref double lower_cutoff, ref double higher_cutoff)
        {
            // The lookup must run before the two reads below, because the cutoffs travel through
            // the LowerCutOffFreq and HigherCutOffFreq fields rather than return values.
            SetCutOff_Frequency(FilterName);
            lower_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER);
            higher_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER);

            filter_property_inst.InitFilterProperty();
            // Recorded before the switch, so the caller gets the type even when the construction
            // below fails or builds nothing.
            e_filter_type = GetFilterType(FilterName);

            try
            {
                // MOVING_AVG and DELAY use only tapCount; BPF uses the sample rate and both
                // cutoffs; LPF uses the lower cutoff as its only cutoff. BSF, BIQUAD and NONE,
                // which includes a name not found, leave activeFilter as the caller passed it.
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                        activeFilter = new MovingAverageFilter();
                        activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        break;

                    case FILTER_PASSTYPE.DELAY:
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

                    case FILTER_PASSTYPE.BIQUAD:

                        break;
                }
            }
            catch (Exception ex)
            {
                // activeFilter is assigned before its CreateFilter runs, so if that call throws,
                // the newly constructed object stays in the caller's slot and the error is only
                // logged.
                Console.WriteLine("Exception in CreateFilter API = " + ex);
            }

        }

        /// <summary>
        /// Scans the whole list without stopping, so with duplicate names the last match decides;
        /// no match gives NONE. An exception during the scan is logged and the type found so far is
        /// returned.
        /// </summary>
        public FILTER_PASSTYPE GetFilterType(String filter_name)
        {
            FILTER_PASSTYPE sample_GraphPlotAs = FILTER_PASSTYPE.NONE;
            try
            {


                foreach (var iteratorData in filter_property_inst.FilterPropertyList)
                {
                    if (iteratorData.FilterProperty.FilterName == filter_name)
                    {
                        sample_GraphPlotAs = GetEnum_PassType(iteratorData.FilterProperty.PassType);
                    }
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return sample_GraphPlotAs;
        }

        /// <summary>
        /// Compares the text with enum member names exactly and case-sensitively; for example BPF
        /// gives BPF, while bpf gives NONE.
        /// </summary>
        private FILTER_PASSTYPE GetEnum_PassType(String Filter_PassType)
        {
            FILTER_PASSTYPE filter_type = FILTER_PASSTYPE.NONE;
            if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.MOVING_AVG))
            {
                filter_type = FILTER_PASSTYPE.MOVING_AVG;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.DELAY))
            {
                filter_type = FILTER_PASSTYPE.DELAY;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.LPF))
            {
                filter_type = FILTER_PASSTYPE.LPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BPF))
            {
                filter_type = FILTER_PASSTYPE.BPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BSF))
            {
                filter_type = FILTER_PASSTYPE.BSF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BIQUAD))
            {
                filter_type = FILTER_PASSTYPE.BIQUAD;
            }
            return filter_type;
        }

        /// <summary>
        /// Enum.GetName yields the declared member name, so FILTER_PASSTYPE.LPF gives LPF.
        /// </summary>
        private String getFilterType_EnumName(FILTER_PASSTYPE filter_type)
        {
            return Enum.GetName(typeof(FILTER_PASSTYPE), filter_type);
        }



        private void SetCutOff_Frequency(String filter_name)
        {
            try
            {
                foreach (var iteratorData in filter_property_inst.FilterPropertyList)
                {
                    if (iteratorData.FilterProperty.FilterName == filter_name)
                    {
                        SetCutOffFrequency(iteratorData.FilterProperty.LowFrequency_3db != "NA" ? Convert.ToDouble(iteratorData.FilterProperty.LowFrequency_3db) : 0,
                            iteratorData.FilterProperty.HighFrequency_3db != "NA" ? Convert.ToDouble(iteratorData.FilterProperty.HighFrequency_3db) : 0);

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
            LowerCutOffFreq = LowerCutOff;
            HigherCutOffFreq = HigherCutOff;
        }

        /// <summary>
        /// Returns the value stored by the last successful SetCutOff_Frequency match, or 0 if none
        /// has happened yet.
        /// </summary>
        private Double GetCutOffFrequency(CUTOFF_BOUNDARY cutOffType)
        {
            if (cutOffType == CUTOFF_BOUNDARY.LOWER)
            {
                return LowerCutOffFreq;
            }
            else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
            {
                return HigherCutOffFreq;
            }

            return 0;
        }



        /// <summary>
        /// Discards every item by dequeuing until IsEmpty. Items other threads enqueue during the
        /// loop are discarded too, and the loop continues as long as producers keep the queue
        /// non-empty.
        /// </summary>
        public void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            while (!queue.IsEmpty)
            {
                T queueData;
                queue.TryDequeue(out queueData);
            }
        }

        /// <summary>
        /// Status true adds a new series bound to ChartValues. Null moves the first series titled
        /// plotName back to Y axis 0, and false removes the first series with that title; an
        /// unknown title changes nothing. Exceptions are written to the console.
        /// </summary>
        public void LineSeriesControl(bool? status, string plotName, ChartValues<DataPlotModel> ChartValues, SeriesCollection _seriesCollection, Brush BrushColor)
        {
            try
            {
                if (status == true)
                {
                    LineSeries lineSeries = new LineSeries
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
                        Fill = Brushes.Transparent
                    };

                    // These titles plot against Y axis index 1; others stay on the default axis 0.
                    if (lineSeries.Title == "CH1" || lineSeries.Title == "PPG" || lineSeries.Title == "Phase")
                    {
                        lineSeries.ScalesYAt = 1;
                    }

                    // Any title containing CH also moves to axis 1 while the SWO2 app is active in
                    // multiview.
                    if (lineSeries.Title == "G1" || lineSeries.Title == "G2" || lineSeries.Title == "R1" || lineSeries.Title == "R2" ||
                        lineSeries.Title == "IR1" || lineSeries.Title == "IR2" || lineSeries.Title == "B1" || lineSeries.Title == "B2" ||
                        (lineSeries.Title.Contains("CH") && MultiView.dict_activeApps_multiview.ContainsKey(AppName.SWO2)))
                    {
                        lineSeries.ScalesYAt = 1;
                    }

                    if (!_seriesCollection.Contains(lineSeries))
                    {
                        _seriesCollection.Add(lineSeries);
                    }
                }
                else if (status == null)
                {
                    foreach (var series in _seriesCollection)
                    {
                        if (series.Title == plotName)
                        {
                            series.ScalesYAt = 0;
                            break;
                        }
                    }
                }
                else
                {
                    // The index is counted by hand because the collection is walked with foreach.
                    // The break right after RemoveAt stops the walk before the changed collection
                    // is read again.
                    int index = 0;
                    foreach (var series in _seriesCollection)
                    {
                        if (series.Title == plotName)
                        {
                            _seriesCollection.RemoveAt(index);
                            break;
                        }
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same add, rescale and remove behaviour as LineSeriesControl. Thickness, smoothness and
        /// both axis indexes come from the caller instead of the title rules.
        /// </summary>
        public void LineSeriesControlCustomized(bool? status, string plotName, ChartValues<DataPlotModel> ChartValues, SeriesCollection _seriesCollection, Brush BrushColor, int Smoothness, int Thickness, int XIndex, int YIndex)
        {
            try
            {
                if (status == true)
                {
                    LineSeries lineSeries = new LineSeries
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
                        Fill = Brushes.Transparent
                    };

                    // A name containing Dash gets a dash array of 2, drawing dashes and gaps each
                    // twice the stroke thickness.
                    if (plotName.Contains("Dash"))
                    {
                        lineSeries.StrokeDashArray = new DoubleCollection { 2 };
                    }

                    lineSeries.ScalesYAt = YIndex;
                    lineSeries.ScalesXAt = XIndex;

                    if (!_seriesCollection.Contains(lineSeries))
                    {
                        _seriesCollection.Add(lineSeries);
                    }
                }
                else if (status == null)
                {
                    foreach (var series in _seriesCollection)
                    {
                        if (series.Title == plotName)
                        {
                            series.ScalesYAt = 0;
                            break;
                        }
                    }
                }
                else
                {
                    int index = 0;
                    foreach (var series in _seriesCollection)
                    {
                        if (series.Title == plotName)
                        {
                            _seriesCollection.RemoveAt(index);
                            break;
                        }
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion




        #region Properties

        /// <summary>
        /// Plain accessors over protected fields that subclasses can also use directly.
        /// </summary>
        public int GridRowIndex
        {
            get
            {
                return _gridRowIndex;
            }
            set
            {
                _gridRowIndex = value;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
            }
        }

        /// <summary>
        /// ViewState wraps e_viewState, which starts at NONE; APP_STATE wraps e_appState, which
        /// starts at STOP.
        /// </summary>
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

        public double AxisStep { get; set; }
        public double AxisUnit { get; set; }
        public double AxisMax
        {
            get
            {
                return _axisMax;
            }
            set
            {
                _axisMax = value;
            }
        }
        public double AxisMin
        {
            get
            {
                return _axisMin;
            }
            set
            {
                _axisMin = value;
            }
        }
        public int SlotIndex
        {
            get
            {
                return _slotIndex;
            }
            set
            {
                _slotIndex = value;
            }
        }

        #endregion
    }
}
