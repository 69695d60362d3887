// Stand-in for LiveCharts 0.9's core types (ChartValues, SeriesCollection, mappers, enums): observable collections of the plotted points.
using System;
using System.Collections.ObjectModel;
using LiveCharts.Definitions.Series;

namespace LiveCharts
{
    public enum LegendLocation { None, Top, Bottom, Left, Right }

    public enum AxisPosition { LeftBottom, RightTop }

    /// <summary>The points of one series; the chart redraws when they change.</summary>
    public class ChartValues<T> : ObservableCollection<T>
    {
        public void AddRange(System.Collections.Generic.IEnumerable<T> values)
        {
            foreach (T value in values)
            {
                Add(value);
            }
        }
    }

    /// <summary>The series of one chart; Chart is the chart showing them (null until one does).</summary>
    public class SeriesCollection : ObservableCollection<ISeriesView>
    {
        public object Chart { get; set; }
    }

    /// <summary>Maps a point of type T to its x and y.</summary>
    public class CartesianMapper<T>
    {
        public Func<T, double> XFunc { get; private set; }
        public Func<T, double> YFunc { get; private set; }

        public CartesianMapper<T> X(Func<T, double> x) { XFunc = x; return this; }
        public CartesianMapper<T> Y(Func<T, double> y) { YFunc = y; return this; }
    }

    /// <summary>The mapper used for points of each type.</summary>
    public static class Charting
    {
        static readonly System.Collections.Generic.Dictionary<Type, object> mappers = new System.Collections.Generic.Dictionary<Type, object>();

        public static void For<T>(object mapper)
        {
            mappers[typeof(T)] = mapper;
        }

        public static object GetMapper(Type type)
        {
            object mapper;
            return mappers.TryGetValue(type, out mapper) ? mapper : null;
        }
    }
}

namespace LiveCharts.Configurations
{
    public static class Mappers
    {
        public static CartesianMapper<T> Xy<T>() { return new CartesianMapper<T>(); }
    }
}

namespace LiveCharts.Definitions.Series
{
    public interface ISeriesView
    {
        string Title { get; set; }
        int ScalesYAt { get; set; }
    }
}

namespace LiveCharts.Definitions.Charts { internal static class NamespaceHolder { } }
namespace LiveCharts.Defaults { internal static class NamespaceHolder { } }
namespace LiveCharts.Helpers { internal static class NamespaceHolder { } }
namespace LiveCharts.Geared { internal static class NamespaceHolder { } }
namespace LiveCharts.Events { internal static class NamespaceHolder { } }
