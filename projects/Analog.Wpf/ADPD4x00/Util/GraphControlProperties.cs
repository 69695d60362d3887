/*
 * Keeps the state of one chart: its LiveCharts chart and series, the slots placed on each of two
 * x-axes for the D1, D2, S1, S2, L1 and L2 entries, a queue of incoming data per slot, the axis
 * range, rolling counters and timestamps. The constructor gives every list and the dictionary an
 * empty instance and sets the defaults. Each construction re-reads an app setting into a static
 * flag, so all instances share the latest result. Assigning x1_samplerate first resets the skip
 * parameters and then derives Bulk_Update_Threshold from the rate and the updated extra factor.
 */
using ADPD4x00.View;
using DataHandler.Util;
using LiveCharts;
using LiveCharts.Wpf;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;

namespace ADPD4x00.Util
{
    public class GraphControlProperties
    {
        /// <summary>
        /// The sub-sample feature is on only if the setting equals this string exactly; a missing
        /// key gives null and leaves it off.
        /// </summary>
        const string SubSamplePlotEnableGUID = "56cb4030-683a-41ad-aeba-4b3f921649fd";
        const double scalefactor = 0.1;
        /// <summary>
        /// Extra fraction of the rate added to the threshold; SetSkipSampleParams switches it
        /// between 0.04 and scalefactor.
        /// </summary>
        double extraSamplefactor = 0.04;

        /// <summary>
        /// SkipLimit and PlotPercentage are overwritten on every x1_samplerate assignment, so a
        /// direct edit lasts only until the next one.
        /// </summary>
        public int SkipLimit = 2;
        public double PlotPercentage = 0.7;
        private int _x1_samplerate;
        public GraphControlProperties()
        {
            isSkipSampleEnabled = GetSubSamplePlotEnabledStaus();

            e_graphcontrol = GRAPH_CONTROLS.NONE;
            dict_DataCollection = new Dictionary<SLOTX, ConcurrentQueue<ADPD4x00DataModel>>();

            x1_slots_D1 = new List<SLOTX>();
            x2_slots_D1 = new List<SLOTX>();

            x1_slots_D2 = new List<SLOTX>();
            x2_slots_D2 = new List<SLOTX>();

            x1_slots_S1 = new List<SLOTX>();
            x2_slots_S1 = new List<SLOTX>();

            x1_slots_S2 = new List<SLOTX>();
            x2_slots_S2 = new List<SLOTX>();

            x1_slots_L1 = new List<SLOTX>();
            x2_slots_L1 = new List<SLOTX>();

            x1_slots_L2 = new List<SLOTX>();
            x2_slots_L2 = new List<SLOTX>();

            slotList = new List<SLOTX>();

            // Goes through the setter: a rate of 0 gives SkipLimit 2, PlotPercentage 0.7 and
            // Bulk_Update_Threshold 0.
            x1_samplerate = 0;
            x2_samplerate = 0;

            x1_RollingCounter = 0;
            x2_RollingCounter = 0;

            rollingBufferSize_MultiSlot = 300;//default

            AxisMin = 0;
            AxisMax = 3;

            is_x1Axis_enabled = false;
            is_x2Axis_enabled = false;
            is_y2Axis_enabled = false;

            is_convertMulti_x1 = true;
            is_convertMulti_x2 = true;

            is_ExportToClipBoard_enabled = false;
            is_graphControlCreated = false;

            timeStamp = 0;
            prev_timestamp = 0;
            sampleCount = 0;
            prev_sampleCount = 0;
        }
        public static bool isSkipSampleEnabled = false;
        public GraphControlView uc_GraphContainer { get; set; }//context form the SolreRel GUI view

        public LiveCharts.Wpf.CartesianChart graphControlX { get; set; }

        public SeriesCollection graphpaneX { get; set; }

        public FloatingWindow floatingWindow { get; set; }

        public List<SLOTX> x1_slots_D1 { get; set; }
        public List<SLOTX> x2_slots_D1 { get; set; }

        public List<SLOTX> x1_slots_D2 { get; set; }
        public List<SLOTX> x2_slots_D2 { get; set; }

        public List<SLOTX> x1_slots_S1 { get; set; }
        public List<SLOTX> x2_slots_S1 { get; set; }

        public List<SLOTX> x1_slots_S2 { get; set; }
        public List<SLOTX> x2_slots_S2 { get; set; }

        public List<SLOTX> x1_slots_L1 { get; set; }
        public List<SLOTX> x2_slots_L1 { get; set; }

        public List<SLOTX> x1_slots_L2 { get; set; }
        public List<SLOTX> x2_slots_L2 { get; set; }

        public List<SLOTX> slotList { get; set; }

        /// <summary>
        /// Each term of the threshold is truncated to int on its own: rate 100 gives 10 + 4 = 14,
        /// rate 500 gives 50 + 50 = 100, and rate 25 gives 2 + 1 = 3.
        /// </summary>
        public int x1_samplerate
        {
            get
            {
                return _x1_samplerate;
            }
            set
            {
                _x1_samplerate = value;
                // Must run before the threshold lines, because it sets the extraSamplefactor they
                // read.
                SetSkipSampleParams(value);
                Bulk_Update_Threshold = (int)(_x1_samplerate * scalefactor);
                Bulk_Update_Threshold += (int)(_x1_samplerate * extraSamplefactor);
            }
        }

        private void SetSkipSampleParams(int sampleRate)
        {
            // Strictly above 300, so a rate of exactly 300 takes the else branch.
            if (sampleRate > 300)
            {
                SkipLimit = 1;
                extraSamplefactor = scalefactor;
                PlotPercentage = 0.5;
            }
            else
            {
                SkipLimit = 2;
                extraSamplefactor = 0.04;
                PlotPercentage = 0.7;
            }
        }

        public int x2_samplerate { get; set; }

        public int Bulk_Update_Threshold { get; set; }

        public int SubSampleCount { get; set; }

        public double AxisMin { get; set; }

        public double AxisMax { get; set; }

        public double x1_PrevRollingCounter { get; set; }

        public double x1_RollingCounter { get; set; }

        public double x2_RollingCounter { get; set; }

        public bool is_x1Axis_enabled { get; set; }

        public bool is_x2Axis_enabled { get; set; }

        public bool is_y2Axis_enabled { get; set; }

        public bool is_convertMulti_x1 { get; set; }

        public bool is_convertMulti_x2 { get; set; }

        public bool is_ExportToClipBoard_enabled { get; set; }

        public GRAPH_CONTROLS e_graphcontrol { get; set; }

        public bool is_graphControlCreated { get; set; }

        public int rollingBufferSize_MultiSlot { get; set; } //300 = 250 sample(Rolling window) + 50 (Additional data for split)

        public double historicalTimePeriod { get; set; }

        public double timeStamp { get; set; }

        public double prev_timestamp { get; set; }

        public double sampleCount { get; set; }

        public double prev_sampleCount { get; set; }

        /// <summary>
        /// Created empty in the constructor; each entry is keyed by SLOTX and holds the data queued
        /// for that slot.
        /// </summary>
        public Dictionary<SLOTX, ConcurrentQueue<ADPD4x00DataModel>> dict_DataCollection { get; set; }

        //Checks for enabling the Sub sample plot feature
        private bool GetSubSamplePlotEnabledStaus()
        {
            string _strIsEnabled = ConfigurationManager.AppSettings["ENABLE_SUBSAMPLE_PLOT"];

            if (_strIsEnabled == SubSamplePlotEnableGUID)
            {
                return true;
            }

            return false;
        }
    }
}
