// Stand-in for the project's customised ZedGraph Symbol members FirstSymbolScaleFactor and AdvancedGraphMode, drawn by the ZedGraphControl stand-in.
extern alias ZG;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZedGraph
{
    /// <summary>
    /// The symbol size options of the project's ZedGraph build: the first symbol of a curve (its oldest point) is
    /// drawn at FirstSymbolScaleFactor of the symbol size; in AdvancedGraphMode the sizes grow from that factor at
    /// the first point to the full size at the last one.
    /// </summary>
    public static class SymbolScaleOptions
    {
        internal class Options
        {
            public float FirstSymbolScaleFactor = 1f;
            public bool AdvancedGraphMode;
        }

        private static readonly ConditionalWeakTable<ZG::ZedGraph.Symbol, Options> options = new ConditionalWeakTable<ZG::ZedGraph.Symbol, Options>();

        internal static Options Of(ZG::ZedGraph.Symbol symbol)
        {
            Options o;
            return options.TryGetValue(symbol, out o) ? o : null;
        }

        /// <summary>The scale of the symbol of point <paramref name="index"/> of <paramref name="count"/>.</summary>
        internal static float ScaleOf(Options o, int index, int count)
        {
            if (o.AdvancedGraphMode && count > 1)
                return o.FirstSymbolScaleFactor + (1f - o.FirstSymbolScaleFactor) * index / (count - 1);
            return index == 0 ? o.FirstSymbolScaleFactor : 1f;
        }

        extension(ZG::ZedGraph.Symbol symbol)
        {
            public float FirstSymbolScaleFactor
            {
                get { Options o = Of(symbol); return o == null ? 1f : o.FirstSymbolScaleFactor; }
                set { options.GetOrCreateValue(symbol).FirstSymbolScaleFactor = value; }
            }

            public bool AdvancedGraphMode
            {
                get { Options o = Of(symbol); return o != null && o.AdvancedGraphMode; }
                set { options.GetOrCreateValue(symbol).AdvancedGraphMode = value; }
            }
        }
    }

    public partial class ZedGraphControl
    {
        /// <summary>
        /// Draws the graph; the symbols of curves with symbol scale options are left out of the package's drawing and
        /// drawn here, each at its own scale.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            List<KeyValuePair<ZG::ZedGraph.GraphPane, ZG::ZedGraph.LineItem>> scaled = new List<KeyValuePair<ZG::ZedGraph.GraphPane, ZG::ZedGraph.LineItem>>();
            if (MasterPane != null)
            {
                foreach (ZG::ZedGraph.GraphPane pane in MasterPane.PaneList)
                    foreach (ZG::ZedGraph.CurveItem curve in pane.CurveList)
                    {
                        ZG::ZedGraph.LineItem line = curve as ZG::ZedGraph.LineItem;
                        if (line != null && line.IsVisible && line.Symbol.IsVisible && line.Symbol.Type != ZG::ZedGraph.SymbolType.None &&
                            SymbolScaleOptions.Of(line.Symbol) != null && line.Points != null)
                        {
                            line.Symbol.IsVisible = false;
                            scaled.Add(new KeyValuePair<ZG::ZedGraph.GraphPane, ZG::ZedGraph.LineItem>(pane, line));
                        }
                    }
            }
            try
            {
                base.OnPaint(e);
            }
            finally
            {
                foreach (KeyValuePair<ZG::ZedGraph.GraphPane, ZG::ZedGraph.LineItem> item in scaled)
                    item.Value.Symbol.IsVisible = true;
            }
            foreach (KeyValuePair<ZG::ZedGraph.GraphPane, ZG::ZedGraph.LineItem> item in scaled)
            {
                ZG::ZedGraph.GraphPane pane = item.Key;
                ZG::ZedGraph.LineItem line = item.Value;
                SymbolScaleOptions.Options o = SymbolScaleOptions.Of(line.Symbol);
                float paneScale = pane.CalcScaleFactor();
                ZG::ZedGraph.Axis xAxis = line.GetXAxis(pane), yAxis = line.GetYAxis(pane);
                System.Drawing.Region clip = e.Graphics.Clip;
                e.Graphics.SetClip(pane.Chart.Rect);
                int count = line.Points.Count;
                for (int i = 0; i < count; i++)
                {
                    ZG::ZedGraph.PointPair point = line.Points[i];
                    if (point.IsInvalid)
                        continue;
                    float x = xAxis.Scale.Transform(point.X), y = yAxis.Scale.Transform(point.Y);
                    line.Symbol.DrawSymbol(e.Graphics, pane, (int)x, (int)y, paneScale * SymbolScaleOptions.ScaleOf(o, i, count), false, point);
                }
                e.Graphics.Clip = clip;
            }
        }
    }
}
