using System.Collections.Concurrent;
using System.Linq;

namespace MultiviewMAX86178.Util
{
    /// <summary>
    /// to contain Eda impedaence of DigitalPOT or Admittance 
    /// </summary>
    public enum EDA_TYPE
    {
        ADMITTANCE = 0,
        IMPEDANCE
    }

    /// <summary>
    /// contains AMA activity type for AMAverage system
    /// </summary>
    public enum AMA_ACTIVITY
    {
        NO_ACTIVITY = 0,
        OTHER_ACTIVITY,
        ACTIVITY
    }

    /// <summary>
    /// R-R algorithm status
    /// </summary>
    public enum RR_ALGO_STATUS
    {
        SUCCESS = 0,
        BUFFERING,
        RR_NOT_READY,
        ERROR
    }

    /// <summary>
    /// Applciation view state
    /// </summary>
    public enum ViewState
    {
        POP_IN = 0,
        POP_OUT,
        NONE
    }

    /// <summary>
    /// Coordinator view list add or remove task
    /// </summary>
    public enum LIST_TASK
    {
        ADD = 0,
        REMOVE
    }

    /// <summary>
    /// X axis tick type Auto or Manual
    /// </summary>
    public enum X_AXIS_TICK
    {
        AUTO = 0,
        MANUAL
    }

    /// <summary>
    /// Power Setup Module type
    /// </summary>
    public enum PSM_TYPE
    {
        /// <summary>
        /// Only ECG has an explicit value, 0xA shifted left 12 (40960); the following members count
        /// up from it.
        /// </summary>
        ECG = 0x000A << 12,
        PPG,
        SPO2,
        NONE
    }

