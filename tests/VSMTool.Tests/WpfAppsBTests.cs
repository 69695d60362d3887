using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.ADXL367;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The data paths of the WPF applications of parts 001, 008, 034, 037, 043-045, 049, 051 that run without a window:
    /// the 019 data handlers as the applications' view-side data handlers drive them, and the view models with no WPF type.
    /// </summary>
    [Collection("DeviceLink")]
    public class WpfAppsBTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        static T Wait<T>(ConcurrentQueue<T> queue, System.Func<T, bool> match) where T : class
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
                records.Enqueue(s);
                if (s.StreamType == StreamType.STREAM_ADXL367_DATA)
                {
                    // the handler refills one record per sample: the view copies it out at once
                    var d = (ADXLStreamData)s.lst_streamValues.Single();
                    samples.Enqueue(new double[] { d.timeStamp, d.xData, d.yData, d.zData });
                }
            };
            // The transfer loop as CMD_REQ_ADXL367_MODE_START runs it once the board has started.
            handler.IsTransferDataTaskAlive = true;
            var loop = System.Threading.Tasks.Task.Run(() => handler.TransferSlotData());
            try
            {
                uart.ADXL367_DataQueue.Enqueue(new ADXLStreamData(100, 1, -2, 1000));
                uart.ADXL367_DataQueue.Enqueue(new ADXLStreamData(120, 3, -4, 999));
                for (int i = 0; i < 80 && samples.Count < 2; i++)
                {
                    Thread.Sleep(25);
                }
                Assert.Equal(new[] { new double[] { 100, 1, -2, 1000 }, new double[] { 120, 3, -4, 999 } }, samples.ToArray());

                handler.ADXLRequestParser(new CommandRequest(ViewCommand.CMD_REQ_ADXL367_MODE_STOP, null));
                Assert.Equal(new object[] { true, PSM_REQUEST.CMD_REQ_ADXL367_MODE_STOP },
                    Wait(records, s => s.StreamType == StreamType.STREAM_ADXL367_CMD_RESPONSE).lst_streamValues);
                Assert.True(loop.Wait(2000));
            }
            finally
            {
                handler.IsTransferDataTaskAlive = false;
                ADXLStreamData left;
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
                handler.ADXLRequestParser(new CommandRequest(ViewCommand.CMD_REQ_ADXL367_MODE_START, null));
                Assert.Equal(new object[] { false, PSM_REQUEST.CMD_REQ_ADXL367_MODE_START },
                    Wait(records, s => s.StreamType == StreamType.STREAM_ADXL367_CMD_RESPONSE).lst_streamValues);
                Assert.False(handler.IsTransferDataTaskAlive);
            }
            finally
            {
                uart.is_not_responding = false;
            }
        }
    }
}
