namespace Analog.NetworkTransferClass
{
    /// <summary>The builders the logging window takes for its saved low-touch configuration: those of M2M2_Class.</summary>
    public partial class GenerateM2M2Commands
    {
        public byte[] m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ()
        {
            return m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ();
        }

        public byte[] m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ()
        {
            return m2m2_inst.m2m2_SENSOR_ADPD_COMMAND_CLOCK_CAL_REQ();
        }

        public byte[] m2m_PM_SYS_CMD_USER_CONFIG_SUMMARY_REQ(byte[] summary)
        {
            return m2m2_inst.m2m_PM_SYS_CMD_USER_CONFIG_SUMMARY_REQ(summary);
        }
    }
}
