/*
 * Defines the base class for multimode views, which carries an AppName and the pop-out navigation
 * contract, and a factory that creates the matching view for an AppName.
 */
using Analog.Generic;
using System;

namespace MultimodeView_APP.View
{
    public abstract class UserControlBase : System.Windows.Controls.UserControl
    {
        public abstract event EventHandler OnNavigationClicked;

        public abstract void UpdateNavigationStatus();
        private AppName viewName;

        public AppName ViewName
        {
            get { return viewName; }
            set { viewName = value; }
        }
    }

    public class ViewFactory
    {
        /// <summary>
        /// Only PPG, ECG and SpO2 create a view. Any other AppName, including the separate SPO2
        /// member, returns null.
        /// </summary>
        public static UserControlBase GetViewInstance(AppName AppName)
        {
            if (AppName == AppName.PPG)
            {
                return new PPG_View();
            }
            else if (AppName == AppName.ECG)
            {
                return new ECG_View();
            }
            else if (AppName == AppName.SpO2)
            {
                return new SpO2_View();
            }
            return null;
        }
        public ViewFactory()
        {
           
        }
    }
}
