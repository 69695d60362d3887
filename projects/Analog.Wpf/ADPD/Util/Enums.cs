/*
 * Enumerations shared by the ADPD views for slots, axes, graph layout, checkbox state and clock
 * settings.
 */
namespace ADPD.Util
{
    public enum SLOTX
    {
        SLOTA = 0,
        SLOTB = 1,
        /// <summary>
        /// Doubles as the count of single slots: LogManager loops from 0 while i &lt; SLOTAandB to
        /// visit A and B.
        /// </summary>
        SLOTAandB = 2,
    };
    //AXIS TYPE
    public enum AXIS_TYPE
    {
        X_AXIS,
        Y_AXIS
    };

    //XAXIS INDEX
    public enum XAXIS_INDEX
    {
        X1AXIS,
        X2AXIS,
        NONE
    };

    public enum OPERATION
    {
        ADD,
        REMOVE
    };
    //SLOT FORMAT
    public enum SLOT_FORMAT
    {
        ADPDDrv_4CH_16,
        ADPDDrv_4CH_32,
        ADPDDrv_SUM_16,
        ADPDDrv_SUM_32,
        ADPDDrv_SLOT_OFF
    };

    //Checkbox state
    public enum CHECKBOX_STATE
    {
        CHECKED,
        INTERMEDIATE,
        UNCHECKED
    }
    public enum ViewState
    {
        POP_IN,
        POP_OUT,
        NONE
    }
    public enum GRAPH_CONTROLS
    {
        GRAPH_CONTROL_1,
        GRAPH_CONTROL_2,
        GRAPH_CONTROL_MathOperation,
        NONE
    }
    public enum GRAPH_SELECTION
    {
        NO_OVERLAP,
        OVERLAP,
        OPERATION
    }
    public enum XAXIS_SCALE
    {
        SAMPLE,
        SECONDS
    }
    public enum CLOCK_FREQUENCY
    {
        /// <summary>
        /// Values start at 1, so this enum's default value 0 matches no member.
        /// </summary>
        _32Khz = 1,
        _1Mhz = 2
    }
}
