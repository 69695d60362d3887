using ADPD.View;
using DataHandler.Util;
using LiveCharts;
using LiveCharts.Wpf;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace ADPD.Util
{
    public class GraphControlProperties
    {
        public GraphControlView uc_GraphContainer { get; set; }

        // Live chart graph object
        public CartesianChart graphControlX { get; set; }

        // Enables x1 axis flag
        public bool is_x1Axis_enabled { get; set; }

        // graph series collection
        public SeriesCollection graphpaneX { get; set; }



        //slotA channels
        public List<SLOTX> x1_slots_CH1 { get; set; }
        public List<SLOTX> x1_slots_CH2 { get; set; }
        public List<SLOTX> x1_slots_CH3 { get; set; }
        public List<SLOTX> x1_slots_CH4 { get; set; }

        public List<SLOTX> x1_slots_SUM16 { get; set; }
        public List<SLOTX> x1_slots_SUM32 { get; set; }

        //EFUSE channels
        public List<SLOTX> x1_slots_EFUSECH1 { get; set; }
        public List<SLOTX> x1_slots_EFUSECH2 { get; set; }
        public List<SLOTX> x1_slots_EFUSECH3 { get; set; }
        public List<SLOTX> x1_slots_EFUSECH4 { get; set; }
        public List<SLOTX> x1_slots_EFUSESUM16 { get; set; }
        public List<SLOTX> x1_slots_EFUSESUM32 { get; set; }

        public List<SLOTX> slotList { get; set; }

        private decimal _x1_samplerate;

        /// <summary>
        /// Setting the rate also recomputes the skip parameters and Bulk_Update_Threshold. For
        /// example, 100 Hz gives 10 + 4 = 14, 500 Hz gives 50 + 50 = 100, and any rate below 10
        /// gives 1.
        /// </summary>
        public decimal x1_samplerate
        {
            get { return _x1_samplerate; }
            set
            {
                _x1_samplerate = value;
                SetSkipSampleParams((double)value);
                // SetSkipSampleParams must run first, because the second term reads
                // extraSamplefactor, which it sets. Each term is truncated to int separately: at
                // 25 Hz, (int)2.5 + (int)1.0 gives 3.
                Bulk_Update_Threshold = (int)(((double)_x1_samplerate) * scalefactor);
                Bulk_Update_Threshold += ((int)(((double)_x1_samplerate) * extraSamplefactor));
                //disable limiting the graph for low sampling rates
                if (_x1_samplerate < 10)
                {
                    // Rates below 10 would otherwise truncate to a threshold of 0 (at 0 Hz) or a
                    // very small one, so the value is pinned to 1.
                    Bulk_Update_Threshold = 1;
                }
            }
        }

        /// <summary>
        /// The boundary is inclusive: 300 Hz and below keeps SkipLimit 2 and PlotPercentage 0.7,
        /// and the extra factor stays at 0.04. Above 300 Hz the extra factor equals scalefactor, so
        /// the threshold becomes 0.2 times the rate.
        /// </summary>
        private void SetSkipSampleParams(double sampleRate)
        {
            if (sampleRate <= 300)
            {
                this.SkipLimit = 2;
                this.extraSamplefactor = 0.04;
                this.PlotPercentage = 0.7;
            }
            else
            {
                this.SkipLimit = 1;
                this.extraSamplefactor = scalefactor;
                this.PlotPercentage = 0.5;
            }
        }

        //x2 sample count holder
        public int x2_samplerate { get; set; }

        // graph threshold to control cpu usage
        public int Bulk_Update_Threshold { get; set; }

        // rolling buffer size to hold data
        public int rollingBufferSize_adpd { get; set; }



        public double historicalTimePeriod { get; set; }

        // timestamps of graph variables
        public double timeStamp { get; set; }

        // previous timestamp of graph variables
        public double prev_timestamp { get; set; }

        // Rolling counter holder per graph object
        public double x1_RollingCounter { get; set; }

        // sample count holder
        public double sampleCount { get; set; }

        //previous sample count
        public double prev_sampleCount { get; set; }

        // available graph control enumeration
        public GRAPH_CONTROLS e_graphcontrol { get; set; }

        /// <summary>
        /// Base share of the sample rate used for Bulk_Update_Threshold. It is also reused as the
        /// extra factor above 300 Hz.
        /// </summary>
        private const double scalefactor = 0.10;
        private double extraSamplefactor = 0.04;

        /// <summary>
        /// Public fields that SetSkipSampleParams overwrites on every x1_samplerate assignment, so
        /// values set directly last only until the next rate change.
        /// </summary>
        public int SkipLimit = 2;
        public double PlotPercentage = 0.7;


        // graph control created flag
        public bool is_graphControlCreated { get; set; }

        // data collection holder for each graph object
        public Dictionary<SLOTX, ConcurrentQueue<ADPDChannelData>> dict_DataCollection { get; set; }

        // set graph y axis min
        public double AxisMin { get; set; }
        // set graph y axis max
        public double AxisMax { get; set; }

        // set graph created flags
        public bool isGraphCreated { get; set; }

        // set slot name for graph properties
        public SLOTX slotName { get; set; }

        //flag to enable skip samples
        public static bool isSkipSampleEnabled = false;

        public GraphControlProperties()
        {

            // initializing used objects 
            e_graphcontrol = GRAPH_CONTROLS.NONE;
            // The queues are keyed by SLOTX, so there is at most one queue per slot in each
            // instance.
            dict_DataCollection = new Dictionary<SLOTX, ConcurrentQueue<ADPDChannelData>>();

            //initializing slot lists
            x1_slots_CH1 = new List<SLOTX>();
            x1_slots_CH2 = new List<SLOTX>();
            x1_slots_CH3 = new List<SLOTX>();
            x1_slots_CH4 = new List<SLOTX>();
            x1_slots_SUM16 = new List<SLOTX>();
            x1_slots_SUM32 = new List<SLOTX>();

            x1_slots_EFUSECH1 = new List<SLOTX>();
            x1_slots_EFUSECH2 = new List<SLOTX>();
            x1_slots_EFUSECH3 = new List<SLOTX>();
            x1_slots_EFUSECH4 = new List<SLOTX>();
            x1_slots_EFUSESUM16 = new List<SLOTX>();
            x1_slots_EFUSESUM32 = new List<SLOTX>();

            slotList = new List<SLOTX>();

            // This assignment goes through the setter, so a new instance starts with
            // Bulk_Update_Threshold 1 and the settings for 300 Hz and below.
            x1_samplerate = 0;
            x2_samplerate = 0;

            x1_RollingCounter = 0;

            rollingBufferSize_adpd = 3;           // 3 rolling buffer size

            // initializing graphs min and max values
            AxisMin = 0;
            AxisMax = 3;

            // flag to make x1 axis enabled.               
            is_x1Axis_enabled = false;

            // make graph created flag as false initially                      
            is_graphControlCreated = false;

            //assign current time stamp as 0 initially.
            timeStamp = 0;
            prev_timestamp = 0;


            // assign sample count as 0
            sampleCount = 0;
            prev_sampleCount = 0;
        }

    }

    class GraphControl_Status
    {
        public GRAPH_CONTROLS e_graphcontrol { get; set; }
        public bool is_enabled { get; set; }
    }

    public class Channel_Status
    {
        public SLOTX e_slotstatus { get; set; }
        public bool is_CH1_checked { get; set; }
        public bool is_CH2_checked { get; set; }
        public bool is_CH3_checked { get; set; }
        public bool is_CH4_checked { get; set; }
        public bool is_4Ch_Enabled { get; set; }
        public bool is_SUM16_checked { get; set; }
        public bool is_SUM32_checked { get; set; }
    }

    public class SlotXInfo
    {
        public bool IsSlotActive { get; set; }
    }
}
