/*
 * Abstract base for app views. Each derived view names itself through ViewName and must supply a
 * navigation event plus UpdateNavigationStatus to reflect its navigation state.
 */
using System;
using System.Windows.Controls;
using Analog.Generic;

namespace MultiviewMAX86178.View
{
    public abstract class UserControlBase: UserControl
    {
        private AppName viewName;
        public abstract event EventHandler OnNavigationClicked;

        public abstract void UpdateNavigationStatus();

        public AppName ViewName
        {
            get
            {
                return viewName;
            }
            set
            {
                viewName = value;
            }
        }
    }
}
