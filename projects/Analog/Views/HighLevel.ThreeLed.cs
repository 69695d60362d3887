/*
 * Implements part of the register-level view of the HighLevel form, which edits device registers
 * for two time slots (A and B) and three LED drivers, using m_rc as the register store. CreateView
 * binds the register grid to m_rc.m_regBindingList, loads register definitions once per session
 * through initXMLRegData, and snapshots every control into cached fields. UpdateDeviceRegisters
 * later compares those cached fields with the controls and writes only the registers whose
 * controls differ. The refresh handlers read values back from the device and return every control
 * and grid row to black text, while the LED helpers turn coarse, fine and scale-factor selections
 * into a displayed current.
 */
using System;
using System.Windows.Forms;
using Analog.ViewBase.DriverClass;
using Analog.DriverClasses;
using Analog.Register.RegisterClass;
using Analog.ConfigFile.CfgFileClass;
using Analog.ConfigFile.CrcServices;
using Analog.NetworkTransferClass;
using Analog.NetworkTransferClass.UartTransferClass;
using System.Configuration;
using Analog.Views;
using ZedGraph;
using Analog.Generic;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using MetroFramework.Forms;
using MetroFramework;
using System.Drawing;
using System.Data;





namespace Analog.Views
{
    public partial class HighLevel : MetroForm
    {
        #region DataGridView

        /// <summary>
        /// Supplies grid tooltips on demand. The register name is the first space-separated token
        /// of the Name cell, so a cell reading "LED_TRIM extra" looks up "LED_TRIM". Hovering the
        /// Name column (index 0) shows the register description, and any later column shows the
        /// register's parsed field breakdown. Header rows (RowIndex below 0) get no tooltip.
        /// </summary>
        private void dgRegisters_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {

            String t = System.Environment.NewLine;
            if ((e.RowIndex >= 0) & e.ColumnIndex > 0) {
                DataGridViewRow row = dgRegisters.Rows[e.RowIndex];
                char[] separators = new char[] { ' ' };
                string regname = row.Cells["Name"].Value.ToString().Split(separators)[0];
                e.ToolTipText = string.Format("{0}", m_rc.GetParsedRegister(regname));
            }
            else if ((e.RowIndex >= 0) & e.ColumnIndex == 0) {
                DataGridViewRow row = dgRegisters.Rows[e.RowIndex];
                char[] separators = new char[] { ' ' };
                string regname = row.Cells["Name"].Value.ToString().Split(separators)[0];
                e.ToolTipText = string.Format("{0}", m_rc.GetRegisterDescription(regname));
            }
        }

        #endregion

        /// <summary>
        /// Builds the view and must run before UpdateDeviceRegisters, because it stores the
        /// baseline values that the update compares against. The grid is bound first, so the
        /// register data loaded by initXMLRegData fills the rows that are already bound.
        /// </summary>
        public void CreateView()
        {
            m_views = ViewsMEFHandler.Instance;

            // Runs on m_rc before the grid is bound to m_rc.m_regBindingList below.
            m_rc.cln();

            //Context menus - to change Hex/Dec.
            ContextMenuStrip menu = new ContextMenuStrip();
            mnuRefreshAll.ShortcutKeys = Keys.F5;
            mnuRefreshAll.ShowShortcutKeys = true;
            this.mnuShowHex = new System.Windows.Forms.ToolStripMenuItem("Show Hex");
            
            mnuShowHex.Click += new System.EventHandler(this.menuShowHex_Click);
            menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            mnuRefreshAll.Click += new System.EventHandler(this.mnuRefreshAll_Click);

            // One context menu serves the whole grid. Its items act on the selected rows (Refresh,
            // Show Hex) or on every register (Refresh All, also reachable with F5).
            menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRefresh,this.mnuRefreshAll,
            this.mnuShowHex});
            dgRegisters.ContextMenuStrip = menu;
            this.dgRegisters.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(this.dgRegisters_CellToolTipTextNeeded);

