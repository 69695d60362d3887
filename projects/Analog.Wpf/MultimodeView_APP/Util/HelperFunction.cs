/*
 * Maps a numeric PSM identifier to its PSM_TYPE: 0xA000, 0xA001 and 0xA002 give ECG, PPG and SPO2.
 * Any other value gives NONE, which callers need to handle.
 */
using Analog.Generic;
using MultimodeView_APP.ViewModel;
using System.Windows;
using MaterialDesignThemes.Wpf;
using System.Windows.Controls;

namespace MultimodeView_APP.Util
{
    public static class HelperFunction
    {
      
        public static PSM_TYPE GetPSMByID(ushort PSM_ID)
        {
            switch (PSM_ID)
            {
                case 0xA000:
                    return PSM_TYPE.ECG;
                case 0xA001:
                    return PSM_TYPE.PPG;
                case 0xA002:
                    return PSM_TYPE.SPO2;
                default:
                    return PSM_TYPE.NONE;
            }
        }


    }

}
