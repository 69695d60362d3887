/*
 * Picks the view model for an application name: PPG, ECG and SPO2 each get a new instance of their
 * own type. Any other AppName yields null, which callers must check before use.
 */
namespace MultimodeView_APP.ViewModel
{
    using Analog.Generic;
    public class ViewModelFactory
    {
        public static ViewModelBase
            GetViewModelInstance(AppName AppName)
        {

            if (AppName == AppName.PPG)
            {
                return new PPG_ViewModel();
            }
            else if(AppName == AppName.ECG)
            {
                return new ECG_ViewModel();
            }
            else if(AppName == AppName.SPO2)
            {
                return new SPO2_ViewModel();
            }
            else
            {
                return null;
            }
        }
    }
}
