using System.ComponentModel;

namespace MVVM_Framework
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the property name its setters pass.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
