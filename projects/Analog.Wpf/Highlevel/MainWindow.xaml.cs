using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Analog.Register;
using Analog.CfgSupport;
using System.Collections.Generic;
using Analog.Generic;
using Newtonsoft.Json.Linq;
using Analog.DriverClasses;
using System.Linq;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;
using Newtonsoft.Json;
using Analog.NetworkTransferClass;
using Dragablz;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using System.Security.Cryptography;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Threading;
using System.Globalization;
using MahApps.Metro.Controls;
using Analog.DataClass;
using static Highlevel.HighlevelParam;

using static HighlevelMAX86178.HighlevelMAX86178Param;
namespace Highlevel
{
    /// <summary>
    /// Interaction logic for the high level configuration window
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        private const string Toolstrip_ForegroundBrush = "#29BCE6";

        public enum CL_LFOSC_ENUM : int
        {
            LF_1MHZ = 1000000, /* 1MHz LFOSC */
            LF_32KHZ = 32000   /* 32KHz LFOSC */
        }

        private static int nActiveSlots = 0;

        private List<double> get_SelectedSlot_RegValue_lst(Object value)
        {
            var intArray = new List<double>();
            double intValue = -1;
            try
            {
                JArray jarray = (JArray)value;
                List<string> lstvalue = jarray.ToObject<List<string>>();

                for (int i = 0; i < nActiveSlots; i++)
                {
                    double.TryParse(lstvalue[i].ToString(), out intValue);
                    intArray.Add(intValue);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception in get_SelectedSlot_RegValue API = " + e?.ToString());
            }
            return intArray;


        }
        public bool GetBoolStatus(double val)
        {
            bool bStatus = false;
            if (val == 0)
            {
                bStatus = false;
            }
            else
            {
                bStatus = true;
            }
            return bStatus;
        }

        private static readonly MainWindow m_instance = new MainWindow();
        public static MainWindow Instance
        {
            get { return m_instance; }
        }

        public RegisterClass rc = Analog.Register.RegisterClass.ADPDRegInstance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        M2M2toJSON.SPO2AppStreamClass.InterruptStatus intstat = new M2M2toJSON.SPO2AppStreamClass.InterruptStatus();

        readonly DriverClass m_driverclass = DriverClass.Instance;
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private String updateRegisterValue = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            m_highlevelParams = HighlevelParam.Instance;
            //user control data binding
            this.DataContext = m_highlevelParams;
            //main tool strip data binding
            TopControls.DataContext = m_highlevelParams;



            /* binding data grid itemsSource */
            RegisterdataGrid.ItemsSource = rc.m_regBindingList;

            m_highlevelParams.lst_highlevelParams = new List<HighlevelParam>();
            m_highlevelParams.lst_highlevelParams.Clear();

            for (int i = 0; i < (int)AdpdSlotNumEnum.NUM_SLOTS; i++)
            {
                m_highlevelParams.lst_highlevelParams.Add(new HighlevelParam());

            }
            //binding data context
            int slotIdx = (int)AdpdSlotNumEnum.SLOTA;
            SlotTabA.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabB.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabC.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabD.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabE.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabF.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabG.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabH.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabI.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabJ.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabK.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];
            SlotTabL.DataContext = m_highlevelParams.lst_highlevelParams[slotIdx++];



