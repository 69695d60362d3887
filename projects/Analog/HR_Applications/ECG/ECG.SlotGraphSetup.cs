/*
 * Keeps the ECG control in step with the device. It loads the sampling-rate and ECG-type registers
 * into combo boxes, rebuilds the plot-slot list from the device's slot configuration, turns a
 * chosen slot into stream and decimation settings, converts the device date into a tick count, and
 * sets up the two ZedGraph panes. The state is shared through uarttransferclass,
 * GenerateM2M2Commands and the HighLevelADPDCL instance, which these methods write and read in
 * turn. Coolidge_getSlot_Update fills cmb_getSlot_A with the same slot strings that
 * GraphGUI_Update switches on and getActiveSlot filters. GraphGUI_Update reads registers through
 * GetRegValue and writes the title through DataXYPane, which ZedGraph_Initialize assigns. Most
 * methods catch exceptions and print them to the console instead of passing them on.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using Analog.Views;
using static Analog.Views.HR_Applications;
using MetroFramework.Controls;
using ZedGraph;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.DataClass;
using System.Drawing;
using System.Text;

namespace HR_Applications.ECG
{
    public partial class ECG : UserControl, HRApplicationsInterface
    {

        /// <summary>
        /// Loads cb_fs_selection with the sampling rates on offer, reads register 0x02 into
        /// ECG_TYPE and register 0x00 into ECG_FS, and selects the matching combo entries. The
        /// index chosen for a given rate depends on which rate list was loaded first, so the
        /// list-building step must come before the register reads.
        /// </summary>
        public void ECG_ReadReg()
        {
            try
            {
                bool fStatus;
                byte filter_status = 0;
                // The list depends on the EDA filter only when all three conditions hold: an
                // ADPD107 device, an EDA subscriber, and an open log file. In every other case the
                // ten 50 Hz-step rates are loaded.
                if (uarttransferclass.is_ADPD107_device
                    && uarttransferclass.fsSubscriberList.Contains("SENSOREDA_APPLICATION")
                    && uarttransferclass.is_LogfileOpen)
                {
                    cb_fs_selection.Items.Clear();
                    // Read_EDA_Filter fills filter_status by reference. Status 0 loads the ten
                    // rates from 50 to 500 Hz. Status 1 loads the four rates 60, 120, 240 and 480
                    // Hz. Any other value leaves the list empty after the Clear.
                    fStatus = uarttransferclass.Read_EDA_Filter(ref filter_status);

                    if (filter_status == 0)
                    {
                        cb_fs_selection.Items.Add("50Hz");
                        cb_fs_selection.Items.Add("100Hz");
                        cb_fs_selection.Items.Add("150Hz");
                        cb_fs_selection.Items.Add("200Hz");
                        cb_fs_selection.Items.Add("250Hz");
                        cb_fs_selection.Items.Add("300Hz");
                        cb_fs_selection.Items.Add("350Hz");
                        cb_fs_selection.Items.Add("400Hz");
                        cb_fs_selection.Items.Add("450Hz");
                        cb_fs_selection.Items.Add("500Hz");
                    }
                    else if (filter_status == 1)
                    {
                        cb_fs_selection.Items.Add("60Hz");
                        cb_fs_selection.Items.Add("120Hz");
                        cb_fs_selection.Items.Add("240Hz");
                        cb_fs_selection.Items.Add("480Hz");
                    }
                    System.Threading.Thread.Sleep(5);
                }
                else
                {
                    cb_fs_selection.Items.Clear();
                    cb_fs_selection.Items.Add("50Hz");
                    cb_fs_selection.Items.Add("100Hz");
                    cb_fs_selection.Items.Add("150Hz");
                    cb_fs_selection.Items.Add("200Hz");
                    cb_fs_selection.Items.Add("250Hz");
                    cb_fs_selection.Items.Add("300Hz");
                    cb_fs_selection.Items.Add("350Hz");
                    cb_fs_selection.Items.Add("400Hz");
                    cb_fs_selection.Items.Add("450Hz");
                    cb_fs_selection.Items.Add("500Hz");
                }

                // ECG_TYPE 1 selects index 0. Any other value, including 2 and unexpected ones,
                // selects index 1.
                RegAddr = 0x02; //For ECG_TYPE
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_TYPE);
                if (ECG_TYPE == 1)
                {
                    cb_ecgtype.SelectedIndex = 0;
                }
                else if (ECG_TYPE == 2)
                {
                    cb_ecgtype.SelectedIndex = 1;
                }
                else
                {
                    cb_ecgtype.SelectedIndex = 1;
                }

                System.Threading.Thread.Sleep(5);
                RegAddr = 0x00; //For FS_type
                // ECG_FS is turned into a list position, not looked up by text. A rate that
                // appears in both families, such as 100 or 120, lands on the same index. Only
                // 200/240 and 400/480 check filter_status, because their positions differ between
                // the two lists.
                ReadStatus = uarttransferclass.ECG_ReadRegister(RegAddr, ref ECG_FS);
                if (ECG_FS == 50 || ECG_FS == 60)
                {
                    cb_fs_selection.SelectedIndex = 0;
                }
                else if (ECG_FS == 100 || ECG_FS == 120)
                {
                    cb_fs_selection.SelectedIndex = 1;
                }
                else if (ECG_FS == 150)
                {
                    cb_fs_selection.SelectedIndex = 2;
                }
                else if (ECG_FS == 200 || ECG_FS == 240)
                {
                    // With filter_status 1 the list is 60, 120, 240, 480, so a read of 240 selects
                    // index 2. With filter_status 0 a read of 200 selects index 3, which is
                    // "200Hz".
                    if (filter_status == 0)
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                    else
                    {
                        cb_fs_selection.SelectedIndex = 2;
                    }

                }
                else if (ECG_FS == 250)
                {
                    cb_fs_selection.SelectedIndex = 4;
                }
                else if (ECG_FS == 300)
                {
                    cb_fs_selection.SelectedIndex = 5;
                }
                else if (ECG_FS == 350)
                {
                    cb_fs_selection.SelectedIndex = 6;
                }
                else if (ECG_FS == 400 || ECG_FS == 480)
                {
                    // 480 sits at index 3 of the four-entry list. 400 sits at index 7 of the
                    // ten-entry list. For example, filter_status 1 and ECG_FS 480 select "480Hz".
                    if (filter_status == 0)
                    {
                        cb_fs_selection.SelectedIndex = 7;
                    }
                    else
                    {
                        cb_fs_selection.SelectedIndex = 3;
                    }
                }
                else if (ECG_FS == 450)
                {
                    cb_fs_selection.SelectedIndex = 8;
                }
                else if (ECG_FS == 500)
                {
                    cb_fs_selection.SelectedIndex = 9;
                }
                else
                {
                    // Any rate not handled above falls back to index 1, and ECG_FS is overwritten
                    // with 100, so later code sees a known value.
                    cb_fs_selection.SelectedIndex = 1;
                    ECG_FS = 100;
                }

            }
            catch (Exception error_message)
            {
                // This catch is also reached when an index is set on an empty or too-short list,
                // for example when filter_status was neither 0 nor 1. Any assignments after the
                // failing one are then skipped.
                Console.WriteLine(error_message.Message);
            }
        }

        /// <summary>
        /// Rebuilds cmb_getSlot_A from the device's current slot configuration. Index 0 is always
        /// "PLOT_OFF", followed by each slot that getActiveSlot accepts. The method then restores
        /// the previous plot choice, or forces the view to stop when nothing plottable remains.
        /// </summary>
        private void Coolidge_getSlot_Update()
        {
            try
            {
                // Clears the per-slot settings for all twelve slots, indices 0 to 11, which match
                // SLOT_A to SLOT_L elsewhere in this file, before the device is queried again.
                for (int i = 0; i < 12; i++)
                {
                    uarttransferclass.cl_settings.active_slot[i] = false;
                    uarttransferclass.cl_settings.dark_size[i] = 0;
                    uarttransferclass.cl_settings.signal_size[i] = 0;
                    uarttransferclass.cl_settings.impulse[i] = 0;
                    uarttransferclass.cl_settings.channel_num[i] = 0;
                }

                // The combo box and counters are rebuilt only when GetSlot_List exists. If it is
                // null, the combo keeps its old items and the stop checks at the end use that old
                // state.
                if (GenerateM2M2Commands.GetSlot_List != null)
                {
                    cmb_getSlot_A.Items.Clear();
                    GenerateM2M2Commands.GetSlot_List.Clear();
                    // Zeroes the per-slot counters for A to L in the three groups so the values
                    // from the previous query do not remain.
                    GenerateM2M2Commands.GetD_A = 0;
                    GenerateM2M2Commands.GetD_B = 0;
                    GenerateM2M2Commands.GetD_C = 0;
                    GenerateM2M2Commands.GetD_D = 0;
                    GenerateM2M2Commands.GetD_E = 0;
                    GenerateM2M2Commands.GetD_F = 0;
                    GenerateM2M2Commands.GetD_G = 0;
                    GenerateM2M2Commands.GetD_H = 0;
                    GenerateM2M2Commands.GetD_I = 0;
                    GenerateM2M2Commands.GetD_J = 0;
                    GenerateM2M2Commands.GetD_K = 0;
                    GenerateM2M2Commands.GetD_L = 0;
                    GenerateM2M2Commands.GetS_A = 0;
                    GenerateM2M2Commands.GetS_B = 0;
                    GenerateM2M2Commands.GetS_C = 0;
                    GenerateM2M2Commands.GetS_D = 0;
                    GenerateM2M2Commands.GetS_E = 0;
                    GenerateM2M2Commands.GetS_F = 0;
                    GenerateM2M2Commands.GetS_G = 0;
                    GenerateM2M2Commands.GetS_H = 0;
                    GenerateM2M2Commands.GetS_I = 0;
                    GenerateM2M2Commands.GetS_J = 0;
                    GenerateM2M2Commands.GetS_K = 0;
                    GenerateM2M2Commands.GetS_L = 0;
                    GenerateM2M2Commands.GetCH_A = 0;
                    GenerateM2M2Commands.GetCH_B = 0;
                    GenerateM2M2Commands.GetCH_C = 0;
                    GenerateM2M2Commands.GetCH_D = 0;
                    GenerateM2M2Commands.GetCH_E = 0;
                    GenerateM2M2Commands.GetCH_F = 0;
                    GenerateM2M2Commands.GetCH_G = 0;
                    GenerateM2M2Commands.GetCH_H = 0;
                    GenerateM2M2Commands.GetCH_I = 0;
                    GenerateM2M2Commands.GetCH_J = 0;
                    GenerateM2M2Commands.GetCH_K = 0;
                    GenerateM2M2Commands.GetCH_L = 0;

                    //reset
                    lowPowerGetslot_List.Clear();

                    // Order matters here. The device is queried for slot configuration and power,
                    // and only then are the window's slot-enable and low-power states updated.
                    // After that, GetSlot_List is read, so the filter below sees current power
                    // flags.
                    uarttransferclass.Coolidge_getSlot();//get dcfg
                    uarttransferclass.get_Slot_Power();
                    System.Threading.Thread.Sleep(10);
                    highlevelwindow.Update_SlotEnable();
                    System.Threading.Thread.Sleep(10);

                    highlevelwindow.Update_SlotLowPower();

                    //for flexible option while switching between Real time plot and ADPD_View plot
                    cmb_getSlot_A.Items.Insert(0, "PLOT_OFF");

                    // An empty slot list means nothing can be plotted. If a stream is running, it
                    // is stopped.
                    if (GenerateM2M2Commands.GetSlot_List.Count > 0)
                    {
                        foreach (var slot in GenerateM2M2Commands.GetSlot_List)
                        {
                            //only active slot will added to combo box
                            string getActiveSlotString = getActiveSlot(slot);
                            // getActiveSlot returns "" for a slot whose power-status flag is set,
                            // so only slots with a cleared flag enter both the list and the combo.
                            if (getActiveSlotString != "")
                            { //only low power slot added in this list,so that only low power slot will fill in this list. 
                                lowPowerGetslot_List.Add(getActiveSlotString);
                                cmb_getSlot_A.Items.Add(getActiveSlotString);
                            }
                        }
                    }
                    else
                    {
                        if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked)
                        {
                            OnClickStop();
                        }
                    }

                    // A count above 1 means at least one real slot follows "PLOT_OFF".
                    if (cmb_getSlot_A.Items.Count > 1)
                    {
                        if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked)
                        {
                            // While streaming, the combo is enabled just long enough to set the
                            // selection and then disabled again, so the user cannot change the
                            // slot mid-stream.
                            cmb_getSlot_A.Enabled = true;

                            if (lowPowerGetslot_List.Contains(uarttransferclass.plot_a))
                            {
                                // The +1 skips the "PLOT_OFF" entry at index 0. For example, with
                                // lowPowerGetslot_List = [SLOT_B, SLOT_D] and plot_a "SLOT_D",
                                // IndexOf gives 1 and the combo selects index 2. If plot_a is not
                                // in the list, "PLOT_OFF" is selected.
                                cmb_getSlot_A.SelectedIndex = lowPowerGetslot_List.IndexOf
                                (uarttransferclass.plot_a) + 1;
                            }
                            else
                            {
                                cmb_getSlot_A.SelectedIndex = 0;
                            }
                            cmb_getSlot_A.Enabled = false;


                        }
                        else
                        {
                            if (lowPowerGetslot_List.Contains(uarttransferclass.plot_a))
                            {
                                cmb_getSlot_A.SelectedIndex = lowPowerGetslot_List.IndexOf
                                (uarttransferclass.plot_a) + 1;
                            }
                            else
                            {
                                cmb_getSlot_A.SelectedIndex = 0;
                            }
                        }
                    }
                    else  //only PLOT_OFF available in getslot
                    {
                        cmb_getSlot_A.SelectedIndex = 0;
                    }
                }

                // A running stream whose selection ended on "PLOT_OFF" forces the HR Apps view to
                // stop. This does not happen on the MultiSlot View tab. isForceStopView is raised
                // only for the duration of the Update call.
                if ((m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked) &&
                    cmb_getSlot_A.SelectedIndex == 0 && m_CurrentTabName != "MultiSlot View")
                {
                    uarttransferclass.isForceStopView = true;
                    m_views.Update("HR Apps", true);
                    uarttransferclass.isForceStopView = false;
                }
                else if (m_CurrentTabName == "MultiSlot View"
                    && m_driverclass.is_adpd_playclicked && lowPowerGetslot_List.Count == 0)
                {
                    // On the MultiSlot View tab, an ADPD stream is stopped only when no plottable
                    // slot is left.
                    OnClickStop();
                }

            }
            catch (Exception error_message)
            {
                Console.WriteLine("Slot" + error_message);
            }
        }
        /// <summary>
        /// Runs the slot refresh on the UI thread. When called from another thread, it invokes the
        /// window's ADPD_ViewgetSlotDelValue delegate through this control. Otherwise it runs
        /// Coolidge_getSlot_Update directly.
        /// </summary>
        private void Coolidge_getSlotUpdateUi()
        {
            try
            {
                if (m_instance.InvokeRequired)
                {
                    this.Invoke(highlevelwindow.ADPD_ViewgetSlotDelValue);
                }
                else
                {
                    Coolidge_getSlot_Update();
                }
            }
            catch (Exception error_message)
            {
                Console.WriteLine(error_message.Message);
            }
        }

        /// <summary>
        /// Reads a register through the window's GetRegisterValue_dcfg and returns its value as an
        /// int. RegAddr holds the address low byte first, as BitConverter.GetBytes produces it on a
        /// little-endian machine. Only the first two bytes are used. Returns 0 when the read fails
        /// or yields no bytes.
        /// </summary>
        public int GetRegValue(byte[] RegAddr)
        {
            highlevelwindow = HighLevelADPDCL.Instance;
            byte[] registerValue;
            int regValue = 0;
            string modeType = "";
            byte[] SamplingRegAnalogAPI = new byte[2];
            try
            {
                // Swaps the address into high-byte-first order. For example, 0x120 gives bytes
                // [0x20, 0x01, ...], which are sent as [0x01, 0x20].
                SamplingRegAnalogAPI[0] = RegAddr[1];
                SamplingRegAnalogAPI[1] = RegAddr[0];
                registerValue = highlevelwindow.GetRegisterValue_dcfg(SamplingRegAnalogAPI);

                if (registerValue != null && registerValue.Length > 0)
                {
                    // The returned bytes are reversed, then written as two-digit hex. For example,
                    // a reply of [0x34, 0x12] becomes "1234", which parses to 0x1234 = 4660.
                    Array.Reverse(registerValue);
                    StringBuilder hex = new StringBuilder(registerValue.Length);
                    foreach (byte b in registerValue)
                    {
                        hex.Append(String.Format("{0:x2}", b));
                    }
                    modeType = hex.ToString();
                }
                // If nothing came back, modeType is still empty and regValue ends as 0 either way,
                // because of the catch.
                regValue = Convert.ToInt32(modeType, 16);
            }
            catch (Exception error_message)
            {
                Console.WriteLine(error_message.Message);
            }
            return regValue;
        }

        /// <summary>
        /// Maps the chosen plot-A slot onto stream 1. It sets the pane title, the slot number 1 to
        /// 12 (0 for off), the status code, and the decimation factor taken from the slot's
        /// register. Stream 2 is always switched off. plotB is only stored.
        /// </summary>
        private void GraphGUI_Update(string plotA, string plotB)
        {
            int operatingmode = 0;
            int Decimate = 0;
            string modeType = "None";
            try
            {
                byte[] SlotRegisterAddr = new byte[2];
                highlevelwindow = HighLevelADPDCL.Instance;
                // Stores the selections that this call is applying.
                prev_index_getSlot_A = plotA;
                prev_index_getSlot_B = plotB;


                switch (plotA)
                {
                    case "PLOT_OFF":
                        this.DataXYPane.Title.Text = "PLOT_OFF vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 0;
                        highlevelwindow.Sampling_DecimateA = 0;
                        modeType = "";
                        uarttransferclass.sts_plot_a = "PLOT_OFF";
                        break;

                    case "SLOT_A":
                        this.DataXYPane.Title.Text = "SLOT_A vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 1;
                        // Each slot's register block is 0x20 above the previous one. SLOT_A is
                        // 0x100, SLOT_B is 0x120, and so on up to SLOT_L at 0x100 + 11 × 0x20 =
                        // 0x260.
                        SlotRegisterAddr = BitConverter.GetBytes(0x100);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('A');
                        // Decimate is what m_bvc.getBitValues returns for bit range 14 to 14 of
                        // the register value, read here and in the same way in every slot case
                        // below.
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SA";
                        break;
                    case "SLOT_B":
                        this.DataXYPane.Title.Text = "SLOT_B vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 2;
                        SlotRegisterAddr = BitConverter.GetBytes(0x120);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('B');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SB";
                        break;
                    case "SLOT_C":
                        this.DataXYPane.Title.Text = "SLOT_C vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 3;
                        SlotRegisterAddr = BitConverter.GetBytes(0x140);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('C');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SC";
                        break;
                    case "SLOT_D":
                        this.DataXYPane.Title.Text = "SLOT_D vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 4;
                        SlotRegisterAddr = BitConverter.GetBytes(0x160);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('D');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SD";
                        break;
                    case "SLOT_E":
                        this.DataXYPane.Title.Text = "SLOT_E vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 5;
                        SlotRegisterAddr = BitConverter.GetBytes(0x180);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('E');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SE";
                        break;
                    case "SLOT_F":
                        this.DataXYPane.Title.Text = "SLOT_F vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 6;
                        SlotRegisterAddr = BitConverter.GetBytes(0x1A0);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('F');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SF";
                        break;
                    case "SLOT_G":
                        this.DataXYPane.Title.Text = "SLOT_G vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 7;
                        SlotRegisterAddr = BitConverter.GetBytes(0x1C0);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('G');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SG";
                        break;
                    case "SLOT_H":
                        this.DataXYPane.Title.Text = "SLOT_H vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 8;
                        SlotRegisterAddr = BitConverter.GetBytes(0x1E0);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('H');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SH";
                        break;
                    case "SLOT_I":
                        this.DataXYPane.Title.Text = "SLOT_I vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 9;
                        SlotRegisterAddr = BitConverter.GetBytes(0x200);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('I');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SI";
                        break;
                    case "SLOT_J":
                        this.DataXYPane.Title.Text = "SLOT_J vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 10;
                        SlotRegisterAddr = BitConverter.GetBytes(0x220);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('J');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SJ";
                        break;
                    case "SLOT_K":
                        this.DataXYPane.Title.Text = "SLOT_K vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 11;
                        SlotRegisterAddr = BitConverter.GetBytes(0x240);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('K');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SK";
                        break;
                    case "SLOT_L":
                        this.DataXYPane.Title.Text = "SLOT_L vs Time";
                        uarttransferclass.CoolidgeStream1_SlotNum = 12;
                        SlotRegisterAddr = BitConverter.GetBytes(0x260);
                        operatingmode = GetRegValue(SlotRegisterAddr);
                        modeType = highlevelwindow.Slot_Opmode_determination('L');
                        Decimate = m_bvc.getBitValues(operatingmode, 14, 14);
                        uarttransferclass.sts_plot_a = "SL";
                        break;


                }
                // Stream 2 is cleared on every call, whatever plotB holds.
                uarttransferclass.CoolidgeStream2_SlotNum = 0;
                highlevelwindow.Sampling_DecimateB = 0;
                uarttransferclass.sts_plot_b = "PLOT2_OFF";

                // A Decimate of 1 sets Sampling_DecimateA to 2, and anything else sets it to 1.
                // "PLOT_OFF" keeps the 0 set in its case. A plotA outside the switch leaves
                // Decimate at 0, so it gets 1.
                if (Decimate == 1)
                {
                    Decimate = 0;
                    if (plotA != "PLOT_OFF")
                        highlevelwindow.Sampling_DecimateA = 2;
                }

                else
                {
                    if (plotA != "PLOT_OFF")
                        highlevelwindow.Sampling_DecimateA = 1;
                }


            }
            catch (Exception error_message)
            {
                Console.WriteLine(error_message.Message);
            }
        }

        /// <summary>
        /// Sets current_modeA from the combo text. Any slot name gives "Coolidge", and "PLOT_OFF"
        /// gives "ADPDDrv_SLOT_OFF".
        /// </summary>
        public void slot_Graph_Disp()
        {

            if ((cmb_getSlot_A.Text != "PLOT_OFF"))
            {
                uarttransferclass.current_modeA = "Coolidge";
            }
            else if (cmb_getSlot_A.Text == "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
            }
        }

        //Active slot detection based on deselecting the slot.
        private string getActiveSlot(string slot)
        {
            // Returns the slot name unchanged when its entry in sbool_slotPowerStatus is false,
            // with SLOT_A at index 0 through SLOT_L at index 11. Otherwise, or for any other name,
            // it returns "".
            string activeSlot = "";
            try
            {
                switch (slot)
                {

                    case "SLOT_A":
                        if (!highlevelwindow.sbool_slotPowerStatus[0])
                            activeSlot = slot;
                        break;
                    case "SLOT_B":
                        if (!highlevelwindow.sbool_slotPowerStatus[1])
                            activeSlot = slot;
                        break;
                    case "SLOT_C":

                        if (!highlevelwindow.sbool_slotPowerStatus[2])
                            activeSlot = slot;
                        break;
                    case "SLOT_D":
                        if (!highlevelwindow.sbool_slotPowerStatus[3])
                            activeSlot = slot;
                        break;
                    case "SLOT_E":
                        if (!highlevelwindow.sbool_slotPowerStatus[4])
                            activeSlot = slot;
                        break;
                    case "SLOT_F":
                        if (!highlevelwindow.sbool_slotPowerStatus[5])
                            activeSlot = slot;
                        break;
                    case "SLOT_G":
                        if (!highlevelwindow.sbool_slotPowerStatus[6])
                            activeSlot = slot;
                        break;
                    case "SLOT_H":
                        if (!highlevelwindow.sbool_slotPowerStatus[7])
                            activeSlot = slot;
                        break;
                    case "SLOT_I":
                        if (!highlevelwindow.sbool_slotPowerStatus[8])
                            activeSlot = slot;
                        break;
                    case "SLOT_J":
                        if (!highlevelwindow.sbool_slotPowerStatus[9])
                            activeSlot = slot;
                        break;
                    case "SLOT_K":
                        if (!highlevelwindow.sbool_slotPowerStatus[10])
                            activeSlot = slot;
                        break;
                    case "SLOT_L":
                        if (!highlevelwindow.sbool_slotPowerStatus[11])
                            activeSlot = slot;
                        break;
                }
            }
            catch (Exception error_message)
            {
                Console.WriteLine(error_message.Message);
            }
            return activeSlot;
        }

        /// <summary>
        /// Converts the device date in uarttransferclass (Year, Month, Day, TZ_sec) into seconds
        /// since the start of 2000, adjusted by the time-zone offset, and stores seconds ×
        /// frequency_resolution in G_PMDateTimeTicks. Returns -1 when the offset check fails and 0
        /// otherwise, including after a caught exception.
        /// </summary>
        public int GetDateTime()
        {
            try
            {
                ushort i;
                int noDays = 0;
                long seconds;
                bool isLeapYr;

                //compute no. of days until current months
                noDays = uarttransferclass.Day - 1;
                isLeapYr = DateTime.IsLeapYear(uarttransferclass.Year);

                // Adds whole months before the current one. It picks row 1 of DaysInMonth for a
                // leap year and row 0 otherwise, based on the current year.
                for (i = 1; i < uarttransferclass.Month; i++)
                {
                    if (isLeapYr)
                    {
                        noDays = noDays + DaysInMonth[1, i - 1];
                    }
                    else
                    {
                        noDays = noDays + DaysInMonth[0, i - 1];
                    }
                }
                //compute no. of days until current year
                for (i = 2000; i < uarttransferclass.Year; i++)
                {
                    // Adds whole years from 2000 up to, but not including, the current year, using
                    // DaysInYear[1] for leap years and DaysInYear[0] otherwise.
                    isLeapYr = DateTime.IsLeapYear(i);
                    if (isLeapYr)
                    {
                        noDays = noDays + DaysInYear[1];
                    }
                    else
                    {
                        noDays = noDays + DaysInYear[0];
                    }
                }
                //compute no. of days until in Epoch form , Seconds from the given date/time
                seconds = (long)noDays * 24 * 60 * 60;

                // A negative TZ_sec adds its magnitude, and a positive one subtracts it. For
                // example, at 1 January 2000 the count is 0 s: TZ_sec −3600 gives 3600 s, while
                // TZ_sec 3600 returns -1.
                int TimeZone = Math.Abs(uarttransferclass.TZ_sec);
                if (uarttransferclass.TZ_sec < 0)
                {
                    seconds += TimeZone;
                    if (seconds < TimeZone)
                    {
                        return -1;
                    }
                }
                else
                {
                    // The check comes before the subtraction, so seconds never goes below zero in
                    // this branch.
                    if (seconds < TimeZone)
                    {
                        return -1;
                    }
                    seconds -= TimeZone;
                }
                // G_PMDateTimeTicks is left unchanged on any early return or exception.
                G_PMDateTimeTicks = seconds * frequency_resolution;
            }
            catch (Exception error_message)
            {
                Console.WriteLine(error_message.Message);
            }
            return 0;
        }
        /// <summary>
        /// Recomputes the axis ranges of both the ECG and heart-rate graphs, then requests a
        /// repaint so that newly added points appear.
        /// </summary>
        public void GraphRedraw()
        {
            try
            {
                zedGraph_ECG.AxisChange();
                zedGraph_ECG.Invalidate();

                zedGraph_HR.AxisChange();
                zedGraph_HR.Invalidate();
            }
            catch (Exception error_message)
            {
                Console.WriteLine(error_message.Message);
            }
        }

        /// <summary>
        /// Configures both graph panes with linear sample-count X axes, fixed font sizes and
        /// colours, and their titles. It keeps references to the panes in DataXYPane and
        /// DataXYPane_HR for later title updates. The ECG Y-axis title comes from strAmp.
        /// </summary>
        public void ZedGraph_Initialize()
        {
            try
            {
                DataXYPane = zedGraph_ECG.GraphPane;
                DataXYPane.Title.Text = "ECG Graph";
                DataXYPane.XAxis.Type = AxisType.Linear;
                DataXYPane.XAxis.Title.Text = "Samples";
                DataXYPane.XAxis.Title.FontSpec.Size = 13;
                DataXYPane.YAxis.Title.FontSpec.Size = 13;
                DataXYPane.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane.XAxis.Scale.FontSpec.Size = 13;
                DataXYPane.YAxis.Scale.FontSpec.Size = 13;
                DataXYPane.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                // With scaling off, font sizes stay at the values set here instead of growing or
                // shrinking with the pane.
                DataXYPane.IsFontsScaled = false;
                DataXYPane.YAxis.Title.Text = strAmp;

                DataXYPane_HR = zedGraph_HR.GraphPane;
                DataXYPane_HR.Title.Text = "HeartRate";
                DataXYPane_HR.Title.FontSpec.Size = 12;
                DataXYPane_HR.XAxis.Type = AxisType.Linear;
                DataXYPane_HR.XAxis.Title.Text = "Samples";
                DataXYPane_HR.XAxis.Title.FontSpec.Size = 12;
                DataXYPane_HR.YAxis.Title.FontSpec.Size = 12;
                DataXYPane_HR.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_HR.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                DataXYPane_HR.Title.FontSpec.FontColor = Color.SteelBlue;
                DataXYPane_HR.XAxis.Scale.FontSpec.Size = 12;
                DataXYPane_HR.YAxis.Scale.FontSpec.Size = 12;
                DataXYPane_HR.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                DataXYPane_HR.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                DataXYPane_HR.IsFontsScaled = false;
                DataXYPane_HR.YAxis.Title.Text = "Heart Rate";

            }
            catch (Exception error_message)
            {
                Console.WriteLine(error_message.Message);
            }

        }

        /// <summary>
        /// Removes every curve from both graphs. Titles and axis settings stay as
        /// ZedGraph_Initialize left them.
        /// </summary>
        private void clearZedgraphListItems()
        {
            try
            {
                zedGraph_ECG.GraphPane.CurveList.Clear();
                zedGraph_HR.GraphPane.CurveList.Clear();
            }
            catch (Exception error_message)
            {
                Console.WriteLine("Exception in clearGraphListItems = " + error_message.Message);
            }
        }

    }
}
