/*
 * Abstract base for switchable views. Each holds an AppName and must supply a navigation event and
 * a navigation-status refresh.
 */
using Analog.Generic;
using System.Windows.Controls;

namespace MultiviewApp.View
{
    public abstract class UserControlBase : UserControl
    {
        private AppName viewName;
        public abstract event System.EventHandler OnNavigationClicked;

        public abstract void UpdateNavigationStatus();

        public AppName ViewName { get => viewName; set => viewName = value; }
    }
}