            m_highlevelParams.OnRegisterConfigUpdate = UpdateDataGridSourceUpdate;
        }

        public void UpdateDeviceRegisters()
        {
            m_highlevelParams.is_internalAvg_changed = false;
            m_highlevelParams.UpdateDeviceRegisters();
        }

        /// <summary>
        /// This fcn updates the sampling rate entered by the user, after ADPD App is launched.
        /// </summary>
        /// <param name="SampleRate"></param>
        /// <param name="Slot"></param>
        public void UpdateSampleRate(int SampleRate, int Slot)
        {
            m_highlevelParams.SAMPLING_FREQ = SampleRate;
            m_highlevelParams.lst_highlevelParams[Slot].DECIMATIONFACTOR_X = 1;
            m_highlevelParams.Write_Sampling_Frequency();
            m_highlevelParams.UpdateDeviceRegisters();
            m_highlevelParams.SampleRateChangedCallback?.Invoke(true);
            m_highlevelParams.OnRegisterConfigUpdate?.Invoke(true);
        }
        /// <summary>
        /// This fcn updates the sampling rate for SPO2 entered by the user, after ADPD App is launched.
        /// </summary>
        /// <param name="SampleRate"></param>
        
        public void UpdateSampleRate_SPO2(int SampleRate)
        {
            m_highlevelParams.SAMPLING_FREQ = SampleRate;
            m_highlevelParams.Write_Sampling_Frequency();
            m_highlevelParams.UpdateDeviceRegisters();
        }
        public void UpdateSamplingFrequency(int SampleRate, int Slot)
        {
            m_highlevelParams.SAMPLING_FREQ = SampleRate;
            m_highlevelParams.lst_highlevelParams[Slot].DECIMATIONFACTOR_X = 1;
            m_highlevelParams.Write_Sampling_Frequency();
        }

        public void ResetxmlInitialization() {
            m_highlevelParams.ResetxmlInitialization();
        }
        public void CloseChipView() {
            m_highlevelParams.CloseChipView();
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl selectedTabControl = sender as TabControl;
            int selectedTabIndex = 0;
            if (selectedTabControl != null)
            {
                selectedTabIndex = selectedTabControl.SelectedIndex;
                nSlotSel = selectedTabIndex;
                m_highlevelParams.SELECTEDSLOT = selectedTabIndex;
            }
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9a-fA-FxX]+$"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }

        public static bool Set_bit_status(ref ushort Slot, int pos)
        {
            Slot |= (ushort)(Math.Pow(2, pos));

            return true;
        }

        public static bool Clear_bit_status(ref ushort Slot, int pos)
        {
            ushort x = (ushort)(Math.Pow(2, pos));
            Slot &= (ushort)~x;
            return true;
        }

        public static bool Get_bit_status(ushort Slot, int pos)
        {
            return (((Slot >> pos) & 1) == 0) ? false : true;
        }

        public static int Get_bit_value(ushort Slot, int pos)
        {
            return (Slot >> pos) & 1;
        }
        void RegisterdataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }

        private void RegisterdataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
