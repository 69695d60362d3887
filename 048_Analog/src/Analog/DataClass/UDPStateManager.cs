namespace Analog.DataClass
{
    /// <summary>Run modes of the remote automation (UDP control).</summary>
    public enum AUTOMATION_MODE
    {
        NORMAL_MODE,
        TEST,
        MATH_PERF_PROFILE
    }

    /// <summary>The automation state the remote control sets and the transport reads.</summary>
    public static class UDPStateManager
    {
        public static AUTOMATION_MODE TEST_MODE = AUTOMATION_MODE.NORMAL_MODE;
        public static bool isSimulationStarted = false;
    }
}
