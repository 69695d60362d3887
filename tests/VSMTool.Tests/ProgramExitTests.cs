using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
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
    }
}
