/*
 * A WPF settings panel for filter and automatic gain control (AGC) options: its dependency
 * properties are the outside interface, and their change callbacks push each new value into the
 * named controls from the XAML. User edits travel the other way, as control events write back into
 * the same properties (filter combo box to FilterType and FilterName, tap box to TapCount, AGC
 * check boxes to IsAGC_ON and IsDynamicAGC_ON). The panel reads the filter catalogue from
 * FilterPropertyClass.Instance and view state from SettingModel.Instance. It also gives
 * SettingModel a callback for the recalibration button's enabled state, and forwards that button's
 * clicks to it. InitializeComponent must run before any property is set, because the callbacks
 * touch controls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RegisterClass;
using HighLevelApplication;
using Analog.Generic;
using Analog.DCBAccess;
using MultiviewMAX86178.Filter;
using MultiviewMAX86178.PowerMgmt;
using MultiviewMAX86178.Model;

namespace MultiviewMAX86178.Settings
{
    public partial class GeneralSettings : UserControl
    {
        /// <summary>
        /// Stored by SetDatahandlerInstance; nothing else in this class reads it.
        /// </summary>
        private UsecaseDataHandler dataHandlerInst;
        /// <summary>
        /// Shared filter catalogue; AddFilterItems reads its FilterPropertyList to fill the filter
        /// combo box.
        /// </summary>
        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        /// <summary>
        /// Shared settings instance that supplies the current view state and active settings
        /// window, and receives the recalibration callback and button clicks.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;

        public void SetDatahandlerInstance(UsecaseDataHandler _DataHandlerInstance)
        {
            dataHandlerInst = _DataHandlerInstance;
        }

        public GeneralSettings()
        {
            // Must come first: the property callbacks triggered by the assignments below write to
            // controls that only exist after this call.
            InitializeComponent();
            SampleRate = 50;
            AddFilterItems();
            // AddFilterItems has already filled the combo box. Zero equals the automatic default
            // of a uint dependency property, so no change callback runs here.
            FilterType = 0;
            TapCount = 8;
            MinSampleRate = 1;
            MaxSampleRate = 500;
            // False is already the default for a bool property, so OnAGC_DisableStatusChanged does
            // not run and the AGC controls keep their XAML enabled state.
            AGC_ControlDisable = false;
            // Set directly because IsFilterVisible = false on the next line equals the default, so
            // its callback would not collapse the group box.
            gb_Filter.Visibility = Visibility.Collapsed;
            IsFilterVisible = false;
            // These two values differ from the false default, so their callbacks show gb_AGC and
            // enable AGC_Ctrl, which also recomputes the recalibration button.
            IsAGCVisible = true;
            IsAGCControlEnabled = true;
            IsDynamicAGCControlEnabled = true;
            // Equals the default, so the dynamic AGC controls keep the visibility given in XAML.
            DynamicAGC_ControlDisable = false;
            // Plain assignment, so SettingModel now holds only this instance's method and replaces
            // any handler stored by an earlier GeneralSettings.
            m_setting.UpdateRecalibrationEnabled = updateRecalEnabledStatus;
        }

        #region Dependency Variable For AGC
        /// <summary>
        /// Index of the selected entry in cmb_Filter, where 0 is always "NONE". Later indices
        /// follow the filtered catalogue order, not positions in FilterPropertyList. Setting it
        /// selects that index in the combo box.
        /// </summary>
        public uint FilterType
        {
            get { return (uint)GetValue(FilterTypeProperty); }
            set
            {
                SetValue(FilterTypeProperty, value);
            }

        }

        /// <summary>
        /// No default value is given, so WPF starts the property at 0.
        /// </summary>
        public static readonly DependencyProperty FilterTypeProperty = DependencyProperty.Register("FilterType",
           typeof(uint),
           typeof(GeneralSettings),
           new PropertyMetadata(OnFilterType_ValueChanged));

        /// <summary>
        /// Filter tap count, or biquad order when a Biquad filter is chosen. It is kept in step
        /// with num_TapCount in both directions.
        /// </summary>
        public int TapCount
        {
            get { return (int)GetValue(TapCountProperty); }
            set
            {
                SetValue(TapCountProperty, value);
            }

        }

        public static readonly DependencyProperty TapCountProperty = DependencyProperty.Register("TapCount",
           typeof(int),
           typeof(GeneralSettings),
           new PropertyMetadata(OnTapCount_ValueChanged));

        /// <summary>
        /// Display name of the selected filter, written by cmb_Filter_SelectionChanged. The
        /// Biquad/NONE decisions there and in num_TapCount_ValueChanged test this text.
        /// </summary>
        public string FilterName
        {
            get { return (string)GetValue(FilterNameProperty); }
            set
            {
                SetValue(FilterNameProperty, value);
            }

        }

        public static readonly DependencyProperty FilterNameProperty = DependencyProperty.Register("FilterName",
           typeof(string),
           typeof(GeneralSettings),
           new PropertyMetadata(OnFilterName_ValueChanged));

        /// <summary>
        /// Mirrors AGC_Ctrl's check state. Changes also recompute whether the recalibration button
        /// is enabled.
        /// </summary>
        public bool IsAGC_ON
        {
            get { return (bool)GetValue(IsAGC_ONProperty); }
            set
            {
                SetValue(IsAGC_ONProperty, value);
            }

        }

        public static readonly DependencyProperty IsAGC_ONProperty = DependencyProperty.Register("IsAGC_ON",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnAGC_StateChanged));

        /// <summary>
        /// Changing this rebuilds the filter list through AddFilterItems, which also resets the
        /// selection to "NONE".
        /// </summary>
        public bool HidePPGFilterOption
        {
            get { return (bool)GetValue(HidePPGFilterOptionProperty); }
            set { SetValue(HidePPGFilterOptionProperty, value); }
        }
        private static void OnHidePPGFilterOption_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnHidePPGFilterOption_ValueChanged(e);
        }
        public void OnHidePPGFilterOption_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            AddFilterItems();
        }

        public static readonly DependencyProperty HidePPGFilterOptionProperty = DependencyProperty.Register("HidePPGFilterOption",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnHidePPGFilterOption_ValueChanged));


        private static void OnAGC_StateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnAGC_StatusChanged(e);
        }
        /// <summary>
        /// Setting AGC_Ctrl.IsChecked can raise its Checked handler, which writes the same value
        /// back to IsAGC_ON. An unchanged value raises no further callback, so the two do not loop.
        /// </summary>
        public void OnAGC_StatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                AGC_Ctrl.IsChecked = Convert.ToBoolean(e.NewValue);
                // Recalibration is enabled only when AGC_Ctrl is disabled, AGC_Ctrl is checked,
                // and the view state is not Chip_Replaced. For example, AGC locked on (disabled
                // and checked) outside Chip_Replaced enables the button; an enabled AGC_Ctrl
                // disables it.
                Btn_ReCalib.IsEnabled = (!AGC_Ctrl.IsEnabled && (AGC_Ctrl.IsChecked == true) && (m_setting.e_viewState != AppState.Chip_Replaced)) ? true : false;

            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }
        /// <summary>
        /// Handles check changes on AGC_Ctrl and copies the new state into IsAGC_ON. IsChecked is
        /// cast straight to bool.
        /// </summary>
        private void AGC_Ctrl_Checked(object sender, RoutedEventArgs e)
        {
            var val = (sender as System.Windows.Controls.Primitives.ToggleButton);
            IsAGC_ON = (bool)val.IsChecked;
        }

        public bool IsDynamicAGC_ON
        {
            get { return (bool)GetValue(IsDynamicAGC_ONProperty); }
            set
            {
                SetValue(IsDynamicAGC_ONProperty, value);
            }

        }

        public static readonly DependencyProperty IsDynamicAGC_ONProperty = DependencyProperty.Register("IsDynamicAGC_ON",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnDynamicAGC_StateChanged));

        private static void OnDynamicAGC_StateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnDynamicAGC_StatusChanged(e);
        }
        /// <summary>
        /// Same pattern as OnAGC_StatusChanged, but no other control depends on the dynamic AGC
        /// state.
        /// </summary>
        public void OnDynamicAGC_StatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Dynamic_AGC_Ctrl.IsChecked = Convert.ToBoolean(e.NewValue);
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }
        private void Dynamic_AGC_Ctrl_Checked(object sender, RoutedEventArgs e)
        {
            var val = (sender as System.Windows.Controls.Primitives.ToggleButton);
            IsDynamicAGC_ON = (bool)val.IsChecked;
        }

        /// <summary>
        /// Acts one way only. True disables the AGC title, both AGC check boxes and the
        /// recalibration button; later setting false does not re-enable them.
        /// </summary>
        public bool AGC_ControlDisable
        {
            get { return (bool)GetValue(AGC_ControlDisableProperty); }
            set
            {
                SetValue(AGC_ControlDisableProperty, value);
            }

        }

        public static readonly DependencyProperty AGC_ControlDisableProperty = DependencyProperty.Register("AGC_ControlDisable",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnAGC_DisableChanged));

        private static void OnAGC_DisableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnAGC_DisableStatusChanged(e);
        }
        public void OnAGC_DisableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the true case has a branch. Re-enabling AGC_Ctrl happens through
                // IsAGCControlEnabled, and Dynamic_AGC_Ctrl through IsDynamicAGCControlEnabled.
                if (Convert.ToBoolean(e.NewValue))
                {
                    tbAGCControl.IsEnabled = false;
                    AGC_Ctrl.IsEnabled = false;
                    Dynamic_AGC_Ctrl.IsEnabled = false;
                    Btn_ReCalib.IsEnabled = false;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }

        /// <summary>
        /// Unlike AGC_ControlDisable, this hides the dynamic AGC title and check box instead of
        /// disabling them, and false shows them again.
        /// </summary>
        public bool DynamicAGC_ControlDisable
        {
            get { return (bool)GetValue(DynamicAGC_ControlDisableProperty); }
            set
            {
                SetValue(DynamicAGC_ControlDisableProperty, value);
            }

        }

        public static readonly DependencyProperty DynamicAGC_ControlDisableProperty = DependencyProperty.Register("DynamicAGC_ControlDisable",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnDynamicAGC_DisableChanged));

        private static void OnDynamicAGC_DisableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnDynamicAGC_DisableStatusChanged(e);
        }
        public void OnDynamicAGC_DisableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (Convert.ToBoolean(e.NewValue))
                {
                    tbDynamicAGCTitle.Visibility = Visibility.Collapsed;
                    Dynamic_AGC_Ctrl.Visibility = Visibility.Collapsed;
                }
                else
                {
                    tbDynamicAGCTitle.Visibility = Visibility.Visible;
                    Dynamic_AGC_Ctrl.Visibility = Visibility.Visible;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }

        /// <summary>
        /// Set to 50 by the constructor. Its change callback has an empty body, so setting it
        /// updates no control from code.
        /// </summary>
        public double SampleRate
        {
            get { return (double)GetValue(SampleRateProperty); }
            set
            {
                this.SetValue(SampleRateProperty, value);
            }

        }

        public static readonly DependencyProperty SampleRateProperty = DependencyProperty.Register("SampleRate",
           typeof(double),
           typeof(GeneralSettings),
           new PropertyMetadata(OnSampleRate_ValueChanged));

        private static void OnSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralSettings)d).OnSampleRate_ValueChanged(e);
        }
        public void OnSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        //FilterType
        private static void OnFilterType_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralSettings)d).OnFilterType_ValueChanged(e);
        }

        private static void OnFilterName_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralSettings)d).OnFilter_ValueChanged(e);
        }

        private static void OnTapCount_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralSettings)d).OnTapCount_ValueChanged(e);
        }

        public void OnTapCount_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Writing the box raises num_TapCount_ValueChanged, which stores the same number
                // back into TapCount; the unchanged value stops the round trip.
                num_TapCount.Value = Convert.ToInt32(e.NewValue);
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }
        /// <summary>
        /// Maps onto gb_Filter's visibility: true shows it, false collapses it rather than just
        /// hiding it, so it takes no layout space.
        /// </summary>
        public bool IsFilterVisible
        {
            get { return (bool)GetValue(IsFilter_VisibilityProperty); }
            set
            {
                this.SetValue(IsFilter_VisibilityProperty, value);
            }
        }

        public static readonly DependencyProperty IsFilter_VisibilityProperty = DependencyProperty.Register("IsFilterVisible",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnFilter_VisibilityChanged));

        /// <summary>
        /// Maps onto gb_AGC's visibility in the same show/collapse way.
        /// </summary>
        public bool IsAGCVisible
        {
            get { return (bool)GetValue(IsAGC_VisibilityProperty); }
            set
            {
                this.SetValue(IsAGC_VisibilityProperty, value);
            }
        }

        public static readonly DependencyProperty IsAGC_VisibilityProperty = DependencyProperty.Register("IsAGCVisible",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnAGC_VisibilityChanged));

        /// <summary>
        /// Enables or disables AGC_Ctrl. Because the recalibration rule depends on AGC_Ctrl being
        /// disabled, each change also recomputes Btn_ReCalib.
        /// </summary>
        public bool IsAGCControlEnabled
        {
            get { return (bool)GetValue(IsAGC_EnableProperty); }
            set
            {
                this.SetValue(IsAGC_EnableProperty, value);
            }
        }

        public static readonly DependencyProperty IsAGC_EnableProperty = DependencyProperty.Register("IsAGCControlEnabled",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnAGC_EnableChanged));

        public bool IsDynamicAGCControlEnabled
        {
            get { return (bool)GetValue(IsDynamicAGC_EnableProperty); }
            set
            {
                this.SetValue(IsDynamicAGC_EnableProperty, value);
            }
        }

        public static readonly DependencyProperty IsDynamicAGC_EnableProperty = DependencyProperty.Register("IsDynamicAGCControlEnabled",
           typeof(bool),
           typeof(GeneralSettings),
           new PropertyMetadata(OnDynamicAGC_EnableChanged));

        private static void OnFilter_VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnFilter_VisibilityStatusChanged(e);
        }

        public void OnFilter_VisibilityStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (Convert.ToBoolean(e.NewValue))
                {
                    gb_Filter.Visibility = Visibility.Visible;
                }
                else
                {
                    gb_Filter.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }

        private static void OnAGC_VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnAGC_VisibilityStatusChanged(e);
        }

        public void OnAGC_VisibilityStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (Convert.ToBoolean(e.NewValue))
                {
                    gb_AGC.Visibility = Visibility.Visible;
                }
                else
                {
                    gb_AGC.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }

        private static void OnAGC_EnableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnAGC_EnableStatusChanged(e);
        }

        public void OnAGC_EnableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (Convert.ToBoolean(e.NewValue))
                {
                    AGC_Ctrl.IsEnabled = true;
                }
                else
                {
                    AGC_Ctrl.IsEnabled = false;
                }

                // Same recalibration rule as in OnAGC_StatusChanged, recomputed because
                // AGC_Ctrl.IsEnabled may just have changed.
                Btn_ReCalib.IsEnabled = (!AGC_Ctrl.IsEnabled && (AGC_Ctrl.IsChecked == true) && (m_setting.e_viewState != AppState.Chip_Replaced)) ? true : false;
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + error);
            }
        }

        /// <summary>
        /// Called through SettingModel.UpdateRecalibrationEnabled. The caller passes the view-state
        /// condition as a flag instead of this method reading e_viewState.
        /// </summary>
        public void updateRecalEnabledStatus(bool viewState)
        {
            try
            {
                // Same rule as the other recalibration checks, except that viewState must be true;
                // for example, a disabled, checked AGC_Ctrl with viewState false leaves the button
                // disabled.
                Btn_ReCalib.IsEnabled = (!AGC_Ctrl.IsEnabled && (AGC_Ctrl.IsChecked == true) && (viewState == true)) ? true : false;
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in updateRecalEnabledStatus API = " + error);
            }
        }

        private static void OnDynamicAGC_EnableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GeneralSettings).OnDynamicAGC_EnableStatusChanged(e);
        }

        /// <summary>
        /// Only toggles Dynamic_AGC_Ctrl; the recalibration button does not depend on it.
        /// </summary>
        public void OnDynamicAGC_EnableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (Convert.ToBoolean(e.NewValue))
                {
                    Dynamic_AGC_Ctrl.IsEnabled = true;
                }
                else
                {
                    Dynamic_AGC_Ctrl.IsEnabled = false;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnDynamicAGC_EnableStatusChanged API = " + error);
            }
        }

        //FilterType
        public void OnFilterType_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Changing SelectedIndex raises cmb_Filter_SelectionChanged, which writes the same
                // index back to FilterType and refreshes FilterName and the tap limits.
                cmb_Filter.SelectedIndex = Convert.ToInt32(e.NewValue);
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + error);
            }
        }

        public void OnFilter_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var val = cmb_Filter.Items.Count;
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + error);
            }
        }
        #endregion

        #region Hardware Setting Key Highlight

        #region PSM Sampel Rate

        private void PSM_SampleRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        #region System Sample Rate

        private void num_SysSample_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }
        #endregion

        #endregion

        #endregion

        #region Filter Property Settting
        /// <summary>
        /// Add the Filters options to Filter selection combo box based on availble filter types
        /// </summary>
        private void AddFilterItems()
        {
            try
            {
                // Clearing can raise SelectionChanged while the list is empty;
                // cmb_Filter_SelectionChanged ignores lists with one item or fewer, so nothing is
                // written then.
                cmb_Filter.Items.Clear();
                // "NONE" is always index 0, so FilterType 0 means no filter.
                cmb_Filter.Items.Add("NONE");
                if (HidePPGFilterOption == true)
                {
                    foreach (var filter in filter_property_inst.FilterPropertyList)
                    {
                        // A filter is listed when any of its SupportedView strings contains the
                        // name of the active settings window enum value. Both branches apply this
                        // same test.
                        if (filter.FilterProperty.SupportedView.Any(s => s.Contains(m_setting.e_ActiveSettingsWindow.ToString())))
                        {
                            string temp = filter.FilterProperty.FilterName;
                            // Filters with an empty name are skipped, so combo indices can differ
                            // from catalogue positions.
                            if (temp != "") cmb_Filter.Items.Add(temp);
                        }

                    }
                }
                else
                {
                    foreach (var filter in filter_property_inst.FilterPropertyList)
                    {
                        if (filter.FilterProperty.SupportedView.Any(s => s.Contains(m_setting.e_ActiveSettingsWindow.ToString())))
                        {
                            string temp = filter.FilterProperty.FilterName;
                            if (temp != "") cmb_Filter.Items.Add(temp);
                        }

                    }
                }
                // Every rebuild returns the selection to "NONE". With at least one filter listed,
                // this raises SelectionChanged and resets FilterType to 0.
                cmb_Filter.SelectedIndex = 0;
            }
            catch (Exception error)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + error);
            }

        }

        /// <summary>
        /// Update the filter taps and order based on selected filter types
        /// </summary>
        private void cmb_Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // With only "NONE" present, nothing is written, so FilterType, FilterName and the
                // tap box keep their previous values.
                if (cmb_Filter.Items.Count > 1)
                {
                    FilterType = (uint)cmb_Filter.SelectedIndex;
                    string temp = cmb_Filter.SelectedValue.ToString();
                    FilterName = temp;
                    // Biquad entries use the box as a filter order capped at 2; for example,
                    // moving from a 16-tap filter to a Biquad clamps the value to 2.
                    if (FilterName.Contains("Biquad"))
                    {
                        num_TapCount.Maximum = 2;
                        if (num_TapCount.Value > 2)
                        {
                            num_TapCount.Value = 2;
                        }
                        tbFilterTap.Text = "Order";
                        num_TapCount.IsEnabled = true;
                    }
                    else
                    {
                        num_TapCount.Maximum = 255;
                        // Any value of 2 or less, such as a leftover Biquad order, is raised to 8
                        // when switching to a tap-based filter; 3 to 255 is kept.
                        if (num_TapCount.Value <= 2)
                        {
                            num_TapCount.Value = 8;
                        }
                        tbFilterTap.Text = "Tap Count";
                        // The box stays visible for "NONE" but is disabled, since no filter uses
                        // taps.
                        if (FilterName.Contains("NONE"))
                        {
                            num_TapCount.IsEnabled = false;
                        }
                        else
                        {
                            num_TapCount.IsEnabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void num_TapCount_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A null value means the box was cleared. The property is then restored to the
                // current filter's default: 2 for Biquad, 8 otherwise.
                if (e.NewValue != null)
                {
                    TapCount = Convert.ToInt32(e.NewValue);
                }
                else
                {
                    // Both TapCount and the box are reset so the displayed number matches the
                    // stored one.
                    if (FilterName.Contains("Biquad"))
                    {
                        TapCount = 2;
                        num_TapCount.Value = 2;
                    }
                    else
                    {
                        TapCount = 8;
                        num_TapCount.Value = 8;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        #region SampleRate
        /// <summary>
        /// Lower sample-rate bound, set to 1 by the constructor; its change callback has an empty
        /// body.
        /// </summary>
        public double MinSampleRate
        {
            get { return (double)GetValue(MinSampleRateProperty); }
            set { SetValue(MinSampleRateProperty, value); }
        }

        public static readonly DependencyProperty MinSampleRateProperty = DependencyProperty.Register("MinSampleRate",
           typeof(double),
           typeof(GeneralSettings),
           new PropertyMetadata(OnMinSampleRate_ValueChanged));

        private static void OnMinSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralSettings)d).OnMinSampleRate_ValueChanged(e);
        }
        public void OnMinSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Upper sample-rate bound, set to 500 by the constructor; its change callback has an empty
        /// body.
        /// </summary>
        public double MaxSampleRate
        {
            get { return (double)GetValue(MaxSampleRateProperty); }
            set { SetValue(MaxSampleRateProperty, value); }
        }

        public static readonly DependencyProperty MaxSampleRateProperty = DependencyProperty.Register("MaxSampleRate",
           typeof(double),
           typeof(GeneralSettings),
           new PropertyMetadata(OnMaxSampleRate_ValueChanged));

        private static void OnMaxSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralSettings)d).OnMaxSampleRate_ValueChanged(e);
        }
        public void OnMaxSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        #region Sampling and Programmable Sampling

        #region System Sampling

        private void SystemSampleRate_Expanded(object sender, RoutedEventArgs e)
        {
        }
        private void SystemSampleRate_Collapsed(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        private void PSMSampleRate_Collapsed(object sender, RoutedEventArgs e)
        {
        }
        private void PSMSampleRate_Expanded(object sender, RoutedEventArgs e)
        {
        }
        private void Btn_ReCalib_Click(object sender, RoutedEventArgs e)
        {
            // Recalibration work is done by SettingModel. This button can only be clicked while
            // the recalibration rule above has enabled it.
            m_setting.OnRecalibration();
        }
        #endregion
    }


}
