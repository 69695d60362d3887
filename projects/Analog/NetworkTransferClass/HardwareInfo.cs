/*
 * Property-only data classes with no behaviour. RootObject_HardwareInfoClass holds a list of
 * DeviceInfo entries, and each DeviceInfo describes one sensor. It groups that sensor's hardware
 * IDs, per-app slot lists, BOM revisions, batch IDs, supported views and M3/M4 power settings.
 */
using System.Collections.Generic;

namespace Analog
{
    namespace NetworkTransferClass
    {
        public class HardwareID
        {
            public int HW_ID { get; set; }
            public string HW_Name { get; set; }
        }
        public class PSM
        {
            public string AppName { get; set; }
            public List<string> Slots { get; set; }
        }

        public class BOMID
        {
            public string Revision { get; set; }
            public int Bom_Id { get; set; }
        }

        public class M3PowerSettings
        {
            public string Boost { get; set; }
            /// <summary>
            /// Nullable, so an entry can leave voltage or OVP unset, unlike
            /// M4PowerSettings.Voltage, which is 0 by default.
            /// </summary>
            public double? Voltage { get; set; }
            public double? OVP { get; set; }
        }

        public class M4PowerSettings
        {
            public double Voltage { get; set; }
        }

        public class DeviceInfo
        {
            public List<HardwareID> HardwareID { get; set; }
            public string Description { get; set; }
            public string Family { get; set; }
            public string SensorName { get; set; }
            public List<PSM> PSM { get; set; }
            public List<string> Views_Supported { get; set; }
            public List<BOMID> BOMID { get; set; }
            public List<int> BATCHID { get; set; }
            public List<M3PowerSettings> M3_PowerSettings { get; set; }
            public List<M4PowerSettings> M4_PowerSettings { get; set; }
        }

        public class RootObject_HardwareInfoClass
        {
            public List<DeviceInfo> DeviceInfo { get; set; }
        }
    }
}
