namespace Analog.Views
{
    /// <summary>
    /// Enumerations of Graph Controls
    /// </summary>
    public enum GRAPH_CONTROLS
    {
        /// <summary>
        /// Graph Control 1
        /// </summary>
        GRAPH_CONTROL_1,

        /// <summary>
        /// Graph Control 2
        /// </summary>
        GRAPH_CONTROL_2,

        /// <summary>
        /// Graph Control 3
        /// </summary>
        GRAPH_CONTROL_3,

        /// <summary>
        /// Graph Control 4.
        /// </summary>
        GRAPH_CONTROL_4,

        /// <summary>
        /// Graph Control 5.
        /// </summary>
        GRAPH_CONTROL_5,

        /// <summary>
        /// Graph Control 6.
        /// </summary>
        GRAPH_CONTROL_6,

        /// <summary>
        /// Graph Control 7.
        /// </summary>
        GRAPH_CONTROL_7,

        /// <summary>
        /// Graph Control 8.
        /// </summary>
        GRAPH_CONTROL_8,

        /// <summary>
        /// Graph Control 9.
        /// </summary>
        GRAPH_CONTROL_9,

        /// <summary>
        /// Graph Control 10.
        /// </summary>
        GRAPH_CONTROL_10,

        /// <summary>
        /// Graph Control 11.
        /// </summary>
        GRAPH_CONTROL_11,

        /// <summary>
        /// Graph Control 12.
        /// </summary>
        GRAPH_CONTROL_12,

        /// <summary>
        /// Invalid/Error element
        /// </summary>
        NONE,
    }
}
