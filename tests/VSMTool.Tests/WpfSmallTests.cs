using System.Collections.Concurrent;
using System.Linq;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.AD7156;
using DataHandler.PPG;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The data paths of the WPF applications of 001 (AD7156), 008 (ADXL367 view side), 051 (MAX86178 PPG view side) and
    /// 049 (the WPF PPG view) that run without a window: the stream side as the view's data handlers drive it.
    /// </summary>
    [Collection("DeviceLink")]
    public class WpfSmallTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        [Fact]
        public void Ad7156App_StartIsAnswered_TheQueuedSamplesReachTheView_StopIsAnsweredAndEndsTheTransfer()
        {
            var records = new ConcurrentQueue<StreamData>();
            using (new WpfAppsTests.ConnectedBoard(171))
            {
                var handler = new AD7156DataHandler();
                handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
                try
                {
                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.START, null));
                    Assert.Equal(new object[] { true, PSM_REQUEST.START },
                        WpfAppsBTests.Wait(records, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE).lst_streamValues);
                    Assert.True(uart.isAD7156_playing_state);

                    // what the SDK's AD7156 callback queues for each decoded sample (the SDK stand-in decodes no sensor stream)
                    uart.AD7156_DataQueue.Enqueue(new AD7156StreamData(3200, 7, 2048, 4095));
                    var sample = (AD7156StreamData)WpfAppsBTests.Wait(records, s => s.StreamType == StreamType.STREAM_AD7156).lst_streamValues.Single();
                    Assert.Equal(new double[] { 3200, 7, 2048, 4095 }, new[] { sample.timeStamp, sample.seqNo, sample.ch1Cap, sample.ch2Cap });

                    handler.AD7156RequestParser(new CommandRequest(ViewCommand.STOP, null));
                    Assert.Equal(new object[] { true, PSM_REQUEST.STOP },
                        WpfAppsBTests.Wait(records, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE && PSM_REQUEST.STOP.Equals(s.lst_streamValues[1])).lst_streamValues);
                    Assert.False(handler.IsTransferDataTaskAlive);
                    Assert.False(uart.isAD7156_playing_state);
                }
                finally
                {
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
                Assert.Equal(new object[] { false, PSM_REQUEST.START },
                    WpfAppsBTests.Wait(records, s => s.StreamType == StreamType.STREAM_COMMAND_RESPONSE).lst_streamValues);
                Assert.False(handler.IsTransferDataTaskAlive);
                Assert.False(uart.isAD7156_playing_state);
            }
            finally
            {
                uart.is_not_responding = false;
            }
        }

        [Fact]
        public void PpgView_ItsStartGoesToTheBoardAsTheStreamSidesRawDataStart_IsAnsweredAndStartsTheTransfer()
        {
            var records = new ConcurrentQueue<StreamData>();
            using (new WpfAppsTests.ConnectedBoard(172))
            {
                var handler = new PPGDataHandler();
                handler.CommandRequestParserAPI = o => records.Enqueue((StreamData)o);
                try
                {
                    // what 049's view-side DataHandler sends on Play (OnClickStart)
                    handler.PPGRequestParser(new CommandRequest(ViewCommand.RAW_DATA_START, null));
                    Assert.Equal(new object[] { true, PSM_REQUEST.START_RESP_MULTIMODE },
                        WpfAppsBTests.Wait(records, s => s.StreamType == StreamType.COMMAND_RESPONSE).lst_streamValues);
                    Assert.True(handler.IsTransferDataTaskAlive);
                }
                finally
                {
                    handler.PPGRequestParser(new CommandRequest(ViewCommand.RAW_DATA_STOP, null));
                    handler.IsTransferDataTaskAlive = false;
                }
            }
        }
    }
}
