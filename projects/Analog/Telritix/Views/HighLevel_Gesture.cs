/*
 * Partial WinForms view (a MetroForm) that shows the device's register table and a set of
 * higher-level timing, LED and gain controls, keeping the two in step with the hardware through
 * m_rc. CreateView binds the grid to m_rc's register binding list and loads the register
 * definitions once, unless uarttransferclass.is_xmlinitialized is already set. It then copies each
 * control's current value into a cached field, and those cached fields are the baseline that
 * UpdateDeviceRegisters compares against: it writes only the settings whose control differs from
 * its cache. btn_Refresh_Click rereads just the registers queued in regControlList and
 * regNamesList, empties both lists and returns every highlighted control to black. The LED
 * final-current routines turn the coarse, fine and scale selections into the milliamp-style figure
 * shown in tb_final_ledN.
 */
using System;
using Telritix.DriverClasses;
using Telritix.EncryptionClasses;
using Telritix.NetworkTransferClass;
using Telritix.RegisterClasses;
using MetroFramework.Forms;
using System.Drawing;
using System.Windows.Forms;
using Telritix.Generic;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
namespace Telritix.Views
{
    public partial class HighLevel_Gesture : MetroForm
    {
        /// <summary>
        /// Supplies per-cell tooltips for the register grid. The data columns (index above 0) get
        /// the parsed field breakdown from m_rc.GetParsedRegister, and the first column gets
        /// m_rc.GetRegisterDescription. Header cells (RowIndex -1) get no tooltip.
        /// </summary>
        private void dgRegisters_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            string toolTipText = Environment.NewLine;

            // The register name is the text before the first space in the "Name" cell, so
            // "LED_TRIM extra" is looked up as "LED_TRIM". A null Value in that cell would throw
            // on ToString.
            if ((e.RowIndex >= 0) && ((e.ColumnIndex > 0)))
            {
                // Figure out the Register Name
                DataGridViewRow row = dgRegisters.Rows[e.RowIndex];
                string[] sArray = row.Cells["Name"].Value.ToString().Split(' ');
                string regName = sArray[0];
                // Get the parsed register data and use it as the tooltip
                e.ToolTipText = string.Format("{0}", m_rc.GetParsedRegister(regName));
            }
            else if ((e.RowIndex >= 0) && (e.ColumnIndex == 0))
            {
                // Figure out the Register Name
                DataGridViewRow row = dgRegisters.Rows[e.RowIndex];
                string[] sArray = row.Cells["Name"].Value.ToString().Split(' ');
                string regName = sArray[0];
                // Get the register description and use it as the tooltip
                e.ToolTipText = string.Format("{0}", m_rc.GetRegisterDescription(regName));
            }
        }

