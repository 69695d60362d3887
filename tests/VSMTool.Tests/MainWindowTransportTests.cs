using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Analog.ASICBridge.UartBridge;
using Analog.NetworkTransferClass;
using Analog.Register;
using Xunit;

namespace VSMTool.Tests
{
    public class MainWindowTransportTests
    {
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        /// <summary>
        /// The main window's calls on the transport at connect and disconnect, against the board stand-in: the MCU type
        /// request is answered (its reply reaches the queue the receiver files it in) and the battery stream is
        /// unsubscribed from the PM with the stream's address in the payload.
        /// </summary>
        [Fact]
        public void MainWindowTransportCalls_ReachTheBoard()
        {
            string boardLog = Path.GetTempFileName();
            int n = 300 + Process.GetCurrentProcess().Id % 500;
            Process board = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/device/start-board.sh") + " " + n + " " + boardLog)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                string ready = board.StandardOutput.ReadLine();
                Assert.StartsWith("BOARD READY", ready);
                M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;
                Connect.connectedComport = ready.Substring("BOARD READY ".Length).Trim();
                uart.UDP_Connect = false;
                uart.connectshow = true;
                uart.m_ConnectType = M2M2UARTTransferClass.ConnectionType.COM;
                Assert.True(RegisterClass.ADPDRegInstance.ConnectBridge("UART Bridge"));
                Connect.Instance.port_reconnect();
                uart.EQ_Thread_start();
                try
                {
                    uart.Clear_ResponseQueue();
                    Assert.True(uart.GetMcuType(), "GET MCU TYPE not answered");
                    byte[] reply;
                    Assert.True(uart.adpdInfoQueue.TryPeek(out reply));
                    Assert.Equal(0x59, reply[8]);

                    uart.Bat_UnSub();
                    Thread.Sleep(500);
                    string log = File.ReadAllText(boardLog);
                    Assert.Contains("RX src=C703 dest=C500 len=12 cmd=0E status=00", log);
                    Assert.Contains("stream C691 subscribers 0", log);

                    uart.Clear_ResponseQueue();
                    Assert.True(uart.adpdInfoQueue.IsEmpty);
                }
                finally
                {
                    uart.EQ_Thread_stop();
                    RegisterClass.ADPDRegInstance.DisconnectBridge();
                    uart.is_not_responding = false;
                }
            }
            finally
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();
                board.WaitForExit(5000);
                File.Delete(boardLog);
            }
        }
    }
}
