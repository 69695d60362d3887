/*
 * Keeps the sensor-configuration window in step with the device connection and the sensor drivers,
 * and fills its controls from register values read over the UART link. Logging_Update runs the
 * state sync on the UI thread; it reads flags kept by the transfer and driver singletons and
 * enables or disables groups to match. Some of those flags are one-shot requests that trigger a
 * register re-read and are then cleared. EnableOption decides which sensor toggles the connected
 * device family may use. ReadRegister calls EnableOption first and then the per-sensor read
 * methods, which turn raw register words into combo-box indexes and text.
 */
using Analog.CfgSupport;
using Analog.CustomEvents;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Views;
using M2M2toJSONconvertion;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Drawing;
using MetroFramework.Forms;
using MetroFramework.Interfaces;
using MetroFramework.Native;
using MetroFramework.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;
using Analog.ADPDLib;
using Analog.RALDARENInstruments.LTC2990Lib;
using Analog.Utility;
using Analog.DataHandling.LiteDbManager;

namespace VSM_Tool
{
    public partial class FS_Sub_Window : MetroForm
    {
        /// <summary>
        /// Parameterless signature that Logging_Update uses to call itself again on the UI thread
        /// when it is reached from another thread.
        /// </summary>
        delegate void Logging_UpdateCallback();
        /// <summary>
        /// Shared singletons whose flags (connection, device family, register re-read requests,
        /// force stop) and driver open states drive what Logging_Update enables, and which carry
        /// the register reads.
        /// </summary>
        readonly M2M_UARTTransferClass uarttransferclass = M2M_UARTTransferClass.Instance;
        readonly UART_M2M2CommandClass m2m2_class = UART_M2M2CommandClass.Instance;
        readonly M2M2_Class m2m2_inst = M2M2_Class.Instance;
        readonly DriverClass m_driverclass = DriverClass.Instance;

        /// <summary>
        /// Used by ADPD_ReadReg to take the slot-mode field out of the 16-bit word read from
        /// register 0x11.
        /// </summary>
        protected BitValuesClass m_bvc = new BitValuesClass();

        ViewsMEFHandler m_views = ViewsMEFHandler.Instance;

        ErrorProvider errorprovider = new ErrorProvider();
        /// <summary>
        /// ECG settings held as public fields so other code can read or set them; all start at
        /// zero.
        /// </summary>
        public UInt32 ecg_type = 0x00;
        public UInt32 ecg_detect = 0x00;
        public UInt32 ecg_filter = 0x00;
        public UInt32 ecg_fs = 0x00;
        public int ecg_fs_index = 0;
        string extension = "";


        /// <summary>
        /// Byte counts for the device file system; nothing in this file reads or writes them.
        /// </summary>
        long FS_TOTAL_MEMORY;
        long FS_USED_MEMORY;
        long FS_FREE_MEMORY;
        bool load_name;

        public Boolean dcfg_access = false;
        public Boolean is_algo_enabled = false;
        public Boolean is_noalgo_enabled = false;

        /// <summary>
        /// Two-byte buffer for the accelerometer output data rate.
        /// </summary>
        Byte[] adxl_odr = new byte[2];
        /// <summary>
        /// Set to true by Logging_Update when it presets the combined PPG and ECG configuration on
        /// an ADPD185 device.
        /// </summary>
        public Boolean is_config_applied = false;
        private Analog.Views.HighLevel highlevel_adpd;
        private Analog.Views.ADXL_Highlevel highlevel_adxl;

        /// <summary>
        /// A Windows Forms timer, so any Tick handler runs on the UI thread.
        /// </summary>
        System.Windows.Forms.Timer nand_flash_size_check_timer = new System.Windows.Forms.Timer();

        public List<string> SUB_Status_List=new List<string>();
        /// <summary>
        /// Names of the config files chosen for low-touch logging; empty until a file is picked.
        /// </summary>
        string lowtouch_adpdDcfg_filename = "";
        string lowtouch_adxlDcfg_filename = "";
        string lowtouch_ppgDcfg_filename = "";
        string lowtouch_ppgLcfg_filename = "";
        byte[] user_configsummary;

