/*
 * A user control that exposes the PPG sample rate, its lower and upper bounds, AGC state, filter
 * choice and filter tap count as dependency properties, and keeps each in step with its on-screen
 * control. Setting a property runs a static callback that forwards to an instance method, which
 * writes the value into the matching control; that control's change handler then writes the user's
 * edit back into the property. A dependency property raises no callback when it is set to its
 * current value, so this two-way path settles after one round trip. The filter list is built from
 * FilterPropertyClass at construction, and the chosen filter sets the tap-count limit, label and
 * enabled state.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MultimodeView_APP.Model;
using MultimodeView_APP.Filter;

namespace MultimodeView_APP.Settings
{
    /// <summary>
    /// Interaction logic for SampleRateUC.xaml
    /// </summary>
    public partial class SampleRateUC : UserControl
    {

        private DataHandler dataHandlerInst = null;     

        public void SetDatahandlerInstance(DataHandler _DataHandlerInstance)
        {
            dataHandlerInst = _DataHandlerInstance;  
        }

        FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;
        /// <summary>
        /// Step of the sample-rate spinner as loaded from XAML, captured in the constructor so that
        /// PSM_SampleRate_ValueChanged can restore it after shrinking it at the value 1.
        /// </summary>
        int psmIncrement = 0;

        #region AGC

        /// <summary>
        /// Registered without a default, so it starts false; its callback copies each new value
        /// into the AGC toggle.
        /// </summary>
        public static readonly DependencyProperty IsAGC_ONProperty = DependencyProperty.Register(nameof(IsAGC_ON), typeof(bool), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnAGC_StateChanged)));
      
        /// <summary>
        /// AGC enable status
        /// </summary>
        public bool IsAGC_ON
        {
            get { return (bool)GetValue(IsAGC_ONProperty); }
            set
            {
                SetValue(IsAGC_ONProperty, value);
            }
        }

        private static void OnAGC_StateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnAGC_StatusChanged(e);
        }
        public void OnAGC_StatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // If e.NewValue cannot be converted to bool, the exception is caught and only
                // written to the console, and the toggle keeps its state.
                AGC_Ctrl.IsChecked = Convert.ToBoolean(e.NewValue);
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + exp);
            }
        }

        /// <summary>
        /// AGC enble/disble status
        /// </summary>
        public static readonly DependencyProperty AGC_ControlDisableProperty = DependencyProperty.Register(nameof(AGC_ControlDisable), typeof(bool), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnAGC_DisableChanged)));
        public bool AGC_ControlDisable
        {
            get { return (bool)GetValue(AGC_ControlDisableProperty); }
            set
            {
                SetValue(AGC_ControlDisableProperty, value);
            }
        }

        private static void OnAGC_DisableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnAGC_DisableStatusChanged(e);
        }
        public void OnAGC_DisableStatusChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only true has an effect: it hides the AGC label and toggle, and a later false
                // does not show them again. The constructor's false equals the default, so it
                // raises no callback at all.
                bool agc_hide =Convert.ToBoolean(e.NewValue);
                if(agc_hide)
                {
                    lbl_agc.Visibility = Visibility.Hidden;
                    AGC_Ctrl.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + exp);
            }
        }
        private void AGC_Ctrl_Checked(object sender, RoutedEventArgs e)
        {
            ToggleButton togglebutton = sender as ToggleButton;
            // Copies the toggle state into IsAGC_ON; the property callback then writes the same
            // value back, which changes nothing.
            IsAGC_ON = togglebutton.IsChecked.Value;    
        }

        #endregion


        #region Sample Rate
        public static readonly DependencyProperty SampleRateProperty = DependencyProperty.Register("SampleRate", typeof(double), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnSampleRate_ValueChanged)));
        public double SampleRate
        {
            get { return (double)GetValue(SampleRateProperty); }
            set
            {
                SetValue(SampleRateProperty, value);
            }
        }

        private static void OnSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnSampleRate_ValueChanged(e);
        }

        public void OnSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Convert.ToInt32 rounds a double to the nearest whole number, with halves going
                // to the even neighbour: 50.5 shows as 50 and 51.5 as 52. The spinner's change
                // handler then writes that whole number back into SampleRate.
                num_PSMSample.Value = Convert.ToInt32(e.NewValue);
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + exp);
            }
        }

        #endregion

        #region Filter

       
        /// <summary>
        /// Index into cmb_Filter's items, where 0 is always NONE. The constructor's FilterType = 0
        /// equals the uint default, so it raises no callback.
        /// </summary>
        public static readonly DependencyProperty FilterTypeProperty = DependencyProperty.Register("FilterType", typeof(uint), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnFilterType_ValueChanged)));
        public uint FilterType
        {
            get { return (uint)GetValue(FilterTypeProperty); }
            set
            {
                SetValue(FilterTypeProperty, value);
            }
        }

        public static readonly DependencyProperty FilterNameProperty = DependencyProperty.Register("FilterName", typeof(string), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnFilterName_ValueChanged)));
        /// <summary>
        /// Starts at 0; the constructor's 8 runs the callback and writes 8 into num_TapCount.
        /// </summary>
        public static readonly DependencyProperty TapCountProperty = DependencyProperty.Register("TapCount", typeof(int), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnTapCount_ValueChanged)));
        public int TapCount
        {
            get { return (int)GetValue(TapCountProperty); }
            set
            {
                SetValue(TapCountProperty, value);
            }
        }
        public string FilterName
        {
            get { return (string)GetValue(FilterNameProperty); }
            set
            {
                SetValue(FilterNameProperty, value);
            }
        }

        private static void OnFilterType_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnFilterType_ValueChanged(e);
        }

        private static void OnFilterName_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnFilter_ValueChanged(e);
        }

        /// <summary>
        /// Tap Count value update event
        /// </summary>
        private static void OnTapCount_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnTapCount_ValueChanged(e);
        }

        /// <summary>
        /// Tap Count value update API
        /// </summary>
        public void OnTapCount_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                num_TapCount.Value = Convert.ToInt32(e.NewValue);
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + exp);
            }
        }

        /// <summary>
        /// Filter type selection event
        /// </summary>
        public void OnFilterType_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A value above int.MaxValue makes Convert.ToInt32 throw OverflowException, which
                // is caught and logged, leaving the selection unchanged.
                cmb_Filter.SelectedIndex = Convert.ToInt32(e.NewValue);
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + exp);
            }
        }

        /// <summary>
        /// Filter name update event
        /// </summary>
        public void OnFilter_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (cmb_Filter.Items.Count > 1)
                {
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + exp);
            }
        }
        #endregion

        public double MinSampleRate
        {
            get { return (double)GetValue(MinSampleRateProperty); }
            set
            {
                SetValue(MinSampleRateProperty, value);
            }
        }
        /// <summary>
        /// Whole-number lower bound for the sample-rate spinner; the constructor sets it to 1,
        /// which is also the value at which PSM_SampleRate_ValueChanged changes the step.
        /// </summary>
        public static readonly DependencyProperty MinSampleRateProperty = DependencyProperty.Register("MinSampleRate", typeof(double), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnMinSampleRate_ValueChanged)));
        private static void OnMinSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnMinSampleRate_ValueChanged(e);
        }
        public void OnMinSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                num_PSMSample.Minimum = Convert.ToInt32(e.NewValue);
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + exp);
            }
        }

        public double MaxSampleRate
        {
            get { return (double)GetValue(MaxSampleRateProperty); }
            set
            {
                SetValue(MaxSampleRateProperty, value);
            }
        }

        /// <summary>
        /// Whole-number upper bound for the sample-rate spinner; the constructor sets it to 500.
        /// </summary>
        public static readonly DependencyProperty MaxSampleRateProperty = DependencyProperty.Register("MaxSampleRate", typeof(double), typeof(SampleRateUC), new PropertyMetadata(new PropertyChangedCallback(OnMaxSampleRate_ValueChanged)));
        private static void OnMaxSampleRate_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SampleRateUC userControl = d as SampleRateUC;
            userControl.OnMaxSampleRate_ValueChanged(e);
        }
        public void OnMaxSampleRate_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                num_PSMSample.Maximum = Convert.ToInt32(e.NewValue);
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + exp);
            }
        }

        public  SampleRateUC()
        {
            // InitializeComponent has to run first because the next line and every property
            // callback write into controls declared in XAML.
            InitializeComponent();
            // Increment is nullable; .Value throws InvalidOperationException if it is null, and
            // nothing here catches that.
            psmIncrement = num_PSMSample.Increment.Value;
            SampleRate = 50;

            // The filter definitions are set up before AddFilterItems reads FilterPropertyList,
            // and the list is built before FilterType = 0 so that index 0 already names NONE.
            filter_property_inst.InitFilterProperty();           
            AddFilterItems();

            FilterType = 0;
            TapCount = 8;

            MinSampleRate = 1;
            MaxSampleRate = 500;
            AGC_ControlDisable = false;
            
        }

        private void PSM_SampleRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                int readout1_Periodic_Mode = 1;
                // At the value 1 the step becomes the current Increment minus Minimum; for
                // example, with a captured step of 50 and Minimum 1 it becomes 49, so one click up
                // moves 1 to 50 instead of 51. Every other value restores the captured step.
                if (num_PSMSample.Value == readout1_Periodic_Mode)
                {
                    num_PSMSample.Increment = num_PSMSample.Increment - num_PSMSample.Minimum;
                }
                else
                {
                    num_PSMSample.Increment =  psmIncrement;
                }

                // A null value, as when the box is emptied, leaves SampleRate unchanged.
                if (e.NewValue != null)
                {
                    SampleRate = System.Convert.ToDouble(e.NewValue);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
           
        }

        private void num_SysSample_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            
        }

        /// <summary>
        /// Rebuilds the list with NONE at index 0, followed in FilterPropertyList order by only
        /// those filters whose names contain PPG_BP, Biquad or Moving; empty names are skipped. For
        /// example, names "PPG_BP1", "", "Notch", "Biquad2" give NONE, PPG_BP1, Biquad2, so
        /// FilterType 2 then means Biquad2.
        /// </summary>
        private void AddFilterItems()
        {
            try
            {
                cmb_Filter.Items.Clear();
                cmb_Filter.Items.Add("NONE");
                foreach (FilterPropertyClass.FilterProperty_RootObject i in filter_property_inst.FilterPropertyList)
                {
                    string str = i.FilterProperty.FilterName;
                    if (str != "")
                    {
                        if (str.Contains("PPG_BP") || str.Contains("Biquad") || str.Contains("Moving"))
                        {
                            cmb_Filter.Items.Add(str);
                        }                       
                    }
                }                
                // When at least one filter was added, this raises cmb_Filter_SelectionChanged,
                // which sets up the tap count for NONE; when none was added, that handler's
                // item-count check skips it.
                cmb_Filter.SelectedIndex = 0;
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + exp);
            }
        }

        private void cmb_Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Skips the changes raised while the list holds only NONE or nothing, such as
                // those from Clear and the first Add in AddFilterItems.
                if (cmb_Filter.Items.Count > 1)
                {
                    // Writing FilterType runs its callback, which sets the same index again and so
                    // raises no further selection change.
                    FilterType = (uint)cmb_Filter.SelectedIndex;
                    string FilterSelectedName = cmb_Filter.SelectedValue.ToString();
                    FilterName = FilterSelectedName;

                    // A Biquad takes an order of at most 2, so the limit drops and any larger
                    // value is clamped: with a tap count of 8, choosing a Biquad sets the spinner
                    // to 2, and num_TapCount_ValueChanged makes TapCount 2. Other filters allow up
                    // to 255 but keep the current value, so switching back from a Biquad leaves 2.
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
                        tbFilterTap.Text = "Tap Count";

                        // NONE only disables the spinner; TapCount keeps its last value.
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
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);

            }
        }

        private void num_TapCount_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    // Setting TapCount runs its callback, which writes the same number back into
                    // num_TapCount and stops there, because that value is already shown.
                    TapCount = Convert.ToInt32(e.NewValue);                    
                }
                else
                {
                    // A null value, as when the box is emptied, resets both the property and the
                    // spinner to 8, the same default the constructor uses.
                    TapCount = 8;
                    num_TapCount.Value = 8;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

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
    }
}
