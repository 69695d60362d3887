/*
 * Holds the sensor-selection logic of a MetroForm sub-window that reads and drives a device
 * through uarttransferclass and m2m2_class. The ReadReg methods read register values and map them
 * onto combo-box indexes. The CheckedChanged handlers enforce which sensor boxes may be combined,
 * enable or grey out each sensor's controls, and add or remove application-type names in
 * uarttransferclass.FS_SUB_List. Sensor_Start and Sensor_Stop walk the checked boxes and set
 * m2m2_class.ApplicationType before each transfer call, so that shared field decides which
 * application every command reaches. The field ecg_fs_index carries the chosen ECG rate index
 * between the register read, the ECG and EDA handlers and the rebuilt rate list.
 */
using Analog.NetworkTransferClass;
using Analog.DriverClass;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UARTBridge;
using ViewsImporter;

namespace VSM_Tool
{
    public partial class FS_Sub_Window : MetroForm
    {
       /// <summary>
       /// Reads ECG register 0x02 into the ecg_type field and register 0x00 into ecg_fs, selects
       /// the matching entries in cb_ecgtype and cb_fs_selection, and copies the rate selection
       /// into ecg_fs_index. Any exception skips the remaining steps, including an index beyond the
       /// item count of either combo box.
       /// </summary>
       public void ECG_ReadReg()
       {
           try
           {
               byte reg_addr = 0;
               bool fs_status = false;
               reg_addr = 0x02;
               fs_status = uarttransferclass.ECG_ReadRegister(reg_addr, ref ecg_type);
               // A type of 1 selects index 0; 2 and every other value select index 1.
               if (ecg_type == 1)
               {
                   cb_ecgtype.SelectedIndex = 0;
               }
               else if (ecg_type == 2)
               {
                   cb_ecgtype.SelectedIndex = 1;
               }
               else
               {
                   cb_ecgtype.SelectedIndex = 1;
               }
               reg_addr = 0x00;
               fs_status = uarttransferclass.ECG_ReadRegister(reg_addr, ref ecg_fs);
               // With EDA checked, the rate must be one of four values, 60, 120, 240 or 480,
               // mapped to indexes 0 to 3. Any other value leaves the previous selection standing,
               // and that selection is what reaches ecg_fs_index.
               if (cb_eda.Checked)
               {
                   if (ecg_fs == 60)
                   {
                       cb_fs_selection.SelectedIndex = 0;
                   }
                   else if (ecg_fs == 120)
                   {
                       cb_fs_selection.SelectedIndex = 1;
                   }
                   else if (ecg_fs == 240)
                   {
                       cb_fs_selection.SelectedIndex = 2;
                   }
                   else if (ecg_fs == 480)
                   {
                       cb_fs_selection.SelectedIndex = 3;

                   }
               }

               else
               {
                   // Without EDA the rates run from 50 to 500 in steps of 50, so the index is rate
                   // / 50 - 1: 250 gives index 4. Unlisted values fall back to index 1, the 100
                   // entry of the list that the ECG and EDA handlers build.
                   if (ecg_fs == 50)
                   {
                       cb_fs_selection.SelectedIndex = 0;
                   }
                   else if (ecg_fs == 100)
                   {
                       cb_fs_selection.SelectedIndex = 1;
                   }
                   else if (ecg_fs == 150)
                   {
                       cb_fs_selection.SelectedIndex = 2;
                   }
                   else if (ecg_fs == 200)
                   {
                       cb_fs_selection.SelectedIndex = 3;
                   }
                   else if (ecg_fs == 250)
                   {
                       cb_fs_selection.SelectedIndex = 4;
                   }
                   else if (ecg_fs == 300)
                   {
                       cb_fs_selection.SelectedIndex = 5;
                   }
                   else if (ecg_fs == 350)
                   {
                       cb_fs_selection.SelectedIndex = 6;
                   }
                   else if (ecg_fs == 400)
                   {
                       cb_fs_selection.SelectedIndex = 7;
                   }
                   else if (ecg_fs == 450)
                   {
                       cb_fs_selection.SelectedIndex = 8;
                   }
                   else if (ecg_fs == 500)
                   {
                       cb_fs_selection.SelectedIndex = 9;
                   }
                   else
                   {
                       cb_fs_selection.SelectedIndex = 1;
                   }
               }
               // Kept so the ECG and EDA handlers can reselect this rate after they clear and
               // refill cb_fs_selection.
               ecg_fs_index = cb_fs_selection.SelectedIndex;
           }
           catch (Exception info)
           {
               // Only the message is printed, and the method returns void, so the caller cannot
               // tell that the read stopped early.
               Console.WriteLine(info.Message);
           }
       }
       /// <summary>
       /// Only on an ADPD107 device: reads the EDA filter setting and shows 1 as index 1, and 0 or
       /// any other value as index 0. Unlike ECG_ReadReg, it has no try block, so exceptions reach
       /// the caller.
       /// </summary>
       public void EDA_ReadReg()
       {
           bool fs_status;
           byte eda_filter = 0;
           if (uarttransferclass.is_ADPD107_device == true)
           {
               fs_status = uarttransferclass.Read_EDA_Filter(ref eda_filter);
               if(eda_filter == 0)
               {
                   cmb_eda_filter.SelectedIndex = 0;
               }
               else if(eda_filter == 1)
               {
                   cmb_eda_filter.SelectedIndex = 1;
               }
               else
               {
                   cmb_eda_filter.SelectedIndex = 0;
               }
           }
       }
       /// <summary>
       /// Reads two lcfg registers and selects the matching entries. Values outside the listed ones
       /// leave the current selection unchanged, and no try block surrounds these calls.
       /// </summary>
       public void PPG_ReadReg()
       {
           UInt32 hrm_rate = 0;
           byte hrm_reg = 0x06;
           uarttransferclass.Read_lcfgRegister(hrm_reg, ref hrm_rate);
           // Register 0x06 maps 25 to index 0 and 50 to index 1.
           if(hrm_rate == 25)
           {
               cmb_hrm_InputRate.SelectedIndex = 0;
           }
           else if(hrm_rate == 50)
           {
               cmb_hrm_InputRate.SelectedIndex = 1;
           }
           byte agc_reg = 0x03;
           UInt32 agc_rate = 0;
           uarttransferclass.Read_lcfgRegister(agc_reg, ref agc_rate);
           // Register 0x03 accepts two values per entry: 631 or 1607 select index 0, and 759 or
           // 1735 select index 1.
           if(agc_rate == 631 || agc_rate == 1607)
           {
               cmb_agc.SelectedIndex = 0;
           }
           else if(agc_rate == 759 || agc_rate == 1735)
           {
               cmb_agc.SelectedIndex = 1;
           }
       }

