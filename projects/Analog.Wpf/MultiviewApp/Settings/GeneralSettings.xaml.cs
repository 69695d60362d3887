/*
 * Implements a WPF settings panel that covers sample rate limits, AGC and dynamic AGC switches, a
 * recalibration button, and a filter picker with a tap count or order. Each dependency property
 * has a static change callback. The callback casts the sender to GeneralSettings and forwards to
 * an instance method, which pushes the new value onto a named XAML control. Control event handlers
 * write user changes back into the same properties, so values travel in both directions. State is
 * shared through the SettingModel singleton, which supplies the view state, the active settings
 * window and the recalibration action, and through the FilterPropertyClass catalog, which supplies
 * the filter names. The constructor must call InitializeComponent before it assigns any property,
 * and it registers updateRecalEnabledStatus with the model so the model can re-evaluate the
 * recalibration button later.
 */
using Analog.Generic;
using Highlevel;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xceed;
using Xceed.Wpf.Toolkit;

namespace MultiviewApp.Settings
{
    /// <summary>
    /// Interaction logic for GeneralSettings.xaml
    /// </summary>
    public partial class GeneralSettings : UserControl
    {
        private UsecaseDataHandler dataHandlerInst;

        /// <summary>
        /// Shared filter catalog. AddFilterItems reads it to build the combo list, so list
        /// positions after "NONE" follow the catalog's order.
        /// </summary>
        private TemplateView.Filter.FilterPropertyClass filter_property_inst = TemplateView.Filter.FilterPropertyClass.Instance;
        /// <summary>
        /// Replaces the stored handler reference with the one passed in; a null argument is stored
        /// as is.
        /// </summary>
        public void SetDatahandlerInstance(UsecaseDataHandler _DataHandlerInstance)
        {
            dataHandlerInst = _DataHandlerInstance;
        }
        /// <summary>
        /// Singleton settings model. Its e_viewState and e_ActiveSettingsWindow values feed the
        /// recalibration rule and the filter list, and its OnRecalibration runs when the button is
        /// clicked.
        /// </summary>
        private MultiviewApp.Model.SettingModel m_setting = MultiviewApp.Model.SettingModel.Instance;
        public GeneralSettings()
        {
            // Must run first, because the property callbacks below write to named controls such as
            // num_TapCount and cmb_Filter, which do not exist before this call.
            InitializeComponent();
            SampleRate = 50; // default sample rate
            // Fills the combo before FilterType is assigned, so index 0 ("NONE") exists and is
            // already selected.
            AddFilterItems();
            // Equals the uint default of 0, so WPF raises no change callback here; the selection
            // of index 0 comes from AddFilterItems.
            FilterType = 0;
            // Differs from the int default of 0, so OnTapCount_ValueChanged runs and puts 8 into
            // num_TapCount.
            TapCount = 8;

            MinSampleRate = 1;
            MaxSampleRate = 500;
            // False equals the bool default, so no callback runs and the AGC controls keep their
            // XAML enabled state.
            AGC_ControlDisable = false;
            // Set directly because assigning IsFilterVisible = false on the next line matches the
            // default and would not run the visibility callback.
            gb_Filter.Visibility = Visibility.Hidden;
            IsFilterVisible = false;
            // True differs from the default, so the callbacks run: gb_AGC becomes visible and
            // AGC_Ctrl becomes enabled. With AGC_Ctrl enabled, the recalibration button is
            // computed as disabled.
            IsAGCVisible = true;
            IsAGCControlEnabled = true;
            IsDynamicAGCControlEnabled = true;
            // Matches the default, so the dynamic AGC title and toggle keep their XAML visibility.
            DynamicAGC_ControlDisable = false;

            // Lets the model re-evaluate the button later. The bool the model passes replaces the
            // e_viewState test used in the other places that compute the button.
            m_setting.UpdateRecalibrationEnabled = updateRecalEnabledStatus;
        }


        private int psmIncrement = 0;


        #region filter properties

