/*
 * Feeds MultiviewSpO2DataHandler both ways: directly, by queuing MAX86178 slot samples or byte
 * frames into the transport, and through its request parser for start, stop and DCB reads. Its
 * output is captured through CommandRequestParserAPI. TransferSlotData is run on a worker task
 * while IsTransferDataTaskAlive stays true; clearing that flag and waiting on the task ends it.
 * The tests share the transport singleton, its slot and algorithm queues, its subscription count
 * and the driver's current view. So each test saves what it changes and restores it in its finally
 * block, and re-creates the queues a stop releases, because later tests enqueue into them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.MultiViewSpO2;
using DataHandler.Util;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The multiview MAX86178 application's data path (the MultiviewMAX86178 view models drive MultiviewSpO2DataHandler):
    /// its start/stop requests to the board, and what the transport queued from the board's frames, out through
    /// CommandRequestParserAPI.
    /// </summary>
    [Collection("DeviceLink")]
    public class MultiviewSpO2DataPathTests
    {
        /// <summary>
        /// There is one transport for the whole process, and the DeviceLink collection keeps these
        /// tests from running in parallel with the other tests that use it.
        /// </summary>
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test collects into its own
        /// empty queue.
        /// </summary>
        readonly ConcurrentQueue<StreamData> received = new ConcurrentQueue<StreamData>();

        /// <summary>
        /// Polls up to 80 times, 25 ms apart (about two seconds), for the first matching item
        /// without dequeuing it, and returns null on timeout.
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

        /// <summary>A stream frame as the board stand-in sends it: header, STREAM_DATA (0x27), status 0, sequence number, payload.</summary>
        static byte[] StreamFrame(ushort src, ushort seq, byte[] payload)
        {
            // A 12-byte header followed by the payload. A 13-byte payload gives a 25-byte frame.
            byte[] frame = new byte[12 + payload.Length];
            // The source address is written high byte first.
            frame[0] = (byte)(src >> 8); frame[1] = (byte)src;
            // The destination is fixed at 0xC703.
            frame[2] = 0xC7; frame[3] = 0x03;
            // The length counts the whole frame, header included, high byte first: 25 is written
            // as 0x00, 0x19.
            frame[4] = (byte)(frame.Length >> 8); frame[5] = (byte)frame.Length;
            frame[8] = 0x27;
            // Unlike the address and length fields, the sequence number is written low byte first;
            // bytes 6, 7 and 9 stay zero.
            frame[10] = (byte)seq; frame[11] = (byte)(seq >> 8);
            payload.CopyTo(frame, 12);
            return frame;
        }

        [Fact]
        public void MultiviewSpO2_SlotSamplesAndTheBoardsSwO2Frames_ReachTheViewWhilePlaying_StopEndsTheTransfer()
        {
            var app = uart.m2m2_cmd.ApplicationType;
            var view = DriverClass.Instance.m_currentview;
            int subscribes = M2M2UARTTransferClass.no_of_subscribes;
            var handler = new MultiviewSpO2DataHandler();
            handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
            try
            {
                // the receive path as the port's thread feeds it, with a stream subscribed
                uart.EQ_Thread_start();
                // Set directly and put back in the finally, so the receive path sees one active
                // subscription.
                M2M2UARTTransferClass.no_of_subscribes = 1;
                // the transfer loop as a start the board answered runs it
                handler.IsTransferDataTaskAlive = true;
                // Runs until IsTransferDataTaskAlive is cleared; the stop below is expected to
                // clear it, and the finally clears it in any case.
                var loop = System.Threading.Tasks.Task.Run(() => handler.TransferSlotData());

                // the sensor hub's samples as queued: green, red and IR are slots A, B and C; channel 2 on for slot A only
                uart.max86178_settings.is_ch2_enabled[0] = true;
                // Listed in pairs, channel 1 then channel 2, for green, red and IR, so i / 2 is
                // the slot and i % 2 the channel.
                var queues = new[] { uart.MAX86178_Slot_Green_Ch1, uart.MAX86178_Slot_Green_Ch2, uart.MAX86178_Slot_Red_Ch1,
                    uart.MAX86178_Slot_Red_Ch2, uart.MAX86178_Slot_IR_Ch1, uart.MAX86178_Slot_IR_Ch2 };
                for (int i = 5; i >= 0; i--)
                {
                    // DATA is 1000 × (slot + 1) + 100 × channel, so the values are 1000, 1100,
                    // 2000, 2100, 3000 and 3100. The time stamps are 10, 20 and 30 per slot. Only
                    // slot A has channel 2 on, so 2100 and 3100 are expected to come out as 0.
                    queues[i].Enqueue(new DataPacketClass.CoolidgeData { DATA = 1000 * (i / 2 + 1) + 100 * (i % 2), Timestamp = 10 * (i / 2 + 1) });
                }
                // a SwO2 algorithm frame (0xC813): ts, then status, ROR, SwO2 and filtered SwO2
                byte[] swo2 = new byte[13];
                // Byte 0 stays zero; the time stamp takes bytes 1 to 4 and each ushort takes the
                // next two bytes, in the machine's byte order (little-endian on x86 and x64).
                BitConverter.GetBytes(32000u).CopyTo(swo2, 1);
                BitConverter.GetBytes((ushort)1).CopyTo(swo2, 5);
                BitConverter.GetBytes((ushort)250).CopyTo(swo2, 7);
                BitConverter.GetBytes((ushort)96).CopyTo(swo2, 9);
                BitConverter.GetBytes((ushort)95).CopyTo(swo2, 11);
                // Sequence number 7 is expected back as the record's seqNo.
                byte[] frame = StreamFrame(0xC813, 7, swo2);
                // The frame goes through the same receive path as bytes read from the port.
                uart.Feed_SerialData(frame, frame.Length);

                var slots = Next(s => s.StreamType == StreamType.MAX86178_PPG_STREAM)?.lst_streamValues.Cast<MAX86178DataModel>().ToArray();
                // Single fails if the SwO2 stream item holds more than one value.
                var swo2Record = (SWO2StreamData)Next(s => s.StreamType == StreamType.SWO2_STREAM)?.lst_streamValues.Single();
                Assert.NotNull(slots);
                // Each string is Slot_UID, time stamp, channel 1 and channel 2, for slots A, B and
                // C in that order.
                Assert.Equal(new[] { "45056 10 1000 1100", "45057 20 2000 0", "45058 30 3000 0" },
                    slots.Select(m => m.Slot_UID + " " + m.TimeStamp + " " + m.CH1_data.Signal + " " + m.CH2_data.Signal));
                Assert.NotNull(swo2Record);
                // 32000 is the time stamp from the payload and 7 comes from the frame header;
                // status, ROR, SwO2 and filtered SwO2 follow in payload order.
                Assert.Equal(new double[] { 32000, 7, 1, 250, 96, 95 }, new double[] { swo2Record.timeStamp, swo2Record.seqNo, swo2Record.multiOutput, swo2Record.ror, swo2Record.swo2, swo2Record.swo2_filtered });

                // no board on the link: the stop is answered as failed, and the transfer ends all the same
                var apps = new Dictionary<AppName, StreamInfo[]> { { AppName.MAX86178, new[] { StreamInfo.spo2 } } };
                // No board is connected in this test, so the stop request cannot be confirmed.
                handler.MultiviewSpO2RequestParser(new CommandRequest(ViewCommand.STOP, apps));
                // The failure is still reported to the view as false followed by StopResp.
                Assert.Equal(new object[] { false, PSM_REQUEST.StopResp }, Next(s => s.StreamType == StreamType.Command_Response)?.lst_streamValues);
                // The transfer task must end within two seconds even though the stop failed.
                Assert.True(loop.Wait(2000));
            }
            finally
            {
                // Ends the transfer loop if an assertion failed before the stop.
                handler.IsTransferDataTaskAlive = false;
                M2M2UARTTransferClass.no_of_subscribes = subscribes;
                uart.max86178_settings.is_ch2_enabled[0] = false;
                // the stop released the session's queues (DeinitPSMQueue); the other tests queue into them
                uart.MAX86178_Slot_Green_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); uart.MAX86178_Slot_Green_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
                uart.MAX86178_Slot_Red_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); uart.MAX86178_Slot_Red_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
                uart.MAX86178_Slot_IR_Ch1 = new ConcurrentQueue<DataPacketClass.CoolidgeData>(); uart.MAX86178_Slot_IR_Ch2 = new ConcurrentQueue<DataPacketClass.CoolidgeData>();
                uart.ADXL367_DataQueue = new ConcurrentQueue<ADXLStreamData>();
                uart.AMA_DataQueue = new ConcurrentQueue<AMAStreamData>();
                uart.SH_ECG_DataQueue = new ConcurrentQueue<SH_ECGStreamData>();
                uart.HRM_DataQueue = new ConcurrentQueue<HRMStreamData>();
                uart.SPO2_DataQueue = new ConcurrentQueue<SPO2StreamData>();
                uart.MAX30208_DataQueue = new ConcurrentQueue<MAX30208StreamData>();
                uart.RR_AlgoQueue = new ConcurrentQueue<RRAlgoStreamData>();
                uart.PR_AlgoQueue = new ConcurrentQueue<PRAlgoStreamData>();
                // the handler's parser switched the shared serializer and driver to the multiview
                uart.m2m2_cmd.ApplicationType = app;
                DriverClass.Instance.m_currentview = view;
            }
        }

        [Fact]
        public void MultiviewSpO2_OnlySlotBHasASample_ReachesTheViewAsSlotB()
        {
            var handler = new MultiviewSpO2DataHandler();
            handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
            handler.IsTransferDataTaskAlive = true;
            // No board or subscription is set up here; the loop reads only the transport's slot
            // queues, which the first test's finally left non-null.
            var loop = System.Threading.Tasks.Task.Run(() => handler.TransferSlotData());
            try
            {
                // red channel 1 is slot B's first sample; slot A's channel 2 has none
                uart.MAX86178_Slot_Red_Ch1.Enqueue(new DataPacketClass.CoolidgeData { DATA = 2000, Timestamp = 20 });
                // Only red channel 1 holds a sample, yet three records are expected, one for each
                // of slots A, B and C.
                var slots = Next(s => s.StreamType == StreamType.MAX86178_PPG_STREAM)?.lst_streamValues.Cast<MAX86178DataModel>().ToArray();
                Assert.NotNull(slots);
                // Slot B carries 2000 and isDataAvailable true; A and C come out as 0 with
                // isDataAvailable false.
                Assert.Equal(new[] { "45056 0 False", "45057 2000 True", "45058 0 False" },
                    slots.Select(m => m.Slot_UID + " " + m.CH1_data.Signal + " " + m.isDataAvailable));
            }
            finally
            {
                // The flag is cleared and the loop gets two seconds to end, even if an assertion
                // failed.
                handler.IsTransferDataTaskAlive = false;
                loop.Wait(2000);
            }
        }

        [Fact]
        public void MultiviewSpO2_StartTheBoardDoesNotTake_TheViewIsToldItFailedAndNoTransferRuns()
        {
            var app = uart.m2m2_cmd.ApplicationType;
            var view = DriverClass.Instance.m_currentview;
            int subscribes = M2M2UARTTransferClass.no_of_subscribes;
            var handler = new MultiviewSpO2DataHandler();
            handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
            try
            {
                var apps = new Dictionary<AppName, StreamInfo[]> { { AppName.MAX86178, new[] { StreamInfo.spo2 } } };
                // START is sent without any board link, so the start cannot be confirmed.
                handler.MultiviewSpO2RequestParser(new CommandRequest(ViewCommand.START, apps));
                // The view is told the start failed: false followed by StartResp.
                Assert.Equal(new object[] { false, PSM_REQUEST.StartResp }, Next(s => s.StreamType == StreamType.Command_Response)?.lst_streamValues);
                // The flag stays false, so no transfer loop runs after a failed start.
                Assert.False(handler.IsTransferDataTaskAlive);
            }
            finally
            {
                M2M2UARTTransferClass.no_of_subscribes = subscribes;
                uart.m2m2_cmd.ApplicationType = app;
                DriverClass.Instance.m_currentview = view;
            }
        }

        [Fact]
        public void MultiviewSpO2_ClockCalibrationDefaultDcfgAndEdaLcfgWriteTheBoardAnswers_AreReportedDone()
        {
            var app = uart.m2m2_cmd.ApplicationType;
            var view = DriverClass.Instance.m_currentview;
            string log = System.IO.Path.GetTempFileName();
            try
            {
                // This board link also writes the requests it receives to the log file, which the
                // checks below read.
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(177, log))
                {
                    Assert.True(new MultiviewSpO2DataParser().DoClockCalibration_Multimode(6));
                    Assert.True(uart.multiviewHandler_Inst.SetDefaultDCFG());
                    // The default DCFG request must appear in the log with this destination,
                    // length and command.
                    Assert.Contains("dest=C111 len=10 cmd=32", System.IO.File.ReadAllText(log));
                    Assert.True(new MultiviewSpO2DataParser().Set_Default_DCFG());
                    // Register 0x02 of the EDA LCFG is written with 0x1234.
                    Assert.True(uart.multiviewHandler_Inst.EDA_WriteRegiser(0x02, 0x1234));
                    // The log shows the value as eight hex digits.
                    Assert.Contains("LCFG C302[02] = 00001234", System.IO.File.ReadAllText(log));
                }
            }
            finally
            {
                uart.m2m2_cmd.ApplicationType = app;
                DriverClass.Instance.m_currentview = view;
                System.IO.File.Delete(log);
            }
        }

        [Fact]
        public void MultiviewSpO2_DcbReadTheBoardDoesNotAnswer_GivesUpAfterItsRetries()
        {
            var handler = new MultiviewSpO2DataHandler();
            handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
            try
            {
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(176))
                {
                    // the board stand-in has no DCB: the read is never answered
                    var read = System.Threading.Tasks.Task.Run(() => handler.MultiviewSpO2RequestParser(new CommandRequest(ViewCommand.dcb_read_command, null)));
                    // All retries must finish within 20 seconds.
                    Assert.True(read.Wait(20000));
                    // Giving up leaves the transport marked as not responding.
                    Assert.True(uart.is_not_responding);
                }
            }
            finally
            {
                // Cleared so later tests start with a responding link.
                uart.is_not_responding = false;
            }
        }
    }
}