       /// <summary>
       /// Starts every checked application by setting the shared m2m2_class.ApplicationType and
       /// then calling Sensor_Start, which takes its target from that field, so each assignment
       /// must come directly before its call. The boxes are tested independently, so one pass can
       /// start several applications, in the order written here.
       /// </summary>
       public void Sensor_Start()
       {
           if(cb_adpd.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
               uarttransferclass.Sensor_Start();
           }
           if(cb_adxl.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
               uarttransferclass.Sensor_Start();
           }
           if(cb_ecg.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ECG;
               uarttransferclass.Sensor_Start();
           }
           if(cb_temp.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE;
               uarttransferclass.Sensor_Start();
           }
           if (cb_eda.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.EDA;
               uarttransferclass.Sensor_Start();
           }
           // Companion applications start in a second pass, after the primary ones: ECG also
           // starts LCFG, or ADPD on an ADPD185 device. Each box sends its own start, so with ECG,
           // temperature and EDA all checked on a non-ADPD185 device, LCFG is started three times.
           if (cb_ecg.Checked == true)
           {
               
               if (uarttransferclass.is_ADPD185_device == false)
               {
                   m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.LCFG;
                   uarttransferclass.Sensor_Start();
               }
               else
               {
                   m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
                   uarttransferclass.Sensor_Start();
               }
           }
           if (cb_temp.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.LCFG;
               uarttransferclass.Sensor_Start();
           }
           if (cb_eda.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.LCFG;
               uarttransferclass.Sensor_Start();
           }
           if (cb_agc.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.AGC;
               uarttransferclass.Sensor_Start();
           }
           // PPG starts PPG, then ADPD and ADXL; the pedometer box starts PEDOMETER, then ADXL.
           // With both boxes checked, ADXL is started twice.
           if (cb_ppg.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG;
               uarttransferclass.Sensor_Start();
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
               uarttransferclass.Sensor_Start();
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
               uarttransferclass.Sensor_Start();
           }
           if (cb_pedo.Checked == true)
           {
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PEDOMETER;
               uarttransferclass.Sensor_Start();
               m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
               uarttransferclass.Sensor_Start();
           }
       }

