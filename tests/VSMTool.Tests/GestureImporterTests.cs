using System.Linq;
using Analog.Gestures;
using Xunit;

namespace VSMTool.Tests
{
    public class GestureImporterTests
    {
        // As the gesture view's CreateView finds its recogniser: GestureImporter among the DLLs of the program's
        // folder, the plug-in picked by the name in the view's gesture list, then fed the four channels.
        [Fact]
        public void TheViewsImporterFindsTheRecogniserThatDecidesASwipeFromSouthToNorth()
        {
            GestureImporter importer = new GestureImporter();
            importer.DoImport();
            IGesture plugin = importer.getPlugins().Single(p => p.getName() == "LSLF Swipe determination");
            plugin.GestureInit();
            try
            {
                plugin.setDataRAW(0, 0, 0, 0);
                for (int i = 0; i <= 8; i++)
                    plugin.setDataRAW(300, 300, 1000 - 100 * i, 200 + 100 * i);
                plugin.setDataRAW(0, 0, 0, 0);
                Assert.Equal(3u, plugin.getGestureID()); // GESTURE_BT, the light went from the south channel to the north one
            }
            finally
            {
                plugin.GestureDeInit();
            }
        }
    }
}
