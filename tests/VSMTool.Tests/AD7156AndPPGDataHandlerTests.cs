/*
 * Drives the AD7156 and PPG data handlers the way their views do, by passing ViewCommand requests
 * to AD7156RequestParser or PPGRequestParser. Everything a handler reports through
 * CommandRequestParserAPI is captured in a queue, and the assertions then poll that queue. Most
 * tests open a ConnectedBoard scope from ADXLAndPPGDataHandlerTests so that the shared UART
 * transport has a board to answer it, while the no-answer test deliberately runs without one. The
 * transport and its flags are process-wide, so each test resets them in finally. The DeviceLink
 * collection keeps these tests from running in parallel with the other tests in that collection.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.AD7156;
using DataHandler.PPG;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The data paths of the WPF applications AD7156, ADXL367 (view side), MAX86178 PPG (view side) and PPG (the WPF
    /// PPG view) that run without a window: the stream side as the view's data handlers drive it.
    /// </summary>
    [Collection("DeviceLink")]
    public class AD7156AndPPGDataHandlerTests
    {
        /// <summary>
        /// This is the process-wide singleton, so its flags and paths carry over from one test to
        /// the next unless a test resets them.
        /// </summary>
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        [Fact]
        public void Ad7156App_StartIsAnswered_TheBoardsSamplesReachTheViewInOrder_StopIsAnsweredAndEndsTheTransfer()
        {
            // The handler can report from its own transfer task while the test thread reads, which
            // is why the queue must be concurrent.
            var records = new ConcurrentQueue<StreamData>();
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(171))
            {
                var handler = new AD7156DataHandler();
                // The callback is hooked before START so that the START response cannot be missed.
                handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
                try
                {
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.START, null));
                    // The first value is the success flag and the second is the request being
                    // answered.
                    Assert.Equal(new object[] { true, PSM_REQUEST.START },
                        ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE).lst_streamValues);
                    Assert.True(uart.isAD7156_playing_state);

                    // the board's AD7156 frames (50 Hz), decoded by the SDK's AD7156 callback into the transport's AD7156 queue
                    Thread.Sleep(500);
                    // Each STREAM_AD7156 record must carry exactly one AD7156StreamData, because
                    // Single throws on zero values or on more than one.
                    var samples = records.Where(s => s.StreamType == StreamType.STREAM_AD7156)
                        .Select(s => (AD7156StreamData)s.lst_streamValues.Single()).ToList();
                    Assert.True(samples.Count >= 10, samples.Count + " samples");
                    for (int i = 1; i < samples.Count; i++)
                    {
                        // The sequence numbers must be consecutive, so no frame may be dropped,
                        // repeated or reordered on its way to the view.
                        Assert.Equal(samples[i - 1].seqNo + 1, samples[i].seqNo);
                        // Consecutive timestamps must be about 640 units apart, with a tolerance
                        // of 40 either way.
                        Assert.InRange(samples[i].timeStamp - samples[i - 1].timeStamp, 600, 680);
                    }
                    // a sensor reads about 20000, 26000 while touched
                    Assert.All(samples, s => Assert.True((s.ch1Cap - 20000) % 6000 < 5 && (s.ch2Cap - 20000) % 6000 < 5, s.ch1Cap + " " + s.ch2Cap));

                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.STOP, null));
                    Assert.Equal(new object[] { true, PSM_REQUEST.STOP },
                        ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE && PSM_REQUEST.STOP.Equals(s.lst_streamValues[1])).lst_streamValues);
                    Assert.False(handler.IsTransferDataTaskAlive);
                    Assert.False(uart.isAD7156_playing_state);
                }
                finally
                {
                    // This runs even if an assertion failed, so the handler's transfer flag is
                    // never left on for later tests.
                    handler.IsTransferDataTaskAlive = false;
                }
            }
        }

        [Fact]
        public void Ad7156App_StartTheBoardDoesNotAnswer_TheViewIsToldItFailedAndNoTransferRuns()
        {
            var records = new ConcurrentQueue<StreamData>();
            var handler = new AD7156DataHandler();
            handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
            try
            {
                handler.AD7156RequestParser(new CommandRequest(ViewCommand.START, null));
                // No ConnectedBoard scope is open, so nothing answers and the success flag must be
                // false.
                Assert.Equal(new object[] { false, PSM_REQUEST.START },
                    ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE).lst_streamValues);
                Assert.False(handler.IsTransferDataTaskAlive);
                Assert.False(uart.isAD7156_playing_state);
            }
            finally
            {
                // This resets the shared transport's is_not_responding flag so that the tests
                // after this one start with it cleared.
                uart.is_not_responding = false;
            }
        }

        [Fact]
        public void Ad7156App_PcLogWhilePlaying_TheBoardsFramesAreLoggedAndConverted_TheViewIsTold()
        {
            var records = new ConcurrentQueue<StreamData>();
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(173))
            {
                var handler = new AD7156DataHandler();
                handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
                try
                {
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.START, null));
                    Assert.True((bool)ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE).lst_streamValues[0]);
                    // The first GET_LOG turns PC logging on, and the second one, after about a
                    // second of frames, turns it off and starts the conversion.
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.GET_LOG, null));
                    // The path is read while logging is on. Backslashes become forward slashes so
                    // that Path.GetDirectoryName and GetFileName split the path on every platform.
                    string raw = uart.save_rawdata_path.Replace('\\', '/');
                    Thread.Sleep(1000);
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.GET_LOG, null));

                    StreamData done = null;
                    // Wait is called again up to 60 times, because the conversion can take longer
                    // than a single Wait.
                    for (int i = 0; i < 60 && done == null; i++)
                    {
                        done = ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.STREAM_LOGSTATUS);
                    }
                    Assert.Equal(new object[] { true }, done.lst_streamValues);
                    // the JSON the log converts to: one AD7156Stream record per frame, with the board's capacitance codes
                    string json = File.ReadAllText(Path.Combine(Path.GetDirectoryName(raw), "JSON", Path.GetFileName(raw) + ".json"));
                    var caps = Regex.Matches(json, "\"ch1Cap\":\\s*(\\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToList();
                    // About one second of frames at 50 Hz gives about 50 records, so a range of 30
                    // to 70 allows for timing slack.
                    Assert.InRange(caps.Count, 30, 70);
                    Assert.All(caps, c => Assert.True((c - 20000) % 6000 < 5, c.ToString()));
                }
                finally
                {
                    // Logging is switched off, the stream is stopped and the transfer flag is
                    // cleared even on failure, so the shared transport is left idle.
                    uart.is_save_rawdata = false;
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.STOP, null));
                    handler.IsTransferDataTaskAlive = false;
                }
            }
        }

        [Fact]
        public void Ad7156App_PcLogStoppedBeforeAnyFrame_NothingToConvert_TheViewIsToldItFailed()
        {
            var records = new ConcurrentQueue<StreamData>();
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(175))
            {
                var handler = new AD7156DataHandler();
                handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
                try
                {
                    // Log, then Log again without Play: no frame was written, so no JSON to convert
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.GET_LOG, null));
                    // The first GET_LOG must turn logging on even though no stream is playing.
                    Assert.True(uart.is_save_rawdata);
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.GET_LOG, null));

                    StreamData done = null;
                    for (int i = 0; i < 60 && done == null; i++)
                    {
                        done = ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.STREAM_LOGSTATUS);
                    }
                    Assert.NotNull(done);
                    // A log status of false tells the view that there was nothing to convert.
                    Assert.Equal(new object[] { false }, done.lst_streamValues);
                }
                finally
                {
                    uart.is_save_rawdata = false;
                }
            }
        }

        [Fact]
        public void PpgView_ItsStartGoesToTheBoardAsTheStreamSidesRawDataStart_IsAnsweredAndStartsTheTransfer()
        {
            var records = new ConcurrentQueue<StreamData>();
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(172))
            {
                var handler = new PPGDataHandler();
                handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
                try
                {
                    // what the WPF PPG view's DataHandler sends on Play (OnClickStart)
                    handler.PPGRequestParser(new CommandRequest(ViewCommand.RAW_DATA_START, null));
                    // The PPG path answers on StreamType.COMMAND_RESPONSE, not
                    // STREAM_COMMAND_RESPONSE, and it reports START_RESP_MULTIMODE for a raw-data
                    // start.
                    Assert.Equal(new object[] { true, PSM_REQUEST.START_RESP_MULTIMODE },
                        ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.COMMAND_RESPONSE).lst_streamValues);
                    Assert.True(handler.IsTransferDataTaskAlive);
                }
                finally
                {
                    // RAW_DATA_STOP is sent even when an assertion failed, so the board stream
                    // does not keep running into later tests.
                    handler.PPGRequestParser(new CommandRequest(ViewCommand.RAW_DATA_STOP, null));
                    handler.IsTransferDataTaskAlive = false;
                }
            }
        }

        [Fact]
        public void PpgView_ItsLogTogglesThePcLog_TheSecondClickStopsAndConvertsIt()
        {
            var records = new ConcurrentQueue<StreamData>();
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(174))
            {
                var handler = new PPGDataHandler();
                handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
                try
                {
                    // what the WPF PPG view's DataHandler sends on Log (OnClickLog)
                    handler.PPGRequestParser(new CommandRequest(ViewCommand.CMD_LOG, null));
                    Assert.True(uart.is_save_rawdata);
                    // Starting the log must already have created the folder for the raw file.
                    Assert.True(Directory.Exists(Path.GetDirectoryName(uart.save_rawdata_path.Replace('\\', '/'))));
                    handler.PPGRequestParser(new CommandRequest(ViewCommand.CMD_LOG, null));
                    // The second CMD_LOG toggles logging off, and the handler then reports
                    // PPG_Log_ConversionCompleted once the conversion is done.
                    Assert.False(uart.is_save_rawdata);
                    StreamData done = null;
                    for (int i = 0; i < 30 && done == null; i++)
                    {
                        done = ADXL367AndMAX86178DataHandlerTests.Wait(records, s => s.StreamType == StreamType.PPG_Log_ConversionCompleted);
                    }
                    Assert.NotNull(done);
                }
                finally
                {
                    uart.is_save_rawdata = false;
                }
            }
        }
    }
}
