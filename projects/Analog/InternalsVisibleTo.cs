// The WPF windows built in Analog.Wpf use classes declared internal here (CloudConfiguration uses the cloud's ADPD_ServiceManager).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Analog.Wpf")]
