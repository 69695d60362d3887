using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.Register;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// Exit: when the program ends, Mono finalizes every view the host built through its export, shown or not, after it
    /// has closed the console. The finalizer must leave a view never shown alone: the stop of a form with no window fails
    /// and writes its error to that console (a fatal exception at every Exit).
    /// </summary>
    [Collection("DeviceLink")]
    public class ProgramExitTests
    {
        [Fact]
        public void AViewNeverShownIsFinalizedWithoutBeingStopped()
        {
            using (CompositionContainer container = new CompositionContainer(new TypeCatalog(typeof(SMOKE))))
            {
                TemplateViewClass view = (TemplateViewClass)container.GetExportedValue<IViewsInterface>();
                TextWriter console = Console.Out;
                StringWriter written = new StringWriter();
                Console.SetOut(TextWriter.Synchronized(written));
                try
                {
                    // What the runtime runs at exit.
                    typeof(TemplateViewClass).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, null);
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.DoesNotContain("window handle", written.ToString());
            }
        }

        /// <summary>
        /// File > Exit with the log window open ends through Environment.Exit, a view still shown; the finalizers of
        /// the view host and the view (here at the unload of their domain) then ran its clean-up, whose hide of the
        /// shown window waits on the finalizer thread, under Mono, for the UI thread's unmap message: the exit hung.
        /// </summary>
        [Fact]
        public void AViewShownAtExitLetsTheExitEnd()
        {
            AppDomain domain = AppDomain.CreateDomain("exit", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(OpenTemperatureView);
            Thread unload = new Thread(() => AppDomain.Unload(domain));
            unload.Start();
            Assert.True(unload.Join(20000));
        }

        // As the View menu opens a view: through the view host, the main window its owner and its closing handler.
        static void OpenTemperatureView()
        {
            Form owner = new Form();
            owner.Show();
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            if (!host.OpenView("Temperature App", owner, RegisterClass.ADPDRegInstance, v => host.CloseView((string)v), 0, 0))
                throw new InvalidOperationException("the view did not open");
            Application.DoEvents();
        }
    }
}
