/*
 * Builds the view model for an AppName. Each call returns a new instance, or null for names it
 * does not handle.
 */
using Analog;
using Analog.EDAViewModel;
using Analog.TEMPViewModel;
using Analog.AMAViewModel;
using Analog.BIOZViewModel;

using Analog.MAX86178.ViewModel;
using Analog.ADXLViewModel;
using Analog.PRViewModel;
using Analog.Generic;
using MultiviewMAX86178.Model;

namespace MultiviewMAX86178.ViewModel
{
   public class ViewModelFactory
    {
        /// <summary>
        /// Several names share a view model type: MAX86178, MAX86176 and MAX30001 all get
        /// MAX86178_ViewModel, and ADXL367 and MAX30101 both get ADXLViewModel. Any other AppName
        /// returns null, so callers must check before use.
        /// </summary>
        public static ViewModelBase GetViewModelInstance(AppName AppName)
        {
            if (AppName == AppName.MAX86178)
            {
                return new MAX86178_ViewModel();
            }
            else if (AppName == AppName.ADXL367)
            {
                return new ADXLViewModel();
            }
            else if (AppName == AppName.MAX86176)
            {
                return new MAX86178_ViewModel();
            }
            else if (AppName == AppName.TEMP)
            {
                return new TempViewModel();
            }
            else if (AppName == AppName.MAX30001)
            {
                return new MAX86178_ViewModel();
            }
            else if (AppName == AppName.MAX30101)
            {
                return new ADXLViewModel();
            }
            else if (AppName == AppName.MAX30209)
            {
                return new PRViewModel();
            }
            else if (AppName == AppName.EDA)
            {
                return new EDAViewModel();
            }
            else if (AppName == AppName.BIOZ)
            {
                return new BIOZViewModel();
            }
            else if (AppName == AppName.ECG_LT)
            {
                return new ECG_ViewModel();
            }
            else if (AppName == AppName.ANALOG_STETHO)
            {
                  return new AMAViewModel();
            }
            return null;
        }
    }
}
