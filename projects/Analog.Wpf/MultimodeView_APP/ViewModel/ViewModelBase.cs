/*
 * Provides the common base for the per-application view models: plot axis and view state, optional
 * logging and filter construction. Filter setup resolves a name in the FilterPropertyClass
 * singleton to cutoffs held in instance fields, then to a pass type. It then creates a matching
 * filter, either into one ref slot or into each slot of an array such as the static 12-element
 * ones shared by every view model. Logging goes through a StreamWriter opened by OpenFile, written
 * by FileWrite and closed by FileClose, all gated by isFileWriteEnabled. Derived classes supply
 * graph updates, algorithm results, pause and reset.
 */
namespace MultimodeView_APP.ViewModel
{
    using Analog.Generic;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Windows;
    using System.Threading;
    using MultimodeView_APP.Util;
    using MultimodeView_APP.Filter;
    using MultimodeView_APP.Model;
    using MultimodeView_APP.View;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;
    using System.Windows.Threading;
    using LiveCharts;
    using LiveCharts.Wpf;
    using LiveCharts.Definitions.Series;
    using global::DataHandler;
    using Newtonsoft.Json;
    using CustomMessageBox;
    public abstract class ViewModelBase
    {
        /// <summary>
        /// Static and auto-reset: one handle is shared by every view model, and each Set releases a
        /// single waiting thread before the handle resets itself.
        /// </summary>
        static protected readonly EventWaitHandle WaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        public List<int> lst_active_PSM_ID = new List<int>();
        public Dictionary<UInt32, byte> dec_PSM = new Dictionary<UInt32, byte>();
        public int SysFreq = 0;        
        public Random rand = new Random();
        protected bool isTimeAxisEnabled { get; set; }
        protected bool isFileWriteEnabled { get; set; }
        /// <summary>
        /// The ENABLE_TIME_AXIS setting must hold exactly this text for the time axis to read as
        /// enabled; ENABLE_FILE_WRITE is checked the same way against the next constant.
        /// </summary>
        const string TimeAxisEnableGUID = "c475a148-8fd4-4bb7-8eca-c4c583a7fafa";
        const string FileWriteEnableGUID = "f721ee14-67d4-433b-b538-4d1466151c60";
        protected double RollingBufferSize = 500;
        public StreamWriter log_file;
        protected int _gridRowIndex;
        protected bool _isEnabled;
        protected FloatingWindow floatingWindow;
        private UserControlBase ucView;
        protected ViewState e_viewState = ViewState.NONE;
        protected ViewCommand e_appState = ViewCommand.Start;
        /// <summary>
        /// Each array has twelve slots. CreateFilter_MultipleSource fills the first NoOfSource of
        /// them, and because they are static all view model instances share them.
        /// </summary>
        public static IFilter[] activeFilterInstSignalCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2 = new IFilter[12];

        public static IFilter[] activeFilterInstDarkCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstDarkCH2 = new IFilter[12];
        public static IFilter[] activeFilterInstLitCH1 = new IFilter[12];
        public static IFilter[] activeFilterInstLitCH2 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_SPO2 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_SPO2 = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH1_SPO2_Log = new IFilter[12];
        public static IFilter[] activeFilterInstSignalCH2_SPO2_Log = new IFilter[12];
        public static IFilter activeFilter0;
        public static IFilter activeFilter1;
        public static IFilter activeFilter2;
        public static IFilter activeFilter3;
        public static IFilter activeFilterInst;
        public static IFilter activeFilterInstPPG;
        public static IFilter activeFilterInstECG_App;
        public static IFilter activeFilterInstECG_Lead;
        public static IFilter activeFilterInstSPO2;
        public static FILTER_PASSTYPE e_filter_typePPG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeECG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeSPO2 = FILTER_PASSTYPE.NONE;
        public static double lower_cutoffPPG = 0;
        public static double lower_cutoffECG = 0;
        public static double lower_cutoffSPO2 = 0;
        public static double higher_cutoffPPG = 0;
        public static double higher_cutoffECG = 0;
        public static double higher_cutoffSPO2 = 0;
        private enum CUTOFF_BOUNDARY
        {
            LOWER,
            HIGHER
        }
        
        protected ViewModelBase()
        {
        }

       
        public void OpenFile(string PSM_Name)
        {
            if (isFileWriteEnabled)
            {
                if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "TS_Log"))
                {
                    System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log");
                }
                
