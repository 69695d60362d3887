/*
 * Builds and refreshes the register grid and the high-level configuration controls of the
 * HighLevel form. CreateView wires the grid's context menu and events, binds the grid to
 * m_rc.m_regBindingList, and loads register definitions only while
 * uarttransferclass.is_xmlinitialized is false. It then copies the numeric control values into the
 * timing fields and sets which controls are visible or enabled from the connection, logging and
 * configuration state. slotmode_change reads a device register and maps it onto the slot A/B combo
 * boxes, and getEnabledSlotType reads those combos back. SlotMode_Refresh, slotmode_change and
 * UpdateNumOfPulse write exceptions to the console instead of raising them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Configuration;

using Analog.Generic;
using Analog.Register;
using Analog.CfgSupport;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
using Analog.DriverClasses;

using Analog.NetworkTransferClass;

using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;




namespace Analog.Views
{
    public partial class HighLevel : MetroForm 
    {
        /// <summary>
        /// Sets up the view in a fixed order: the grid is bound to the register list before
        /// registers are loaded, and the timing fields and combo selections are set before
        /// RefreshViewControl, Calculate_power and dgRegistersUpdate read the form state.
        /// </summary>
        public void CreateView()
        {
          
            m_views = ViewsMEFHandler.Instance;
            m_rc.cln();

            //************* inserting Refresh and Refresh all to context Strip*************
            ContextMenuStrip context = new ContextMenuStrip();
            // Refresh All gets F5 as its shortcut and shows it in the menu text; the context strip
            // built below holds five items.
            this.mnuRefreshAll.ShortcutKeys = Keys.F5;
            this.mnuRefreshAll.ShowShortcutKeys = true;
            mnuShowHex = new ToolStripMenuItem("Show Hex");
            mnuShowHex.Click += new EventHandler(this.menuShowHex_Click);
            menuRefresh.Click += new EventHandler(this.menuRefresh_Click);
            mnuRefreshAll.Click += new EventHandler(this.mnuRefreshAll_Click);
            menuRegisterDump.Click += new EventHandler(this.menuRegisterDump_Click);
            menuRegisterDumpInfo.Click += new EventHandler(this.menuRegisterDumpInfo_Click);
            context.Items.AddRange(new ToolStripItem[] { menuRefresh, mnuRefreshAll, mnuShowHex, menuRegisterDump,menuRegisterDumpInfo });
            this.dgRegisters.ContextMenuStrip = context;
            // End menus
            this.dgRegisters.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(dgRegisters_CellToolTipTextNeeded);

            this.mtbSlotControl.SelectedIndex = 0;
            
            // Turning sorting off keeps the grid rows in the order the binding list supplies them.
            foreach (DataGridViewColumn c in dgRegisters.Columns)
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            
            this.dgRegisters.DataSource = this.m_rc.m_regBindingList;
            this.dgRegisters.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(dgRegisters_CellToolTipTextNeeded);
            this.dgRegisters.CellClick += new DataGridViewCellEventHandler(dgRegisters_CellClick);
            
            //if sensorboard 3.0 then register loading is not required
            if (!uarttransferclass.is_sensorboard3 ) 
            {
                UpdateFieldView(0);
            }
           
            //To remove the HighLevelTab Config if it is hidden
            this.tab_Config.SelectedIndex = TemplateViewClass.Properties.Settings.Default.ConfigTabIndex;
            // The Contains check means the tab is removed and is_HighLevelConfig_hidden is set
            // only when the page is still present.
            if (TemplateViewClass.Properties.Settings.Default.Is_HighLevelConfig_hidden_ADPD)
            {
                if (tab_Config.TabPages.Contains(tbp_HighlevelConfig))
                {
                    this.tab_Config.TabPages.Remove(tbp_HighlevelConfig);
                    is_HighLevelConfig_hidden = true;
                }
            }
            //check if XML is initialized then dont do the operation as it is alread been previously initialize
            if (!uarttransferclass.is_xmlinitialized)
            {
                // A failed register load disconnects the bridge and tells the user; the steps
                // after this branch still run.
                if (!initXMLRegData())
                {
                    m_rc.DisconnectBridge();
                    MetroMessageBox.Show(this, "Register Load Failed");
                }
                // nSize depends on the link: BIT_POSITION_14 over BLE, 50 for an optical VSM type
                // over UART, and 23 otherwise.
                if (uarttransferclass.is_BLE_connected)
                {
                    m_rc.nSize = BIT_POSITION_14;
                }
                else
                {
                    if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.OPTICAL)
                        m_rc.nSize = 50;
                    else
                        m_rc.nSize = 23;
                }


                //load the registers when application is first loaded - since finding the update time  
                //is time consuming load it through code rather than binding it to cell_paint event                          
                m_rc.UpdateRegisterView("All", true);
               
                
            }
            
            this.dgRegisters.Enabled = true;
            // If the grid has fewer than two columns, the indexer throws; ExceptionPrint logs the
            // error and setup carries on.
            try
            {
                this.dgRegisters.Columns[0].ReadOnly = true;
                this.dgRegisters.Columns[1].ReadOnly = false;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
            // Snapshots the numeric control values into fields that later calculations use.
            Samp_Frequency = (int)num_sampfrequency.Value;
            Pulse_PeriodA = (int)num_pulseA.Value;
            Pulse_PeriodB = (int)num_pulseB.Value;
            AFE_WidthA = (int)num_AFEwidthA.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;
            // The fine offset is stored as a whole count of 31.25 steps, truncated toward zero:
            // 100 / 31.25 = 3.2, which is kept as 3.
            AFE_FineOffsetA = (decimal)((int)(num_AFEfineOffsetA.Value / (decimal)31.25));
            AFE_FineOffsetB = (decimal)((int)(num_AFEfineOffsetB.Value / (decimal)31.25));
            Pulse_WidthA = (int)num_pulsewidthA.Value;
            Pulse_WidthB = (int)num_pulsewidthB.Value;
            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;
            FloatwidthA = (int)num_floatwidthA.Value;
            FloatwidthB = (int)num_floatwidthB.Value;
            Float1timeA = (int)num_float1timeA.Value;
            Float1timeB = (int)num_float1timeB.Value;
            Float2timeA = (int)num_float2timeA.Value;
            Float2timeB = (int)num_float2timeB.Value;
            
            // Because && binds tighter than ||, the slots are locked when the ADPD subscriber is
            // present with a log file open, or whenever IsLogApplyBtnClicked is set.
            if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") && uarttransferclass.is_LogfileOpen  || uarttransferclass.IsLogApplyBtnClicked)
            {
                //if logging is enabled then the slot must be disabled
                cmb_slotAselect.Enabled = false;
                cmb_slotBselect.Enabled = false;
            }
            else
            {
                cmb_slotAselect.Enabled = true;
                cmb_slotBselect.Enabled = true;
            }

            // Setting SelectedIndex last means both coarse LED combos end on index 0, whatever
            // SelectedItem matched.
            cmb_ledcoarse_slotB.SelectedItem = LEDCurrentValues_1[0];              
            cmb_ledcoarse_slotB.SelectedIndex = 0;
            cmb_ledcoarse_slotA.SelectedItem = LEDCurrentValues_1[0];           
            cmb_ledcoarse_slotA.SelectedIndex = 0;
            cmb_scale_factor_A.SelectedIndex = 0;
            RefreshViewControl();
            Calculate_power();
            // Every row is reset to black text before colorchange_black(false) runs, so no earlier
            // highlighting carries over.
            for (int rows = 0; rows < dgRegisters.RowCount; rows++)
            {
                this.dgRegisters.Rows[rows].DefaultCellStyle.ForeColor = Color.Black;
            }
            colorchange_black(false);
            btn_apply.Enabled = false;
            // Clearing regControlList with the apply button disabled means no pending edits
            // survive a rebuild of the view.
            regControlList.Clear();
            btn_apply.Enabled = false;
            // AppSettings returns null for a missing key, which falls into the else branch; both
            // branches put the sample-frequency and decimation controls at the same positions.
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
            {
                this.label14.Visible = true;
                this.label41.Visible = true;
                this.label42.Visible = true;
                this.label43.Visible = true;
                this.label44.Visible = true;
                this.lblCalcODR.Visible = true;
                this.lblMeasODR.Visible = true;
                this.lblDroppedSamp.Visible = true;
                this.num_sampfrequency.Location = new Point(164, 19);
                this.cmb_decrate.Location = new Point(164, 44);
            }
            else
            {
                this.lbl_floatwidthA.Visible = false;
                this.lbl_floatwidthB.Visible = false;
                this.num_floatwidthA.Visible = false;
                this.num_floatwidthB.Visible = false;
                this.num_sampfrequency.Location = new Point(164, 19);
                this.cmb_decrate.Location = new Point(164, 44);
            }
            dgRegistersUpdate(0);
            // This check runs after the logging check, so an open PPG session disables the slot
            // combos even if that earlier branch enabled them.
            if (m_driverclass.is_ppgopen)
            {
                cmb_slotAselect.Enabled = false;
                cmb_slotBselect.Enabled = false;
            }
            // Tooltips and the pulse counts are refreshed last, after the register list holds its
            // values.
            ApplyToolTips();
            UpdateNumOfPulse();
            // Invalidate, Update and Refresh together make the grid repaint now, so it does not
            // wait for the next message-loop pass.
            dgRegisters.Invalidate();
            dgRegisters.Update();
            dgRegisters.Refresh();
            // Moves focus to the label so no input control starts out focused.
            lbl_loadedDCFG.Select();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clears the manual register address and value boxes, disables Apply and calls
        /// colorchange_black with true.
        /// </summary>
        public void Highlevel_color_change()
        {
            tb_RegAddress.Clear();
            tb_RegValue.Clear();
            btn_apply.Enabled = false;
            colorchange_black(true);
        }
        /// <summary>
        /// Has the event-handler signature so it can be attached to control events. It re-reads the
        /// binding-list entries at positions 1, 3, 4, 5, 6, 20 and 23, then recomputes power from
        /// the refreshed values.
        /// </summary>
        public void SlotMode_Refresh(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
               
                m_rc.DoBindingListRegisterRefresh(1);
                m_rc.DoBindingListRegisterRefresh(3);
                m_rc.DoBindingListRegisterRefresh(4);
                m_rc.DoBindingListRegisterRefresh(5);
                m_rc.DoBindingListRegisterRefresh(6);
                m_rc.DoBindingListRegisterRefresh(20); 
                m_rc.DoBindingListRegisterRefresh(23); 

                Calculate_power();
                
                Cursor.Current = Cursors.Default;
            }
          
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
            }
        }

        /// <summary>
        /// Returns false when the revision check or register initialisation fails or throws (the
        /// exception is written to the console).
        /// </summary>
        private bool initXMLRegData()
        {
            try
            {

                // m_checkRevision is set before checkASICRevision is called.
                m_driverclass.m_checkRevision = 8;
                // Only R0 is accepted; every other revision, UNKNOWN included, shows the
                // target-not-found message and returns false.
                switch( m_driverclass.checkASICRevision() )
                {
                    case DriverClass.ASICREVISION.R0: // same asic rev
                        break;
                    case DriverClass.ASICREVISION.UNKNOWN:
                    default:
                        MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                        return false;
                }
                // Register definitions are initialised for ADPD only after the revision check has
                // passed.
                if (m_rc.Initialize(InitializeRegisters.ADPD) == false)
                {
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name,
                        String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "ADPD"), true);
                    return false;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return false;
            }

            return true;

        }
        
        
        /// <summary>
        /// Which of the two slots are on, as derived from the slot combo boxes by
        /// getEnabledSlotType.
        /// </summary>
        public enum SLOT_ENABLED_STATE
        {
            NONE,
            SLOTA_ENABLED,
            SLOTB_ENABLED,
            SLOTAB_ENABLED
        }

        /// <summary>
        /// A slot counts as enabled when its combo text differs from slotSLOT_OFF; when both combos
        /// show slotSLOT_OFF, none of the three branches match and NONE is returned.
        /// </summary>
        public SLOT_ENABLED_STATE getEnabledSlotType()
        {
            if ((cmb_slotAselect.Text != slotSLOT_OFF) && (cmb_slotBselect.Text == slotSLOT_OFF))
            {
                return SLOT_ENABLED_STATE.SLOTA_ENABLED;
            }
            else if ((cmb_slotAselect.Text == slotSLOT_OFF) && (cmb_slotBselect.Text != slotSLOT_OFF))
            {
                return SLOT_ENABLED_STATE.SLOTB_ENABLED;
            }
            else if ((cmb_slotAselect.Text != slotSLOT_OFF) && (cmb_slotBselect.Text != slotSLOT_OFF))
            {
                return SLOT_ENABLED_STATE.SLOTAB_ENABLED;
            }

            return SLOT_ENABLED_STATE.NONE;
        }


        /// <summary>
        /// Reads two bytes from register 0x11 and sets both slot combos to match the mode found
        /// there. Mode values not listed in the switch leave the current selections unchanged.
        /// </summary>
        public void slotmode_change()
        {
            try
            {
                int value = 0;
                int mode = 0;
                byte[] d = new byte[2];
                byte[] regs = new byte[1];
                regs[0] = 0x11;
                bool sta = this.uarttransferclass.ReadRegister(regs, 0x02, out d);
                // The first byte is the low byte: d = {0x31, 0x01} gives value 0x0131.
                value = (d[0] | (d[1] << 8));
                // A failed read yields -1, which matches no case, so the combos stay as they were.
                mode = sta ? m_bvc.getBitValues(value, 0, 8) : -1;
                switch (mode)
                {
                    // Each case maps one mode value to a pair of combo indexes; for example, 0x19
                    // selects index 1 for slot A and index 4 for slot B.
                    case 0x11:
                        cmb_slotAselect.SelectedIndex = 0;
                        cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0x19:
                        cmb_slotAselect.SelectedIndex = 1;
                        cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0x5:
                        cmb_slotAselect.SelectedIndex = 2;
                        cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0x9:
                        cmb_slotAselect.SelectedIndex = 3;
                        cmb_slotBselect.SelectedIndex = 4;
                        break;
                    // Mode 0x0 puts both combos on index 4, the same index used for the unnamed
                    // slot in every single-slot case.
                    case 0x0:
                        cmb_slotAselect.SelectedIndex = 4;
                        cmb_slotBselect.SelectedIndex = 4;
                        break;
                    case 0x120:
                        cmb_slotAselect.SelectedIndex = 4;
                        cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0x1A0:
                        cmb_slotAselect.SelectedIndex = 4;
                        cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0x060:
                        cmb_slotAselect.SelectedIndex = 4;
                        cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0x0A0:
                        cmb_slotAselect.SelectedIndex = 4;
                        cmb_slotBselect.SelectedIndex = 3;
                        break;
                    case 0x131:
                        cmb_slotAselect.SelectedIndex = 0;
                        cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0x1B1:
                        cmb_slotAselect.SelectedIndex = 0;
                        cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0x071:
                        cmb_slotAselect.SelectedIndex = 0;
                        cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0x0B1:
                        cmb_slotAselect.SelectedIndex = 0;
                        cmb_slotBselect.SelectedIndex = 3;
                        break;
                    case 0x139:
                        cmb_slotAselect.SelectedIndex = 1;
                        cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0x1B9:
                        cmb_slotAselect.SelectedIndex = 1;
                        cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0x079:
                        cmb_slotAselect.SelectedIndex = 1;
                        cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0x0B9:
                        cmb_slotAselect.SelectedIndex = 1;
                        cmb_slotBselect.SelectedIndex = 3;
                        break;
                    case 0x125:
                        cmb_slotAselect.SelectedIndex = 2;
                        cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0x1A5:
                        cmb_slotAselect.SelectedIndex = 2;
                        cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0x65:
                        cmb_slotAselect.SelectedIndex = 2;
                        cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0xA5:
                        cmb_slotAselect.SelectedIndex = 2;
                        cmb_slotBselect.SelectedIndex = 3;
                        break;
                    case 0x129:
                        cmb_slotAselect.SelectedIndex = 3;
                        cmb_slotBselect.SelectedIndex = 0;
                        break;
                    case 0x1A9:
                        cmb_slotAselect.SelectedIndex = 3;
                        cmb_slotBselect.SelectedIndex = 1;
                        break;
                    case 0x69:
                        cmb_slotAselect.SelectedIndex = 3;
                        cmb_slotBselect.SelectedIndex = 2;
                        break;
                    case 0xA9:
                        cmb_slotAselect.SelectedIndex = 3;
                        cmb_slotBselect.SelectedIndex = 3;
                        break;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
            }
        }

        /// <summary>
        /// Reads the pulse-period values by name from the binding list and passes
        /// getBitValues(value, 8, BIT_POSITION_15) to uarttransferclass as the pulse counts. If the
        /// B lookup throws, the A count has already been updated and is kept.
        /// </summary>
        public void UpdateNumOfPulse()
        {
            int value = 0;
            try
            {
                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_A");
                this.uarttransferclass.numOfPulseA = m_bvc.getBitValues(value, 8, BIT_POSITION_15);
                value = m_rc.m_regBindingList.GetValueInt32("PULSE_PERIOD_B");
                this.uarttransferclass.numOfPulseB = m_bvc.getBitValues(value, 8, BIT_POSITION_15);
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
            }
        }
    }
}