#if !ETC_ACTIVATED
                if (e.EditAction == DataGridEditAction.Cancel)
                {
                    return;
                }
                char[] charsToTrim = { ' ' };
                int num;

                string uiName = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(charsToTrim)[0];
                string regValue = rc.m_regBindingList[e.Row.GetIndex()].Value;
                string regName = uiName;
                var textbox = e.EditingElement as System.Windows.Controls.TextBox;
                string editString = textbox.Text;
                updateRegisterValue = textbox.Text;

                if (uarttransferclass.isMultiView && (uarttransferclass.isDCBPresentADPD || uarttransferclass.isDCBPresentECG || uarttransferclass.isDCBPresentPPG || uarttransferclass.isDCBPresentTEMP || uarttransferclass.isDCBPresentTEMP_CORRECTION))
                {
                    string DCBMsg = "Note: DCB is present. Configuration changes are not allowed.";
                    AlertDialog.MessageBoxShow(DCBMsg, "Changes not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                    textbox.Text = regValue;
                    return;
                }
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_ADPD4XXX)
                {
                    if (regName.Contains(ADPDCL_REG_OPMODE) || regName.Contains(ADPDCL_REG_TS_FREQ)
                   || regName.Contains(ADPDCL_REG_TS_FREQH) || regName.Contains(ADPDCL_REG_TS_CTRL_X)
                   || regName.Contains(ADPDCL_REG_AFE_TRIM_X) || regName.Contains(ADPDCL_REG_LED_POW12_X)
                   || regName.Contains(ADPDCL_REG_LED_POW34_X) || regName.Contains(ADPDCL_REG_COUNTS_X)
                   || regName.Contains(ADPDCL_REG_PERIOD_X) || regName.Contains(ADPDCL_REG_LED_PULSE_X)
                   || regName.Contains(ADPDCL400x_REG_INTEG_SETUP_X) || regName.Contains(ADPDCL410x_REG_INTEG_SETUP_X)
                   || regName.Contains(ADPDCL400x_REG_INTEG_OS_X) || regName.Contains(ADPDCL410x_REG_INTEG_OS_X)
                   || regName.Contains(ADPDCL400x_REG_DATA_FORMAT_X) || regName.Contains(ADPDCL410x_REG_DATA_FORMAT_X)
                   || regName.Contains(ADPDCL_REG_DATA2_X) || regName.Contains(ADPDCL_REG_DECIMATE_X))
                    {
                        if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                        {
                            textbox.Text = regValue;
                            string Usermsg = "Note: Stop Playback to edit this register value";
                            AlertDialog.MessageBoxShow(Usermsg, "Change not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            return;
                        }
                        else if (uarttransferclass.isMultiView && uarttransferclass.Multiview_nandflash_enabled_state)
                        {
                            textbox.Text = regValue;
                            string Usermsg = "Note: Stop NAND Flash logging to edit this register value";
                            AlertDialog.MessageBoxShow(Usermsg, "Change not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            return;
                        }
                    }
                    else {
                        if (uarttransferclass.isMultiView)
                        {

                            if (!m_driverclass.is_adpd_playclicked && !m_driverclass.is_ppg_playclicked && !m_driverclass.is_ecg_playclicked && !m_driverclass.is_ppg_ecg_playclicked && !m_driverclass.is_adxl_playclicked && !m_driverclass.is_spo2_playclicked && !uarttransferclass.Multiview_nandflash_enabled_state)
                            {
                                textbox.Text = regValue;
                                string Usermsg = "Note: Changes apart from Highlevel and associated registers are allowed only during playback/NAND Flash logging.";
                                AlertDialog.MessageBoxShow(Usermsg, "Change not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                                return;
                            }
                        }
                        else
                        {
                            if (!m_driverclass.is_adpd_playclicked && !m_driverclass.is_ppg_playclicked && !m_driverclass.is_ecg_playclicked && !m_driverclass.is_ppg_ecg_playclicked && !m_driverclass.is_adxl_playclicked && !m_driverclass.is_spo2_playclicked)
                            {
                                textbox.Text = regValue;
                                string Usermsg = "Note: Changes apart from Highlevel and associated registers are allowed only during playback/NAND Flash logging.";
                                AlertDialog.MessageBoxShow(Usermsg, "Change not allowed", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                                return;
                            }
                        }
                    }

                }
                else
                {
                    if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                    {
                        textbox.Text = regValue;
                        string Usermsg = "Note: Stop Playback to edit this register value";
                        m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_3);
                        return;
                    }

                }

                if (editString.StartsWith("0x"))
                {
                    if (editString.Length > 6)
                    {
                        string Usermsg = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                        textbox.Text = regValue;
                        return;
                    }

                    if (!int.TryParse(editString.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out num))
                    {
                        string Usermsg = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                        textbox.Text = regValue;
                        return;
                    }
                }
                else
                {
                    if (editString.Length > 4)
                    {
                        string Usermsg = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                        textbox.Text = regValue;
                        return;
                    }

                    if (!int.TryParse(editString, System.Globalization.NumberStyles.Integer, null, out num))
                    {
                        string Usermsg = "Invalid register value, Please enter valid value";
                        m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                        textbox.Text = regValue;
                        return;
                    }
                }

                //Added the code to check A Sampling frequency falls below threashold
                if (regName.Contains("TS_FREQ") || regName.Contains("TS_FREQH"))
                {

                    int tsFreq = num;
                    bool ret = CheckSamplingFrequency(tsFreq, regName);
                    if (ret == false)
                    {
                        string Usermsg = "Sample rate is supported only upto 1000 Hz";
                        m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                        textbox.Text = regValue;
                        return;

                    }
                }

                var row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
                if (row != null)
                {
                    row.Background = Brushes.LightGray;
                }
                if (rc != null && regName != null)
                {
                    if (!m_highlevelParams.RegisterDataGrid.Keys.Contains(regName))
                    {
                        m_highlevelParams.RegisterDataGrid.Add(regName, num);
                    }
                    else
                    {
                        m_highlevelParams.RegisterDataGrid[regName] = num;
                    }
                    if (regName.Contains(ADPDCL_REG_OPMODE) || regName.Contains(ADPDCL_REG_TS_FREQ)
                    || regName.Contains(ADPDCL_REG_TS_FREQH) || regName.Contains(ADPDCL_REG_TS_CTRL_X)
                    || regName.Contains(ADPDCL_REG_AFE_TRIM_X) || regName.Contains(ADPDCL_REG_LED_POW12_X)
                    || regName.Contains(ADPDCL_REG_LED_POW34_X) || regName.Contains(ADPDCL_REG_COUNTS_X)
                    || regName.Contains(ADPDCL_REG_PERIOD_X) || regName.Contains(ADPDCL_REG_LED_PULSE_X)
                    || regName.Contains(ADPDCL400x_REG_INTEG_SETUP_X) || regName.Contains(ADPDCL410x_REG_INTEG_SETUP_X)
                    || regName.Contains(ADPDCL400x_REG_INTEG_OS_X) || regName.Contains(ADPDCL410x_REG_INTEG_OS_X)
                    || regName.Contains(ADPDCL400x_REG_DATA_FORMAT_X) || regName.Contains(ADPDCL410x_REG_DATA_FORMAT_X)
                    || regName.Contains(ADPDCL_REG_DATA2_X) || regName.Contains(ADPDCL_REG_DECIMATE_X))
                    {
                        m_highlevelParams.IsHighlevelRegisterValueChanged = true;

                    }
                    else
                    {
                        m_highlevelParams.IsOtherRegisterValueChanged = true;
                    }
                }
                else
                {
                    textbox.Text = regValue;
                    ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Err (1): {0} {1}", rc, regName));
                }
#endif

            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }
        }
        public bool CheckSamplingFrequency(int tsFreq, string address)
        {
            bool ret_status = false;
            int ts_freqh = 0;
            int ts_freql = 0;
            int clLfosc = 0;
            //if TS_FREQ is changed
            if (address == "TS_FREQ")
            {
                ts_freql = tsFreq;
                ts_freqh = rc.m_regBindingList.GetValueInt32("TS_FREQH");
            }
            else if (address == "TS_FREQH")
            {
                ts_freql = rc.m_regBindingList.GetValueInt32("TS_FREQ");
                ts_freqh = tsFreq;
            }

            int ts_freqh_temp = ts_freqh << 16;
            tsFreq = ts_freqh_temp | ts_freql & 0xFFFF;

            int SYS_CTL1 = rc.m_regBindingList.GetValueInt32("SYS_CTL");
            int TS_BURST_MODE = m_bvc.getBitValues(SYS_CTL1, 2, 2);
            int CCLK_EN = m_bvc.getBitValues(SYS_CTL1, 1, 1);
            int CLK32M_FOR_PIN = m_bvc.getBitValues(SYS_CTL1, 0, 0);
            if ((TS_BURST_MODE == 0) && (CLK32M_FOR_PIN == 1))
            {
                clLfosc = (int)CL_LFOSC_ENUM.LF_32KHZ;
            }
            else if ((TS_BURST_MODE == 1) && (CCLK_EN == 1))
            {
                clLfosc = (int)CL_LFOSC_ENUM.LF_1MHZ;
            }
            else if ((TS_BURST_MODE == 0) && (CLK32M_FOR_PIN == 0))
            {
                clLfosc = (int)CL_LFOSC_ENUM.LF_32KHZ;
            }

            try
            {
                int sampleCnt = (int)((double)clLfosc / tsFreq);
                if (sampleCnt > 0 && sampleCnt < 1001)
                {
                    ret_status = true;
                }
                else
                {
                    ret_status = false;
                }

            }
            catch (Exception excep)
            {
                ret_status = false;
                Console.WriteLine(excep.Message);
            }
            return ret_status;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            /* Update the device registers with the High Level GUI values */
            m_highlevelParams.UpdateDeviceRegisters();

            m_highlevelParams.InitRegLists();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_highlevelParams.UpdateDeviceRegisters();


            //Hide the window instead of closing it
            e.Cancel = true;
            this.Hide();

        }

        private void RegisterdataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }
        private void RegisterdataGrid_AutoGeneratedColumns(object sender, EventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            dataGrid.Columns[0].IsReadOnly = true;
            dataGrid.Columns[1].IsReadOnly = false;
        }

        public void UpdateDataGridSourceUpdate(bool status)
        {
            RegisterdataGrid.ItemsSource = rc.m_regBindingList;
            RegisterdataGrid.Items.Refresh();
            for (int j = 0; j < rc.m_regBindingList.Count; j++)
            {
                var row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(j) as DataGridRow;
                if (row != null)
                {
                    row.Background = Brushes.Black;
                }
            }
        }



        private void RegisterdataGrid_Error(object sender, ValidationErrorEventArgs e)
        {
        }



        private void toolStrip_LocalLoad_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["LoadDCFG_HighlightBrush"] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);

        }

        private void toolStrip_LocalLoad_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["LoadDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }

        private void toolStrip_CloudLoad_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["RemoteDCFG_HighlightBrush"] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);

        }

        private void toolStrip_CloudLoad_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["RemoteDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }

        private void toolStrip_SaveConfig_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["SaveDCFG_HighlightBrush"] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);

        }

        private void toolStrip_SaveConfig_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["SaveDCFG_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }

        private void toolStrip_RegDump_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["RegDump_HighlightBrush"] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);

        }

        private void toolStrip_RegDump_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["RegDump_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }

        private void btn_ApplyConfig_MouseEnter(object sender, MouseEventArgs e)
        {

            m_highlevelParams.Apply_HighlightBrush = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);

        }

        private void btn_ApplyConfig_MouseLeave(object sender, MouseEventArgs e)
        {
            if (m_highlevelParams.IsApplyEnabled)
                m_highlevelParams.Apply_HighlightBrush = new SolidColorBrush(Colors.White);
            else
                m_highlevelParams.Apply_HighlightBrush = new SolidColorBrush(Colors.Gray);

        }

        private void btn_Reset_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["Reset_HighlightBrush"] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);

        }

        private void btn_Reset_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["Reset_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }

        private void toolStrip_ChipView_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["ChipView_HighlightBrush"] = (Brush)new BrushConverter().ConvertFrom(Toolstrip_ForegroundBrush);

        }

        private void toolStrip_ChipView_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["ChipView_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }

        private void SnackbarContent_ActionClick(object sender, RoutedEventArgs e)
        {

        }

        private void ContextMenuRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
#if !ETC_ACTIVATED
                Mouse.OverrideCursor = Cursors.Wait;
                var row = RegisterdataGrid.ItemContainerGenerator.ContainerFromIndex(RegisterdataGrid.SelectedIndex) as DataGridRow;
                if (row != null)
                {
                    rc.DoBindingListRegisterRefresh(RegisterdataGrid.SelectedIndex);
                    RegisterdataGrid.ItemsSource = rc.m_regBindingList;
                    RegisterdataGrid.Items.Refresh();
                }
                Mouse.OverrideCursor = null;
#endif
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }
        private void ContextMenuRefreshAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
