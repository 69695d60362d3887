/*
 * Tests the ADXL and PPG data handlers as their views drive them. It also supplies ConnectedBoard,
 * which other test classes reuse to start a board process on a serial port and connect the UART
 * bridge to it. Handler output goes through CommandRequestParserAPI into the shared received
 * queue, which Next searches by stream type. The ADXL test runs against the live board and then
 * reads the board's log to check that it unsubscribed and stopped. The PPG test runs the transfer
 * loop on a task and feeds the singleton's queues directly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.ASICBridge.UartBridge;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using DataHandler.ADXL;
using DataHandler.PPG;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The WPF applications' data paths (their data handlers) as their views drive them: a view command in,
    /// the command response and the stream records out through CommandRequestParserAPI.
    /// </summary>
    [Collection("DeviceLink")]
    public class ADXLAndPPGDataHandlerTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
        readonly ConcurrentQueue<StreamData> received = new ConcurrentQueue<StreamData>();

        /// <summary>
        /// Returns the first received record of the given type, polling every 25 ms up to 80 times
        /// (about 2 s), or null. Records are never removed, so the earliest match is always the one
        /// returned.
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

        /// <summary>
        /// The parent of the test binaries' directory, against which the board start script's path
        /// is resolved.
        /// </summary>
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        /// <summary>The board stand-in on its pty, connected through the UART bridge's connect dialog (as DeviceLinkTests).</summary>
        internal sealed class ConnectedBoard : IDisposable
        {
            readonly Process process;

            public ConnectedBoard(int n, string log = "/dev/null")
            {
                process = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " " + n + " " + log)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                // Blocks until the script prints its first line, which must be BOARD READY
                // followed by the port name; the rest of the line becomes the port the connect
                // dialog uses.
                string line = process.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", line);
                var uart = M2M2UARTTransferClass.Instance;
                Connect.connectedComport = line.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = false;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                // A Forms timer ticks only while this thread pumps messages. During ConnectBridge
                // it finds the visible Connect form and presses its accept button, then stops
                // itself so it clicks only once.
                var clicker = new System.Windows.Forms.Timer { Interval = 200 };
                clicker.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<Connect>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        clicker.Stop();
                        dialog.AcceptButton.PerformClick();
                    }
                };
                clicker.Start();
                bool connected = RegisterClass.ADPDRegInstance.ConnectBridge("UART Bridge");
                clicker.Dispose();
                Assert.True(connected);
                uart.EQ_Thread_start();
                Thread.Sleep(300);
            }

            /// <summary>
            /// Disconnects the bridge first, clears the shared not-responding flag, then ends the
            /// board process with kill and waits up to 5 s for it to exit.
            /// </summary>
            public void Dispose()
            {
                RegisterClass.ADPDRegInstance.DisconnectBridge();
                M2M2UARTTransferClass.Instance.is_not_responding = false;
                if (!process.HasExited)
                {
                    Process.Start("kill", process.Id.ToString()).WaitForExit();
                    process.WaitForExit(5000);
                }
            }
        }

        [Fact]
        public void AdxlApp_BoardStreamReachesTheViewAsOneSamplePerRecord_StopEndsIt()
        {
            var samples = new ConcurrentQueue<short[]>();
            // A unique temporary log per run, read once the board is gone to check what it was
            // asked to do.
            string log = Path.Combine(Path.GetTempPath(), "adxlapp_" + Guid.NewGuid().ToString("N") + ".log");
            using (new ConnectedBoard(161, log))
            {
                var handler = new ADXLDataHandler();
                handler.CommandRequestParserAPI = o =>
                {
                    var s = (StreamData)o;
                    received.Enqueue(s);
                    if (s.StreamType == StreamType.STREAM_ADXL)
                    {
                        var d = (ADXLStreamData)s.lst_streamValues[0];
                        samples.Enqueue(new[] { d.xData, d.yData, d.zData });
                    }
                };
                handler.ADXLRequestParser(new CommandRequest(ViewCommand.START, null));
                Assert.Equal(new object[] { true, PSM_REQUEST.START_REQ }, Next(StreamType.STREAM_COMMAND_RESPONSE).lst_streamValues);
                for (int i = 0; i < 80 && samples.Count < 12; i++)
                {
                    Thread.Sleep(25);
                }
                handler.ADXLRequestParser(new CommandRequest(ViewCommand.STOP_SESSION, null));
                // The stop answer is matched by its content rather than found with Next, because
                // Next would return the earlier start answer of the same stream type.
                Assert.Contains(received, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE
                    && PSM_REQUEST.STOP_SESSION_REQ.Equals(s.lst_streamValues[1]) && true.Equals(s.lst_streamValues[0]));
                Thread.Sleep(200);
                // Counting after 200 ms and again after 300 more shows that no sample arrives once
                // the stop is answered.
                int count = samples.Count;
                Thread.Sleep(300);
                Assert.Equal(count, samples.Count);
            }
            // The board unsubscribed the ADXL stream and stopped the ADXL application.
            string text = File.ReadAllText(log);
            File.Delete(log);
            Assert.Contains("stream C202 subscribers 0", text);
            Assert.Contains("C102 stopped (0)", text);
            // The board's ADXL sample k at 50 Hz: (200 sin(pi k / 50), 200 cos(pi k / 50), 1000 + 50 sin(4 pi k / 50)).
            var got = samples.ToArray();
            Assert.True(got.Length >= 12, got.Length + " samples");
            Func<int, short[]> board = k => new[] { (short)(int)(200 * Math.Sin(Math.PI * k / 50)), (short)(int)(200 * Math.Cos(Math.PI * k / 50)),
                (short)(1000 + (int)(50 * Math.Sin(4 * Math.PI * k / 50))) };
            // Looks for a start index k below 2000 where 12 consecutive board samples equal the
            // first 12 received. This means samples must arrive contiguous, in order and unscaled;
            // for k = 0 the board's sample is (0, 200, 1000).
            Assert.Contains(Enumerable.Range(0, 2000), k => Enumerable.Range(0, 12).All(i => board(k + i).SequenceEqual(got[i])));
        }

        [Fact]
        public void PpgApp_QueuedSampleAndDebugRecordReachTheView_StopAnswersAndClearsTheQueues()
        {
            var handler = new PPGDataHandler();
            handler.CommandRequestParserAPI = o => received.Enqueue((StreamData)o);
            // Empties the shared data queues so that leftovers from earlier tests cannot be taken
            // for this sample.
            uart.ClearDataQueue_Buffers();
            // The transfer loop as RAW_DATA_START runs it once the board has started.
            handler.IsTransferDataTaskAlive = true;
            var loop = System.Threading.Tasks.Task.Run(() => handler.TransferSlotData());
            try
            {
                var sample = new PPGStreamData(5, 1234, 1, 2, 3);
                uart.PPG_Queue.Enqueue(sample);
                double[] debug = new double[16];
                // Only some slots are set. Index 0 is read back as TIMESTAMP, 2 as HR, 3 as
                // CONFIDENCE, 5 as RR_INTERVEL and 15 as DEBUG_INFO[9]; HR 72.9 comes back as 72.
                debug[0] = 77; debug[2] = 72.9; debug[3] = 95; debug[5] = 830; debug[15] = 9;
                uart.PPG_DebugInfo_Queue.Enqueue(debug);

                // The same PPGStreamData object is passed through to the view, not a copy.
                Assert.Same(sample, Next(StreamType.PPG_Data).lst_streamValues.Single());
                var info = (DataHandler.Util.PPG_DebugStream)Next(StreamType.PPG_DEBUG_Data).lst_streamValues.Single();
                Assert.Equal(new double[] { 77, 72, 95, 830, 9 }, new double[] { info.TIMESTAMP, info.HR, info.CONFIDENCE, info.RR_INTERVEL, info.DEBUG_INFO[9] });

                handler.PPGRequestParser(new CommandRequest(ViewCommand.RAW_DATA_STOP, null));
                Assert.True(loop.Wait(2000));
                Assert.Equal(new object[] { true, PSM_REQUEST.STOP_RESP_MULTIMODE }, Next(StreamType.COMMAND_RESPONSE).lst_streamValues);
                // A sample queued after the stop must be removed by DeInit_ADPDProcess.
                uart.PPG_Queue.Enqueue(sample);
                handler.DeInit_ADPDProcess();
                Assert.True(uart.PPG_Queue.IsEmpty);
            }
            finally
            {
                handler.IsTransferDataTaskAlive = false;
                uart.is_not_responding = false;
            }
        }
    }
}
