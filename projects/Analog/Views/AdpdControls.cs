/*
 * Declares three zero-based enumerations for graph controls, x-axes and slot channel types, each
 * closed by a NONE member whose value equals the count of the members before it.
 */
namespace Analog.Views
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Data;
    using global::System.Drawing;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Windows.Forms;

    public enum GRAPH_CONTROLS
    {
        GRAPH_CONTROL_1 = 0,
        GRAPH_CONTROL_2,
        GRAPH_CONTROL_3,
        GRAPH_CONTROL_4,
        GRAPH_CONTROL_5,
        GRAPH_CONTROL_6,
        GRAPH_CONTROL_7,
        GRAPH_CONTROL_8,
        GRAPH_CONTROL_9,
        GRAPH_CONTROL_10,
        GRAPH_CONTROL_11,
        GRAPH_CONTROL_12,
        /// <summary>
        /// GRAPH_CONTROL_1 is 0, so GRAPH_CONTROL_12 is 11 and NONE is 12.
        /// </summary>
        NONE
    }

    public enum XAXIS_INDEX
    {
        X1AXIS = 0,
        X2AXIS,
        /// <summary>
        /// X1AXIS is 0 and X2AXIS is 1, so NONE is 2.
        /// </summary>
        NONE
    }

    public enum SLOT_CHANNEL_TYPE
    {
        D1 = 0,
        S1,
        L1,
        D2,
        S2,
        L2,
        /// <summary>
        /// D1 through L2 take 0 to 5, so NONE is 6.
        /// </summary>
        NONE
    }
}
