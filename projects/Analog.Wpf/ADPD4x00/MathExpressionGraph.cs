using System;
using System.Windows;
using LiveCharts.Wpf;
using MVVM_Framework;

namespace ADPD4x00
{
    /// <summary>
    /// The ADPD4x00 view's math expression plot window: one chart of the view model's expression series
    /// (LineSeriesCollectionMathOperation) on its math x axis; closing it tells the view model ("MathExpressionPlottingClosed").
    /// </summary>
    public class MathExpressionGraph : Window
    {
        public MathExpressionGraph(ADPD4x00ViewModel viewModel)
        {
            Title = "Math Expression Plot";
            Width = 800;
            Height = 450;
            DataContext = viewModel;
            CartesianChart chart = new CartesianChart();
            chart.Series = viewModel.LineSeriesCollectionMathOperation;
            chart.AxisX = viewModel.XAxisMathOperation;
            Content = chart;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Mediator.Notify("MathExpressionPlottingClosed", "");
        }
    }
}