        /// <summary>
        /// Index into cmb_Filter, where 0 is "NONE" and filters start at 1. Setting it selects that
        /// index, and a user selection writes it back.
        /// </summary>
        public uint FilterType
        {
            get { return (uint)GetValue(FilterTypeProperty); }
            set { SetValue(FilterTypeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for FilterType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FilterTypeProperty =
            DependencyProperty.Register("FilterType", typeof(uint), typeof(GeneralSettings), new PropertyMetadata(OnFilterType_ValueChanged));

        /// <summary>
        /// Mirrors num_TapCount in both directions. For Biquad filters it is used as an order of at
        /// most 2; for others it is a tap count of up to 255.
        /// </summary>
        public int TapCount
        {
            get { return (int)GetValue(TapCountProperty); }
            set { SetValue(TapCountProperty, value); }
        }

        // Using a DependencyProperty as the backing store for TapCount.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TapCountProperty =
            DependencyProperty.Register("TapCount", typeof(int), typeof(GeneralSettings), new PropertyMetadata(OnTapCount_ValueChanged));

        /// <summary>
        /// Text of the selected combo item, written by cmb_Filter_SelectionChanged. The tap count
        /// rules match against it by substring.
        /// </summary>
        public String FilterName
        {
            get { return (String)GetValue(FilterNameProperty); }
            set { SetValue(FilterNameProperty, value); }
        }

        // Using a DependencyProperty as the backing store for FilterName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FilterNameProperty =
            DependencyProperty.Register("FilterName", typeof(string), typeof(GeneralSettings), new PropertyMetadata(OnFilterName_ValueChanged));



        /// <summary>
        /// Mirrors the AGC_Ctrl check state. Each change also recomputes whether the recalibration
        /// button is enabled.
        /// </summary>
        public bool IsAGC_ON
        {
            get { return (bool)GetValue(IsAGC_ONProperty); }
            set { SetValue(IsAGC_ONProperty, value); }
        }

        /// <summary>
        /// Any change to this value rebuilds the filter list through AddFilterItems, which resets
        /// the selection to index 0.
        /// </summary>
        public bool HidePPGFilterOption
        {
            get { return (bool)GetValue(HidePPGFilterOptionProperty); }
            set { SetValue(HidePPGFilterOptionProperty, value); }
        }




        // Using a DependencyProperty as the backing store for HidePPGFilterOption.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HidePPGFilterOptionProperty =
            DependencyProperty.Register("HidePPGFilterOption", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnHidePPGFilterOption_ValueChanged));


        /// <summary>
        /// Static callbacks receive the DependencyObject that changed. Because the properties are
        /// registered with GeneralSettings as owner, the cast yields this control, and the work is
        /// forwarded to the matching instance method.
        /// </summary>
        private static void OnHidePPGFilterOption_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnHidePPGFilterOption_ValueChanged(e);
        }
        public void OnHidePPGFilterOption_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            // Rebuilding sets SelectedIndex to 0. When the list has more than "NONE", this raises
            // cmb_Filter_SelectionChanged, which writes FilterType 0 and FilterName "NONE".
            AddFilterItems();
        }

        #endregion



        // Using a DependencyProperty as the backing store for IsAGC_ON.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsAGC_ONProperty =
            DependencyProperty.Register("IsAGC_ON", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnAGC_StateChanged));