       /// <summary>
       /// Mirrors Sensor_Start, but stops each checked application together with its companions
       /// straight after it rather than in a second pass: ECG then LCFG or ADPD, EDA then LCFG, PPG
       /// then ADPD and ADXL, pedometer then ADXL, and temperature then LCFG. Temperature is
       /// stopped near the end here rather than fourth.
       /// </summary>
       public void Sensor_Stop()
        {
            if (cb_adpd.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
                uarttransferclass.Sensor_Stop();
            }
            if (cb_adxl.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
                uarttransferclass.Sensor_Stop();
            }
            if (cb_ecg.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ECG;
                uarttransferclass.Sensor_Stop();
                // Uses the same device test as Sensor_Start, so an ADPD185 device has ADPD stopped
                // here in place of LCFG.
                if (uarttransferclass.is_ADPD185_device == false)
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.LCFG;
                    uarttransferclass.Sensor_Stop();
                }
                else
                {
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
                    uarttransferclass.Sensor_Stop();
                }
            }
            if (cb_eda.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.EDA;
                uarttransferclass.Sensor_Stop();
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.LCFG;
                uarttransferclass.Sensor_Stop();
            }
            if (cb_ppg.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG;
                uarttransferclass.Sensor_Stop();
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
                uarttransferclass.Sensor_Stop();
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
                uarttransferclass.Sensor_Stop();
            }
            if (cb_pedo.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PEDOMETER;
                uarttransferclass.Sensor_Stop();
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
                uarttransferclass.Sensor_Stop();
            }
            if (cb_temp.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.TEMPERATURE;
                uarttransferclass.Sensor_Stop();
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.LCFG;
                uarttransferclass.Sensor_Stop();
            }
            if (cb_agc.Checked == true)
            {
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.AGC;
                uarttransferclass.Sensor_Stop();
            }
        }

