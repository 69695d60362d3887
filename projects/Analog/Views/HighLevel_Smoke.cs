/*
 * Backs a register-configuration form: CreateView binds the register grid to m_rc's binding list,
 * wires its context menu and tooltips, and loads the register XML once after the ASIC revision
 * check. It then copies the current control values into fields that act as the last-applied
 * baseline. UpdateDeviceRegisters compares each baseline field with its control and calls a write
 * helper only for settings that differ, then recomputes power. The refresh handlers re-read
 * registers from the device and set every highlighted control and grid row back to black. m_rc is
 * the shared path for every register read, write and grid update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using MetroFramework.Forms;
using Analog.ADSAlgoLib;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.GUIClasses;
using Analog.DataParseClasses;
using Analog.Generic;
using Analog.Views;
using Analog.HR;
using ChipID;
using Analog.HighLevel;
using Smoke_Enum;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace Analog.Views
{

    public partial class HighLevel_Smoke : MetroForm
    {
        #region ToolTip for Debug Mode
        /// <summary>
        /// Supplies grid tooltips for data rows only; the header row (RowIndex -1) gets none. Both
        /// branches take the first space-separated token of the row's Name cell as the register
        /// name. Column 0 then shows that register's description and every later column shows its
        /// parsed value, so a Name of "ABC xyz" looks up "ABC".
        /// </summary>
        private void dgRegisters_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
        if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                DataGridViewRow myTargetDataGridViewRow = dgRegisters.Rows[e.RowIndex];
                Char[] delimChar = { ' ' };
                // Split on a single space with index 0 returns the whole string when it holds no
                // space, so a bare register name is used unchanged.
                String regNameString = myTargetDataGridViewRow.Cells["Name"].Value.ToString().Split(delimChar)[0];
                e.ToolTipText = String.Format("{0}", m_rc.GetParsedRegister(regNameString));

            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                DataGridViewRow myTargetDataGridViewRow = dgRegisters.Rows[e.RowIndex];
                Char[] delimChar = { ' ' };
                String regNameString = myTargetDataGridViewRow.Cells["Name"].Value.ToString().Split(delimChar)[0];
                e.ToolTipText = String.Format("{0}", m_rc.GetRegisterDescription(regNameString)); ;


            }
        }
        #endregion
        #region CreateView
        /// <summary>
        /// Initial View creation from the underlying XML
        /// </summary>
        public void CreateView()
        {

            // Takes the shared ViewsMEFHandler instance.
            this.m_views = ViewsMEFHandler.Instance;
            this.m_rc.cln();

            // Each call builds a fresh context menu holding refresh-selected, refresh-all (F5) and
            // Show Hex.
            ContextMenuStrip grMenu = new ContextMenuStrip();

            mnuRefreshAll.ShortcutKeys = Keys.F5;
            mnuRefreshAll.ShowShortcutKeys = true;
            // Show Hex is created anew here, so its Checked flag starts unchecked each time the
            // view is built, and menuShowHex_Click reads that flag.
            mnuShowHex = new ToolStripMenuItem("Show Hex");
            mnuShowHex.Click += new System.EventHandler(this.menuShowHex_Click);


            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            this.mnuRefreshAll.Click += new System.EventHandler(this.mnuRefreshAll_Click);
            grMenu.Items.AddRange(new ToolStripItem[] {
                this.menuRefresh,
                this.mnuRefreshAll,
                this.mnuShowHex});
            dgRegisters.ContextMenuStrip = grMenu;

            /* Hover Tooltip for debug mode */
            dgRegisters.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(dgRegisters_CellToolTipTextNeeded);


            // Rows keep the binding-list order because the handlers below pass row.Index straight
            // to m_rc as a position.
            foreach (DataGridViewColumn column in dgRegisters.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

            dgRegisters.DataSource = this.m_rc.m_regBindingList;

            SMOKEviewclass = SMOKE.Instance;
            // The XML load and the full register view update run only while
            // uarttransferclass.is_xmlinitialized is false. If loading fails, the bridge is
            // disconnected and a message is shown, yet UpdateRegisterView("All", true) still runs
            // afterwards.
            if (uarttransferclass.is_xmlinitialized == false)
            {
              if(initXMLRegData() == false)
                {
                    m_rc.DisconnectBridge();
                    MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                }
              m_rc.UpdateRegisterView("All",true);   // To update Register display View
            }

            this.dgRegisters.Enabled = true;

            // Indexing columns 0 and 1 throws when the bound list yields fewer than two columns;
            // the exception is printed and setup continues with the remaining steps.
            try
            {
                dgRegisters.Columns[0].ReadOnly = true;   // name
                dgRegisters.Columns[1].ReadOnly = false;   // value
                dgRegisters.Columns[0].Width = 85;
                dgRegisters.Columns[1].Width = 65;
            }
            catch (Exception e)
            {
                ExceptionPrint.PrintException(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
            }

            // These fields are the baseline that UpdateDeviceRegisters compares with the controls,
            // so they must be taken after the controls hold the device's values. The
            // decimal-to-int casts drop any fraction.
            Samp_Frequency = (int)num_sampfrequency.Value;
            Pulse_PeriodA = (int)num_pulseA.Value;
            Pulse_PeriodB = (int)num_pulseB.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;
            AFE_WidthB = (int) num_AFEwidthB.Value;
            AFE_OffsetA = (int)num_AFEoffsetA.Value;
            AFE_OffsetB = (int)num_AFEoffsetB.Value;
            // The A fine offset is cached in units of 31.25, so a control value of 62.5 is stored
            // as 2, and slot B's likewise from its own control.
            AFE_FineOffsetA = (int)(num_AFEfineOffsetA.Value / 31.25m);
            AFE_FineOffsetB = (int)(num_AFEfineOffsetB.Value / 31.25m);
            Pulse_WidthA = (int)numpulsewidth_A.Value;
            Pulse_WidthB = (int)num_PulsewidthB.Value;
            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;
            FloatwidthA = (int)num_floatwidthA.Value;
            FloatwidthB = (int)num_floatwidthB.Value;
            Float1timeA = (int)num_float1timeA.Value;
            Float1timeB = (int)num_float1timeB.Value;
            Float2timeA = (int)num_float2timeA.Value;
            Float2timeB = (int)num_float2timeB.Value;
            // Baselines are taken before RefreshViewControl and Calculate_power run.
            RefreshViewControl();
            Calculate_power();
            // Black foreground is the neutral state; Highlevel_color_change and btn_Refresh_Click
            // restore the same colours on the grid rows and on this same set of controls.
            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                this.dgRegisters.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
            }
            num_sampfrequency.ForeColor = Color.Black;
            cmb_decrate.ForeColor = Color.Black;
            cmb_LedSelect_A.ForeColor = Color.Black;
            cmb_ledstatus_A.ForeColor = Color.Black;
            num_pulseA.ForeColor = Color.Black;
            cmb_TIAgain_A.ForeColor = Color.Black;
            numAFEwidth_A.ForeColor = Color.Black;
            numpulsewidth_A.ForeColor = Color.Black;
            num_pulseOffsetA.ForeColor = Color.Black;
            num_AFEoffsetA.ForeColor = Color.Black;
            num_AFEfineOffsetA.ForeColor = Color.Black;
            num_floatwidthA.ForeColor = Color.Black;
            num_float1timeA.ForeColor = Color.Black;
            num_float2timeA.ForeColor = Color.Black;

            cmb_LedSelect_B.ForeColor = Color.Black;
            cmb_ledstatus_B.ForeColor = Color.Black;
            num_pulseB.ForeColor = Color.Black;
            cmb_TIAgain_B.ForeColor = Color.Black;
            num_AFEwidthB.ForeColor = Color.Black;
            num_PulsewidthB.ForeColor = Color.Black;
            num_pulseOffsetB.ForeColor = Color.Black;
            num_AFEoffsetB.ForeColor = Color.Black;
            num_AFEfineOffsetB.ForeColor = Color.Black;
            num_floatwidthB.ForeColor = Color.Black;
            num_float1timeB.ForeColor = Color.Black;
            num_float2timeB.ForeColor = Color.Black; 

            cmb_ledcoarse1.ForeColor = Color.Black;
            cmb_ledscalefactor1.ForeColor = Color.Black;
            cmb_ledcoarse2.ForeColor = Color.Black;
            cmb_ledscalefactor2.ForeColor = Color.Black;
            cmb_ledcoarse3.ForeColor = Color.Black;
            cmb_ledscalefactor3.ForeColor = Color.Black;
            // Apply starts disabled after the view is built.
            btn_apply.Enabled = false;
            tb_final_led1.ForeColor = Color.Black;
            tb_final_led2.ForeColor = Color.Black;
            tb_final_led3.ForeColor = Color.Black;

            /*clear the register control list */
            regControlList.Clear();
            btn_apply.Enabled = false;

           
            /* Set default Text for the Diagnostic windows */
            rtb_dumpinfo.Text = "Will show the dumped register list and its values";

            // Puts focus on groupBox1 so no editable control is focused when the view opens.
            groupBox1.Select();
            // AppSettings.Get returns null for a missing key, which falls to the else branch.
            // OPTICAL shows the ODR, dropped-sample and slot controls and moves the rate controls
            // up. The else branch hides these plus label45, label46, SamplesA, SamplesB and the
            // float-width controls, so in the OPTICAL case those keep whatever visibility they
            // already had.
            if (ConfigurationManager.AppSettings.Get("VSM_TYPE") == "OPTICAL")
            {
                label14.Visible = true;
                label41.Visible = true;
                label42.Visible = true;
                label43.Visible = true;
                label44.Visible = true;
                lblCalcODR.Visible = true;
                lblMeasODR.Visible = true;
                lblDroppedSamp.Visible = true;
                tb_slotA.Visible = true;
                tb_slotB.Visible = true;
                label40.Location = new System.Drawing.Point(4, 23);
                label39.Location = new System.Drawing.Point(31, 47);
                num_sampfrequency.Location = new System.Drawing.Point(164, 19);
                cmb_decrate.Location = new System.Drawing.Point(164, 44);

            }
            else
            {
                label14.Visible = false;
                label41.Visible = false;
                label42.Visible = false;
                label43.Visible = false;
                label44.Visible = false;
                label45.Visible = false;
                label46.Visible = false;
                lblCalcODR.Visible = false;
                lblMeasODR.Visible = false;
                lblDroppedSamp.Visible = false;
                SamplesA.Visible = false;
                SamplesB.Visible = false;
                tb_slotA.Visible = false;
                tb_slotB.Visible = false;
                lbl_floatwidthA.Visible = false;
                lbl_floatwidthB.Visible = false;
                num_floatwidthA.Visible = false;
                num_floatwidthB.Visible = false;
                label40.Location = new System.Drawing.Point(17, 38);
                label39.Location = new System.Drawing.Point(44, 81);
                num_sampfrequency.Location = new System.Drawing.Point(177, 34);
                cmb_decrate.Location = new System.Drawing.Point(177, 78);
            }

            // Finally Set the default mouse cursor
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Highlevel_color_change
        /// <summary>
        /// Performs the same colour reset as CreateView and also clears the register address and
        /// value boxes and disables Apply. Unlike btn_Refresh_Click, it leaves regControlList and
        /// regNamesList untouched and reads nothing from the device.
        /// </summary>
        public void Highlevel_color_change()
        {
            num_sampfrequency.ForeColor = Color.Black;
            cmb_decrate.ForeColor = Color.Black;
            cmb_LedSelect_A.ForeColor = Color.Black;
            cmb_ledstatus_A.ForeColor = Color.Black;
            num_pulseA.ForeColor = Color.Black;
            cmb_TIAgain_A.ForeColor = Color.Black;
            numAFEwidth_A.ForeColor = Color.Black;
            numpulsewidth_A.ForeColor = Color.Black;
            num_pulseOffsetA.ForeColor = Color.Black;
            num_AFEoffsetA.ForeColor = Color.Black;
            num_AFEfineOffsetA.ForeColor = Color.Black;
            num_floatwidthA.ForeColor = Color.Black;
            num_float1timeA.ForeColor = Color.Black;
            num_float2timeA.ForeColor = Color.Black;

            cmb_LedSelect_B.ForeColor = Color.Black;
            cmb_ledstatus_B.ForeColor = Color.Black;
            num_pulseB.ForeColor = Color.Black;
            cmb_TIAgain_B.ForeColor = Color.Black;
            num_AFEwidthB.ForeColor = Color.Black;
            num_PulsewidthB.ForeColor = Color.Black;
            num_pulseOffsetB.ForeColor = Color.Black;
            num_AFEoffsetB.ForeColor = Color.Black;
            num_AFEfineOffsetB.ForeColor = Color.Black;
            num_floatwidthB.ForeColor = Color.Black;
            num_float1timeB.ForeColor = Color.Black;
            num_float2timeB.ForeColor = Color.Black;

            cmb_ledcoarse1.ForeColor = Color.Black;
            cmb_ledscalefactor1.ForeColor = Color.Black;
            cmb_ledcoarse2.ForeColor = Color.Black;
            cmb_ledscalefactor2.ForeColor = Color.Black;
            cmb_ledcoarse3.ForeColor = Color.Black;
            cmb_ledscalefactor3.ForeColor = Color.Black;
            tb_final_led1.ForeColor = Color.Black;
            tb_final_led2.ForeColor = Color.Black;
            tb_final_led3.ForeColor = Color.Black;

            tb_RegAddress.Clear();
            tb_RegValue.Clear();

            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                this.dgRegisters.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
            }

            btn_apply.Enabled = false;

        }
        #endregion

        #region Mouse event Handler for Data Grid View
        /// <summary>
        /// Handler for defining show hex 
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void menuShowHex_Click(object sender, EventArgs e)
        {
            // Every selected row gets the same conversion because Checked is read inside the loop
            // and flipped only once, after it. If unchecked with three rows selected, all three go
            // to hex, then Checked becomes true so the next click turns them back to decimal.
            foreach (DataGridViewRow row in dgRegisters.SelectedRows)
            {
                if (mnuShowHex.Checked == true)             // Convert to Dec
                {
                    m_rc.setRegFormatDec(row.Index);
                }
                else                                        // Convert to Hex format
                {
                    m_rc.setRegFormatHex(row.Index);
                }
                // Re-reads the row into the binding list so the grid shows it in the new format.
                m_rc.DoBindingListRegisterRefresh(row.Index);
            }
            mnuShowHex.Checked = !mnuShowHex.Checked;
        }

        /// <summary>
        /// Mouse event Handler for DataGrid View 
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void menuRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Only the selected rows are refreshed, each by its index in the binding list.
            foreach (DataGridViewRow row in dgRegisters.SelectedRows)
            {
                m_rc.DoBindingListRegisterRefresh(row.Index);
            }

            Cursor.Current = Cursors.Default; // Finally Set the default mouse cursor
        }
        #endregion

        #region Handler for Slot Mode Change
        /// <summary>
        /// Refreshes only position 3 of the binding list, then recomputes power. The index is fixed
        /// regardless of the sender.
        /// </summary>
        public void  SlotMode_Refresh(Object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            m_rc.DoBindingListRegisterRefresh(3);
            Calculate_power();
            Cursor.Current = Cursors.Default; // Finally Set the default mouse cursor
        }
        #endregion
        #region Refresh all register event
        private void mnuRefreshAll_Click(object sender, EventArgs e)
        {
            // Sets ApplicationType to USER_CONFIG before reading, as btn_Refresh_Click also does.
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.USER_CONFIG;
            Cursor.Current = Cursors.WaitCursor;

            // Reloads the whole binding list, then RefreshViewControl updates the high-level
            // controls from the refreshed registers.
            m_rc.DoBindingListRefresh();
            RefreshViewControl();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns true only when the ASIC revision check gives ADPD_M40 and m_rc.Initialize
        /// succeeds. Any other revision shows a connection message and returns before any XML is
        /// loaded.
        /// </summary>
        private bool initXMLRegData()
        {
            /* verify that the chipid read or not in vsm initial condition itself */
            m_driverclass.m_checkRevision = 0x08;

            // m_checkRevision is set on the driver just before this check.
            switch (m_driverclass.checkASICRevision())
            {
                case DriverClass.ASICREVISION.ADPD_M40:
                    // Do nothing. sucess
                    break;
                default:
                    MetroFramework.MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                    return false;
            }

            #region XML Register File Load
           // The indexer returns null for a missing key. IsNullOrEmpty covers both null and empty,
           // and the empty-name branch's error text refers to an encrypted XML file. Either
           // failing Initialize prints an error and returns false.
           string filename = ConfigurationManager.AppSettings["VSM_WaveTool-XML-ADPD"];
            if ( String.IsNullOrEmpty( filename ) )
            {
              filename = "";
              if ( m_rc.Initialize( filename ) == false )
              {
                  ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Format("Unable to find the encrypted XML file, {0}, exiting program.", filename), true);
                   return (false);
              }       
            }
            else
            {
                if ( m_rc.Initialize( filename ) == false )
                {
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Format("Unable to find XML file, {0}, exiting program.", filename), true);
                    return (false);
                }
               
            }
            #endregion
            return (true);
        }
        #endregion

        #region Button Press Handlers

        #region button_refesh click
        /// <summary>
        /// Button press handler Refresh button
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            // Re-reads from the device every register queued in regControlList, then every one in
            // regNamesList. Each name in regNamesList also gets UpdateFieldView so its field
            // display follows the new value.
            Cursor.Current = Cursors.WaitCursor;
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.USER_CONFIG;
            btn_apply.UseVisualStyleBackColor = true;
            for (int i = 0; i < regControlList.Count; i++)
            {
                m_rc.I2CGetRegisterValue(regControlList[i], true);
            }
            for (int i = 0; i < regNamesList.Count; i++)
            {
                m_rc.I2CGetRegisterValue(regNamesList[i], true);
                m_rc.UpdateFieldView(regNamesList[i]);
            }

            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                this.dgRegisters.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
            }
            Cursor.Current = Cursors.Default;
            // RefreshViewControl runs only when at least one of the two lists held a register;
            // with both empty nothing was read, so the controls are left as they are.
            if (regNamesList.Count != 0 | regControlList.Count != 0)
            {
                RefreshViewControl();
            }
            
            num_sampfrequency.ForeColor = Color.Black;
            cmb_decrate.ForeColor = Color.Black;
            cmb_LedSelect_A.ForeColor = Color.Black;
            cmb_ledstatus_A.ForeColor = Color.Black;
            num_pulseA.ForeColor = Color.Black;
            cmb_TIAgain_A.ForeColor = Color.Black;
            numAFEwidth_A.ForeColor = Color.Black;
            numpulsewidth_A.ForeColor = Color.Black;
            num_pulseOffsetA.ForeColor = Color.Black;
            num_AFEoffsetA.ForeColor = Color.Black;
            num_AFEfineOffsetA.ForeColor = Color.Black;
            num_floatwidthA.ForeColor = Color.Black;
            num_float1timeA.ForeColor = Color.Black;
            num_float2timeA.ForeColor = Color.Black;
            cmb_LedSelect_B.ForeColor = Color.Black;
            cmb_ledstatus_B.ForeColor = Color.Black;
            num_pulseB.ForeColor = Color.Black;
            cmb_TIAgain_B.ForeColor = Color.Black;
            num_AFEwidthB.ForeColor = Color.Black;
            num_PulsewidthB.ForeColor = Color.Black;
            num_pulseOffsetB.ForeColor = Color.Black;
            num_AFEoffsetB.ForeColor = Color.Black;
            num_AFEfineOffsetB.ForeColor = Color.Black;
            num_floatwidthB.ForeColor = Color.Black;
            num_float1timeB.ForeColor = Color.Black;
            num_float2timeB.ForeColor = Color.Black;
            cmb_ledcoarse1.ForeColor = Color.Black;
            cmb_ledscalefactor1.ForeColor = Color.Black;
            cmb_ledcoarse2.ForeColor = Color.Black;
            cmb_ledscalefactor2.ForeColor = Color.Black;
            cmb_ledcoarse3.ForeColor = Color.Black;
            cmb_ledscalefactor3.ForeColor = Color.Black;
            tb_final_led1.ForeColor = Color.Black;
            tb_final_led2.ForeColor = Color.Black;
            tb_final_led3.ForeColor = Color.Black;
            tb_final_led1.ForeColor = Color.Black;
            tb_final_led2.ForeColor = Color.Black;
            tb_final_led3.ForeColor = Color.Black;
            // The queues are emptied after the reads, so the next Refresh reads only registers
            // queued after this one. Apply is disabled and is_applyclick is reset.
            regControlList.Clear();
            regNamesList.Clear();
            tb_RegAddress.Clear();
            tb_RegValue.Clear();
            btn_apply.Enabled = false;
            is_applyclick = false;
            // Moves focus to tableLayoutPanel1.
            tableLayoutPanel1.Select();
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region Apply button
        /// <summary>
        /// Button press handler to apply the current settings in the ADPD chip 
        /// </summary>
        
        public void UpdateDeviceRegisters()
        {
            // Each block compares a baseline field with its control and writes only on a
            // difference. The int fields are widened to decimal when compared with NumericUpDown
            // values. Writes happen in code order: sampling frequency, decimation, LED select,
            // fine trims, coarse currents, LED status, pulse periods, pulse width and offset, AFE,
            // float timings, TIA gain, then sampling frequency again.
            Cursor.Current = Cursors.WaitCursor;
            /* setp 2*/
            if (Samp_Frequency != num_sampfrequency.Value)
            {
                Write_Sampling_Frequency();
                UpdateSamplingFrequency();
            }
            // A changed decimation rate also triggers UpdateSamplingFrequency.
            if (dec_rate != cmb_decrate.SelectedIndex)
            {
                Write_DecRate();
                UpdateSamplingFrequency();
            }

            /* setp 3 */
            if (Led_selectA != cmb_LedSelect_A.SelectedIndex)
            {
                LEDselectA();
            }
            if (Led_selectB != cmb_LedSelect_B.SelectedIndex)
            {
                LEDselectB();
            }
            /* setp 6 */
            if (Track_Led1 != trb_led1.Value)
            {
                // The baseline is updated before the field write.
                Track_Led1 = trb_led1.Value;
                // Each fine trim value goes into its own field of LED_TRIM: ILED1_FINE, ILED2_FINE
                // or ILED3_FINE.
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED1_FINE", Track_Led1, false);
            }
            if (Track_Led2 != trb_led2.Value)
            {
                Track_Led2 = trb_led2.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED2_FINE", Track_Led2, false);
            }
            if (Track_Led3 != trb_led3.Value)
            {
                Track_Led3 = trb_led3.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED3_FINE", Track_Led3, false);
            }
            /* Setp 4 */
            if (Ledcurrent1_index != cmb_ledcoarse1.SelectedIndex || LedPercent1_index != cmb_ledscalefactor1.SelectedIndex)
            {
                LEDCurrent1();
            }
            if (Ledcurrent2_index != cmb_ledcoarse2.SelectedIndex || LedPercent2_index != cmb_ledscalefactor2.SelectedIndex)
            {
                LEDCurrent2();
            }
            if (Ledcurrent3_index != cmb_ledcoarse3.SelectedIndex || LedPercent3_index != cmb_ledscalefactor3.SelectedIndex)
            {
                LEDCurrent3();
            }
            /* step 5 */
            if (Led_statusA != cmb_ledstatus_A.SelectedIndex)
            {
                LEDStatusA();
            }
            if (Led_statusB != cmb_ledstatus_B.SelectedIndex)
            {
                LEDStatusB();
            }
            /*setp 7 */
            if (Pulse_PeriodA != num_pulseA.Value)
            {
                Write_PulsePeriod_A();
            }
            if (Pulse_PeriodB != num_pulseB.Value)
            {
                Write_PulsePeriod_B();
            }
            /* step 8*/
            if (Pulse_WidthA != numpulsewidth_A.Value || Pulse_OffsetA != num_pulseOffsetA.Value)
            {
               write_pulsewidth_offset_A();
            }

            if (Pulse_WidthB != num_PulsewidthB.Value || Pulse_OffsetB != num_pulseOffsetB.Value)
            {
                write_pulsewidth_offset_B();

            }
            /* setp 9*/
            if (AFE_FineOffsetA != (int)num_AFEfineOffsetA.Value || AFE_OffsetA != num_AFEoffsetA.Value || AFE_WidthA != numAFEwidth_A.Value)
            {
               write_AFEcontrols_A();
            }
            if (AFE_FineOffsetB != num_AFEfineOffsetB.Value || AFE_OffsetB != num_AFEoffsetB.Value || AFE_WidthB != num_AFEwidthB.Value)
            {
                write_AFEcontrols_B();
            }
            /* setp 10*/
            if (Float2timeA != num_float2timeA.Value)
            {
                write_Float2timeA();
            }

            if (Float2timeB != num_float2timeB.Value)
            {
                write_Float2timeB();
            }
            /* setp 11*/
            if (FloatwidthA != num_floatwidthA.Value)
            {
                write_FloatWidthA();
            }
            /* setp 12*/
            if (FloatwidthB != num_floatwidthB.Value)
            {
                write_FloatWidthB();
            }

            /* setp 13*/
            if (TIA_selectedGain_A != cmb_TIAgain_A.SelectedIndex)
            {
                TIAgainA();
            }
            if (TIA_selectedGain_B != cmb_TIAgain_B.SelectedIndex)
            {
                TIAgainB();
            }
             // step 2
            if (Samp_Frequency != num_sampfrequency.Value)
            {
                Write_Sampling_Frequency();
                UpdateSamplingFrequency();
            } 
            // step 15
            try
            {
                Calculate_power(); 
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception " + e);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reads INT_AVG_MODE, then passes the same selected index to setBitValues twice, once with
        /// the bit pair 4, 6 and once with 8, 10. The result is written only when it is below
        /// MAX_VAL, but dec_rate is updated either way. value is a class field, so it is
        /// overwritten here.
        /// </summary>
        private void Write_DecRate() 
        {
            int selecteddecrate = Convert.ToInt32(cmb_decrate.SelectedIndex);
            value = (ushort)m_rc.I2CGetRegisterValue("INT_AVG_MODE", false);
            value = (ushort)m_bvc.setBitValues(value, selecteddecrate, 4, 6);
            value = (ushort)m_bvc.setBitValues(value, selecteddecrate, 8, 10);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("INT_AVG_MODE", value);

            }
            dec_rate = selecteddecrate;
        }

        /// <summary>
        /// Only updates the displayed LED 1 current and the trim tooltip; no register is written.
        /// Current = (50.3 + 19.8 * coarse index) * (0.74 + 0.022 * trim) * scale, where scale is
        /// 0.1 + 0.9 * index when chipid &gt;= 2326, otherwise 0.4 + 0.6 * index. Example: coarse
        /// 1, trim 10, scale index 1 on the newer chip gives 70.1 * 0.96 * 1.0, shown as "67.30".
        /// </summary>
        private void led1_final_current_change()
        {
            int coarsevalue = cmb_ledcoarse1.SelectedIndex;
            int finevalue = trb_led1.Value;
            toolTip1.SetToolTip(trb_led1, finevalue.ToString());
            int percentvalue = cmb_ledscalefactor1.SelectedIndex;
            float slot_coarse_value = 0;
            float slot_fine_value = 0;
            float slot_percent_value = 0;
            slot_coarse_value = 50.3f + (19.8f * coarsevalue);
            slot_fine_value = 0.74f + (0.022f * finevalue);

            // The chip ID picks the scale table: index 0 gives 0.1 on chipid 2326 and later, but
            // 0.4 on earlier chips.
            if (m_driverclass.chipid >= 2326)
            {
                slot_percent_value = 0.1f+ (0.9f * percentvalue);
            }
            else
            {
                slot_percent_value = 0.4f + (0.6f * percentvalue);
            }
            tb_final_led1.Text = (slot_coarse_value * slot_fine_value * slot_percent_value).ToString("F2");
            
        }
        /// <summary>
        /// Computes the LED 2 current with the same formula and chip-ID rule as LED 1, using the
        /// LED 2 coarse, trim and scale controls.
        /// </summary>
        private void led2_final_current_change()
        {
            int coarsevalue = cmb_ledcoarse2.SelectedIndex;
            int finevalue = trb_led2.Value;
            toolTip1.SetToolTip(trb_led2, finevalue.ToString());
            int percentvalue = cmb_ledscalefactor2.SelectedIndex;
            float slot_coarse_value = 0;
            float slot_fine_value = 0;
            float slot_percent_value = 0;
            slot_coarse_value = 50.3f + (19.8f * coarsevalue);
            slot_fine_value = 0.74f + (0.022f * finevalue);

            if (m_driverclass.chipid >= 2326)
            {
                slot_percent_value = 0.1f + (0.9f * percentvalue);
            }
            else
            {
                slot_percent_value = 0.4f + (0.6f * percentvalue);
            }

            tb_final_led2.Text = (slot_coarse_value * slot_fine_value * slot_percent_value).ToString("F2");
        }

        /// <summary>
        /// Computes the LED 3 current with the same formula and chip-ID rule, using the LED 3
        /// controls.
        /// </summary>
        private void led3_final_current_change()
        {
            int coarsevalue = cmb_ledcoarse3.SelectedIndex;
            int finevalue = trb_led3.Value;
            toolTip1.SetToolTip(trb_led3, finevalue.ToString());
            int percentvalue = cmb_ledscalefactor3.SelectedIndex;
            float slot_coarse_value = 0;
            float slot_fine_value = 0;
            float slot_percent_value = 0;
            slot_coarse_value = 50.3f + (19.8f * coarsevalue);
            slot_fine_value = 0.74f + (0.022f * finevalue);

            if (m_driverclass.chipid >= 2326)
            {
                slot_percent_value = 0.1f + (0.9f * percentvalue);
            }
            else
            {
                slot_percent_value = 0.4f + (0.6f * percentvalue);
            }
            tb_final_led3.Text = (slot_coarse_value * slot_fine_value * slot_percent_value).ToString("F2");

           
        }
        /// <summary>
        /// Records the coarse index as the LED 1 baseline, then passes the SLOTA_LED_DIS and
        /// LED1_DRV names with that index to LED_Current.
        /// </summary>
        private void LEDCurrent1()
        {
            String SlotLEDDIS = "";
            String SLOTLEDDRV = "";
            int LedCurrent = 0;
            SlotLEDDIS = "SLOTA_LED_DIS";
            SLOTLEDDRV = "LED1_DRV";
            LedCurrent = cmb_ledcoarse1.SelectedIndex;
            Ledcurrent1_index = LedCurrent;
            LED_Current(SlotLEDDIS, SLOTLEDDRV, LedCurrent);
           
        }
        /// <summary>
        /// Same as LEDCurrent1, but for LED2_DRV and the LED 2 baseline; it also passes
        /// SLOTA_LED_DIS.
        /// </summary>
        private void LEDCurrent2()
        {
            String SlotLEDDIS = "";
            String SLOTLEDDRV = "";
            int LedCurrent = 0;
            SlotLEDDIS = "SLOTA_LED_DIS";
            SLOTLEDDRV = "LED2_DRV";
            LedCurrent = cmb_ledcoarse2.SelectedIndex;
            Ledcurrent2_index = LedCurrent;
            LED_Current(SlotLEDDIS, SLOTLEDDRV, LedCurrent);
        }
        #endregion
        #endregion
  
       
    }
}
