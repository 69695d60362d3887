using Analog.DriverClasses;
using Analog.Generic;

namespace Analog.Views
{
    public partial class HR_Applications
    {
        /// <summary>The slot layout and read pattern of the ADPD4x00 slots the panels plot.</summary>
        private adpd400xDrv_slot_t slot;
        private fifo_data_pattern p_adpd_cl_datapattern;

        /// <summary>The Coolidge reader (HR_VIEW) hands the slot packets in pairs; the panels read their slot from the first.</summary>
        protected override bool DataHandler(DataPacketClass datapacket_CL, DataPacketClass datapacket_I)
        {
            return DataHandler(datapacket_CL);
        }
    }
}