        /// <summary>
        /// Refuses an ADPD check while PPG is checked or either PPG view is open. Otherwise it
        /// enables or greys out the ADPD controls and adds or removes the ADPD application name in
        /// FS_SUB_List, leaving m2m2_class.ApplicationType set to ADPD as a side effect.
        /// </summary>
        private void cb_adpd_CheckedChanged(object sender, EventArgs e)
        {
            if ((cb_ppg.Checked == true) || (m_driverclass.is_ppgopen == true)|| (m_driverclass.is_ppg_ecgopen == true))
            {
                if (cb_adpd.Checked)
                {
                    // Setting Checked back to false raises this handler again; that nested call
                    // meets the same blocking condition with the box unchecked and does nothing,
                    // so FS_SUB_List is untouched.
                    cb_adpd.Checked = false;
                    MetroFramework.MetroMessageBox.Show(this, "PPG should be unchecked and PPG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.pnl_log_option.Select();
                }
            }
            else
            {
                if (cb_adpd.Checked)
                {
                    this.lbl_slotA.ForeColor = SystemColors.ControlText;
                    this.lbl_slotB.ForeColor = SystemColors.ControlText;
                    this.lbl_FS.ForeColor = SystemColors.ControlText;
                    this.lbl_IA.ForeColor = SystemColors.ControlText;
                    this.lbl_adpdFS.ForeColor = SystemColors.ControlText;

                    this.cmb_SlotModeA.Enabled=true;
                    this.cmb_SlotModeB.Enabled=true;
                    this.num_sampfrequency.Enabled=true;
                    this.cmb_decrate.Enabled = true;
                    this.gb_adpd.Enabled = true;
                    this.gb_ADPD_CFG.Enabled = true;
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
                    // The entry is the enum name, e.g. "ADPD", and the uncheck branch removes the
                    // same string.
                    uarttransferclass.FS_SUB_List.Add(m2m2_class.ApplicationType.ToString());
                }
                else
                {
                    this.lbl_slotA.ForeColor = SystemColors.ButtonShadow;
                    this.lbl_slotB.ForeColor = SystemColors.ButtonShadow;
                    this.lbl_adpdFS.ForeColor = SystemColors.ButtonShadow;
                    this.lbl_FS.ForeColor = SystemColors.ButtonShadow;
                    this.lbl_IA.ForeColor = SystemColors.ButtonShadow;

                    this.cmb_SlotModeA.Enabled=false;
                    this.cmb_SlotModeB.Enabled=false;
                    this.num_sampfrequency.Enabled=false;
                    this.cmb_decrate.Enabled=false;
                    this.gb_adpd.Enabled = false;
                    this.gb_ADPD_CFG.Enabled = false;
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADPD;
                    uarttransferclass.FS_SUB_List.Remove(m2m2_class.ApplicationType.ToString());
                }
                // Moves focus off the check box onto the log options panel, as every handler here
                // does after a change.
                this.pnl_log_option.Select();
            }
        }

        /// <summary>
        /// Follows the ADPD handler's pattern for the ADXL controls and the ADXL entry, blocked by
        /// the same PPG conditions.
        /// </summary>
        private void cb_adxl_CheckedChanged(object sender, EventArgs e)
        {
            if ((cb_ppg.Checked == true) || (m_driverclass.is_ppgopen == true) || (m_driverclass.is_ppg_ecgopen == true))
            {
                if (cb_adxl.Checked)
                {
                    cb_adxl.Checked = false;
                    MetroFramework.MetroMessageBox.Show(this, "PPG should be unchecked and PPG view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.pnl_log_option.Select();
                }
            }
            else
            {
                if (cb_adxl.Checked)
                {
                    this.lbl_adxlODR.ForeColor = SystemColors.ControlText;
                    this.gb_adxl.Enabled = true;
                    this.gb_adxl_cfg.Enabled = true;
                    this.cb_odr.Enabled = true;
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
                    uarttransferclass.FS_SUB_List.Add(m2m2_class.ApplicationType.ToString());
                }
                else
                {
                    this.lbl_adxlODR.ForeColor = SystemColors.ButtonShadow;
                    this.gb_adxl.Enabled = false;
                    this.gb_adxl_cfg.Enabled = false;
                    this.cb_odr.Enabled = false;
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ADXL;
                    uarttransferclass.FS_SUB_List.Remove(m2m2_class.ApplicationType.ToString());
                }
                this.pnl_log_option.Select();
            }
        }

        /// <summary>
        /// Rejects combining ECG with EDA when cb_ecgtype is at index 0, toggles the ECG controls
        /// and the ECG list entry, applies the ADPD185 PPG-and-ECG presets, reruns the EDA filter
        /// handler and, when EDA is off, rebuilds the ECG rate list.
        /// </summary>
        private void cb_ecg_CheckedChanged(object sender, EventArgs e)
        {
            bool apply_flag = false;
            // Records whether the apply button was red on entry. At the end, a button that was not
            // red is set to black, undoing any colour change made by events this handler triggers.
            if(btn_apply.ForeColor == Color.Red)
            {
                apply_flag = true;
            }
            if (cb_eda.Checked == true)
            {
                // With EDA checked, a type other than index 0 is allowed, but the type selector is
                // disabled so the user cannot switch it to index 0 while EDA is on.
                if (cb_ecgtype.SelectedIndex != 0)
                {
                    cb_ecgtype.Enabled = false;
                }
                else
                {
                    if (cb_eda.Checked)
                    {
                        // Checking ECG here is undone: the message shows first, then setting
                        // Checked to false re-enters this handler, which takes the early return
                        // below, so ECG is never added to FS_SUB_List.
                        if (cb_ecg.Checked)
                        {
                            MetroFramework.MetroMessageBox.Show(this, "ECG should be in MONITOR type", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cb_ecg.Checked = false;
                            cb_ecgtype.Enabled = false;
                            cb_fs_selection.Enabled = false;
                            return;
                        }
                        // With EDA checked and type index 0, every other change also returns here,
                        // before the controls and FS_SUB_List are updated.
                        this.pnl_log_option.Select();
                        return;
                    }
                }
            }
            if (cb_ecg.Checked == true)
            {
                this.lbl_ecgType.ForeColor = SystemColors.ControlText;
                this.lbl_ecgFS.ForeColor = SystemColors.ControlText;
                this.gb_ecg.Enabled = true;
                cb_fs_selection.Enabled = true;
                // The type selector stays disabled while EDA is checked.
                if (cb_eda.Checked != true)
                {
                    this.cb_ecgtype.Enabled = true;
                }
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ECG;
                uarttransferclass.FS_SUB_List.Add(m2m2_class.ApplicationType.ToString());
            }
            else
            {
                this.lbl_ecgType.ForeColor = SystemColors.ButtonShadow;
                this.lbl_ecgFS.ForeColor = SystemColors.ButtonShadow;
                this.gb_ecg.Enabled = false;
                this.cb_ecgtype.Enabled = false;
                cb_fs_selection.Enabled = false;
                m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.ECG;
                uarttransferclass.FS_SUB_List.Remove(m2m2_class.ApplicationType.ToString());
            }

            // On an ADPD185 device, with both PPG and ECG checked and the combined view not open,
            // the HRM rate, ECG type and ECG rate are forced to indexes 1, 0 and 0 and both group
            // boxes are disabled. ecg_fs_index is zeroed too, so a rebuild below reselects 50.
            if (uarttransferclass.is_ADPD185_device == true)
            {
                if ((cb_ppg.Checked == true) && (cb_ecg.Checked == true))
                {
                    if (m_driverclass.is_ppg_ecgopen != true)
                    {
                        cmb_hrm_InputRate.SelectedIndex = 1;
                        this.cb_ecgtype.SelectedIndex = 0;
                        cb_fs_selection.SelectedIndex = 0;
                        ecg_fs_index = 0;
                        this.gb_ecg.Enabled = false;
                        this.gb_ppg.Enabled = false;
                    }
                }
                else if (cb_ppg.Checked == true)
                {
                    this.gb_ppg.Enabled = true;
                }
                else if(cb_ecg.Checked == true)
                {
                    this.gb_ecg.Enabled = true;
                }
            }

            // Calls the EDA filter handler directly with null sender and arguments, so that
            // handler must not depend on either.
            cmb_eda_filter_SelectedIndexChanged(null, null);

            if (cb_eda.Checked == false)
            {
                // Clearing the items drops the selection, which ecg_fs_index restores at the end.
                // No try block surrounds this, so an index above 9 would throw out of the handler.
                cb_fs_selection.Items.Clear();
                cb_fs_selection.Items.Add("50");
                cb_fs_selection.Items.Add("100");
                cb_fs_selection.Items.Add("150");
                cb_fs_selection.Items.Add("200");
                cb_fs_selection.Items.Add("250");
                cb_fs_selection.Items.Add("300");
                cb_fs_selection.Items.Add("350");
                cb_fs_selection.Items.Add("400");
                // Inside this block cb_eda is unchecked, so this test always holds and the list
                // ends with ten rates, 50 to 500, matching the indexes ECG_ReadReg uses without
                // EDA.
                if ((cb_ecg.Checked == false) || (cb_eda.Checked == false))
                {
                    cb_fs_selection.Items.Add("450");
                    cb_fs_selection.Items.Add("500");
                }
                cb_fs_selection.SelectedIndex = ecg_fs_index;
            } 

            if(apply_flag == false)
            {
                btn_apply.ForeColor = Color.Black;
            }
            this.pnl_log_option.Select();
        }

        /// <summary>
        /// Applies the mirror of the ECG conflict rule, toggles the EDA controls and list entry,
        /// and then restores the ECG rate selection. Unlike in the ECG handler, the body is wrapped
        /// so that exceptions are only logged.
        /// </summary>
        private void cb_eda_CheckedChanged(object sender, EventArgs e)
        {
            bool apply_flag = false;
            if (btn_apply.ForeColor == Color.Red)
            {
                apply_flag = true;
            }
            try
            {
                // While ECG is checked, a type other than index 0 lets EDA proceed but disables
                // the type selector, and type index 0 blocks the EDA check.
                if (cb_ecg.Checked == true)
                {
                    if (cb_ecgtype.SelectedIndex != 0)
                    {
                        cb_ecgtype.Enabled = false;
                    }
                    else if (cb_eda.Checked)
                    {
                        if (cb_eda.Checked)
                        {
                            // Re-entering with Checked false runs the unchecked branch below. The
                            // list was never added to, so nothing is removed.
                            cb_eda.Checked = false;
                            MetroFramework.MetroMessageBox.Show(this, "ECG should be in MONITOR type", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.pnl_log_option.Select();
                            return;
                        }
                        return;
                    }
                }
                if (cb_eda.Checked == true)
                {
                    this.lbl_edaFiletr.ForeColor = SystemColors.ControlText;
                    this.gb_eda.Enabled = true;
                    this.cmb_eda_filter.Enabled = true;
                    // Indices above 3 fall back to 1 before the EDA rate selection is restored at
                    // 569. ecg_fs_index must be valid for whichever list cb_fs_selection holds by
                    // then, or the exception is only logged.
                    if (ecg_fs_index > 3)
                    {
                        ecg_fs_index = 1;
                    }

                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.EDA;
                    uarttransferclass.FS_SUB_List.Add(m2m2_class.ApplicationType.ToString());
                }
                else
                {
                    this.lbl_edaFiletr.ForeColor = SystemColors.ButtonShadow;
                    this.gb_eda.Enabled = false;
                    this.cmb_eda_filter.Enabled = false;
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.EDA;
                    uarttransferclass.FS_SUB_List.Remove(m2m2_class.ApplicationType.ToString());
                    // Unchecking EDA re-enables the ECG type selector if ECG is still checked.
                    if(cb_ecg.Checked == true)
                    {
                        this.cb_ecgtype.Enabled = true;
                    }
                }
                // Makes the same direct call with null arguments as the ECG handler.
                cmb_eda_filter_SelectedIndexChanged(null, null);
                // The rate list is rebuilt only with EDA off, and the 450 and 500 test below
                // always holds here, giving ten entries. With EDA on, cb_fs_selection keeps
                // whatever items it already holds.
                if (cb_eda.Checked == false)
                {
                    cb_fs_selection.Items.Clear();
                    cb_fs_selection.Items.Add("50");
                    cb_fs_selection.Items.Add("100");
                    cb_fs_selection.Items.Add("150");
                    cb_fs_selection.Items.Add("200");
                    cb_fs_selection.Items.Add("250");
                    cb_fs_selection.Items.Add("300");
                    cb_fs_selection.Items.Add("350");
                    cb_fs_selection.Items.Add("400");
                    if ((cb_ecg.Checked == false) || (cb_eda.Checked == false))
                    {
                        cb_fs_selection.Items.Add("450");
                        cb_fs_selection.Items.Add("500");
                    }
                }

                // Updates the ECG view through m_views only while that view is open.
                if(m_driverclass.is_ecgopen == true)
                {
                    m_views.Update("AD8233 ECG App", true); 
                }
                // An index beyond the current item count throws here and is caught below, where it
                // is only logged.
                cb_fs_selection.SelectedIndex = ecg_fs_index;
            }
            catch(Exception r)
            {
                // Only logged; the apply-button and focus steps after the catch still run.
                Console.WriteLine(r.Message);
            }

            if (apply_flag == false)
            {
                btn_apply.ForeColor = Color.Black;
            }
            this.pnl_log_option.Select();
        }

        /// <summary>
        /// Mirrors the ADPD and ADXL handlers: PPG is refused while ADPD or ADXL is checked or
        /// either of their views is open. Checking PPG adds both HRM and PPG to FS_SUB_List, and
        /// unchecking removes both.
        /// </summary>
        private void cb_ppg_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_adpd.Checked == true || cb_adxl.Checked == true||m_driverclass.is_adpdopen==true|| m_driverclass.is_adxlopen==true)
            {
                if (cb_ppg.Checked)
                {
                    // Re-entering with Checked false meets the same blocking condition with the
                    // box unchecked, so nothing else runs.
                    cb_ppg.Checked = false;
                    MetroFramework.MetroMessageBox.Show(this, "ADPD/ADXL should be unchecked and ADPD/ADXL view should be closed", "Incompatible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.pnl_log_option.Select();
                }
            }
            else
            {
                if (cb_ppg.Checked)
                {
                    this.lbl_ppgHRM.ForeColor = SystemColors.ControlText;
                    this.gb_ppg.Enabled = true;
                    this.gb_ppg_cfg.Enabled = true;
                    this.cmb_hrm_InputRate.Enabled = true;
                    // AGC and HRV stay disabled on a chest-strap device.
                    if(uarttransferclass.is_Cheststrap_device == false)
                    {
                        this.cb_agc.Enabled = true;
                        this.cb_hrv.Enabled = true;
                    }
                    else
                    {
                        this.cb_agc.Enabled = false;
                        this.cb_hrv.Enabled = false;
                    }
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.HRM;
                    uarttransferclass.FS_SUB_List.Add(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG;
                    uarttransferclass.FS_SUB_List.Add(m2m2_class.ApplicationType.ToString());
                }
                else
                {
                    this.lbl_ppgHRM.ForeColor = SystemColors.ButtonShadow;
                    this.gb_ppg.Enabled = false;
                    this.gb_ppg_cfg.Enabled = false;
                    // AGC and HRV are unchecked before being disabled, which raises their own
                    // CheckedChanged handlers.
                    if (cb_agc.Checked == true)
                    {
                        cb_agc.Checked = false;
                    }
                    if (cb_hrv.Checked == true)
                    {
                        cb_hrv.Checked = false;
                    }
                    this.cb_agc.Enabled = false;
                    this.cb_hrv.Enabled = false;
                    cmb_hrm_InputRate.Enabled = false;

                    // Both entries are removed in the same order they were added.
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.HRM;
                    uarttransferclass.FS_SUB_List.Remove(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.PPG;
                    uarttransferclass.FS_SUB_List.Remove(m2m2_class.ApplicationType.ToString());
                }
                // Applies the same ADPD185 presets as the ECG handler, but leaves ecg_fs_index as
                // it was.
                if (uarttransferclass.is_ADPD185_device == true)
                {
                    if ((cb_ppg.Checked == true) && (cb_ecg.Checked == true))
                    {
                        if (m_driverclass.is_ppg_ecgopen != true)
                        {
                            cmb_hrm_InputRate.SelectedIndex = 1;
                            this.cb_ecgtype.SelectedIndex = 0;
                            cb_fs_selection.SelectedIndex = 0;
                            this.gb_ecg.Enabled = false;
                            this.gb_ppg.Enabled = false;
                        }
                    }
                    else if (cb_ppg.Checked == true)
                    {
                        this.gb_ppg.Enabled = true;
                    }
                    else if (cb_ecg.Checked == true)
                    {
                        this.gb_ecg.Enabled = true;
                    }
                }
                this.pnl_log_option.Select();
            }
        }
    }
}
