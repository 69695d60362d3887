/*
 * Holds the state bound to a WPF SwO2 view: labels, tick spacing and ranges for a raw-signal chart
 * and for a separate SwO2 chart, plus which IR, Red and Green plot panels are shown. Each setter
 * stores its value, clamps some values into a range, and raises PropertyChanged with the
 * property's name so bound controls refresh. Tick and range modes use NaN to mean automatic:
 * switching to AUTO writes NaN, and switching back restores a remembered value. The SwO2-chart
 * axis values and the group-change callbacks live on the shared SettingModel, so the *_SWO2
 * properties and SWO2_GROUP also write to or notify that object.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows;
using MultiviewApp.Util;

namespace MultiviewApp.Model
{
    public class SwO2 : INotifyPropertyChanged
    {
        private string xaxisLabel;
        private double xaxis_separator;
        private string _y1AxisLabel;
        private string _y2AxisLabel;

        /// <summary>
        /// Shared settings object; the *_SWO2 axis values are written through to it, and its
        /// SwO2_GroupByChanged callbacks are raised when the panel grouping changes.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;

        /// <summary>
        /// A ConcurrentQueue, so samples can be enqueued and dequeued from different threads
        /// without extra locking.
        /// </summary>
        public ConcurrentQueue<double> SPO2_Queue = new ConcurrentQueue<double>();
        public double x_counter = 0.0;
        public double swo2_counter = 0.0;
        public double sqi_counter = 0.0;
        public double motion_counter = 0.0;

        /// <summary>
        /// Shown as "--" until a reading is assigned to SPO2_Percentage.
        /// </summary>
        private string _spo2 = "--";

        private bool _is_AutoTick_XAxis = false;
        /// <summary>
        /// These *_Prev fields keep the last finite separator and range values, and the manual-mode
        /// setters copy them back when the live value is NaN, so leaving AUTO restores the earlier
        /// spacing or range. They start equal to their live fields except Y_AxisSeparator_Prev,
        /// which starts at 5000 while the live Y separator starts at 10000.
        /// </summary>
        public double X_AxisSeparator_Prev = 1;
        private double Y_AxisSeparator_Prev = 5000;
        private double yaxis_separator = 10000;
        private double Y_Axis_MinValue_Prev = 1000;
        private double _yAxis_MinValue = 1000;
        private double Y_Axis_MaxValue_Prev = 100000;
        private double _yAxis_MaxValue = 100000;

        /// <summary>
        /// Each flag shows or collapses one plot panel; all start collapsed, and SWO2_GROUP or
        /// VisibleAllGraph set them as a group.
        /// </summary>
        private Visibility _isMergeAllVisible = Visibility.Collapsed;
        private Visibility _isIRVisible = Visibility.Collapsed;
        private Visibility _isRedVisible = Visibility.Collapsed;
        private Visibility _isGreenVisible = Visibility.Collapsed;
        private Visibility _isIR_Red_BothVisible = Visibility.Collapsed;
        private Visibility _isIR_Red_SeparateVisible = Visibility.Collapsed;
        private Visibility _isIR_Green_BothVisible = Visibility.Collapsed;
        private Visibility _isIR_Green_SeparateVisible = Visibility.Collapsed;
        private Visibility _isRed_Green_BothVisible = Visibility.Collapsed;
        private Visibility _isRed_Green_SeparateVisible = Visibility.Collapsed;
        /// <summary>
        /// Bold marks the merge option matching the current grouping; SWO2_GROUP resets all three
        /// to Normal before bolding at most one.
        /// </summary>
        private FontWeight _Merge_IR_Red_FontWeight = FontWeights.Normal;
        private FontWeight _Merge_IR_Green_FontWeight = FontWeights.Normal;
        private FontWeight _Merge_Red_Green_FontWeight = FontWeights.Normal;

        public string SPO2_Percentage
        {
            get { return _spo2; }
            set
            {
                _spo2 = value;
                OnPropertyChanged("SPO2_Percentage");
            }
        }

        public string X_AxisLabel
        {
            get { return xaxisLabel; }
            set
            {
                xaxisLabel = value;
                OnPropertyChanged("X_AxisLabel");
            }
        }
        /// <summary>
        /// Turning this on stores NaN in X_AxisSeparator, meaning automatic ticks. Turning it off
        /// changes nothing else, so the separator stays NaN until X_AXIS_TICK_TYPE or a direct
        /// assignment puts a number back.
        /// </summary>
        public bool Is_AutoTick_XAxis
        {
            get { return _is_AutoTick_XAxis; }
            set
            {
                _is_AutoTick_XAxis = value;
                if (value)
                {
                    X_AxisSeparator = Double.NaN;
                }
                else
                {

                }
                OnPropertyChanged("Is_AutoTick_XAxis");
            }
        }
        public double X_AxisSeparator
        {
            get { return xaxis_separator; }
            set
            {
                xaxis_separator = value;
                // Values below 1 or from 5000 up, both infinities included, are replaced by 1. NaN
                // fails both comparisons and is kept, which is how AUTO is stored. Example: 0.5
                // becomes 1, 10 stays 10, 9000 becomes 1.
                if (xaxis_separator < 1 || xaxis_separator >= 5000)
                {
                    xaxis_separator = 1;
                }
                // Only a finite result updates X_AxisSeparator_Prev. Example: assigning 10 sets
                // Prev to 10; a later NaN leaves Prev at 10 for X_AXIS_TICK_TYPE to restore.
                if (!Double.IsNaN(xaxis_separator) && !Double.IsInfinity(xaxis_separator))
                {
                    X_AxisSeparator_Prev = xaxis_separator;
                }
                OnPropertyChanged("X_AxisSeparator");
            }
        }
        public double Y_AxisSeparator
        {
            get { return yaxis_separator; }
            set
            {
                yaxis_separator = value;
                // Values below 100 or from 500000 up, infinities included, fall back to 10000. NaN
                // is kept and leaves Y_AxisSeparator_Prev unchanged, as with the X separator; for
                // example 50 becomes 10000 and 2500 stays 2500.
                if (yaxis_separator < 100 || yaxis_separator >= 500000)
                {
                    yaxis_separator = 10000;
                }
                if (!Double.IsNaN(yaxis_separator) && !Double.IsInfinity(yaxis_separator))
                {
                    Y_AxisSeparator_Prev = yaxis_separator;
                }
                OnPropertyChanged("Y_AxisSeparator");
            }
        }

        public string Y1AxisLabel
        {
            get { return _y1AxisLabel; }
            set
            {
                _y1AxisLabel = value;
                OnPropertyChanged("Y1AxisLabel");
            }
        }

        public string Y2AxisLabel
        {
            get { return _y2AxisLabel; }
            set
            {
                _y2AxisLabel = value;
                OnPropertyChanged("Y2AxisLabel");
            }
        }

        public double Y_Axis_MinValue
        {
            get { return _yAxis_MinValue; }
            set
            {
                _yAxis_MinValue = value;
                // A minimum below 1 or from 5000000 up resets to 1000, while NaN passes through to
                // mean an automatic range. For example 0 becomes 1000 and 250 stays 250.
                if (_yAxis_MinValue < 1 || _yAxis_MinValue >= 5000000)
                {
                    _yAxis_MinValue = 1000;
                }
                if (!Double.IsNaN(_yAxis_MinValue) && !Double.IsInfinity(_yAxis_MinValue))
                {
                    Y_Axis_MinValue_Prev = _yAxis_MinValue;
                }
                OnPropertyChanged("Y_Axis_MinValue");
            }
        }
        public double Y_Axis_MaxValue
        {
            get { return _yAxis_MaxValue; }
            set
            {
                _yAxis_MaxValue = value;
                // The maximum has its own floor of 2 and falls back to 100000; each bound is
                // checked only against its own limits.
                if (_yAxis_MaxValue < 2 || _yAxis_MaxValue >= 5000000)
                {
                    _yAxis_MaxValue = 100000;
                }
                if (!Double.IsNaN(_yAxis_MaxValue) && !Double.IsInfinity(_yAxis_MaxValue))
                {
                    Y_Axis_MaxValue_Prev = _yAxis_MaxValue;
                }
                OnPropertyChanged("Y_Axis_MaxValue");
            }
        }

        private string _y1AxisLabelSQI;
        private string _y2AxisLabelSQI;

        public string Y1AxisLabelSQI
        {
            get { return _y1AxisLabelSQI; }
            set
            {
                _y1AxisLabelSQI = value;
                OnPropertyChanged("Y1AxisLabelSQI");
            }
        }

        public string Y2AxisLabelSQI
        {
            get { return _y2AxisLabelSQI; }
            set
            {
                _y2AxisLabelSQI = value;
                OnPropertyChanged("Y2AxisLabelSQI");
            }
        }

        public Visibility MergeAll_Visible
        {
            get { return _isMergeAllVisible; }
            set
            {
                _isMergeAllVisible = value;
                OnPropertyChanged("MergeAll_Visible");
            }
        }

        public Visibility IR_Visible
        {
            get { return _isIRVisible; }
            set
            {
                _isIRVisible = value;
                OnPropertyChanged("IR_Visible");
            }
        }

        public Visibility Red_Visible
        {
            get { return _isRedVisible; }
            set
            {
                _isRedVisible = value;
                OnPropertyChanged("Red_Visible");
            }
        }

        public Visibility Green_Visible
        {
            get { return _isGreenVisible; }
            set
            {
                _isGreenVisible = value;
                OnPropertyChanged("Green_Visible");
            }
        }

        public Visibility IR_Red_BothVisible
        {
            get { return _isIR_Red_BothVisible; }
            set
            {
                _isIR_Red_BothVisible = value;
                OnPropertyChanged("IR_Red_BothVisible");
            }
        }

        public Visibility IR_Red_SeparateVisible
        {
            get { return _isIR_Red_SeparateVisible; }
            set
            {
                _isIR_Red_SeparateVisible = value;
                OnPropertyChanged("IR_Red_SeparateVisible");
            }
        }

        public Visibility IR_Green_BothVisible
        {
            get { return _isIR_Green_BothVisible; }
            set
            {
                _isIR_Green_BothVisible = value;
                OnPropertyChanged("IR_Green_BothVisible");
            }
        }

        public Visibility IR_Green_SeparateVisible
        {
            get { return _isIR_Green_SeparateVisible; }
            set
            {
                _isIR_Green_SeparateVisible = value;
                OnPropertyChanged("IR_Green_SeparateVisible");
            }
        }

        public Visibility Red_Green_BothVisible
        {
            get { return _isRed_Green_BothVisible; }
            set
            {
                _isRed_Green_BothVisible = value;
                OnPropertyChanged("Red_Green_BothVisible");
            }
        }

        public Visibility Red_Green_SeparateVisible
        {
            get { return _isRed_Green_SeparateVisible; }
            set
            {
                _isRed_Green_SeparateVisible = value;
                OnPropertyChanged("Red_Green_SeparateVisible");
            }
        }

        public FontWeight Merge_IR_Red_FontWeight
        {
            get { return _Merge_IR_Red_FontWeight; }
            set
            {
                _Merge_IR_Red_FontWeight = value;
                OnPropertyChanged("Merge_IR_Red_FontWeight");
            }
        }

        public FontWeight Merge_IR_Green_FontWeight
        {
            get { return _Merge_IR_Green_FontWeight; }
            set
            {
                _Merge_IR_Green_FontWeight = value;
                OnPropertyChanged("Merge_IR_Green_FontWeight");
            }
        }

        public FontWeight Merge_Red_Green_FontWeight
        {
            get { return _Merge_Red_Green_FontWeight; }
            set
            {
                _Merge_Red_Green_FontWeight = value;
                OnPropertyChanged("Merge_Red_Green_FontWeight");
            }
        }

        /// <summary>
        /// Shows every panel at once whatever SWO2_GROUP holds, leaving group_type and the font
        /// weights as they are. It raises only the view-update callback, not the view-model
        /// callback that SWO2_GROUP also raises.
        /// </summary>
        public void VisibleAllGraph()
        {
            IR_Visible = Visibility.Visible;
            Red_Visible = Visibility.Visible;
            Green_Visible = Visibility.Visible;
            IR_Red_BothVisible = Visibility.Visible;
            IR_Green_BothVisible = Visibility.Visible;
            Red_Green_BothVisible = Visibility.Visible;
            MergeAll_Visible = Visibility.Visible;
            IR_Red_SeparateVisible = Visibility.Visible;
            IR_Green_SeparateVisible = Visibility.Visible;
            Red_Green_SeparateVisible = Visibility.Visible;
            m_setting.SwO2_GroupByChanged_ViewUpdate?.Invoke();
        }

        /// <summary>
        /// Starts at MERGE_ALL, but every visibility field starts collapsed, so the panels match
        /// this grouping only once SWO2_GROUP is assigned or VisibleAllGraph runs.
        /// </summary>
        private GROUP_TYPE_SWO2 group_type = GROUP_TYPE_SWO2.MERGE_ALL;

        public GROUP_TYPE_SWO2 SWO2_GROUP
        {
            get { return group_type; }
            set
            {
                group_type = value;
                // Weights are reset first so that only the branch taken below can leave one merge
                // option bold. A group value matched by no branch ends with all three Normal and
                // the panel visibilities unchanged.
                Merge_IR_Red_FontWeight = FontWeights.Normal;
                Merge_IR_Green_FontWeight = FontWeights.Normal;
                Merge_Red_Green_FontWeight = FontWeights.Normal;
                if (group_type == GROUP_TYPE_SWO2.MERGE_ALL)
                {
                    // MERGE_ALL shows only the combined panel.
                    IR_Visible = Visibility.Collapsed;
                    Red_Visible = Visibility.Collapsed;
                    Green_Visible = Visibility.Collapsed;
                    IR_Red_BothVisible = Visibility.Collapsed;
                    IR_Green_BothVisible = Visibility.Collapsed;
                    Red_Green_BothVisible = Visibility.Collapsed;
                    MergeAll_Visible = Visibility.Visible;
                    IR_Red_SeparateVisible = Visibility.Collapsed;
                    IR_Green_SeparateVisible = Visibility.Collapsed;
                    Red_Green_SeparateVisible = Visibility.Collapsed;
                }
                else if (group_type == GROUP_TYPE_SWO2.SEPARATE_LED)
                {
                    // SEPARATE_LED shows the three single-LED panels and hides every paired and
                    // merged panel.
                    IR_Visible = Visibility.Visible;
                    Red_Visible = Visibility.Visible;
                    Green_Visible = Visibility.Visible;
                    IR_Red_BothVisible = Visibility.Collapsed;
                    IR_Green_BothVisible = Visibility.Collapsed;
                    Red_Green_BothVisible = Visibility.Collapsed;
                    MergeAll_Visible = Visibility.Collapsed;
                    IR_Red_SeparateVisible = Visibility.Collapsed;
                    IR_Green_SeparateVisible = Visibility.Collapsed;
                    Red_Green_SeparateVisible = Visibility.Collapsed;
                }
                else if (group_type == GROUP_TYPE_SWO2.IR_RED_BOTH)
                {
                    // Each pair grouping shows that pair's combined or separate panel plus the
                    // single panel of the LED left out: IR and Red leave Green, IR and Green leave
                    // Red, Red and Green leave IR. It then bolds the matching merge option.
                    IR_Visible = Visibility.Collapsed;
                    Red_Visible = Visibility.Collapsed;
                    Green_Visible = Visibility.Visible;
                    IR_Red_BothVisible = Visibility.Visible;
                    IR_Green_BothVisible = Visibility.Collapsed;
                    Red_Green_BothVisible = Visibility.Collapsed;
                    IR_Red_SeparateVisible = Visibility.Collapsed;
                    IR_Green_SeparateVisible = Visibility.Collapsed;
                    Red_Green_SeparateVisible = Visibility.Collapsed;
                    MergeAll_Visible = Visibility.Collapsed;
                    Merge_IR_Red_FontWeight = FontWeights.Bold;
                }
                else if (group_type == GROUP_TYPE_SWO2.IR_RED_SEPARATE)
                {
                    IR_Visible = Visibility.Collapsed;
                    Red_Visible = Visibility.Collapsed;
                    Green_Visible = Visibility.Visible;
                    IR_Red_BothVisible = Visibility.Collapsed;
                    IR_Green_BothVisible = Visibility.Collapsed;
                    Red_Green_BothVisible = Visibility.Collapsed;
                    IR_Red_SeparateVisible = Visibility.Visible;
                    IR_Green_SeparateVisible = Visibility.Collapsed;
                    Red_Green_SeparateVisible = Visibility.Collapsed;
                    MergeAll_Visible = Visibility.Collapsed;
                    Merge_IR_Red_FontWeight = FontWeights.Bold;
                }
                else if (group_type == GROUP_TYPE_SWO2.IR_GREEN_BOTH)
                {
                    IR_Visible = Visibility.Collapsed;
                    Red_Visible = Visibility.Visible;
                    Green_Visible = Visibility.Collapsed;
                    IR_Red_BothVisible = Visibility.Collapsed;
                    IR_Green_BothVisible = Visibility.Visible;
                    Red_Green_BothVisible = Visibility.Collapsed;
                    IR_Red_SeparateVisible = Visibility.Collapsed;
                    IR_Green_SeparateVisible = Visibility.Collapsed;
                    Red_Green_SeparateVisible = Visibility.Collapsed;
                    MergeAll_Visible = Visibility.Collapsed;
                    Merge_IR_Green_FontWeight = FontWeights.Bold;
                }
                else if (group_type == GROUP_TYPE_SWO2.IR_GREEN_SEPARATE)
                {
                    IR_Visible = Visibility.Collapsed;
                    Red_Visible = Visibility.Visible;
                    Green_Visible = Visibility.Collapsed;
                    IR_Red_BothVisible = Visibility.Collapsed;
                    IR_Green_BothVisible = Visibility.Collapsed;
                    Red_Green_BothVisible = Visibility.Collapsed;
                    IR_Red_SeparateVisible = Visibility.Collapsed;
                    IR_Green_SeparateVisible = Visibility.Visible;
                    Red_Green_SeparateVisible = Visibility.Collapsed;
                    MergeAll_Visible = Visibility.Collapsed;
                    Merge_IR_Green_FontWeight = FontWeights.Bold;
                }
                else if (group_type == GROUP_TYPE_SWO2.RED_GREEN_BOTH)
                {
                    IR_Visible = Visibility.Visible;
                    Red_Visible = Visibility.Collapsed;
                    Green_Visible = Visibility.Collapsed;
                    IR_Red_BothVisible = Visibility.Collapsed;
                    IR_Green_BothVisible = Visibility.Collapsed;
                    Red_Green_BothVisible = Visibility.Visible;
                    IR_Red_SeparateVisible = Visibility.Collapsed;
                    IR_Green_SeparateVisible = Visibility.Collapsed;
                    Red_Green_SeparateVisible = Visibility.Collapsed;
                    MergeAll_Visible = Visibility.Collapsed;
                    Merge_Red_Green_FontWeight = FontWeights.Bold;
                }
                else if (group_type == GROUP_TYPE_SWO2.RED_GREEN_SEPARATE)
                {
                    IR_Visible = Visibility.Visible;
                    Red_Visible = Visibility.Collapsed;
                    Green_Visible = Visibility.Collapsed;
                    IR_Red_BothVisible = Visibility.Collapsed;
                    IR_Green_BothVisible = Visibility.Collapsed;
                    Red_Green_BothVisible = Visibility.Collapsed;
                    IR_Red_SeparateVisible = Visibility.Collapsed;
                    IR_Green_SeparateVisible = Visibility.Collapsed;
                    Red_Green_SeparateVisible = Visibility.Visible;
                    MergeAll_Visible = Visibility.Collapsed;
                    Merge_Red_Green_FontWeight = FontWeights.Bold;
                }
                // Listeners are notified after every visibility is set. The settings callbacks
                // then run, view first and view model second, and each is skipped when unassigned.
                OnPropertyChanged("SWO2_GROUP");
                m_setting.SwO2_GroupByChanged_ViewUpdate?.Invoke();
                m_setting.SwO2_GroupByChanged_ViewModelUpdate?.Invoke();
            }
        }

        /// <summary>
        /// SwO2 chart defaults are a spacing of 5 on both axes and a vertical range of 60 to 100.
        /// The setters below force values back toward these defaults when they fall outside their
        /// windows.
        /// </summary>
        private double xaxis_separator_swo2 = 5.0;
        private double yaxis_separator_swo2 = 5.0;
        private double _yAxis_MinValue_swo2 = 60;
        private double _yAxis_MaxValue_swo2 = 100;

        /// <summary>
        /// The Y tick and Y range modes reuse the X_AXIS_TICK enum. All three start AUTO, in which
        /// the matching value is held as NaN.
        /// </summary>
        private X_AXIS_TICK _x_axis_tick = X_AXIS_TICK.AUTO;
        private X_AXIS_TICK _y_axis_tick = X_AXIS_TICK.AUTO;
        private X_AXIS_TICK _y_axis_range = X_AXIS_TICK.AUTO;

        public X_AXIS_TICK X_AXIS_TICK_TYPE
        {
            get { return _x_axis_tick; }
            set
            {
                _x_axis_tick = value;
                if (value == X_AXIS_TICK.AUTO)
                {
                    // NaN survives the separator's clamp and leaves X_AxisSeparator_Prev alone, so
                    // the last manual spacing stays remembered.
                    X_AxisSeparator = Double.NaN;
                }
                else
                {
                    // Leaving AUTO acts only when the separator is NaN or infinite. Both
                    // XAxisSelection branches copy X_AxisSeparator_Prev back through the clamping
                    // setter, so a remembered 10 comes back as 10.
                    if (Double.IsNaN(X_AxisSeparator) || Double.IsInfinity(X_AxisSeparator))
                    {
                        if (m_setting.XAxisSelection == 1) //Means 1 Second Data.
                        {
                            if (Double.IsNaN(X_AxisSeparator) || Double.IsInfinity(X_AxisSeparator))
                            {
                                X_AxisSeparator = X_AxisSeparator_Prev;
                            }

                            // After the restore, the separator and Prev hold the same number, so
                            // this keeps them paired.
                            X_AxisSeparator_Prev = X_AxisSeparator;
                        }
                        else
                        {
                            if (Double.IsNaN(X_AxisSeparator) || Double.IsInfinity(X_AxisSeparator))
                            {
                                X_AxisSeparator = X_AxisSeparator_Prev;
                            }

                            X_AxisSeparator_Prev = X_AxisSeparator;
                        }
                    }
                }
                OnPropertyChanged("X_AXIS_TICK_TYPE");
            }
        }

        public X_AXIS_TICK Y_AXIS_TICK_TYPE
        {
            get { return _y_axis_tick; }
            set
            {
                _y_axis_tick = value;
                if (value == X_AXIS_TICK.AUTO)
                {
                    // AUTO stores NaN, which the setter keeps without touching
                    // Y_AxisSeparator_Prev.
                    Y_AxisSeparator = Double.NaN;
                }
                else
                {
                    // Switching back restores the remembered spacing only when the current value
                    // is not a finite number. The next line re-records whatever manual value is
                    // then shown.
                    if (Double.IsNaN(Y_AxisSeparator) || Double.IsInfinity(Y_AxisSeparator))
                    {
                        Y_AxisSeparator = Y_AxisSeparator_Prev;
                    }
                    Y_AxisSeparator_Prev = Y_AxisSeparator;
                }
                OnPropertyChanged("Y_AXIS_TICK_TYPE");
            }
        }

        public X_AXIS_TICK Y_AXIS_RANGE_TYPE
        {
            get { return _y_axis_range; }
            set
            {
                _y_axis_range = value;
                if (value == X_AXIS_TICK.AUTO)
                {
                    // Each NaN goes through its bound's setter, which keeps NaN and leaves the
                    // matching Prev untouched.
                    Y_Axis_MinValue = Double.NaN;
                    Y_Axis_MaxValue = Double.NaN;
                }
                else
                {
                    // The minimum and maximum are refilled independently, each from its own
                    // remembered value, so one finite bound is left as it is.
                    if (Double.IsNaN(Y_Axis_MinValue) || Double.IsInfinity(Y_Axis_MinValue))
                    {
                        Y_Axis_MinValue = Y_Axis_MinValue_Prev;
                    }
                    if (Double.IsNaN(Y_Axis_MaxValue) || Double.IsInfinity(Y_Axis_MaxValue))
                    {
                        Y_Axis_MaxValue = Y_Axis_MaxValue_Prev;
                    }
                }
                OnPropertyChanged("Y_AXIS_RANGE_TYPE");
            }
        }

        public double X_AxisSeparator_SWO2
        {
            get { return xaxis_separator_swo2; }
            set
            {
                xaxis_separator_swo2 = value;
                // Values below 1 or from 5000 up fall back to 5. The result, NaN included, is also
                // written to m_setting, whose copy the tick-type properties below read and change.
                if (xaxis_separator_swo2 < 1 || xaxis_separator_swo2 >= 5000)
                {
                    xaxis_separator_swo2 = 5;
                }
                m_setting.X_AxisSeparator_SWO2 = xaxis_separator_swo2;
                OnPropertyChanged("X_AxisSeparator_SWO2");
            }
        }
        public double Y_AxisSeparator_SWO2
        {
            get { return yaxis_separator_swo2; }
            set
            {
                yaxis_separator_swo2 = value;
                // Vertical spacing must lie from 1 up to but not including 100, else it becomes 5;
                // for example 100 becomes 5 and 20 stays 20.
                if (yaxis_separator_swo2 < 1 || yaxis_separator_swo2 >= 100)
                {
                    yaxis_separator_swo2 = 5;
                }
                m_setting.Y_AxisSeparator_SWO2 = yaxis_separator_swo2;
                OnPropertyChanged("Y_AxisSeparator_SWO2");
            }
        }
        public double Y_Axis_MinValue_SWO2
        {
            get { return _yAxis_MinValue_swo2; }
            set
            {
                _yAxis_MinValue_swo2 = value;
                // A minimum outside the window from 60 up to but not including 100 becomes 60. For
                // example 100 becomes 60, 40 becomes 60, and 75 stays 75.
                if (_yAxis_MinValue_swo2 < 60 || _yAxis_MinValue_swo2 >= 100)
                {
                    _yAxis_MinValue_swo2 = 60;
                }
                m_setting.Y_Axis_MinValue_SWO2 = _yAxis_MinValue_swo2;
                OnPropertyChanged("Y_Axis_MinValue_SWO2");
            }
        }
        public double Y_Axis_MaxValue_SWO2
        {
            get { return _yAxis_MaxValue_swo2; }
            set
            {
                _yAxis_MaxValue_swo2 = value;
                // The maximum uses the same window but falls back to 100. Assigning 100 or 120
                // yields 100, 59 also becomes 100, and 90 stays 90.
                if (_yAxis_MaxValue_swo2 < 60 || _yAxis_MaxValue_swo2 >= 100)
                {
                    _yAxis_MaxValue_swo2 = 100;
                }
                m_setting.Y_Axis_MaxValue_SWO2 = _yAxis_MaxValue_swo2;
                OnPropertyChanged("Y_Axis_MaxValue_SWO2");
            }
        }

        /// <summary>
        /// Modes for the SwO2 chart. Their setters change only the values held on m_setting, so the
        /// local *_SWO2 fields above and their change notifications are left alone.
        /// </summary>
        private X_AXIS_TICK _x_axis_tick_swo2 = X_AXIS_TICK.AUTO;
        private X_AXIS_TICK _y_axis_tick_swo2 = X_AXIS_TICK.AUTO;
        private X_AXIS_TICK _y_axis_range_swo2 = X_AXIS_TICK.AUTO;

        public X_AXIS_TICK X_AXIS_TICK_TYPE_SWO2
        {
            get { return _x_axis_tick_swo2; }
            set
            {
                _x_axis_tick_swo2 = value;
                if (value == X_AXIS_TICK.AUTO)
                {
                    // The separator on m_setting is written directly, bypassing
                    // X_AxisSeparator_SWO2 and its clamp.
                    m_setting.X_AxisSeparator_SWO2 = Double.NaN;
                }
                else
                {
                    // Leaving AUTO fills a NaN or infinite separator with a fixed spacing rather
                    // than a remembered one: 5 when XAxisSelection is 1 and 50 otherwise.
                    if (Double.IsNaN(m_setting.X_AxisSeparator_SWO2) || Double.IsInfinity(m_setting.X_AxisSeparator_SWO2))
                    {
                        if (m_setting.XAxisSelection == 1)
                        {
                            m_setting.X_AxisSeparator_SWO2 = 5;
                        }
                        else
                        {
                            m_setting.X_AxisSeparator_SWO2 = 50;
                        }
                    }
                }
                OnPropertyChanged("X_AXIS_TICK_TYPE_SWO2");
            }
        }

        public X_AXIS_TICK Y_AXIS_TICK_TYPE_SWO2
        {
            get { return _y_axis_tick_swo2; }
            set
            {
                _y_axis_tick_swo2 = value;
                if (value == X_AXIS_TICK.AUTO)
                {
                    // Like the Y tick mode above, this uses the remembered-value pattern, but the
                    // remembered spacing lives on m_setting as Y_AxisSeparator_SWO2_Prev.
                    m_setting.Y_AxisSeparator_SWO2 = Double.NaN;
                }
                else
                {
                    // A NaN or infinite spacing is restored from the remembered one. The
                    // remembered one is then refreshed from the current value each time a manual
                    // mode is chosen.
                    if (Double.IsNaN(m_setting.Y_AxisSeparator_SWO2) || Double.IsInfinity(m_setting.Y_AxisSeparator_SWO2))
                    {
                        m_setting.Y_AxisSeparator_SWO2 = m_setting.Y_AxisSeparator_SWO2_Prev;
                    }
                    m_setting.Y_AxisSeparator_SWO2_Prev = m_setting.Y_AxisSeparator_SWO2;
                }
                OnPropertyChanged("Y_AXIS_TICK_TYPE_SWO2");
            }
        }

        public X_AXIS_TICK Y_AXIS_RANGE_TYPE_SWO2
        {
            get { return _y_axis_range_swo2; }
            set
            {
                _y_axis_range_swo2 = value;
                if (value == X_AXIS_TICK.AUTO)
                {
                    // Both bounds are cleared on m_setting only; the local Y_Axis_MinValue_SWO2
                    // and Y_Axis_MaxValue_SWO2 keep their last values.
                    m_setting.Y_Axis_MinValue_SWO2 = Double.NaN;
                    m_setting.Y_Axis_MaxValue_SWO2 = Double.NaN;
                }
                else
                {
                    // Each non-finite bound on m_setting is refilled from its own remembered value
                    // there, independently of the other bound.
                    if (Double.IsNaN(m_setting.Y_Axis_MinValue_SWO2) || Double.IsInfinity(m_setting.Y_Axis_MinValue_SWO2))
                    {
                        m_setting.Y_Axis_MinValue_SWO2 = m_setting.Y_Axis_MinValue_SWO2_Prev;
                    }
                    if (Double.IsNaN(m_setting.Y_Axis_MaxValue_SWO2) || Double.IsInfinity(m_setting.Y_Axis_MaxValue_SWO2))
                    {
                        m_setting.Y_Axis_MaxValue_SWO2 = m_setting.Y_Axis_MaxValue_SWO2_Prev;
                    }
                }
                OnPropertyChanged("Y_AXIS_RANGE_TYPE_SWO2");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            // Raises PropertyChanged only when a handler is subscribed; the name passed must match
            // the bound property's name for the binding to refresh.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
