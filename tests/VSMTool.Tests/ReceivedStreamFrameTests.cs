/*
 * Builds raw stream frames by hand, pushes them through Feed_SerialData on the
 * M2M2UARTTransferClass singleton, and checks what reaches the driver-facing queues. Each test
 * puts fresh queues in place and sets the static no_of_subscribes to 1 while feeding, then back to
 * 0. WaitFor then polls for the expected count. Most waits ask for one more item than is exact,
 * and the asserts compare whole queues, so a duplicated queuing shows up.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Analog.NetworkTransferClass;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The stream frames of the temperature, ECG and PPG views fed into the transport's receive path
    /// (Data_splitter) as the board sends them: the queues the DriverClass reads for the views.
    /// </summary>
    [Collection("DeviceLink")]
    public class ReceivedStreamFrameTests
    {
        /// <summary>
        /// One shared instance for the whole DeviceLink collection; the tests swap its queues
        /// instead of making a new one.
        /// </summary>
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        public ReceivedStreamFrameTests()
        {
            // xUnit builds a new class instance for every test, so EQ_Thread_start runs before
            // each one.
            uart.EQ_Thread_start();
        }

        /// <summary>A raw stream frame from source to the tool: header, the stream-data command (0x27) the receiver
        /// routes as stream data, status 0, sequence, then the body.</summary>
        internal static byte[] StreamFrame(ushort source, ushort seq, byte[] body)
        {
            // A 12-byte header followed by the body. The source goes big-endian into bytes 0–1 and
            // the total length big-endian into bytes 4–5, so an 8-byte body gives 20 = 0x00 0x14.
            // The sequence goes little-endian into bytes 10–11. Bytes 6, 7 and 9 stay zero.
            byte[] frame = new byte[12 + body.Length];
            frame[0] = (byte)(source >> 8); frame[1] = (byte)source;
            frame[2] = 0xC7; frame[3] = 0x03;
            frame[4] = (byte)(frame.Length >> 8); frame[5] = (byte)frame.Length;
            frame[8] = M2M2CommandSerializer.RALDAREN_MAIL_SENSOR_COMMON_CMD_STREAM_DATA;
            frame[10] = (byte)seq; frame[11] = (byte)(seq >> 8);
            Array.Copy(body, 0, frame, 12, body.Length);
            return frame;
        }

        /// <summary>The NTC ADC count of a temperature (390k/470k divider, 2.5 V reference, 16 bits, beta 4025), as the board computes it.</summary>
        internal static ushort CelsiusToAdc(double c)
        {
            // The thermistor ratio exp(B·(1/T − 1/T0)), scaled by 470k/390k, becomes the divider
            // fraction of full scale. At 25 °C the ratio is about 1.205, so the count is about
            // 1.205 / 2.205 × 65535 ≈ 35800.
            double vt = Math.Exp(4025.0 * (1.0 / (c + 273.15) - 1.0 / 298.16));
            double ratio = vt * 470000.0 / 390000.0;
            return (ushort)Math.Round(ratio / (1.0 + ratio) * 65535.0);
        }

        internal static byte[] TemperatureFrame(double body, double pcb)
        {
            byte[] b = new byte[8];
            // An 8-byte body: 32000 as a 4-byte value, then the body and PCB counts as 2-byte
            // values at offsets 4 and 6, in BitConverter's byte order. The frame is sent from
            // source 0xC406.
            BitConverter.GetBytes((uint)32000).CopyTo(b, 0);
            BitConverter.GetBytes(CelsiusToAdc(body)).CopyTo(b, 4);
            BitConverter.GetBytes(CelsiusToAdc(pcb)).CopyTo(b, 6);
            return StreamFrame(0xC406, 1, b);
        }

        /// <summary>
        /// Polls every 25 ms for at most 80 tries (about 2 s) and never fails on its own; the
        /// asserts that follow do.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 80 && !done(); i++)
                Thread.Sleep(25);
        }

        [Fact]
        public void TemperatureFrame_QueuesBodyAndPcbAdcCounts()
        {
            // The queue receives ADC counts, not degrees: the asserts compare against
            // CelsiusToAdc.
            uart.TEMP_DataQueue_1 = new ConcurrentQueue<double>();
            M2M2UARTTransferClass.no_of_subscribes = 1;
            byte[] frame = TemperatureFrame(33.0, 25.0);
            uart.Feed_SerialData(frame, frame.Length);
            WaitFor(() => uart.TEMP_DataQueue_1.Count >= 2);
            double body, pcb;
            Assert.True(uart.TEMP_DataQueue_1.TryDequeue(out body));
            Assert.True(uart.TEMP_DataQueue_1.TryDequeue(out pcb));
            Assert.Equal(CelsiusToAdc(33.0), body);
            Assert.Equal(CelsiusToAdc(25.0), pcb);
            M2M2UARTTransferClass.no_of_subscribes = 0;
        }

        [Fact]
        public void EcgFrame_QueuesEverySample_HeartRateAndLeadsOffOnce()
        {
            uart.ECG_DataQueue = new ConcurrentQueue<double>();
            uart.ECG_HR_MONITORQueue = new ConcurrentQueue<double>();
            uart.ECG_LOQueue = new ConcurrentQueue<double>();
            M2M2UARTTransferClass.no_of_subscribes = 1;
            // type, timestamp, leads-off 0, HR 72, first sample, then (tick step, sample) twice
            byte[] body = { 0x00, 0x00, 0x7D, 0x00, 0x00, 0x00, 72, 0x00, 0x08, 0x80, 0x00, 0x00, 0x09, 0x80, 0x00, 0x00, 0x0A };
            byte[] frame = StreamFrame(0xC401, 1, body);
            uart.Feed_SerialData(frame, frame.Length);
            WaitFor(() => uart.ECG_DataQueue.Count >= 3);
            M2M2UARTTransferClass.no_of_subscribes = 0;
            Assert.Equal(new double[] { 0x0800, 0x0900, 0x0A00 }, uart.ECG_DataQueue.ToArray());
            Assert.Equal(new double[] { 72 }, uart.ECG_HR_MONITORQueue.ToArray());
            Assert.Equal(new double[] { 0 }, uart.ECG_LOQueue.ToArray());
        }

        [Fact]
        public void PpgFrame_QueuesHeartRateFromQ4AndRrInterval()
        {
            uart.PPG_HRQueue = new ConcurrentQueue<double>();
            uart.HRV_Queue_1 = new ConcurrentQueue<double>();
            M2M2UARTTransferClass.no_of_subscribes = 1;
            // A 34-byte zeroed body with 72.5 × 16 = 1160 at offset 6 and 828 at offset 12. One
            // frame yields 16 heart-rate values, kept raw in Q4 (1160 here), and the RR queue gets
            // 828 and then 1.
            byte[] body = new byte[34];
            BitConverter.GetBytes((ushort)(72.5 * 16)).CopyTo(body, 6);
            BitConverter.GetBytes((ushort)828).CopyTo(body, 12);
            byte[] frame = StreamFrame(0xC400, 1, body);
            uart.Feed_SerialData(frame, frame.Length);
            WaitFor(() => uart.HRV_Queue_1.Count >= 2);
            M2M2UARTTransferClass.no_of_subscribes = 0;
            Assert.Equal(16, uart.PPG_HRQueue.Count);
            Assert.Equal(72.5 * 16, uart.PPG_HRQueue.ToArray()[2]);
            Assert.Equal(new double[] { 828, 1 }, uart.HRV_Queue_1.ToArray());
        }

        [Fact]
        public void SlotFrameOfAPsmSlotSource_QueuesItsSamplesOnce()
        {
            // 0xC211 is added to the PSM handler's slot list so the frame is routed as a slot
            // frame, and it is removed after the feed. With a signal size of 1, the samples 7 and
            // 9 are one byte each. The wait asks for 4 entries although exactly 2 are expected, so
            // it runs its full 2 s and any repeat would be seen.
            uart.CreateAdpdClDataQueue();
            uart.psmHandler_Inst.lst_AllSlotUID.Add(0xC211);
            M2M2UARTTransferClass.no_of_subscribes = 1;
            // signal size 1, lit 0, channel 1, timestamp 0, two samples
            byte[] frame = StreamFrame(0xC211, 1, new byte[] { 1, 0, 1, 0, 0, 0, 0, 2, 7, 9 });
            uart.Feed_SerialData(frame, frame.Length);
            WaitFor(() => uart.ADPDCL_Slot_A_Ch1.Count >= 4);
            M2M2UARTTransferClass.no_of_subscribes = 0;
            uart.psmHandler_Inst.lst_AllSlotUID.Remove(0xC211);
            Assert.Equal(new double[] { 7, 9 }, uart.ADPDCL_Slot_A_Ch1.Select(d => d.adpd_data).ToArray());
        }
    }
}
