/*
 * Drives MultimodeDataHandler against a connected board and captures everything it publishes
 * through CommandRequestParserAPI in a per-test queue. Each test defines a PSM and its slots in
 * the transport's shared psmHandler_Inst list and sends Start_psm_streaming. It then puts raw
 * samples straight into the transport's ADPD slot queues, waits for the per-slot records published
 * as HOST_DEBUG_OUT, and sends Stop_psm_streaming. The handler changes the shared serializer's
 * ApplicationType and the driver's current view, so each test saves both first and restores them,
 * and clears the PSM list, in its finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.Multimode;
using DataHandler.Util;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The multimode application's data path (MultimodeDataHandler, which the MultimodeView_APP view model drives): the PSM
    /// start/stop requests to the board and the slot samples the transport queued, packed per slot, out through
    /// CommandRequestParserAPI.
    /// </summary>
    [Collection("DeviceLink")]
    public class MultimodeDataPathTests
    {
        /// <summary>
        /// There is one transport for the whole process, and the DeviceLink collection keeps these
        /// tests from running in parallel with the other tests that use it.
        /// </summary>
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts with an empty
        /// queue; items are only added, never removed.
        /// </summary>
        readonly ConcurrentQueue<StreamData> received = new ConcurrentQueue<StreamData>();

        /// <summary>
        /// Polls up to 80 times, 25 ms apart (about two seconds), for the first queued item that
        /// matches, and returns null on timeout. FirstOrDefault does not dequeue, so an item found
        /// once can match again later.
        /// </summary>
        StreamData Next(Func<StreamData, bool> match)
        {
            for (int i = 0; i < 80; i++)
            {
                StreamData found = received.FirstOrDefault(match);
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(25);
            }
            return null;
        }

        static void Put(ConcurrentQueue<DataPacketClass.CoolidgeData> queue, double value, double ts)
        {
            queue.Enqueue(new DataPacketClass.CoolidgeData { adpd_data = value, Timestamp = ts });
        }

        [Fact]
        public void Multimode_PsmStartIsAnswered_SlotSamplesGoOutAsRecordsOfTheirSlot_StopIsAnswered()
        {
            var psm = uart.psmHandler_Inst;
            var app = uart.m2m2_cmd.ApplicationType;
            var view = Analog.DriverClasses.DriverClass.Instance.m_currentview;
            // Emptied so that the PSM added below is the only entry while the test runs.
            psm.lst_PSMinfo.Clear();
            // PSM 1 as the board reports it: slot C (dark, signal, lit of 1 sample each, channel 2 on) and slot E (signal only)
            psm.lst_PSMinfo.Add(new PSMInfo
            {
                PSMID = 1, PSM_Name = "PPG",
                lst_slotinfo = new List<SlotInfo>
                {
                    new SlotInfo { Slot_UID = ADPD4k_SLOT_ID.ADPD4K_SLOT_C, DarkSize = 1, SignalSize = 1, LitSize = 1, IsChannel2Enabled = true, isSlotActive = true },
                    new SlotInfo { Slot_UID = ADPD4k_SLOT_ID.ADPD4K_SLOT_E, SignalSize = 1, isSlotActive = true }
                }
            });
            try
            {
                // Requests inside this block are answered by the board, and the stop request below
                // is sent before the block disposes the link.
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(150))
                {
                    Assert.True(new MultimodeDataParser().DoClockCalibration_Multimode(6));
                    Assert.True(new MultimodeDataParser().Set_Default_DCFG());
                    var handler = new MultimodeDataHandler();
                    // Each object the handler publishes is cast to StreamData and queued for Next.
                    handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
                    handler.MultimodeRequestParser(new CommandRequest(ViewCommand.Start_psm_streaming, new List<int> { 1 }));
                    // The start answer must be exactly success followed by PSM_START. On a timeout
                    // Next gives null, the ?. yields null and the comparison fails.
                    Assert.Equal(new object[] { true, PSM_REQUEST.PSM_START }, Next(s => s.StreamType == StreamType.PSM_CMD_RESPONSE_INFO)?.lst_streamValues);

                    // empty slot queues, as the transport's stream parsers fill them (a view's stop leaves them null)
                    uart.CreateAdpdClDataQueue();
                    // Three channel-1 samples of slot C at times 100 to 102. With dark, signal and
                    // lit sizes of 1, they are expected back in order as Dark 11, Signal 12 and
                    // Lit 13, and channel 2's 21 to 23 the same way.
                    Put(uart.ADPDCL_Slot_C_Ch1, 11, 100); Put(uart.ADPDCL_Slot_C_Ch1, 12, 101); Put(uart.ADPDCL_Slot_C_Ch1, 13, 102);
                    Put(uart.ADPDCL_Slot_C_Ch2, 21, 100); Put(uart.ADPDCL_Slot_C_Ch2, 22, 101); Put(uart.ADPDCL_Slot_C_Ch2, 23, 102);
                    // Slot E has only a signal of size 1, so this single sample makes up its whole
                    // record.
                    Put(uart.ADPDCL_Slot_E_Ch1, 500, 100);
                    // The record is captured here but checked only after the stop, so a missing
                    // record still lets the stop request go out.
                    StreamData data = Next(s => s.StreamType == StreamType.HOST_DEBUG_OUT && s.lst_streamValues != null && s.lst_streamValues.Count > 0);

                    handler.MultimodeRequestParser(new CommandRequest(ViewCommand.Stop_psm_streaming, new List<int> { 1 }));
                    // The start answer is also PSM_CMD_RESPONSE_INFO and is still in the queue.
                    // The predicate therefore checks PSM_STOP in the second value, and success in
                    // the first, to pick out the stop answer.
                    Assert.NotNull(Next(s => s.StreamType == StreamType.PSM_CMD_RESPONSE_INFO && PSM_REQUEST.PSM_STOP.Equals(s.lst_streamValues[1]) && true.Equals(s.lst_streamValues[0])));

                    Assert.NotNull(data);
                    // Cast throws if the handler published anything other than ADPD4x00DataModel
                    // items.
                    var records = data.lst_streamValues.Cast<ADPD4x00DataModel>().ToList();
                    // One record per slot, in slot order: C before E.
                    Assert.Equal(new[] { ADPD4k_SLOT_ID.ADPD4K_SLOT_C, ADPD4k_SLOT_ID.ADPD4K_SLOT_E }, records.Select(r => r.Slot_UID).ToArray());
                    Assert.Equal(new double[] { 11, 12, 13 }, new[] { records[0].CH1_data.Dark, records[0].CH1_data.Signal, records[0].CH1_data.Lit });
                    Assert.Equal(new double[] { 21, 22, 23 }, new[] { records[0].CH2_data.Dark, records[0].CH2_data.Signal, records[0].CH2_data.Lit });
                    Assert.Equal(500, records[1].CH1_data.Signal);
                }
            }
            finally
            {
                // Runs even when an assertion failed, so the next test finds the shared state as
                // it was.
                psm.lst_PSMinfo.Clear();
                // the handler's parser switched the shared serializer and driver to multimode
                uart.m2m2_cmd.ApplicationType = app;
                Analog.DriverClasses.DriverClass.Instance.m_currentview = view;
            }
        }
        [Fact]
        public void Multimode_SlotWithChannel2WaitsForBothChannels_LastSlotGoesToItsOwnPlace()
        {
            var psm = uart.psmHandler_Inst;
            var app = uart.m2m2_cmd.ApplicationType;
            var view = Analog.DriverClasses.DriverClass.Instance.m_currentview;
            psm.lst_PSMinfo.Clear();
            psm.lst_PSMinfo.Add(new PSMInfo
            {
                PSMID = 2, PSM_Name = "PPG",
                lst_slotinfo = new List<SlotInfo> { new SlotInfo { Slot_UID = ADPD4k_SLOT_ID.ADPD4K_SLOT_L, SignalSize = 1, IsChannel2Enabled = true, isSlotActive = true } }
            });
            try
            {
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(151))
                {
                    var handler = new MultimodeDataHandler();
                    handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
                    handler.MultimodeRequestParser(new CommandRequest(ViewCommand.Start_psm_streaming, new List<int> { 2 }));
                    Assert.NotNull(Next(s => s.StreamType == StreamType.PSM_CMD_RESPONSE_INFO));
                    // empty slot queues, as the transport's stream parsers fill them (a view's stop leaves them null)
                    uart.CreateAdpdClDataQueue();
                    Func<StreamData, bool> slotData = s => s.StreamType == StreamType.HOST_DEBUG_OUT && s.lst_streamValues != null && s.lst_streamValues.Count > 0;

                    // Only channel 1 has a sample here. After 300 ms nothing may have been
                    // published, because a slot with channel 2 on is expected to wait for both
                    // channels.
                    Put(uart.ADPDCL_Slot_L_Ch1, 700, 100);
                    Thread.Sleep(300);
                    Assert.DoesNotContain(received, s => slotData(s));
                    Put(uart.ADPDCL_Slot_L_Ch2, 800, 100);
                    // Channel 2's sample at the same time stamp completes the slot, so exactly one
                    // record should follow.
                    StreamData data = Next(slotData);
                    handler.MultimodeRequestParser(new CommandRequest(ViewCommand.Stop_psm_streaming, new List<int> { 2 }));

                    Assert.NotNull(data);
                    // Single fails unless exactly one record came out. It must carry 700 on
                    // channel 1 and 800 on channel 2.
                    var record = Assert.Single(data.lst_streamValues.Cast<ADPD4x00DataModel>());
                    Assert.Equal(ADPD4k_SLOT_ID.ADPD4K_SLOT_L, record.Slot_UID);
                    Assert.Equal(700, record.CH1_data.Signal);
                    Assert.Equal(800, record.CH2_data.Signal);
                }
            }
            finally
            {
                psm.lst_PSMinfo.Clear();
                // the handler's parser switched the shared serializer and driver to multimode
                uart.m2m2_cmd.ApplicationType = app;
                Analog.DriverClasses.DriverClass.Instance.m_currentview = view;
            }
        }
    }
}
