/*
 * Drives the ADPD data handler against a running board process as its view does, start then stop.
 * Callback output goes into concurrent queues because it may arrive on other threads. The test
 * checks that both commands were answered with success and in order, and that samples cease after
 * the stop. Each sample must carry a board slot A SUM 32 value, with the other fields zero and
 * timestamps rising.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.ADPD;
using DataHandler.Util;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The ADPD application's data path (ADPDDataHandler, which the WPF ADPD view's DataHandler drives): the view's
    /// ADPD_START/ADPD_STOP in, the answers and the slot samples out.
    /// </summary>
    [Collection("DeviceLink")]
    public class ADPDDataHandlerTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        [Fact]
        public void AdpdApp_BoardSumStreamReachesTheViewAsSlotASamples_StopAnswersAndEndsThem()
        {
            var samples = new ConcurrentQueue<ADPDStreamData>();
            var answers = new ConcurrentQueue<Tuple<bool, ViewCommand>>();
            using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(152))
            {
                // Slot A is set to a 32-bit sum and slot B is turned off; the zero checks on CH1,
                // SUM16 and slot B below depend on this.
                Assert.True(uart.SetSelected_SlotMode("ADPDDrv_SUM_32", "ADPDDrv_SLOT_OFF"));
                var handler = new ADPDDataHandler();
                handler.ADPDData_CallBack = list => { foreach (var s in list) samples.Enqueue(s); };
                handler.CommandResponse_CallBack = (ok, cmd) => answers.Enqueue(Tuple.Create(ok, cmd));
                handler.ADPDRequestParser(new CommandRequest(ViewCommand.ADPD_START, null));
                for (int i = 0; i < 120 && samples.Count < 14; i++)
                {
                    Thread.Sleep(25);
                }
                handler.ADPDRequestParser(new CommandRequest(ViewCommand.ADPD_STOP, null));
                // Lets samples already in flight land, then the count must hold still over another
                // 300 ms, which shows the stop ended the stream.
                Thread.Sleep(200);
                int count = samples.Count;
                Thread.Sleep(300);
                Assert.Equal(count, samples.Count);
            }
            Assert.Equal(new[] { Tuple.Create(true, ViewCommand.ADPD_START), Tuple.Create(true, ViewCommand.ADPD_STOP) }, answers.ToArray());
            // The board's ADPD pulse (slot A, SUM 32 bit) for its sample k: 80000 + 6000 sin(2 pi 1.2 k / 50) + (k % 7) * 3.
            Func<int, double> pulse = k => 80000 + (int)(6000 * Math.Sin(2 * Math.PI * 1.2 * k / 50)) + (k % 7) * 3;
            // Every value the formula gives for k in 0 to 4999, so any board sample matches by set
            // membership wherever the stream started; k = 0 gives 80000, and k = 1 gives 80000 +
            // 901 + 3 = 80904.
            var board = new HashSet<double>(Enumerable.Range(0, 5000).Select(pulse));
            var got = samples.ToList();
            Assert.True(got.Count >= 14, got.Count + " samples");
            Assert.All(got, s => Assert.True(s.isDataAvailable && board.Contains(s.SlotA_Data.SUM32Data)
                && s.SlotA_Data.CH1Data == 0 && s.SlotA_Data.SUM16Data == 0 && s.SlotB_Data.SUM32Data == 0));
            Assert.True(got.Select(s => s.SlotA_Data.SUM32Data).Distinct().Count() > 3);
            Assert.True(got.Zip(got.Skip(1), (a, b) => b.slotATimeStamp > a.slotATimeStamp).All(x => x));
        }
    }
}
