/*
 * Twelve graph control identifiers numbered 0 to 11, with NONE as 12; GraphControlProperties uses
 * NONE as its initial value.
 */
namespace ADPD4x00.Util
{
    public enum GRAPH_CONTROLS
    {
        GRAPH_CONTROL_1 = 0,
        GRAPH_CONTROL_2 = 1,
        GRAPH_CONTROL_3 = 2,
        GRAPH_CONTROL_4 = 3,
        GRAPH_CONTROL_5 = 4,
        GRAPH_CONTROL_6 = 5,
        GRAPH_CONTROL_7 = 6,
        GRAPH_CONTROL_8 = 7,
        GRAPH_CONTROL_9 = 8,
        GRAPH_CONTROL_10 = 9,
        GRAPH_CONTROL_11 = 10,
        GRAPH_CONTROL_12 = 11,
        NONE = 12,
    }
}
