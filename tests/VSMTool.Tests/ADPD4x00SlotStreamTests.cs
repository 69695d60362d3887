using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Analog.NetworkTransferClass;
using Analog.Generic;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The ADPD4x00 view model's slot streams: the slots it selects (dict_MS_activeSlots) are subscribed on the transport
    /// (SubscribeCooligeSlots, as InitADPD4x00ViewModel does) once the ADPD4x00 sensor runs (SensorStart_ADPDCL), their frames fill
    /// the slot queues its data handler reads, and the unsubscription ends them. The view model itself holds WPF types (brushes,
    /// LiveCharts series, a dispatcher timer) and Mono has no PresentationCore: it is not created here.
    /// </summary>
    [Collection("DeviceLink")]
    public class ADPD4x00SlotStreamTests
    {
        [Fact]
        public void Adpd4x00View_SelectedSlotStreamsFillOnlyTheirQueues_UnsubscribeEndsThem()
        {
            var uart = M2M2UARTTransferClass.Instance;
            var slots = uart.dict_MS_activeSlots;
            var saved = new Dictionary<M2M2UARTTransferClass.COOLIDGE_SLOT, int>(slots);
            try
            {
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(149))
                {
                    Empty(uart);
                    foreach (var slot in saved.Keys)
                        slots[slot] = 0;
                    slots[M2M2UARTTransferClass.COOLIDGE_SLOT.SLOT_B] = 1;
                    Assert.True(uart.SensorStart_ADPDCL());
                    Assert.True(uart.SubscribeCooligeSlots(M2M2UARTTransferClass.SUBSCRIBEMODE.SUBSCRIBE_ADPD_SLOTS));
                    for (int i = 0; i < 80 && uart.ADPDCL_Slot_B_Ch1.Count < 40; i++)
                        Thread.Sleep(25);
                    Assert.True(uart.ADPDCL_Slot_B_Ch1.Count >= 40, uart.ADPDCL_Slot_B_Ch1.Count + " bytes of slot B");
                    // The board's slot A runs too, but its stream was not selected.
                    Assert.Empty(uart.ADPDCL_Slot_A_Ch1);

                    Assert.True(uart.SubscribeCooligeSlots(M2M2UARTTransferClass.SUBSCRIBEMODE.UNSUBSCRIBE_ADPD_SLOTS));
                    Thread.Sleep(200);
                    int count = uart.ADPDCL_Slot_B_Ch1.Count;
                    Thread.Sleep(400);
                    Assert.Equal(count, uart.ADPDCL_Slot_B_Ch1.Count);
                    M2M2CommandSerializer.Instance.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00;
                    Assert.True(uart.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD));
                }
            }
            finally
            {
                foreach (var slot in saved)
                    slots[slot.Key] = slot.Value;
                Empty(uart);
            }
        }

        static void Empty(M2M2UARTTransferClass uart)
        {
            DataPacketClass.CoolidgeData item;
            foreach (var queue in new[] { uart.ADPDCL_Slot_A_Ch1, uart.ADPDCL_Slot_B_Ch1 })
                while (queue != null && queue.TryDequeue(out item)) { }
        }
    }
}
