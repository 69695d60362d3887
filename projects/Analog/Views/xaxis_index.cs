namespace Analog.Views
{
    /// <summary>
    /// Enumerations of X-Axis index
    /// </summary>
    public enum XAXIS_INDEX
    {
        /// <summary>
        /// X-Axis1 index.
        /// </summary>
        X1AXIS,

        /// <summary>
        /// X-Axis2 index.
        /// </summary>
        X2AXIS,
        
        /// <summary>
        /// Invalid/Error element
        /// </summary>
        NONE
    }
}
