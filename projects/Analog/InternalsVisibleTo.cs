// The WPF windows built in Analog.Wpf use classes their parts declared internal (005 CloudConfiguration uses the cloud's ADPD_ServiceManager);
// in the first commit they were in one assembly with them.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Analog.Wpf")]
