using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using Analog.Views;
using Xunit;
using ZedGraph;

namespace VSMTool.Tests
{
    /// <summary>The temperature view with its play and data handler reachable, as the view base calls them.</summary>
    class TemperatureViewUnderTest : TEMPERATURE
    {
        public bool Play()
        {
            DriverClass.CurrentView cv = DriverClass.CurrentView.NONE;
            return OnClickStart(ref cv);
        }

        public bool Stop()
        {
            return OnClickStop();
        }

        public bool Handle(DataPacketClass packet)
        {
            return DataHandler(packet);
        }
    }

    /// <summary>
    /// The temperature view as the main window opens it through the view host, fed the stream
    /// frames the board sends through the transport's receive path and the DriverClass queue reads.
    /// </summary>
    [Collection("DeviceLink")]
    public class TemperatureViewTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        [Fact]
        public void TemperatureView_OpenedByTheHost_PlotsTheCelsiusOfTheStream()
        {
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("Temperature App"));
            using (Form owner = new Form())
            {
                owner.Show();
                Assert.True(host.OpenView("Temperature App", owner, RegisterClass.ADPDRegInstance, name => { }, 0, 0));
                Application.DoEvents();
                Assert.True(DriverClass.Instance.is_temperatureopen);
                host.CloseView("Temperature App");
            }

            TemperatureViewUnderTest view = new TemperatureViewUnderTest();
            using (Form owner = new Form())
            {
                owner.Show();
                Assert.True(view.CreateView(owner, RegisterClass.ADPDRegInstance, 0, 0));
                Application.DoEvents();
                uart.EQ_Thread_start();
                Assert.True(view.Play());
                uart.TEMP_DataQueue_1 = new ConcurrentQueue<double>();
                M2M2UARTTransferClass.no_of_subscribes = 1;
                try
                {
                    foreach (double[] t in new[] { new[] { 33.0, 25.0 }, new[] { 34.0, 26.0 }, new[] { 35.0, 27.0 } })
                    {
                        byte[] frame = ReceivedStreamFrameTests.TemperatureFrame(t[0], t[1]);
                        uart.Feed_SerialData(frame, frame.Length);
                    }
                    for (int i = 0; i < 80 && uart.TEMP_DataQueue_1.Count < 6; i++)
                        Thread.Sleep(25);
                    DataPacketClass packet = new DataPacketClass();
                    while (DriverClass.Instance.ReadDriverDataqueue_Temperature(ref packet))
                        view.Handle(packet);

                    GraphPane pane = Field<GraphPane>(view, "DataXYPane_TEMP");
                    IPointList body = pane.CurveList[0].Points;
                    // The driver hands pairs over while more than a pair is queued: the first two samples.
                    Assert.Equal(2, body.Count);
                    Assert.Equal(33.0, body[0].Y, 1);
                    Assert.Equal(34.0, body[1].Y, 1);
                    Assert.Equal(1.0, body[1].X);
                }
                finally
                {
                    M2M2UARTTransferClass.no_of_subscribes = 0;
                    view.Stop();
                    view.DestroyView(true);
                    // No board here: the stream start the view sends finds no port and marks the link as not responding.
                    uart.is_not_responding = false;
                    // A view left to the finalizer stops its stream there, at the test host's unload; the
                    // host's views are destroyed here as the main window does on closing.
                    host.CleanUp();
                    view.Dispose();
                    TEMPERATURE.Instance.Dispose();
                    ((Form)host.GetLoadedView("Temperature App")).Dispose();
                }
            }
        }
    }
}
