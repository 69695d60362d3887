using System;
using System.Windows;
using System.Windows.Controls;
using ADPD4x00.Util;

namespace ADPD4x00.View
{
    /// <summary>
    /// One graph of the ADPD4x00 view, as MultiSlotGraphHandler and GraphControlProperties use it: the chart goes into
    /// graphContainer; the header shows the sample rate and the measured ODR; its button asks the owner to pop the graph
    /// out to a floating window or pin it back (OnNavigationClicked).
    /// </summary>
    public partial class GraphControlView : UserControl
    {
        public static readonly DependencyProperty SampleRateCategoryProperty =
            DependencyProperty.Register("SampleRateCategory", typeof(string), typeof(GraphControlView));
        public static readonly DependencyProperty MeasuredODRValueProperty =
            DependencyProperty.Register("MeasuredODRValue", typeof(string), typeof(GraphControlView));

        public event EventHandler OnNavigationClicked;

        public GRAPH_CONTROLS GraphControl_ID { get; set; }

        private ViewState viewState = ViewState.NONE;
        public ViewState ViewState
        {
            get { return viewState; }
            set
            {
                viewState = value;
                btn_Navigation.Content = value == ViewState.POP_OUT ? "Pin" : "Pop out";
            }
        }

        public string SampleRateCategory
        {
            get { return (string)GetValue(SampleRateCategoryProperty); }
            set { SetValue(SampleRateCategoryProperty, value); }
        }

        public string MeasuredODRValue
        {
            get { return (string)GetValue(MeasuredODRValueProperty); }
            set { SetValue(MeasuredODRValueProperty, value); }
        }

        public GraphControlView()
        {
            InitializeComponent();
        }

        private void btn_Navigation_Click(object sender, RoutedEventArgs e)
        {
            OnNavigationClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
