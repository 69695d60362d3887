namespace VSM_Tool
{
    // The register, slot and rate codes the logging window reads back from the board. The code states the
    // ADPD107 slot register (0x11), the ADXL362 mode register (0x2C) and the ECG rates in Hz; the other
    // values follow the order of the names.

    /// <summary>ADPD107 registers the logging window reads.</summary>
    public enum ADPD_REGISTER
    {
        ADPD107_SLOT_B = 0x11,
        ADPD107_FSAMPLE_REG,
        ADPD107_DECRATE_REG
    }

    /// <summary>The last bit of the slot-B field in the ADPD107 slot register.</summary>
    public enum BYTE_BYTE
    {
        ADPD107_SLOT_B_BYTE = 7
    }

    /// <summary>The LED combinations of the ADPD107's slots, as the slot register codes them.</summary>
    public enum ADPD_SLOT
    {
        ADPD_REDPLUSIR, ADPD_IR, ADPD_REDPLUSBLUE, ADPD_GREEN, ADPD_OFF,
        ADPD_REDPLUSIR_DUAL, ADPD_IR_DUAL, ADPD_REDPLUSBLUE_DUAL, ADPD_GREEN_DUAL,
        ADPD_REDPLUSIR1_IR2, ADPD_REDPLUSIR1_IR_DUAL, ADPD_REDPLUSIR1_BLUE2, ADPD_REDPLUSIR1_GREEN2,
        ADPD_IR_REDPLUSIR_DUAL, ADPD_IR_DUAL2, ADPD_IR_BLUE_DUAL, ADPD_IR_GREEN_DUAL,
        ADPD_BLUE_REDPLSIR_DUAL, ADPD_BLUE_IR_DUAL, ADPD_BLUE_DUAL, ADPD_BLUE_GREEN_DUAL,
        ADPD_GREEN_REDPLUSIR_DUAL, ADPD_GREEN_IR_DUAL, ADPD_GREEN_BLUE_DUAL, ADPD_GREEN_DUAL2
    }

    /// <summary>ADXL362 registers the logging window writes.</summary>
    public enum ADXL_COMMAND_ID
    {
        ADXL362_OP_MODE_REG = 0x2C
    }

    /// <summary>ECG sampling rates, in Hz.</summary>
    public enum ECGFS
    {
        FS_50 = 50, FS_60 = 60, FS_100 = 100, FS_120 = 120, FS_150 = 150, FS_200 = 200, FS_240 = 240,
        FS_250 = 250, FS_300 = 300, FS_350 = 350, FS_400 = 400, FS_450 = 450, FS_480 = 480, FS_500 = 500
    }

    /// <summary>The ECG lead configuration register's codes.</summary>
    public enum ECGLeadType
    {
        ECG_2LEAD, ECG_3LEAD
    }

    /// <summary>The ECG front ends, in the order of the window's ECG type list.</summary>
    public enum ECGType
    {
        RALDAREN_ECG, AD8232_ECG
    }

    /// <summary>The EDA filter rates, in Hz.</summary>
    public enum EDAFilter
    {
        FS_50 = 50, FS_60 = 60
    }
}
