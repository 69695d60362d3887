/*
 * Holds static lookup data for a partial class: register names kept as strings, two small enums of
 * numeric values, a shared settings reference and a single private instance. The strings are
 * compared by value, so changing any text changes which name a lookup finds. Most names are
 * readonly. Four are plain static fields whose defaults match the ADPDCL400x set, and the
 * ADPDCL410x set holds different text for the same four roles. Every field here is set during
 * static initialization, in the order it appears.
 */
using Analog;
using MVVM_Framework;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;
using System.Numerics;
using System.Runtime.CompilerServices;
using MaterialDesignThemes.Wpf;
using MahApps.Metro.Controls;
using Dragablz;
using Xceed.Wpf.Toolkit;

namespace HighlevelMAX86178
{
    public partial class HighlevelMAX86178Param : BaseViewModel
    {
        #region ADPD188 OADC Register Definitions
        /// <summary>
        /// Unlike most fields here, this one is not readonly, so it can be reassigned at run time.
        /// Its default equals ADPDCL400x_REG_FIFO_STATUS, and ADPDCL410x_REG_FIFO_STATUS offers
        /// "INT_STATUS_FIFO" for the same role.
        /// </summary>
        public static string ADPDCL_REG_FIFO_STATUS = "FIFO_STATUS";
        public static readonly string ADPDCL_REG_OSC_TRIM = "OSC_TRIM";
        public static readonly string ADPDCL_REG_OSC32K_TRIM = "OSC32K_TRIM";
        public static readonly string ADPDCL_REG_WAKE1 = "WAKE1";
        public static readonly string ADPDCL_REG_WAKE2 = "WAKE2";
        public static readonly string ADPDCL_REG_EFUSE = "EFUSE";
        public static readonly string ADPDCL_REG_ADC_CTRL1 = "ADC_CTRL1";
        public static readonly string ADPDCL_REG_ADC_CTRL2 = "ADC_CTRL2";
        public static readonly string ADPDCL_REG_ADC_POST = "ADC_POST";
        public static readonly string ADPDCL_REG_REF_CTRL = "REF_CTRL";
        public static readonly string ADPDCL_REG_BIAS_CTRL = "BIAS_CTRL";
        public static readonly string ADPDCL_REG_BIAS_TRIM1 = "BIAS_TRIM1";
        public static readonly string ADPDCL_REG_BIAS_TRIM2 = "BIAS_TRIM2";
        public static readonly string ADPDCL_REG_BG_CTRL = "BG_CTRL";
        public static readonly string ADPDCL_REG_AFE_POWER_FRC = "AFE_POWER_FRC";
        public static readonly string ADPDCL_REG_REF_POWER_FRC = "REF_POWER_FRC";
        public static readonly string ADPDCL_REG_LED_POWER_FRC = "LED_POWER_FRC";
        public static readonly string ADPDCL_REG_TEST_MODE = "TEST_MODE";
        public static readonly string ADPDCL_REG_LED_TRIM = "LED_TRIM";
        public static readonly string ADPDCL_REG_LED_TEST = "LED_TEST";
        public static readonly string ADPDCL_REG_CMCLK_CFG = "CMCLK_CFG";
        public static readonly string ADPDCL_REG_IO_ADJUST = "IO_ADJUST";
        public static readonly string ADPDCL_REG_SCAN_MODE = "SCAN_MODE";
        public static readonly string ADPDCL_REG_I2C_KEY = "I2C_KEY";
        public static readonly string ADPDCL_REG_I2C_ADDR = "I2C_ADDR";
        public static readonly string ADPDCL_REG_TIA_TEST = "TIA_TEST";


        /// <summary>
        /// In this group each value is the field name without its ADPDCL_REG_ prefix; keep that
        /// pattern when adding entries.
        /// </summary>
        public static readonly string ADPDCL_REG_INT_STATUS_DATA = "INT_STATUS_DATA";
        public static readonly string ADPDCL_REG_INT_STATUS_LEV0 = "INT_STATUS_LEV0";
        public static readonly string ADPDCL_REG_INT_STATUS_LEV1 = "INT_STATUS_LEV1";
        public static readonly string ADPDCL_REG_INT_STATUS_TS1 = "INT_STATUS_TS1";
        public static readonly string ADPDCL_REG_INT_STATUS_TS2 = "INT_STATUS_TS2";
        public static readonly string ADPDCL_REG_FIFO_CTL = "FIFO_CTL";
        public static readonly string ADPDCL_REG_INT_ACLEAR = "INT_ACLEAR";

