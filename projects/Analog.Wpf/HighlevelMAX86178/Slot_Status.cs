/*
 * Plain data holder for one slot's settings: public ushort fields with no methods, properties or
 * checks, read and written directly by the code that uses it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Newtonsoft.Json;
using NetworkTransferClass;
using Analog;
using System.Numerics;

namespace HighlevelMAX86178
{
    /// <summary>
    /// Every field is a ushort, so each holds 0 to 65535 and is 0 in a new instance. Flags such as
    /// Slot_Enable and CH2_EnableDisable are numbers rather than bool, so any nonzero value can be
    /// stored in them.
    /// </summary>
    public class Slot_Status
    {
        public ushort CH2_EnableDisable;
        public ushort SubSamp_EnableDisable;
        public ushort Number_of_Pulses;
        public ushort SubSamp_Decimation;
        public ushort Afe_Offset;
        public ushort Afe_FineOffset;
        public ushort Afe_Width;
        public ushort Tia_Gain1;
        public ushort Tia_Gain2;
        public ushort Pulse_offset;
        public ushort Pulse_width;
        public ushort Led1_Current;
        public ushort Led2_Current;
        public ushort Led3_Current;
        public ushort Led4_Current;
        public ushort Led1;
        public ushort Led2;
        public ushort Led3;
        public ushort Led4;
        public ushort Led1_AB;
        public ushort Led2_AB;
        public ushort Led3_AB;
        public ushort Led4_AB;
        public ushort Slot_Enable;
        public ushort Slot_Power_Status;
        public ushort Impulse_Offset;
        public ushort Number_Of_Points;
        public ushort Min_Period;
        public ushort LEDPulse_Width;
        public ushort Float1_Time;
        public ushort Float2_Time;

    }
}
