/*
 * Creates a new view model for the selected app on each call, so callers never share an instance
 * through this factory. PulseOX and SQI both receive an SQIViewModel. An AppName without a case
 * returns null, which callers must check before use.
 */
using Analog.Generic;

namespace MultiviewApp.ViewModel
{
    public class ViewModelFactory
    {
        public static ViewModelBase GetViewModelInstance(AppName AppName)
        {
            switch (AppName)
            {
                case AppName.ADPD:
                    return new ADPDViewModel();

                case AppName.ADXL:
                    return new ADXLViewModel();

                case AppName.ECG:
                    return new ECG_ViewModel();

                case AppName.PPG:
                    return new PPG_ViewModel();

                case AppName.EDA:
                    return new EDAViewModel();

                case AppName.SpO2_LED:
                    return new SPO2_ViewModel();

                case AppName.Tempsensor:
                    return new TempViewModel();

                case AppName.PulseOX:
                    return new SQIViewModel();

                case AppName.SQI:
                    return new SQIViewModel();

                case AppName.HRV:
                    return new HRV_ViewModel();

                case AppName.SWO2:
                    return new SWO2_ViewModel();

                case AppName.BCM:
                    return new BCMViewModel();

                // Returns null rather than throwing, so an unmapped app raises no error here.
                default:
                    return null;

            }
        }

    }
}
