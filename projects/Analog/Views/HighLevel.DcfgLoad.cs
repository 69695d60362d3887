/*
 * Loads an ADPD device configuration into the HighLevel form, either as defaults through
 * uarttransferclass or from a .dcfg file picked on disk or from the cloud list. default_dcfg and
 * load_dcfg use the same guard pattern: each returns early with a message while sensorList shows a
 * blocking application streaming or logging. load_dcfg gets its path through GetLoadDCFGType and
 * PromptUserToSelectDCFGFile. It validates the file and applies it through m_cfgsupport onto m_rc,
 * then refreshes the register grid, device registers and rate controls. Both public loaders catch
 * every exception and only write its message to the console, so a throwing step ends the method
 * and skips everything after it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Newtonsoft.Json;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;

namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        /// <summary>
        /// Restores the default configuration only while ADPD play is not active. The device load
        /// and clock calibration run first, then the register grid is rebound and redrawn, and the
        /// slot mode and operating mode change flags are set to true.
        /// </summary>
        public void default_dcfg()
        {
            try
            {
                //Check whether playing is started
                if (uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    MetroFramework.MetroMessageBox.Show(this, "Stop Playback/Logging and then try Loading Default Configuration");
                    tbl_HighLevelControls.Select();
                    return;
                }

                if (uarttransferclass.is_LogfileOpen && uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbl_HighLevelControls.Select();
                    return;
                }

                // Second guard: even with no ADPD entry in sensorList, the play flag on
                // m_driverclass blocks the load, and the else branch shows a message instead.
                if (m_driverclass.is_adpd_playclicked != true)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADPD_APPLICATION;
                    // The cfg label shows "--" for defaults because no file name applies, and only
                    // its colour changes afterwards.
                    lbl_cfg.Text = "--";
                    uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    lbl_cfg.ForeColor = Color.Black;
                    System.Threading.Thread.Sleep(20);
                    // Columns are made non-sortable before binding, so the grid keeps the order of
                    // m_rc.m_regBindingList.
                    foreach (DataGridViewColumn dataGridViewColumn in dgRegisters.Columns)
                        dataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgRegisters.DataSource = m_rc.m_regBindingList;

                    // A failed XML register load disconnects the bridge and shows a message, but
                    // execution still continues into the view updates below.
                    if (!initXMLRegData())
                    {
                        m_rc.DisconnectBridge();
                        MetroMessageBox.Show(this, "Register Load Failed");
                    }

                    // nSize depends on the link. BLE uses the BIT_POSITION_14 constant; otherwise
                    // VSM1_0 uses 50 and any other VSM type uses 23.
                    if (uarttransferclass.is_BLE_connected) { m_rc.nSize = BIT_POSITION_14; }
                    else
                    {
                        if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM1_0) { m_rc.nSize = 50; }
                        else { m_rc.nSize = 23; }
                    }
                    // Refresh order is the full register view, then the form controls, then device
                    // registers, then the power figure.
                    m_rc.UpdateRegisterView("All", true);
                    RefreshViewControl();
                    UpdateDeviceRegisters();
                    Calculate_power();
                    is_slotmode_change = true;
                    is_operatingmode_change = true;
                    uarttransferclass.Reg_ADPD = true;
                    colorchange_black(true);
                    btn_apply.Enabled = false;
                    m_views.Update("ADPD Device", true);
                    m_driverclass.calibrationStatus("Default Dcfg Loaded Successfully", "", m_driverclass.MESSAGE_PAUSE);
                    Cursor.Current = Cursors.Default;

                }
                else
                {
                    // Reached when is_adpd_playclicked is true; nothing is loaded in this case.
                    MetroMessageBox.Show(this, "Stop playing to set default configuration", "Stop Playing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                tbl_HighLevelControls.Select();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// isLocalDCFG takes precedence over isCloudDCFG. With neither set, no file is prompted for
        /// and the load block is skipped, but the parameter and sampling refreshes at the end still
        /// run.
        /// </summary>
        public void load_dcfg(bool isLocalDCFG, bool isCloudDCFG)
        {
            try
            {

                // Which running applications block a load depends on the VSM type. VSM1_0 blocks
                // on ADPD or ADXL, LVM2_0 blocks only on ADPD, and the PPG check below applies to
                // every type.
                if (uarttransferclass.e_vsmtype == VSM_TYPE.VSM1_0)
                {
                    if (uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION") || uarttransferclass.sensorList.Contains("SENSORADXL_APPLICATION"))
                    {
                        //Check whether playing is started
                        MetroFramework.MetroMessageBox.Show(this, "Stop playback/logging and then try to load configuration");
                        tbl_HighLevelControls.Select();
                        return;
                    }
                }
                else if (uarttransferclass.e_vsmtype == VSM_TYPE.LVM2_0)
                {
                    if (uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                    {
                        //Check whether playing is started
                        MetroFramework.MetroMessageBox.Show(this, "Stop playback/logging and then try to load configuration");
                        tbl_HighLevelControls.Select();
                        return;
                    }
                }

                if (uarttransferclass.sensorList.Contains("PPG_APPLICATION"))
                {
                    //Check whether playing is started
                    MetroFramework.MetroMessageBox.Show(this, "Stop playback/logging and then try to load configuration");
                    tbl_HighLevelControls.Select();
                    return;
                }

                if (uarttransferclass.is_LogfileOpen && uarttransferclass.sensorList.Contains("SENSORADPD_APPLICATION"))
                {
                    MetroMessageBox.Show(this, "Some of the ADPD Configuration cannot be changed during logging is in progress.\nPlease uncheck the ADPD in logging to change the ADPD configuration", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbl_HighLevelControls.Select();
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                // The application type is switched to ADPD before the prompt, so it stays set even
                // when the user cancels.
                m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADPD_APPLICATION;

                string textFilePath = PromptUserToSelectDCFGFile(GetLoadDCFGType(isLocalDCFG, isCloudDCFG));

                // An empty path means the dialog was cancelled, the cloud list returned nothing,
                // or the load type was NONE.
                if (textFilePath != string.Empty)
                {
                    path = textFilePath;
                    btn_apply.Enabled = true;
                    variable = System.IO.Path.GetFileName(path);
                    extension = Path.GetExtension(path);
                    // The comparison is lower-cased, so "A.DCFG" passes while "a.dcfg.bak" does
                    // not.
                    if (extension.ToLower() != ".dcfg")
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Select the proper Configuration File");
                        tbl_HighLevelControls.Select();
                        return;
                    }
                    lbl_cfg.Text = variable; uarttransferclass.cfg_file = variable;
                    is_slotmode_change = true;
                    is_led_change = true;
                    is_operatingmode_change = true;

                    if (extension.ToLower() == ".dcfg")
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // IsValidFile is checked before LoadDevCfg, and either failure returns
                        // before ApplyDevCfg touches m_rc.
                        if (!m_cfgsupport.IsValidFile(path))
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Invalid Configuration File");
                            return;
                        }
                        // Registers and the view are updated only when the file loads. A load
                        // failure is reported and the steps below are skipped.
                        if (m_cfgsupport.LoadDevCfg(path))
                        {
                            m_cfgsupport.ApplyDevCfg(m_rc);
                            m_rc.UpdateRegisterView("All", true);
                            RefreshViewControl();
                            lbl_cfg.ForeColor = Color.DarkBlue;
                        }
                        else
                        {
                            ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    UpdateDeviceRegisters();
                    uarttransferclass.Reg_ADPD = true;
                    int ThresholdSamplingFrequency = 0;
                    // The effective rate is the frequency value divided by the selected decimation
                    // in integer arithmetic, so 1000 / 3 gives 333, not 333.3. A decimation of 0
                    // throws, and the outer catch then ends the method.
                    double calculatedSamplingFreq = (int)(num_sampfrequency.Value) / (Convert.ToInt32(cmb_decrate.SelectedItem));
                    if (uarttransferclass.is_BLE_connected) { ThresholdSamplingFrequency = 500; }
                    else { ThresholdSamplingFrequency = 1000; }
                    // Above the limit (500 Hz on BLE, 1000 Hz otherwise) only a warning is shown,
                    // and the loaded configuration stays in place.
                    if (calculatedSamplingFreq > ThresholdSamplingFrequency)
                    {
                        MetroMessageBox.Show(this, "Maximum supported Sampling frequency is " + ThresholdSamplingFrequency.ToString() + "Hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Per-load selection lists and text boxes are cleared after the file is
                    // applied. extension is reset so it does not carry into the next call.
                    regValue.Clear(); regNamesList.Clear(); regControlList.Clear(); bitMapControlList.Clear();
                    tb_RegAddress.Clear(); tb_RegValue.Clear(); extension = "";
                    colorchange_black(false);
                    // m_currentview is compared by its string form. Only an ADPD or SMOKE view is
                    // refreshed; any other view is left as it is.
                    if (m_driverclass.m_currentview.ToString() == "ADPD")
                    {
                        m_views.Update("ADPD Device", true);
                    }
                    if (m_driverclass.m_currentview.ToString() == "SMOKE")
                    {
                        m_views.Update("Smoke Device", true);
                    }
                    m_driverclass.calibrationStatus("Dcfg Loaded Successfully", "", m_driverclass.MESSAGE_PAUSE);
                    Cursor.Current = Cursors.Default;
                }
                // The null-conditional calls cover handlers with no subscribers. This tail runs
                // whether or not a file was loaded, and apply is disabled again afterwards.
                UpdateCTRParameter?.Invoke();
                UpdateuVParameter?.Invoke();
                updateSampleRate();
                UpdateNumOfPulse();
                UpdateSamplingFrequency();
                btn_apply.Enabled = false;
                tbl_HighLevelControls.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled, the type is
        /// NONE, or an exception is caught.
        /// </summary>
        private string PromptUserToSelectDCFGFile(LOADCFG_TYPE loadCfgType)
        {
            string dcfgFilePath = string.Empty;
            try
            {
                if (loadCfgType == LOADCFG_TYPE.LOCAL)
                {
                    // InitialDirectory joins ApplicationDirectory and "cfg" by plain
                    // concatenation, so ApplicationDirectory must end in a separator. The
                    // "*.dcfg*" filter also lists names with text after the extension, and
                    // load_dcfg turns those away.
                    OpenFileDialog openFileDialog1 = new OpenFileDialog
                    {
                        Filter = "Device Cfg files (*.dcfg)|*.dcfg*",
                        FilterIndex = 1,
                        RestoreDirectory = true,
                        DefaultExt = "dcfg",
                        InitialDirectory = ApplicationDirectory + "cfg"
                    };

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        return openFileDialog1.FileName;
                    }
                }
                else if (loadCfgType == LOADCFG_TYPE.REMOTE)
                {
                    // The static selection is cleared first, so a path left from an earlier dialog
                    // is not returned when nothing is picked this time. ShowDialog blocks until
                    // the list closes, and then the static value is read.
                    AWSCloud.CloudConfigList.SelecetedConfigFilePath = string.Empty;

                    AWSCloud.CloudConfigList ADPDList = new AWSCloud.CloudConfigList();
                    ADPDList.ShowDialog();
                    return AWSCloud.CloudConfigList.SelecetedConfigFilePath;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return dcfgFilePath;
        }

        /// <summary>
        /// Local wins when both flags are true, and NONE is returned when neither is set.
        /// </summary>
        private LOADCFG_TYPE GetLoadDCFGType(bool isLocalCfgChecked, bool isRemoteCfgChecked)
        {
            try
            {
                if (isLocalCfgChecked)
                {
                    return LOADCFG_TYPE.LOCAL;
                }
                else if (isRemoteCfgChecked)
                {
                    return LOADCFG_TYPE.REMOTE;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in GetLoadDCFGType API = " + e);
            }

            return LOADCFG_TYPE.NONE;
        }

        /// <summary>
        /// The array gets one slot per returned entry, but entries are filled in order with null
        /// entries skipped, so unused slots stay null at the end. For example, entries [a, null, c]
        /// give [a, c, null].
        /// </summary>
        public string[] GetCloudConfigList()
        {
            AWSCloud.CloudConfigList ADPDList = new AWSCloud.CloudConfigList();
            List<AWSCloud.DCFGFile> adpdConfigFiles = ADPDList.getADPDConfigList();
            string[] cloudConfigFiles = new string[adpdConfigFiles.Count];

            int count = 0;
            foreach (AWSCloud.DCFGFile adpdConfigFile in adpdConfigFiles)
            {
                if (adpdConfigFile != null)
                {
                    cloudConfigFiles[count] = adpdConfigFile.FileName;
                    count++;
                }
            }

            return cloudConfigFiles;
        }

        /// <summary>
        /// Creates a fresh CloudConfigList and passes filePath and fileName straight to
        /// getDownloadedCloudConfigFile. Nothing is returned, and with no try block any exception
        /// reaches the caller.
        /// </summary>
        public void downlojalnoVikConfigFile(string filePath, string fileName)
        {
            AWSCloud.CloudConfigList ADPDList = new AWSCloud.CloudConfigList();
            ADPDList.getDownloadedCloudConfigFile(filePath, fileName);
        }
    }

}