            // Sorting is turned off so that each grid row index stays equal to its position in
            // m_rc's binding list, which the context-menu handlers pass back to m_rc as an index.
            foreach (DataGridViewColumn c in dgRegisters.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgRegisters.DataSource = m_rc.m_regBindingList;


            ADPDviewclass = ADPD.Instance;

            // Register definitions are loaded only while uarttransferclass.is_xmlinitialized is
            // false. If the chip check or XML load fails, the bridge is disconnected and the user
            // is told, but UpdateRegisterView still runs afterwards.
            if (uarttransferclass.is_xmlinitialized == false)
            {
                if (!initXMLRegData())
                {
                    m_rc.DisconnectBridge();
                    MetroMessageBox.Show(this, "Register Load Failed");
                }

                m_rc.UpdateRegisterView("All", true);
            }

            dgRegisters.Enabled = true;
            // Column setup runs in a try block because it indexes columns 0 and 1. Any exception
            // is logged through ExceptionPrint, and view creation continues.
            try
            {
                dgRegisters.Columns[0].ReadOnly = true;   //First Column is Read Only (Name)
                dgRegisters.Columns[1].ReadOnly = false;  //Second Column is Editable (Value)
                dgRegisters.Columns[0].Width = 85;        //First Column Width Updated.
                dgRegisters.Columns[1].Width = 65;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }


            // Caches each control's current value. UpdateDeviceRegisters writes a register only
            // when its control no longer matches the cached value, so these snapshots define what
            // counts as "changed".
            Samp_Frequency = (int)num_sampfrequency.Value;
            Pulse_PeriodA = (int)num_pulseA.Value;
            Pulse_PeriodB = (int)num_pulseB.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;
            AFE_OffsetA = (int)num_AFEoffsetA.Value;
            AFE_OffsetB = (int)num_AFEoffsetB.Value;
            // The fine offset is stored as a whole number of 31.25-unit steps, truncated toward
            // zero. For example, a control value of 100 gives 100 / 31.25 = 3.2, which is cached
            // as 3.
            AFE_FineOffsetA = (decimal)((int)(num_AFEfineOffsetA.Value / 31.25m));
            AFE_FineOffsetB = (decimal)((int)(num_AFEfineOffsetB.Value / 31.25m));
            Pulse_WidthA = (int)numpulsewidth_A.Value;
            Pulse_WidthB = (int)num_PulsewidthB.Value;
            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;
            FloatwidthA = (int)num_floatwidthA.Value;
            FloatwidthB = (int)num_floatwidthB.Value;
            Float1timeA = (int)num_float1timeA.Value;
            Float1timeB = (int)num_float1timeB.Value;
            Float2timeA = (int)num_float2timeA.Value;
            Float2timeB =(int)num_float2timeB.Value;
            RefreshViewControl();

            // Power is recalculated after RefreshViewControl so that it uses the refreshed control
            // values.
            Calculate_power();
            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
            num_sampfrequency.ForeColor = System.Drawing.Color.Black;
            cmb_decrate.ForeColor = System.Drawing.Color.Black;
            cmb_LedSelect_A.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_A.ForeColor = System.Drawing.Color.Black;
            num_pulseA.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_A.ForeColor = System.Drawing.Color.Black;
            numAFEwidth_A.ForeColor = System.Drawing.Color.Black;
            numpulsewidth_A.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetA.ForeColor = System.Drawing.Color.Black;
            num_floatwidthA.ForeColor = System.Drawing.Color.Black;
            num_float1timeA.ForeColor = System.Drawing.Color.Black;
            num_float2timeA.ForeColor = System.Drawing.Color.Black;
            cmb_LedSelect_B.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_B.ForeColor = System.Drawing.Color.Black;
            num_pulseB.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_B.ForeColor = System.Drawing.Color.Black;
            num_AFEwidthB.ForeColor = System.Drawing.Color.Black;
            num_PulsewidthB.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetB.ForeColor = System.Drawing.Color.Black;
            num_floatwidthB.ForeColor = System.Drawing.Color.Black;
            num_float1timeB.ForeColor = System.Drawing.Color.Black;
            num_float2timeB.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse1.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor1.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse2.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor2.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse3.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor3.ForeColor = System.Drawing.Color.Black;
            // Starts the view with nothing pending: the Apply button is disabled, the pending
            // register list is cleared, and the dump box shows placeholder text.
            btn_apply.Enabled = false;
            tb_final_led1.ForeColor = System.Drawing.Color.Black;
            tb_final_led2.ForeColor = System.Drawing.Color.Black;
            tb_final_led3.ForeColor = System.Drawing.Color.Black;
            regControlList.Clear();
            btn_apply.Enabled = false;
            rtb_dumpinfo.Text = "Will show the dumped register list and its values";
            groupBox1.Select();
            // The layout depends on the VSM_TYPE app setting. "OPTICAL" shows the ODR and
            // dropped-sample labels. Any other value hides the sample labels and the float-width
            // controls for both slots. Both branches place the sampling-frequency and decimation
            // controls at the same positions.
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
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
                label45.Visible = false;
                label46.Visible = false;
                SamplesA.Visible = false;
                SamplesB.Visible = false;
                tb_slotA.Visible = true;
                tb_slotB.Visible = true;
                lbl_floatwidthA.Visible = false;
                lbl_floatwidthB.Visible = false;
                num_floatwidthA.Visible = false;
                num_floatwidthB.Visible = false;
                label40.Location = new System.Drawing.Point(4, 23);
                label39.Location = new System.Drawing.Point(31, 47);
                num_sampfrequency.Location = new System.Drawing.Point(164, 19);
                cmb_decrate.Location = new System.Drawing.Point(164, 44);

            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns every slot, LED and grid text colour to black, empties the register address and
        /// value boxes, and disables Apply. It repeats the reset done at the end of CreateView and
        /// btn_Refresh_Click, but leaves the pending register lists untouched.
        /// </summary>
        public void Highlevel_color_change()
        {

            num_sampfrequency.ForeColor = System.Drawing.Color.Black;
            cmb_decrate.ForeColor = System.Drawing.Color.Black;
            cmb_LedSelect_A.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_A.ForeColor = System.Drawing.Color.Black;
            num_pulseA.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_A.ForeColor = System.Drawing.Color.Black;
            numAFEwidth_A.ForeColor = System.Drawing.Color.Black;
            numpulsewidth_A.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetA.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetA.ForeColor = System.Drawing.Color.Black;
            num_floatwidthA.ForeColor = System.Drawing.Color.Black;
            num_float1timeA.ForeColor = System.Drawing.Color.Black;
            num_float2timeA.ForeColor = System.Drawing.Color.Black;
            cmb_LedSelect_B.ForeColor = System.Drawing.Color.Black;
            cmb_ledstatus_B.ForeColor = System.Drawing.Color.Black;
            num_pulseB.ForeColor = System.Drawing.Color.Black;
            cmb_TIAgain_B.ForeColor = System.Drawing.Color.Black;
            num_AFEwidthB.ForeColor = System.Drawing.Color.Black;
            num_PulsewidthB.ForeColor = System.Drawing.Color.Black;
            num_pulseOffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEoffsetB.ForeColor = System.Drawing.Color.Black;
            num_AFEfineOffsetB.ForeColor = System.Drawing.Color.Black;
            num_floatwidthB.ForeColor = System.Drawing.Color.Black;
            num_float1timeB.ForeColor = System.Drawing.Color.Black;
            num_float2timeB.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse1.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor1.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse2.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor2.ForeColor = System.Drawing.Color.Black;
            cmb_ledcoarse3.ForeColor = System.Drawing.Color.Black;
            cmb_ledscalefactor3.ForeColor = System.Drawing.Color.Black;
            tb_final_led1.ForeColor = System.Drawing.Color.Black;
            tb_final_led2.ForeColor = System.Drawing.Color.Black;
            tb_final_led3.ForeColor = System.Drawing.Color.Black;
            tb_RegAddress.Clear();
            tb_RegValue.Clear();
            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
            btn_apply.Enabled = false;
        }

        #region ContextMenu Functions

        /// <summary>
        /// The menu check state records the format currently shown, not the one requested. When it
        /// is unchecked, the selected rows switch to hex; when it is checked, they switch to
        /// decimal. The check mark flips once after all rows are done.
        /// </summary>
        private void menuShowHex_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow selectedRow in dgRegisters.SelectedRows)
            {
                if (this.mnuShowHex.Checked == true)
                {
                    m_rc.setRegFormatDec(selectedRow.Index);
                }
                else
                {
                    m_rc.setRegFormatHex(selectedRow.Index);
                }
                // Each row is refreshed right after its format changes so the grid redraws the
                // value in the new format.
                m_rc.DoBindingListRegisterRefresh(selectedRow.Index);
            }
            this.mnuShowHex.Checked = !this.mnuShowHex.Checked;
        }

        /// <summary>
        /// Re-reads only the selected grid rows, identified by their binding-list index, and shows
        /// a wait cursor while doing so.
        /// </summary>
        private void menuRefresh_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            foreach (DataGridViewRow selectedRow in dgRegisters.SelectedRows)
            {
                m_rc.DoBindingListRegisterRefresh(selectedRow.Index);
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Refreshes binding-list entry 3 and then recalculates power. Unlike the grid handlers, it
        /// uses a fixed index rather than the selection.
        /// </summary>
        public void SlotMode_Refresh(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            m_rc.DoBindingListRegisterRefresh(3);
            Calculate_power();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets m2m2_class.ApplicationType to the ADPD400x application before refreshing the whole
        /// binding list, then updates the controls from the refreshed values.
        /// </summary>
        private void mnuRefreshAll_Click(object sender, System.EventArgs e)
        {
            m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD400x_APP;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            m_rc.DoBindingListRefresh();
            RefreshViewControl();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Interface Functions

        /// <summary>
        /// Returns true only when the chip check reports CHIPFOUND and m_rc.Initialize accepts the
        /// register file. The check runs first so no file is loaded without a target.
        /// </summary>
        private bool initXMLRegData()
        {
            //CheckASICRevision
            m_driverclass.m_checkRevision = 8;
            // m_checkRevision is set to 8 just before the check. Any result other than CHIPFOUND
            // shows a connection message and stops the load.
            switch (m_driverclass.checkASICRevision())
            {
                case DriverClass.ASICREVISION.CHIPFOUND:
                    break;
                default:
                    MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                    return false;
            }

            string filename = ConfigurationManager.AppSettings["VSM_WaveTool-XML-ADPD"];
            // A missing or empty VSM_WaveTool-XML-ADPD setting becomes an empty file name that is
            // still passed to Initialize. Its error message refers to the encrypted XML file,
            // while the branch for a configured name reports that named file.
            if (String.IsNullOrEmpty(filename))
            {
                filename = "";
                if (m_rc.Initialize(filename) == false)
                {
                    ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Unable to find the encrypted XML file, {0}, exiting program.", filename), true);
                    return false;
                }
            }
            else if (m_rc.Initialize(filename) == false)
            {
                ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Unable to find XML file, {0}, exiting program.", filename), true);
                return false;
            }
            return true;
        }

        #endregion

        #region Register Control

        /// <summary>
        /// Discards pending edits by reading the current device values back. Registers in
        /// regControlList are re-read, and each name in regNamesList is re-read and its field view
        /// updated. After that the pending lists, text boxes, Apply state and is_applyclick flag
        /// are all reset.
        /// </summary>
        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD400x_APP;
                btn_apply.UseVisualStyleBackColor = true;
                for (int i = 0; i < regControlList.Count; i++)
                {
                    m_rc.I2CGetRegisterValue(regControlList[i], true);
                }
                for (int j = 0; j < regNamesList.Count; j++)
                {
                    m_rc.I2CGetRegisterValue(regNamesList[j], true);
                    m_rc.UpdateFieldView(regNamesList[j]);
                }
                for (int i = 0; i < dgRegisters.RowCount; i++)
                {
                    dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                // The controls are rebuilt from register values only when at least one pending
                // list had entries, since otherwise nothing was re-read.
                if ( (regNamesList.Count != 0) | (regControlList.Count != 0))
                {
                    RefreshViewControl();
                }
                num_sampfrequency.ForeColor = System.Drawing.Color.Black;
                cmb_decrate.ForeColor = System.Drawing.Color.Black;
                cmb_LedSelect_A.ForeColor = System.Drawing.Color.Black;
                cmb_ledstatus_A.ForeColor = System.Drawing.Color.Black;
                num_pulseA.ForeColor = System.Drawing.Color.Black;
                cmb_TIAgain_A.ForeColor = System.Drawing.Color.Black;
                numAFEwidth_A.ForeColor = System.Drawing.Color.Black;
                numpulsewidth_A.ForeColor = System.Drawing.Color.Black;
                num_pulseOffsetA.ForeColor = System.Drawing.Color.Black;
                num_AFEoffsetA.ForeColor = System.Drawing.Color.Black;
                num_AFEfineOffsetA.ForeColor = System.Drawing.Color.Black;
                num_floatwidthA.ForeColor = System.Drawing.Color.Black;
                num_float1timeA.ForeColor = System.Drawing.Color.Black;
                num_float2timeA.ForeColor = System.Drawing.Color.Black;
                cmb_LedSelect_B.ForeColor = System.Drawing.Color.Black;
                cmb_ledstatus_B.ForeColor = System.Drawing.Color.Black;
                num_pulseB.ForeColor = System.Drawing.Color.Black;
                cmb_TIAgain_B.ForeColor = System.Drawing.Color.Black;
                num_AFEwidthB.ForeColor = System.Drawing.Color.Black;
                num_PulsewidthB.ForeColor = System.Drawing.Color.Black;
                num_pulseOffsetB.ForeColor = System.Drawing.Color.Black;
                num_AFEoffsetB.ForeColor = System.Drawing.Color.Black;
                num_AFEfineOffsetB.ForeColor = System.Drawing.Color.Black;
                num_floatwidthB.ForeColor = System.Drawing.Color.Black;
                num_float1timeB.ForeColor = System.Drawing.Color.Black;
                num_float2timeB.ForeColor = System.Drawing.Color.Black;
                cmb_ledcoarse1.ForeColor = System.Drawing.Color.Black;
                cmb_ledscalefactor1.ForeColor = System.Drawing.Color.Black;
                cmb_ledcoarse2.ForeColor = System.Drawing.Color.Black;
                cmb_ledscalefactor2.ForeColor = System.Drawing.Color.Black;
                cmb_ledcoarse3.ForeColor = System.Drawing.Color.Black;
                cmb_ledscalefactor3.ForeColor = System.Drawing.Color.Black;
                tb_final_led1.ForeColor = System.Drawing.Color.Black;
                tb_final_led2.ForeColor = System.Drawing.Color.Black;
                tb_final_led3.ForeColor = System.Drawing.Color.Black;
                tb_final_led1.ForeColor = System.Drawing.Color.Black;
                tb_final_led2.ForeColor = System.Drawing.Color.Black;
                tb_final_led3.ForeColor = System.Drawing.Color.Black;
                regControlList.Clear();
                regNamesList.Clear();
                tb_RegAddress.Clear();
                tb_RegValue.Clear();
                btn_apply.Enabled = false;
                is_applyclick = false;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception t)
            {
                Console.WriteLine(t.Message);
            }
            // Focus moves to the layout panel whether or not the refresh succeeded.
            this.tableLayoutPanel1.Select();
        }

        /// <summary>
        /// Writes each setting whose control differs from the value cached in CreateView or by a
        /// previous write. A setting whose control matches its cache causes no device traffic.
        /// Power is recalculated at the end.
        /// </summary>
        public void UpdateDeviceRegisters()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Sampling frequency and decimation changes also set is_fft_sample_changed and call
            // UpdateSamplingFrequency.
            if (Samp_Frequency != num_sampfrequency.Value)
            {
                Write_Sampling_Frequency();
                is_fft_sample_changed = true;
                UpdateSamplingFrequency();
            }
            if (dec_rate != cmb_decrate.SelectedIndex)
            {
                Write_DecRate();                
                is_fft_sample_changed = true;
                UpdateSamplingFrequency();
            }
            if (Led_selectA != cmb_LedSelect_A.SelectedIndex)
            {
                LEDselectA();
            }
            if (Led_selectB != cmb_LedSelect_B.SelectedIndex)
            {
                LEDselectB();
            }
            // The fine LED trim trackbars write the ILED1_FINE, ILED2_FINE and ILED3_FINE fields
            // of LED_TRIM directly. The cache is updated before the write, so the same value is
            // not sent twice.
            if (Track_Led1 != trb_led1.Value)
            {
                Track_Led1 = trb_led1.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED1_FINE",Track_Led1, false);                
            }
            if (Track_Led2 != trb_led2.Value)
            {
                Track_Led2 = trb_led2.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED2_FINE", Track_Led2, false);                
            }
            if (Track_Led3 != trb_led3.Value)
            {
                Track_Led3 = trb_led3.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED3_FINE",Track_Led3, false);                                
            }
            // A change to either the coarse index or the scale-factor index of an LED sends it
            // through its LEDCurrent method.
            if ( (Ledcurrent1_index != cmb_ledcoarse1.SelectedIndex) || (LedPercent1_index != cmb_ledscalefactor1.SelectedIndex))
            {
                LEDCurrent1();
            }
            if ((Ledcurrent2_index != cmb_ledcoarse2.SelectedIndex) || (LedPercent2_index != cmb_ledscalefactor2.SelectedIndex))
            {
                LEDCurrent2();
            }
            if ((Ledcurrent3_index != cmb_ledcoarse3.SelectedIndex) || (LedPercent3_index != cmb_ledscalefactor3.SelectedIndex))
            {
                LEDCurrent3();
            }
            if (Led_statusA != cmb_ledstatus_A.SelectedIndex)
            {
                LEDStatusA();
            }
            if (Led_statusB != cmb_ledstatus_B.SelectedIndex)
            {
                LEDStatusB();
            }
            if (Pulse_PeriodA != num_pulseA.Value)
            {
                Write_PulsePeriod_A();
            }
            if (Pulse_PeriodB != num_pulseB.Value)
            {
                Write_PulsePeriod_B();
            }
            if (Pulse_WidthA != numpulsewidth_A.Value || Pulse_OffsetA != num_pulseOffsetA.Value)
            {
                write_pulsewidth_offset_A();
            }
            if (Pulse_WidthB != num_PulsewidthB.Value || Pulse_OffsetB != num_pulseOffsetB.Value)
            {
                write_pulsewidth_offset_B();
            }
            // The slot A AFE registers are rewritten when any one of fine offset, offset or width
            // differs from its cached value.
            if (AFE_FineOffsetA != (int)num_AFEfineOffsetA.Value || AFE_OffsetA != num_AFEoffsetA.Value || AFE_WidthA != numAFEwidth_A.Value)
            {
                write_AFEcontrols_A();
            }
            if (AFE_FineOffsetB != num_AFEfineOffsetB.Value || AFE_OffsetB != num_AFEoffsetB.Value || AFE_WidthB != num_AFEwidthB.Value)
            {
                write_AFEcontrols_B();
            }
            if (Float2timeA != num_float2timeA.Value)
            {
                write_Float2timeA();
            }
            if (Float2timeB != num_float2timeB.Value)
            {
                write_Float2timeB();
            }
            if (FloatwidthA != num_floatwidthA.Value)
            {
                write_FloatWidthA();
            }
            if (FloatwidthB != num_floatwidthB.Value)
            {
                write_FloatWidthB();
            }
            if (TIA_selectedGain_A != cmb_TIAgain_A.SelectedIndex)
            {
                TIAgainA();
            }
            if (TIA_selectedGain_B != cmb_TIAgain_B.SelectedIndex)
            {
                TIAgainB();
            }
            // Sampling frequency is checked again after all other writes. It writes again only if
            // Samp_Frequency still differs from the control at this point, and this second path
            // does not set is_fft_sample_changed.
            if (Samp_Frequency != num_sampfrequency.Value)
            {
                Write_Sampling_Frequency();
                UpdateSamplingFrequency();
            }
			
            // A failure in the power calculation is printed to the console so that it does not
            // undo the register writes already made.
            try
            {
                 Calculate_power();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception "+ex);
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Writes the decimation combo index into INT_AVG_MODE with a read-modify-write. The same
        /// index is placed into two fields, at the (4, 6) and (8, 10) positions, so selecting index
        /// 2 sets both fields to 2. The register is written only when the result is below MAX_VAL,
        /// but dec_rate records the index either way.
        /// </summary>
        private void Write_DecRate()
        {
            int currindex = Convert.ToInt32(cmb_decrate.SelectedIndex);
            value = (ushort)m_rc.I2CGetRegisterValue("INT_AVG_MODE", false);
            value = (ushort)m_bvc.setBitValues(value, (currindex), 4, 6);
            value = (ushort)m_bvc.setBitValues(value, (currindex), 8, 10);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("INT_AVG_MODE", value);
            }
            dec_rate = currindex;
        }

        #endregion

        #region led current 
        /// <summary>
        /// Shows LED1's resulting current as coarse × fine × scale, with two decimals. Coarse is
        /// 50.3 + 19.8 × index, fine is 0.74 + 0.022 × trim, and scale depends on chip ID. For
        /// example, index 2 with trim 10 and scale index 1 gives 89.9 × 0.96 × 1.0 = "86.30".
        /// </summary>
        private void led1_final_current_change()
        {
            int current_index = cmb_ledcoarse1.SelectedIndex;
            int bit_val = trb_led1.Value;
            // The trackbar tooltip shows the raw trim value rather than a current.
            toolTip1.SetToolTip(trb_led1, bit_val.ToString());
            int percent_curr = cmb_ledscalefactor1.SelectedIndex;
            float coarse = 50.3f + 19.8f * current_index;
            float fine = 0.74f + 0.022f * bit_val;
            float final_current = 0f;
            // The scale factor depends on the chip ID. From 0x916 upward, index 0 means 0.1 and
            // index 1 means 1.0. Below 0x916, index 0 means 0.4 and index 1 means 1.0. With scale
            // index 0 on an older chip, the example above becomes 89.9 × 0.96 × 0.4 = "34.52".
            if (m_driverclass.chipid >= 0x916)
                final_current = 0.1f + 0.9f * percent_curr;
            else
                final_current = 0.4f + 0.6f * percent_curr;
            tb_final_led1.Text = (coarse * fine * final_current).ToString("F2");
        }
        /// <summary>
        /// Applies the same formula and chip-ID rule as LED1, using LED2's coarse, trim and
        /// scale-factor controls.
        /// </summary>
        private void led2_final_current_change()
        {
            int current_index = cmb_ledcoarse2.SelectedIndex;
            int bit_val = trb_led2.Value;
            toolTip1.SetToolTip(trb_led2, bit_val.ToString());
            int percent_curr = cmb_ledscalefactor2.SelectedIndex;
            float coarse = 50.3f + 19.8f * current_index;
            float fine = 0.74f + 0.022f * bit_val;
            float final_current = 0f;
            if (m_driverclass.chipid >= 0x916)
                final_current = 0.1f + 0.9f * percent_curr;
            else
                final_current = 0.4f + 0.6f * percent_curr;
            tb_final_led2.Text = (coarse * fine * final_current).ToString("F2");
        }
        /// <summary>
        /// Applies the same formula and chip-ID rule as LED1, using LED3's coarse, trim and
        /// scale-factor controls.
        /// </summary>
        private void led3_final_current_change()
        {
            int current_index = cmb_ledcoarse3.SelectedIndex;
            int bit_val = trb_led3.Value;
            toolTip1.SetToolTip(trb_led3, bit_val.ToString());
            int percent_curr = cmb_ledscalefactor3.SelectedIndex;
            float coarse = 50.3f + 19.8f * current_index;
            float fine = 0.74f + 0.022f * bit_val;
            float final_current = 0f;
            if (m_driverclass.chipid >= 0x916)
                final_current = 0.1f + 0.9f * percent_curr;
            else
                final_current = 0.4f + 0.6f * percent_curr;
            tb_final_led3.Text = (coarse * fine * final_current).ToString("F2");
        }
        /// <summary>
        /// Caches LED1's coarse index so UpdateDeviceRegisters stops treating it as changed, then
        /// passes the SLOTA_LED_DIS and LED1_DRV register names with that index to LED_Current.
        /// </summary>
        private void LEDCurrent1()
        {
            string slotled = "";
            string led_reg = "";
            int i;

            {
                slotled = "SLOTA_LED_DIS";
                led_reg = "LED1_DRV";
                i = cmb_ledcoarse1.SelectedIndex;
                Ledcurrent1_index = i;
                LED_Current(slotled, led_reg, i);
            }
        }

        /// <summary>
        /// Works the same way for LED2, using the LED2_DRV register name and the same SLOTA_LED_DIS
        /// name.
        /// </summary>
        private void LEDCurrent2()
        {
            string slotled = "";
            string led_reg = "";
            int i;

            {
                slotled = "SLOTA_LED_DIS";
                led_reg = "LED2_DRV";
                i = cmb_ledcoarse2.SelectedIndex;
                Ledcurrent2_index = i;
                LED_Current(slotled, led_reg, i);
            }
        }

        #endregion
    }
}
