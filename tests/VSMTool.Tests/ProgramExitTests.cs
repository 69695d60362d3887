using System;
using System.ComponentModel.Composition.Hosting;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.Register;
using Analog.Views;
using MetroFramework.Forms;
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
        /// File > Exit with the log window open ends through Environment.Exit, the views still owned by the main window;
        /// Mono then finalizes the views and the main window's fonts in no set order. A view's finalizer took it from its
        /// owner, whose layout measured its labels with a font already finalized: a fatal GDI+ error from MetroForm.Dispose.
        /// </summary>
        [Fact]
        public void AViewFinalizedAtExitLeavesItsOwnerAlone()
        {
            TemplateViewClass view = (TemplateViewClass)new CompositionContainer(new TypeCatalog(typeof(SMOKE))).GetExportedValue<IViewsInterface>();
            MetroForm owner = new MetroForm();
            Label label = new Label { AutoSize = true, Dock = DockStyle.Top, Text = "Sensor name:", Font = new Font(FontFamily.GenericSansSerif, 9F) };
            owner.Controls.Add(label);
            view.Owner = owner;
            label.Font.Dispose();
            // What the runtime runs at exit, the font's finalizer first.
            typeof(TemplateViewClass).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, null);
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
