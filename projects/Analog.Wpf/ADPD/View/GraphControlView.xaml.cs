using System.Windows;
using System.Windows.Controls;
using ADPD.Util;

namespace ADPD.View
{
    /// <summary>
    /// One graph of the ADPD view, as ADPDGraphHandler makes it: the chart goes into
    /// adpd_graphContainer; the header shows the slot name, the sample rate and the measured ODR. The math operation's
    /// graph (new GraphControlView(true)) has no sample rate or ODR of its own: it shows only its title.
    /// </summary>
    public partial class GraphControlView : UserControl
    {
        public static readonly DependencyProperty SlotNameCategoryProperty =
            DependencyProperty.Register("SlotNameCategory", typeof(string), typeof(GraphControlView));
        public static readonly DependencyProperty AdpdSampleRateCategoryProperty =
            DependencyProperty.Register("AdpdSampleRateCategory", typeof(string), typeof(GraphControlView));
        public static readonly DependencyProperty AdpdMeasuredODRValueProperty =
            DependencyProperty.Register("AdpdMeasuredODRValue", typeof(string), typeof(GraphControlView));

        public GRAPH_CONTROLS GraphControl_ID { get; set; }

        public ViewState ViewState { get; set; }

        public string SlotNameCategory
        {
            get { return (string)GetValue(SlotNameCategoryProperty); }
            set { SetValue(SlotNameCategoryProperty, value); }
        }

        public string AdpdSampleRateCategory
        {
            get { return (string)GetValue(AdpdSampleRateCategoryProperty); }
            set { SetValue(AdpdSampleRateCategoryProperty, value); }
        }

        public string AdpdMeasuredODRValue
        {
            get { return (string)GetValue(AdpdMeasuredODRValueProperty); }
            set { SetValue(AdpdMeasuredODRValueProperty, value); }
        }

        public GraphControlView() : this(false)
        {
        }

        public GraphControlView(bool isMathOperation)
        {
            InitializeComponent();
            if (isMathOperation)
            {
                tb_SampleRate.Visibility = Visibility.Collapsed;
                tb_MeasuredODR.Visibility = Visibility.Collapsed;
            }
        }
    }
}
