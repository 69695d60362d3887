using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Analog.Generic;
using Analog.DataClass;
using DCBAccess;
using MVVM_Framework;
using MultiviewApp.Model;
using Newtonsoft.Json.Linq;
using WavetoolSoftware_Gen2.UDP;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The parts of the WPF generation that run without WPF: the message hub the pages are switched by and the Gen2 UDP
    /// controller.
    /// </summary>
    public class WpfProgramTests : IClassFixture<WpfProgramTests.UdpControllerStop>
    {
        /// <summary>Stops the controller and closes the test's client after the class, so the test host can unload.</summary>
        public class UdpControllerStop : IDisposable
        {
            public void Dispose()
            {
                if (udpClient == null) return;
                UDPController.Instance.Shutdown();
                udpClient.Close();
                udpClient = null;
            }
        }

        [Fact]
        public void Mediator_CallsEverySubscriberOfTheTokenWithTheArgument_AndNoOther()
        {
            var received = new List<string>();
            Action<object> first = x => received.Add("first:" + x);
            Action<object> second = x => received.Add("second:" + x);
            Mediator.Subscribe("WpfTests.GoToPage", first);
            Mediator.Subscribe("WpfTests.GoToPage", second);
            Mediator.Subscribe("WpfTests.GoToPage", first);
            Mediator.Subscribe("WpfTests.Other", x => received.Add("other"));

            Mediator.Notify("WpfTests.GoToPage", "welcome");
            Mediator.Notify("WpfTests.NobodyListens", "x");

            Assert.Equal(new[] { "first:welcome", "second:welcome" }, received);
        }

        [Fact]
        public void TheWpfAssembliesInTheProgramFolder_DoNotStopTheLogConvertersQrsDetectorImport()
        {
            Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "Analog.Wpf.dll")));
            var importer = new Analog.QRSDetectorLog.ECGImporter();

            importer.DoImport();

            Assert.Single(importer.getEcgPlugins());
        }

        // ---- Gen2 UDP controller: a client on 127.0.0.1 sends commands to its command port and reads the replies ----

        private static int udpPort;
        private static UdpClient udpClient;

        // The controller answers on the client's address at its response port, so the test's client listens there.
        private static UDPController StartedController()
        {
            UDPController controller = UDPController.Instance;
            if (udpClient == null)
            {
                udpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
                using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    udpPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
                controller.PortCommand = udpPort;
                controller.PortResponse = ((IPEndPoint)udpClient.Client.LocalEndPoint).Port;
                Assert.True(controller.Start());
            }
            return controller;
        }

        // The reply is awaited while this thread serves its messages: earlier tests run program code that makes windows
        // on pool threads (the firmware programmer's message boxes), which leaves a WinForms context on them; under Mono
        // such a context posts to the thread of the process's first window, this one, so the controller's receive
        // callback, when it lands on such a thread, goes on after its awaits only while this thread serves its messages.
        private static byte[] SendCommand(params byte[] packet)
        {
            udpClient.Send(packet, packet.Length, new IPEndPoint(IPAddress.Loopback, udpPort));
            Task<UdpReceiveResult> reply = udpClient.ReceiveAsync();
            for (int i = 0; i < 1500 && !reply.Wait(20); i++)
                System.Windows.Forms.Application.DoEvents();
            if (!reply.IsCompleted)
                throw new TimeoutException("no reply from the UDP controller");
            return reply.Result.Buffer;
        }

        [Fact]
        public void UdpController_ConnectsThroughItsCallback_ThenReportsTheBoardsDcbList()
        {
            UDPController controller = StartedController();
            string connectedPort = null;
            // The callbacks are what UDPCommandWrapper assigns: connect the board, read its DCB.
            controller.connectCallback = (mode, port, bleAddress) =>
            {
                connectedPort = mode + " " + port;
                controller.is_connection_completed = true;
                return Task.FromResult(new StatusResponse { status = true });
            };
            controller.DCB_ReadCallback = () =>
            {
                DcbManager.Instance.AvailableDCB = "adpd4000_dcb,adxl_dcb";
                return Task.FromResult(true);
            };
            try
            {
                // CONNECT 0x0A, parameter 3 (connect), UART (0), COM port 5
                byte[] connectReply = SendCommand(0x0A, 3, 0, 5);
                // DCB 0x3A, parameter 1, control Read (0)
                byte[] dcbReply = SendCommand(0x3A, 1, 0);

                Assert.Equal(new byte[] { 138, 0x00, 0 }, connectReply);
                Assert.Equal("UART COM5", connectedPort);
                Assert.True(controller.isconnected);
                Assert.Equal(140, dcbReply[0]);
                Assert.Equal(0x00, dcbReply[1]);
                Assert.Equal("adpd4000_dcb,adxl_dcb", Encoding.ASCII.GetString(dcbReply, 3, dcbReply[2]));
            }
            finally
            {
                controller.isconnected = false;
                controller.connectCallback = null;
                controller.DCB_ReadCallback = null;
            }
        }

        [Fact]
        public void UdpController_RefusesABoardCommandWhileNotConnected()
        {
            StartedController();

            // LOCAL_LOG 0x0E, enable
            byte[] reply = SendCommand(0x0E, 1);

            Assert.Equal(0xC0, reply[1]); // FAIL_NOTCONNECTED
        }

        [Fact]
        public void UdpController_TakesTheTextForm_AndSwitchesTheTestingMode()
        {
            StartedController();
            try
            {
                // "\0 <command> <parameter>" in decimal: TESTING_MODE (0x46 = 70) on
                byte[] reply = SendCommand(Encoding.ASCII.GetBytes("\0 70 1"));

                Assert.Equal(new byte[] { 243, 0x00, 0 }, reply);
                Assert.Equal(AUTOMATION_MODE.TRUE, UDPStateManager.TEST_MODE);
            }
            finally
            {
                UDPStateManager.TEST_MODE = AUTOMATION_MODE.AUTOMATION_OFF;
            }
        }

        [Fact]
        public void UdpController_AnswersAnUnknownCommandWithInvalid()
        {
            StartedController();

            byte[] reply = SendCommand(0x55, 0);

            Assert.Equal(new byte[] { 153, 10, 0 }, reply);
        }

        [Fact]
        public void UdpController_TakesTheAccessibilityStateAsJson_AndReturnsItAfterTheUsecaseUpdate()
        {
            UDPController controller = StartedController();
            int updatedUsecase = 0;
            controller.updateAccessibilityStatusCallback = usecase =>
            {
                updatedUsecase = usecase;
                UDPStateManager.globalAccessibilityObj.toolstrip.stop = "False";
            };
            try
            {
                string json = "{\"toolstrip\":{\"play\":\"True\"}}";
                // ACCESSIBILITY_STATUS 0x44, use case 2, five bytes before the JSON
                byte[] packet = new byte[] { 0x44, 2, 0, 0, 0, 0, 0 }.Concat(Encoding.ASCII.GetBytes(json)).ToArray();

                byte[] reply = SendCommand(packet);

                Assert.Equal(161, reply[0]);
                Assert.Equal(0x00, reply[1]);
                Assert.Equal(2, updatedUsecase);
                JObject state = JObject.Parse(Encoding.ASCII.GetString(reply, 3, reply.Length - 3));
                Assert.Equal("True", (string)state["toolstrip"]["play"]);
                Assert.Equal("False", (string)state["toolstrip"]["stop"]);
            }
            finally
            {
                controller.updateAccessibilityStatusCallback = null;
                UDPStateManager.globalAccessibilityObj = new AccessibilityState();
            }
        }

        [Fact]
        public void UdpController_OpensAMultiviewSettingsPage_AndAnswersPassWithItsSettings()
        {
            UDPController controller = StartedController();
            int openedApp = -1;
            controller.multiviewSettingsOpenCallback = app => { openedApp = app; return true; };
            controller.GetMultiviewSettings_Callback = () => "{}";
            try
            {
                // MULTIVIEW_SETTING 0x45, application 3, control 0 (open)
                byte[] reply = SendCommand(0x45, 2, 3, 0);

                Assert.Equal(3, openedApp);
                Assert.Equal(new byte[] { 160, 0x00, 2, (byte)'{', (byte)'}' }, reply);
            }
            finally
            {
                controller.multiviewSettingsOpenCallback = null;
                controller.GetMultiviewSettings_Callback = null;
            }
        }

        [Fact]
        public void UdpController_SwitchesFilterValidation_AndTheSettingsReadTheFilterListAgain()
        {
            StartedController();
            try
            {
                // FILTER_SETTING 0x47, validate filters on
                byte[] reply = SendCommand(0x47, 1);

                Assert.Equal(new byte[] { 244, 0x00, 0 }, reply);
                Assert.True(UDPStateManager.isValidateFilter);
                // the list shipped in the program folder (etc/FilterConfig/FilterProperty.json)
                Assert.Equal(new[] { "NONE", "Biquad_BPF_0.5_4Hz", "PPG_BP_0.5_4Hz" }, SettingModel.Instance.FilterNames.Take(3));
            }
            finally
            {
                UDPStateManager.isValidateFilter = false;
            }
        }
    }
}
