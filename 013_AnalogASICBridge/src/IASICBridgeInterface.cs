namespace Analog.ASICBridge
{
    public interface IASICBridgeInterface
    {
        /// <summary>
        /// For BridgeName, callers here cast the result to string.
        /// </summary>
        object Query(QueryEnum queryvalue);
        bool Config(ConfigEnum configvalue);
        /// <summary>
        /// Reads width bytes starting at regaddr on the I2C device.
        /// </summary>
        byte[] I2CReadReg(int device, byte[] regaddr, int width);
        void I2CWriteReg(int device, byte[] regaddr, byte[] regvalue);
    }
    public enum ConfigEnum
    {
        Connect,
        Disconnect
    }
    public enum QueryEnum
    {
        BridgeName,
        ConnectState
    }
    public enum ConnectStateEnum
    {
        Connected,
        Disconnected
    }
}
