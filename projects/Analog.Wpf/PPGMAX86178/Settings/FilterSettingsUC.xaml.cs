/*
 * Provides a WPF panel for choosing a signal filter and its tap count, keeping three dependency
 * properties in step with a filter combo box and a numeric spinner. The constructor loads the
 * shared filter catalog, fills the combo with NONE plus the catalog names that contain PPG_BP,
 * Biquad or Moving, then sets the defaults. Picking a filter writes its list index to FilterType
 * and its text to FilterName, then reshapes the spinner. Spinner edits flow back into TapCount.
 * Setting FilterType or TapCount from code pushes the value into the combo or spinner through the
 * change callbacks, so values move in both directions.
 */
using PPGMAX86178.Filter;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PPGMAX86178.Settings
{
    /// <summary>
    /// Interaction logic for FilterSettingsUC.xaml
    /// </summary>
    public partial class FilterSettingsUC : UserControl
    {
        #region Public Dependency Variables

        /* Dependency Variable for Filter Type*/
        public static readonly DependencyProperty FilterTypeProperty =
            DependencyProperty.Register("FilterType", typeof(uint), typeof(FilterSettingsUC), new PropertyMetadata(
            new PropertyChangedCallback(OnFilterType_ValueChanged)));

        /* Dependency Variable for Filter Name*/
        public static readonly DependencyProperty FilterNameProperty =
            DependencyProperty.Register("FilterName", typeof(string), typeof(FilterSettingsUC), new PropertyMetadata(
            new PropertyChangedCallback(OnFilterName_ValueChanged)));

        /* Dependency Variable for Filter TapCount*/
        public static readonly DependencyProperty TapCountProperty =
            DependencyProperty.Register("TapCount", typeof(int), typeof(FilterSettingsUC), new PropertyMetadata(
            new PropertyChangedCallback(OnTapCount_ValueChanged)));

        #endregion Public Dependency Variables
        #region Internal Variables

        /// <summary>
        /// Shared catalog of filter definitions; its list must be initialized before AddFilterItems
        /// reads it.
        /// </summary>
        private FilterPropertyClass filter_property_inst = FilterPropertyClass.Instance;

        private DataHandler dataHandlerInst;

        #endregion Internal Variables

        public FilterSettingsUC()
        {
            // Must run first: it creates cmb_Filter and num_TapCount, which every later step
            // touches.
            InitializeComponent();
            // Loads FilterPropertyList so that AddFilterItems has names to pick from.
            filter_property_inst.InitFilterProperty();
            AddFilterItems();
            // Index 0 is the NONE entry that AddFilterItems always puts first.
            FilterType = 0;
            // Same default of 8 that num_TapCount_ValueChanged falls back to when the spinner is
            // cleared.
            TapCount = 8;
        }

        public void SetDatahandlerInstance(DataHandler _DataHandlerInstance)
        {
            dataHandlerInst = _DataHandlerInstance;
        }

        #region PublicVariableandCallbackFunction

        /// <summary>
        /// Holds a position in cmb_Filter, not a catalog position. Because non-matching names are
        /// skipped, index 2 is the second matching filter rather than the second catalog entry.
        /// </summary>
        public uint FilterType
        {
            set { SetValue(FilterTypeProperty, value); }
            get { return (uint)GetValue(FilterTypeProperty); }
        }

        public int TapCount
        {
            set { SetValue(TapCountProperty, value); }
            get { return (int)GetValue(TapCountProperty); }
        }

        public string FilterName
        {
            set { SetValue(FilterNameProperty, value); }
            get { return (string)GetValue(FilterNameProperty); }
        }

        private static void OnFilterType_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as FilterSettingsUC).OnFilterType_ValueChanged(e);
        }

        private static void OnFilterName_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as FilterSettingsUC).OnFilter_ValueChanged(e);
        }

        private static void OnTapCount_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as FilterSettingsUC).OnTapCount_ValueChanged(e);
        }

        public void OnTapCount_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Mirrors a TapCount set from code into the spinner. The spinner's own
                // ValueChanged then writes the same value back, and since TapCount is unchanged no
                // further callback follows.
                num_TapCount.Value = Convert.ToInt32(e.NewValue);

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnSampleRate_ValueChanged API = " + ex);
            }
        }

        public void OnFilterType_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Selecting by index raises cmb_Filter_SelectionChanged when the index changes,
                // which updates FilterName and the spinner limits to match.
                cmb_Filter.SelectedIndex = Convert.ToInt32(e.NewValue);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + ex);
            }
        }

        public void OnFilter_ValueChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                int length = cmb_Filter.Items.Count;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnFilterType_ValueChanged API = " + ex);
            }
        }

        #endregion PublicVariableandCallbackFunction

        #region Internal Functions

        private void AddFilterItems()
        {
            try
            {
                cmb_Filter.Items.Clear();
                // NONE is placed at index 0 so that FilterType 0 means no filter.
                cmb_Filter.Items.Add("NONE");
                foreach (FilterPropertyClass.FilterProperty_RootObject filter_item in filter_property_inst.FilterPropertyList)
                {
                    string filterName = filter_item.FilterProperty.FilterName;
                    if (filterName != "")
                    {
                        // Only names containing one of these three markers are offered. For
                        // example, catalog names PPG_BP_A, Lowpass and Biquad_B give the items
                        // NONE, PPG_BP_A and Biquad_B.
                        if (filterName.Contains("PPG_BP") || filterName.Contains("Biquad") || filterName.Contains("Moving"))
                        {
                            cmb_Filter.Items.Add(filterName);
                        }
                    }
                }
                cmb_Filter.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in UpdateFilterSelectionList API = " + ex);
            }
        }

        #endregion Internal Functions

        private void cmb_Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // While the list is empty or holds only NONE, such as during the Clear in
                // AddFilterItems, nothing is updated.
                if (cmb_Filter.Items.Count > 1)
                {
                    FilterType = (uint)cmb_Filter.SelectedIndex;
                    string fltr_value = cmb_Filter.SelectedValue.ToString();
                    FilterName = fltr_value;
                    // Biquad filters take an order of at most 2 instead of a tap count, so the
                    // spinner is capped and a larger current value is pulled down to 2.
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
                        // Other filters allow up to 255 taps. NONE uses no taps, so the spinner is
                        // disabled for it.
                        num_TapCount.Maximum = 255;
                        tbFilterTap.Text = "Tap Count";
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
                // A cleared spinner reports null, so both the property and the spinner are reset
                // to the default of 8.
                if (e.NewValue != null)
                {
                    TapCount = Convert.ToInt32(e.NewValue);
                }
                else
                {
                    TapCount = 8;
                    num_TapCount.Value = 8;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
