using System;
using System.ComponentModel;
using Analog.CfgSupport;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;

namespace HighLevelAdxl367
{
    /// <summary>
    /// The view model of the ADXL367 configuration window: the ODR the window selects, written into
    /// FILTER_CTL bits 0..2 with the transport's ADXL sample rate kept to it, the pending-change flags the
    /// window sets and clears, and the callbacks through which it updates the window.
    /// </summary>
    public class Adxl367HighlevelConfigViewModel : INotifyPropertyChanged
    {
        private static readonly Adxl367HighlevelConfigViewModel m_instance = new Adxl367HighlevelConfigViewModel();
        public static Adxl367HighlevelConfigViewModel Instance
        {
            get { return m_instance; }
        }

        public enum MessageType
        {
            CONFIGCHANGEMESSAGE,
            BADREGADDRESS
        }

        /// <summary>The rates of the ODR codes 0..5 of FILTER_CTL bits 0..2, in Hz.</summary>
        public static readonly double[] ODRRates = { 12.5, 25, 50, 100, 200, 400 };

        public event PropertyChangedEventHandler PropertyChanged;

        public Action<bool> OnRegisterConfigUpdate;
        public Action<int> OnApplyClicked;
        public Action ODRUpdated;

        public bool IsHighLevelChanged;
        public bool IsOtherRegisterValueChanged;
        public bool IsHighlevelRegisterValueChanged;

        private RegisterClass rc = RegisterClass.ADXL367RegInstance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly BitValuesClass bvc = new BitValuesClass();

        /// <summary>The ODR index the device holds (read from FILTER_CTL or last written).</summary>
        private int appliedODRIndex;

        private int selectedIndexODR;
        public int SelectedIndexODR
        {
            get { return selectedIndexODR; }
            set
            {
                selectedIndexODR = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedIndexODR"));
            }
        }

        public void init_params()
        {
            rc = RegisterClass.ADXL367RegInstance;
            IsHighLevelChanged = false;
            IsOtherRegisterValueChanged = false;
            IsHighlevelRegisterValueChanged = false;
        }

        /// <summary>Loads the register view once (until ResetxmlInitialization), then takes the high-level values from it.</summary>
        public void InitRegisterUpdate()
        {
            if (!uarttransferclass.is_xmlinitialized)
            {
                M2M2CommandSerializer.Instance.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
                rc.UpdateRegisterView("All", true);
                uarttransferclass.is_xmlinitialized = true;
            }
            InitRegLists();
        }

        public void ResetxmlInitialization()
        {
            uarttransferclass.is_xmlinitialized = false;
        }

        /// <summary>Writes the high-level selections that differ from what the device holds.</summary>
        public void UpdateDeviceRegisters()
        {
            if (SelectedIndexODR != appliedODRIndex)
            {
                Write_ODR(SelectedIndexODR);
            }
        }

        /// <summary>Takes the ODR from FILTER_CTL of the register view as selected and applied, and refreshes the window's grid.</summary>
        public void InitRegLists()
        {
            int odr = bvc.getBitValues(rc.m_regBindingList.GetValueInt32("FILTER_CTL"), 0, 2);
            if (odr < ODRRates.Length)
            {
                appliedODRIndex = odr;
                SelectedIndexODR = odr;
                uarttransferclass.SAMP_FREQUENCY_ADXL = ODRRates[odr];
            }
            IsHighLevelChanged = false;
            OnRegisterConfigUpdate?.Invoke(true);
        }

        /// <summary>The ODR of a DCB configuration the user applied: the device holds it now.</summary>
        public void UpdateODRIndex(int index)
        {
            if (index < 0 || index >= ODRRates.Length)
                return;
            appliedODRIndex = index;
            SelectedIndexODR = index;
            uarttransferclass.SAMP_FREQUENCY_ADXL = ODRRates[index];
            IsHighLevelChanged = false;
        }

        /// <summary>Writes the ODR code into FILTER_CTL bits 0..2 and keeps the transport's ADXL sample rate to it.</summary>
        public void Write_ODR(int index)
        {
            if (index < 0 || index >= ODRRates.Length)
                return;
            // the ADXL367 registers are the ADXL application's (as its log handler addresses them)
            M2M2CommandSerializer.Instance.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
            int register = rc.m_regBindingList.GetValueInt32("FILTER_CTL");
            register = bvc.setBitValues(register, index, 0, 2);
            rc.I2CSetRegisterValue("FILTER_CTL", register);
            uarttransferclass.SAMP_FREQUENCY_ADXL = ODRRates[index];
            appliedODRIndex = index;
            IsHighLevelChanged = false;
            OnApplyClicked?.Invoke(1);
            ODRUpdated?.Invoke();
        }

        /// <summary>A high-level selection that differs from what the device holds is a pending change: the Apply button is told.</summary>
        public void CheckHighLevelChanges()
        {
            IsHighLevelChanged = SelectedIndexODR != appliedODRIndex;
            if (IsHighLevelChanged)
            {
                MVVM_Framework.Mediator.Notify("UpdateADXLApplyButton", "");
            }
        }

        public void DisplayMessage(string message, object action, int messageType)
        {
            string caption = messageType == (int)MessageType.BADREGADDRESS ? "Invalid value" : "Change not allowed";
            AlertDialog.MessageBoxShow(message, caption, AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Info);
        }
    }
}
