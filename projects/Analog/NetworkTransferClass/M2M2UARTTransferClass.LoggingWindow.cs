using System;
using System.Collections.Generic;
using System.Linq;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The requests the logging window sends: the LCFG fields
    /// of the PPG/ECG/EDA applications, the EDA filter and dynamic scaling, the PPG and ADXL default
    /// configurations, the low-touch activation and the configuration log on the watch's file system.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The EDA LCFG field the filter code goes to.</summary>
        const byte EDA_FILTER_LCFG_FIELD = 0x00;

        /// <summary>
        /// Reads one LCFG field (one op: field and a 32-bit value) of an application; the reply
        /// carries the op count at 10, the field at 11 and its value from 12, little-endian.
        /// </summary>
        bool ReadLcfgField(ushort destination, byte command, byte field, ref uint value, string name)
        {
            if (is_not_responding)
                return false;
            Drain(registerDataQueue);
            byte[] payload = new byte[] { 1, field, 0, 0, 0, 0 };
            if (!SendAndWait(ViewRequest(destination, command, payload), name))
                return false;
            byte[] reply = TakeReply(registerDataQueue, destination, (byte)(command + 1));
            if (reply == null || reply.Length < 16 || reply[11] != field)
                return false;
            value = BitConverter.ToUInt32(reply, 12);
            return true;
        }

        /// <summary>Writes one LCFG field (one op: field and its 32-bit value) of an application.</summary>
        bool WriteLcfgField(ushort destination, byte command, byte field, uint value, string name)
        {
            if (is_not_responding)
                return false;
            List<byte> payload = new List<byte> { 1, field };
            payload.AddRange(BitConverter.GetBytes(value));
            return SendAndWait(ViewRequest(destination, command, payload.ToArray()), name);
        }

        /// <summary>
        /// Reads an LCFG field of the current application (BCM, ECG, EDA, else PPG), the
        /// applications Lcfg_WriteRegiser writes to.
        /// </summary>
        public bool Read_lcfgRegister(byte field, ref uint value)
        {
            switch (m2m2_cmd.ApplicationType)
            {
                case M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION:
                    return ReadLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_BCM, M2M2CommandSerializer.RALDAREN_MAIL_BCM_APP_CMD_READ_LCFG_REQ, field, ref value, "LCFG READ");
                case M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION:
                    return ReadLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_ECG_CMD_READ_LCFG_REQ, field, ref value, "LCFG READ");
                case M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION:
                    return ReadLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_EDA_IMPEDANCE_CMD_READ_LCFG_REQ, field, ref value, "LCFG READ");
                default:
                    return ReadLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_PPG_CMD_READ_LCFG_REQ, field, ref value, "LCFG READ");
            }
        }

        /// <summary>Writes an LCFG field of the ECG application (e.g. 0x2 the ECG/EDA type, 0x5 the electrode type).</summary>
        public bool ECG_WriteRegiser(byte field, uint value)
        {
            return WriteLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_ECG_CMD_WRITE_LCFG_REQ, field, value, "ECG LCFG WRITE");
        }

        /// <summary>Reads an LCFG field of the ECG application (0x0 the sample rate, 0x2 the lead type, 0x5 the electrode type).</summary>
        public bool ECG_ReadRegister(byte field, ref uint value)
        {
            return ReadLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_ECG, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_ECG_CMD_READ_LCFG_REQ, field, ref value, "ECG LCFG READ");
        }

        /// <summary>Writes the EDA filter code (0: 50 Hz, 1: 60 Hz).</summary>
        public bool EDA_Filter(byte filter)
        {
            return WriteLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ, EDA_FILTER_LCFG_FIELD, filter, "EDA FILTER WRITE");
        }

        /// <summary>Reads the EDA filter code (0: 50 Hz, 1: 60 Hz).</summary>
        public bool Read_EDA_Filter(ref byte filter)
        {
            uint value = 0;
            if (!ReadLcfgField(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_READ_LCFG_REQ, EDA_FILTER_LCFG_FIELD, ref value, "EDA FILTER READ"))
                return false;
            filter = (byte)value;
            return true;
        }

        /// <summary>Turns the EDA's dynamic RTIA scaling on (DYNAMIC_SCALE; one byte, 1 on, 0 off: the tool sets no scale limits).</summary>
        public bool edaDynamicScalingEnable()
        {
            return EdaDynamicScaling(1, "EDA DYNAMIC SCALING ENABLE");
        }

        public bool edaDynamicScalingDisable()
        {
            return EdaDynamicScaling(0, "EDA DYNAMIC SCALING DISABLE");
        }

        bool EdaDynamicScaling(byte enable, string name)
        {
            if (is_not_responding)
                return false;
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, m2m2_cmd.M2M2_EDA_APP_CMD_DYNAMIC_SCALE_REQ, new byte[] { enable }), name);
        }

        /// <summary>
        /// Brings the ADPD up for the PPG application: its default configuration, the clock
        /// calibration and the PPG application's LCFG.
        /// </summary>
        public bool PPG_INITIALIZE()
        {
            return Load_configuration() && Clock_calibration() && SetPpgLcfg();
        }

        /// <summary>Loads the ADXL's default configuration (LOAD_CFG with the device id, as serialize_PS_SENSOR_ADXL lays it out).</summary>
        public bool Load_configuration_ADXL()
        {
            if (is_not_responding)
                return false;
            m2m2_cmd.m_command = M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_ADXL_COMMAND_LOAD_CFG_REQ;
            byte[] payload = m2m2_cmd.serialize_PS_SENSOR_ADXL();
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADXL, M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_ADXL_COMMAND_LOAD_CFG_REQ, payload), "ADXL LOAD CONFIG");
        }

        /// <summary>Activates low touch on the watch (PM ACTIVATE_LOW_TOUCH).</summary>
        public bool FS_ActivateLT()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(GenerateM2M2Commands.Instance.m2m_APPLICATION_COMMON_CMD_ACTIVATE_LOW_TOUCH_REQ(null), "ACTIVATE LOW TOUCH");
        }

        /// <summary>Deactivates low touch on the watch (PM DEACTIVATE_LOW_TOUCH).</summary>
        public bool FS_DeactivateLT()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(GenerateM2M2Commands.Instance.m2m_APPLICATION_COMMON_CMD_DEACTIVATE_LOW_TOUCH_REQ(null), "DEACTIVATE LOW TOUCH");
        }

        /// <summary>Deletes the low-touch configuration file on the watch (FS DELETE_CONFIG_FILE).</summary>
        public bool FS_LT_File_Delete()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(GenerateM2M2Commands.Instance.m2m_PM_SYS_CMD_FS_LT_FILE_DELETE_REQ(null), "LT FILE DELETE");
        }

        /// <summary>Opens the configuration file on the watch (FS DCFG_START_LOG).</summary>
        public bool FS_ConfigLogStart()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(m2m2_inst.m2m_PM_SYS_CMD_DCFG_START_LOG_REQ(), "DCFG START LOG");
        }

        /// <summary>Closes the configuration file on the watch (FS DCFG_STOP_LOG).</summary>
        public bool FS_ConfigLogStop()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(m2m2_inst.m2m_PM_SYS_CMD_DCFG_STOP_LOG_REQ(), "DCFG STOP LOG");
        }

        /// <summary>Writes a piece of the configuration file (FS LOG_USER_CONFIG_DATA).</summary>
        public bool FS_ConfigLogStream(byte[] stream)
        {
            if (is_not_responding)
                return false;
            return SendAndWait(m2m2_inst.m2m_PM_SYS_CMD_DCFG_SEND_STREAM_REQ(stream), "DCFG SEND STREAM");
        }
    }
}
