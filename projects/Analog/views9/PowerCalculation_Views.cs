namespace Analog.Views
{
    /// <summary>
    /// The power calculation windows of the smoke and gesture high-level windows: the same window as
    /// PowerCalculation, one instance for each of those views.
    /// </summary>
    public class PowerCalculation_Smoke : PowerCalculation
    {
        private static PowerCalculation_Smoke m_instance;

        public static new PowerCalculation_Smoke Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new PowerCalculation_Smoke();
                return m_instance;
            }
        }
    }

    public class PowerCalculation_Gesture : PowerCalculation
    {
        private static PowerCalculation_Gesture m_instance;

        public static new PowerCalculation_Gesture Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new PowerCalculation_Gesture();
                return m_instance;
            }
        }
    }
}
