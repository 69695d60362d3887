/*
 * Handles the control events of a form that plots three data streams and can save each one to a
 * text file. Three save checkboxes open their own StreamWriter but share the collectRawData flag
 * and currentRawfilePath. The EDA checkbox, the ECG checkbox and the filter combo rebuild the
 * sample-rate list, and the sample-rate combo maps the selected index to FS. A logging checkbox
 * subscribes or unsubscribes one or three application types through uarttransferclass. The
 * clipboard methods build tab-separated header rows, and closing the form unchecks the savers so
 * their writers are disposed.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Microsoft.Win32;
using ZedGraph;
using MetroFramework;
using System.Reflection.Emit;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Net.Mime.MediaTypeNames;

namespace Analog.Views
{
    public partial class AD7689 : TemplateViewClass, IViewsInterface, IDisposable
    {
        #region ECG_Events

        /// <summary>
        /// Unchecks the save and stream checkboxes in turn. In WinForms, setting Checked to a new
        /// value raises CheckedChanged, so each cleared save box runs its own handler's unchecked
        /// branch, which recomputes collectRawData, resets the sample counter and disposes that
        /// stream's writer.
        /// </summary>
        void ECG_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {            
                if (cbSaveRawData.Checked)
                {
                    cbSaveRawData.Checked = false;
                }
                if (cbSaveRawData_EDA.Checked)
                {
                    cbSaveRawData_EDA.Checked = false;
                }
                if (cbSaveRawData_Temp.Checked)
                {
                    cbSaveRawData_Temp.Checked = false;
                }
                if (cb_EDAscaling.Checked)
                {
                    cb_EDAscaling.Checked = false;
                }
                if (cb_eda.Checked)
                {
                    cb_eda.Checked = false;
                }
                if (cb_temp.Checked)
                {
                    cb_temp.Checked = false;
                }

                // The close is cancelled unless m_finalDestroy is set, so an ordinary close keeps
                // the form instance. The lines after this still run in both cases.
                if (!m_finalDestroy)
                    e.Cancel = true;

                // Runs whether or not the close was cancelled, so the driver flag and the ADC
                // selection combo are reset on every closing attempt that reaches this point.
                m_driverclass.is_ecg_edaopen = false;
                cb_ECG_ADC_Selection.Enabled = false;
            }
            catch (Exception b)
            {
                Console.WriteLine("**** Exception occurred in ECG_FormClosing ****" + b.Message);
            }
        }

        private void cb_EcgLogging_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The handler's only effect is to set the shared serializer's application type. It
                // does not subscribe or unsubscribe anything.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_185_APP;
            }
            catch (Exception s)
            {
                Console.WriteLine("Exception " + s);
            }

        }

        private void rb_EDA_Imp_CheckedChanged(object sender, EventArgs e)
        {
            gb_save_data.Select();
        }

        private void cbSaveRawData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSaveRawData.Checked)
                {
                    // All three savers build the same dialog: .txt is the default filter and
                    // extension, and it asks before overwriting an existing file.
                    var saveFileDialog = new SaveFileDialog
                    {
                        Filter = @"Text files (*.txt)|*.txt|All files (*.*)|*.*",
                        FilterIndex = 1,
                        RestoreDirectory = true,
                        OverwritePrompt = true,
                        DefaultExt = "txt",
                    };


                    using (saveFileDialog)
                    {
                        // The default folder is DataLogs under the user's Personal folder. It is
                        // created if it is missing, so the dialog opens in a directory that
                        // exists.
                        string m_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\DataLogs";
                        if (!Directory.Exists(m_path))
                        {
                            Directory.CreateDirectory(m_path);
                        }
                        saveFileDialog.InitialDirectory = m_path;
                        // The suggested name is the stream prefix, an underscore, a two-digit
                        // month, day and year, another underscore, and a 24-hour time down to the
                        // second, so separate saves get different names.
                        saveFileDialog.FileName = "ECG" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";
                        
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // SaveRegData must return true before the writer opens. A false result
                            // follows the rejection path below and leaves no writer open for this
                            // save.
                            if (m_cfgsupport.SaveRegData(saveFileDialog.FileName))
                            {
                                // currentRawfilePath is shared with the TEMP and EDA savers, so it
                                // holds the path of whichever saver opened last.
                                currentRawfilePath = saveFileDialog.FileName;
                                collectRawData = true;

                                // The append flag is true, so any content that SaveRegData has
                                // already put in the file is kept and the samples go after it.
                                SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                                savedata_initial = true;
                            }
                            else
                            {
                                // Unchecking the box at the next step re-enters this handler while
                                // the click handler is still running. The unchecked branch then
                                // recomputes collectRawData from the other two save boxes, so this
                                // false value holds only while no other saver is active.
                                collectRawData = false;
                                if (cbSaveRawData.Checked)
                                {
                                    cbSaveRawData.Checked = false;
                                }
                            }

                        }
                        else
                        {
                            // A cancelled dialog unchecks the box. That change re-enters the
                            // handler's unchecked branch, so the checkbox never stays checked
                            // without an open writer.
                            cbSaveRawData.Checked = false;
                        }
                    }
                }
                else if (!cbSaveRawData.Checked)
                {
                    // collectRawData is shared by the ECG, EDA and TEMP savers, so it stays set
                    // while any other saver is still checked.
                    collectRawData = cbSaveRawData_EDA.Checked || cbSaveRawData_Temp.Checked;
                    // Resets the sample counter so that the next save session counts from zero.
                    SAVE_SAMPLECOUNT = 0;
                    if (SaveRawDataBuffer != null)
                    {
                        SaveRawDataBuffer.Dispose();
                    }

                }
            }
            catch (Exception o)
            {
                Console.WriteLine(o.Message);
            }

        }

        private void AD7689_Load(object sender, EventArgs e)
        {
         
        }


        private void cb_EDAscaling_CheckedChanged(object sender, EventArgs e)
        {

            // Dynamic EDA scaling follows the checkbox state directly: checked calls the enable
            // method and unchecked calls the disable method.
            if (cb_EDAscaling.Checked)
            {
                uarttransferclass.edaDynamicScalingEnable();
            }
            else
            {
                uarttransferclass.edaDynamicScalingDisable();
            }
            gb_save_data.Select();
        }

        private void tableLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void zedGraph_ECG_Load(object sender, EventArgs e)
        {

        }
        private void cb_ECG_ADC_Selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_ECG_ADC_Selection.SelectedIndex == 0)
            {

            }
            else
            {

            }
        }

        protected override void ConfigurationOpen()
        {
            
            try
            {
                // The window comes from the HighlevelADPD5940.Instance property and is fetched
                // only the first time. Later calls reuse the same reference, mark it open and
                // bring it to the front.
                if (highlevelwindow == null)
                {
                    highlevelwindow = HighlevelADPD5940.Instance;
                }

                highlevelwindow.IsWindowOpen = true;
                highlevelwindow.Show();
                highlevelwindow.BringToFront();


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        #endregion ECG_Events
        
        #region TEMP_Events

        /// <summary>
        /// Mirrors the ECG saver but uses the TEMP writer, the TEMP sample counter and the TEMP
        /// prefix. It also overwrites the shared collectRawData flag and currentRawfilePath.
        /// </summary>
        private void cbSaveRawData_Temp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSaveRawData_Temp.Checked)
                {
                    var saveFileDialog = new SaveFileDialog
                    {
                        Filter = @"Text files (*.txt)|*.txt|All files (*.*)|*.*",
                        FilterIndex = 1,
                        RestoreDirectory = true,
                        OverwritePrompt = true,
                        DefaultExt = "txt",
                    };


                    using (saveFileDialog)
                    {
                        string m_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\DataLogs";
                        if (!Directory.Exists(m_path))
                        {
                            Directory.CreateDirectory(m_path);
                        }
                        saveFileDialog.InitialDirectory = m_path;
                        saveFileDialog.FileName = "TEMP" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";

                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (m_cfgsupport.SaveRegData(saveFileDialog.FileName))
                            {
                                currentRawfilePath = saveFileDialog.FileName;
                                collectRawData = true;
                                // The TEMP writer also opens the file with append set, after
                                // SaveRegData has succeeded for the same path.
                                SaveRawDataBuffer_TEMP = new StreamWriter(currentRawfilePath, true);
                                savedata_initial_TEMP = true;
                            }
                            else
                            {
                                collectRawData = false;
                                if (cbSaveRawData_Temp.Checked)
                                {
                                    cbSaveRawData_Temp.Checked = false;
                                }
                            }

                        }
                        else
                        {
                            cbSaveRawData_Temp.Checked = false;
                        }
                    }

                }
                else
                {
                    // Keeps collectRawData true while the ECG or EDA saver is still checked, so
                    // stopping TEMP does not stop the other streams from being collected.
                    collectRawData = cbSaveRawData.Checked || cbSaveRawData_EDA.Checked;
                    SAVE_SAMPLECOUNT_TEMP = 0;
                    if (SaveRawDataBuffer_TEMP != null)
                    {
                        SaveRawDataBuffer_TEMP.Dispose();
                    }
                }
            }
            catch (Exception o)
            {
                Console.WriteLine(o.Message);
            }

        }

        #endregion TEMP_Events
        
        #region EDA_Events
        
        /// <summary>
        /// Mirrors the other two savers for the EDA stream, with its own writer, counter and
        /// prefix, and shares the collectRawData flag and the path field with them.
        /// </summary>
        private void cbSaveRawData_EDA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSaveRawData_EDA.Checked)
                {
                    var saveFileDialog = new SaveFileDialog
                    {
                        Filter = @"Text files (*.txt)|*.txt|All files (*.*)|*.*",
                        FilterIndex = 1,
                        RestoreDirectory = true,
                        OverwritePrompt = true,
                        DefaultExt = "txt",
                    };


                    using (saveFileDialog)
                    {
                        string m_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\DataLogs";
                        if (!Directory.Exists(m_path))
                        {
                            Directory.CreateDirectory(m_path);
                        }
                        saveFileDialog.InitialDirectory = m_path;
                        saveFileDialog.FileName = "EDA" + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";

                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (m_cfgsupport.SaveRegData(saveFileDialog.FileName))
                            {
                                currentRawfilePath = saveFileDialog.FileName;
                                collectRawData = true;
                                // The file is opened for append so that output from SaveRegData
                                // stays at the top of the EDA file.
                                SaveRawDataBuffer_EDA = new StreamWriter(currentRawfilePath, true);
                                savedata_initial_EDA = true;
                            }
                            else
                            {
                                collectRawData = false;
                                if (cbSaveRawData_EDA.Checked)
                                {
                                    cbSaveRawData_EDA.Checked = false;
                                }
                            }

                        }
                        else
                        {
                            cbSaveRawData_EDA.Checked = false;
                        }
                    }
                }
                else
                {
                    // The flag stays set as long as the ECG or TEMP saver is checked.
                    collectRawData = cbSaveRawData.Checked || cbSaveRawData_Temp.Checked;
                    SAVE_SAMPLECOUNT_EDA = 0;
                    if (SaveRawDataBuffer_EDA != null)
                    {
                        SaveRawDataBuffer_EDA.Dispose();
                    }
                }
            }
            catch (Exception o)
            {
                Console.WriteLine(o.Message);
            }

        }




        #endregion EDA_Events

        #region Common_Events
        private void cb_adc_sel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // The sender's selection is not read. ADC comes only from the hardware ID and
                // byte-order marker pair: for example, hardware_ID 32769 with ByteOrderMarker_ID
                // 257 gives ADC 1, hardware_ID 32770 gives 2, and any other pair falls back to 0.
                if (uarttransferclass.hardware_ID == 32769 && uarttransferclass.ByteOrderMarker_ID == 1)
                {
                    ADC = 0;
                }
                else if (uarttransferclass.hardware_ID == 32769 && uarttransferclass.ByteOrderMarker_ID == 257)
                {
                    ADC = 1;
                }
                else if (uarttransferclass.hardware_ID == 32770)
                {
                    ADC = 2;
                }
                else
                {
                    ADC = 0;
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_adc_sel_SelectedIndexChanged ****" + ex.Message);
            }
        }

        private void cb_fs_selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               
                // The 60/120/240/480 table is used only when EDA is checked and the EDA filter
                // index is 1. For example, EDA checked, filter 1 and index 2 give FS = 240, while
                // EDA unchecked and index 2 give FS = 200 whatever the filter is.
                if (cb_eda.Checked)
                {
                    // If EDA is checked and the filter index is neither 0 nor 1, FS is not changed
                    // here.
                    if (cmb_eda_filter.SelectedIndex == 0)
                    {
                        if (cb_fs_selection.SelectedIndex == 0)
                        {
                            FS = 50;
                        }
                        if (cb_fs_selection.SelectedIndex == 1)
                        {
                            FS = 100;
                        }
                        if (cb_fs_selection.SelectedIndex == 2)
                        {
                            FS = 200;
                        }
                        if (cb_fs_selection.SelectedIndex == 3)
                        {
                            FS = 400;
                        }
                    }
                    else if (cmb_eda_filter.SelectedIndex == 1)
                    {
                        if (cb_fs_selection.SelectedIndex == 0)
                        {
                            FS = 60;
                        }
                        if (cb_fs_selection.SelectedIndex == 1)
                        {
                            FS = 120;
                        }
                        if (cb_fs_selection.SelectedIndex == 2)
                        {
                            FS = 240;
                        }
                        if (cb_fs_selection.SelectedIndex == 3)
                        {
                            FS = 480;
                        }
                    }
                  
                }
                else
                {
                    // An index outside 0 to 3 matches no branch and leaves FS unchanged. That
                    // includes -1, which the combo reports right after Items.Clear.
                    if (cb_fs_selection.SelectedIndex == 0)
                    {
                        FS = 50;
                    }
                    if (cb_fs_selection.SelectedIndex == 1)
                    {
                        FS = 100;
                    }
                    if (cb_fs_selection.SelectedIndex == 2)
                    {
                        FS = 200;
                    }
                    if (cb_fs_selection.SelectedIndex == 3)
                    {
                        FS = 400;
                    }
                }
                    
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        private void cb_eda_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_eda.Checked)
                {
                    // With is_sensorboard3 set, ECG and EDA cannot both be checked. Reverting
                    // cb_eda raises this handler again with Checked false, so the unchecked branch
                    // runs before return and disables the EDA controls.
                    if (uarttransferclass.is_sensorboard3)
                    {
                        if (cb_ecg.Checked)
                        {
                            
                            MetroMessageBox.Show(this, "ECG/EDA should be unchecked", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cb_eda.Checked = false;
                            return;
                        }
                    }

                    // The EDA group, the ECG type and the rate list are changed only when no log
                    // file is open or its subscriber list lacks the EDA application, and the log
                    // apply button has not been clicked. Otherwise the configuration stays as the
                    // log set it.
                    if ((!uarttransferclass.is_LogfileOpen || !uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")) && !uarttransferclass.IsLogApplyBtnClicked)
                    {
                        gb_eda.Enabled = true;
                        if (!uarttransferclass.is_sensorboard3)
                        {
                            // On boards other than sensorboard3, turning EDA on forces the ECG
                            // type to index 1 and enables the filter combo. The ECG type combo is
                            // locked after this either way.
                            cb_ecgtype.SelectedIndex = 1;
                            cmb_eda_filter.Enabled = true;
                        }
                        cb_ecgtype.Enabled = false;
                        set_ECGfslist();
                    }
                    // The EDA options below are enabled whatever the log state is. Checking the
                    // admittance radio raises rb_EDA_Admit_CheckedChanged, which sets the axis
                    // title and redraws the graph.
                    rb_EDA_Imp.Enabled = true;
                    rb_EDA_Admit.Enabled = true;
                    rb_EDA_Admit.Checked = true;
                    cb_EDAscaling.Enabled = true;
                  
                }
                else
                {
                    // The unchecked path tests only the log file and subscriber condition. The
                    // apply-button flag is not checked here.
                    if ((!uarttransferclass.is_LogfileOpen || !uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")))
                    {
                        gb_eda.Enabled = false;
                        // When ECG stays on, the ECG type becomes editable again and the filter is
                        // reset to 0. That reset can raise cmb_eda_filter_SelectedIndexChanged,
                        // and set_ECGfslist then rebuilds the 50 to 400 Hz list with 100Hz
                        // selected.
                        if (cb_ecg.Checked)
                        {
                            cb_ecgtype.Enabled = true;

                            cmb_eda_filter.SelectedIndex = 0;
                            set_ECGfslist();
                        }
                        // The filter is still at index 1 only when ECG is off. It is then reset to
                        // 0 and ECG_ReadReg is called only if sensorList lacks the EDA
                        // application.
                        if (cmb_eda_filter.SelectedIndex == 1)
                        {
                            if (!uarttransferclass.sensorList.Contains("SENSOREDA_APPLICATION"))
                            {

                                cmb_eda_filter.SelectedIndex = 0;

                                ECG_ReadReg();
                            }
                        }
                        cmb_eda_filter.Enabled = false;

                    }
                    // Both EDA radios are cleared and disabled even when the log branch above was
                    // skipped, so the EDA options stay off after EDA is unchecked.
                    rb_EDA_Imp.Enabled = false;
                    rb_EDA_Admit.Enabled = false;
                    rb_EDA_Imp.Checked = false;
                    rb_EDA_Admit.Checked = false;
                    cb_EDAscaling.Enabled = false;
                }
                gb_save_data.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_eda_CheckedChanged ****" + ex.Message);
            }
        }
        private void set_ECGfslist()
        {
            try
            {
                // The list comes from the filter index: 0 gives the 50/100/200/400 Hz list and 1
                // gives the 60/120/240/480 Hz list. Any other index leaves the items as they are.
                if (cmb_eda_filter.SelectedIndex == 0)
                {
                    cb_fs_selection.Items.Clear();
                    cb_fs_selection.Items.Add("50Hz");
                    cb_fs_selection.Items.Add("100Hz");
                    cb_fs_selection.Items.Add("200Hz");
                    cb_fs_selection.Items.Add("400Hz");
                }
                else if (cmb_eda_filter.SelectedIndex == 1)
                {
                    cb_fs_selection.Items.Clear();
                    cb_fs_selection.Items.Add("60Hz");
                    cb_fs_selection.Items.Add("120Hz");
                    cb_fs_selection.Items.Add("240Hz");
                    cb_fs_selection.Items.Add("480Hz");
                }
                
                // Selecting index 1 after Items.Clear changes the index from -1 and raises
                // cb_fs_selection_SelectedIndexChanged, which sets FS; for example, filter 1 gives
                // 120. If the list has fewer than two items, this throws, and the catch below logs
                // the exception.
                cb_fs_selection.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in set_ECGfslist = " + ex);
            }
        }
        private void cb_ecg_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_ecg.Checked)
                {
                    // Same rule as in cb_eda_CheckedChanged: on sensorboard3, ECG is rejected
                    // while EDA is checked. Reverting the box re-enters this handler and runs the
                    // unchecked branch.
                    if (uarttransferclass.is_sensorboard3)
                    {
                        if (cb_eda.Checked)
                        {
                            MetroMessageBox.Show(this, "ECG/EDA should be unchecked", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cb_ecg.Checked = false;
                            return;
                        }
                    }
                    // Configuration is applied only when no log is open or the log lacks the ECG
                    // application, and the apply button has not been clicked.
                    if ((!uarttransferclass.is_LogfileOpen || !uarttransferclass.fsSubscriberList.Contains("SENSORECG_APPLICATION")) && !uarttransferclass.IsLogApplyBtnClicked)
                    {
                        gb_Ecg.Enabled = true;
                        cmb_electrode_type.Enabled = true;
                        cb_fs_selection.Enabled = true;
                        // ECG alone resets the type and electrode combos to index 0 and always
                        // uses the 50 to 400 Hz list with 100Hz selected, which sets FS to 100
                        // through the rate handler.
                        if (!cb_eda.Checked)
                        {
                            cb_ecgtype.Enabled = true;

                            cb_ecgtype.SelectedIndex = 0;
                            cmb_electrode_type.SelectedIndex = 0;

                            cb_fs_selection.Items.Clear();
                            cb_fs_selection.Items.Add("50Hz");
                            cb_fs_selection.Items.Add("100Hz");
                            cb_fs_selection.Items.Add("200Hz");
                            cb_fs_selection.Items.Add("400Hz");
                            cb_fs_selection.SelectedIndex = 1;
                        }
                        else
                        {
                          
                            // With EDA also checked, the ECG type is fixed at index 1 and the rate
                            // list follows the EDA filter through set_ECGfslist.
                            cb_ecgtype.Enabled = false;
                            cb_ecgtype.SelectedIndex = 1;
                            set_ECGfslist();
                        }
                    }
                }
                else
                {

                    // Unchecking ECG disables its controls without checking the log state, unlike
                    // the checked branch.
                    gb_Ecg.Enabled = false;
                    cmb_electrode_type.Enabled = false;
                    cb_fs_selection.Enabled = false;
                    cb_ecgtype.Enabled = false;
                }
                gb_save_data.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_ecg_CheckedChanged ****" + ex.Message);
            }
        }
        private void cb_Ad7689Logging_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset after the try/catch, so it is restored even when a
                // subscribe call throws.
                Cursor.Current = Cursors.WaitCursor;
                if (cb_Ad7689Logging.Checked)
                {
                    // ApplicationType is changed right before each FS_Subscribe call, so the order
                    // of these pairs matters. On ADPD107 devices the value left in place is
                    // ADPD_2x7_APP; otherwise it is ADPD_185_APP.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_185_APP;
                    uarttransferclass.FS_Subscribe();
                    if (uarttransferclass.is_ADPD107_device)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_107_APP;
                        uarttransferclass.FS_Subscribe();
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_2x7_APP;
                        uarttransferclass.FS_Subscribe();
                    }

                    uarttransferclass.LogLocal.IsAD7689 = true;
                }
                else
                {

                    // If LogStopLocal.IsAD7689 is set, the unsubscribe calls are skipped and
                    // LogLocal.IsAD7689 is left as it is. The flag is then cleared below, so the
                    // skip applies to a single uncheck.
                    if (!uarttransferclass.LogStopLocal.IsAD7689)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_185_APP;
                        uarttransferclass.FS_UnSubscribe();
                        if (uarttransferclass.is_ADPD107_device)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_107_APP;
                            uarttransferclass.FS_UnSubscribe();
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD_2x7_APP;
                            uarttransferclass.FS_UnSubscribe();
                        }
                        uarttransferclass.LogLocal.IsAD7689 = false;
                    }
                    uarttransferclass.LogStopLocal.IsAD7689 = false;
                }
                
                Update(true);
            }
            catch (Exception s)
            {
                Console.WriteLine("Exception " + s);
            }
            Cursor.Current = Cursors.Default;
        }

        private void cb_temp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The two sub-checkboxes follow the parent: checking it enables and checks both,
                // and unchecking it disables and clears both.
                if (cb_temp.Checked)
                {
                    cb_pcb_temp.Enabled = true;
                    cb_body_temp.Enabled = true;
                    cb_pcb_temp.Checked = true;
                    cb_body_temp.Checked = true;
                }
                else
                {
                    cb_pcb_temp.Enabled = false;
                    cb_body_temp.Enabled = false;
                    cb_pcb_temp.Checked = false;
                    cb_body_temp.Checked = false;
                }
                gb_save_data.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cb_temp_CheckedChanged ****" + ex.Message);
            }
        }

        private void cmb_eda_filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // EDA_Filter_Byte tracks the filter index, 0 or 1, even during playback. The rate
                // list and FS are rebuilt only while is_play_started is false, so the sample rate
                // cannot change while data is playing.
                if (cmb_eda_filter.SelectedIndex == 0)
                {
                    EDA_Filter_Byte = 0;
                    if (!is_play_started)
                    {
                        cb_fs_selection.Items.Clear();
                        cb_fs_selection.Items.Add("50Hz");
                        cb_fs_selection.Items.Add("100Hz");
                        cb_fs_selection.Items.Add("200Hz");
                        cb_fs_selection.Items.Add("400Hz");
                        // FS is set directly and then again through the rate handler that
                        // SelectedIndex = 1 raises. With EDA checked, both give 100 for filter 0.
                        FS = 100;
                        cb_fs_selection.SelectedIndex = 1;
                    }
                }
                if (cmb_eda_filter.SelectedIndex == 1)
                {
                    EDA_Filter_Byte = 1;
                    if (!is_play_started)
                    {
                        cb_fs_selection.Items.Clear();
                        cb_fs_selection.Items.Add("60Hz");
                        cb_fs_selection.Items.Add("120Hz");
                        cb_fs_selection.Items.Add("240Hz");
                        cb_fs_selection.Items.Add("480Hz");
                        // With EDA checked, the handler raised by SelectedIndex = 1 maps filter 1
                        // and index 1 to 120, which matches this direct assignment.
                        FS = 120;
                        cb_fs_selection.SelectedIndex = 1;
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in cmb_eda_filter_SelectedIndexChanged ****" + ex.Message);
            }
        }
        #endregion Common_Events

        #region ContextMenuClipboard

        private void zedGraph_ECG_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                // The flag is set only while playback is running and not paused. datatoexport_ECG
                // is then rebuilt as a tab-separated header row.
                if (m_driverclass.is_ecg_eda_playclicked && !m_Pause) exporttoclipboard_ECG = true;
                {
                    datatoexport_ECG = "";
                    // Each ECG type adds one time/value column pair, and type 2 adds both the
                    // Sport and Monitor pairs. Any other index produces a header that has only the
                    // line break.
                    if ((cb_ecgtype.SelectedIndex == 0))
                    {
                        datatoexport_ECG += "Time(Sport)\t Sport\t";
                    }
                    else if ((cb_ecgtype.SelectedIndex == 1))
                    {
                        datatoexport_ECG += "Time(Monitor)\t Monitor\t";
                    }
                    else if ((cb_ecgtype.SelectedIndex == 2))
                    {
                        datatoexport_ECG += "Time(Sport)\t Sport\t";
                        datatoexport_ECG += "Time(Monitor)\t Monitor\t";
                    }

                    datatoexport_ECG += Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ECG_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        private void zedGraph_EDA_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                // The EDA header always has two column pairs, module then phase, whatever display
                // option is selected.
                if (m_driverclass.is_ecg_eda_playclicked && !m_Pause) exporttoclipboard_EDA_Module = true;
                {
                    datatoexport_EDA_Module = "";
                    datatoexport_EDA_Module += "Time(EDA Module)\t EDA Module\t";                           
                    datatoexport_EDA_Module += "Time(EDA Phase)\t EDA Phase\t";                                              
                    datatoexport_EDA_Module += Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_EDA_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }

        private void zedGraph_TEMP_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ecg_eda_playclicked && !m_Pause) exporttoclipboard_TEMP = true;
                {
                    datatoexport_TEMP = "";

                    // The TEMP header lists body temperature before PCB temperature, and includes
                    // each only if its checkbox is checked. With both unchecked, the header is
                    // just a line break.
                    if ((cb_body_temp.Checked))
                    {
                        datatoexport_TEMP += "Time(Body Temp)\t Body Temp\t";
                    }

                    if ((cb_pcb_temp.Checked))
                    {
                        datatoexport_TEMP += "Time(PCB Temp)\t PCB Temp\t";
                    }
                   
                    datatoexport_TEMP += Environment.NewLine;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_TEMP_ContextMenuExportToClipboard ****" + ex.Message);
            }

        }

        private void zedGraph_ECG_HR_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                if (m_driverclass.is_ecg_eda_playclicked && !m_Pause) exporttoclipboard_ECG_HR = true;
                {
                    datatoexport_ECG_HR = "";
                    // Uses the same ECG type mapping as the ECG header but with HR column names,
                    // so type 2 again produces two column pairs.
                    if (cb_ecgtype.SelectedIndex == 0)
                    {
                        datatoexport_ECG_HR += "Time(HR Sport)\t HR Sport\t";
                    }
                    else if (cb_ecgtype.SelectedIndex == 1)
                    {
                        datatoexport_ECG_HR += "Time(HR Monitor)\t HR Monitor\t";
                    }
                    else if ((cb_ecgtype.SelectedIndex == 2))
                    {
                        datatoexport_ECG_HR += "Time(HR Sport)\t HR Sport\t";
                        datatoexport_ECG_HR += "Time(HR Monitor)\t HR Monitor\t";
                    }

                    datatoexport_ECG_HR += Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_ECG_HR_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }
      
        #endregion ContextMenuClipboard
        
        #region Graph_plotting
     
        private void rb_EDA_Admit_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rb_EDA_Admit.Checked)
                {
                    // When admittance is selected, the Y axis title depends on the board: "Ohms"
                    // on sensorboard3 and "Siemmens" on other boards. When admittance is not
                    // selected, the title is "Ohms".
                    if (uarttransferclass.is_sensorboard3)
                    {

                        DataXYPane_EDA_Module.YAxis.Title.Text = "Ohms";
                    }
                    else

                    {
                        DataXYPane_EDA_Module.YAxis.Title.Text = "Siemmens";
                    }
                }
                else
                {
                    DataXYPane_EDA_Module.YAxis.Title.Text = "Ohms";
                    
                }
                // The graph is redrawn so that the new axis title appears right away.
                GraphRedraw();
                gb_save_data.Select();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
       
        private void zedGraph_EDA_Phase_ContextMenuExportToClipboard()
        {
            try
            {
                Console.WriteLine("Export to clipboard");
                // Writes the same flag and the same module-plus-phase header as the EDA module
                // export, so both EDA graphs share one export buffer.
                if (m_driverclass.is_ecg_eda_playclicked && !m_Pause) exporttoclipboard_EDA_Module = true;
                {
                    datatoexport_EDA_Module = "";
                    datatoexport_EDA_Module += "Time(EDA Module)\t EDA Module\t";
                    datatoexport_EDA_Module += "Time(EDA Phase)\t EDA Phase\t";
                    datatoexport_EDA_Module += Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in zedGraph_EDA_Phase_ContextMenuExportToClipboard ****" + ex.Message);
            }
        }
      
        #endregion Graph_plotting

        public void Dispose()
        {
            // Only errorprovider is released here. GC.SuppressFinalize then tells the runtime not
            // to run this object's finalizer.
            errorprovider.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
