using System;
using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the ADPD4x00 view model asks of the transport: the slots whose streams it selected
    /// (dict_MS_activeSlots, SLOT_A = 1 ... SLOT_L = 12), their subscription, the channel number of a two-channel
    /// slot, the ADPD4x00 sensor start, the watch's clock calibration.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The slot layout's channel_num of a slot with both channels (as the slot readers test it).</summary>
        public int Channel2_ID = 3;
        public int Channel2_ID_PERSEUS = 3;

        /// <summary>Per slot: how many of the view's channel choices show it (more than 0: its stream is wanted).</summary>
        public Dictionary<COOLIDGE_SLOT, int> dict_MS_activeSlots = NewActiveSlots();

        static Dictionary<COOLIDGE_SLOT, int> NewActiveSlots()
        {
            Dictionary<COOLIDGE_SLOT, int> slots = new Dictionary<COOLIDGE_SLOT, int>();
            foreach (COOLIDGE_SLOT slot in Enum.GetValues(typeof(COOLIDGE_SLOT)))
                slots[slot] = 0;
            return slots;
        }

        /// <summary>
        /// SUBSCRIBE_ADPD_SLOTS subscribes the stream (0xC211 + slot - 1) of every slot in dict_MS_activeSlots with a
        /// count; UNSUBSCRIBE_ADPD_SLOTS unsubscribes the streams of all twelve slots.
        /// </summary>
        public bool SubscribeCooligeSlots(SUBSCRIBEMODE mode)
        {
            if (is_not_responding)
                return false;
            adpdclSubscribed.Clear();
            foreach (KeyValuePair<COOLIDGE_SLOT, int> slot in dict_MS_activeSlots)
                if (slot.Value > 0 || mode == SUBSCRIBEMODE.UNSUBSCRIBE)
                    adpdclSubscribed.Add((ushort)(0xC210 + (int)slot.Key));
            bool status = ADPDCLSubscribe(mode == SUBSCRIBEMODE.SUBSCRIBE ? M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ
                : M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ);
            if (mode == SUBSCRIBEMODE.UNSUBSCRIBE)
                adpdclSubscribed.Clear();
            return status;
        }

        /// <summary>Starts the ADPD4x00 sensor (the ADPDCL application's STREAM_START).</summary>
        public bool SensorStart_ADPDCL()
        {
            if (is_not_responding)
                return false;
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_START_REQ, new byte[0]), "ADPDCL Sensor START");
        }

        /// <summary>The watch's clock calibration: CLOCK_CAL, tried up to wait_time times until the board answers.</summary>
        public bool Clock_calibration_Watch(int wait_time)
        {
            for (int i = 0; i < wait_time; i++)
            {
                if (Clock_calibration())
                    return true;
            }
            return false;
        }
    }
}
