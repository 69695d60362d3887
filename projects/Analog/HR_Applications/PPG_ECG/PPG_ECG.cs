/*
 * Hosts the helper logic of the combined PPG/ECG view, a user control implementing
 * HRApplicationsInterface. It holds fixed-size numeric helpers (an 8x8 by 8x1 matrix product, a
 * nine-coefficient IIR filter and an in-place array reversal), and UpdateIIRCoeff, which fills the
 * shared coefficient fields Scalfac, dv2, dv3 and b_a that such a filter consumes. Heart-rate
 * labels and the lead-status picture are updated through the UI thread. Slot handling runs in
 * order: Coolidge_getSlot_Update resets the shared slot state, queries the device and rebuilds the
 * slot dropdown, then GraphGUI_Update maps the chosen slot to a stream number, a register read and
 * a decimation setting.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel.Composition;

using ZedGraph;
using MetroFramework;
using MetroFramework.Controls;

using Analog.Views;
using static Analog.Views.HR_Applications;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using Analog.CfgSupport;

using Accord.Math;

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG : UserControl,HRApplicationsInterface
    {
        /******************************************************
         *  Multiplication of two matrices
         * ******************************************************/
        private static double[,] MatrixProduct(double[,] matrixA, double[,] matrixB)
        {

            /* Initialization of dimensions */
            int rowsInA = 8;
            // The dimensions are hard-coded, so matrixA is read as 8x8 and matrixB as 8x1 whatever
            // their real sizes; smaller arrays throw inside the loop.
            int columnsInA = 8;
            int rowsInB = 8;
            int columnsInB = 1;

            if (columnsInA != rowsInB)
                Console.WriteLine("Matrix dimension error");

            // A new double array starts at all zeros, which the += accumulation below relies on.
            double[,] result = new double[rowsInA, columnsInB];

            try
            {
                /* Main Product algorithm */
                // for each row of A
                for (int ctrRow = 0; ctrRow < rowsInA; ++ctrRow)
                {
                    // for each column of B
                    for (int ctrCol = 0; ctrCol < columnsInB; ++ctrCol)
                    {
                        // for each column of A or row of B
                        for (int currInner = 0; currInner < columnsInA; ++currInner)
                        {
                            // Each output row is the dot product of row ctrRow of A with the
                            // single column of B; for example, if row 0 of A is all ones and B
                            // holds 1..8, result[0,0] = 36.
                            result[ctrRow, ctrCol]
                                += matrixA[ctrRow, currInner]
                                 * matrixB[currInner, ctrCol];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception the partly filled result is still returned, with untouched rows
                // left at zero.
                Console.WriteLine("**** Exception occurred in CloseView ****" + e.Message);
            }


            return result;
        }

        /*******************************************************************
         *  Filter Functio 
         * *****************************************************************/
        private static void filter(double[] b, double[] a, double[] x, double[] zi, double[] y)
        {
            try
            {
                /* Initializing parameters */
                double a0;
                // Nine taps mean b and a must each hold at least nine coefficients (order 8), and
                // zi at least eight initial states.
                int nb = 9;
                int order;
                int m;
                double[] buffer = new double[nb];

                a0 = a[0];

                // buffer[1..8] takes zi[0..7] and buffer[0] starts at zero, so the first left
                // shift brings zi[0] into buffer[0] as the starting state.
                System.Array.Copy(zi, 0, buffer, 1, nb - 1);

                // The loop runs over y.Length, so x must be at least as long as y or an index
                // exception ends the filtering early.
                for (int j = 0; j < y.Length; j++)
                {
                    for (order = 0; order < nb - 1; order++)
                    {
                        // Shifting left moves each delay state one step closer to the output;
                        // buffer[0] then holds the state that feeds this sample.
                        buffer[order] = buffer[order + 1];
                    }

                    // The last slot has no older state to inherit, so it restarts at zero before
                    // the input is added.
                    buffer[nb - 1] = 0.0;

                    for (m = 0; m < nb; m++)
                    {
                        // After this step buffer[0] = b[0]*x[j] + previous state, which is the
                        // output, and every other slot has b[m]*x[j] added for later samples.
                        buffer[m] = buffer[m] + x[j] * b[m];
                    }

                    for (order = 0; order < nb - 1; order++)
                    {
                        // Feedback subtracts output * a[k] from each later state; with zero zi,
                        // y[0] = b[0]*x[0] and y[1] = b[0]*x[1] + b[1]*x[0] - a[1]*y[0].
                        buffer[order + 1] = buffer[order + 1] - buffer[0] * a[order + 1];
                    }

                    // The final delay states stay in the local buffer and are not copied back to
                    // zi, so each call starts only from the zi it is given.
                    y[j] = buffer[0];


                }

            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in filter ****" + e.Message);
            }
        }
        /*********************************************************************
         *  To flip sequence of element up and dowm 
         *  flipud(1 2 3 4 5 6 7 8 9 0) = 0 9 8 7 6 5 4 3 2 1
         * *********************************************************************/
        private static void flipud(double[] x)
        {
            try
            {
                /* Initialization of parameters */
                double b;
                int k;

                // Swaps pairs from both ends toward the middle, so {1,2,3} becomes {3,2,1}; an
                // odd-length middle element stays put, and lengths 0 or 1 are left unchanged.
                for (k = 0; k < x.Length / 2; k++)
                {
                    b = x[k];
                    x[k] = x[x.Length - 1 - k];
                    x[x.Length - 1 - k] = b;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /**********************************************************
         *  Function is used to Update the IIR Coefficient 
         * *********************************************************/
        public void UpdateIIRCoeff()
        {
            try
            {
                // Order 4 with the two NormFreq edges yields the scale factor and the denominator
                // set dv3 from the ECG helper class.
                Scalfac = global::Analog.Views.ECG.sf_bwbp(4, NormFreq[0], NormFreq[1]);
                int[] ccof = global::Analog.Views.ECG.ccof_bwbp(4);
                dv3 = global::Analog.Views.ECG.dcof_bwbp(4, NormFreq[0], NormFreq[1]);

                // Nine entries (0..8) match the nine taps filter expects; each integer numerator
                // coefficient is scaled by Scalfac into dv2.
                for (int j = 0; j <= 8; j++)
                {
                    dv2[j] = ((double)ccof[j] * Scalfac);
                }

                // b_a is passed by reference, so the helper can fill or replace it from dv2 and
                // dv3.
                global::Analog.Views.ECG.b_a_coeffgen(4, dv2, dv3, ref b_a);
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in UpdateIIRCoeff ****" + e.Message);
            }
        }
        /**********************************************************
         * PPG ECG SettingViewport Delegate to update Heart Rate
         * Messages when there is loss of Communication with the Board.
         * *******************************************************/
        private void SetZeroCountECG(double hr)
        {
            try
            {
                // Called from a worker thread, the method re-enters itself on the UI thread
                // through Invoke, which waits until the label update has finished.
                if (this.lbl_ECG_HR.InvokeRequired)
                {
                    SetZeroCountCallbackECG vvv = new SetZeroCountCallbackECG(SetZeroCountECG);
                    this.Invoke(vvv, new object[] { hr });
                }
                else
                {
                    this.pb_hr_waiting_ECG.Visible = false;
                    this.lbl_ECG_HR.Visible = true;
                    // The waiting indicator is hidden once a value arrives; the ECG rate uses the
                    // default double formatting, unlike the PPG label.
                    this.lbl_ECG_HR.Text = hr.ToString();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        private void SetZeroCountPPG(double hr)
        {
            try
            {
                if (this.lbl_PPG_HR.InvokeRequired)
                {
                    SetZeroCountCallbackPPG vvv = new SetZeroCountCallbackPPG(SetZeroCountPPG);
                    this.Invoke(vvv, new object[] { hr });
                }
                else
                {
                    this.pb_hr_waiting_PPG.Visible = false;
                    this.lbl_PPG_HR.Visible = true;
                    // "F2" fixes two decimals, so 72.456 is shown as 72.46.
                    this.lbl_PPG_HR.Text = hr.ToString("F2");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        public void SetZeroCount_ECG_Info(uint info)
        {
            try
            {
                // Invoke is used without an InvokeRequired check; from the UI thread it runs the
                // lambda directly, and if the control has no handle yet the exception is caught
                // and logged.
                this.Invoke(new Action(() =>
                {
                    // The raw value is stored before checking, so even values other than 0 or 1
                    // are recorded in Prev_HR_Info.
                    Prev_HR_Info = info;
                    // Only 0 and 1 change the picture; any other value leaves the previous image
                    // while still forcing a repaint below.
                    if (info == 0) //No Ecg
                    {
                        pb_lead_status.Image = Properties.Resources.ecgUnselected;
                    }
                    else if (info == 1)//ecg connected
                    {
                        pb_lead_status.Image = Properties.Resources.ecgSelected;
                    }
                    pb_lead_status.Refresh();
                }));
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in SetZeroCount_ECG_Info ****" + e.Message);
            }
        }

        /* Convert a 16-bit Q4 fixed-point value to float */
        private static float FIXED16Q4_TO_FLOAT(int x)
        {
            // Four fractional bits mean dividing by 16, so 40 becomes 2.5 and -8 becomes -0.5.
            float result = x / 16f;
            return result;
        }

        /***************************************************************
         *  Function to update Getslot dropdown values
         * ************************************************************/
        private void Coolidge_getSlot_Update()
        {
            try
            {
                /*Clear Active slot list everytime before check for new slot */
                for (int i = 0; i < 12; i++)
                {
                    // All twelve slot entries are cleared first, so a slot absent from the new
                    // device reply cannot keep its old settings.
                    uarttransferclass.cl_settings.active_slot[i] = false;
                    uarttransferclass.cl_settings.dark_size[i] = 0;
                    uarttransferclass.cl_settings.signal_size[i] = 0;
                    uarttransferclass.cl_settings.impulse[i] = 0;
                    uarttransferclass.cl_settings.channel_num[i] = 0;
                }

                // When GetSlot_List is null, the dropdown is left as it is, but the stop checks at
                // the end still run.
                if (GenerateM2M2Commands.GetSlot_List != null)
                {
                    /* Clear dropdown elements and dictionary before populating */
                    cmb_getSlot_A.Items.Clear();
                    GenerateM2M2Commands.GetSlot_List.Clear();

                    // The per-slot GetD_, GetS_ and GetCH_ values for slots A to L are zeroed so
                    // the new query fills them from scratch.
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

                    // lowPowerGetslot_List is rebuilt in step with the dropdown, so dropdown index
                    // = list index + 1 because of the PLOT_OFF entry at index 0.
                    lowPowerGetslot_List.Clear();

                    /* Parse all 12 registers from MSB to LSB and update getSlot_List dictionary */
                    uarttransferclass.Coolidge_getSlot();
                    // The device query fills GetSlot_List and the slot power state; the short
                    // sleeps pace the following enable and low-power refreshes.
                    uarttransferclass.get_Slot_Power();
                    Thread.Sleep(10);
                    highlevelwindowCL.Update_SlotEnable();
                    Thread.Sleep(10);
                    highlevelwindowCL.Update_SlotLowPower();
                    //Reloading Combos for dyanmic update
                    cmb_getSlot_A.Items.Insert(0, "PLOT_OFF");
                    /* If there is no slot populated or active - not streaming only getsync1 available */
                    if (GenerateM2M2Commands.GetSlot_List.Count > 0)
                    {
                        /* Reload new Options to Dropdown */
                        foreach (string name in GenerateM2M2Commands.GetSlot_List)
                        {
                            // getActiveSlot returns "" for slots whose power-status flag is set,
                            // so only those with a false flag reach the list and the dropdown.
                            string slotname = getActiveSlot(name);
                            if (slotname != "")
                            {
                                lowPowerGetslot_List.Add(slotname);
                                cmb_getSlot_A.Items.Add(slotname);
                            }

                        }
                    }
                    else
                    {
                        // With no slots reported, any running capture is stopped because nothing
                        // but PLOT_OFF could be plotted.
                        if ((m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked) == true)
                        {
                            OnClickStop();
                        }

                    }
                    /* If there is atleast one active slot is avialable*/
                    if (cmb_getSlot_A.Items.Count > 1)
                    {

                        // While ADPD or ECG capture runs, the dropdown is enabled only long enough
                        // to set the selection, then locked again so the user cannot switch slots
                        // mid-stream.
                        if ((m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked) == true)
                        {
                            cmb_getSlot_A.Enabled = true;
                            if (lowPowerGetslot_List.Contains(uarttransferclass.plot_a))
                            {
                                // Example: with the list {SLOT_B, SLOT_D} and plot_a "SLOT_D",
                                // IndexOf gives 1, so SelectedIndex becomes 2; a plot_a not in the
                                // list falls back to PLOT_OFF.
                                cmb_getSlot_A.SelectedIndex = lowPowerGetslot_List.IndexOf(uarttransferclass.plot_a) + 1;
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
                                cmb_getSlot_A.SelectedIndex = lowPowerGetslot_List.IndexOf(uarttransferclass.plot_a) + 1;
                            }
                            else
                            {
                                cmb_getSlot_A.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {

                        // Only PLOT_OFF is present, so index 0 is the only valid choice.
                        cmb_getSlot_A.SelectedIndex = 0;
                    }
                }
                // Outside "MultiSlot View", a running capture with PLOT_OFF selected is stopped;
                // inside it, ADPD capture stops only when no slot passed the power filter.
                if ((m_driverclass.is_adpd_playclicked || m_driverclass.is_ecg_playclicked || m_driverclass.is_ppg_ecg_playclicked ) && ((this.cmb_getSlot_A.SelectedIndex == 0 && m_CurrentTabName != "MultiSlot View")))
                {
                    OnClickStop();
                }
                else if((m_CurrentTabName == "MultiSlot View") && (m_driverclass.is_adpd_playclicked == true) && (lowPowerGetslot_List.Count == 0))
                {
                    OnClickStop();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Slot" + e);
            }
        }
        /**************************************************************************************
         *  Function to handle multi-threading 
         * ***********************************************************************************/
        private void Coolidge_getSlotUpdateUi()
        {
            try
            {
                // Off the UI thread the work is handed to the delegate held by highlevelwindowCL
                // through Invoke; on the UI thread the refresh runs directly.
                if (m_instance.InvokeRequired)
                {
                    /* Use Invoke function in case of mutlithreading */
                    this.Invoke(highlevelwindowCL.ADPD_ViewgetSlotDelValue, new object[] { });
                }
                else
                {
                    Coolidge_getSlot_Update();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /* Get current Value of Register bank */
        public int GetRegValue(byte[] RegAddr)
        {

            // Reading switches the shared ApplicationType to ADPD and rebinds highlevelwindowCL to
            // the HighLevelADPDCL singleton, which affects later commands that rely on them.
            GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
            highlevelwindowCL = HighLevelADPDCL.Instance;
            byte[] value;
            int readValue = 0;
            string newHexStr = "";

            byte[] reg = new byte[2];

            try
            {
                /* Read Register Address <RegAddr>*/
                reg[0] = RegAddr[1];
                // Only the first two bytes of RegAddr are used, swapped; from
                // BitConverter.GetBytes(0x100) on a little-endian machine, {0x00,0x01} becomes
                // {0x01,0x00}, the high byte first.
                reg[1] = RegAddr[0];
                value = highlevelwindowCL.GetRegisterValue_dcfg(reg);

                // Both branches reverse, so the reply is reversed whatever the machine's byte
                // order.
                if (value != null && value.Length > 0)
                {
                    /*Reverse Array for little endianess*/
                    if (BitConverter.IsLittleEndian == true)
                        Array.Reverse(value);
                    else if (BitConverter.IsLittleEndian == false)
                        Array.Reverse(value);

                    /* Convert the value array to string */
                    StringBuilder hex = new StringBuilder(value.Length);
                    // Each byte becomes two lowercase hex digits, so the reversed bytes
                    // {0x12,0x34} give "1234".
                    foreach (byte databyte in value)
                        hex.AppendFormat("{0:x2}", databyte);

                     // That string is parsed as base 16 below, so "1234" yields 4660; a null or
                     // empty reply leaves the string empty.
                     newHexStr = hex.ToString();

                }

                /* Convert String Hex value to Integer */
                readValue = Convert.ToInt32(newHexStr, 16);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // If the read or parse throws, readValue keeps its starting 0, so callers cannot tell
            // a failure from a register that reads 0.
            return readValue;

        }

        /* To update dynamic slot details in graph */
        private void GraphGUI_Update(string plotA, string plotB)
        {
            int reg_value = 0;
            int dynamic_masterslot = 0;
            string OpMode = "None";
            byte[] reg = new byte[2];
            highlevelwindowCL = HighLevelADPDCL.Instance;
            // Both requested plot names are kept as the previous selection before any device
            // access.
            prev_index_getSlot_A = plotA;
            prev_index_getSlot_B = plotB;

            try
            {
                // Slot mapping applies only to Coolidge Gen1 and Gen2 devices; other types just
                // get the ECG title.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.Coolidge_Gen1 || uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.Coolidge_Gen2)
                {

                    #region GraphUpdate
                    // Each slot letter sets stream 1 to its slot number (A=1 to L=12), writes a
                    // short status code, reads that slot's register and keeps bit 14 of it.
                    switch (plotA)
                    {
                        case "PLOT_OFF":
                            DataXYPane.Title.Text = "PLOT_OFF vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 0;
                            highlevelwindowCL.Sampling_DecimateA = 0;
                            OpMode = "";
                            uarttransferclass.sts_plot_a = "PLOT_OFF";
                            break;

                        case "SLOT_A":
                            DataXYPane.Title.Text = "SLOT_A vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 1;
                            // Slot registers sit 0x20 apart starting at 0x100, so SLOT_C, the
                            // third slot, reads 0x100 + 2*0x20 = 0x140.
                            reg = BitConverter.GetBytes(0x100);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('A');
                            // Bit 14 alone is extracted (start and end bit both 14), giving 0 or 1
                            // in dynamic_masterslot.
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SA";
                            
                            break;

                        case "SLOT_B":
                            DataXYPane.Title.Text = "SLOT_B vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 2;
                            reg = BitConverter.GetBytes(0x120);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('B');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SB";
                            break;

                        case "SLOT_C":
                            DataXYPane.Title.Text = "SLOT_C vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 3;
                            reg = BitConverter.GetBytes(0x140);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('C');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SC"; 
                            break;

                        case "SLOT_D":
                            DataXYPane.Title.Text = "SLOT_D vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 4;
                            reg = BitConverter.GetBytes(0x160);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('D');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SD";
                            break;

                        case "SLOT_E":
                            DataXYPane.Title.Text = "SLOT_E vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 5;
                            reg = BitConverter.GetBytes(0x180);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('E');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SE";
                            break;

                        case "SLOT_F":

                            DataXYPane.Title.Text = "SLOT_F vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 6;
                            reg = BitConverter.GetBytes(0x1A0);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('F');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SF";
                            break;

                        case "SLOT_G":

                            DataXYPane.Title.Text = "SLOT_G vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 7;
                            reg = BitConverter.GetBytes(0x1c0);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('G');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SG";
                            break;

                        case "SLOT_H":
                            DataXYPane.Title.Text = "SLOT_H vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 8;
                            reg = BitConverter.GetBytes(0x1E0);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('H');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SH";
                            break;

                        case "SLOT_I":

                            DataXYPane.Title.Text = "SLOT_I vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 9;
                            reg = BitConverter.GetBytes(0x200);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('I');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SI";
                            break;

                        case "SLOT_J":
                            DataXYPane.Title.Text = "SLOT_J vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 10;
                            reg = BitConverter.GetBytes(0x220);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('J');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SJ";
                            break;

                        case "SLOT_K":
                            DataXYPane.Title.Text = "SLOT_K vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 11;
                            reg = BitConverter.GetBytes(0x240);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('K');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SK";
                            break;

                        case "SLOT_L":
                            DataXYPane.Title.Text = "SLOT_L vs Time";
                            uarttransferclass.CoolidgeStream1_SlotNum = 12;
                            reg = BitConverter.GetBytes(0x260);
                            reg_value = GetRegValue(reg);
                            OpMode = highlevelwindowCL.Slot_Opmode_determination('L');
                            dynamic_masterslot = m_bvc.getBitValues(reg_value, 14, 14);
                            uarttransferclass.sts_plot_a = "SL";
                            break;

                    }
                    #endregion
                    /*Default Stream - B is Disabled */
                    uarttransferclass.CoolidgeStream2_SlotNum = 0;
                    // Stream 2 is always turned off here, whatever plotB was.
                    highlevelwindowCL.Sampling_DecimateB = 0;
                    uarttransferclass.sts_plot_b = "PLOT2_OFF";

                    /* To Disable FIFO ByteOutEn setting in CSII mode*/
                    if (dynamic_masterslot == 1)
                    {
                        // With bit 14 set, stream 1 decimation becomes 2, otherwise 1; PLOT_OFF
                        // keeps the 0 set in its case.
                        dynamic_masterslot = 0;
                        if (plotA != "PLOT_OFF")
                            highlevelwindowCL.Sampling_DecimateA = 2;
                    }
                    else
                    {
                        if (plotA != "PLOT_OFF")
                            highlevelwindowCL.Sampling_DecimateA = 1;
                    }
                }
                else
                {
                    // Non-Coolidge devices skip the slot logic, so stream numbers and decimation
                    // are left unchanged.
                    DataXYPane.Title.Text = "ECG";
                }

                // Gen2 overwrites the slot title set above, so the "SLOT_x vs Time" title stays
                // only on Gen1.
                if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.Coolidge_Gen2)
                {
                    DataXYPane.Title.Text = "ECG";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public void slot_Graph_Disp()
        {
            // Any dropdown text other than PLOT_OFF, including an empty one, selects the
            // "Coolidge" mode.
            if (this.cmb_getSlot_A.Text != "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "Coolidge";
            }
            else if (this.cmb_getSlot_A.Text == "PLOT_OFF")
            {
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
            }
        }
        /*Return Active Slot Name */
        private string getActiveSlot(string slot)
        {
            string slotname = "";
            try
            {
                // Slot letters map to power-status indexes 0 (A) to 11 (L); a name outside
                // SLOT_A..SLOT_L matches no case.
                switch (slot)
                {
                    case "SLOT_A":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[0])
                            slotname = slot;
                        break;
                    case "SLOT_B":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[1])
                            slotname = slot;
                        break;
                    case "SLOT_C":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[2])
                            slotname = slot;
                        break;
                    case "SLOT_D":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[3])
                            slotname = slot;
                        break;
                    case "SLOT_E":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[4])
                            slotname = slot;
                        break;
                    case "SLOT_F":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[5])
                            slotname = slot;
                        break;
                    case "SLOT_G":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[6])
                            slotname = slot;
                        break;
                    case "SLOT_H":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[7])
                            slotname = slot;
                        break;
                    case "SLOT_I":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[8])
                            slotname = slot;
                        break;
                    case "SLOT_J":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[9])
                            slotname = slot;
                        break;
                    case "SLOT_K":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[10])
                            slotname = slot;
                        break;
                    case "SLOT_L":
                        if (!highlevelwindowCL.sbool_slotPowerStatus[11])
                            slotname = slot;
                        break;

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            // "" means the slot was unknown or its power flag was set, and Coolidge_getSlot_Update
            // skips such results.
            return slotname;
        }

        public void GraphRedraw()
        {
            try
            {
                // AxisChange recomputes each graph's axis ranges from its current data, and
                // Invalidate queues a repaint; the same pair runs for all five graphs.
                zedGraph_ECG.AxisChange();
                zedGraph_ECG.Invalidate();

                zedGraph_HR.AxisChange();
                zedGraph_HR.Invalidate();

                zedGraph_PPG.AxisChange();
                zedGraph_PPG.Invalidate();

                zedGraph_TEMP.AxisChange();
                zedGraph_TEMP.Invalidate();

                zedGraph_ADXL.AxisChange();
                zedGraph_ADXL.Invalidate();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }
    }
}