    /// <summary>
    /// To configure the front end clock
    /// </summary>
    public enum CLOCK_FREQUENCY
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid member.
        /// </summary>
        _32Khz = 1,
        _1Mhz = 2
    };

    /// <summary>
    /// Explicit values 0 to 8; each name encodes which channel each of the two inputs feeds.
    /// </summary>
    public enum INPUT_PAIR
    {
        INPUT_PAIR_DISABLED = 0,
        INx1_CH1__INx2_DISCONNECTED = 1,
        INx1_CH2__INx2_DISCONNECTED = 2,
        INx1_DISCONNECTED__INx2_CH1 = 3,
        INx1_DISCONNECTED__INx2_CH2 = 4,
        INx1_CH1__INx2_CH2 = 5,
        INx1_CH2__INx2_CH1 = 6,
        INx1__INx2_CH1 = 7,
        INx1__INx2_CH2 = 8
    };

    /// <summary>
    /// contains slots index of MAX86178
    /// </summary>
    public enum SLOT_INDEX
    {
        /// <summary>
        /// Zero-based indices; bit-shifted slot IDs elsewhere are derived from these values.
        /// </summary>
        SLOT_A = 0,
        SLOT_B = 1,
        SLOT_C = 2,
        SLOT_D = 3,
        SLOT_E = 4,
        SLOT_F = 5,
        SLOT_G = 6,
        SLOT_H = 7,
        SLOT_I = 8,
        SLOT_J = 9,
        SLOT_K = 10,
        SLOT_L = 11
    }

    public enum BIOZ_TYPE
    {
        EDA = 0,
        RESPIRATION,
        BIOZ
    }

    /// <summary>
    /// Members are implicit indices starting at 0, so inserting a member shifts every later one.
    /// </summary>
    public enum SWO2_LCFG
    {
        // Sample rate is in Hz
        PPG_SAMPLE_RATE,
        // All slot ID are bit shifted values that can be drived from the SLOT_INDEX enum
        GREEN_LED_SLOT,
        RED_LED_SLOT_SOUTH,
        IR_LED_SLOT_SOUTH,
        RED_LED_SLOT_NORTH,
        IR_LED_SLOT_NORTH,
        RED_LED_SLOT_EAST,
        IR_LED_SLOT_EAST,
        RED_LED_SLOT_WEST,
        IR_LED_SLOT_WEST,
        // Calibration coefficients are stored as integer by multipling by 1000
        CALIB_COEFF_SLOPE_SOUTH,
        CALIB_COEFF_INTERCEPT_SOUTH,
        CALIB_COEFF_SLOPE_NORTH,
        CALIB_COEFF_INTERCEPT_NORTH,
        CALIB_COEFF_SLOPE_EAST,
        CALIB_COEFF_INTERCEPT_EAST,
        CALIB_COEFF_SLOPE_WEST,
        CALIB_COEFF_INTERCEPT_WEST,
        // Confidence is in percentage
        CONFIDENCE_THRESHOLD,

        // Channel selection flag for 2 input pairs
        // bits 0,1,2 for INx1
        // bits 3,4,5 for INx2
        // bit allocation: MSB-> AF LN LS IN IS AN LW IW AW <-LSB
        // This is a mix of spatial and positional distribution with channels 
        // bits reserved for greeen or red leds that would be handled individually
        // 1 represent ON and 0 represent OFF
        // lower case i => IR, lower case r => red, lower case g => green,
        // capital letters indicate channel 'A' => ambient, 'S' => south, 'I' => IR, 'L' => left
        // direction of PCB is to enhance the readability 

        // NG => NO Green; GE => Green and IR; GNE => Green; GA => GNE + additional, GE => Green + IR

        // +-------------+-------------+-------+-------+-------+-------+-------+-------+-------+-------+-------+            
        // |             | Bit         |   7   |   6   |   5   |   4   |   3   |   2   |   1   |   0   | Mask  | 
        // |             |             |   X   |   X   |   AF  |   I   |   A   |   S   |   W   |   N   |       |
        // +============================+=======+=======+=======+=======+=======+=======+=======+=======+=======+====
        // |  INx1 (LSBs)  | Configuration                        |                           | Channel Symbol|
        // |---------------|----------------------------------------------------------------------|---------------|----
        // | 0             | NULL        |   0   |   0   |   0   |   0   |   0   |   0   |   0   |   0   |   0   |  -- 
        // | CH1           | Green       |   0   |   0   |   0   |   0   |   0   |   0   |   0   |   1   |   1   |  G1
        // | CH2           | Red         |   0   |   0   |   0   |   0   |   0   |   0   |   1   |   0   |   2   |  R1
        // | CH3           | NULL        |   0   |   0   |   0   |   0   |   0   |   0   |   1   |   1   |   3   |  -- 
        // | CH4           | NULL        |   0   |   0   |   0   |   0   |   0   |   1   |   0   |   0   |   4   |  -- 
        // | CH5           | South       |   0   |   0   |   0   |   0   |   0   |   1   |   0   |   1   |   5   |  SN 
        // | CH6           | South + IR  |   0   |   0   |   0   |   0   |   0   |   1   |   1   |   0   |   6   |  SP 
        // | CH7           | West        |   0   |   0   |   0   |   0   |   0   |   1   |   1   |   1   |   7   |  WN 
        // | CH8           | West + IR   |   0   |   0   |   0   |   0   |   1   |   0   |   0   |   0   |   8   |  WP 
        // | CH9           | Ambient     |   0   |   0   |   0   |   0   |   1   |   0   |   0   |   1   |   9   |  A1
        // | CH10          | Ambient + IR|   0   |   0   |   0   |   0   |   1   |   0   |   1   |   0   |  10   |  A2
        // | CH11          | ---         |   -   |   -   |   -   |   -   |   -   |   -   |   -   |   -   |   -   | 
        // +===============+=============+=======+=======+=======+=======+=======+=======+=======+=======+=======+^
        // |  INx2 (MSBs)  | Configuration                        |                           | Channel Symbol||
        // |---------------|----------------------------------------------------------------------|---------------||
        // | 0             | NULL        |   0   |   0   |   0   |   0   |   0   |   0   |   0   |   0   |   0   |||
        // | CH1           | Green       |   0   |   0   |   0   |   0   |   0   |   0   |   0   |   1   |   1   |||
        // | CH2           | Red         |   0   |   0   |   0   |   0   |   0   |   0   |   1   |   0   |   2   |||
        // | CH3           | NULL        |   0   |   0   |   0   |   0   |   0   |   0   |   1   |   1   |   3   |||
        // | CH4           | NULL        |   0   |   0   |   0   |   0   |   0   |   1   |   0   |   0   |   4   |||
        // | CH5           | South       |   0   |   0   |   0   |   0   |   0   |   1   |   0   |   1   |   5   |||
        // | CH6           | South + IR  |   0   |   0   |   0   |   0   |   0   |   1   |   1   |   0   |   6   |||
        // | CH7           | West        |   0   |   0   |   0   |   0   |   0   |   1   |   1   |   1   |   7   |||
        // | CH8           | West + IR   |   0   |   0   |   0   |   0   |   1   |   0   |   0   |   0   |   8   |||
        // | CH9           | Ambient     |   0   |   0   |   0   |   0   |   1   |   0   |   0   |   1   |   9   |||
        // | CH10          | Ambient + IR|   0   |   0   |   0   |   0   |   1   |   0   |   1   |   0   |  10   |||
        // | CH11          | ---         |   -   |   -   |   -   |   -   |   -   |   -   |   -   |   -   |   -   |||
        // +---------------+-------------+-------+-------+-------+-------+-------+-------+-------+-------+-------+|
        // |               if(IN1 = ANY && IN2 = GNE) OR (IN1 = GNE && IN2 = ANY) || ------------ || -> O -- O --  +|31
        // |               if(IN1 = ANY && IN2 = G)                                || -------------------> Op -----|31
        // |               if(IN1 = G && IN2 = ANY)                                ||              <-------- Ol <---|31 
        // |               if(IN1 = ANY && IN2 = GE)  OR (IN1 = GE && IN2 = ANY)   || -------O-Op ---O- P --- O- P -+|23
        // |               if(IN1 = ANY && IN2 = GNE )                             || -------------------> || --->+||SPO2
        // |               if(IN1 = GNE && IN2 = ANY )                             ||  ||   <--- || <--------   |||21
        // |               if(IN1 = ANY && IN2 = GE  )                             || ----> || ---> || ----->   |||19
        // |               if(IN1 = GE && IN2 = ANY  )                             || ||<---------------O- O <-+|19
        // +---------------+-------------------------+-------+-------+-------+-------+-------+-------+-------+-------+
        CHANNEL_SELECTION_FLAG
    }

    /// <summary>
    /// Values are implicit from 0; the order of the members defines their numeric meaning.
    /// </summary>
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
    };
}