        /// <summary>
        /// Stays null until a writer for saving M2M2 commands is created; save_m2m2cmd_path holds
        /// the matching path.
        /// </summary>
        public BinaryWriter M2M2_CMD_FileWriter = null;
        public string save_m2m2cmd_path = "";
        private bool is_retrieve_fs = false;
        private IContainer components = null;

        private MetroCheckBox metroCheckBox1;
        private MetroButton btn_log;
        private MetroButton btn_apply;
        private GroupBox gb_eda;
        private MetroComboBox cmb_eda_filter;
        private MetroLabel lbl_edaFiletr;
        private GroupBox gb_ecg;
        private MetroComboBox cb_fs_selection;
        private MetroComboBox cb_ecgtype;
        private MetroLabel lbl_ecgFS;
        private MetroLabel lbl_ecgType;
        private GroupBox gb_adxl;
        private MetroComboBox cb_odr;
        private MetroLabel lbl_adxlODR;
        private GroupBox gb_ppg;
        private MetroComboBox cmb_hrm_InputRate;
        private MetroLabel lbl_ppgHRM;
        private GroupBox gb_adpd;
        private MetroTextBox tb_RegValue;
        private MetroComboBox cmb_SlotModeB;
        private MetroComboBox cmb_SlotModeA;
        private MetroLabel lbl_adpdFS;
        private MetroLabel lbl_slotB;
        private MetroLabel lbl_slotA;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private GroupBox gb_logging;
        private MetroToggle cb_logging;
        private Panel pnl_log_option;
        private MetroToggle cb_temp;
        private MetroToggle cb_adpd;
        private MetroToggle cb_ppg;
        private MetroToggle cb_agc;
        private MetroToggle cb_pedo;
        private MetroToggle cb_eda;
        private MetroLabel metroLabel7;
        private MetroToggle cb_adxl;
        private MetroLabel metroLabel8;
        private MetroToggle cb_ecg;
        private MetroLabel metroLabel6;
        private MetroLabel metroLabel1;
        private MetroLabel metroLabel5;
        private MetroLabel metroLabel2;
        private MetroLabel metroLabel4;
        private MetroLabel metroLabel3;
        private TableLayoutPanel tableLayoutPanel8;
        private MetroLink lnkSettings;
        private AbortableBackgroundWorker abortableBackgroundWorker1;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox gb_ADPD_CFG;
        private GroupBox gb_adxl_cfg;
        private GroupBox gb_ppg_cfg;
        private MetroComboBox cmb_decrate;
        private NumericUpDown num_sampfrequency;
        private MetroLabel lbl_FS;
        private MetroLabel lbl_IA;
        private MetroTabControl mTab_config;
        private MetroTabPage mTab_settings;
        private MetroTabPage mTab_dcfg;
        private MetroButton btn_default_adpd;
        private MetroButton btn_ldcfg_adpd;
        private MetroButton btn_default_adxl;
        private MetroButton btn_ldcfg_adxl;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private MetroButton btn_lcfg;
        private MetroButton btn_dflcfg;
        private MetroButton btn_dfcfg_ppg;
        private MetroButton btn_ldcfg_ppg;
        private MetroTextBox tb_subjectID;
        private MetroButton btn_cfg;
        private MetroComboBox cmb_agc;
        private MetroToggle cb_hrv;
        private MetroLabel metroLabel9;
        private MetroComboBox cmb_hrv;
        private MetroLabel lbl_hrv;
        private GroupBox gb_lowtouch;
        private MetroLabel lbl_saveconfigStatus;
        private MetroButton btn_lowtouch_savecfg;
        private MetroCheckBox cb_lowtouch;
        private MetroLabel lbl_adpd_loaddcfg;
        private MetroLabel lbl_adxl_loaddcfg;
        private MetroLabel lbl_ppgLcfg;
        private MetroLabel lbl_ppgDcfg;
        private MetroLabel lbl_AGC;
        private MetroToggle metroToggle1;
        private Panel panel1;