        public static readonly string ADPDCL_REG_CHIP_ID = "CHIP_ID";
        public static readonly string ADPDCL_REG_OSC32M = "OSC32M";
        public static readonly string ADPDCL_REG_OSC32M_CAL = "OSC32M_CAL";
        public static readonly string ADPDCL_REG_OSC1M = "OSC1M";
        public static readonly string ADPDCL_REG_OSC32K = "OSC32K";
        public static readonly string ADPDCL_REG_TS_FREQ = "TS_FREQ";
        public static readonly string ADPDCL_REG_TS_FREQH = "TS_FREQH";
        public static readonly string ADPDCL_REG_SYS_CTL = "SYS_CTL";
        public static readonly string ADPDCL_REG_OPMODE = "OPMODE";
        public static readonly string ADPDCL_REG_STAMP_L = "STAMP_L";
        public static readonly string ADPDCL_REG_STAMP_H = "STAMP_H";
        public static readonly string ADPDCL_REG_STAMPDELTA = "STAMPDELTA";

        public static readonly string ADPDCL_REG_INT_ENABLE_XD = "INT_ENABLE_XD";
        public static readonly string ADPDCL_REG_INT_ENABLE_YD = "INT_ENABLE_YD";
        public static readonly string ADPDCL_REG_INT_ENABLE_XL0 = "INT_ENABLE_XL0";
        public static readonly string ADPDCL_REG_INT_ENABLE_XL1 = "INT_ENABLE_XL1";
        public static readonly string ADPDCL_REG_INT_ENABLE_XT1 = "INT_ENABLE_XT1";
        public static readonly string ADPDCL_REG_INT_ENABLE_XT2 = "INT_ENABLE_XT2";
        public static readonly string ADPDCL_REG_INT_ENABLE_YL0 = "INT_ENABLE_YL0";
        public static readonly string ADPDCL_REG_INT_ENABLE_YL1 = "INT_ENABLE_YL1";
        public static readonly string ADPDCL_REG_INT_ENABLE_YT1 = "INT_ENABLE_YT1";
        public static readonly string ADPDCL_REG_INT_ENABLE_YT2 = "INT_ENABLE_YT2";
        public static readonly string ADPDCL_REG_FIFO_STATUS_BYTES = "FIFO_STATUS_BYTES";

        public static readonly string ADPDCL_REG_INPUT_SLEEP = "INPUT_SLEEP";
        public static readonly string ADPDCL_REG_INPUT_CFG = "INPUT_CFG";
        public static readonly string ADPDCL_REG_GPIO_CFG = "GPIO_CFG";
        public static readonly string ADPDCL_REG_GPIO01 = "GPIO01";
        public static readonly string ADPDCL_REG_GPIO23 = "GPIO23";
        public static readonly string ADPDCL_REG_GPIO_IN = "GPIO_IN";
        public static readonly string ADPDCL_REG_DATA_HOLD_FLAG = "DATA_HOLD_FLAG";
        public static readonly string ADPDCL_REG_FIFO_DATA = "FIFO_DATA";

        /// <summary>
        /// From here to the end of the ADPDCL_REG group, every value ends in an underscore,
        /// matching the fields' trailing _X. Each therefore reads as a prefix rather than a
        /// complete name.
        /// </summary>
        public static readonly string ADPDCL_REG_SIGNAL1_L_X = "SIGNAL1_L_";
        public static readonly string ADPDCL_REG_SIGNAL1_H_X = "SIGNAL1_H_";
        public static readonly string ADPDCL_REG_SIGNAL2_L_X = "SIGNAL2_L_";
        public static readonly string ADPDCL_REG_SIGNAL2_H_X = "SIGNAL2_H_";
        public static readonly string ADPDCL_REG_DARK1_L_X = "DARK1_L_";
        public static readonly string ADPDCL_REG_DARK1_H_X = "DARK1_H_";
        public static readonly string ADPDCL_REG_DARK2_L_X = "DARK2_L_";
        public static readonly string ADPDCL_REG_DARK2_H_X = "DARK2_H_";
        public static readonly string ADPDCL_REG_TS_CTRL_X = "TS_CTRL_";
        public static readonly string ADPDCL_REG_TS_PATH_X = "TS_PATH_";
        public static readonly string ADPDCL_REG_INPUTS_X = "INPUTS_";
        public static readonly string ADPDCL_REG_CATHODE_X = "CATHODE_";
        public static readonly string ADPDCL_REG_AFE_TRIM_X = "AFE_TRIM_";
        public static readonly string ADPDCL_REG_LED_POW12_X = "LED_POW12_";
        public static readonly string ADPDCL_REG_LED_POW34_X = "LED_POW34_";
        public static readonly string ADPDCL_REG_COUNTS_X = "COUNTS_";
        public static readonly string ADPDCL_REG_PERIOD_X = "PERIOD_";
        public static readonly string ADPDCL_REG_LED_PULSE_X = "LED_PULSE_";
        /// <summary>
        /// INTEG_SETUP_X and INTEG_OS_X are writable, as is DATA_FORMAT_X below. Their defaults
        /// match the ADPDCL400x values, and the ADPDCL410x set supplies "INTEG_WIDTH_" and
        /// "INTEG_OFFSET_" instead.
        /// </summary>
        public static string ADPDCL_REG_INTEG_SETUP_X = "INTEG_SETUP_";
        public static string ADPDCL_REG_INTEG_OS_X = "INTEG_OS_";
        public static readonly string ADPDCL_REG_MOD_PULSE_X = "MOD_PULSE_";
        public static readonly string ADPDCL_REG_PATTERN_X = "PATTERN_";
        public static readonly string ADPDCL_REG_ADC_OFF1_X = "ADC_OFF1_";
        public static readonly string ADPDCL_REG_ADC_OFF2_X = "ADC_OFF2_";
        public static string ADPDCL_REG_DATA_FORMAT_X = "DATA_FORMAT_";
        public static readonly string ADPDCL_REG_DATA2_X = "DATA2_";
        public static readonly string ADPDCL_REG_DECIMATE_X = "DECIMATE_";
        public static readonly string ADPDCL_REG_DIGINT_LIT_X = "DIGINT_LIT_";
        public static readonly string ADPDCL_REG_DIGINT_DARK_X = "DIGINT_DARK_";
        public static readonly string ADPDCL_REG_THRESH_CFG_X = "THRESH_CFG_";
        public static readonly string ADPDCL_REG_THRESH0_X = "THRESH0_";
        public static readonly string ADPDCL_REG_THRESH1_X = "THRESH1_";

