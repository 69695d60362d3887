namespace Analog.DataClass
{
    /// <summary>Run modes of the remote automation (UDP control).</summary>
    public enum AUTOMATION_MODE
    {
        NORMAL_MODE,
        TEST,
        MATH_PERF_PROFILE,
        AUTOMATION_OFF,
        FALSE,
        TRUE,
        ON,
        AUTOMATION,
        _AUTO_TEST_with_board,
        EXE,
        TESTCASE,
        TEST_AUTOMATION,
        TEST_MODE_STOP,
        INTEGRATION_MODE,
        LOGGTESTER,
        DATALOAD,
        SIMULATION_MODE,
        DATA_STORAGE_MODE_ENABLED
    }

    /// <summary>The automation state the remote control sets and the transport reads.</summary>
    public static class UDPStateManager
    {
        // AUTOMATION_OFF: no remote automation (the state the WPF views test for before they update the accessibility state).
        public static AUTOMATION_MODE TEST_MODE = AUTOMATION_MODE.AUTOMATION_OFF;
        public static bool isSimulationStarted = false;
        public static bool isSimulationPlotDone = false;
        public static bool isSimulationDataTransferDone = false;
        public static bool isValidateFilter = false;
        /// <summary>Which controls are enabled, as a UDP client reads it (JSON).</summary>
        public static AccessibilityState globalAccessibilityObj = new AccessibilityState();
    }
}
