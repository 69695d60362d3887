/*
 * Loads the IGesture export named LscfName through MEF from the assembly that defines IGesture,
 * then checks its swipe detection and that it ignores samples sent before GestureInit. The swipe
 * test puts nine samples between two all-zero samples. In those nine, the first channel falls by
 * 100 per sample while the second rises by 100, and no gesture may be reported before the closing
 * zero sample.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Analog.Gestures;
using Xunit;

namespace VSMTool.Tests
{
    public class GestureLSCFTests
    {
        const string LscfName = "LSLF Swipe determination";

        // As the gesture view finds its plug-in: the IGesture exports of the program's assemblies, picked by name.
        static IGesture ImportLscf()
        {
            var catalog = new AssemblyCatalog(typeof(IGesture).Assembly);
            // Single throws unless exactly one export carries this name, so a missing or
            // duplicated plug-in fails the test here.
            return new CompositionContainer(catalog).GetExportedValues<IGesture>().Single(p => p.getName() == LscfName);
        }

        [Fact]
        public void LightMovingFromWestToEastIsReportedAsThatSwipe()
        {
            IGesture gesture = ImportLscf();
            gesture.GestureInit();
            try
            {
                Assert.NotNull(gesture.getUserControl());
                gesture.setDataRAW(0, 0, 0, 0);
                for (int i = 0; i <= 8; i++)
                {
                    gesture.setDataRAW(1000 - 100 * i, 200 + 100 * i, 300, 300);
                    Assert.Equal(0u, gesture.getGestureID());
                }
                gesture.setDataRAW(0, 0, 0, 0);
                Assert.Equal(1u, gesture.getGestureID()); // GESTURE_LR, "Swipe: West  to East"
                // Each of the nine samples sums to 1800 over its four channels, e.g. 1000 + 200 +
                // 300 + 300 at i = 0 and 200 + 1000 + 300 + 300 at i = 8.
                Assert.Equal("1800", gesture.gesturePeakIntensity());
            }
            finally
            {
                gesture.GestureDeInit();
            }
        }

        [Fact]
        public void SamplesBeforeInitAreDroppedAndNoGestureIsReported()
        {
            IGesture gesture = ImportLscf();
            gesture.setDataRAW(1000, 200, 300, 300);
            Assert.Equal(0u, gesture.getGestureID());
            Assert.Null(gesture.getUserControl());
            Assert.Empty(((Analog.Gestures.GestureLSCF)gesture).getListGestures());
        }
    }
}