        /// <summary>
        /// These hold the same text that the four writable ADPDCL_REG fields start with, so
        /// assigning these back to them restores their initial values.
        /// </summary>
        public static readonly string ADPDCL400x_REG_FIFO_STATUS = "FIFO_STATUS";
        public static readonly string ADPDCL400x_REG_INTEG_SETUP_X = "INTEG_SETUP_";
        public static readonly string ADPDCL400x_REG_INTEG_OS_X = "INTEG_OS_";
        public static readonly string ADPDCL400x_REG_DATA_FORMAT_X = "DATA_FORMAT_";

        /// <summary>
        /// These are alternative names for the same four roles. Copying them into the writable
        /// ADPDCL_REG fields changes what every later read of those static fields returns.
        /// </summary>
        public static readonly string ADPDCL410x_REG_FIFO_STATUS = "INT_STATUS_FIFO";
        public static readonly string ADPDCL410x_REG_INTEG_SETUP_X = "INTEG_WIDTH_";
        public static readonly string ADPDCL410x_REG_INTEG_OS_X = "INTEG_OFFSET_";
        public static readonly string ADPDCL410x_REG_DATA_FORMAT_X = "DATA1_";
        #endregion

        #region MAX86178 Register Address
        /// <summary>
        /// Register addresses are kept as an enum, so a cast such as
        /// (byte)RegisterAddress.ACTIVE_CHANNELS gives 0x21.
        /// </summary>
        public enum RegisterAddress
        {
            ACTIVE_STREAMS = 0x20,
            ACTIVE_CHANNELS = 0x21,
            /// <summary>
            /// The two addresses are adjacent, 0x28 then 0x29, and their names mark them as the
            /// high and low bytes of one value.
            /// </summary>
            TSFREQ_MSB = 0x28,
            TSFREQ_LSB = 0x29
        }
        #endregion
        /// <summary>
        /// Each member's underlying value equals its rate in hertz, so (int)ODR.Freq_100Hz is 100
        /// and (ODR)50 gives Freq_50Hz. Other integers still cast to ODR without error but match no
        /// named member.
        /// </summary>
        public enum ODR
        {
            Freq_25Hz = 25,
            Freq_50Hz = 50,
            Freq_100Hz = 100
        }
        /// <summary>
        /// This field reads Instance once, when the class's static fields are initialized. A later
        /// change to what Instance returns is not seen through this field, though changes made
        /// inside the same object are. The field is public and not readonly, so any code can
        /// replace it.
        /// </summary>
        public static Analog.NetworkTransferClass.VSM_Settings_State settingsState = Analog.NetworkTransferClass.VSM_Settings_State.Instance;

        /// <summary>
        /// Only the first member has an explicit value, so REMOTE is 0, LOCAL is 1 and NONE is 2.
        /// </summary>
        private enum LOADCFG_TYPE
        {
            REMOTE = 0,
            LOCAL,
            NONE
        }

        /// <summary>
        /// This instance is created once during static initialization and, being readonly, the
        /// reference never changes. It is declared after settingsState, so settingsState is already
        /// assigned when this constructor runs.
        /// </summary>
        private static readonly HighlevelMAX86178Param m_instance = new HighlevelMAX86178Param();
    }
}
