using System;
using System.Collections.Generic;
using System.Windows.Media;
using Analog.Generic;
using LiveCharts;
using MultimodeView_APP.Filter;
using MultimodeView_APP.Model;
using ADPD4x00DataModel = global::DataHandler.Util.ADPD4x00DataModel;

namespace MultimodeView_APP
{
    /// <summary>The snack bar times of the multimode views' messages, in seconds.</summary>
    public enum GenericEventID
    {
        SettingApplied = 3
    }
}

namespace MultimodeView_APP.ViewModel
{
    /// <summary>
    /// What the PPG, ECG and SpO2 view models (made by ViewModelFactory) share:
    /// each slot record of the PSM goes through the slot's filter (the PSM's filter setting) into the points of its plot,
    /// x the record's time in seconds (time axis on) or its sample count, trimmed to the rolling buffer.
    /// </summary>
    public abstract class SlotPlotViewModel : ViewModelBase
    {
        protected readonly SettingModel m_setting = SettingModel.Instance;
        protected readonly IFilter[] slotFilters = new IFilter[12];
        protected FILTER_PASSTYPE e_filterType = FILTER_PASSTYPE.NONE;
        private readonly Dictionary<ushort, double> sampleCount = new Dictionary<ushort, double>();
        private readonly Dictionary<ushort, ChartValues<DataPlotModel>> slotValues = new Dictionary<ushort, ChartValues<DataPlotModel>>();
        private static readonly Brush[] slotBrushes = { Brushes.SeaGreen, Brushes.Red, Brushes.RoyalBlue, Brushes.DarkOrange };

        public SeriesCollection SeriesCollection { get; } = new SeriesCollection();

        protected SlotPlotViewModel()
        {
            isTimeAxisEnabled = GetTimeAxisEnabledStaus();
            isFileWriteEnabled = GetFileWriteEnableStatus();
            int rollingSec = GetRollingPlotValue();
            if (rollingSec > 0)
            {
                RollingBufferSize = rollingSec * 50;
            }
        }

        /// <summary>"PPG", "ECG" or "SPO2": the name the settings know the PSM by.</summary>
        protected abstract string PSMName { get; }

        /// <summary>The filter chosen by its place in the settings' filter list ("NONE" first, then the PPG_BP, Biquad and Moving filters).</summary>
        public void OnFilterChanged(uint filterIndex, int tapCount)
        {
            string filterName = "NONE";
            int index = 0;
            foreach (FilterPropertyClass.FilterProperty_RootObject filter in FilterPropertyClass.Instance.FilterPropertyList)
            {
                string name = filter.FilterProperty.FilterName;
                if (name != "" && (name.Contains("PPG_BP") || name.Contains("Biquad") || name.Contains("Moving")) && ++index == filterIndex)
                {
                    filterName = name;
                }
            }
            FILTER_PASSTYPE e_type = FILTER_PASSTYPE.NONE;
            IFilter[] filters = slotFilters;
            CreateFilter_MultipleSource(slotFilters.Length, filterName, tapCount, m_setting.GetPSMSampleRate(PSMName), ref filters, ref e_type);
            e_filterType = e_type;
        }

        protected double Filtered(int slot, double value)
        {
            IFilter filter = slotFilters[slot % slotFilters.Length];
            return (e_filterType != FILTER_PASSTYPE.NONE && filter != null) ? filter.ProcessSample(value) : value;
        }

        protected DataPlotModel NextPoint(ADPD4x00DataModel record, double value)
        {
            double count;
            sampleCount.TryGetValue(record.Slot_UID, out count);
            sampleCount[record.Slot_UID] = count + 1;
            return new DataPlotModel { timestamp = isTimeAxisEnabled ? record.TimeStamp / 1000.0 : count, Value = value };
        }

        protected void AddPoint(ChartValues<DataPlotModel> values, DataPlotModel point)
        {
            values.Add(point);
            while (values.Count > RollingBufferSize)
            {
                values.RemoveAt(0);
            }
        }

