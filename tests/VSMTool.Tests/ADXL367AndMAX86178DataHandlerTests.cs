/*
 * Drives the ADXL367 and MAX86178 data handlers with no window. Each test swaps the handler's
 * CommandRequestParserAPI for a lambda that collects every StreamData it is given. Where a
 * transfer is tested, the test runs TransferSlotData on a worker task with IsTransferDataTaskAlive
 * set and feeds the shared UART singleton's queues. It then polls the collected records with Wait
 * and stops the transfer through the request parser, expecting a command response and the loop to
 * end. Two tests use ADXLAndPPGDataHandlerTests.ConnectedBoard instead: one checks an AGC
 * command's payload in the board log, the other an ADXL367 ODR change reaching FILTER_CTL.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using DataHandler.ADXL367;
using DataHandler.MAX86178;
using DataHandler.Util;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The data paths of the WPF applications that run without a window: the data handlers as the applications'
    /// view-side data handlers drive them, and the view models with no WPF type.
    /// </summary>
    [Collection("DeviceLink")]
    public class ADXL367AndMAX86178DataHandlerTests
    {
        /// <summary>
        /// The singleton's queues, flags and settings are shared by every test, so each test drains
        /// or restores what it changed.
        /// </summary>
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        /// <summary>
        /// Polls up to 80 times, 25 ms apart (about 2 s), for the first queued item that matches;
        /// callers dereference the result at once, so a timeout fails the test with a null
        /// reference rather than hanging.
        /// </summary>
        internal static T Wait<T>(ConcurrentQueue<T> queue, System.Func<T, bool> match) where T : class
        {
            for (int i = 0; i < 80; i++)
            {
                T found = queue.FirstOrDefault(match);
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(25);
            }
            // Null means nothing matched within the 80 polls.
            return null;
        }

        [Fact]
        public void Adxl367App_QueuedSamplesReachTheViewInOrder_StopAnswersAndEndsTheTransfer()
        {
            var records = new ConcurrentQueue<StreamData>();
            var samples = new ConcurrentQueue<double[]>();
            var handler = new ADXL367DataHandler();
            handler.CommandRequestParserAPI = o =>
            {
                var s = (StreamData)o;
                // Every record is kept, so command responses can be found later among the samples.
                records.Enqueue(s);
                if (s.StreamType == StreamType.STREAM_ADXL367_DATA)
                {
                    // the handler refills one record per sample: the view copies it out at once
                    var d = (ADXLStreamData)s.lst_streamValues.Single();
                    // The order in the assertion below shows the constructor's argument order:
                    // ADXLStreamData(100, 1, -2, 1000) arrives as {100, 1, -2, 1000}.
                    samples.Enqueue(new double[] { d.timeStamp, d.xData, d.yData, d.zData });
                }
            };
            // The transfer loop as CMD_REQ_ADXL367_MODE_START runs it once the board has started.
            handler.IsTransferDataTaskAlive = true;
            // The loop runs until IsTransferDataTaskAlive is cleared, so it needs its own task
            // while the test feeds it.
            var loop = System.Threading.Tasks.Task.Run(() => handler.TransferSlotData());
            try
            {
                uart.ADXL367_DataQueue.Enqueue(new ADXLStreamData(100, 1, -2, 1000));
                uart.ADXL367_DataQueue.Enqueue(new ADXLStreamData(120, 3, -4, 999));
                // Samples are arrays, not records, so this waits for the count of two directly, up
                // to about 2 s.
                for (int i = 0; i < 80 && samples.Count < 2; i++)
                {
                    Thread.Sleep(25);
                }
                // Checks both values and order: the first queued sample must reach the view first.
                Assert.Equal(new[] { new double[] { 100, 1, -2, 1000 }, new double[] { 120, 3, -4, 999 } }, samples.ToArray());

                handler.ADXLRequestParser(new CommandRequest(ViewCommand.CMD_REQ_ADXL367_MODE_STOP, null));
                // A successful stop answers with true and the stop request it acknowledges.
                Assert.Equal(new object[] { true, PSM_REQUEST.CMD_REQ_ADXL367_MODE_STOP },
                    Wait(records, s => s.StreamType == StreamType.STREAM_ADXL367_CMD_RESPONSE).lst_streamValues);
                // The stop must also end TransferSlotData; the loop task must finish within 2 s.
                Assert.True(loop.Wait(2000));
            }
            finally
            {
                // Clearing the flag here ends the loop even when an assertion above failed first.
                handler.IsTransferDataTaskAlive = false;
                ADXLStreamData left;
                // Leftover samples are drained so a later test does not read them.
                while (uart.ADXL367_DataQueue.TryDequeue(out left))
                {
                }
            }
        }

        [Fact]
        public void Adxl367App_StartTheBoardDoesNotAnswer_TheViewIsToldItFailedAndNoTransferRuns()
        {
            var records = new ConcurrentQueue<StreamData>();
            var handler = new ADXL367DataHandler();
            handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
            try
            {
                // Nothing answers the start request in this test.
                handler.ADXLRequestParser(new CommandRequest(ViewCommand.CMD_REQ_ADXL367_MODE_START, null));
                // A failed start answers false with the start request.
                Assert.Equal(new object[] { false, PSM_REQUEST.CMD_REQ_ADXL367_MODE_START },
                    Wait(records, s => s.StreamType == StreamType.STREAM_ADXL367_CMD_RESPONSE).lst_streamValues);
                // The flag that keeps the transfer loop running stays false after the failure.
                Assert.False(handler.IsTransferDataTaskAlive);
            }
            finally
            {
                // Resets the singleton's is_not_responding flag so later tests start from false,
                // whatever the failed start left.
                uart.is_not_responding = false;
            }
        }

        [Fact]
        public void Max86178App_OneSampleOfEachColourAndChannel_ReachesTheViewAsThreeSlots_StopAnswersAndEndsTheTransfer()
        {
            var records = new ConcurrentQueue<StreamData>();
            var handler = new MAX86178DataHandler();
            handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
            handler.IsTransferDataTaskAlive = true;
            var loop = System.Threading.Tasks.Task.Run(() => handler.TransferSlotData());
            try
            {
                // green, red and IR are slots A, B and C; each has channels 1 and 2
                var queues = new[] { uart.MAX86178_Slot_Green_Ch1, uart.MAX86178_Slot_Green_Ch2, uart.MAX86178_Slot_Red_Ch1,
                    uart.MAX86178_Slot_Red_Ch2, uart.MAX86178_Slot_IR_Ch1, uart.MAX86178_Slot_IR_Ch2 };
                // the channel-2 sample goes in first, so the loop takes the whole set in one packet
                for (int i = 5; i >= 0; i--)
                {
                    // Slot i/2 gets DATA 1000, 2000 or 3000 plus 100 for channel 2, and timestamp
                    // 10, 20 or 30; for example i = 5, IR channel 2, gives DATA 3100 and timestamp
                    // 30.
                    queues[i].Enqueue(new DataPacketClass.CoolidgeData { DATA = 1000 * (i / 2 + 1) + 100 * (i % 2), Timestamp = 10 * (i / 2 + 1) });
                }
                var slots = Wait(records, s => s.StreamType == StreamType.MAX86178_PPG_STREAM).lst_streamValues.Cast<MAX86178DataModel>().ToArray();
                // Each line is Slot_UID, timestamp, channel 1, channel 2 and availability; the
                // three Slot_UIDs are consecutive, in green, red, IR order.
                Assert.Equal(new[] { "45056 10 1000 1100 True", "45057 20 2000 2100 True", "45058 30 3000 3100 True" },
                    slots.Select(m => m.Slot_UID + " " + m.TimeStamp + " " + m.CH1_data.Signal + " " + m.CH2_data.Signal + " " + m.isDataAvailable));

                // ViewCommand.Stop answers with the Command_Response stream type, not an ADXL367
                // one.
                handler.MAX86178RequestParser(new CommandRequest(ViewCommand.Stop, null));
                Assert.Equal(new object[] { true, PSM_REQUEST.StopResp },
                    Wait(records, s => s.StreamType == StreamType.Command_Response).lst_streamValues);
                Assert.True(loop.Wait(2000));
            }
            finally
            {
                handler.IsTransferDataTaskAlive = false;
            }
        }

        [Fact]
        public void Max86178App_OnlySlotBHasASample_ReachesTheViewAsSlotB()
        {
            var records = new ConcurrentQueue<StreamData>();
            var handler = new MAX86178DataHandler();
            handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
            handler.IsTransferDataTaskAlive = true;
            var loop = System.Threading.Tasks.Task.Run(() => handler.TransferSlotData());
            try
            {
                // red channel 1 is slot B's first sample; slot A's channel 2 has none
                uart.MAX86178_Slot_Red_Ch1.Enqueue(new DataPacketClass.CoolidgeData { DATA = 2000, Timestamp = 20 });
                // A single channel-1 sample is enough for a packet; all three slots are still
                // sent.
                var slots = Wait(records, s => s.StreamType == StreamType.MAX86178_PPG_STREAM).lst_streamValues.Cast<MAX86178DataModel>().ToArray();
                // Slots without data come through with signal 0 and isDataAvailable false.
                Assert.Equal(new[] { "45056 0 False", "45057 2000 True", "45058 0 False" },
                    slots.Select(m => m.Slot_UID + " " + m.CH1_data.Signal + " " + m.isDataAvailable));
            }
            finally
            {
                handler.IsTransferDataTaskAlive = false;
                // Waits for the loop to return so it does not outlive the test.
                loop.Wait(2000);
            }
        }

        [Fact]
        public void Max86178App_AgcWithOnlyTheFirstAndLastSlotActive_SendsTheTwoSlotsAndTheirCount()
        {
            string log = System.IO.Path.GetTempFileName();
            var vsm = uart.e_vsmtype;
            // The VSM type and the active-slot array are global settings, so they are saved and
            // restored in the finally block.
            bool[] active = uart.max86178_settings.active_slot;
            try
            {
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(164, log))
                {
                    uart.e_vsmtype = M2M2UARTTransferClass.VSM_TYPE.MAX86178_356;
                    // Twelve slots, all inactive except the two set below.
                    uart.max86178_settings.active_slot = new bool[12];
                    uart.max86178_settings.active_slot[5] = uart.max86178_settings.active_slot[8] = true;
                    // The status value 01 in the payload comes from this AGC status byte; it is
                    // reset to 0 afterwards.
                    GenerateM2M2Commands.Instance.AGC_StatusByte = 1;
                    // The multiview command is cast to ViewCommand to go through the same request
                    // parser as the view's commands.
                    new MAX86178DataHandler().MAX86178RequestParser(new CommandRequest((ViewCommand)MULTIVIEW_CONTROL_COMMAND.MULTIVIEW_CMD_SENSOR_VSM, null));
                    // the count (2), then status and slot number of slots 1 and 4
                    Assert.Contains("dest=C110 len=15 cmd=76 status=00 payload=0201010104", System.IO.File.ReadAllText(log));
                }
            }
            finally
            {
                uart.e_vsmtype = vsm;
                uart.max86178_settings.active_slot = active;
                GenerateM2M2Commands.Instance.AGC_StatusByte = 0;
                System.IO.File.Delete(log);
            }
        }

        [Fact]
        public void Adxl367ConfigWindow_OdrChosenThenApplied_IsWrittenToTheBoardsFilterControl()
        {
            // A singleton view model, so its state carries across tests.
            var vm = HighLevelAdxl367.Adxl367HighlevelConfigViewModel.Instance;
            RegisterClass rc = RegisterClass.ADXL367RegInstance;
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(163))
            {
                // as the window does: parameters, then the register load when it is shown
                Assert.True(rc.Initialize(InitializeRegisters.ADXL));
                vm.init_params();
                // Cleared before InitRegisterUpdate runs, as the window does when it is shown.
                uart.is_xmlinitialized = false;
                vm.InitRegisterUpdate();
                // After the register load the ODR selection starts at index 0.
                Assert.Equal(0, vm.SelectedIndexODR);

                vm.SelectedIndexODR = 3;
                vm.CheckHighLevelChanges();
                // Changing the selection only marks a pending change; nothing is written until
                // UpdateDeviceRegisters.
                Assert.True(vm.IsHighLevelChanged);
                vm.UpdateDeviceRegisters();

                // Writing the registers clears the pending-change flag.
                Assert.False(vm.IsHighLevelChanged);
                Assert.Equal(100, uart.SAMP_FREQUENCY_ADXL);
                // Index 3 lands in the low three bits of FILTER_CTL, read back from the board;
                // index 3 gives a sample frequency of 100.
                Assert.Equal(3, rc.I2CGetRegisterValue("FILTER_CTL", true) & 0x07);
                Assert.True(new ADXL367DataParser().DoClockCalibration_ADXL(6));
            }
        }
    }
}
