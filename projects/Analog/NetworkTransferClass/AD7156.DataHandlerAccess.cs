using System;
using DataHandler.AD7156;

namespace DataHandler.AD7156
{
    /// <summary>The state the AD7156 view's data handler sets on the AD7156 data handler before a request.</summary>
    public enum OPERATION_STATE
    {
        M2M2_APP_SYNC,
        ON_GOING
    }
}

namespace LowTouch
{
    /// <summary>The low-touch view model the AD7156 view's data handler joins to the AD7156 data handler.</summary>
    public class LowTouchViewModel
    {
        private static readonly LowTouchViewModel m_instance = new LowTouchViewModel();

        public static LowTouchViewModel Instance
        {
            get { return m_instance; }
        }

        public AD7156DataHandler AD7156Handler { get; private set; }

        public void SetDependencyInstances(AD7156DataHandler handler)
        {
            AD7156Handler = handler;
        }
    }
}

namespace DCBAccess
{
    public partial class DcbManager
    {
        private AD7156DataHandler ad7156Handler;

        /// <summary>The AD7156 view's handler: the DCB window's read, write and erase go to it from now on.</summary>
        public void SetDependencyInstances(AD7156DataHandler handler)
        {
            ad7156Handler = handler;
            adxl367Handler = null;
        }
    }
}

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Board logging appends to the open log file (FS_Start_Append) instead of starting a new one (the flash-log managers of the AD7156, ADPD and multiview applications read it).</summary>
        public bool fs_file_append_enabled_state;
    }
}

namespace Analog.NetworkTransferClass
{
    /// <summary>The AD7156 application's stream requests (the old API's builders name no AD7156): start and stop go to the
    /// sensor, subscribe and unsubscribe name its stream in the payload, little-endian, as serialize_Other_COMMON_APPLICATION_TASK writes it.</summary>
    public partial class GenerateM2M2Commands
    {
        static readonly byte[] AD7156Stream = BitConverter.GetBytes(M2M2UARTTransferClass.RALDAREN_MAIL_ADDR_MED_AD7156_STREAM);

        public byte[] m2m_AD7156_START_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_AD7156, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_REQ, argument); }
        public byte[] m2m_AD7156_STOP_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_AD7156, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_REQ, argument); }
        public byte[] m2m_AD7156_SUBSCRIBE_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_AD7156, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ, AD7156Stream); }
        public byte[] m2m_AD7156_UNSUBSCRIBE_REQ(object argument) { return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_AD7156, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ, AD7156Stream); }
    }
}