        /// <summary>Each slot's channel 1 signal in a series of its own ("Slot N").</summary>
        public override void UpdateGraphView(List<ADPD4x00DataModel> lstdata)
        {
            if (e_appState == ViewCommand.Pause)
            {
                return;
            }
            foreach (ADPD4x00DataModel record in lstdata)
            {
                ChartValues<DataPlotModel> values;
                if (!slotValues.TryGetValue(record.Slot_UID, out values))
                {
                    values = new ChartValues<DataPlotModel>();
                    slotValues[record.Slot_UID] = values;
                    LineSeriesControl(true, "Slot " + (record.Slot_UID + 1), values, SeriesCollection, slotBrushes[slotValues.Count % slotBrushes.Length]);
                }
                DataPlotModel point = NextPoint(record, Filtered(record.Slot_UID, record.CH1_data.Signal));
                AddPoint(values, point);
                FileWrite(record.Slot_UID + "," + record.TimeStamp + "," + point.Value);
            }
        }

        public override void UpdateAlgoResult(object algoResult)
        {
        }

        public override void GetAlgoStatus(PSMInfo lstval)
        {
        }

        public override void ResetParams()
        {
            sampleCount.Clear();
            foreach (ChartValues<DataPlotModel> values in slotValues.Values)
            {
                values.Clear();
            }
        }

        /// <summary>Pause holds the plot (records are dropped); a second pause goes on.</summary>
        public override void OnPause()
        {
            e_appState = (e_appState == ViewCommand.Pause) ? ViewCommand.Start : ViewCommand.Pause;
        }
    }

    /// <summary>The PPG PSM: its slots' signals, and the heart rate of the PPG algorithm records shown by the view.</summary>
    public class PPG_ViewModel : SlotPlotViewModel
    {
        protected override string PSMName { get { return "PPG"; } }

        public PPG_ViewModel()
        {
            m_setting.OnPPGFilterChanged = changed => OnFilterChanged(m_setting.PPG_FilterType, m_setting.PPG_TapCount);
        }

        public override void UpdateAlgoResult(object algoResult)
        {
            global::DataHandler.Util.PPG_DebugStream record = algoResult as global::DataHandler.Util.PPG_DebugStream;
            if (record != null)
            {
                m_setting.Update_PPG_Progress?.Invoke(false);
                m_setting.Update_PPG_HR?.Invoke(record.HR.ToString("0"));
            }
        }

        /// <summary>While the PSM's library runs, the view waits for a heart rate.</summary>
        public override void GetAlgoStatus(PSMInfo lstval)
        {
            m_setting.Update_PPG_Progress?.Invoke(lstval.isLibActive);
        }
    }

    /// <summary>The SpO2 PSM: its slots' signals (one series each).</summary>
    public class SPO2_ViewModel : SlotPlotViewModel
    {
        protected override string PSMName { get { return "SPO2"; } }

        public SPO2_ViewModel()
        {
            m_setting.OnSPO2FilterChanged = changed => OnFilterChanged(m_setting.SPO2_FilterType, m_setting.SPO2_TapCount);
        }
    }

    /// <summary>The ECG PSM: the view binds ChartValuesECG (channel 1 of its slot) and ChartValuesLead (channel 2, where the slot has it).</summary>
    public class ECG_ViewModel : SlotPlotViewModel
    {
        protected override string PSMName { get { return "ECG"; } }

        public ChartValues<DataPlotModel> ChartValuesECG { get; } = new ChartValues<DataPlotModel>();
        public ChartValues<DataPlotModel> ChartValuesLead { get; } = new ChartValues<DataPlotModel>();

        public ECG_ViewModel()
        {
            m_setting.OnECGFilterChanged = changed => OnFilterChanged(m_setting.ECG_FilterType, m_setting.ECG_TapCount);
        }

        public override void UpdateGraphView(List<ADPD4x00DataModel> lstdata)
        {
            if (e_appState == ViewCommand.Pause)
            {
                return;
            }
            foreach (ADPD4x00DataModel record in lstdata)
            {
                DataPlotModel point = NextPoint(record, Filtered(record.Slot_UID, record.CH1_data.Signal));
                AddPoint(ChartValuesECG, point);
                if (record.isCh2Enabled)
                {
                    AddPoint(ChartValuesLead, new DataPlotModel { timestamp = point.timestamp, Value = record.CH2_data.Signal });
                }
                FileWrite(record.TimeStamp + "," + point.Value);
            }
        }

        public override void ResetParams()
        {
            base.ResetParams();
            ChartValuesECG.Clear();
            ChartValuesLead.Clear();
        }
    }
}