#if !ETC_ACTIVATED
                Mouse.OverrideCursor = Cursors.Wait;
                rc.UpdateRegisterView("All");
                m_highlevelParams.UpdateDeviceRegisters();
                RegisterdataGrid.ItemsSource = rc.m_regBindingList;
                RegisterdataGrid.Items.Refresh();
                Mouse.OverrideCursor = null;
#endif
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }



        private void btn_ReadRegister_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["Read_HighlightBrush"] = new SolidColorBrush(Colors.Black);

        }

        private void btn_ReadRegister_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["Read_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }

        private void btn_WriteRegister_MouseEnter(object sender, MouseEventArgs e)
        {

            this.Resources["Write_HighlightBrush"] = new SolidColorBrush(Colors.Black);

        }

        private void btn_WriteRegister_MouseLeave(object sender, MouseEventArgs e)
        {

            this.Resources["Write_HighlightBrush"] = new SolidColorBrush(Colors.White);

        }
        private System.Windows.Forms.SaveFileDialog saveFileDialogDumpRegister = null;
        private void ContextMenuDumpRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string Usermsg;
                if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked)
                {
                    Usermsg = "Stop playback and then try to dump registers";
                    m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_5);
                    if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.DATA_STORAGE_MODE_ENABLED)
                    {
                        UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.register_dump = "false";
                    }
                    return;
                }

                else if (uarttransferclass.Multiview_nandflash_enabled_state)
                {
                    Usermsg = "Stop logging to Dump Register";
                    m_highlevelParams.DisplayMessage(Usermsg, null, (int)SnackBarMessageNumber.SNACK_BAR_MSG_3);
                    if (UDPStateManager.TEST_MODE == AUTOMATION_MODE.DATA_STORAGE_MODE_ENABLED)
                    {
                        UDPStateManager.globalAccessibilityObj.highlevel_config.H_ADPD.register_dump = "false";
                    }
                    return;
                }

                saveFileDialogDumpRegister = new System.Windows.Forms.SaveFileDialog();
                saveFileDialogDumpRegister.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialogDumpRegister.FilterIndex = 1;
                saveFileDialogDumpRegister.RestoreDirectory = true;
                saveFileDialogDumpRegister.OverwritePrompt = true;
                saveFileDialogDumpRegister.DefaultExt = "txt";
                saveFileDialogDumpRegister.Title = "Dump Registers";
                saveFileDialogDumpRegister.InitialDirectory = AppContext.BaseDirectory + "cfg";
                if (saveFileDialogDumpRegister.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_highlevelParams.Dump_Register(saveFileDialogDumpRegister.FileName);
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }
        }

        public List<string> regNamesList = new List<string>();
        public List<int> regValue = new List<int>();
        public List<string> regControlList = new List<string>();
        public List<string> regDumpList = new List<string>();
        public List<string> bitMapControlList = new List<string>();
        public List<string> DumpInfo = new List<string>();
        private string slotValue = string.Empty;
        private HighlevelParam m_highlevelParams = HighlevelParam.Instance;
        private string highlevelDesignJsonPath = AppDomain.CurrentDomain.BaseDirectory + @"Resources\HighlevelDesign_V6.json";
        private int nSlotSel = 0;

        private void SlotTabA_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTA;
        }

        private void SlotTabB_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTB;
        }
        private void SlotTabC_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTC;
        }
        private void SlotTabD_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTD;
        }
        private void SlotTabE_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTE;
        }
        private void SlotTabF_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTF;
        }
        private void SlotTabG_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTG;
        }
        private void SlotTabH_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTH;
        }
        private void SlotTabI_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTI;
        }
        private void SlotTabJ_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTJ;
        }
        private void SlotTabK_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTK;
        }
        private void SlotTabL_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.SlotTabControl.SelectedIndex = (int)AdpdSlotNumEnum.SLOTL;
        }

        /* Registers that are driven by the high level configuration */
        private bool IsHighlevelRegister(string regName)
        {
            return regName.Contains(ADPDCL_REG_OPMODE) || regName.Contains(ADPDCL_REG_TS_FREQ)
                || regName.Contains(ADPDCL_REG_TS_FREQH) || regName.Contains(ADPDCL_REG_TS_CTRL_X)
                || regName.Contains(ADPDCL_REG_AFE_TRIM_X) || regName.Contains(ADPDCL_REG_LED_POW12_X)
                || regName.Contains(ADPDCL_REG_LED_POW34_X) || regName.Contains(ADPDCL_REG_COUNTS_X)
                || regName.Contains(ADPDCL_REG_PERIOD_X) || regName.Contains(ADPDCL_REG_LED_PULSE_X)
                || regName.Contains(ADPDCL400x_REG_INTEG_SETUP_X) || regName.Contains(ADPDCL410x_REG_INTEG_SETUP_X)
                || regName.Contains(ADPDCL400x_REG_INTEG_OS_X) || regName.Contains(ADPDCL410x_REG_INTEG_OS_X)
                || regName.Contains(ADPDCL400x_REG_DATA_FORMAT_X) || regName.Contains(ADPDCL410x_REG_DATA_FORMAT_X)
                || regName.Contains(ADPDCL_REG_DATA2_X) || regName.Contains(ADPDCL_REG_DECIMATE_X);
        }

        private void RegisterdataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            try
            {
                char[] charsToTrim = { ' ' };
                int num;

                string regName = rc.m_regBindingList[e.Row.GetIndex()].Name.Split(charsToTrim)[0];
                string editString = updateRegisterValue;

                if (uarttransferclass.isMultiView && (uarttransferclass.isDCBPresentADPD || uarttransferclass.isDCBPresentECG || uarttransferclass.isDCBPresentPPG || uarttransferclass.isDCBPresentTEMP || uarttransferclass.isDCBPresentTEMP_CORRECTION))
                {
                    return;
                }

                bool isPlaying = m_driverclass.is_adpd_playclicked || m_driverclass.is_ppg_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked || m_driverclass.is_adxl_playclicked || m_driverclass.is_spo2_playclicked;
                bool isNandLogging = uarttransferclass.isMultiView && uarttransferclass.Multiview_nandflash_enabled_state;

                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM_TYPE_ADPD4XXX)
                {
                    if (IsHighlevelRegister(regName))
                    {
                        /* Highlevel registers may only change while stopped */
                        if (isPlaying || isNandLogging)
                            return;
                    }
                    else if (!isPlaying && !isNandLogging)
                    {
                        return;
                    }
                }
                else if (isPlaying)
                {
                    return;
                }

                bool isHex = editString.StartsWith("0x");
                int maxLength = isHex ? 6 : 4;
                if (editString.Length > maxLength)
                    return;

                bool isParsed = isHex
                    ? int.TryParse(editString.Substring(2), NumberStyles.HexNumber, null, out num)
                    : int.TryParse(editString, NumberStyles.Integer, null, out num);
                if (!isParsed)
                    return;

                if (regName.Contains("TS_FREQ") || regName.Contains("TS_FREQH"))
                {
                    if (!CheckSamplingFrequency(num, regName))
                        return;
                }

                if (regName.Contains("TS_CTRL_"))
                {
                    m_highlevelParams.isChannel2CheckedChanged = true;
                }

                if (rc != null && regName != null)
                {
                    MVVM_Framework.Mediator.Notify("UpdateADPD4x00ApplyButton", "");
                }
                else
                {
                    ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Err (1): {0} {1}", rc, regName));
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }
        }

        private void ADPDConfigWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (this.Visibility == System.Windows.Visibility.Visible && m_highlevelParams != null)
                {
                    m_highlevelParams.InitRegLists();
                    if (uarttransferclass.isMultiView)
                    {
                        m_highlevelParams.ChipViewButtonVisibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        m_highlevelParams.ChipViewButtonVisibility = System.Windows.Visibility.Visible;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine("Exception in ADPDConfigWindow_IsVisibleChanged API:" + excep.Message);
            }
        }

    }
}
