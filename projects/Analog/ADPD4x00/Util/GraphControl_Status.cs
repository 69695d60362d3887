/*
 * Pairs one graph control identifier with an enabled flag, defaulting to GRAPH_CONTROL_1 and
 * false.
 */
namespace ADPD4x00.Util
{
    class GraphControl_Status
    {
        public GRAPH_CONTROLS e_graphcontrol { get; set; }

        public bool is_enabled { get; set; }

        public GraphControl_Status()
        {

        }
    }
}