        /// <summary>
        /// Static accessor that other classes use to reach this window; it returns m_instance
        /// unchanged.
        /// </summary>
        public static FS_Sub_Window Instance
        {
            get { return m_instance; }
        }

        #region Main Thread
        /// <summary>
        /// Only builds the controls. Register values and enabled states are filled in later,
        /// through ReadRegister, EnableOption and Logging_Update.
        /// </summary>
        public FS_Sub_Window()
        {
            InitializeComponent();

        }

        IAsyncResult R = null;
        private SaveConfig_filewrite_Delegate d_filewrite = null;
        private SaveConfig_fileread_Delegate d_fileread = null;

        #endregion
        /// <summary>
        /// Brings the window's enabled state into line with the current connection and driver
        /// flags. It can be called from any thread and only touches controls on the UI thread.
        /// </summary>
        public void Logging_Update()
        {

            // Invoke blocks the calling thread until the UI thread has run the same method; that
            // second run then takes the else branch.
            if (this.InvokeRequired)
            {
                Logging_UpdateCallback m = new Logging_UpdateCallback(Logging_Update);
                this.Invoke(m);
            }
            else
            {
                // While a device removal is in progress, the whole form is disabled and nothing
                // else is checked.
                if (uarttransferclass.is_remove_initiated)
                {
                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                    // Both branches enable the form; the per-sensor reconciliation below runs only
                    // when no reconnect is pending.
                    if (uarttransferclass.is_reconnect_device)
                    {
                        this.Enabled = true;
                    }
                    else
                    {
                        this.Enabled = true;

                            // A logging stop request turns off the logging and low-touch toggles.
                            // It does this before the group checks below, so those checks see
                            // logging as off.
                            if (uarttransferclass.is_log_stop_btn_A)
                            {
                                if (cb_logging.Checked)
                                    cb_logging.Checked = false;
                                if (cb_lowtouch.Checked)
                                    cb_lowtouch.Checked = false;
                            }
                            // Pattern used for each sensor: while its driver is open, a checked
                            // sensor's groups are locked. Once the driver closes, they unlock only
                            // if logging is off. The group of an unchecked sensor is not changed
                            // in either branch.
                            if (m_driverclass.is_adpdopen)
                            {
                                if (cb_adpd.Checked)
                                {
                                    gb_adpd.Enabled = false;
                                    gb_ADPD_CFG.Enabled = false;
                                }
                            }
                            else
                            {
                                if (!cb_logging.Checked)
                                {
                                    if (cb_adpd.Checked)
                                    {
                                        gb_adpd.Enabled = true;
                                        gb_ADPD_CFG.Enabled = true;
                                    }
                                }
                            }


                            if (m_driverclass.is_adxlopen)
                            {
                                if (cb_adxl.Checked)
                                {
                                    gb_adxl.Enabled = false;
                                    gb_adxl_cfg.Enabled = false;
                                }
                            }

                            else
                            {
                                if (!cb_logging.Checked)
                                {
                                    if (cb_adxl.Checked)
                                    {
                                        gb_adxl.Enabled = true;
                                        gb_adxl_cfg.Enabled = true;
                                    }
                                }
                            }

                            // The non-short-circuit | evaluates all three play flags; the result
                            // is the same as with ||. While any ECG-family stream plays, the ECG,
                            // EDA and temperature toggles are re-enabled only if the device
                            // reports that application. Otherwise they are unchecked.
                            if (m_driverclass.is_ecg_eda_playclicked | m_driverclass.is_ecg_playclicked | m_driverclass.is_ppg_ecg_playclicked)
                            {
                                cb_ecg.Enabled = false;
                                cb_eda.Enabled = false;
                                cb_temp.Enabled = false;
                                if (uarttransferclass.sensor_list.Contains("SENSORECG_APPLICATION"))
                                {
                                    cb_ecg.Enabled = true;
                                }
                                else
                                {
                                    if (cb_ecg.Checked)
                                        cb_ecg.Checked = false;
                                }
                                if (uarttransferclass.sensor_list.Contains("SENSOREDA_APPLICATION"))
                                {
                                    cb_eda.Enabled = true;
                                }
                                else
                                {
                                    if (cb_eda.Checked)
                                        cb_eda.Checked = false;
                                }
                                if (uarttransferclass.sensor_list.Contains("TEMPERATURE_APPLICATION"))
                                {
                                    cb_temp.Enabled = true;
                                }
                                else
                                {
                                    if (cb_temp.Checked)
                                        cb_temp.Checked = false;
                                }
                            }
                            else
                            {
                                // When nothing ECG-related is playing and no log file is open, the
                                // toggles are re-enabled by device family. On an ADPD185 the EDA
                                // group is kept disabled. With a log file open, the toggles keep
                                // their current state.
                                if (!uarttransferclass.is_LogfileOpen)
                                {
                                    if (uarttransferclass.is_ADPD107_device)
                                    {
                                        cb_ecg.Enabled = true;
                                        cb_eda.Enabled = true;
                                        cb_temp.Enabled = true;
                                    }
                                    else if (uarttransferclass.is_ADPD185_device)
                                    {
                                        cb_ecg.Enabled = true;
                                        gb_eda.Enabled = false;
                                    }
                                    else if (uarttransferclass.is_Cheststrap_device)
                                    {
                                        cb_ecg.Enabled = true;
                                    }
                                }

                            }
                            // Each Reg_ flag is a one-shot request. The matching registers are
                            // re-read into the controls and the flag is cleared, so the next call
                            // does not read again. The Apply button's text colour is reset to
                            // black.
                            if (uarttransferclass.Reg_ADPD)
                            {
                                ADPD_ReadReg();
                                uarttransferclass.Reg_ADPD = false;
                                btn_apply.ForeColor = Color.Black;
                            }

                            if (uarttransferclass.Reg_ADXL)
                            {
                                ADXL_ReadReg();
                                uarttransferclass.Reg_ADXL = false;
                                btn_apply.ForeColor = Color.Black;
                            }

                            if (uarttransferclass.Reg_ECG)
                            {
                                ECG_ReadReg();
                                uarttransferclass.Reg_ECG = false;
                                btn_apply.ForeColor = Color.Black;
                            }
                            if (uarttransferclass.Reg_EDA)
                            {
                                EDA_ReadReg();
                                uarttransferclass.Reg_EDA = false;
                                btn_apply.ForeColor = Color.Black;
                            }

                            if (uarttransferclass.Reg_PPG)
                            {
                                PPG_ReadReg();
                                uarttransferclass.Reg_PPG = false;
                                btn_apply.ForeColor = Color.Black;
                            }


                            // The ECG group is locked while either the ECG driver or the combined
                            // PPG+ECG driver is open.
                            if (m_driverclass.is_ecgopen || m_driverclass.is_ppg_ecgopen)
                            {
                                if (cb_ecg.Checked)
                                {
                                    gb_ecg.Enabled = false;
                                }
                            }
                            else
                            {
                                if (!cb_logging.Checked)
                                {
                                    if (cb_ecg.Checked)
                                    {
                                        gb_ecg.Enabled = true;
                                    }
                                }
                            }

                            // The combined ECG+EDA driver locks both groups on devices other than
                            // ADPD185. On an ADPD185 this block leaves the groups as they are.
                            if (m_driverclass.is_ecg_edaopen)
                            {
                                if (cb_eda.Checked)
                                {
                                    if (!uarttransferclass.is_ADPD185_device)
                                    {
                                        gb_eda.Enabled = false;
                                    }
                                }
                                if (cb_ecg.Checked)
                                {
                                    if (!uarttransferclass.is_ADPD185_device)
                                    {
                                        gb_ecg.Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                if (!cb_logging.Checked)
                                {
                                    if (cb_eda.Checked)
                                    {

                                        if (!uarttransferclass.is_ADPD185_device)
                                        {
                                            gb_eda.Enabled = true;
                                        }
                                    }
                                    if (cb_ecg.Checked)
                                    {
                                        // Unlocking here also requires both ECG drivers to be
                                        // closed, so this block does not undo the lock set just
                                        // above for ECG or PPG+ECG.
                                        if (!m_driverclass.is_ecgopen && !m_driverclass.is_ppg_ecgopen)
                                        {
                                            if (!uarttransferclass.is_ADPD185_device)
                                            {
                                                gb_ecg.Enabled = true;
                                            }
                                        }
                                    }
                                }
                            }

                            // PPG follows the same lock and unlock pattern, with the combined
                            // PPG+ECG driver also counting as open.
                            if (m_driverclass.is_ppgopen || m_driverclass.is_ppg_ecgopen)
                            {
                                if (cb_ppg.Checked)
                                {
                                    gb_ppg.Enabled = false;
                                    gb_ppg_cfg.Enabled = false;
                                }
                            }
                            else
                            {
                                if (!cb_logging.Checked)
                                {
                                    if (cb_ppg.Checked)
                                    {
                                        gb_ppg.Enabled = true;
                                        gb_ppg_cfg.Enabled = true;
                                    }
                                }
                            }
                            // Force_Stop runs first. The 500 ms Sleep is on the UI thread, so the
                            // window does not respond during it. Only then is the flag cleared.
                            if (uarttransferclass.is_force_stop)
                            {
                                Force_Stop();
                                System.Threading.Thread.Sleep(500);
                                uarttransferclass.is_force_stop = false;
                            }
                            // On an ADPD185 with both PPG and ECG checked but the combined driver
                            // not yet open, the code presets fixed indexes for the HRM input rate,
                            // ECG type and sample rate. It then locks both groups and marks the
                            // config as applied.
                            if (uarttransferclass.is_ADPD185_device)
                            {
                                //For PPG + ECG Playing
                                if (cb_ppg.Checked == true && cb_ecg.Checked == true)
                                {

                                    if (m_driverclass.is_ppg_ecgopen) { }
                                    else
                                    {
                                        cmb_hrm_InputRate.SelectedIndex = 1;
                                        cb_ecgtype.SelectedIndex = 0;
                                        cb_fs_selection.SelectedIndex = 0;
                                        gb_ecg.Enabled = false;
                                        gb_ppg.Enabled = false;
                                        is_config_applied = true;
                                    }
                                }

                            }
                    }
                }

            }
        }
        /// <summary>
        /// Unchecks every sensor toggle except HRV, then reapplies device-based enabling through
        /// EnableOption. The HRV toggle keeps its checked state, and EnableOption disables it.
        /// </summary>
        public void Logging_Access()
        {
            cb_adpd.Checked = false;
            cb_adxl.Checked = false;
            cb_ecg.Checked = false;
            cb_eda.Checked = false;
            cb_ppg.Checked = false;
            cb_pedo.Checked = false;
            cb_temp.Checked = false;
            cb_agc.Checked = false;

            EnableOption();
        }

        /// <summary>
        /// Disables every sensor toggle and config group first, then re-enables only what the
        /// connected device family supports. If none of the three device flags is set, everything
        /// stays disabled. The checks use else-if, so only the first matching family counts.
        /// </summary>
        public void EnableOption()
        {
            cb_adpd.Enabled = false;
            cb_adxl.Enabled = false;
            cb_ecg.Enabled = false;
            cb_eda.Enabled = false;
            cb_ppg.Enabled = false;
            cb_pedo.Enabled = false;
            cb_temp.Enabled = false;
            cb_agc.Enabled = false;
            cb_hrv.Enabled = false;
            this.gb_ADPD_CFG.Enabled = false;
            this.gb_adxl_cfg.Enabled = false;
            this.gb_ppg_cfg.Enabled = false;
            this.btn_apply.ForeColor = Color.Black;


            // ADPD107 enables seven toggles and ADPD185 five, without EDA or temperature, and with
            // the EDA group disabled. Chest strap enables only accelerometer, ECG and pedometer.
            // AGC and HRV are not re-enabled in any branch.
            if (uarttransferclass.is_ADPD107_device)
            {
                cb_adpd.Enabled = true;
                cb_adxl.Enabled = true;
                cb_ecg.Enabled = true;
                cb_eda.Enabled = true;
                cb_ppg.Enabled = true;
                cb_pedo.Enabled = true;
                cb_temp.Enabled = true;
            }
            else if (uarttransferclass.is_ADPD185_device)
            {
                cb_adpd.Enabled = true;
                cb_adxl.Enabled = true;
                cb_ecg.Enabled = true;
                cb_ppg.Enabled = true;
                cb_pedo.Enabled = true;
                gb_eda.Enabled = false;
            }
            else if (uarttransferclass.is_Cheststrap_device)
            {
                cb_adxl.Enabled = true;
                cb_ecg.Enabled = true;
                cb_pedo.Enabled = true;
            }
            // The logging group is enabled in both branches. Only the low-touch group and its save
            // button depend on low-touch support.
            if (uarttransferclass.is_low_touch_support)
            {
                gb_logging.Enabled = true;
                gb_lowtouch.Enabled = true;
                btn_lowtouch_savecfg.Enabled = true;
            }
            else
            {
                gb_logging.Enabled = true;
                gb_lowtouch.Enabled = false;
                btn_lowtouch_savecfg.Enabled = false;
            }

        }
        /// <summary>
        /// Refreshes the option states, then loads each supported sensor's registers into the
        /// controls. Which reads run depends on the device family.
        /// </summary>
        public void ReadRegister()
        {
            try
            {
                EnableOption();

                // A chest strap skips the ADPD, EDA and PPG reads, and an ADPD185 skips EDA. The
                // accelerometer and ECG reads always run.
                if (!uarttransferclass.is_Cheststrap_device)
                {
                    ADPD_ReadReg();
                    if (!uarttransferclass.is_ADPD185_device)
                    {
                        EDA_ReadReg();
                    }
                    PPG_ReadReg();
                }
                ADXL_ReadReg();
                ECG_ReadReg();


            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in Register Read");
            }
            btn_apply.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Reads three ADPD registers and turns each 16-bit value into control settings: slot modes
        /// from 0x11, the sample-rate word and frequency from 0x12, and the decimation index from
        /// 0x15.
        /// </summary>
        public void ADPD_ReadReg()
        {
            int low_part = 0x00;
            int register_value = 0x00;
            Byte[] read_val = new Byte[2];
            // The single-element buffer holds the register address; it is overwritten in place for
            // each later read.
            Byte[] bytes = new Byte[1] { 0x11 };

            // Sets the application type on the shared command object before the read. The target
            // is therefore chosen by this call order, not by the read call.
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;

            bool temp = uarttransferclass.ReadRegister(bytes, 2, ref read_val);

            // Builds the value little-endian: the first byte is the low byte. For example, bytes
            // 0xB1, 0x01 give 0x01B1.
            low_part = read_val[0] | (read_val[1]<<8);
            register_value = m_bvc.getBitValues(low_part, 0, 11);
            // The table is built from parts: 0x11, 0x19, 0x05, 0x09 or 0 select slot A index 0 to
            // 4, and 0x120, 0x1A0, 0x60, 0xA0 or 0 select slot B index 0 to 4. Combined cases are
            // the bitwise OR of the two parts. For example, 0x1B1 = 0x1A0 | 0x11 gives A=0, B=1.
            // Index 4 means that slot's part is zero. Any value not listed leaves both combos
            // unchanged.
            switch (register_value)
            {
                case 0x11:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 0x19:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 0x05:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 0x09:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 0x00:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 0x120:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 0x1A0:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 0x60:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 0xa0:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 0x131:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 0x1B1:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 0x71:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 0xB1:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 0x139:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 0x1B9:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 0x79:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 0xB9:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 0x125:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 0x1A5:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 0x65:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 0xA5:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 0x129:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 0x1A9:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 0x69:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 0xA9:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                default:
                    break;
            }


                // Register 0x12 is shown as raw lowercase hex without a prefix, whatever its
                // value.
                bytes[0] = 0x12;

                temp = uarttransferclass.ReadRegister(bytes, 2, ref read_val);
                low_part = read_val[0] | (read_val[1]<<8);
                tb_RegValue.Text = low_part.ToString("x");

            // Frequency = 32000 / (value × 4) using integer division. For example, 0x0A gives
            // 32000 / 40 = 800, and 7 gives 1142 after truncation; values above 8000 give 0. A
            // zero register skips the division and leaves the old frequency text in place.
            int s_fs = 0;
            if (low_part != 0)
            {
                s_fs = 32000 / ((low_part) * 4);
                num_sampfrequency.Text = (s_fs).ToString();
            }
            // Register 0x15 is read into the same buffer and low_part is overwritten; the text box
            // above has already taken the value from 0x12.
            bytes[0] = 0x15;

            temp = uarttransferclass.ReadRegister(bytes, 2, ref read_val);
            low_part = read_val[0] | (read_val[1]<<8);
            // Each known pattern repeats its index in two nibbles (0x0330 gives 3), covering
            // indexes 0 to 7. Any other value falls back to index 1.
            if (low_part == 0x0000)
            {
                cmb_decrate.SelectedIndex = 0;
            }
            else if (low_part == 0x0110)
            {
                cmb_decrate.SelectedIndex = 1;
            }
            else if (low_part == 0x0220)
            {
                cmb_decrate.SelectedIndex = 2;
            }
            else if (low_part == 0x0330)
            {
                cmb_decrate.SelectedIndex = 3;
            }
            else if (low_part == 0x0440)
            {
                cmb_decrate.SelectedIndex = 4;
            }
            else if (low_part == 0x0550)
            {
                cmb_decrate.SelectedIndex = 5;
            }
            else if (low_part == 0x0660)
            {
                cmb_decrate.SelectedIndex = 6;
            }
            else if (low_part == 0x0770)
            {
                cmb_decrate.SelectedIndex = 7;
            }

            else
            {
                cmb_decrate.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Sets the accelerometer output-rate combo from the low nibble of register 0x2C.
        /// </summary>
        public void ADXL_ReadReg()
        {
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
            Byte[] bytes = new Byte[1] { 0x2c };
            Byte[] reg_val = new Byte[2];

            // Only the first returned byte is used. It is formatted as two hex digits, and the
            // last digit is kept, which is its low nibble.
            bool flag = uarttransferclass.ReadRegister(bytes, 2, ref reg_val);
            // The "x2" format always gives at least two characters, so taking the final one cannot
            // go out of range.
            string s_fs = reg_val[0].ToString("x2");
            s_fs = s_fs.Substring(s_fs.Length - 1);
            // Nibbles 0 to 5 map straight to indexes 0 to 5. For example, 0x13 gives "3" and index
            // 3, while 0x0A gives "a" and leaves the combo unchanged. Nibbles 6 to f match no
            // branch.
            if (s_fs == "0")
            {
                cb_odr.SelectedIndex = 0;
            }
            else if (s_fs == "1")
            {
                cb_odr.SelectedIndex = 1;
            }
            else if (s_fs == "2")
            {
                cb_odr.SelectedIndex = 2;
            }
            else if (s_fs == "3")
            {
                cb_odr.SelectedIndex = 3;
            }
            else if (s_fs == "4")
            {
                cb_odr.SelectedIndex = 4;
            }
            else if (s_fs == "5")
            {
                cb_odr.SelectedIndex = 5;
            }

        }

    }
}
