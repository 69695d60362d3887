/*
 * Adapts a single GestureLSCFControl to the IGesture contract so MEF can discover it as a gesture
 * plug-in. GestureInit creates and initialises the control, and GestureDeInit releases it and
 * clears the field. Sample input and the ID and list queries check for a missing control and do
 * nothing or return 0 or an empty list. The other forwarding calls use the control directly, so
 * GestureInit must run first. Several members are empty or return an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
namespace Analog.Gestures
{
    [Export(typeof(IGesture))]
    public class GestureLSCF : IGesture
    {
        /// <summary>
        /// Set only between GestureInit and GestureDeInit; the same object is also the UI returned
        /// by getUserControl.
        /// </summary>
        GestureLSCFControl control;

        public void GestureConfigGUIUpdate() 
        {        
        }

        /// <summary>
        /// Order matters: the control must exist before its Init runs, and GestureConfigGUIUpdate
        /// in between is empty.
        /// </summary>
        public void GestureInit() 
        {
            control = new GestureLSCFControl();            
            GestureConfigGUIUpdate();
            control.Init();
        }


        public void GestureDeInit() 
        {
            if (control != null)
            {
                control.DeInit();
            }
            // Clearing the field makes later guarded calls no-ops, and a second GestureDeInit
            // skips DeInit.
            control = null;
        }


        public void setXYZLimits(double Xmin, double Xmax, double Ymin, double Ymax, double Zmin, double Zmax)
        {
        }

        public void updateUI_Gesture()
        {
            // Unguarded, like the other direct forwards, so it needs a live control.
            control.updateUI_Gesture();
        }


        public void udp_BackgroundCalibrationEnable(int enable)
        {
            control.backgroundCalibrationEnable(enable);
        }


        public string udp_readMarginErrorX_Y(int margin)
        {
            return "";
        }

        /// <summary>
        /// Samples that arrive before init or after deinit are dropped silently.
        /// </summary>
        public void setData( int X, int Y, int Z)
        {
            if (control != null)
            {
                control.setData(X, Y, Z);
            }
        }

        public string udp_readSensitivitySetting(int itemSel)
        {
            return "";
        }

        public void setDataRAW( int X0, int X1, int Y0, int Y1)
        {
            if (control != null)
            {
                control.setDataRaw(X0, X1, Y0, Y1);
            }
           

        }




        public System.Windows.Forms.UserControl getUserControl()
        {
            // Returns null when no control is live.
            return control;
        }


        public uint getGestureID()
        {
            if (control != null)
            {
                return control.getGestureID();
            }
            else return 0;
        }

        public List<string> getListGestures()
        {
            if (control != null)
            {
                return control.getListGestures();
            }
            else return new List<string>();
        }

        public string getName()
        {
            return "LSLF Swipe determination";
        }

        public void setDataRAWb(int X0, int X1, int Y0, int Y1, int X2, int X3, int Y2, int Y3)
        {        
            return;
        }

        public void orientationLscf(Int32 orient, Int32 CheckEnable)
        {           
            // The orientation and check flag are passed unchanged to the control's
            // InvokeTransposeXY.
            control.InvokeTransposeXY(orient, CheckEnable);            
        }

        public void gestureCounterEnable(bool Enable)
        {
            return;
        }

        public void udp_gestureIntensitySetting(int IntensitySel, int Value)
        {
            control.udp_LscfIntensitySetting(IntensitySel, Value);
        }


        public void gestureLS_SNRweightingEnable(int weightingEnable)
        {
            return;
        }

        public void gestureUncertaintyCutoffEnable(int cutoffEnable)
        {
        }

        /// <summary>
        /// The control writes the result into the caller's string through the ref parameter.
        /// </summary>
        public void udp_gestureLength(ref string length)
        {
            control.getGestureLen(ref length);
        }

        public string udp_gesturePeakeIntensity()
        {
            return control.getGesturePeakIntensity();
        }

        public void udp_gestureRawdata(ref string data)
        {
            control.udp_getGestureRawData(ref data);
        }

        public string gesturePeakIntensity()
        {
            return control.GesturePeakIntensity();
        }
    }
}
