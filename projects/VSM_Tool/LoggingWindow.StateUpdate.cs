/*
 * Keeps the logging window's controls in step with device and stream state held by shared
 * singletons, mainly the UART transfer object's flags and the driver's open and play flags.
 * Logging_Update is the main entry point. It moves onto the UI thread and handles cable removal,
 * reconnect, low-touch and file-system logging. It then calls Update_AD7689_Settings,
 * UpdateRegisters and Update_UI_Controls in that order, so later steps can change group enable
 * states set earlier. Register-refresh flags on the transfer object are each handled once and then
 * cleared, and the form is a single eagerly created instance reached through Instance.
 */
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;


namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm
    {
        /// <summary>
        /// Shared singletons. The transfer object's public flags (device type, removal, reconnect,
        /// low-touch, register refresh) and the driver's stream flags are the state every method
        /// here reads to decide which controls to enable.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly Analog.NetworkTransferClass.ConfigSettingManager m_configmanager = Analog.NetworkTransferClass.ConfigSettingManager.Instance;
        private readonly Analog.NetworkTransferClass.GenerateM2M2Commands m2m2_inst = Analog.NetworkTransferClass.GenerateM2M2Commands.Instance;

        private readonly Analog.DriverClasses.DriverClass m_driverclass = Analog.DriverClasses.DriverClass.Instance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        private Analog.Views.ViewsMEFHandler m_views = Analog.Views.ViewsMEFHandler.Instance;
        public BinaryWriter M2M2_CMD_FileWriter = null;
        ErrorProvider errorprovider = new ErrorProvider();
        private Analog.Views.HighLevel highlevel_adpd;
        private Analog.Views.ADXL_Highlevel highlevel_adxl; 

        public uint ecg_adc = 0;
        public uint ecg_type = 0;
        public uint ecg_detect = 0;
        public uint ecg_filter = 0;
        public uint ecg_fs = 0;

       
        public uint ecgElectrodType = 0;
        public int ecg_fs_index = 0;
        public bool dcfg_access = false;

        public bool is_algo_enabled = false;
        public bool is_noalgo_enabled = false;
        public bool isParticipantID = false;
        public bool is_config_applied = false;
        bool ConfigFailed = false;
        /// <summary>
        /// Set in Logging_Update when file-system or low-touch logging is found running on the
        /// device.
        /// </summary>
        bool is_retrieve_fs = false;
        bool restrict_eventCall = false;
        string extension = "";
        bool is_ecgtype_changed = false;
        string lowtouch_adpdDcfg_filename = "";
        string lowtouch_adxlDcfg_filename = "";
        string lowtouch_ppgDcfg_filename = "";
        string lowtouch_ppgLcfg_filename = "";
        public string save_m2m2cmd_path = "";

        byte[] adxl_odr = new byte[2];

        public List<string> SUB_Status_List = new List<string>();
        private bool is_fs_stopped_reconnect = false;

        /// <summary>
        /// Filled by FS_Vol_Info through ref parameters in Logging_Update. They start at zero and
        /// keep their last values if that call throws, so a first failed call leaves FS_FREE_MEMORY
        /// at 0 and still triggers the low-space warning.
        /// </summary>
        private long FS_TOTAL_MEMORY;
        private long FS_USED_MEMORY;
        private long FS_FREE_MEMORY;
        private byte[] user_configsummary;
        uint AGC_RegVal = 0;
        
        
        System.IAsyncResult R = null;
        SaveConfig_filewrite_Delegate d_filewrite = null;
        SaveConfig_fileread_Delegate d_fileread = null; 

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
        private MetroLabel label_agc;
        private MetroLabel metroLabel4;
        private MetroLabel metroLabel3;
        private TableLayoutPanel tableLayoutPanel8;
        private MetroLink lnkSettings;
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
        private MetroLabel label_hrv;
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
        private MetroToggle cb_bcm;
        private MetroLabel lbl_bcm;
        private MetroButton btn_normal_mode;
        public MetroCheckBox cb_EDAscaling;
        private MetroComboBox cmb_electrode_type;
        private MetroLabel lbl_electrode_type;
        private TableLayoutPanel tlp_Config;
        private MetroComboBox cmb_ADCSelection;
        private MetroLabel lbl_adc;

        public LoggingWindow()
        {
           InitializeComponent();
            // InitializeComponent must run first because it creates cb_EDAscaling. The checkbox is
            // shown only when the LOG_DYNAMIC_SCALING app setting exactly equals the fixed string
            // below; a missing key yields null and hides it.
            if((ConfigurationManager.AppSettings["LOG_DYNAMIC_SCALING"] == "9e85a1f3-06b3-423e-9b85-3fca2c533b79"))
            {
                this.cb_EDAscaling.Visible =true;
            }
            else
            {
                this.cb_EDAscaling.Visible = false;
            }
        }

        /// <summary>
        /// Created eagerly when the type is first used, so the form is built on that thread and
        /// every caller of Instance shares this one window and its control state.
        /// </summary>
        private static readonly LoggingWindow m_instance = new LoggingWindow();

        public static LoggingWindow Instance
        {
            get 
            {
               return m_instance;
            }
        }

        /// <summary>
        /// Can be called from any thread. Invoke runs the body synchronously on the UI thread and
        /// blocks the caller until it finishes, so the Thread.Sleep calls inside also pause the UI.
        /// Any exception, including one from Invoke or a helper, is written to the console and
        /// dropped, leaving the controls in whatever state they had reached.
        /// </summary>
        public void Logging_Update()
        {
            try
            {
				Invoke(new Action(() =>
				{
					// While a cable removal is in progress, the whole form is disabled and nothing
					// else is refreshed.
					if (uarttransferclass.is_remove_initiated)
					{
						this.Enabled = false;
						return;
					}
					else
					{
						this.Enabled = true;

						// During a reconnect the form is re-enabled without refreshing any other
						// control.
						if (uarttransferclass.is_reconnect_device)
						{
							this.Enabled = true;
						}
						else
						{
							this.Enabled = true;
							// Runs before the low-touch checks, so a stop from button A clears the
							// logging and low-touch toggles first.
							Btn_A_Pressed();

							// Low-touch handling runs only if a low-touch session auto-started,
							// auto-stopped or is enabled; FS_Status then gates the file-system
							// part.
							if (uarttransferclass.is_lt_auto_started | uarttransferclass.is_lt_auto_stopped | uarttransferclass.is_LT_Enabled)
							{
								bool val = uarttransferclass.FS_Status();
								if (val == true)
								{
									// With a low-touch file present or low-touch enabled, logging
									// and configuration controls are locked and only the
									// normal-mode button is offered. Otherwise they are unlocked,
									// and the save-config button needs BLE connected and logging
									// switched off.
									if (uarttransferclass.is_lt_file_found | uarttransferclass.is_LT_Enabled)
									{
										btn_normal_mode.Visible = true;
										pnl_log_option.Enabled = false;
										gb_logging.Enabled = false;
										mTab_config.Enabled = false;
										this.btn_lowtouch_savecfg.Enabled = false;
										lnkSettings.Enabled = false;
									}
									else
									{
										btn_normal_mode.Visible = false;
										pnl_log_option.Enabled = true;
										gb_logging.Enabled = true;
										mTab_config.Enabled = true;

										if (!uarttransferclass.is_BLE_connected)
										{
											this.btn_lowtouch_savecfg.Enabled = false;
										}
										else
										{
											if (!cb_logging.Checked)
											{
												this.btn_lowtouch_savecfg.Enabled = true;
											}
										}
										lnkSettings.Enabled = true;
									}

									// While file-system or low-touch logging is running, both
									// subscriber lists are cleared before they are requested
									// again, so they hold only the answers to this request.
									if (uarttransferclass.is_fs_started | uarttransferclass.is_lt_started)
									{
										is_retrieve_fs = true;
										uarttransferclass.is_LogfileOpen = true;
										uarttransferclass.fsSubscriberStatusList.Clear();
										uarttransferclass.fsSubscriberList.Clear();
										Send_FS_Subcribe_Status();
										Retreive_FS_SUB_List();

										if (this.cb_logging.Checked)
										{
											this.btn_lowtouch_savecfg.Enabled = false;
										}


										// Reads registers, then waits 20 ms on the UI thread
										// before asking for volume information.
										this.ReadRegister();
										Thread.Sleep(20);
										try
										{
											uarttransferclass.FS_Vol_Info(ref this.FS_TOTAL_MEMORY, ref this.FS_USED_MEMORY, ref this.FS_FREE_MEMORY);
										}
										catch (Exception T)
										{
											Console.WriteLine("Ex: " + T);
										}

										// FS_FREE_MEMORY is treated as a percentage, as the
										// message shows. For example, 20 shows the warning and
										// clears is_lt_auto_started, while 26 shows nothing.
										if (FS_FREE_MEMORY <= 25)
										{
											uarttransferclass.is_lt_auto_started = false;
											MetroMessageBox.Show(this, "Low touch logging is started. NandFlash has " + FS_FREE_MEMORY + "% free space", "Memory Limit Reached", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										}
										pnl_log_option.Select();
										// This early return skips the ADPD and ADXL group updates,
										// the AD7689, register and UI refreshes, and force-stop
										// handling for this call.
										return;
									}
									else
									{
										// FS_Status is true but no file-system or low-touch
										// logging is running, so UI_UnCheck_FS is called instead.
										this.UI_UnCheck_FS();
									}
								}

								// Also reached when FS_Status returned false.
								if (uarttransferclass.is_lt_file_found)
								{
									pnl_log_option.Enabled = false;
								}

								pnl_log_option.Select();
								btn_apply.ForeColor = System.Drawing.Color.Black;
							}

							// An open ADPD stream locks the ADPD groups if that sensor is
							// selected. On ADPD185 and ADPD188 devices, the ECG group is also
							// locked when ECG is selected.
							if (m_driverclass.is_adpdopen)
							{
								if (this.cb_adpd.Checked)
								{
									this.gb_adpd.Enabled = false;
									this.gb_ADPD_CFG.Enabled = false;
								}

								if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
								{
									if (cb_ecg.Checked)
									{
										gb_ecg.Enabled = false;
									}
								}

							}
							else
							{
								if (!cb_logging.Checked)
								{
									if (cb_adpd.Checked)
									{
										// The groups stay locked only for an ADPD188 device with
										// ECG selected. For example, an ADPD185 with ECG checked
										// unlocks them.
										if (!uarttransferclass.is_ADPD188_device || !this.cb_ecg.Checked)
										{
											this.gb_adpd.Enabled = true;
											this.gb_ADPD_CFG.Enabled = true;
										}
										else
										{
											this.gb_adpd.Enabled = false;
											this.gb_ADPD_CFG.Enabled = false;
										}

									}

								}
							}

							// Same pattern as ADPD: an open ADXL stream locks its groups, and they
							// unlock only while logging is off.
							if (m_driverclass.is_adxlopen)
							{
								if (this.cb_adxl.Checked)
								{
									this.gb_adxl.Enabled = false;
									this.gb_adxl_cfg.Enabled = false;
								}
							}
							else
							{
								if (!cb_logging.Checked)
								{
									if (this.cb_adxl.Checked)
									{
										this.gb_adxl.Enabled = true;
										this.gb_adxl_cfg.Enabled = true;
									}
								}
							}

							// Order matters here, because Update_UI_Controls runs last and can
							// re-enable or disable the ECG, EDA, ADPD and PPG groups set above.
							this.Update_AD7689_Settings();
							this.UpdateRegisters();
							this.Update_UI_Controls();

							// Force_Stop runs once per request. The flag is cleared after a 100 ms
							// pause, so the next update stops again only if the flag is set anew.
							if (uarttransferclass.is_force_stop)
							{
								Force_Stop();
								Thread.Sleep(100);
								uarttransferclass.is_force_stop = false;
							}

							if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
							{
								if ((cb_ppg.Checked) && (cb_ecg.Checked))
								{
									// When PPG and ECG are both selected on an ADPD185 or ADPD188
									// device but the combined stream is not open, the rate, ECG
									// type and sample-rate combos are preset to fixed indices.
									// Both groups are locked and is_config_applied is set true.
									if (!m_driverclass.is_ppg_ecgopen)
									{
										cmb_hrm_InputRate.SelectedIndex = 1;
										cb_ecgtype.SelectedIndex = 0;
										cb_fs_selection.SelectedIndex = 0;
										gb_ecg.Enabled = false;
										gb_ppg.Enabled = false;
										this.is_config_applied = true;
									}
								}

								if (!cb_logging.Checked)
								{
									// With an ECG stream open and logging off, the slot modes are
									// forced to indices 2 and 3 and the ADPD groups are locked,
									// overriding any unlock done above.
									if (m_driverclass.is_ecgopen)
									{
										cmb_SlotModeA.SelectedIndex = 2;
										cmb_SlotModeB.SelectedIndex = 3;
										this.gb_adpd.Enabled = false;
										this.gb_ADPD_CFG.Enabled = false;
									}
								}

							}
						}
					}

				}));
			}
            catch(Exception ex)
            {
				Console.WriteLine("****Exception occurred at Logging_Update****" + ex);
			}
        }
        
        
        /// <summary>
        /// Each Reg_ flag on the transfer object is a one-shot request: the matching reader runs,
        /// then the flag is cleared and the apply button's text colour is reset to black. ECG and
        /// EDA share update_ECG_EDA_logSettings, so with both flags set it runs twice. If a reader
        /// throws, its flag stays set and later flags wait for the next call.
        /// </summary>
        public void UpdateRegisters()
        {
			try
			{
				if (uarttransferclass.Reg_ADPD)
				{
					ADPD_ReadReg();
					uarttransferclass.Reg_ADPD = false;
					this.btn_apply.ForeColor = System.Drawing.Color.Black;

				}

				if (uarttransferclass.Reg_ADXL)
				{
					ADXL_ReadReg();
					uarttransferclass.Reg_ADXL = false;
					this.btn_apply.ForeColor = System.Drawing.Color.Black;
				}

				if (uarttransferclass.Reg_ECG)
				{
					update_ECG_EDA_logSettings();
					uarttransferclass.Reg_ECG = false;
					this.btn_apply.ForeColor = System.Drawing.Color.Black;
				}
				if (uarttransferclass.Reg_EDA)
				{
					update_ECG_EDA_logSettings();
					uarttransferclass.Reg_EDA = false;
					this.btn_apply.ForeColor = System.Drawing.Color.Black;
				}

				if (uarttransferclass.Reg_PPG)
				{
					PPG_ReadReg();
					uarttransferclass.Reg_PPG = false;
					this.btn_apply.ForeColor = System.Drawing.Color.Black;
				}
			}
            catch(Exception ex)
            {
				Console.WriteLine(ex.Message);
            }
           
        }

        /// <summary>
        /// Three blocks run in sequence, and a later block can undo an earlier one's setting.
        /// Example: ECG stream open, combined ECG+EDA stream closed, logging off, and EDA checked
        /// on a device that is neither ADPD185/188 nor sensor board 3. The first block disables
        /// gb_eda, the second re-enables it, then its is_ecgopen check disables it again.
        /// </summary>
        public void Update_UI_Controls()
        {
            try
            {
                if(m_driverclass.is_ecgopen | m_driverclass.is_ppg_ecgopen )
                {
                    if (this.cb_ecg.Checked)
                    {
                        this.gb_ecg.Enabled = false;
                    }

                    if (this.cb_eda.Checked)
                    {
                        this.gb_eda.Enabled = false;
                    }

                    if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                    {
                        if (this.cb_adpd.Checked)
                        {
                            this.gb_adpd.Enabled = false;
                        }
                    }
                
                }
                else
                {
                    // With no ECG stream and logging off, the groups of selected sensors are
                    // unlocked, except that EDA stays locked on sensor board 3.
                    if (!cb_logging.Checked)
                    {
                        if (this.cb_ecg.Checked)
                        {
                            this.gb_ecg.Enabled = true;
                        }

                        if (this.cb_eda.Checked)
                        {
                            if(!uarttransferclass.is_sensorboard3)
                            {
                                this.gb_eda.Enabled = true;
                            }
                        }
                    }
                }

                // The ECG+EDA stream locks the EDA and ECG groups only on devices other than
                // ADPD185 and ADPD188.
                if(m_driverclass.is_ecg_edaopen )
                {
                    if (this.cb_eda.Checked)
                    {
                        if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                        {
                            this.gb_eda.Enabled = false;
                        }
                    }

                    if (this.cb_ecg.Checked)
                    {
                        if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                        {
                            this.gb_ecg.Enabled = false;
                        }
                    }
                }
                else
                {
                   if (!cb_logging.Checked)
                    {
                        if (this.cb_eda.Checked)
                        {
                            if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device && !uarttransferclass.is_sensorboard3)
                            {
                                this.gb_eda.Enabled = true;
                            }
                        }

                        if (this.cb_ecg.Checked)
                        {
                            if (!m_driverclass.is_ecgopen && !m_driverclass.is_ppg_ecgopen)
                            {
                                if (!uarttransferclass.is_ADPD185_device && !uarttransferclass.is_ADPD188_device)
                                {
                                    gb_ecg.Enabled = true;
                                }
                            }
                        }


                        if (m_driverclass.is_ecgopen || m_driverclass.is_ppg_ecgopen)
                        {
                            if (this.cb_eda.Checked)
                            {
                                this.gb_eda.Enabled = false;
                            }
                        }

                    }
                }

                    // The PPG groups are locked while a PPG or PPG+ECG stream is open and the
                    // sensor is selected. They unlock only when logging is off.
                    if (m_driverclass.is_ppgopen || m_driverclass.is_ppg_ecgopen)
                    {
                        if (this.cb_ppg.Checked)
                        {
                            this.gb_ppg.Enabled = false;
                            this.gb_ppg_cfg.Enabled = false;
                        }
                    }
                    else
                    {
                        if (!cb_logging.Checked)
                        {
                            if (this.cb_ppg.Checked)
                            {
                                this.gb_ppg.Enabled = true;
                                this.gb_ppg_cfg.Enabled = true;
                            }
                        }                   
                }
            }
            catch(Exception ex)
            {
				Console.WriteLine(ex.Message);
            }            
        }

        /// <summary>
        /// Matches the removal check in Logging_Update: the form is disabled while a removal is in
        /// progress and enabled otherwise.
        /// </summary>
        public void Cable_Remove_Initiated()
        {
            try
            {
                if(uarttransferclass.is_remove_initiated)
                {
                    this.Enabled = false;
                    return;
                }
                this.Enabled = true;
               
            }
            catch(Exception ex )
            {
				Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Leaves the form enabled whether or not a reconnect is in progress; exceptions are only
        /// written to the console.
        /// </summary>
        public void Reconnect_Initiated()
        {
            try
            {
                if (uarttransferclass.is_reconnect_device)
                {
                    this.Enabled = true;
                    return;
                }
                this.Enabled = true;
               
            }
            catch (Exception ex)
            {
				Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// While an ECG, ECG+EDA or PPG+ECG playback is active, the ECG, EDA and temperature
        /// toggles are first disabled. Each is then re-enabled only if its application name is in
        /// the transfer object's sensorList, and an absent sensor is also unchecked unless logging
        /// is on. There is no try block here, so exceptions reach the caller.
        /// </summary>
        public void Update_AD7689_Settings()
        {
            if ((m_driverclass.is_ecg_eda_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked))
            {
                this.cb_ecg.Enabled = false;
                cb_eda.Enabled = false;
                cb_temp.Enabled = false;
                if (Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance.sensorList.Contains("SENSORECG_APPLICATION"))
                {
                    this.cb_ecg.Enabled = true;
                }
                else
                {
                    if (cb_ecg.Checked)
                    {
                        if (!cb_logging.Checked)
                        {
                            cb_ecg.Checked = false;
                        }
                    }
                    cb_ecg.Enabled = false;
                }
                if (Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance.sensorList.Contains("SENSOREDA_APPLICATION"))
                {
                    this.cb_eda.Enabled = true;
                }
                else
                {
                    if (cb_eda.Checked)
                    {
                        if (!cb_logging.Checked)
                        {
                            cb_eda.Checked = false;
                        }
                    }
                }
                if (Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance.sensorList.Contains("TEMPERATURE_APPLICATION"))
                {
                    this.cb_temp.Enabled = true;
                }
                else
                {
                    if (cb_temp.Checked)
                    {
                        if (!cb_logging.Checked)
                        {
                            cb_temp.Checked = false;
                        }

                    }
                    cb_temp.Enabled = false;
                }

            }
            else
            {
                // With no playback and no open log file, the toggles are enabled by device type.
                // ADPD185 and ADPD188 also lock the EDA group, and a chest strap enables only ECG.
                // Other device types match no branch and keep their current state.
                if (!uarttransferclass.is_LogfileOpen)
                {
                    if (uarttransferclass.is_ADPD107_device || uarttransferclass.is_sensorboard3)
                    {
                        this.cb_ecg.Enabled = true;
                        this.cb_eda.Enabled = true;
                        this.cb_temp.Enabled = true;
                    }
                    else if (uarttransferclass.is_ADPD185_device)
                    {
                        this.cb_ecg.Enabled = true;
                        this.gb_eda.Enabled = false;
                    }
                    else if (uarttransferclass.is_ADPD188_device)
                    {
                        this.cb_ecg.Enabled = true;
                        this.gb_eda.Enabled = false;

                    }
                    else if (uarttransferclass.is_Cheststrap_device)
                    {
                        this.cb_ecg.Enabled = true;
                    }
                }
            }

        }


        /// <summary>
        /// Acts only when the button-A stop flag is set. Each toggle is cleared only if it is
        /// currently checked.
        /// </summary>
        public void Btn_A_Pressed()
        {
            if (uarttransferclass.is_log_stop_btn_A)
            {
                if (cb_logging.Checked)
                {
                    this.cb_logging.Checked = false;

                }
                if (cb_lowtouch.Checked)
                {
                    this.cb_lowtouch.Checked = false;
                }
            }
        }
        /// <summary>
        /// Clears all eight sensor toggles before EnableOption runs; the HRV and BCM toggles are
        /// left unchanged. Exceptions are only written to the console.
        /// </summary>
        public void Logging_Access()
        {
            try
            {
                this.cb_adpd.Checked = false;
                this.cb_adxl.Checked = false;
                this.cb_ecg.Checked = false;
                this.cb_eda.Checked = false;
                this.cb_ppg.Checked = false;
                this.cb_pedo.Checked = false;
                this.cb_temp.Checked = false;
                this.cb_agc.Checked = false;
                EnableOption();
            }
            catch(Exception ex)
            {
				Console.WriteLine("****Exception occurred at Logging_Access****" + ex);
			}
        }

    }
}
