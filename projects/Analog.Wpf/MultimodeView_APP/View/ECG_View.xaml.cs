using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Threading;
using LiveCharts;
using LiveCharts.Wpf;
using MultimodeView_APP.Model;
using MultimodeView_APP.Settings;
using Analog.Generic;

namespace MultimodeView_APP.View
{
    /// <summary>
    /// Interaction logic for ECG_View.xaml
    /// </summary>
    public partial class ECG_View : UserControlBase
    {
        /// <summary>
        /// Created anew on each opening of the settings popup, so handlers wired on this instance
        /// belong only to that one dialog.
        /// </summary>
        ECG_Configuration ecgConfig;

        // Initialize space for plotting lead and ecg value
        private Axis Lead_X { get; set; }
        /// <summary>
        /// Lead axes are rebuilt each time the Lead box is checked and must be the same instances
        /// later removed from the chart, since removal goes by reference.
        /// </summary>
        private Axis Lead_Y { get; set; }

        private Axis ECG_X { get; set; }
        private Axis ECG_Y { get; set; }

        // Initialize space for lead and ecg value
        public SeriesCollection chartSeriesCollection { get; set; }
        /// <summary>
        /// Both series are created once and reused; checking a box adds the same instance back to
        /// the collection instead of making a new one.
        /// </summary>
        public LineSeries lineseries_lead { get; set; }
        public LineSeries lineseries_ecg { get; set; }


        // Initialize MVVM View Model - Multimode View
        private SettingModel m_setting = SettingModel.Instance;


        // To count number of scalesXat for ECG graph plotting
        static int scaleIndex = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="ECG_View"/> class.
        /// </summary>
        public ECG_View()
        {

            // Must run before the series and chart setup below, because GraphECG and the check
            // boxes only exist after InitializeComponent.
            this.InitializeComponent();

            ViewName = AppName.ECG;

            // Initialize space for lead and ecg value
            chartSeriesCollection = new SeriesCollection();

            // Styling for ecg Series
            lineseries_ecg = new LiveCharts.Wpf.LineSeries
            {
                Name = "lineseries_ecg",
                LineSmoothness = 1, //0: straight lines, 1: really smooth lines
                StrokeThickness = 2,
                PointGeometry = null,
                Stroke = System.Windows.Media.Brushes.SeaGreen,
                Fill = System.Windows.Media.Brushes.Transparent,
            };
            // Binding the lineseries_ecg with ECG data value
            lineseries_ecg.SetBinding(LiveCharts.Wpf.LineSeries.ValuesProperty, new System.Windows.Data.Binding("ChartValuesECG"));

            // Styling for lead Series
            lineseries_lead = new LiveCharts.Wpf.LineSeries
            {
                Name = "lineseries_Lead",
                LineSmoothness = 1, //0: straight lines, 1: really smooth lines
                StrokeThickness = 2,
                PointGeometry = null,
                Stroke = System.Windows.Media.Brushes.LightSalmon,
                Fill = System.Windows.Media.Brushes.Transparent
            };
            // Binding the lineseries_lead with lead data value
            lineseries_lead.SetBinding(LiveCharts.Wpf.LineSeries.ValuesProperty, new System.Windows.Data.Binding("ChartValuesLead"));

            // The chart starts empty; series appear only when a check box adds them, so nothing is
            // plotted until Lead or ECG is checked.
            GraphECG.Series = chartSeriesCollection;

            //initialize count to 0
            scaleIndex = 0;

        }


        /// <summary>
        /// Raised before the pop-out button flips its state, so a handler still sees the old Tag
        /// value ("Out" while popping out).
        /// </summary>
        public override event EventHandler OnNavigationClicked;

        #region Navigation Tab
        /// <summary>
        /// Notifies the host first, then toggles the button's look, keeping the icon in step with
        /// where the view now lives.
        /// </summary>
        private void Btn_OnNavigationClick(object sender, RoutedEventArgs e)
        {
            OnNavigationClicked?.Invoke(this, e);
            UpdateNavigationStatus();
        }

