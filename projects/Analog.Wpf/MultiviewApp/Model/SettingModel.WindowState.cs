using System;
using System.ComponentModel;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MultiviewApp.Settings;

namespace MultiviewApp.Model
{
    /// <summary>
    /// The members of the multiview settings model the settings windows, the SwO2 model and SettingModel.cs use
    /// (SettingModel.cs holds the EDA RTIA and sync-timer part).
    /// </summary>
    public partial class SettingModel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;

        /// <summary>Closes the settings window open now: each settings window puts its own close here when it opens.</summary>
        public Action CloseConfig;

        /// <summary>
        /// Shows the transport's temperature settings in the temperature window just opened: the view that opens the window
        /// puts its refresh here (none opens it; until one does, there is nothing to refresh).
        /// </summary>
        public Action Update_Temp_Config = () => { };

        /// <summary>The settings window open now (the filters a window lists are those whose SupportedView names it).</summary>
        public ACTIVE_SETTINGWINDOW e_ActiveSettingsWindow = ACTIVE_SETTINGWINDOW.NONE;

        /// <summary>Enables the general settings' recalibration button for the view's state (the general settings put their updater here).</summary>
        public Action<bool> UpdateRecalibrationEnabled;

        /// <summary>Starts the recalibration the SpO2 and general settings ask for: the view model that runs it puts it here (none does).</summary>
        public Action OnRecalibration = () => { };

        /// <summary>The multiview view's state (playing, recalibrating, ...), which the settings windows look at.</summary>
        public AppState e_viewState = AppState.NONE;

        /// <summary>Set while the HRV settings hold changes not yet applied.</summary>
        public bool isHRVSettingsModified;

        /// <summary>The graphs' x axis: 1 seconds, 0 samples.</summary>
        public int XAxisSelection;

        /// <summary>The SwO2 view and view model, told when the SwO2 graph grouping changed.</summary>
        public Action SwO2_GroupByChanged_ViewUpdate;
        public Action SwO2_GroupByChanged_ViewModelUpdate;

        double x_AxisSeparator_SWO2 = 5, y_AxisSeparator_SWO2 = 5, y_Axis_MinValue_SWO2 = 60, y_Axis_MaxValue_SWO2 = 100;

        /// <summary>The SwO2 graph's x tick spacing (NaN: automatic).</summary>
        public double X_AxisSeparator_SWO2
        {
            get { return x_AxisSeparator_SWO2; }
            set { x_AxisSeparator_SWO2 = value; OnPropertyChanged("X_AxisSeparator_SWO2"); }
        }

        /// <summary>The SwO2 graph's y tick spacing (NaN: automatic).</summary>
        public double Y_AxisSeparator_SWO2
        {
            get { return y_AxisSeparator_SWO2; }
            set { y_AxisSeparator_SWO2 = value; OnPropertyChanged("Y_AxisSeparator_SWO2"); }
        }

        /// <summary>The SwO2 graph's y range (NaN: automatic).</summary>
        public double Y_Axis_MinValue_SWO2
        {
            get { return y_Axis_MinValue_SWO2; }
            set { y_Axis_MinValue_SWO2 = value; OnPropertyChanged("Y_Axis_MinValue_SWO2"); }
        }

        public double Y_Axis_MaxValue_SWO2
        {
            get { return y_Axis_MaxValue_SWO2; }
            set { y_Axis_MaxValue_SWO2 = value; OnPropertyChanged("Y_Axis_MaxValue_SWO2"); }
        }

        /// <summary>The manual y spacing and range the SwO2 graph goes back to when it leaves automatic.</summary>
        public double Y_AxisSeparator_SWO2_Prev = 5, Y_Axis_MinValue_SWO2_Prev = 60, Y_Axis_MaxValue_SWO2_Prev = 100;

        /// <summary>The EDA RTIA auto-scale choices (list indices: the board takes index + 1) and whether auto-scale is on.</summary>
        public int EDA_MinScale, EDA_MaxScale, EDA_LpRtiaSel;
        public bool IsAutoScaleChecked;

        /// <summary>The RTIA choices the board last accepted (a cancelled recalibration goes back to them).</summary>
        int active_min_scale, active_max_scale, active_lp_rtia;

        /// <summary>
        /// The RTIA recalibration window open now, and the RTIA calibration window its messages go to (none opens one).
        /// Kept outside this class's fields: Mono has no WPF, and a WPF-typed field would stop the whole class loading there.
        /// </summary>
        RTIA_ReCalibration eda_rtiarecalib { get { return RtiaWindows.recalib; } set { RtiaWindows.recalib = value; } }
        public RTIA_ReCalibration eda_rtiaCalib { get { return RtiaWindows.calib; } set { RtiaWindows.calib = value; } }

        static class RtiaWindows
        {
            internal static RTIA_ReCalibration recalib, calib;
        }

        /// <summary>Recalibrates the EDA RTIA table with the chosen min, max and low-power RTIA (each index + 1, 16 bit).</summary>
        bool RtiaCalibration()
        {
            byte[] payload = { (byte)(EDA_MinScale + 1), 0, (byte)(EDA_MaxScale + 1), 0, (byte)(EDA_LpRtiaSel + 1), 0 };
            bool result = uarttransferclass.multiviewHandler_Inst.EDA_RTIA_Request(M2M2CommandSerializer.RALDAREN_MAIL_EDA_RTIA_RECAL_WRITE_LCFG_REQ, payload);
            if (result)
            {
                active_min_scale = EDA_MinScale;
                active_max_scale = EDA_MaxScale;
                active_lp_rtia = EDA_LpRtiaSel;
            }
            return result;
        }

        /// <summary>Deletes the EDA RTIA calibration table on the board.</summary>
        bool DeleteRtiaCalibrationTable()
        {
            return uarttransferclass.multiviewHandler_Inst.EDA_RTIA_Request(M2M2CommandSerializer.RALDAREN_MAIL_EDA_RTIA_DELETE_LCFG_REQ, new byte[0]);
        }
    }
}
