using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Media;
using LiveCharts;
using LiveCharts.Defaults;
using PPGMAX86178.Filter;
using PPGMAX86178.Util;
using DataHandler.Util;
using Algo;
using Algo.SPO2;
using System.Configuration;
using LiveCharts.Wpf;
using PPGMAX86178.Properties;
using System.Runtime.InteropServices;
using Analog.Generic;

namespace PPGMAX86178
{
    /// <summary>
    /// Base Class for PSM View Model
    /// this class handles the same functional needs of all the PSM View model
    /// like PPG_ViewModel, ECG_ViewModel etc..,
    /// child models such as the PPG_ViewModel,ECG_ViewModel etc.., will inherit from this class
    /// </summary>
    public abstract class ViewModelBase
    {
        public List<int> lst_active_PSM_ID= new List<int>();

        #region CONTROL_FLAG
        /// <summary>
        /// this flag is used to enable the graph plott using time stamp
        /// instead of sample index
        /// </summary>
        //constant value taken from cofig file
        private const string TimeAxisEnableGUID = "c475a148-8fd4-4bb7-8eca-c4c583a7fafa";
        protected bool isTimeAxisEnabled { get; set; }

        //this flag is used to write the ADC data to file if enabled
        //this GUID is kept in the config file , if you enter this GUID in your config file,
        //flag will be enabled 
        private const string FileWriteEnableGUID = "f721ee14-67d4-433b-b538-4d1466151c60";
        public int SysFreq;
        protected bool isFileWriteEnabled { get; set; }
        public StreamWriter log_file;

        #endregion


        #region PROPERTIES
        /// <summary>
        /// index of grid row
        /// </summary>
        protected int _gridRowIndex;
        public int GridRowIndex
        {
            get { return _gridRowIndex; }
            set { _gridRowIndex = value; }
        }

        protected bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        /// <summary>
        /// these setting for the x-axis of the graph like the step unit and step size
        /// </summary>
        protected double RollingBufferSize=500;
        public ViewState ViewState
        {
            get { return e_viewState; }
            set { e_viewState = value; }
        }

        protected ViewState e_viewState=ViewState.NONE;


        public ViewCommand APP_STATE
        {
            get { return e_appState; }
            set { e_appState = value; }
        }

        protected ViewCommand e_appState=ViewCommand.Start;
        public double AxisStep { get; set; }
        public double AxisUnit { get; set; }


        /// <summary>
        /// settings for the Y-axis of the graph, these two setting are used to control the 
        /// scaling of the Y- axis
        /// </summary>
        private double _axisMax;
        public double AxisMax
        {
            get { return _axisMax; }
            set { _axisMax = value; }
        }

        private double _axisMin;
        public double AxisMin
        {
            get { return _axisMin; }
            set { _axisMin = value; }
        }


        #endregion
        /// <summary>
        /// this function checks whether the config file has the GUID for enabling the feature
        /// of the plotting graph using the time stamp instead of sample index.
        /// </summary>
        /// <returns></returns>
        protected bool GetTimeAxisEnabledStaus()
        {
            // The feature is on only when the ENABLE_TIME_AXIS setting equals this exact GUID; a
            // missing key gives null and any other value leaves it off.
            string Enabled = ConfigurationManager.AppSettings["ENABLE_TIME_AXIS"];
            if (Enabled == TimeAxisEnableGUID)
                return true;
            return false;
        }

        protected bool GetFileWriteEnableStatus()
        {
            // Same rule as the time axis: only the exact FileWriteEnableGUID turns file logging
            // on.
            string Enabled = ConfigurationManager.AppSettings["ENABLE_FILE_WRITE"];
            if (Enabled == FileWriteEnableGUID)
                return true;
            return false;
        }

        protected int GetRollingPlotValue()
        {
            int rolling_plot = 0;
            // A missing key returns null, which is not equal to string.Empty, so
            // Convert.ToInt32(null) gives 0; a non-numeric value throws FormatException here.
            string Enabled = ConfigurationManager.AppSettings["ROLLING_PLOT_SEC"];
            if(Enabled!=string.Empty)
            {
                rolling_plot = Convert.ToInt32(Enabled);
            }
            return rolling_plot;
        }


        /// <summary>
        /// used to update the graph
        /// PPG,ECG,IMU,TEMP model will implement this
        /// function
        /// </summary>
        /// <param name="lstdata"></param>
        public abstract void UpdateGraphView(List<ADPD4x00DataModel> lstdata);




        /// <summary>
        /// used to update the Algo-result
        /// PPG,ECG,ADXL model will implement this
        /// function as per requirement
        /// </summary>
        /// <param name="algoResult"></param>
        public abstract void UpdateAlgoResult(object algoResult);

