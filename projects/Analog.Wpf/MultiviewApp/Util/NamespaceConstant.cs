namespace MultiviewApp.Util
{
    // The enums the multiview app's files use; values as the MAX86178 multiview's (MultiviewMAX86178.Util) have them.

    /// <summary>EDA shown as admittance or impedance.</summary>
    public enum EDA_TYPE
    {
        ADMITTANCE = 0,
        IMPEDANCE
    }

    /// <summary>X axis tick type, auto or manual.</summary>
    public enum X_AXIS_TICK
    {
        AUTO = 0,
        MANUAL
    }

    /// <summary>Power setup module type.</summary>
    public enum PSM_TYPE
    {
        ECG = 0x000A << 12,
        PPG,
        SPO2,
        NONE
    }

    /// <summary>How the SwO2 view groups its LED channels.</summary>
    public enum GROUP_TYPE_SWO2
    {
        MERGE_ALL = 0,
        SEPARATE_LED,
        IR_RED_BOTH,
        IR_RED_SEPARATE,
        IR_GREEN_BOTH,
        IR_GREEN_SEPARATE,
        RED_GREEN_BOTH,
        RED_GREEN_SEPARATE
    }

    /// <summary>An application view's state.</summary>
    public enum ViewState
    {
        POP_IN = 0,
        POP_OUT,
        NONE
    }
}