                // Each open gets a folder named by the time to the second. For example, at
                // 14:03:27 with PSM_Name "PPG" the file is TS_Log\log_140327\PPG_log_140327.txt.
                // Two opens in the same second share the folder, and a repeated PSM_Name truncates
                // the existing file, because the StreamWriter(path) constructor overwrites it.
                string time_Seconds = DateTime.Now.ToString("HHmmss");
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\log_" + time_Seconds);
                var fn = AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\log_" + time_Seconds + "\\" + PSM_Name + "_log_" + time_Seconds + ".txt";
                // Replaces any earlier writer reference, so FileClose acts only on the writer
                // stored last.
                log_file = new StreamWriter(fn);
            }
        }

        public abstract void UpdateGraphView(List<global::DataHandler.Util.ADPD4x00DataModel> lstdata);

        public abstract void UpdateAlgoResult(object algoResult);

        public void FileWrite(string data)
        {
            if (isFileWriteEnabled)
            {
                // log_file stays null until OpenFile has run with file writing enabled, so any
                // earlier lines are dropped.
                if (log_file != null)
                {
                    log_file.WriteLine(data);
                }
            }
        }

        public void FileClose()
        {
            if (isFileWriteEnabled)
            {
                // With the flag on, this expects OpenFile to have created the writer first.
                log_file.Close();
            }
        }
        public static float FIXED16Q4_TO_FLOAT(int x)
        {
            float c;
            // Reads x as fixed point with four fractional bits: 40 gives 2.5 and -8 gives -0.5.
            c = x / 16.0f;
            return c;
        }

        protected bool GetTimeAxisEnabledStaus()
        {
            // A missing key yields null, which never equals the constant, so the setting reads as
            // off.
            string status = ConfigurationManager.AppSettings["ENABLE_TIME_AXIS"];
            if (status == TimeAxisEnableGUID)
            {
                return true;
            }
            else
                return false;
        }
        protected bool GetFileWriteEnableStatus()
        {
            string status = ConfigurationManager.AppSettings["ENABLE_FILE_WRITE"];
            if (status == FileWriteEnableGUID)
            {
                return true;
            }
            else
                return false;
        }

        protected int GetRollingPlotValue()
        {
            string status = ConfigurationManager.AppSettings["ROLLING_PLOT_SEC"];
            // An empty value gives 0. A missing key gives null, which Convert.ToInt32 also turns
            // into 0. Non-numeric text throws FormatException out of this method.
            if (status != string.Empty)
            {
                return Convert.ToInt32(status);
            }
            else
                return 0;
        }

        public void CreateFilter_SingleSource(string FilterName, int tapCount, double Samplerate, ref IFilter activeFilter, ref FILTER_PASSTYPE e_filter_type, ref double lower_cutoff, ref double higher_cutoff)
        {
            // If the named filter is not found, the cutoffs from the previous call are kept and
            // reused here; an "NA" cutoff reads as 0.
            SetCutOff_Frequency(FilterName);
            lower_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER);
            higher_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER);
            // The cutoffs are read before InitFilterProperty runs and the pass type after it, so
            // keep this order in mind when changing either lookup.
            filter_property_inst.InitFilterProperty();
            e_filter_type = GetFilterType(FilterName);
            try
            {
                // For BSF, BIQUAD, and NONE (an unknown name), activeFilter is left as it was,
                // while e_filter_type still records the looked-up type.
                switch (GetFilterType(FilterName))
                {
                    case FILTER_PASSTYPE.MOVING_AVG:
                        activeFilter = new MultimodeView_APP.Filter.MovingAverageFilter();
                        // Moving average and delay use only the tap count; sample rate and cutoffs
                        // are passed as 0.
                        activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        break;
                    case FILTER_PASSTYPE.DELAY:
                        activeFilter = new MultimodeView_APP.Filter.DelayUnit();
                        activeFilter.CreateFilter(tapCount, 0, 0, 0);
                        break;
                    case FILTER_PASSTYPE.BPF:
                        activeFilter = new MultimodeView_APP.Filter.BandPassFiter();
                        activeFilter.CreateFilter(tapCount, Samplerate, lower_cutoff, higher_cutoff);
                        break;
                    case FILTER_PASSTYPE.LPF:
                        activeFilter = new MultimodeView_APP.Filter.LPF();
                        // The low-pass filter takes its single corner from the lower cutoff; the
                        // higher one is passed as 0.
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
                // Creation failures are only written to the console, so the ref outputs keep
                // whatever was set before the failure.
                Console.WriteLine("Exception in CreateFilter API = " + ex);
            }
        }

        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        
        public FILTER_PASSTYPE GetFilterType(string filter_name)
        {
            FILTER_PASSTYPE e_type = FILTER_PASSTYPE.NONE;
            try
            {
                // The loop does not stop on a match, so with duplicate names the last entry wins;
                // with no match the result stays NONE.
                foreach (FilterPropertyClass.FilterProperty_RootObject filtprop in filter_property_inst.FilterPropertyList)
                {
                    if (filtprop.FilterProperty.FilterName == filter_name)
                    {
                        e_type = GetEnum_PassType(filtprop.FilterProperty.PassType);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return e_type;
        }
        private FILTER_PASSTYPE GetEnum_PassType(string Filter_PassType)
        {
            FILTER_PASSTYPE filter_list = FILTER_PASSTYPE.NONE;
            // Uses an exact, case-sensitive match against the enum member names: "BPF" maps to
            // BPF, but "bpf" or any unknown text gives NONE.
            if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.MOVING_AVG))
            {
                filter_list = FILTER_PASSTYPE.MOVING_AVG;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.DELAY))
            {
                filter_list = FILTER_PASSTYPE.DELAY;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.LPF))
            {
                filter_list = FILTER_PASSTYPE.LPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BPF))
            {
                filter_list = FILTER_PASSTYPE.BPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BSF))
            {
                filter_list = FILTER_PASSTYPE.BSF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BIQUAD))
            {
                filter_list = FILTER_PASSTYPE.BIQUAD;
            }
            return filter_list;
        }
        String getFilterType_EnumName(FILTER_PASSTYPE filter_type)
        {
            return Enum.GetName(typeof(FILTER_PASSTYPE), filter_type);
        }
        private void SetCutOff_Frequency(string filter_name)
        {
            try
            {
                foreach (FilterPropertyClass.FilterProperty_RootObject filtprop in filter_property_inst.FilterPropertyList)
                {
                    if (filtprop.FilterProperty.FilterName == filter_name)
                    {
                        SetCutOffFrequency(filtprop.FilterProperty.LowFrequency_3db != "NA" ? Convert.ToDouble(filtprop.FilterProperty.LowFrequency_3db) : 0,
                            filtprop.FilterProperty.HighFrequency_3db != "NA" ? Convert.ToDouble(filtprop.FilterProperty.HighFrequency_3db) : 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// These fields carry cutoffs from SetCutOff_Frequency to GetCutOffFrequency. They belong
        /// to this instance and persist between filter-creation calls.
        /// </summary>
        private double LowerCutOffFreq = 0;
        private double HigherCutOffFreq = 0;
        private double _axisMax;
        private double _axisMin;

        private void SetCutOffFrequency(double LowerCutOff, double HigherCutOff)
        {
            LowerCutOffFreq = LowerCutOff;
            HigherCutOffFreq = HigherCutOff;
        }

        private double GetCutOffFrequency(CUTOFF_BOUNDARY cutOffType)
        {
            if (cutOffType == CUTOFF_BOUNDARY.LOWER)
            {
                return LowerCutOffFreq;
            }
            else if (cutOffType == CUTOFF_BOUNDARY.HIGHER)
            {
                return HigherCutOffFreq;
            }
            else
                return 0;
        }

        public void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            // Drains the queue and discards every item. TryDequeue's result is ignored, and if
            // another thread keeps enqueuing, the loop continues until it sees the queue empty.
            while (!queue.IsEmpty)
            {
                T outVal;
                queue.TryDequeue(out outVal);
            }
        }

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

        public FloatingWindow FloatingWindow
        {
            get { return floatingWindow; }
            set { floatingWindow = value; }
        }

        public UserControlBase UC_View
        {
            get { return ucView; }
            set { ucView = value; }
        }

        public ViewState ViewState
        {
            get { return e_viewState; }
            set { e_viewState = value; }
        }
        public abstract void ResetParams();
        public ViewCommand APP_STATE
        {
            get { return e_appState; }
            set { e_appState = value; }
        }

        public abstract void OnPause();

        public double AxisStep { get; set; }

        public double AxisUnit { get; set; }

        public double AxisMax
        {
            get { return _axisMax; }
            set { _axisMax = value; }
        }

        public double AxisMin
        {
            get { return _axisMin; }
            set { _axisMin = value; }
        }

        public abstract void GetAlgoStatus(PSMInfo lstval);

        ///<summary>
        /// Line Series plot for the Oscilloscope view
        ///</summary>
        ///<param name="status">if true, linseries gets added to collection else it will get deleted.</param>
        ///<param name="plotName">name of the lineseries</param>
        ///<param name="ChartValues">values that is to be plotted</param>
        ///<param name="_seriesCollection">collection of all lineseries to be plotted.</param>
        ///<param name="BrushColor">brush color for the lineseries</param>
        public void LineSeriesControl(bool status, string plotName,
            LiveCharts.ChartValues<DataPlotModel> ChartValues, SeriesCollection _seriesCollection, Brush BrushColor)
        {
            if (status)
            {
                // Each added series draws a line without point markers or fill, using ChartValues
                // directly as its values.
                var secondLine = new LineSeries
                {
                    Title = plotName,
                    Name = plotName,
                    Stroke = BrushColor,
                    PointGeometry = null,
                    Values = ChartValues,
                    StrokeThickness = 2,
                    LineSmoothness = 1,
                    Fill = System.Windows.Media.Brushes.Transparent
                };
                // Only a series titled exactly "PPG" is scaled against the second Y axis (index
                // 1); all others use the first.
                if (secondLine.Title == "PPG")
                {
                    secondLine.ScalesYAt = 1;
                }
                _seriesCollection.Add(secondLine);
            }
            else
            {

                // foreach gives no index, so i tracks the position. The loop breaks right after
                // RemoveAt, so enumeration does not continue over the changed collection and only
                // the first series with that title is removed.
                int i = 0;
                foreach (ISeriesView s in _seriesCollection)
                {
                    if (s.Title == plotName)
                    {
                        _seriesCollection.RemoveAt(i);
                        break;
                    }
                    i++;
                }
            }
        }

        

        public void CreateFilter_MultipleSource(int NoOfSource ,string FilterName, int tapCount, double Samplerate, ref  IFilter[] leActiveFilterInst, ref FILTER_PASSTYPE e_filter_type)
        {
            // Cutoffs are resolved as in CreateFilter_SingleSource but kept in locals, so callers
            // get only the filters and the pass type.
            SetCutOff_Frequency(FilterName);
            double lower_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER);
            double higher_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER);
            filter_property_inst.InitFilterProperty();
            e_filter_type = GetFilterType(FilterName);
            try
            {
                // Each slot gets its own filter instance with separate state. A NoOfSource above
                // the array length (12 for the static arrays) throws IndexOutOfRangeException,
                // which is caught below after the earlier slots have already been replaced.
                for (int i = 0; i < NoOfSource; i++)
                {
                    switch (GetFilterType(FilterName))
                    {
                        case FILTER_PASSTYPE.MOVING_AVG:
                            leActiveFilterInst[i] = new MultimodeView_APP.Filter.MovingAverageFilter();
                            leActiveFilterInst[i].CreateFilter(tapCount, 0, 0, 0);
                            break;
                        case FILTER_PASSTYPE.DELAY:
                            leActiveFilterInst[i] = new MultimodeView_APP.Filter.DelayUnit();
                            leActiveFilterInst[i].CreateFilter(tapCount, 0, 0, 0);
                            break;
                        case FILTER_PASSTYPE.BPF:
                            leActiveFilterInst[i] = new MultimodeView_APP.Filter.BandPassFiter();
                            leActiveFilterInst[i].CreateFilter(tapCount, Samplerate, lower_cutoff, higher_cutoff);
                            break;
                        case FILTER_PASSTYPE.LPF:
                            leActiveFilterInst[i] = new MultimodeView_APP.Filter.LPF();
                            leActiveFilterInst[i].CreateFilter(tapCount, Samplerate, lower_cutoff, 0);
                            break;
                        case FILTER_PASSTYPE.BSF:
                            break;
                        case FILTER_PASSTYPE.BIQUAD:
                            break;
                    }
                }
             }

            catch (Exception ex)
            {
                // As in the single-source version, the failure is only logged, and slots filled
                // before it keep their new filters.
                Console.WriteLine("Exception in CreateFilter API = " + ex);
            }
        }
    }
}