        /// <summary>
        /// utility function,this function converts the Q4 format(i.e 4 bits after  decimal point )data as
        /// normal float value, for example : the raw value of 0x4156, is Q4 value of
        /// 0100-0001-0101-0110, we need to right shift by 4 bits and find out the 
        /// fractional part separately, to accurately find out the value as float,
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public static float FIXED16Q4_TO_FLOAT(int x)
        {
            // Dividing by 16 keeps the four fractional bits, so 0x4156 (16726) becomes 1045.375
            // rather than the 1045 a plain right shift would give.
            return (float)(x / 16.0f);
        }


        /// <summary>
        /// this function creates,opens file for writing and file name along with 
        /// directory creation, all the data runtime will be recorded in the created txt file
        /// </summary>
        public void OpenFile(string PSM_Name)
        {
            if (isFileWriteEnabled)
            {
                //directory path
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "TS_Log"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log");
                }
                // Folder and file names use only HHmmss, so two opens within the same second share
                // a path and the StreamWriter overwrites the earlier file.
                var curr_time_info = DateTime.Now.ToString("HHmmss");

                // CreateDirectory returns without error when the folder already exists, so no
                // Exists check is needed for the per-session folder.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\log_" + curr_time_info);

                string filename = AppDomain.CurrentDomain.BaseDirectory + "TS_Log\\log_" + curr_time_info + "\\" + PSM_Name + "_log_" + curr_time_info + ".txt";

                // The previous writer in log_file is replaced without being closed here; callers
                // pair each OpenFile with FileClose.
                log_file = new StreamWriter(filename);
            }
        }


        /// <summary>
        /// function to write the data to file
        /// </summary>
        /// <param name="data"></param>
        public void FileWrite(string data)
        {
            // The null check lets FileWrite run before OpenFile without throwing, and writes are
            // dropped while logging is disabled.
            if (isFileWriteEnabled && log_file != null)
            {
                log_file.WriteLine(data);
            }
        }
        /// <summary>
        /// to close the file 
        /// </summary>
        public void FileClose()
        {
            if (isFileWriteEnabled)
            {
                // This throws NullReferenceException if logging is enabled but OpenFile was never
                // called.
                log_file.Close();
            }
        }

        public static IFilter activeFilter0;
        public static IFilter activeFilter1;
        public static IFilter activeFilter2;
        public static IFilter activeFilter3;


        //New Filter Obj
        public static IFilter activeFilterInst;
        public static IFilter activeFilterInstPPG;
        public static IFilter activeFilterInstECG_App;
        public static IFilter activeFilterInstECG_Lead;
        public static IFilter activeFilterInstSPO2;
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

        public static FILTER_PASSTYPE e_filter_typePPG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeECG = FILTER_PASSTYPE.NONE;
        public static FILTER_PASSTYPE e_filter_typeSPO2 = FILTER_PASSTYPE.NONE;
        public static double lower_cutoffPPG;
        public static double lower_cutoffECG;
        public static double lower_cutoffSPO2;
        public static double higher_cutoffPPG;
        public static double higher_cutoffECG;
        public static double higher_cutoffSPO2;

        private double LowerCutOffFreq;
        private double HigherCutOffFreq;

        enum CUTOFF_BOUNDARY
        {
            LOWER,
            HIGHER
        }
        public void CreateFilter_SingleSource(string FilterName,int tapCount,double Samplerate,
            ref IFilter activeFilter,ref FILTER_PASSTYPE e_filter_type,
            ref double lower_cutoff,ref double higher_cutoff)
        {
            // Cutoffs are kept in instance fields, so a filter name without a matching entry
            // reuses whatever cutoffs the previous call left behind.
            SetCutOff_Frequency( FilterName);

            lower_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.LOWER);
            higher_cutoff = GetCutOffFrequency(CUTOFF_BOUNDARY.HIGHER);

            //get FilterObject
            filter_property_inst.InitFilterProperty();

