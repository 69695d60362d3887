using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using Analog.Generic;
using Analog.NetworkTransferClass;

namespace MultiviewMAX86178.Model
{
    /// <summary>
    /// The members of the MAX86178 multiview settings model the ADXL and EDA views use, as their counterparts in the
    /// multiview app's model (MultiviewApp.Model.SettingModel): the views' hooks, the active settings window, apply/cancel
    /// of the ADXL sample rate, the snackbar, the ADXL register window (AdxlHighLevelConfiguration, opened as the ADXL
    /// view opens it), the EDA register (LCFGConfiguration.HighLevelConfiguration) and impedance windows, the pedometer flag.
    /// </summary>
    public partial class SettingModel : INotifyPropertyChanged
    {
        public enum ACTIVE_SETTINGWINDOW { NONE, ADXL, EDA }

        public ACTIVE_SETTINGWINDOW e_ActiveSettingsWindow = ACTIVE_SETTINGWINDOW.NONE;

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>The ADXL view's settings opener and apply (the view puts them here), as the Gen2 UDP controller asks.</summary>
        public RoutedEventHandler Open_ADXL_Setting;
        public EventHandler Apply_ADXL_Setting;

        /// <summary>The EDA view's settings opener and apply (the view puts them here).</summary>
        public RoutedEventHandler Open_EDA_Setting;
        public EventHandler Apply_EDA_Setting;

        /// <summary>The slot the settings popup selected: its combo index and its name.</summary>
        public string Slot_Name = "";
        public int SlotSel;

        public void Update_SlotSelect(int index, string slotName)
        {
            SlotSel = index;
            Slot_Name = slotName;
        }

        /// <summary>Whether the board is logging in low-touch mode: the settings popups stay shut then.</summary>
        public bool IsLowTouchEnabled()
        {
            return M2M2UARTTransferClass.Instance.is_low_touch;
        }

        /// <summary>Lays out the RR/PR panels (the view puts its layout here).</summary>
        public Action<Visibility, Visibility, Visibility> RRAlgoEnabled;

        /// <summary>Set when an Apply changed something (and so shows "Settings applied").</summary>
        public bool isSettingModified = true;

        /// <summary>The ADXL sample rate last applied: Apply commits the edited one here, Cancel goes back to it.</summary>
        int active_adxl_rate = 2;

        public bool ValidateSettingsInput(string appName)
        {
            // Of the apps' settings this model holds only the ADXL rate: another app's Apply changes nothing here.
            isSettingModified = appName == "ADXL367" && Adxl_SamplingRateIndex != active_adxl_rate;
            active_adxl_rate = Adxl_SamplingRateIndex;
            return true;
        }

        /// <summary>Goes back to the settings last applied.</summary>
        public void ResetSettings()
        {
            Adxl_SamplingRateIndex = active_adxl_rate;
        }

        bool snackbarVisible;
        string snackContent, snackAction;
        Timer snackbarTimer;
        public bool SNACKBAR_VISIBLE { get { return snackbarVisible; } set { snackbarVisible = value; OnPropertyChanged("SNACKBAR_VISIBLE"); } }
        public string SNACKBAR_CONTENT { get { return snackContent; } set { snackContent = value; OnPropertyChanged("SNACKBAR_CONTENT"); } }
        public string SNACKBAR_ACTION { get { return snackAction; } set { snackAction = value; OnPropertyChanged("SNACKBAR_ACTION"); } }

        /// <summary>Shows the snackbar message and hides it after timerSec seconds.</summary>
        public void DisplayMessage(string content, string action = null, int timerSec = 3)
        {
            SNACKBAR_CONTENT = content;
            SNACKBAR_ACTION = action;
            SNACKBAR_VISIBLE = true;
            snackbarTimer?.Dispose();
            snackbarTimer = new Timer(_ => SNACKBAR_VISIBLE = false, null, timerSec * 1000, Timeout.Infinite);
        }

        HighLevelAdxl.AdxlHighLevelConfiguration adxlConfig;

        /// <summary>Opens the ADXL register configuration (AdxlHighLevelConfiguration), its registers read from the board first.</summary>
        public void OpenAdxlConfig()
        {
            adxlConfig = HighLevelAdxl.AdxlHighLevelConfiguration.Instance;
            adxlConfig.UpdateDeviceRegisters();
            adxlConfig.Show();
            adxlConfig.Activate();
        }

        /// <summary>Closes the register configuration a settings popup opened.</summary>
        public void CloseHighlevelConfig()
        {
            if (edaConfig != null)
            {
                edaConfig.Hide();
                edaConfig = null;
            }
            if (adxlConfig != null)
            {
                adxlConfig.ResetxmlInitialization();
                adxlConfig.Hide();
                adxlConfig = null;
            }
        }

        LCFGConfiguration.HighLevelConfiguration edaConfig;

        /// <summary>
        /// Opens the EDA/BCM register configuration (the LCFG window, as the use-case handler UsecaseDataHandler opens it) on the
        /// register set of the application named (EDA and BCM share the window, told apart by the name).
        /// </summary>
        public void OpenEdaConfig(AppName app)
        {
            edaConfig = LCFGConfiguration.HighLevelConfiguration.Instance;
            edaConfig.setAppName(app);
            edaConfig.initXMLRegData();
            edaConfig.Show();
            edaConfig.Activate();
        }

        /// <summary>Opens the EDA baseline impedance window on this model.</summary>
        public void OpenEDAImpedance()
        {
            new Settings.EDA_BaseLineImpedance().ShowDialog();
        }

        /// <summary>Whether the pedometer is logged with the ADXL streams (the multiview log manager reads the transport's flag).</summary>
        public void UpdatePedometerCheckedValue(bool isChecked)
        {
            M2M2UARTTransferClass.Instance.isPedoChecked = isChecked;
        }
    }
}
