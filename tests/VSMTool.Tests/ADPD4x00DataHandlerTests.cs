/*
 * Tests ADPD4x00DataHandler in two ways. The first runs end to end against a ConnectedBoard: it
 * sends START and STOP, then checks the PSM answers and the WHRM_STREAM slot records. The second
 * runs without a board: it fills the transport's per-slot byte queues by hand and runs
 * TransferSlotData directly. Both tests use received as the sink for CommandRequestParserAPI and
 * read it through Next and Records, which never remove anything from it. The offline test rewrites
 * the shared cl_settings slot arrays and drains the queues it fed, and it restores both in
 * finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.ADPD4x00;
using DataHandler.Util;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The ADPD4x00 application's data path (ADPD4x00DataHandler, which the ADPD4x00 view and view model drive): the view's
    /// START/STOP in, the PSM answers and the slot records out through CommandRequestParserAPI.
    /// </summary>
    [Collection("DeviceLink")]
    public class ADPD4x00DataHandlerTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts with an empty
        /// queue.
        /// </summary>
        readonly ConcurrentQueue<StreamData> received = new ConcurrentQueue<StreamData>();

        /// <summary>
        /// Polls up to 80 times at 25 ms, about 2 s in all, and returns the first matching record,
        /// or null on timeout. Nothing is dequeued, so a second call returns the same record.
        /// </summary>
        StreamData Next(StreamType type)
        {
            for (int i = 0; i < 80; i++)
            {
                StreamData found = received.FirstOrDefault(s => s.StreamType == type);
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(25);
            }
            return null;
        }

        List<ADPD4x00DataModel> Records()
        {
            // Flattens the values of every WHRM_STREAM record into slot records. Cast throws if a
            // value is of any other type.
            return received.Where(s => s.StreamType == StreamType.WHRM_STREAM).SelectMany(s => s.lst_streamValues).Cast<ADPD4x00DataModel>().ToList();
        }

        [Fact]
        public void Adpd4x00App_BoardSlotStreamsReachTheViewAsSlotRecords_StopAnswersAndEndsThem()
        {
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(148))
            {
                var handler = new ADPD4x00DataHandler();
                handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
                handler.ADPD4x00RequestParser(new CommandRequest(ViewCommand.START, null));
                // The request is cast to short because Assert.Equal compares the boxed values in
                // the array, and a boxed int would not equal the handler's short.
                Assert.Equal(new object[] { true, (short)PSM_REQUEST.START }, Next(StreamType.PSM_STREAM).lst_streamValues);
                // Waits up to 120 × 25 ms, about 3 s, until at least 10 slot B records have
                // arrived.
                for (int i = 0; i < 120 && Records().Count(r => r.Slot_UID == 0xB001) < 10; i++)
                {
                    Thread.Sleep(25);
                }
                handler.ADPD4x00RequestParser(new CommandRequest(ViewCommand.STOP, null));
                // This is checked right away, without polling, so the STOP answer must already be
                // queued when ADPD4x00RequestParser returns.
                Assert.Contains(received, s => s.StreamType == StreamType.PSM_STREAM
                    && ((short)PSM_REQUEST.STOP).Equals(s.lst_streamValues[1]) && true.Equals(s.lst_streamValues[0]));
                Thread.Sleep(200);
                // After 200 ms to settle, the record count must stay the same over the next 300
                // ms, which shows that the records stop after STOP.
                int count = Records().Count;
                Thread.Sleep(300);
                Assert.Equal(count, Records().Count);
            }
            // The board's slots A and B (4-byte signal, channel 1): 8192 * slot + 2000 + 900 sin(2 pi 1.2 k / 50). Slot B's values are
            // checked: a view left playing by an earlier test may still read slot A's queue.
            var records = Records();
            var slotB = records.Where(r => r.Slot_UID == 0xB001).ToList();
            Assert.True(slotB.Count >= 10, slotB.Count + " records of slot B");
            // The board sends only a signal on channel 1, so channel 2 must be off and dark and
            // lit must be zero.
            Assert.All(records, r => Assert.True((r.Slot_UID == 0xB000 || r.Slot_UID == 0xB001) && r.isDataAvailable && !r.isCh2Enabled
                && r.CH1_data.Dark == 0 && r.CH1_data.Lit == 0));
            // Slot B counts as 2 in the formula, so 8192 × 2 + 2000 = 18384, and the sine moves
            // the value at most 900 either way.
            Assert.All(slotB, r => Assert.InRange(r.CH1_data.Signal, 18384 - 900, 18384 + 900));
            // More than three distinct values shows that the sine is moving rather than a single
            // value repeating.
            Assert.True(slotB.Select(r => r.CH1_data.Signal).Distinct().Count() > 3);
            // Pairs each record with the next one, so the timestamps must never decrease.
            Assert.True(slotB.Zip(slotB.Skip(1), (a, b) => b.TimeStamp >= a.TimeStamp).All(x => x));
        }

        [Fact]
        public void Adpd4x00App_SlotSampleIsPutTogetherFromItsSizes_BothChannels_OnlyWholeSamplesOfActiveSlots()
        {
            var cl = uart.cl_settings;
            // The arrays are cloned because the test changes cl_settings in place, and finally
            // copies these values back into the same array objects.
            var saved = new { active = (bool[])cl.active_slot.Clone(), low = (bool[])cl.low_power.Clone(), ch = (int[])cl.channel_num.Clone(),
                dark = (int[])cl.dark_size.Clone(), signal = (int[])cl.signal_size.Clone(), lit = (int[])cl.lit_size.Clone(), imp = (int[])cl.impulse.Clone() };
            var handler = new ADPD4x00DataHandler();
            handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
            try
            {
                // Every slot is switched off first so that only slots C and D, at indexes 2 and 3,
                // are configured for this test.
                for (int i = 0; i < 12; i++)
                {
                    cl.active_slot[i] = false;
                }
                // Slot C: dark 1 byte, signal 2 bytes, lit 1 byte, both channels; slot D active but low power.
                cl.active_slot[2] = true; cl.low_power[2] = false; cl.channel_num[2] = 3; cl.impulse[2] = 0;
                cl.dark_size[2] = 1; cl.signal_size[2] = 2; cl.lit_size[2] = 1;
                cl.active_slot[3] = true; cl.low_power[3] = true; cl.channel_num[3] = 1; cl.impulse[3] = 0;
                cl.dark_size[3] = 0; cl.signal_size[3] = 4; cl.lit_size[3] = 0;
                Action<ConcurrentQueue<DataPacketClass.CoolidgeData>, byte[], double> feed = (q, bytes, ts) =>
                {
                    foreach (byte b in bytes)
                        q.Enqueue(new DataPacketClass.CoolidgeData { DATA = b, adpd_data = b, Timestamp = ts });
                };
                // Slot D is fed a whole 4-byte sample, but it is in low power, so the handler must
                // leave these bytes in the queue, as checked at the end.
                feed(uart.ADPDCL_Slot_D_Ch1, new byte[] { 1, 2, 3, 4 }, 50);
                // The bytes are read as dark 0x05, then the signal 0x34, 0x12 read low byte first
                // to give 0x1234, then lit 0x07.
                feed(uart.ADPDCL_Slot_C_Ch1, new byte[] { 0x05, 0x34, 0x12, 0x07 }, 640);
                // Channel 2 has three of the four bytes yet: no record until the fourth comes.
                feed(uart.ADPDCL_Slot_C_Ch2, new byte[] { 0x09, 0xCD, 0xAB }, 640);

                // The flag is set before the loop starts, because TransferSlotData runs only while
                // it is true and returns once it is cleared.
                handler.IsTransferDataTaskAlive = true;
                var loop = Task.Run(() => handler.TransferSlotData());
                Thread.Sleep(200);
                // Channel 2 is still one byte short, so no record may appear yet, even though
                // channel 1 holds a whole sample.
                Assert.Empty(Records());
                // The fourth byte completes channel 2 as dark 9, signal 0xABCD and lit 0x0B, which
                // is 11.
                feed(uart.ADPDCL_Slot_C_Ch2, new byte[] { 0x0B }, 640);
                for (int i = 0; i < 40 && Records().Count == 0; i++)
                {
                    Thread.Sleep(25);
                }
                handler.IsTransferDataTaskAlive = false;
                // Clearing the flag must end the loop within 2 s.
                Assert.True(loop.Wait(2000));

                var record = Assert.Single(Records());
                Assert.Equal((ushort)0xB002, record.Slot_UID);
                Assert.True(record.isCh2Enabled);
                // The record takes its timestamp from the bytes that were fed in, here 640.
                Assert.Equal(640, record.TimeStamp);
                Assert.Equal(new double[] { 5, 0x1234, 7 }, new[] { record.CH1_data.Dark, record.CH1_data.Signal, record.CH1_data.Lit });
                Assert.Equal(new double[] { 9, 0xABCD, 11 }, new[] { record.CH2_data.Dark, record.CH2_data.Signal, record.CH2_data.Lit });
                Assert.Equal(4, uart.ADPDCL_Slot_D_Ch1.Count);
            }
            finally
            {
                handler.IsTransferDataTaskAlive = false;
                Array.Copy(saved.active, cl.active_slot, 12); Array.Copy(saved.low, cl.low_power, 12); Array.Copy(saved.ch, cl.channel_num, 12);
                Array.Copy(saved.dark, cl.dark_size, 12); Array.Copy(saved.signal, cl.signal_size, 12); Array.Copy(saved.lit, cl.lit_size, 12);
                Array.Copy(saved.imp, cl.impulse, 12);
                // The transport queues are drained because the transport is shared, and bytes left
                // behind would be read as samples by later tests.
                DataPacketClass.CoolidgeData item;
                while (uart.ADPDCL_Slot_C_Ch1.TryDequeue(out item)) { }
                while (uart.ADPDCL_Slot_C_Ch2.TryDequeue(out item)) { }
                while (uart.ADPDCL_Slot_D_Ch1.TryDequeue(out item)) { }
            }
        }
    }
}
