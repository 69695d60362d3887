/*
 * Code-behind for the AD7156 capacitance view, linking the control's events to the AD7156ViewModel
 * held in DataContext. On load it marks the view as open on the shared UART transfer singleton and
 * initializes the view model. It then checks device configuration status on a worker task and may
 * show a one-time dialog on how to touch the electrodes. Graph settings events either refuse
 * x-axis changes while streaming or apply them, and switch the ADC label titles between plain and
 * hex form. The snackbar action opens the log folder.
 */
using AD7156.Settings;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using AD7156.Logging;
using AD7156;
using AD7156.Util;
using DataClass.Util;
using CustomMessageBox;
using DCBAccess;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Events;
using LiveCharts.Wpf;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace AD7156
{
    /// <summary>
    /// Interaction logic for AD7156View.xaml
    /// </summary>
    public partial class Ad7156View : UserControl
    {

        private ElectrodeAlertDialog alertDialog;
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Help text for the electrode dialog, shown exactly as written, bullet characters and
        /// blank-line breaks included.
        /// </summary>
        string procedure_touchElectrode = "Capacitance packets are generated continuously at 50Hz in stream mode and at 1Hz when NAND logging is done." +
            "\n\n• Touch and release the top touch sensor(CIN1), on top of the LCD display to see the capacitance varying and OUT1 values varying according to the register configuration. " +
            "\n\n• Touch and release the bottom touch sensor(CIN2), on the metal electrodes underneath the Watch to see the capacitance varying  and OUT2 values varying according to the register configuration.";
        /// <summary>
        /// Constructor *****************************
        /// </summary>
        public Ad7156View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// UserControl load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // The wait cursor covers only the synchronous view model setup and is cleared again
            // before the awaited DCB check.
            Mouse.OverrideCursor = Cursors.Wait;

            // Shared flag on the transfer singleton: this handler sets it and the visibility
            // handler clears it.
            uarttransferclass.isAD7156ViewOpen = true;

            // Precondition: DataContext already holds an AD7156ViewModel, because this handler
            // does not test the cast for null as the other handlers do.
            AD7156ViewModel vm_Ad7156 = this.DataContext as AD7156ViewModel;
            vm_Ad7156.InitAD7156ViewModel();

            vm_Ad7156.IsSnackBarActive = false;

            Mouse.OverrideCursor = null;

                // To check ECGLead_Status for every connection or disconnection of application
                await Application.Current.Dispatcher.Invoke(async () => { await Task.Run(async () => { await vm_Ad7156.checkDCBStatus(); }); });


                // The dialog appears only while ElectrodeAlertShow is false, its default. Ticking
                // DontShowAgain stores true and saves the user setting, so later loads skip the
                // dialog.
                if (!Properties.AD7156.Default.ElectrodeAlertShow)
                {
                    Mouse.OverrideCursor = null;
                    await Task.Run(() =>
                    {
                        // ShowDialog must run on the UI thread, so the worker task marshals back
                        // through the dispatcher. The outer await completes only once the dialog
                        // is closed.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            alertDialog = new ElectrodeAlertDialog(DialogMessageType.Information, "How to touch electrode", procedure_touchElectrode);
                            alertDialog.ShowDialog();

                            if (alertDialog.DontShowAgain)
                            {
                                Properties.AD7156.Default.ElectrodeAlertShow = alertDialog.DontShowAgain;
                                Properties.AD7156.Default.Save();
                            }
                        });
                    });
                 }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Fires on every IsVisible change, in either direction, and always clears the flag; only
        /// the Loaded handler sets it again.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            uarttransferclass.isAD7156ViewOpen = false;
        }

        /// <summary>
        /// Method to be invoked on SnackbarContent Action Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {
            AD7156ViewModel vm_Ad7156 = DataContext as AD7156ViewModel;

            if (vm_Ad7156 != null)
            {
                vm_Ad7156.OpenLogFolder();
            }
        }

        private void GraphSettings_XAxis_selectionChanged(object sender, EventArgs e)
        {
            AD7156ViewModel vm_Ad7156 = DataContext as AD7156ViewModel;

            if (vm_Ad7156 != null)
            {
                // e_appState is static on the view model; while it is START, the axis is left
                // unchanged and only a message is shown.
                if (AD7156ViewModel.e_appState == ViewCommand.START)
                {
                    string messageToDisplay = "Stop playback and then change X Axis of the graph";
                    vm_Ad7156.DisplayMessage(messageToDisplay);
                }
                else
                {

                    // Index 0 clears SecondsEnabled and any other index sets it; both branches
                    // then pass the same index to UpdateXAxis.
                    if(vm_Ad7156.XAxisSelection==0){
                        vm_Ad7156.SecondsEnabled = false;
                    vm_Ad7156.UpdateXAxis(vm_Ad7156.XAxisSelection);
                     }
                    else{
                     vm_Ad7156.SecondsEnabled = true;
                    vm_Ad7156.UpdateXAxis(vm_Ad7156.XAxisSelection);
                     }

                }
            }
        }

        public void GraphSettings_ADCFormat_selectionChanged(object sender, EventArgs e)
        {
            AD7156ViewModel vm_Ad7156 = DataContext as AD7156ViewModel;

            if (vm_Ad7156 != null)
            {
                // Only the title labels change here: index 0 gives plain titles, and any other
                // index adds the (0x) hex marker.
                if (vm_Ad7156.ADCFormatSelection == 0)
                {
                    lbl_CH1_ADC_Title.Text = "ADC1 :";
                    lbl_CH2_ADC_Title.Text = "ADC2 :";
                }
                else
                {
                    lbl_CH1_ADC_Title.Text = "ADC1 (0x):";
                    lbl_CH2_ADC_Title.Text = "ADC2 (0x):";
                }
            }
        }
    }
}
