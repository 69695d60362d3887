using System.Windows.Forms;

namespace Analog.Gestures
{
    /// <summary>
    /// A gesture algorithm plug-in as the gesture view imports it by MEF; GestureLSCF exports it.
    /// </summary>
    public interface IGesture
    {
        string getName();

        void GestureInit();

        void GestureDeInit();

        UserControl getUserControl();

        void setXYZLimits(double Xmin, double Xmax, double Ymin, double Ymax, double Zmin, double Zmax);

        void setDataRAW(int X0, int X1, int Y0, int Y1);

        uint getGestureID();

        string gesturePeakIntensity();

        void updateUI_Gesture();
    }
}
