/*
 * Defines the contract each bridge plugin exports, plus the option values passed to Query and
 * Config.
 */
namespace Analog.ASICBridge
{
    public interface IASICBridgeInterface
    {
        object Query(QueryEnum queryvalue);
        bool Config(ConfigEnum configvalue);
        byte[] I2CReadReg(int device, byte[] regaddr, int width);
        void I2CWriteReg(int device, byte[] regaddr, byte[] regvalue);
        /// <summary>Reads the registers at the addresses of regaddr: address to value.</summary>
        System.Collections.Generic.Dictionary<int, int> ReadMultiReg(int device, System.Collections.Generic.List<int> regaddr, int width);
    }
    public enum ConfigEnum
    {
        Connect,
        Disconnect
    }
    public enum QueryEnum
    {
        /// <summary>
        /// The handler casts the Query result for this value to string, both to list bridges and to
        /// find one by name.
        /// </summary>
        BridgeName,
        ConnectState
    }
    public enum ConnectStateEnum
    {
        Connected,
        Disconnected
    }
}
