// Stand-in for the project's customised ZedGraph Fill: the NuGet ZedGraph 5.2.1 Fill plus the (color, visible) constructor the code uses.
extern alias ZG;
using System.Drawing;

namespace ZedGraph
{
    public class Fill : ZG::ZedGraph.Fill
    {
        /// <summary>A solid fill of one color, drawn only when isVisible is set.</summary>
        public Fill(Color color, bool isVisible) : base(color)
        {
            IsVisible = isVisible;
        }

        /// <summary>A solid fill of one color.</summary>
        public Fill(Color color) : base(color)
        {
        }

        public Fill(Color color1, Color color2, float angle) : base(color1, color2, angle)
        {
        }
    }
}
