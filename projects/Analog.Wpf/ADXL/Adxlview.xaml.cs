/*
 * Forwards view events to the ADXLViewModel in DataContext: loading initializes it under a wait
 * cursor, visibility changes close its config and stop active logging, the snackbar action opens
 * the log folder, and resizing broadcasts an adjusted height through Mediator.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MVVM_Framework;

namespace ADXL
{
	/// <summary>
	/// Interaction logic for ADXLView.xaml
	/// </summary>
	public partial class ADXLView : UserControl
	{

        public ADXLView()
		{
			this.InitializeComponent();
		}

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ADXLViewModel vm = this.DataContext as ADXLViewModel;
            vm.InitADXLViewModel();
            Mouse.OverrideCursor = null;
           
        }

       

        //to open the folder containing the log file
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
            ADXLViewModel vm = this.DataContext as ADXLViewModel;
            if (vm != null) vm.OpenLogFolder();
        }
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ADXLViewModel vm = this.DataContext as ADXLViewModel;
            if (vm != null) vm.closeConfig();
            // This runs on both hide and show, because e.NewValue is not checked, and it ends any
            // logging in progress.
            if (vm != null && vm.IsLoggingON)
            {
                vm.OnClickLog(false);
                vm.IsLoggingON = false;
            }
        }
        private void ADXLView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // For example, an ActualHeight of 600 sends 450 to listeners of
            // "OnADXL_ViewHeightChanged".
            var h = ActualHeight - 150;
            Mediator.Notify("OnADXL_ViewHeightChanged",h);
        }
    }
}
