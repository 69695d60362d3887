using System.Linq;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Views;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>The long-range proximity view as the main window finds and creates it.</summary>
    [Collection("DeviceLink")]
    public class LongRangeProximityTests
    {
        [Fact]
        public void ViewHostFindsAndBuildsTheLongRangeProximityView()
        {
            // The host lists the view by its unique name among the MEF exports of the program folder.
            ViewsMEFHandler host = ViewsMEFHandler.Instance;
            Assert.True(host.IsViewAvailable("Long Range Proximity"));
            IViewsInterface view = host.GetLoadedView("Long Range Proximity");
            LongRangeProximity lrp = Assert.IsType<LongRangeProximity>(view);
            Assert.Equal(ViewType.EXTERNAL, lrp.GetViewType);

            // Its controls stand: the designer code creates the graphs and the slot buttons its handlers use.
            Form form = lrp;
            Assert.NotNull(form.Controls.Find("zedGraphMRP_XY", true).FirstOrDefault());
            Assert.NotNull(form.Controls.Find("radioButton2", true).FirstOrDefault());

            Views7Support.KeepViewsToProcessEnd(LongRangeProximity.Instance);
        }
    }
}