        /// <summary>
        /// Tag holds the action the button will do next: "Out" means the view is docked and a click
        /// pops it out. The text comparison is exact, so any other Tag value falls to the else
        /// branch and resets to "Out".
        /// </summary>
        public override void UpdateNavigationStatus()
        {

            if (btn_ECG_PopOut.Tag.ToString() == "Out")
            {
                btn_ECG_PopOut.Tag = "In";
                btn_ECG_PopOut.ToolTip = "Pop In";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.ArrowEnter;
            }
            else
            {
                btn_ECG_PopOut.Tag = "Out";
                btn_ECG_PopOut.ToolTip = "Pop Out";
                PopOut.Kind = MaterialDesignThemes.Wpf.PackIconKind.OpenInApp;
            }
        }
        #endregion

        #region ECG View subview settings

        /// <summary>
        /// ECG Settings Tab button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Settings_Click(object sender, RoutedEventArgs e)
        {
            // Initialize ecg configuration window under subview settings tab
            ecgConfig = new ECG_Configuration();

            // Disable popup message when performing configuration
            m_setting.SNACKBAR_VISIBLE = false;

            // wire VM with ecg settings tab
            this.ecgConfig.DataContext = m_setting;

            // Every opening makes a new dialog with its own handlers, so handlers never pile up on
            // one instance.
            ecgConfig.OnApplyClicked += new EventHandler(EcgConfig_OnApplyClicked);//apply setttings
            ecgConfig.OnCancelClicked += new EventHandler(EcgConfig_OnCancelClicked);  //reset settings

            ecgConfig.cb_SelectionChanged_event += new EventHandler(EcgConfig_cb_SelectionChanged_event);
            ecgConfig.getECG_AGCStatus_event += new EventHandler(EcgConfig_getAGCStatus_event);
            ecgConfig.getInputMuxConfig_event += new EventHandler(EcgConfig_getInputMuxConfig_event);
            ecgConfig.getMuxSelection_event += new EventHandler(EcgConfig_getMuxSelection_event);
            ecgConfig.getCh2Enabled_event += new EventHandler(EcgConfig_getCh2Enabled_event);
            ecgConfig.getLed12Config_event += new EventHandler(EcgConfig_getLed12Config_event);
            ecgConfig.getLed34Config_event += new EventHandler(EcgConfig_getLed34Config_event);
            ecgConfig.getTiaCh1GainConfig_event += new EventHandler(EcgConfig_getTiaCh1GainConfig_event);
            ecgConfig.getTiaCh2GainConfig_event += new EventHandler(EcgConfig_getTiaCh2GainConfig_event);

            // Modal; blocks here until the dialog closes, and all handlers above run from inside
            // this call.
            ecgConfig.ShowDialog();
        }

        // cancel button
        private void EcgConfig_OnCancelClicked(object sender, EventArgs e)
        {
            // Cancel rolls the shared model back; since m_setting is a single instance, this also
            // affects values the PPG view shows.
            m_setting.ResetSettings();
        }

        // apply button
        private void EcgConfig_OnApplyClicked(object sender, EventArgs e)
        {
            // Nothing reaches the device unless the whole ECG input set passes validation; a
            // failed check applies no part of it.
            bool retval = m_setting.ValidateSettingsInput("ECG");
           
            if (retval)
            {
                // Applied in a fixed order, mux values first, then LEDs, then gains; each call is
                // passed "ECG" so only this mode's settings are written.
                m_setting.ApplyMuxValue("ECG");
                m_setting.ApplyMuxSelection("ECG");
                m_setting.ApplyLed12SettingsValue("ECG");
                m_setting.ApplyLed34SettingsValue("ECG");
                m_setting.ApplyTiaGainCH1Value("ECG");
                m_setting.ApplyTiaGainCH2Value("ECG");
                // The success message is shown only when something actually changed, so pressing
                // Apply with no edits stays silent.
                if (m_setting.isSettingModified)
                {
                    m_setting.DisplayMessage("Settings applied", null, (int)GenericEventID.SettingApplied);
                }
            }
        }

