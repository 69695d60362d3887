using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using Analog.Generic;
using Analog.Register;
using MVVM_Framework;

namespace LCFGConfiguration
{
    /// <summary>
    /// The view model of the LCFG configuration window (HighLevelConfiguration): the register edits the window hands on
    /// ("OnEdaRegisterValueUpdated") wait here until they are written to the active application's register set
    /// (UpdateDeviceRegisters); the Apply button is enabled while edits wait. Also the fields of the register and
    /// SpO2 coefficient tabs, and the window's messages.
    /// </summary>
    public class HighLevelViewModel : INotifyPropertyChanged
    {
        private static readonly HighLevelViewModel m_instance = new HighLevelViewModel();
        public static HighLevelViewModel Instance
        {
            get { return m_instance; }
        }

        public static AppName activeApp;

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly Dictionary<string, long> pendingRegisters = new Dictionary<string, long>();

        private HighLevelViewModel()
        {
            Mediator.Subscribe("OnEdaRegisterValueUpdated", OnRegisterValueUpdated);
            Mediator.Subscribe("UpdateLCFGApplyButton", o => IsLCFGApplyEnabled = true);
        }

        private void Changed(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private bool isLCFGApplyEnabled;
        public bool IsLCFGApplyEnabled
        {
            get { return isLCFGApplyEnabled; }
            set
            {
                isLCFGApplyEnabled = value;
                Apply_HighlightBrush = new SolidColorBrush(value ? Colors.White : Colors.Gray);
                Changed("IsLCFGApplyEnabled");
            }
        }

        private Brush apply_HighlightBrush = new SolidColorBrush(Colors.Gray);
        public Brush Apply_HighlightBrush
        {
            get { return apply_HighlightBrush; }
            set { apply_HighlightBrush = value; Changed("Apply_HighlightBrush"); }
        }

        private string registerAddress = "", registerValue = "", coeffA = "", coeffB = "", coeffC = "";
        public string REGISTERADDRESS { get { return registerAddress; } set { registerAddress = value; Changed("REGISTERADDRESS"); } }
        public string REGISTERVALUE { get { return registerValue; } set { registerValue = value; Changed("REGISTERVALUE"); } }
        public string SPO2_COEFF_A { get { return coeffA; } set { coeffA = value; Changed("SPO2_COEFF_A"); } }
        public string SPO2_COEFF_B { get { return coeffB; } set { coeffB = value; Changed("SPO2_COEFF_B"); } }
        public string SPO2_COEFF_C { get { return coeffC; } set { coeffC = value; Changed("SPO2_COEFF_C"); } }

        /// <summary>The register set of the active application (as the window's initXMLRegData picks it).</summary>
        private static RegisterClass ActiveRegisters()
        {
            if (activeApp == AppName.BCM)
                return RegisterClass.BIARegInstance;
            if (activeApp == AppName.AD7156)
                return RegisterClass.AD7156RegInstance;
            return RegisterClass.EDARegInstance;
        }

        private void OnRegisterValueUpdated(object args)
        {
            var detail = args as Dictionary<string, long>;
            if (detail == null)
                return;
            lock (pendingRegisters)
            {
                foreach (var entry in detail)
                    pendingRegisters[entry.Key] = entry.Value;
            }
            IsLCFGApplyEnabled = true;
        }

        /// <summary>Writes the waiting register edits to the device, reading each back into the register grid.</summary>
        public void UpdateDeviceRegisters()
        {
            RegisterClass rc = ActiveRegisters();
            lock (pendingRegisters)
            {
                foreach (var entry in pendingRegisters)
                {
                    rc.I2CSetRegisterValue(entry.Key, (int)entry.Value);
                    rc.I2CGetRegisterValue(entry.Key, true);
                }
                pendingRegisters.Clear();
            }
            IsLCFGApplyEnabled = false;
        }

        public void DisplayMessage(string message, object action, int messageType)
        {
            AlertDialog.MessageBoxShow(message, "LCFG Configuration", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Info);
        }
    }
}