        private static void OnAGC_StateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnAGC_StatusChanged(e);

        }

        /// <summary>
        /// Pushes the new AGC state onto the check box, then applies the recalibration rule.
        /// </summary>
        public void OnAGC_StatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                AGC_Ctrl.IsChecked = Convert.ToBoolean(e.NewValue);

               // The button is enabled only when AGC_Ctrl is locked, checked, and the view is not
               // in Recalibration. For example, locked plus checked outside recalibration gives
               // enabled; an unlocked toggle gives disabled whatever its state.
               Btn_ReCalib.IsEnabled = (!AGC_Ctrl.IsEnabled) && (AGC_Ctrl.IsChecked == true) && (m_setting.e_viewState != AppState.Recalibration);

            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }
     

        /// <summary>
        /// Requires a ToggleButton sender with a non-null IsChecked. Writing IsAGC_ON runs
        /// OnAGC_StatusChanged, which sets the same check state back, so the round trip stops
        /// because the value no longer changes.
        /// </summary>
        private void AGC_Ctrl_Checked(object sender, RoutedEventArgs e)
        {
            var tb = sender as System.Windows.Controls.Primitives.ToggleButton;

            IsAGC_ON = tb.IsChecked.Value;
        }


        /// <summary>
        /// Mirrors the Dynamic_AGC_Ctrl check state. Unlike IsAGC_ON, it does not affect the
        /// recalibration button.
        /// </summary>
        public bool IsDynamicAGC_ON
        {
            get { return (bool)GetValue(IsDynamicAGC_ONProperty); }
            set { SetValue(IsDynamicAGC_ONProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsDynamicAGC_ON.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsDynamicAGC_ONProperty =
            DependencyProperty.Register("IsDynamicAGC_ON", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnDynamicAGC_StateChanged));

        private static void OnDynamicAGC_StateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnDynamicAGC_StatusChanged(e);

        }

        public void OnDynamicAGC_StatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Dynamic_AGC_Ctrl.IsChecked = Convert.ToBoolean(e.NewValue);
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }


        /// <summary>
        /// Same round trip as AGC_Ctrl_Checked. The property callback sets the same check state
        /// back, so no further change follows.
        /// </summary>
        private void Dynamic_AGC_Ctrl_Checked(object sender, RoutedEventArgs e)
        {
            var tb = sender as System.Windows.Controls.Primitives.ToggleButton;

            IsDynamicAGC_ON = tb.IsChecked.Value;
        }




        #region  AGC Control disable
        public bool AGC_ControlDisable
        {
            get { return (bool)GetValue(AGC_ControlDisableProperty); }
            set { SetValue(AGC_ControlDisableProperty, value); }
        }

        // Using a DependencyProperty as the backing store for AGC_ControlDisable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AGC_ControlDisableProperty =
            DependencyProperty.Register("AGC_ControlDisable", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnAGC_DisableChanged));

        private static void OnAGC_DisableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnAGC_DisableStatusChanged(e);

        }

        /// <summary>
        /// Acts only on true. Setting the property back to false leaves the controls disabled. A
        /// later IsAGCControlEnabled change still rewrites AGC_Ctrl.IsEnabled and the button, so
        /// the order of these assignments matters.
        /// </summary>
        public void OnAGC_DisableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool val = Convert.ToBoolean(e.NewValue);
                if (val == true)
                {
                    // Disables the AGC title, both toggles and the recalibration button together,
                    // whatever the check states are.
                    tbAGCControl.IsEnabled = false;
                    AGC_Ctrl.IsEnabled = false;
                    Dynamic_AGC_Ctrl.IsEnabled = false;
                    Btn_ReCalib.IsEnabled = false;
                }
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }



        #endregion

        #region  Dynamic AGC Control disable
        public bool DynamicAGC_ControlDisable
        {
            get { return (bool)GetValue(DynamicAGC_ControlDisableProperty); }
            set { SetValue(DynamicAGC_ControlDisableProperty, value); }
        }


        // Using a DependencyProperty as the backing store for DynamicAGC_ControlDisable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DynamicAGC_ControlDisableProperty =
            DependencyProperty.Register("DynamicAGC_ControlDisable", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnDynamicAGC_DisableChanged));

        private static void OnDynamicAGC_DisableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnDynamicAGC_DisableStatusChanged(e);

        }

        /// <summary>
        /// True hides and false shows the dynamic AGC title and toggle. Hidden keeps their layout
        /// space, so the rest of the panel does not shift.
        /// </summary>
        public void OnDynamicAGC_DisableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool val = Convert.ToBoolean(e.NewValue);
                if (val == true)
                {
                    tbDynamicAGCTitle.Visibility = Visibility.Hidden;
                    Dynamic_AGC_Ctrl.Visibility = Visibility.Hidden;
                }
                else
                {
                    tbDynamicAGCTitle.Visibility = Visibility.Visible;
                    Dynamic_AGC_Ctrl.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }


        #endregion

        #region Sample Rate Configurations

        /// <summary>
        /// Holds the sample rate for bindings. The constructor sets it to 50, and this class
        /// applies no clamping against MinSampleRate or MaxSampleRate.
        /// </summary>
        public double SampleRate
        {
            get { return (double)GetValue(SampleRateProperty); }
            set { SetValue(SampleRateProperty, value); }
        }
        // Using a DependencyProperty as the backing store for SampleRate.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SampleRateProperty =
            DependencyProperty.Register("SampleRate", typeof(double), typeof(GeneralSettings), new PropertyMetadata(OnSampleRate_ValueChanged));

        private static void OnSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnSampleRate_ValueChanged(e);

        }
        public void OnSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion



        #region min max sample rates
        /// <summary>
        /// Lower bound exposed for bindings, set to 1 in the constructor.
        /// </summary>
        public double MinSampleRate
        {
            get { return (double)GetValue(MinSampleRateProperty); }
            set { SetValue(MinSampleRateProperty, value); }
        }

        // Using a DependencyProperty as the backing store for MinSampleRate.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MinSampleRateProperty =
            DependencyProperty.Register("MinSampleRate", typeof(double), typeof(GeneralSettings), new PropertyMetadata(OnMinSampleRate_ValueChanged));

        private static void OnMinSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnMinSampleRate_ValueChanged(e);

        }
        public void OnMinSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Upper bound exposed for bindings, set to 500 in the constructor.
        /// </summary>
        public double MaxSampleRate
        {
            get { return (double)GetValue(MaxSampleRateProperty); }
            set { SetValue(MaxSampleRateProperty, value); }
        }
        // Using a DependencyProperty as the backing store for MaxSampleRate.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MaxSampleRateProperty =
            DependencyProperty.Register("MaxSampleRate", typeof(double), typeof(GeneralSettings), new PropertyMetadata(OnMaxSampleRate_ValueChanged));

        private static void OnMaxSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnMaxSampleRate_ValueChanged(e);

        }
        public void OnMaxSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion

 
        #region FilterSelection
        // Using a DependencyProperty as the backing store for IsFilterVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsFilter_VisibilityProperty =
           DependencyProperty.Register("IsFilterVisible", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnFilter_VisibilityChanged));

        private static void OnFilter_VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnFilter_VisibilityStatusChanged(e);

        }

        /// <summary>
        /// Shows or hides the filter group box. Hidden rather than Collapsed keeps its space in the
        /// layout.
        /// </summary>
        public void OnFilter_VisibilityStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool val = Convert.ToBoolean(e.NewValue);
                if (val == true)
                {
                    gb_Filter.Visibility = Visibility.Visible;
                }
                else
                {
                    gb_Filter.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }

        /// <summary>
        /// Bindings must use "IsFilterVisible", the name given at registration, not the name of the
        /// static field.
        /// </summary>
        public bool IsFilterVisible
        {
            get { return (bool)GetValue(IsFilter_VisibilityProperty); }
            set { SetValue(IsFilter_VisibilityProperty, value); }
        }



        // Using a DependencyProperty as the backing store for IsAGCVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsAGC_VisibilityProperty =
           DependencyProperty.Register("IsAGCVisible", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnAGC_VisibilityChanged));

        private static void OnAGC_VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnAGC_VisibilityStatusChanged(e);

        }

        /// <summary>
        /// Shows or hides the AGC group box, keeping its layout space while it is hidden.
        /// </summary>
        public void OnAGC_VisibilityStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool val = Convert.ToBoolean(e.NewValue);
                if (val == true)
                {
                    gb_AGC.Visibility = Visibility.Visible;
                }
                else
                {
                    gb_AGC.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }
        /// <summary>
        /// Registered under the name "IsAGCVisible", which is the name bindings use.
        /// </summary>
        public bool IsAGCVisible
        {
            get { return (bool)GetValue(IsAGC_VisibilityProperty); }
            set { SetValue(IsAGC_VisibilityProperty, value); }
        }



        // Using a DependencyProperty as the backing store for IsAGC_Enable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsAGC_EnableProperty =
           DependencyProperty.Register("IsAGCControlEnabled", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnAGC_EnableChanged));

        private static void OnAGC_EnableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnAGC_EnableStatusChanged(e);

        }

        /// <summary>
        /// Makes AGC_Ctrl's enabled state follow the value, then recomputes the button. Setting
        /// this to false while AGC is checked and the view is not in Recalibration enables the
        /// button; setting it to true disables the button.
        /// </summary>
        public void OnAGC_EnableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool val = Convert.ToBoolean(e.NewValue);
                if (val == true)
                {
                    AGC_Ctrl.IsEnabled = true;
                }
                else
                {
                    AGC_Ctrl.IsEnabled = false;
                }

                Btn_ReCalib.IsEnabled = (!AGC_Ctrl.IsEnabled) && (AGC_Ctrl.IsChecked == true) && (m_setting.e_viewState != AppState.Recalibration);
            }
            catch(Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }



        /// <summary>
        /// Uses the same rule as OnAGC_StatusChanged, but the caller decides the third term. For
        /// example, with AGC_Ctrl locked and checked, passing false disables the button and passing
        /// true enables it.
        /// </summary>
        public void updateRecalEnabledStatus(bool viewState)
        {
            try
            {
                // A failure here, for instance if the model calls this before the controls exist,
                // is caught and printed rather than passed back to the model.
                Btn_ReCalib.IsEnabled = (!AGC_Ctrl.IsEnabled) && (AGC_Ctrl.IsChecked == true) && (viewState);
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in updateRecalEnabledStatus API = " + ff);
            }
        }



        /// <summary>
        /// Registered as "IsAGCControlEnabled". False locks the AGC toggle, which is the state in
        /// which recalibration can be offered.
        /// </summary>
        public bool IsAGCControlEnabled
        {
            get { return (bool)GetValue(IsAGC_EnableProperty); }
            set { SetValue(IsAGC_EnableProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsDynamicAGCControlEnabled.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsDynamicAGC_EnableProperty =
           DependencyProperty.Register("IsDynamicAGCControlEnabled", typeof(bool), typeof(GeneralSettings), new PropertyMetadata(OnDynamicAGC_EnableChanged));


        private static void OnDynamicAGC_EnableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnDynamicAGC_EnableStatusChanged(e);

        }

        /// <summary>
        /// Makes Dynamic_AGC_Ctrl's enabled state follow the value. It has no effect on the
        /// recalibration button.
        /// </summary>
        public void OnDynamicAGC_EnableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool val = Convert.ToBoolean(e.NewValue);
                if (val == true)
                {
                    Dynamic_AGC_Ctrl.IsEnabled = true;
                }
                else
                {
                    Dynamic_AGC_Ctrl.IsEnabled = false;
                }
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnDynamicAGC_EnableStatusChanged API = " + ff);
            }
        }






        /// <summary>
        /// Registered as "IsDynamicAGCControlEnabled" for bindings.
        /// </summary>
        public bool IsDynamicAGCControlEnabled
        {
            get { return (bool)GetValue(IsDynamicAGC_EnableProperty); }
            set { SetValue(IsDynamicAGC_EnableProperty, value); }
        }


        #endregion

        #region Filter Selector

        private static void OnFilterType_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnFilterType_ValueChanged(e);
        }

        private static void OnFilterName_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnFilter_ValueChanged(e);
        }

        private static void OnTapCount_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GeneralSettings controlInst = d as GeneralSettings;
            controlInst.OnTapCount_ValueChanged(e);
        }

        /// <summary>
        /// Pushes the new count into the up-down. That raises num_TapCount_ValueChanged with the
        /// same number, so TapCount does not change again.
        /// </summary>
        public void OnTapCount_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                num_TapCount.Value = Convert.ToInt32(e.NewValue);
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ff);
            }
        }

        /// <summary>
        /// Converting the uint index to int throws OverflowException above int.MaxValue; the catch
        /// prints it and leaves the selection as it was.
        /// </summary>
        public void OnFilterType_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                cmb_Filter.SelectedIndex = Convert.ToInt32(e.NewValue); ;
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + ff);
            }
        }

        /// <summary>
        /// FilterName changes do not update any control here, because cmb_Filter_SelectionChanged
        /// is what sets the name.
        /// </summary>
        public void OnFilter_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (cmb_Filter.Items.Count > 1)
                {
                }
            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + ff);
            }
        }


        private void PSM_SampleRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        private void num_SysSample_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        /// <summary>
        /// Rebuilds the combo with "NONE" at index 0. It then adds, in catalog order, each filter
        /// whose SupportedView holds a string containing the active settings window's name. Because
        /// the match is a substring test, an entry "AB" matches a window named "A". Filters with an
        /// empty name are skipped.
        /// </summary>
        private void AddFilterItems()
        {
            try
            {
               
                // Clearing first keeps index positions aligned with FilterType. If an exception
                // occurs, the catch prints it and the list may be left partly filled.
                cmb_Filter.Items.Clear();
                cmb_Filter.Items.Add("NONE");

                if (HidePPGFilterOption)
                {
                    foreach (var i in filter_property_inst.FilterPropertyList)
                    {
                        if ((i.FilterProperty.SupportedView.Any(s => s.Contains(m_setting.e_ActiveSettingsWindow.ToString()))))
                        {
                            string val = i.FilterProperty.FilterName;
                            if (val != "")
                            {
                                cmb_Filter.Items.Add(val);
                            }
                        }
                    }
                }
                else
                {
                    foreach (var i in filter_property_inst.FilterPropertyList)
                    {
                        if ((i.FilterProperty.SupportedView.Any(s => s.Contains(m_setting.e_ActiveSettingsWindow.ToString()))))
                        {
                            string val = i.FilterProperty.FilterName;
                            if (val != "")
                            {
                                cmb_Filter.Items.Add(val);
                            }
                        }
                    }
                }
                // Resets the selection after every rebuild. Any earlier FilterType index is not
                // restored.
                cmb_Filter.SelectedIndex = 0;

            }
            catch (Exception ff)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + ff);
            }
        }



        /// <summary>
        /// Copies the user's choice into FilterType and FilterName and adapts the tap count
        /// control. It does nothing while only "NONE" is listed, so a list holding just that entry
        /// never writes FilterType or FilterName from here.
        /// </summary>
        private void cmb_Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmb_Filter.Items.Count > 1)
                {
                    // Writing FilterType runs OnFilterType_ValueChanged, which sets the same index
                    // back, so no second selection change follows.
                    FilterType = (uint)cmb_Filter.SelectedIndex;
                    // With no selection, SelectedValue is null and ToString throws; the catch
                    // prints the message and nothing else changes.
                    string ss = cmb_Filter.SelectedValue.ToString();
                    FilterName = ss;
                    if (FilterName.Contains("Biquad"))
                    {
                        num_TapCount.Maximum = 2; // order of biquad can't go beyond 2 for now
                        // Clamps on switching to a Biquad filter. For example, a tap count of 8
                        // becomes order 2, and the value change writes TapCount = 2.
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
                        // Values of 2 or less, typically a Biquad order, become 8 taps when
                        // switching to another filter. A larger count such as 16 is kept.
                        if (num_TapCount.Value <= 2)
                        {
                            num_TapCount.Value = 8;
                        }
                        tbFilterTap.Text = "Tap Count";
                        // Substring test, so any filter name containing "NONE" also disables the
                        // tap count control.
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
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }



        /// <summary>
        /// Keeps TapCount in step with the up-down. A null value, as when the field is cleared,
        /// falls back to 2 for Biquad names and 8 otherwise.
        /// </summary>
        private void num_TapCount_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    TapCount = Convert.ToInt32(e.NewValue);
                }
                else
                {
                    // If FilterName has never been set, Contains throws on null; the catch prints
                    // the message and TapCount keeps its old value.
                    if (FilterName.Contains("Biquad"))
                    {

                        TapCount = 2;
                        // Writing the fallback back into the control raises this handler again
                        // with a non-null value, which sets TapCount to the same number.
                        num_TapCount.Value = 2;
                    }
                    else
                    {
                        TapCount = 8;
                        num_TapCount.Value = 8;
                    }
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }







        #endregion

        private void SystemSampleRate_Expanded(object sender, RoutedEventArgs e)
        {
        }

        private void SystemSampleRate_Collapsed(object sender, RoutedEventArgs e)
        {
        }

        private void PSMSampleRate_Collapsed(object sender, RoutedEventArgs e)
        {
        }

        private void PSMSampleRate_Expanded(object sender, RoutedEventArgs e)
        {
        }





        /// <summary>
        /// Starts recalibration through the shared model. The button is only enabled under the rule
        /// applied in OnAGC_StatusChanged and updateRecalEnabledStatus.
        /// </summary>
        private void Btn_ReCalib_Click(object sender, RoutedEventArgs e)
        {
            m_setting.OnRecalibration();
        }
    }
}
