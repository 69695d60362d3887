/*
 * Maps the exact, case-sensitive name "UART Bridge" to a new UartBridgeClass and returns null for
 * any other name.
 */
using Analog.ASICBridge.UartBridge;

using Analog.ASICBridge;
namespace UARTBridge.BridgeImporter
{
    public class BridgeFactory
    {
        public static IASICBridgeInterface CreateBridge(string BridgeType)
        {
            if (BridgeType == "UART Bridge")
            {
                return new UartBridgeClass();

            }
            else
                return null;
        }

    }
}