            // NONE, BSF, HPF and BIQUAD create nothing, so activeFilter keeps its earlier value,
            // which may still be null.
            e_filter_type = GetFilterType(FilterName);
            try
            {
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
                        activeFilter = new BandPassFilter();
                        // The band-pass filter is the only type that uses both cutoffs; LPF passes
                        // the lower cutoff as its corner.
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
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Failures are only logged, so the caller cannot tell a failed creation from a
                // successful one.
                Console.WriteLine("Exception in CreateFilter API = " + e);
            }

        }

        /// <summary>
        /// READ AND LOAD FILTER INFORMATION - Filter Name and Filter type from Database
        /// </summary>
        private readonly FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

        /// <summary>
        /// Get Filter Pass Type
        /// </summary>
        public FILTER_PASSTYPE GetFilterType(string filter_name)
        {
            FILTER_PASSTYPE e_filter_type = FILTER_PASSTYPE.NONE;
            try
            {
                // The loop does not stop at the first match, so when names are duplicated the last
                // matching entry wins.
                foreach (var Filter_info in filter_property_inst.FilterPropertyList)
                {
                    if (Filter_info.FilterProperty.FilterName == filter_name)
                    {
                        e_filter_type = GetEnum_PassType(Filter_info.FilterProperty.PassType);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return e_filter_type;

        }
        private FILTER_PASSTYPE GetEnum_PassType(string Filter_PassType)
        {
            FILTER_PASSTYPE e_filter_type = FILTER_PASSTYPE.NONE;
            // The pass type string must match an enum name exactly and is case-sensitive; HPF is
            // never mapped, so it comes back as NONE.
            if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.MOVING_AVG))
            {
                e_filter_type = FILTER_PASSTYPE.MOVING_AVG;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.DELAY))
            {
                e_filter_type = FILTER_PASSTYPE.DELAY;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.LPF))
            {
                e_filter_type = FILTER_PASSTYPE.LPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BPF))
            {
                e_filter_type = FILTER_PASSTYPE.BPF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BSF))
            {
                e_filter_type = FILTER_PASSTYPE.BSF;
            }
            else if (Filter_PassType == getFilterType_EnumName(FILTER_PASSTYPE.BIQUAD))
            {
                e_filter_type = FILTER_PASSTYPE.BIQUAD;
            }
            return e_filter_type;

        }

        /// <summary>
        /// Get String Name for Filter Type
        /// </summary>
        private string getFilterType_EnumName(FILTER_PASSTYPE filter_type)
        {
            return Enum.GetName(typeof(FILTER_PASSTYPE), filter_type);
        }

        private void SetCutOff_Frequency(string filter_name)
        {
            try
            {
                foreach (var Filter_info in filter_property_inst.FilterPropertyList)
                {
                    // A bound marked "NA" is stored as 0; the other bound is still taken from the
                    // entry.
                    if (Filter_info.FilterProperty.FilterName == filter_name)
                    {
                        double low = (Filter_info.FilterProperty.LowFrequency_3db != "NA") ? Convert.ToDouble(Filter_info.FilterProperty.LowFrequency_3db) : 0;
                        double high = (Filter_info.FilterProperty.HighFrequency_3db != "NA") ? Convert.ToDouble(Filter_info.FilterProperty.HighFrequency_3db) : 0;
                        SetCutOffFrequency(low, high);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);

            }
        }

        private void SetCutOffFrequency(double LowerCutOff, double HigherCutOff)
        {
            LowerCutOffFreq = LowerCutOff;
            HigherCutOffFreq = HigherCutOff;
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
        /// AutoReset releases a single waiting thread per Set and then closes again by itself.
        /// </summary>
        protected static readonly EventWaitHandle WaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// this function is used to flush the concurrentqueue
        /// which forms the shared DQ between algo processing task and 
        /// chart updation thread
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="queue"></param>
        public void EmptyQueueValues<T>(ConcurrentQueue<T> queue)
        {
            // Another thread may enqueue during this loop, so the queue is empty only at the
            // moment the loop ends.
            while (!queue.IsEmpty)
                queue.TryDequeue(out _);
        }

        public Dictionary<UInt32, byte> dec_PSM = new Dictionary<uint, byte>();
        public Random rand = new Random();

        public abstract void ResetParams();
        public abstract void OnPause();
        public abstract void GetAlgoStatus(PSMInfo lstval);

        public void LineSeriesControl(bool status, string plotName, ChartValues<DataPlotModel> ChartValues, SeriesCollection _seriesCollection, Brush BrushColor)
        {

            if (status)
            {
                LineSeries ecgSeries = new LineSeries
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
                // Only a series titled "PPG" is drawn against the second Y axis (index 1), so the
                // chart must define at least two Y axes.
                if (ecgSeries.Title == "PPG")
                    ecgSeries.ScalesYAt = 1;
                _seriesCollection.Add(ecgSeries);
            }
            else
            {
                int index = 0;
                // Only the first series with a matching title is removed; RemoveAt is safe here
                // because the loop breaks straight after it.
                foreach (var line in _seriesCollection)
                {
                    if (line.Title == plotName)
                    {
                        _seriesCollection.RemoveAt(index);
                        break;
                    }
                    index++;
                }
            }


        }


    }
}