        private void EcgConfig_getAGCStatus_event(object sender, EventArgs e)
        {
            m_setting.Get_AGC("ECG");
        }
        private void EcgConfig_getInputMuxConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_InputMuxSelection("ECG");
        }
        private void EcgConfig_getMuxSelection_event(object sender, EventArgs e)
        {
            m_setting.Update_MuxSelection("ECG");
        }
        private void EcgConfig_getCh2Enabled_event(object sender, EventArgs e)
        {
            m_setting.Update_Ch2Enable("ECG");
        }

        private void EcgConfig_getLed12Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led12SettingsValue("ECG");
        }
        private void EcgConfig_getLed34Config_event(object sender, EventArgs e)
        {
            m_setting.Update_Led34SettingsValue("ECG");
        }

        private void EcgConfig_getTiaCh1GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh1GainValue("ECG");
        }
        private void EcgConfig_getTiaCh2GainConfig_event(object sender, EventArgs e)
        {
            m_setting.Update_TiaCh2GainValue("ECG");
        }


        /// <summary>
        /// Combine comboBox and update the model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EcgConfig_cb_SelectionChanged_event(object sender, EventArgs e)
        {
            // Assumes the sender is a ComboBox with a selected item; a null sender or empty
            // selection would throw here.
            ComboBox comboBox = sender as ComboBox;

            m_setting.Update_SlotSelect(comboBox.SelectedIndex, comboBox.SelectedItem.ToString());

            // Changing the slot changes which stored settings apply, so every field shown in the
            // dialog is reloaded for the new slot.
            m_setting.Update_InputMuxSelection("ECG");
            m_setting.Update_MuxSelection("ECG");
            m_setting.Update_Ch2Enable("ECG");
            m_setting.Update_Led12SettingsValue("ECG");
            m_setting.Update_Led34SettingsValue("ECG");
            m_setting.Update_TiaCh1GainValue("ECG");
            m_setting.Update_TiaCh2GainValue("ECG");

        }

        private void popUpSettingsECG_Closed(object sender, RoutedEventArgs e)
        {
            // Keeps the popup open on later interactions once it has been closed.
            popUpSettingsECG.StaysOpen = true;

        }
        private void popUpSettingsECG_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        private void popUpSettingsECG_MouseDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        #endregion

        #region Checkbox settings
        /// <summary>
        /// This method sets the graph plot status on checkbox checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cb_Lead_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // scaleIndex counts the axis pairs now on the chart, so each new series uses the pair
            // just added (index = count - 1). Example: with ECG shown (1), checking Lead makes 2,
            // so Lead uses axis 1.
            CheckBox checkBox = sender as CheckBox;

            // Add or remove axis for lead to add/remove lead data plotting
            if (checkBox.IsChecked == true)
            {
                // initialize lead x and y axis
                Lead_Y = new Axis
                {
                    Title = "Amplitude (Lead)",//Amplitude
                    LabelFormatter = val => val.ToString("G7", CultureInfo.InvariantCulture)
                };

                Lead_X = new Axis
                {
                    Title = "Lead in Seconds",//seconds
                    LabelFormatter = val => val.ToString("G7", CultureInfo.InvariantCulture)
                };

                // add a new axis for multigraph overlay plotting
                GraphECG.AxisX.Add(Lead_X);
                // X and Y axes are always added and removed together so their indexes stay
                // matched, letting ScalesXAt and ScalesYAt share one index.
                GraphECG.AxisY.Add(Lead_Y);

                //always add by 1 when new series start get added to collection
                if (scaleIndex >= 0)
                    scaleIndex += 1;

                // Assign lead YscaleAt  and XscaleAt to new y axis
                // scaleXat & scaleYat  to specify series axis
                lineseries_lead.ScalesXAt = scaleIndex - 1;
                // Must be set before the series is added, so it is drawn against its own axes and
                // not the default ones at index 0.
                lineseries_lead.ScalesYAt = scaleIndex - 1;

                //add lead data series  to graph
                chartSeriesCollection.Add(lineseries_lead);
            }

            // user uncheck the checkbox for lead graph, graph plotting should be removed.
            else
            {
                // keep the ecg graph plotted when the lead graph is removed
                if (cb_ecg.IsChecked == false)
                {
                    // Unchecking one trace with the other off turns the other back on, so the
                    // chart is never left with no series. Setting IsChecked fires
                    // Cb_ecg_CheckedChanged right away, which adds ECG axes before the lead axes
                    // are removed.
                    cb_ecg.IsChecked = true;
                    Thread.Sleep(100);
                }

                // Assign Default YscaleAt  and XscaleAt to the first axis
                lineseries_lead.ScalesXAt = 0;
                // Both series point to axis 0 before any axis is removed, so no series is left
                // referring to an index past the end of the shrinking axis lists.
                lineseries_lead.ScalesYAt = 0;
                lineseries_ecg.ScalesXAt = 0;
                lineseries_ecg.ScalesYAt = 0;

                // Remove graph for Y-Axis on uncheck                
                chartSeriesCollection.Remove(lineseries_lead);

                // Remove x axis, y Axis  from current axisX from graph
                GraphECG.AxisX.Remove(Lead_X);
                // Removes the axis instances made when Lead was last checked; later axes shift
                // down, which is why both series were moved to index 0 above.
                GraphECG.AxisY.Remove(Lead_Y);

                // Kept at zero or above so the next check never computes a negative axis index.
                if (scaleIndex > 0)
                    scaleIndex -= 1;
            }

        }


        /// <summary>
        /// This method sets the graph plot status on checkbox checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cb_ecg_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Same axis bookkeeping as the Lead handler, shared through the static scaleIndex, so
            // both handlers must change it by the same amount.
            CheckBox checkBox = sender as CheckBox;

            // Add or remove axis for ECG to add/remove ECG data plotting
            if (checkBox.IsChecked == true)
            {
                // initialize ECG x and y axis
                ECG_X = new Axis
                {
                    Title = "ECG in Seconds",//"seconds
                    LabelFormatter = val => val.ToString("G7", CultureInfo.InvariantCulture)
                };

                ECG_Y = new Axis
                {
                    Title = "Amplitude (ECG)",//Amplitude (ECG)
                    LabelFormatter = val => val.ToString("G7", CultureInfo.InvariantCulture)
                };

                // add a new axis for multigraph overlay plotting
                GraphECG.AxisX.Add(ECG_X);
                // Added as a pair to keep the X and Y axis lists the same length.
                GraphECG.AxisY.Add(ECG_Y);

                //always add by 1 when new series start get added to collection
                if (scaleIndex >= 0)
                    scaleIndex += 1;

                // Assign ECG YscaleAt  and XscaleAt to new y axis
                // scaleXat & scaleYat  to specify series axis
                lineseries_ecg.ScalesXAt = scaleIndex - 1;
                // Uses the pair just added; example: with Lead alone (1), checking ECG makes 2, so
                // ECG uses axis 1.
                lineseries_ecg.ScalesYAt = scaleIndex - 1;

                //add ecg data series  to graph
                chartSeriesCollection.Add(lineseries_ecg);
            }

            // user uncheck the checkbox for ecg graph, graph plotting should be removed.
            else
            {
                // keep the lead graph plotted when the ecg graph is removed
                if (cb_Lead.IsChecked == false)
                {
                    // Turning Lead on here runs its handler at once, so Lead gets its axes before
                    // the ECG axes are removed.
                    cb_Lead.IsChecked = true;
                    Thread.Sleep(100);
                }

                // Assign Default YscaleAt  and XscaleAt to the first axis
                lineseries_lead.ScalesXAt = 0;
                lineseries_lead.ScalesYAt = 0;
                lineseries_ecg.ScalesXAt = 0;
                // Both series are reset to the first axis before removal so neither keeps an index
                // that no longer exists.
                lineseries_ecg.ScalesYAt = 0;

                // Remove graph for Y-Axis on uncheck                
                chartSeriesCollection.Remove(lineseries_ecg);

                // Remove x axis, y Axis  from current axisX from graph
                GraphECG.AxisX.Remove(ECG_X);
                GraphECG.AxisY.Remove(ECG_Y);

                // Never drops below zero, matching the guard in the Lead handler.
                if (scaleIndex > 0)
                    scaleIndex -= 1;
            }

        }
        #endregion
    }
}
