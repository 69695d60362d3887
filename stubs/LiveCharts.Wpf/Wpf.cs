// Stand-in for LiveCharts.Wpf 0.9 (CartesianChart, Axis, Separator, Series, LineSeries, StepLineSeries): plain WPF elements holding what the code sets; no drawing.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Wpf
{
    public class Separator : FrameworkElement
    {
        public double Step { get; set; }
        public double StrokeThickness { get; set; }
        public new bool IsEnabled { get; set; } = true;
    }

    public class Axis : FrameworkElement
    {
        /// <summary>
        /// These are plain properties here, not dependency properties as in LiveCharts, so a XAML
        /// binding or style setter on them fails; nothing reads them, since no chart is drawn.
        /// </summary>
        public string Title { get; set; }
        public Brush Foreground { get; set; }
        public double FontSize { get; set; }
        public FontWeight FontWeight { get; set; }
        public double MinValue { get; set; } = double.NaN;
        public double MaxValue { get; set; } = double.NaN;
        public Func<double, string> LabelFormatter { get; set; }
        public Separator Separator { get; set; }
        public bool? DisableAnimations { get; set; }
        public AxisPosition Position { get; set; }
    }

    public class AxesCollection : ObservableCollection<Axis>
    {
    }

    public abstract class Series : FrameworkElement, ISeriesView
    {
        public static readonly DependencyProperty ValuesProperty = DependencyProperty.Register("Values", typeof(IEnumerable), typeof(Series), new PropertyMetadata(null));
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(Series), new PropertyMetadata(null));

        public IEnumerable Values { get { return (IEnumerable)GetValue(ValuesProperty); } set { SetValue(ValuesProperty, value); } }
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        /// <summary>
        /// From here down the properties are plain, not dependency properties as in LiveCharts, so
        /// only Values and Title can be bound.
        /// </summary>
        public Brush Stroke { get; set; }
        public Brush Fill { get; set; }
        public double StrokeThickness { get; set; }
        public DoubleCollection StrokeDashArray { get; set; }
        public int ScalesXAt { get; set; }
        public int ScalesYAt { get; set; }
        public bool DataLabels { get; set; }
    }

    public class LineSeries : Series
    {
        public double LineSmoothness { get; set; }
        public Geometry PointGeometry { get; set; }
    }

    public class StepLineSeries : Series
    {
        public Brush AlternativeStroke { get; set; }
        public Geometry PointGeometry { get; set; }
    }

    /// <summary>The chart: its axes and series; setting Series makes this chart the series' Chart.</summary>
    public class CartesianChart : UserControl
    {
        public static readonly DependencyProperty AxisXProperty = DependencyProperty.Register("AxisX", typeof(AxesCollection), typeof(CartesianChart), new PropertyMetadata(null));
        public static readonly DependencyProperty AxisYProperty = DependencyProperty.Register("AxisY", typeof(AxesCollection), typeof(CartesianChart), new PropertyMetadata(null));
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register("Series", typeof(SeriesCollection), typeof(CartesianChart),
            new PropertyMetadata(null, OnSeriesChanged));

        public CartesianChart()
        {
            AxisX = new AxesCollection();
            AxisY = new AxesCollection();
        }

        public AxesCollection AxisX { get { return (AxesCollection)GetValue(AxisXProperty); } set { SetValue(AxisXProperty, value); } }
        public AxesCollection AxisY { get { return (AxesCollection)GetValue(AxisYProperty); } set { SetValue(AxisYProperty, value); } }
        public SeriesCollection Series { get { return (SeriesCollection)GetValue(SeriesProperty); } set { SetValue(SeriesProperty, value); } }
        public LegendLocation LegendLocation { get; set; }
        public object DataTooltip { get; set; }
        public bool DisableAnimations { get; set; }
        public bool Hoverable { get; set; }

        static void OnSeriesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var old = e.OldValue as SeriesCollection;
            if (old != null)
            {
                old.Chart = null;
            }
            var series = e.NewValue as SeriesCollection;
            if (series != null)
            {
                series.Chart = d;
            }
        }
    }
}

namespace LiveCharts.Wpf.Charts.Base { internal static class NamespaceHolder { } }
