/*
 * Refreshes the ECG view's slot selector and per-channel slot checkboxes from the device's current
 * slot setup, and turns a chosen slot into stream, register and decimation settings.
 * Coolidge_getSlot_Update clears the shared slot tables and asks the transfer class and high-level
 * window to reload slot and power state. It then fills cmb_getSlot_A with PLOT_OFF plus the slots
 * getActiveSlot lets through, and stops playback when nothing plottable remains.
 * Coolidge_getSlotUpdateUi brings that work onto the UI thread. GraphGUI_Update maps a slot name
 * to stream 1 settings through GetRegValue, and slot_Graph_Disp sets plot A's mode from the combo
 * box text.
 */
using System;
using System.ComponentModel.Composition;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using bitmapeditor;
using MetroFramework.Controls;
using ZedGraph;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using static Analog.Views.HighLevelADPDCL;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.DataClass;
using Analog.CfgSupport;

namespace Analog.Views
{
    public partial class ECG : TemplateViewClass, IViewsInterface
    {
        
        #region Delegate Methods

        /// <summary>
        /// Rebuilds the slot combo box and the 48 slot checkbox entries (12 channels of four) from
        /// a fresh device query. It edits WinForms controls, so it has to run on the UI thread,
        /// which Coolidge_getSlotUpdateUi arranges.
        /// </summary>
        private void Coolidge_getSlot_Update()
        {
            // Any exception is only written to the console, so a failure part-way leaves the combo
            // box and checkboxes in whatever state they had reached.
            try
            {
                // Clears active_slot, dark_size, signal_size, impulse and channel_num for all 12
                // channels before the query. Unless later calls set active_slot again, every
                // channel ends in the disabled branch of the final loop. low_power is not cleared
                // here.
                for (int chNum = 0; chNum < 12; chNum++)
                {
                    uarttransferclass.cl_settings.active_slot[chNum] = false;
                    uarttransferclass.cl_settings.dark_size[chNum] = 0;
                    uarttransferclass.cl_settings.signal_size[chNum] = 0;
                    uarttransferclass.cl_settings.impulse[chNum] = 0;
                    uarttransferclass.cl_settings.channel_num[chNum] = 0;
                }

                // When the slot list is null none of the reload runs, and the combo box keeps its
                // old items and selection. The stop checks and checkbox loop below still run
                // against the cleared channel settings.
                if (GenerateM2M2Commands.GetSlot_List != null)
                {
                    // The combo box and GetSlot_List are emptied first so that entries from an
                    // earlier query cannot mix with the new ones.
                    cmb_getSlot_A.Items.Clear();
                    GenerateM2M2Commands.GetSlot_List.Clear();

                    // Resets the twelve GetD_, GetS_ and GetCH_ values (A to L) to zero ahead of
                    // the new query.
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

                    lowPowerGetslot_List.Clear();
                    // The slot query and slot power query run first. The high-level window then
                    // refreshes slot enable and low-power state, with 20 ms pauses between steps.
                    // GetSlot_List is read only after all of these calls.
                    uarttransferclass.Coolidge_getSlot();
                    uarttransferclass.get_Slot_Power();
                    Thread.Sleep(20);
                    highlevelwindow.Update_SlotEnable();
                    Thread.Sleep(20);
                    highlevelwindow.Update_SlotLowPower();

                    // Index 0 is always PLOT_OFF, so each slot in lowPowerGetslot_List sits one
                    // place higher in the combo box than in the list.
                    cmb_getSlot_A.Items.Insert(0, "PLOT_OFF");
                    if (GenerateM2M2Commands.GetSlot_List.Count > 0)
                    {
                        foreach (string slot in GenerateM2M2Commands.GetSlot_List)
                        {
                            // getActiveSlot yields an empty string for slots whose power-status
                            // flag is set. Only slots with the flag cleared reach
                            // lowPowerGetslot_List and the combo box.
                            string activeSlot = getActiveSlot(slot);
                            if (activeSlot != "")
                            {
                                lowPowerGetslot_List.Add(activeSlot);
                                cmb_getSlot_A.Items.Add(activeSlot);
                            }
                        }
                    }
                    else if (m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked)
                    {
                        // No slot was reported while ADPD or ECG streaming is on, so streaming is
                        // stopped.
                        InvokeStop();
                    }

                    // More than one item means at least one slot besides PLOT_OFF.
                    if (cmb_getSlot_A.Items.Count > 1)
                    {
                        bool isPlaying = m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked;
                        // While streaming, the combo box is enabled only while its selection is
                        // set and is disabled again right afterwards, so it stays locked for the
                        // user.
                        if (isPlaying)
                            cmb_getSlot_A.Enabled = true;

                        // Keeps the previous plot_a selection when that slot survived the refresh;
                        // otherwise the selection falls back to PLOT_OFF. For example, with list
                        // [SLOT_A, SLOT_C] and plot_a SLOT_C, IndexOf gives 1 and the combo box
                        // index becomes 2.
                        if (lowPowerGetslot_List.Contains(uarttransferclass.plot_a))
                            cmb_getSlot_A.SelectedIndex = lowPowerGetslot_List.IndexOf(uarttransferclass.plot_a) + 1;
                        else
                            cmb_getSlot_A.SelectedIndex = 0;

                        if (isPlaying)
                            cmb_getSlot_A.Enabled = false;
                    }
                    else
                    {
                        // Only PLOT_OFF is present, so it is selected.
                        cmb_getSlot_A.SelectedIndex = 0;
                    }
                }

                // Outside the MultiSlot View tab, streaming stops when PLOT_OFF is selected. On
                // that tab, ADPD streaming stops only when no slot passed the filter. These checks
                // run even when GetSlot_List was null.
                if ((m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked) && cmb_getSlot_A.SelectedIndex == 0 && m_CurrentTabName != "MultiSlot View")
                {
                    InvokeStop();
                }
                else if (m_CurrentTabName == "MultiSlot View" && m_driverclass.is_adpd_playclicked && lowPowerGetslot_List.Count == 0)
                {
                    InvokeStop();
                }

                // Each channel owns four consecutive entries in slot_List and
                // slotcolorstable_List, starting at 4 * chNum (channel 2 uses entries 8 to 11).
                // Both lists therefore need at least 48 entries.
                for (int chNum = 0; chNum < 12; chNum++)
                {
                    int firstSlot = 4 * chNum;
                    // An active channel that is not in low power always gets its first two entries
                    // enabled and shown.
                    if (uarttransferclass.cl_settings.active_slot[chNum] && !uarttransferclass.cl_settings.low_power[chNum])
                    {
                        for (int slotNum = firstSlot; slotNum < firstSlot + 2; slotNum++)
                        {
                            slot_List[slotNum].IsEnable = true;
                            slotcolorstable_List[slotNum].Visible = true;
                        }

                        // The second pair of entries is enabled only when channel_num is 3.
                        // Otherwise those entries are hidden and their checkboxes forced OFF, so
                        // no earlier check stays set.
                        bool fourChannels = uarttransferclass.cl_settings.channel_num[chNum] == 3;
                        for (int slotNum = firstSlot + 2; slotNum < firstSlot + 4; slotNum++)
                        {
                            slot_List[slotNum].IsEnable = fourChannels;
                            slotcolorstable_List[slotNum].Visible = fourChannels;
                            if (!fourChannels)
                                slot_List[slotNum].CheckboxState = CheckBox_ThreeState.CheckBox_State.OFF;
                        }
                    }
                    else
                    {
                        // Inactive or low-power channels have all four entries turned OFF,
                        // disabled and hidden.
                        for (int slotNum = firstSlot; slotNum < firstSlot + 4; slotNum++)
                        {
                            slot_List[slotNum].CheckboxState = CheckBox_ThreeState.CheckBox_State.OFF;
                            slot_List[slotNum].IsEnable = false;
                            slotcolorstable_List[slotNum].Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Slot" + ex);
            }
        }
        /// <summary>
        /// Runs the slot update on the UI thread. The thread check uses the static m_instance,
        /// while Invoke runs on this object. Off the UI thread it calls the
        /// ADPD_ViewgetSlotDelValue delegate held by the high-level window and blocks until that
        /// delegate returns; on the UI thread it calls Coolidge_getSlot_Update directly.
        /// </summary>
        private void Coolidge_getSlotUpdateUi()
        {
            if (m_instance.InvokeRequired)
            {
                this.Invoke(this.highlevelwindow.ADPD_ViewgetSlotDelValue);
            }
            else
            {
                this.Coolidge_getSlot_Update();
            }
        }

        /// <summary>
        /// Signature for a callback that takes a file name and returns a bool.
        /// </summary>
        public delegate bool LogConversion_Delegate(string filename);
        #endregion Delegate Methods


        #region Static variables

        /// <summary>
        /// Single ECG object created when the type is first used; Coolidge_getSlotUpdateUi checks
        /// thread affinity against it.
        /// </summary>
        private static readonly ECG m_instance = new ECG();
        /// <summary>
        /// These two-element arrays are static, so every ECG object shares them.
        /// </summary>
        private static double[] CutOffFreq = new double[2];
        private static double[] PrevNormFreq = new double[2];
        private static double[] NormFreq = new double[2];
        #endregion Static variables



        #region Private Variables


        private delegate void CalculateODRCallback();
        private enum ECG_ALGO
        {
            ECG_FREQUENCY = 0,
            ECG_MEDIAN_SIZE = 1,
        };

        /// <summary>
        /// Both paths are fixed once, when the type initializes: the etc folder under
        /// ApplicationDirectory, and ECG_Data.txt inside it.
        /// </summary>
        private static string SampleLogDir = ApplicationDirectory + @"etc\";
        private static string ECGRawDataFilePath = SampleLogDir + @"ECG_Data.txt";
        #endregion Private Variables

        #region Private Methods 
        /// <summary>
        /// Reads one device register through the high-level window and returns its value as an int.
        /// RegAddr must hold at least two bytes, low byte first, as BitConverter.GetBytes produces
        /// on a little-endian host.
        /// </summary>
        public int GetRegValue(byte[] RegAddr)
        {
            highlevelwindow = HighLevelADPDCL.Instance;
            byte[] RegValue;
            int LedPulse; 
            string str = "";

            // Swaps the two address bytes so the high byte goes first. For 0x120 the input starts
            // 0x20, 0x01 and the request sent is 0x01, 0x20.
            byte[] RegTxn = new byte[2] { RegAddr[1], RegAddr[0] };
             RegValue = highlevelwindow.GetRegisterValue_dcfg(RegTxn);

            if ((RegValue != null) && (RegValue.Length > 0))
            {
                // On either host byte order one of these branches runs, so the returned bytes are
                // always reversed before being turned into hex.
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(RegValue);
                }
                else if (BitConverter.IsLittleEndian == false)
                    Array.Reverse(RegValue);
                // Each byte becomes two lowercase hex digits and the string is parsed in base 16.
                // For example, bytes 0x40, 0x12 reverse to 0x12, 0x40, give "1240" and return
                // 4672.
                StringBuilder hex = new StringBuilder(RegValue.Length);
                foreach (byte b in RegValue)
                {
                    hex.Append(String.Format("{0:x2}", b));
                }
                str = hex.ToString();
            }
            LedPulse = Convert.ToInt32(str, 16); 

            return LedPulse;

        }

        private delegate void SetTextCallback(string text);
        private delegate void UpdateGraphViewX1X2Y1Y2_Callback(double data, double data_sport,double dataHR,double dataHR_1, uint ECG_Info);

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Applies the slot name chosen for plot A to the stream and graph settings. Stream 1 gets
        /// slot number 1 to 12, or 0 for PLOT_OFF. plotB is only stored, and stream 2 is switched
        /// off on every call.
        /// </summary>
        private void GraphGUI_Update(string plotA, string plotB)
        {

            int regval_1 = 0;
            int finalval_1 = 0;
            string getchannum = "None";
            Byte[] RegTx = new byte[2];

            highlevelwindow = HighLevelADPDCL.Instance;
            // Both selections go into the previous-selection fields before any other setting
            // changes.
            prev_index_getSlot_A = plotA;
            prev_index_getSlot_B = plotB;


            switch (plotA)
            {
                // PLOT_OFF clears stream 1 and sets decimation A to 0, which the code after the
                // switch leaves unchanged.
                case "PLOT_OFF":
                    DataXYPane.Title.Text = "PLOT_OFF vs Time";
                    uarttransferclass.CoolidgeStream1_SlotNum = 0;
                    highlevelwindow.Sampling_DecimateA = 0;
                    getchannum = "";
                    uarttransferclass.sts_plot_a = "PLOT_OFF";

                    break;

                // Every slot case follows one pattern: slot number n and register 0x100 + 0x20 *
                // (n - 1), so SLOT_B reads 0x120 and SLOT_L reads 0x260. It also calls the op-mode
                // lookup for its letter, takes the getBitValues result for positions 14 to 14, and
                // sets a two-letter status code.
                case "SLOT_A":
                    DataXYPane.Title.Text = "SLOT_A vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 1;

                    // The register address is packed into bytes in host order; GetRegValue then
                    // swaps the first two.
                    RegTx = BitConverter.GetBytes(0x100);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('A');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SA";

                    break;

                case "SLOT_B":
                    DataXYPane.Title.Text = "SLOT_B vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 2;

                    RegTx = BitConverter.GetBytes(0x120);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('B');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SB";

                    break;

                case "SLOT_C":
                    DataXYPane.Title.Text = "SLOT_C vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 3;

                    RegTx = BitConverter.GetBytes(0x140);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('C');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SC";

                    break;

                case "SLOT_D":
                    DataXYPane.Title.Text = "SLOT_D vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 4;

                    RegTx = BitConverter.GetBytes(0x160);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('D');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SD";

                    break;

                case "SLOT_E":
                    DataXYPane.Title.Text = "SLOT_E vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 5;

                    RegTx = BitConverter.GetBytes(0x180);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('E');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SE";

                    break;
                case "SLOT_F":
                    DataXYPane.Title.Text = "SLOT_F vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 6;

                    RegTx = BitConverter.GetBytes(0x1A0);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('F');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SF";

                    break;
                case "SLOT_G":
                    DataXYPane.Title.Text = "SLOT_G vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 7;

                    RegTx = BitConverter.GetBytes(0x1C0);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('G');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SG";

                    break;
                case "SLOT_H":
                    DataXYPane.Title.Text = "SLOT_H vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 8;

                    RegTx = BitConverter.GetBytes(0x1E0);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('H');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SH";

                    break;
                case "SLOT_I":
                    DataXYPane.Title.Text = "SLOT_I vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 9;

                    RegTx = BitConverter.GetBytes(0x200);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('I');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SI";

                    break;


                case "SLOT_J":
                    DataXYPane.Title.Text = "SLOT_J vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 10;

                    RegTx = BitConverter.GetBytes(0x220);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('J');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SJ";
                    break;

                case "SLOT_K":
                    DataXYPane.Title.Text = "SLOT_K vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 11;

                    RegTx = BitConverter.GetBytes(0x240);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('K');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SK";
                    break;

                case "SLOT_L":
                    DataXYPane.Title.Text = "SLOT_L vs Time";

                    uarttransferclass.CoolidgeStream1_SlotNum = 12;

                    RegTx = BitConverter.GetBytes(0x260);
                    regval_1 = GetRegValue(RegTx);
                    getchannum = highlevelwindow.Slot_Opmode_determination('L');

                    finalval_1 = m_bvc.getBitValues(Convert.ToInt32(regval_1), 14, 14);
                    uarttransferclass.sts_plot_a = "SL";
                    break;
                // An unrecognised name changes nothing in the switch, so finalval_1 stays 0 and
                // decimation A is then set to 1.
                default:
                    break;
            }

            // Stream 2 and its decimation are turned off whatever plotB holds.
            uarttransferclass.CoolidgeStream2_SlotNum = 0;
            highlevelwindow.Sampling_DecimateB = 0;
            uarttransferclass.sts_plot_b = "PLOT2_OFF";

            // A bit value of 1 gives decimation A of 2, and any other value gives 1. PLOT_OFF
            // keeps the 0 set in its case.
            if (finalval_1 == 1)
            {
                finalval_1 = 0;
                if (plotA != "PLOT_OFF")
                    highlevelwindow.Sampling_DecimateA = 2;
            }
            else
            {
                if (plotA != "PLOT_OFF")
                    highlevelwindow.Sampling_DecimateA = 1;
            }
        }

        /// <summary>
        /// Sets plot A's mode in the transfer class from the combo box text: ADPDDrv_SLOT_OFF for
        /// PLOT_OFF, Coolidge for any other text.
        /// </summary>
        public void slot_Graph_Disp()
        {
            if (cmb_getSlot_A.Text != "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "Coolidge";
            }
            else if (cmb_getSlot_A.Text == "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";

            }
        }

        /// <summary>
        /// Returns the slot name when the slot is not in low power mode, otherwise an empty string.
        /// </summary>
        private string getActiveSlot(string slot)
        {
            string return_slot = "";
            // SLOT_A to SLOT_L map to entries 0 to 11 of sbool_slotPowerStatus. Any other name
            // also yields the empty string, which the caller skips.
            switch (slot)
            {
                case "SLOT_A":
                    if(highlevelwindow.sbool_slotPowerStatus[0] == false) return_slot = slot; break;
                case "SLOT_B":
                    if (highlevelwindow.sbool_slotPowerStatus[1] == false) return_slot = slot; break;
                case "SLOT_C":
                    if (highlevelwindow.sbool_slotPowerStatus[2] == false) return_slot = slot; break;
                case "SLOT_D":
                    if (highlevelwindow.sbool_slotPowerStatus[3] == false) return_slot = slot; break;
                case "SLOT_E":
                    if (highlevelwindow.sbool_slotPowerStatus[4] == false) return_slot = slot; break;
                case "SLOT_F":
                    if (highlevelwindow.sbool_slotPowerStatus[5] == false) return_slot = slot; break;
                case "SLOT_G":
                    if (highlevelwindow.sbool_slotPowerStatus[6] == false) return_slot = slot; break;
                case "SLOT_H":
                    if (highlevelwindow.sbool_slotPowerStatus[7] == false) return_slot = slot; break;
                case "SLOT_I":
                    if (highlevelwindow.sbool_slotPowerStatus[8] == false) return_slot = slot; break;
                case "SLOT_J":
                    if (highlevelwindow.sbool_slotPowerStatus[9] == false) return_slot = slot; break;
                case "SLOT_K":
                    if (highlevelwindow.sbool_slotPowerStatus[10] == false) return_slot = slot; break;
                case "SLOT_L":
                    if (highlevelwindow.sbool_slotPowerStatus[11] == false) return_slot = slot; break;
                default:
                    break;
            }
            return return_slot;
        }

        #endregion Public Methods
    }
}
