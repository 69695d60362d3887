namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The slot mode byte (ADPDDrv_...) the SET_SLOT request carries for a mode name such as "ADPDDrv_4CH_16".</summary>
        static byte SlotModeByte(string mode)
        {
            switch (mode)
            {
                case "ADPDDrv_PROXIMITY": return ADPDDrv_PROXIMITY;
                case "ADPDDrv_4CH_16": return ADPDDrv_4CH_16;
                case "ADPDDrv_4CH_32": return ADPDDrv_4CH_32;
                case "ADPDDrv_SUM_16": return ADPDDrv_SUM_16;
                case "ADPDDrv_SUM_32": return ADPDDrv_SUM_32;
                case "ADPDDrv_DIM1_16": return ADPDDrv_DIM1_16;
                case "ADPDDrv_DIM1_32": return ADPDDrv_DIM1_32;
                case "ADPDDrv_DIM2_16": return ADPDDrv_DIM2_16;
                case "ADPDDrv_DIM2_32": return ADPDDrv_DIM2_32;
                default: return ADPDDrv_SLOT_OFF;
            }
        }
    }
}

namespace Analog.NetworkTransferClass
{
    public partial class M2M2CommandSerializer
    {
        /// <summary>The slot A and slot B mode bytes of the next SET_SLOT request.</summary>
        public byte SlotModeA, SlotModeB;
    }
}
