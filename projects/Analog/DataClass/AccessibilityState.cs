/*
 * Groups enable flags into a tree of nested classes, one class per window or group of controls,
 * with a string at every leaf. Each property that holds a nested class is created at construction,
 * so a new instance already has the whole tree and can be walked without null checks. Only the
 * string leaves start out null, which is neither "True" nor "False".
 */
namespace Analog.DataClass
{
    /// <summary>
    /// Which controls are enabled ("True"/"False"), by tool strip, settings window and high-level configuration window.
    /// </summary>
    public class AccessibilityState
    {
        public ToolStripState toolstrip { get; set; } = new ToolStripState();
        public SettingsState settings { get; set; } = new SettingsState();
        public HighlevelConfigState highlevel_config { get; set; } = new HighlevelConfigState();

        public class ToolStripState
        {
            public string play { get; set; }
            public string stop { get; set; }
            public string pause { get; set; }
        }

        public class SettingsState
        {
            public ADPDSettings S_ADPD { get; set; } = new ADPDSettings();
            public ADXLSettings S_ADXL { get; set; } = new ADXLSettings();
            public BIASettings S_BIA { get; set; } = new BIASettings();
            public MultiLEDSettings S_MultiLED { get; set; } = new MultiLEDSettings();
        }

        public class ADPDSettings
        {
            public string static_agc { get; set; }
            public string dynamic_agc { get; set; }
            public string recalibration { get; set; }
        }

        public class ADXLSettings
        {
            public string pedometer { get; set; }
        }

        public class BIASettings
        {
            public string BCM_Config { get; set; }
            public string DFT { get; set; }
            public string sample_rate { get; set; }
            /// <summary>
            /// Sweep_Window sits one level deeper than the other BIA settings, under S_BIA.
            /// </summary>
            public SweepWindowState Sweep_Window { get; set; } = new SweepWindowState();
        }

        public class SweepWindowState
        {
            public string DAC_voltage { get; set; }
            public string apply { get; set; }
            public string cancel { get; set; }
            public string fixed_freq { get; set; }
            public string start_freq { get; set; }
            public string stop_freq { get; set; }
            public string sweep_index { get; set; }
            public string sweep_log { get; set; }
            public string sweep_point { get; set; }
        }

        public class MultiLEDSettings
        {
            /// <summary>
            /// Has one static AGC flag per LED colour (G, R, IR, B), but a single dynamic_agc and a
            /// single recalibration flag for the whole group.
            /// </summary>
            public string static_agc_G { get; set; }
            public string static_agc_R { get; set; }
            public string static_agc_IR { get; set; }
            public string static_agc_B { get; set; }
            public string dynamic_agc { get; set; }
            public string recalibration { get; set; }
        }

        public class HighlevelConfigState
        {
            public ADPDHighlevel H_ADPD { get; set; } = new ADPDHighlevel();
            /// <summary>
            /// H_ADXL and H_EDA share ApplyState, so each carries only an apply flag, while H_ADPD
            /// has its own six-flag type.
            /// </summary>
            public ApplyState H_ADXL { get; set; } = new ApplyState();
            public ApplyState H_EDA { get; set; } = new ApplyState();
        }

        public class ADPDHighlevel
        {
            public string load_dcfg { get; set; }
            public string save_dcfg { get; set; }
            public string apply { get; set; }
            public string reset { get; set; }
            public string register_dump { get; set; }
            public string chipview { get; set; }
        }

        /// <summary>
        /// Reused by more than one high-level window that has a lone apply flag.
        /// </summary>
        public class ApplyState
        {
            public string apply { get; set; }
        }
    }
}
