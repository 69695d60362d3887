/*
 * Holds a BLE device's connection, address and name as public string fields set by the
 * constructor.
 */
using System;

namespace Analog.ASICBridge.UartBridge {
    public class BLE_Details {
        public string btaddress;
        public string connection, blename;

        public BLE_Details(string conn, string btAddr, string bleName) {
            connection = conn;
            btaddress = btAddr;
            blename = bleName;
        }

        public void Dispose() {
            GC.SuppressFinalize(this);
        }
    }
}
