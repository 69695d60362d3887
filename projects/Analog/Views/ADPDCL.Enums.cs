namespace Analog.Views
{
    public partial class ADPDCL
    {
        /// <summary>Bits of the view-information byte the UDP data carries.</summary>
        enum eViewInfo
        {
            kSlot = 0,
            kIntpDisplay = 1
        }

        /// <summary>Bits of the unit-information byte of each plot the UDP data carries.</summary>
        enum eUnitInfo
        {
            kCTR = 0,
            kPTR = 1,
            kQOffset = 2,
            kStats = 3
        }

        /// <summary>Line widths of the multi-slot graph's context menu.</summary>
        enum Line_Thickness
        {
            Thin = 1,
            Medium = 2,
            Thick = 3
        }

        /// <summary>The channel count of a slot that sends channel 2 as well.</summary>
        enum IntrsStatusBitPos
        {
            COOLIDGE_SLOTA_CH1 = 1,
            COOLIDGE_SLOTA_CH2 = 2
        }

        /// <summary>Order of a biquad section the filter state is reset for.</summary>
        enum FILTER_ORDER : uint
        {
            FIRST = 1,
            SECOND = 2
        }
    }
}
