using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.Register;
using MVVM_Framework;

namespace HighLevelADPD
{
    /// <summary>
    /// The view model of the ADPD high-level window (HighLevel): one shared instance for the window (Instance) and one per slot tab
    /// (lst_highlevelParams). Register edits of the grid wait in RegisterDataGrid/regNamesList until UpdateDeviceRegisters
    /// writes them to the device; the Apply button is enabled while edits wait ("UpdateADPD108xApplyButton").
    /// </summary>
    public class HighlevelParam : BaseViewModel
    {
        private static readonly HighlevelParam m_instance = CreateInstance();
        public static HighlevelParam Instance
        {
            get { return m_instance; }
        }

        private readonly RegisterClass m_rc = RegisterClass.ADPDRegInstance;

        public List<HighlevelParam> lst_highlevelParams = new List<HighlevelParam>();
        public List<EfuseInfoClass> lst_efuseInfoDetails = new List<EfuseInfoClass>();
        public Dictionary<string, int> RegisterDataGrid = new Dictionary<string, int>();
        public List<string> regNamesList = new List<string>();
        public bool is_internalAvg_changed = false;
        public Action<bool> OnRegisterConfigUpdate;

        public int MODULE_ID { get; set; }
        public int LED1_GAIN_COEFF_VAL { get; set; }
        public int LED1_INT_COEFF_VAL { get; set; }
        public int LED3_GAIN_COEFF_VAL { get; set; }
        public int LED3_INT_COEFF_VAL { get; set; }

        private static HighlevelParam CreateInstance()
        {
            HighlevelParam param = new HighlevelParam();
            Mediator.Subscribe("UpdateADPD108xApplyButton", o => param.IsAdpdApplyEnabled = true);
            return param;
        }

        private bool isAdpdApplyEnabled;
        public bool IsAdpdApplyEnabled
        {
            get { return isAdpdApplyEnabled; }
            set
            {
                isAdpdApplyEnabled = value;
                Apply_HighlightBrush = new SolidColorBrush(value ? Colors.White : Colors.Gray);
                OnPropertyChanged("IsAdpdApplyEnabled");
            }
        }

        private Brush apply_HighlightBrush = new SolidColorBrush(Colors.Gray);
        public Brush Apply_HighlightBrush
        {
            get { return apply_HighlightBrush; }
            set { apply_HighlightBrush = value; OnPropertyChanged("Apply_HighlightBrush"); }
        }

        private bool isSlotFormatEnabled = true;
        /// <summary>The slot format can be changed only while the ADPD stream is not playing.</summary>
        public bool IsSlotFormatEnabled
        {
            get { return isSlotFormatEnabled; }
            set { isSlotFormatEnabled = value; OnPropertyChanged("IsSlotFormatEnabled"); }
        }

        /// <summary>Lists the fuse registers of the register map (the names with EFUSE) for the window's fuse grid.</summary>
        public void InitHighLevelComponent()
        {
            lst_efuseInfoDetails.Clear();
            foreach (RegSnapShot reg in m_rc.m_regBindingList)
            {
                if (reg.Name == null || reg.Name.IndexOf("EFUSE", StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                string[] parts = reg.Name.Split(' ');
                lst_efuseInfoDetails.Add(new EfuseInfoClass { RegName = parts[0], Name = reg.Name, Address = parts.Length > 1 ? parts[parts.Length - 1] : string.Empty, Value = reg.Value });
            }
            IsAdpdApplyEnabled = false;
        }

        /// <summary>Writes the waiting register edits to the device in the order they were made, reads each back, and refreshes the grid.</summary>
        public void UpdateDeviceRegisters()
        {
            foreach (string regName in regNamesList)
            {
                int value;
                if (!RegisterDataGrid.TryGetValue(regName, out value))
                    continue;
                m_rc.I2CSetRegisterValue(regName, value);
                m_rc.I2CGetRegisterValue(regName, true);
            }
            RegisterDataGrid.Clear();
            regNamesList.Clear();
            IsAdpdApplyEnabled = false;
            OnRegisterConfigUpdate?.Invoke(true);
        }

        public void SetSlotFormatEnable()
        {
            bool enable = !DriverClass.Instance.is_adpd_playclicked;
            IsSlotFormatEnabled = enable;
            foreach (HighlevelParam slot in lst_highlevelParams)
                slot.IsSlotFormatEnabled = enable;
        }

        /// <summary>Tells the window and the slot tabs that every value may have changed.</summary>
        public void RefreshViewControl()
        {
            OnPropertyChanged(null);
            foreach (HighlevelParam slot in lst_highlevelParams)
                slot.OnPropertyChanged(null);
        }

        /// <summary>Writes the register map to the file, one "name value" line per register.</summary>
        public void Dump_Register(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                foreach (RegSnapShot reg in m_rc.m_regBindingList)
                    writer.WriteLine(reg.Name + " " + reg.Value);
            }
        }

        public void DisplayMessage(string message, object action, int messageType)
        {
            AlertDialog.MessageBoxShow(message, "ADPD High Level Configuration", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Info);
        }

        // What the WPF ADPD view reads of a slot tab (lst_highlevelParams[0] slot A, [1] slot B): the slot format as the format box
        // shows it ("...: ADPDDrv_4CH_16") and its index, the LED (HighlevelParamModel.LED_Name); of the window: which slots' formats
        // changed since the view took them, and the sample rate it last applied.
        public string SlotItem { get; set; }
        public int SlotFormat { get; set; }
        public int LED_Name { get; set; }
        public bool[] slot_formats_changed = new bool[2];
        public double SampleRatePrevious { get; set; }
    }
}