        #region Constructor
        /// <summary>
        /// Builds the view's runtime state and must run before UpdateDeviceRegisters. The cached
        /// fields it fills here are the "last applied" values that later comparisons rely on.
        /// </summary>
        public void CreateView()
        {
            // Runs m_rc.cln() before the grid is bound to m_rc.m_regBindingList below.
            m_rc.cln();
            // The context menu is created in code rather than the designer. It holds the refresh,
            // refresh-all (also on F5) and hex/decimal items.
            ContextMenuStrip RegisterContextMenu = new ContextMenuStrip();
            mnuRefreshAll.ShortcutKeys = Keys.F5;
            mnuRefreshAll.ShowShortcutKeys = true;
            // mnuShowHex is replaced with a new item on each call, so its Checked state starts
            // unchecked every time the view is created.
            mnuShowHex = new ToolStripMenuItem("Show Hex");

            mnuShowHex.Click += new EventHandler(menuShowHex_Click);
            menuRefresh.Click += new EventHandler(menuRefresh_Click);
            mnuRefreshAll.Click += new EventHandler(mnuRefreshAll_Click);
            RegisterContextMenu.Items.AddRange(new ToolStripItem[] { menuRefresh, mnuRefreshAll, mnuShowHex });
            dgRegisters.ContextMenuStrip = RegisterContextMenu;

            dgRegisters.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(dgRegisters_CellToolTipTextNeeded);

            // Sorting is turned off so grid row indexes keep matching the binding-list indexes
            // that the menu handlers pass to m_rc.
            foreach (DataGridViewColumn c in dgRegisters.Columns)
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgRegisters.DataSource = m_rc.m_regBindingList;

            // The register XML is loaded only once for the shared transfer class. On a later
            // CreateView the grid is bound to the already-populated list.
            if (!uarttransferclass.is_xmlinitialized)
            {
                // If loading fails, the bridge is disconnected and the user is told, but execution
                // continues to UpdateRegisterView and the rest of the setup.
                if (!initXMLRegData())
                {
                    m_rc.DisconnectBridge();
                    MetroMessageBox.Show(this, "Register Load Failed");
                }
                m_rc.UpdateRegisterView("All", true);
            }

            // Column 0 (name) is locked and column 1 (value) is editable. The widths are 90 and 60
            // pixels. Indexing throws if the bound source has fewer than two columns, and the
            // catch below just logs that.
            dgRegisters.Enabled = true;
            //Adjust the read-only state and sizes of the columns
            try
            {
                //---Set Columns Read-Only State
                dgRegisters.Columns[0].ReadOnly = true;
                dgRegisters.Columns[1].ReadOnly = false;

                dgRegisters.Columns[0].Width = 90;
                dgRegisters.Columns[1].Width = 60;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
           
            // Each control's value is copied into its cached field so that UpdateDeviceRegisters
            // sees no difference until the user edits a control.
            Samp_Frequency = (int)num_sampfrequency.Value; 
            
            Pulse_PeriodA = (int)num_pulseA.Value;
            Pulse_PeriodB = (int)(num_pulseB.Value);

            AFE_WidthA = (int)numAFEwidth_A.Value;
            AFE_WidthB = (int)(num_AFEwidthB.Value);

           
            AFE_OffsetA = (int)num_AFEoffsetA.Value;
            AFE_OffsetB = (int)(num_AFEoffsetB.Value);

            // The fine offsets are cached in steps of 31.25, with the fraction dropped. For
            // example, 62.5 gives 2, and 40 gives 1.28, which truncates to 1.
            AFE_FineOffsetA = (int)(num_AFEfineOffsetA.Value / 31.25m);
            AFE_FineOffsetB = (int)(num_AFEfineOffsetB.Value / 31.25m);

            Pulse_WidthA = (int)numpulsewidth_A.Value;
            Pulse_WidthB = (int)num_PulsewidthB.Value;

            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_OffsetB = (int)(num_pulseOffsetB.Value);

            FloatwidthA = (int)num_floatwidthA.Value;
            FloatwidthB = (int)(num_floatwidthB.Value);

           
            Float1timeA = (int)num_float1timeA.Value;
            Float1timeB = (int)num_float1timeB.Value;

            
            Float2timeA = (int)num_float2timeA.Value;
            Float2timeB = (int)num_float2timeB.Value;


            // RefreshViewControl and Calculate_power run after the caches are filled.
            RefreshViewControl();
            Calculate_power();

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

            // The apply button starts disabled and the pending register list is emptied, so
            // nothing counts as edited right after creation.
            btn_apply.Enabled = false;

            tb_final_led1.ForeColor = System.Drawing.Color.Black;
            tb_final_led2.ForeColor = System.Drawing.Color.Black;
            tb_final_led3.ForeColor = System.Drawing.Color.Black;

            regControlList.Clear();
            btn_apply.Enabled = false;
            rtb_dumpinfo.Text = "Will show the dumped register list and its values";
            


            // The VSM_TYPE app setting picks the layout. "OPTICAL" shows the ODR, dropped-sample
            // and slot labels and uses the upper control positions. Any other value, including a
            // missing key (null), hides those labels and the float-width controls and moves the
            // sampling controls down and right.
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

                label40.Location = new Point(4, 23);
                label39.Location = new Point(31, 47);
                num_sampfrequency.Location = new Point(164, 19);
                cmb_decrate.Location = new Point(164, 44);
            }
            else
            {
                label14.Visible = false;
                label41.Visible = false;
                label42.Visible = false;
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

                label40.Location = new Point(17, 38);
                label39.Location = new Point(44, 81);
                num_sampfrequency.Location = new Point(177, 34);
                cmb_decrate.Location = new Point(177, 78);
            }
            // Resets the cursor in case a wait cursor was set during register loading.
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clears the visual "edited" state without touching hardware. It returns every high-level
        /// control, LED current readout and grid row to black, empties the address and value boxes
        /// and disables the apply button. Unlike btn_Refresh_Click, it leaves regControlList and
        /// regNamesList as they are.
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

            //Group B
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

            //led current trim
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
        #endregion Constructor
        #region Callbacks
        /// <summary>
        /// Toggles the number format of every selected grid row. The Checked state before the
        /// toggle decides the direction: checked switches rows to decimal, unchecked to hex.
        /// Checked flips once after the loop, so all the rows in one click go the same way.
        /// </summary>
        private void menuShowHex_Click(Object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgRegisters.SelectedRows)
            {
                if (mnuShowHex.Checked)
                {
                    m_rc.setRegFormatDec(row.Index);
                }
                else
                {
                    m_rc.setRegFormatHex(row.Index);
                }
                // Redraws the row from m_rc so the new format shows at once.
                m_rc.DoBindingListRegisterRefresh(row.Index);
            }
            mnuShowHex.Checked = !mnuShowHex.Checked;
        }
        /// <summary>
        /// Re-reads only the selected rows, through m_rc.DoBindingListRegisterRefresh, with a wait
        /// cursor while it runs.
        /// </summary>
        private void menuRefresh_Click(Object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            foreach (DataGridViewRow row in dgRegisters.SelectedRows)
            {
                m_rc.DoBindingListRegisterRefresh(row.Index);
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Public handler that re-reads the single binding-list entry at index 3 and then
        /// recomputes power from the refreshed values.
        /// </summary>
        public void SlotMode_Refresh(Object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            m_rc.DoBindingListRegisterRefresh(3);

            //---Calculate Power
            Calculate_power();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Re-reads every register in the binding list and then redraws the high-level controls
        /// from them.
        /// </summary>
        private void mnuRefreshAll_Click(Object sender, EventArgs e)
        {
            // Sets the transfer application type to ADPD_WAVE before any register traffic in this
            // handler.
            m2m2_class.ApplicationType = Telritix.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_WAVE;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            m_rc.DoBindingListRefresh();
            RefreshViewControl();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        #endregion Callbacks

        /**
         *   Is ran as the register view is created
         */
        private bool initXMLRegData()
        {
            // Set the revision value, so that correct checkTargetExists can take place.
            m_driverclass.m_checkRevision = 8;
            // Only a DETECTED result continues. NOT_DETECTED and any other enum value show the
            // "Target not found" message and return false, so no register definitions are loaded.
            switch (m_driverclass.checkASICRevision())
            {
                case DriverClass.ASICREVISION.DETECTED:
                    break;
                case DriverClass.ASICREVISION.NOT_DETECTED:
                default:
                    MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                    return false; // Return early
            } // Revision is detected, so continue

            //---Configure register data
            string refData = System.Configuration.ConfigurationManager.AppSettings["VSM_WaveTool-XML-ADPD"];
            // A missing or empty "VSM_WaveTool-XML-ADPD" setting is normalised to an empty string
            // and passed to m_rc.Initialize anyway. The two branches differ only in the error text
            // logged when Initialize returns false.
            if (string.IsNullOrEmpty(refData))
            {
                refData = "";
                if (!m_rc.Initialize(refData))
                {
                    ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to find the encrypted XML file, {0}, exiting program.", refData), true);
                    return false;
                }
            }
            else
            {
                if (!m_rc.Initialize(refData))
                {
                    ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to find XML file, {0}, exiting program.", refData), true);
                    return false;
                }
            }
            // True means the revision was detected and m_rc.Initialize accepted the register data.
            return true;
        }

        /// <summary>
        /// Re-reads from the device only the registers queued in the two pending lists, then
        /// discards the pending edits. Registers in regControlList get just a value read. Those in
        /// regNamesList also get their field view updated.
        /// </summary>
        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Sets the transfer application type to ADPD_WAVE before the reads, as the refresh-all
            // menu does.
            m2m2_class.ApplicationType = Telritix.NetworkTransferClass.UART_M2M2CommandClass.APPLICATION_TYPE.ADPD_WAVE;
            btn_apply.UseVisualStyleBackColor = true;

            for (int i = 0; i < regControlList.Count; i++)
                m_rc.I2CGetRegisterValue(regControlList[i], true);

            for (int i = 0; i < regNamesList.Count; i++)
            {
                m_rc.I2CGetRegisterValue(regNamesList[i], true);
                m_rc.UpdateFieldView(regNamesList[i]);
            }

            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                dgRegisters.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // The controls are redrawn only when at least one register was re-read. With both
            // lists empty, the refresh only resets colours and input boxes.
            if (regNamesList.Count != 0 || regControlList.Count != 0)
                RefreshViewControl();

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

            //Group B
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

            //led current trim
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

            // Both lists are emptied after the reads so that the next refresh or apply starts with
            // no pending registers.
            regControlList.Clear();
            regNamesList.Clear();

            tb_RegAddress.Clear();
            tb_RegValue.Clear();
            btn_apply.Enabled = false;
            is_applyclick = false;

            // Moving focus to the layout panel takes it off any edited control, so no control
            // still has focus after the reset.
            tableLayoutPanel1.Select();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes the high-level settings to the device, one setting at a time. Each block compares
        /// a cached field with its control and calls that setting's writer only when they differ.
        /// Unchanged settings cause no register traffic.
        /// </summary>
        public void UpdateDeviceRegisters()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


            //---Sampling Frequency
            if ((decimal)(Samp_Frequency) != num_sampfrequency.Value)
            {
                // A sampling-frequency or decimation change also calls UpdateSamplingFrequency
                // after the write.
                Write_Sampling_Frequency();
                UpdateSamplingFrequency();
            }
            if (dec_rate != cmb_decrate.SelectedIndex)
            {
                Write_DecRate();
                UpdateSamplingFrequency();
            }

            //---LED Drivers-----------------
            //Slot A,B Led Selection
            if (Led_selectA != cmb_LedSelect_A.SelectedIndex)
            {
                // The LED selection for each slot is compared by combo index, not by text.
                LEDselectA();
            }
            if (Led_selectB != cmb_LedSelect_B.SelectedIndex)
            {
                LEDselectB();
            }
            //Led1,2,3 Fine Currents
            if (Track_Led1 != trb_led1.Value)
            {
                // For the fine trims, the cache is updated before the LED_TRIM field write
                // (ILED1_FINE, ILED2_FINE, ILED3_FINE). A failed write is therefore not retried by
                // a later call.
                Track_Led1 = trb_led1.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED1_FINE", Track_Led1);
            }
            if (Track_Led2 != trb_led2.Value)
            {
                Track_Led2 = trb_led2.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED2_FINE", Track_Led2);
            }
            if (Track_Led3 != trb_led3.Value)
            {
                Track_Led3 = trb_led3.Value;
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED3_FINE", Track_Led3);
            }
            //Led1,2,3 Coarse Currents 
            if (Ledcurrent1_index != cmb_ledcoarse1.SelectedIndex || LedPercent1_index != cmb_ledscalefactor1.SelectedIndex)
            {
                // Changing either the coarse index or the scale-factor index triggers one combined
                // LED current write for that LED.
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

            //Slot A,B Led Status
            if (Led_statusA != cmb_ledstatus_A.SelectedIndex)
            {
                LEDStatusA();
            }
            if (Led_statusB != cmb_ledstatus_B.SelectedIndex)
            {
                LEDStatusB();
            }
            //Slot A,B Pulse Period
            if ((decimal)(Pulse_PeriodA) != num_pulseA.Value)
            {
                // Pulse period, pulse width/offset, AFE and float settings each compare a decimal
                // control against the int cache, with the int cast to decimal for the comparison.
                Write_PulsePeriod_A();

            }
            if ((decimal)(Pulse_PeriodB) != (num_pulseB.Value))
            {
                Write_PulsePeriod_B();

            }
            //Slot A,B Pulse Width, Pulse Offset
            if ((decimal)(Pulse_WidthA) != numpulsewidth_A.Value || (decimal)(Pulse_OffsetA) != num_pulseOffsetA.Value)
            {
                write_pulsewidth_offset_A();
            }
            if ((decimal)(Pulse_WidthB) != (num_PulsewidthB.Value) || (decimal)(Pulse_OffsetB) != (num_pulseOffsetB.Value))
            {
                write_pulsewidth_offset_B();
            }
            //Slot A,B AFE Width,AFE Offset,AFE Fine Offset
            if (AFE_FineOffsetA != (int)(num_AFEfineOffsetA.Value) || (decimal)(AFE_OffsetA) != num_AFEoffsetA.Value || (decimal)(AFE_WidthA) != numAFEwidth_A.Value)
            {
                // Any change to AFE fine offset, AFE offset or AFE width rewrites all three slot-A
                // AFE settings together, and the same holds for slot B.
                write_AFEcontrols_A();
            }
            if ((decimal)(AFE_FineOffsetB) != (num_AFEfineOffsetB.Value) || (decimal)(AFE_OffsetB) != (num_AFEoffsetB.Value) || (decimal)(AFE_WidthB) != ((num_AFEwidthB.Value)))
            {
                write_AFEcontrols_B();
            }
            //Slot A,B Float Width1
            //generate Float Width1 if value has changed
            if ((decimal)(FloatwidthA) != num_floatwidthA.Value)
            {
                write_FloatWidthA();

            }
            if ((decimal)(FloatwidthB) != num_floatwidthB.Value)
            {
                write_FloatWidthB();

            }
            //Slot A,B Float Width2
            if ((decimal)Float2timeA != num_float2timeA.Value)
            {
                write_Float2timeA();
            }
            if ((decimal)Float2timeB != num_float2timeB.Value)
            {
                write_Float2timeB();
            }
            //Slot A,B TIA Gain
            if (TIA_selectedGain_A != cmb_TIAgain_A.SelectedIndex)
            {
                // TIA gain is compared by combo index, as the LED selections are.
                TIAgainA();
            }
            if (TIA_selectedGain_B != cmb_TIAgain_B.SelectedIndex)
            {
                TIAgainB();
            }

            //---Sampling Frequency
            if ((decimal)(Samp_Frequency) != num_sampfrequency.Value)
            {
                // The sampling frequency is checked a second time after all other writes. It is
                // written again only if the cache still differs from the control at this point.
                Write_Sampling_Frequency();
                UpdateSamplingFrequency();
            }

            //---Calculate Power
            try
            {
                // Power is recomputed after the writes. Any exception is only printed to the
                // console, so a power-calculation error does not stop the update or leave the wait
                // cursor set.
                Calculate_power();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception " + ex);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        #region Legacy Function
        /// <summary>
        /// Reads INT_AVG_MODE, puts the selected decimation index into the two bit ranges given as
        /// 4–6 and 8–10, and writes the result back.
        /// </summary>
        private void Write_DecRate()
        {
            int rateval = Convert.ToInt32(cmb_decrate.SelectedIndex);
            // Both bit ranges are changed in the current register value, which keeps the
            // register's other bits as read.
            value = (UInt16)m_rc.I2CGetRegisterValue("INT_AVG_MODE");

            value = (UInt16)(m_bvc.setBitValues(value, rateval, 4, 6));
            value = (UInt16)(m_bvc.setBitValues(value, rateval, 8, 10));
            // The write is skipped when the combined value is not below MAX_VAL.
            if (value < MAX_VAL)
                m_rc.I2CSetRegisterValue("INT_AVG_MODE", value);

            // dec_rate is updated even when the write was skipped. Because of that,
            // UpdateDeviceRegisters does not call this again until the selection changes.
            dec_rate = rateval;
        }

        /// <summary>
        /// Computes LED1's displayed current as base × fine × scale and also shows the fine slider
        /// value as its tooltip. Example: coarse 2 gives base 50.3 + 19.8×2 = 89.9. Fine 10 gives
        /// 0.74 + 0.022×10 = 0.96. Scale index 1 gives 1.0 on either chip branch. The product 89.9
        /// × 0.96 × 1.0 = 86.304 is shown as "86.30".
        /// </summary>
        private void led1_final_current_change()
        {
            int coarse_value = cmb_ledcoarse1.SelectedIndex;
            int fine_value = trb_led1.Value;
            this.toolTip1.SetToolTip(this.trb_led1, fine_value.ToString());
            int percent_scale_index = cmb_ledscalefactor1.SelectedIndex;
            //Now calculate the coarse and fine combination value
            float base_val = (float)50.3 + (19.8f * coarse_value);
            float fine_factor = ((float)(0.74)) + (0.022f * fine_value);
            float percent_scale_factor = 0;
            // The scale formula depends on the chip id. At 0x916 or above, index 0 gives 0.1.
            // Below 0x916, index 0 gives 0.4. Both give 1.0 at index 1. With coarse 0 and fine 0
            // on the newer branch, the readout is 50.3 × 0.74 × 0.1 = 3.72.
            if (m_driverclass.chipid >= 0x916)
                percent_scale_factor = 0.1f + 0.9f * percent_scale_index;
            else
                percent_scale_factor = 0.4f + 0.6f * percent_scale_index;
            //Now set the tool strips for showing the final current
            tb_final_led1.Text = (base_val * fine_factor * percent_scale_factor).ToString("F2");
        }
        /// <summary>
        /// Same calculation as for LED1, using LED2's coarse combo, fine slider and scale combo,
        /// and writing the result to tb_final_led2.
        /// </summary>
        private void led2_final_current_change()
        {
            int coarse_value = cmb_ledcoarse2.SelectedIndex;
            int fine_value = trb_led2.Value;
            this.toolTip1.SetToolTip(this.trb_led2, fine_value.ToString());
            int percent_scale_index = cmb_ledscalefactor2.SelectedIndex;
            //Now calculate the coarse and fine combination value
            float base_val = (float)50.3 + (19.8f * coarse_value);
            float fine_factor = ((float)(0.74)) + (0.022f * fine_value);
            float percent_scale_factor = 0;
            if (m_driverclass.chipid >= 0x916)
                percent_scale_factor = 0.1f + 0.9f * percent_scale_index;
            else
                percent_scale_factor = 0.4f + 0.6f * percent_scale_index;
            //Now set the tool strips for showing the final current
            tb_final_led2.Text = (base_val * fine_factor * percent_scale_factor).ToString("F2");
        }
        /// <summary>
        /// Same calculation as for LED1, using LED3's controls and writing the result to
        /// tb_final_led3.
        /// </summary>
        private void led3_final_current_change()
        {
            int coarse_value = cmb_ledcoarse3.SelectedIndex;
            int fine_value = trb_led3.Value;
            this.toolTip1.SetToolTip(this.trb_led3, fine_value.ToString());
            int percent_scale_index = cmb_ledscalefactor3.SelectedIndex;
            //Now calculate the coarse and fine combination value
            float base_val = (float)50.3 + (19.8f * coarse_value);
            float fine_factor = ((float)(0.74)) + (0.022f * fine_value);
            float percent_scale_factor = 0;
            if (m_driverclass.chipid >= 0x916)
                percent_scale_factor = 0.1f + 0.9f * percent_scale_index;
            else
                percent_scale_factor = 0.4f + 0.6f * percent_scale_index;
            //Now set the tool strips for showing the final current
            tb_final_led3.Text = (base_val * fine_factor * percent_scale_factor).ToString("F2");
        }
        /// <summary>
        /// Writes LED1's coarse drive setting through LED_Current, using the "SLOTA_LED_DIS" and
        /// "LED1_DRV" field names and the coarse combo index.
        /// </summary>
        private void LEDCurrent1()
        {
            string base_field = "";
            string secondary_field = "";
            int driver_num = 0;

            base_field = "SLOTA_LED_DIS";
            secondary_field = "LED1_DRV";
            driver_num = cmb_ledcoarse1.SelectedIndex;
            // The cached index is set before the write so that UpdateDeviceRegisters treats this
            // coarse selection as applied.
            Ledcurrent1_index = driver_num;
            LED_Current(base_field, secondary_field, driver_num);
        }

        /// <summary>
        /// Writes LED2's coarse drive setting through LED_Current, using the same base field as
        /// LED1 and the "LED2_DRV" field with cmb_ledcoarse2's index. The index is cached in
        /// Ledcurrent2_index first.
        /// </summary>
        private void LEDCurrent2()
        {
            string base_field = "";
            string secondary_field = "";
            int driver_num = 0;

            base_field = "SLOTA_LED_DIS";
            secondary_field = "LED2_DRV";
            driver_num = cmb_ledcoarse2.SelectedIndex;
            Ledcurrent2_index = driver_num;
            LED_Current(base_field, secondary_field, driver_num);
        }
        #endregion
    }
}
