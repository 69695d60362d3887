/*
 * Adds the ADPD sensor view's behaviour on top of the shared view template, and keeps the two
 * slot-mode combo boxes, the graphs and the statistics queues in step with the device.
 * slotmode_change reads register 0x11 and maps its low 12 bits onto the slot A/B selections, then
 * applies them through the set-slot-mode handler. It is reached from register writes arriving over
 * the network, from config-file loading and from Update whenever the high-level window raises
 * is_slotmode_change. DataHandler runs once per received packet and does the packet work in order:
 * UDP forwarding, SNR queues, DC removal, null offset and plotting. OnClickStop,
 * OnClickCalibration and Update share state with the high-level window and uarttransferclass
 * through flags that each handler sets or clears.
 */
#region namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using MetroFramework;
using System.ComponentModel.Composition;
using Analog.Generic;
using ZedGraph;
using System.Linq;
using Analog.DataClass;
using System.Collections.Generic;
using System.Threading;
using Analog.DriverClasses;
using System.Runtime.CompilerServices;
using Accord.Math;

#endregion

namespace Analog.Views
{
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Reads two bytes from device register 0x11 and selects the combo-box pair whose case
        /// value matches. It is called from udp_write_update when address 0x11 is written, from
        /// OnLoadCfg after a config is applied, and from Update when the high-level window has
        /// flagged a slot-mode change.
        /// </summary>
        public void slotmode_change()
        {
            int value = 0;
            int read_value = 0;

            byte[] val = new byte[2];
            byte[] adr = new byte[1];
            adr[0] = 0x11;
            // The application type is set before the read so that the register access is issued
            // under the ADPD sensor application.
            m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            bool status = uarttransferclass.ReadRegister(adr, 2, out val);
            // The first byte is the low byte and the second the high byte. For example, bytes
            // {0x31, 0x01} give 0x31 + 0x100 = 305.
            value = (val[0]) | (val[1] << 8);
            // Only the value from bits 0 to 11 selects a case. A value with no case, or a failed
            // read (-1), leaves both combo boxes unchanged, and the set-slot-mode click still runs
            // with them.
            read_value = status ? m_bvc.getBitValues(value, 0, 11) : -1;
            // Each case value is the sum of a slot A part (17, 25, 5, 9 or 0) and a slot B part
            // (288, 416, 96, 160 or 0). A zero part selects index 4 in that slot's combo box. For
            // example, 305 = 17 + 288 selects index 0 in both boxes, and 441 = 25 + 416 selects
            // index 1 in both.
            switch (read_value)
            {
                case 17:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 25:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 5:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 9:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 0:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 4;
                    break;
                case 288:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 416:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 96:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 160:
                    cmb_SlotModeA.SelectedIndex = 4;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 305:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 433:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 113:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 177:
                    cmb_SlotModeA.SelectedIndex = 0;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 313:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 441:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 121:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 185:
                    cmb_SlotModeA.SelectedIndex = 1;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 293:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 421:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 101:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 165:
                    cmb_SlotModeA.SelectedIndex = 2;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;
                case 297:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 0;
                    break;
                case 425:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 1;
                    break;
                case 105:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 2;
                    break;
                case 169:
                    cmb_SlotModeA.SelectedIndex = 3;
                    cmb_SlotModeB.SelectedIndex = 3;
                    break;


            }
            // The flag is cleared before the click handler runs, so the next Update call does not
            // re-enter this method for a change that has already been handled.
            highlevelwindow.is_slotmode_change = false;
            // Runs the same handler as the set-slot-mode button, with null sender and arguments,
            // so that the selections just made are applied.
            btn_setslotmode_Click(null, null);
            


        }
        /// <summary>
        /// Ends a streaming session. It resets the timing and progress state, rolls back any
        /// unapplied edits and re-enables the controls locked during play. Graphs and FFT buffers
        /// are cleared only if play had actually started. The whole body is wrapped in a catch that
        /// discards any exception, and the method returns true in every case.
        /// </summary>
        protected override bool OnClickStop()
        {

            try
            {
                // The application type and current view are set back to ADPD before anything else,
                // so later calls in this handler act on the ADPD application.
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                m_driverclass.m_currentview = DriverClass.CurrentView.ADPD;
                m_driverclass.is_adpd_playclicked = false;
                toolStripProgressBar1.Visible = false;
                timeX1X2Y1Y2_A = 0;
                timeX1X2Y1Y2_B = 0;
                PowerCalculationThreadStop();
                cmb_ScaleType.Enabled = true;
                cmb_AxisType.Enabled = true;
                Scale.Enabled = true;
                // A red button marks a slot-mode choice that was picked but not applied. Stopping
                // restores the indices saved in previous_index_A/B and returns the colours to
                // black.
                if (btn_setslotmode.ForeColor == Color.Red)
                {
                    cmb_SlotModeA.SelectedIndex = previous_index_A;
                    cmb_SlotModeB.SelectedIndex = previous_index_B;
                    btn_setslotmode.ForeColor = Color.Black;
                    cmb_SlotModeA.ForeColor = Color.Black;
                    cmb_SlotModeB.ForeColor = Color.Black;
                }
                // Overlap operation is enabled only when neither slot shows the ADPDDrv_SLOT_OFF
                // text. If either slot is off, the control keeps whatever enabled state it had
                // before.
                if (cmb_SlotModeA.Text != "ADPDDrv_SLOT_OFF" && cmb_SlotModeB.Text != "ADPDDrv_SLOT_OFF")
                {
                    cmbOverlapOpr.Enabled = true;
                }
                // A red cutoff box holds an unapplied edit. Its text is put back to the stored old
                // value (OldCutofffreq1 here, OldCutofffreq2 for the higher box) before the box is
                // re-enabled.
                if (tb_LowerCutOffFreq.ForeColor == Color.Red)
                {
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                    tb_LowerCutOffFreq.ForeColor = Color.Black;
                }
                if (tb_HigherCutOffFreq.ForeColor == Color.Red)
                {
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                    tb_HigherCutOffFreq.ForeColor = Color.Black;
                }
                cb_HPF.Enabled = true;
                tb_HigherCutOffFreq.Enabled = true;
                tb_LowerCutOffFreq.Enabled = true;
                num_FFTSamples.Enabled = true;
                toolStripProgressBar1.Value = 0;
                num_samplecount.ReadOnly = false;
                num_samplecount.Increment = 1;
                num_samplecount.Enabled = true;

                // Line thickness is disabled here, unlike the other controls, which this handler
                // re-enables.
                cmb_thickness.Enabled = false;
                // Timer stop, ODR reset and clearing of all four graph controls and the FFT
                // buffers happen only for a session that started. is_play_started is cleared
                // afterwards in either case.
                if (is_play_started)
                {
                    highlevelwindow.timer1.Stop();
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.RefreshViewControl();

                    zedGraph_ADPD.GraphPane.CurveList.Clear();
                    zedGraph_ADPD.Invalidate();

                    zedGraph_double_slot.GraphPane.CurveList.Clear();
                    zedGraph_double_slot.Invalidate();

                    zedGraphControl_FFT_SlotA.GraphPane.CurveList.Clear();
                    zedGraphControl_FFT_SlotA.Invalidate();
                    // The FFT panes' GraphObjList is cleared in addition to the curve lists, so no
                    // leftover graph objects from the stopped session remain on the panes.
                    FFT_Pane_A.GraphObjList.Clear();


                    zedGraphControl_FFT_SlotB.GraphPane.CurveList.Clear();
                    zedGraphControl_FFT_SlotB.Invalidate();
                    FFT_Pane_B.GraphObjList.Clear();
                    // A failure while clearing any of the FFT lists only prints a console message.
                    // The remaining lists after the failing one are left uncleared, and the stop
                    // continues.
                    try
                    {
                        // FFT List- Slot A
                        pFFTListA_Ch1.Clear();
                        pFFTListA_Ch2.Clear();
                        pFFTListA_Ch3.Clear();
                        pFFTListA_Ch4.Clear();
                        pFFTList_SumA.Clear();

                        // FFT List- Slot B
                        pFFTListB_Ch1.Clear();
                        pFFTListB_Ch2.Clear();
                        pFFTListB_Ch3.Clear();
                        pFFTListB_Ch4.Clear();
                        pFFTList_SumB.Clear();


                        FFT_ListA_Ch1.Clear();
                        FFT_ListA_Ch2.Clear();
                        FFT_ListA_Ch3.Clear();
                        FFT_ListA_Ch4.Clear();

                        FFT_ListB_Ch1.Clear();
                        FFT_ListB_Ch2.Clear();
                        FFT_ListB_Ch3.Clear();
                        FFT_ListB_Ch4.Clear();

                        FFT_ListA_Sum.Clear();
                        FFT_ListB_Sum.Clear();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error in FFT List");
                    }
                }
                is_play_started = false;
            }
            catch (Exception ex)
            {

            }
            return true;
        }
        /// <summary>
        /// Runs each calibration whose checkbox flag is set in the driver class, in a fixed order:
        /// clock, zero offsets for slots A and B, no-signal offset, then float. It finishes by
        /// refreshing the driver status and restarting the slots if a clock calibration was
        /// selected. It returns true whatever the individual results.
        /// </summary>
        protected override bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            bool calstatus = false;
            bool clk_status = false;
            if (m_driverclass.is_32kclockchecked)
            {
                // clk_status makes the 32K clock calibration take priority. When both clock boxes
                // are checked, only clock_status(1) runs and clock_status(4) is skipped.
                clk_status = true;
                m_driverclass.clock_status(1);
            }
            if (m_driverclass.is_32Mclockchecked && clk_status == false)
                m_driverclass.clock_status(4);
            if (m_driverclass.is_ZerooffsetSlotAchecked)
                m_driverclass.clockoffsetA_status();
            if (m_driverclass.is_ZerooffsetSlotBchecked)
                m_driverclass.clockoffsetB_status();
            if (m_driverclass.is_Usercalchecked)
            {
            }
            if (m_driverclass.is_ZeroNosignaloffsetchecked)
            {
                // On success, the four slot B channel offsets are read back from the device with
                // the second argument true. The high-level view is refreshed only if it is open.
                calstatus = m_driverclass.ZeroNosignaloffset_status();
                if (calstatus)
                {
                    m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);
                    if (is_highlevelopen)
                    {
                        highlevelwindow.SelectedFieldViewUpdate("CH1_OFFSET_B");
                        highlevelwindow.SelectedFieldViewUpdate("CH2_OFFSET_B");
                        highlevelwindow.SelectedFieldViewUpdate("CH3_OFFSET_B");
                        highlevelwindow.SelectedFieldViewUpdate("CH4_OFFSET_B");
                    }
                }
            }
            if (m_driverclass.is_Floatchecked)
            {
                // Takes a snapshot of every register in m_registersToupdate, read with false, so
                // the registers can be written back if float calibration fails.
                int[] intialReg_val = new int[m_driverclass.m_registersToupdate.Length];

                for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                {
                    intialReg_val[i] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i], false);
                }
                // The current slot selection is applied before Mode_calibration runs, and it is
                // applied again after the success or failure branch.
                btn_setslotmode_Click(null, null);
                calstatus = uarttransferclass.Mode_calibration();

                if (calstatus)
                {

                    // Setting is_operatingmode_change makes the next Update call run
                    // set_operatingmode and then clear the flag.
                    highlevelwindow.is_operatingmode_change = true;
                    // An empty calfloat_status means success. The failure branch sets it to a text
                    // ending in a tab.
                    m_driverclass.calfloat_status = "";
                    for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                    {

                        // After success, each register is re-read with true. The high-level view
                        // is updated field by field only when it is open.
                        m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[i], true);
                        if (is_highlevelopen)
                        {
                            highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                            highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                        }
                    }



                }
                else
                {
                    m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                    m_driverclass.calfloat_status = "Float calibration Failure\t";
                    for (int i = 0; i < m_driverclass.m_registersToupdate.Length; i++)
                    {
                        // Failure writes the snapshot values back register by register, using the
                        // same index into m_registersToupdate that built the snapshot.
                        m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[i], intialReg_val[i]);
                        if (is_highlevelopen)
                        {
                            highlevelwindow.UpdateHighLevelView(m_driverclass.m_registersToupdate[i]);
                            highlevelwindow.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[i]);
                        }
                    }

                }
                btn_setslotmode_Click(null, null);
                if (is_highlevelopen)
                {
                    highlevelwindow.set_operatingmode();
                }
            }
            m_driverclass.update_status();

            // Slot Re-Start Required for Floa/Zero offset/32K/32M Calibration
            if (m_driverclass.is_32kclockchecked || m_driverclass.is_32Mclockchecked)
                uarttransferclass.set_slot();

            return true;

        }
        /// <summary>
        /// Handles a register write that arrived over the network. When the high-level window is
        /// open, every write is forwarded to it and nothing is refreshed here. Otherwise the
        /// address is formatted as uppercase hex without leading zeros and compared as text: 17
        /// gives "11" (slot mode), and 67, 69, 88 or 90 give "43", "45", "58" or "5A" (operating
        /// mode). Any other address causes no refresh. The method always returns true.
        /// </summary>
        protected override bool udp_write_update(ref DriverClass.CurrentView currentview, int address, int value)
        {
            string hexaddress = address.ToString("X");
            if (is_highlevelopen)
            {
                highlevelwindow.udp_write_update(address, value);
            }
            else
            {
                if (hexaddress == "11")
                {
                    slotmode_change();
                }
                else if (hexaddress == "43" || hexaddress == "45" || hexaddress == "58" || hexaddress == "5A")
                {
                    set_operatingmode();
                }
            }
            return true;
        }

        /// <summary>
        /// Loads a device configuration from the cfg folder under the application's base directory.
        /// The extension is checked without regard to case. The first line must contain "#ADPD"; an
        /// empty file skips that test and goes straight to IsValidFile. After LoadDevCfg and
        /// ApplyDevCfg the view is refreshed. It returns true only when LoadDevCfg succeeds.
        /// </summary>
        protected override bool OnLoadCfg(ref DriverClass.CurrentView currentview, string filename)
        {

            bool status = false;
            //Generation of file path
            string path = AppDomain.CurrentDomain.BaseDirectory + "cfg\\" + filename;


            //To verify whether the selected file is .dcfg
            if (Path.GetExtension(path).ToLower() == ".dcfg")
            {
                // Loading the file in path
                Cursor.Current = Cursors.WaitCursor;
                string temp;
                // The using block disposes the reader even on the early returns inside it.
                using (StreamReader reader = new StreamReader(path))
                {
                    if ((temp = reader.ReadLine()) != null)
                    {
                        //Compairing the device name from file with the current device name
                        if (temp.Contains("#ADPD"))
                        {
                            Console.WriteLine("##########################");
                        }
                        else
                        {
                            MetroMessageBox.Show(this, "Invalid Configuration File");
                            return status = false;

                        }
                    }
                }

                //Verifying the format of the file
                if (!m_cfgsupport.IsValidFile(path))
                {
                    MetroMessageBox.Show(this, "Invalid Configuration File");
                    return status = false;

                }

                if (m_cfgsupport.LoadDevCfg(path))
                {
                    // Device settings are pushed through m_rc before any view refresh, so the
                    // refresh that follows reflects the newly applied registers.
                    m_cfgsupport.ApplyDevCfg(m_rc);
                    if (is_highlevelopen)
                    {
                        highlevelwindow.RefreshViewControl();

                    }
                    else
                    {

                        // Without the high-level window, the operating mode is refreshed first and
                        // slot mode second. The slot-mode step also runs the set-slot-mode
                        // handler.
                        set_operatingmode();
                        slotmode_change();
                    }
                    status = true;

                }
                else
                {
                    ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                    status = false;

                }
                // To update the configuration file in Device Info window
                string cfgfile = Path.GetFileName(path);
                if (is_highlevelopen)
                {
                    highlevelwindow.udp_load_config(cfgfile);
                }
                else
                {
                    uarttransferclass.cfg_file = cfgfile;
                }
                Cursor.Current = Cursors.Default;

            }
            else
            {
                MetroMessageBox.Show(this, "Unable to load " + Path.GetExtension(path) + " file.\nPlease select .dcfg file", "Invalid File");
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Processes one packet of four slot A and four slot B values. It forwards them over UDP,
        /// feeds the SNR queues, optionally removes a moving DC level and adds null offsets, then
        /// plots them. A null packet does nothing and returns true. A packet whose eight values are
        /// all -1 counts as empty: it sleeps 5 ms and returns false. During DC warm-up it returns
        /// true without plotting.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {

            if (datapacket != null)
            {
                double mdouble_ADPDChData_fw = -1;
                double mdouble_ADPDChData1_fw = -1;
                double mdouble_ADPDChDataiw_fw = -1;
                double mdouble_ADPDChData3_fw = -1;
                double mdouble_ADPDChData_dw = -1;
                double mdouble_ADPDChData1_dw = -1;
                double mdouble_ADPDChDataiw_dw = -1;
                double mdouble_ADPDChData3_dw = -1;
                {

                    // Channel 1 Signal values

                    mdouble_ADPDChData_fw = datapacket.ADPD_DATA_A[0];
                    mdouble_ADPDChData1_fw = datapacket.ADPD_DATA_A[1];
                    mdouble_ADPDChDataiw_fw = datapacket.ADPD_DATA_A[2];
                    mdouble_ADPDChData3_fw = datapacket.ADPD_DATA_A[3];
                    mdouble_ADPDChData_dw = datapacket.ADPD_DATA_B[0];
                    mdouble_ADPDChData1_dw = datapacket.ADPD_DATA_B[1];
                    mdouble_ADPDChDataiw_dw = datapacket.ADPD_DATA_B[2];
                    mdouble_ADPDChData3_dw = datapacket.ADPD_DATA_B[3];
                    if (mdouble_ADPDChData_fw == -1 && mdouble_ADPDChData1_fw == -1 && mdouble_ADPDChDataiw_fw == -1 && mdouble_ADPDChData3_fw == -1 &&
                      mdouble_ADPDChData_dw == -1 && mdouble_ADPDChData1_dw == -1 && mdouble_ADPDChDataiw_dw == -1 && mdouble_ADPDChData3_dw == -1)
                    {
                        System.Threading.Thread.Sleep(5);
                        return false;
                    }
                    double[] successfulPackets = null;
                    double[] successfulPacketsSlotA = null;
                    double[] successfulPacketsSlotB = null;
                    byte[] bitPackets = null;
                    // Slot sizes follow samplesize_A/B: 4 keeps the whole array, 1 keeps only the
                    // first value, and anything else keeps none. For example, with A = 4 over a
                    // four-value array and B = 1, five values and 20 bytes are sent.
                    if (uarttransferclass.samplesize_A == 4)
                    {
                        successfulPacketsSlotA = new double[datapacket.ADPD_DATA_A.Length];
                    }
                    else if (uarttransferclass.samplesize_A == 1)
                    {
                        successfulPacketsSlotA = new double[1];
                    }
                    else
                    {
                        successfulPacketsSlotA = new double[0];
                    }
                    if (uarttransferclass.samplesize_B == 4)
                    {
                        successfulPacketsSlotB = new double[datapacket.ADPD_DATA_B.Length];
                    }
                    else if (uarttransferclass.samplesize_B == 1)
                    {
                        successfulPacketsSlotB = new double[1];
                    }
                    else
                    {
                        successfulPacketsSlotB = new double[0];
                    }
                    successfulPackets = new double[successfulPacketsSlotA.Length + successfulPacketsSlotB.Length];
                    if (uarttransferclass.samplesize_A == 4)
                    {
                        // This assigns the packet's own array rather than a copy. It therefore has
                        // to be converted into bytes before the Array.Clear calls below zero it.
                        successfulPacketsSlotA = datapacket.ADPD_DATA_A;
                    }
                    else if (uarttransferclass.samplesize_A == 1)
                    {
                        successfulPacketsSlotA[0] = datapacket.ADPD_DATA_A[0];
                    }
                    if (uarttransferclass.samplesize_B == 4)
                    {
                        successfulPacketsSlotB = datapacket.ADPD_DATA_B;
                    }
                    else if (uarttransferclass.samplesize_B == 1)
                    {
                        successfulPacketsSlotB[0] = datapacket.ADPD_DATA_B[0];
                    }
                    System.Array.Copy(successfulPacketsSlotA, successfulPackets, successfulPacketsSlotA.Length);
                    System.Array.Copy(successfulPacketsSlotB, 0, successfulPackets, successfulPacketsSlotA.Length, successfulPacketsSlotB.Length);
                    int successfulPackets_length = successfulPacketsSlotA.Length * 4;
                    int successfulPackets_lengthSlotB = successfulPacketsSlotB.Length * 4;
                    int total = successfulPackets_length + successfulPackets_lengthSlotB;
                    double[] dataToSave = null;
                    dataToSave = new double[datapacket.ADPD_DATA_A.Length + datapacket.ADPD_DATA_B.Length];
                    System.Array.Resize(ref dataToSave, 2);
                    bitPackets = new byte[total];

                    for (int i = 0; i < successfulPackets.Length; i++)
                    {
                        // Each value is cast to uint and stored as 4 bytes in the machine's byte
                        // order. Slot A values come first, then slot B, so the i-th value occupies
                        // bytes i*4 to i*4+3.
                        System.Array.Copy(BitConverter.GetBytes((uint)successfulPackets[i]), 0, bitPackets, i * 4, 4);
                    }
                    // The packet arrays are zeroed in place after their values have been read into
                    // locals and bytes.
                    Array.Clear(datapacket.ADPD_DATA_A, 0, datapacket.ADPD_DATA_A.Length);
                    Array.Clear(datapacket.ADPD_DATA_B, 0, datapacket.ADPD_DATA_B.Length);
                    // Any state other than Unchecked, including Indeterminate, sends the packed
                    // bytes.
                    if (cb_ADPD_UDPTransfer.CheckState != CheckState.Unchecked)
                        m_udp.SendPacketThroughUDP(bitPackets, 0, Analog.NetworkDataTransfer.UDPTransferClass.DataFormat.REGULAR, Analog.NetworkDataTransfer.UDPTransferClass.ViewHeader.VIEW_HEADER);
                    // UDP sample Transfer End
                    if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                    {
                        // Statistics are collected only while stats or c_update is on and
                        // nSampleUpdate is false. A queue that has reached maxElementsForSNR is
                        // emptied completely, not trimmed by one, before the next value goes in.
                        // The raw values, before DC and offset adjustment, go to the channel
                        // queues and to statsRawData.
                        if (m_driverclass.nSampleUpdate == false)
                        {
                            if (cqX1.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqX1.TryDequeue(out A);
                                } while (cqX1.Count() > 0);

                            }
                            if (cqX2.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqX2.TryDequeue(out A);
                                } while (cqX2.Count() > 0);
                            }

                            if (cqY1.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqY1.TryDequeue(out A);
                                } while (cqY1.Count() > 0);
                            }

                            if (cqY2.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqY2.TryDequeue(out A);

                                } while (cqY2.Count() > 0);
                            }
                            // The sum queues are emptied here, but they are filled further down
                            // after DC removal and null offset. A packet that returns early during
                            // DC warm-up therefore adds to the channel queues but not to the sum
                            // queues.
                            if (cqSumA.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqSumA.TryDequeue(out A);
                                } while (cqSumA.Count() > 0);
                            }

                            statsRawData += "\t\t" + mdouble_ADPDChData_fw + "\t\t" + mdouble_ADPDChData1_fw + "\t\t" + mdouble_ADPDChDataiw_fw + "\t\t" + mdouble_ADPDChData3_fw
                                + "\t\t" + mdouble_ADPDChData_dw + "\t\t" + mdouble_ADPDChData1_dw + "\t\t" + mdouble_ADPDChDataiw_dw + "\t\t" + mdouble_ADPDChData3_dw + "\n";

                            cqX1.Enqueue(mdouble_ADPDChData_fw);
                            cqX2.Enqueue(mdouble_ADPDChData1_fw);
                            cqY1.Enqueue(mdouble_ADPDChDataiw_fw);
                            cqY2.Enqueue(mdouble_ADPDChData3_fw);

                            if (cqX3.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqX3.TryDequeue(out A);
                                } while (cqX3.Count() > 0);

                            }
                            if (cqX4.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqX4.TryDequeue(out A);
                                } while (cqX4.Count() > 0);
                            }

                            if (cqY3.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqY3.TryDequeue(out A);
                                } while (cqY3.Count() > 0);
                            }

                            if (cqY4.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqY4.TryDequeue(out A);
                                } while (cqY4.Count() > 0);
                            }
                            if (cqSumB.Count() >= maxElementsForSNR)
                            {
                                double A;
                                do
                                {
                                    cqSumB.TryDequeue(out A);
                                } while (cqSumB.Count() > 0);
                            }
                      
                            cqX3.Enqueue(mdouble_ADPDChData_dw);
                            cqX4.Enqueue(mdouble_ADPDChData1_dw);
                            cqY3.Enqueue(mdouble_ADPDChDataiw_dw);
                            cqY4.Enqueue(mdouble_ADPDChData3_dw);
                        }
                    }

                    if (cb_DC_Control.Checked)
                    {
                        if (!ManualNullOffset)
                        {


                                // Warm-up: the first SAMPLE_AVERAGE packets only fill the eight
                                // lists, and the method returns without plotting or adding to the
                                // sum queues.
                                if (listX1_A.Count < SAMPLE_AVERAGE)
                                {
                                    listX1_A.Add(mdouble_ADPDChData_fw);
                                    listX2_A.Add(mdouble_ADPDChData1_fw);
                                    listY1_A.Add(mdouble_ADPDChDataiw_fw);
                                    listY2_A.Add(mdouble_ADPDChData3_fw);
                                    listX1_B.Add(mdouble_ADPDChData_dw);
                                    listX2_B.Add(mdouble_ADPDChData1_dw);
                                    listY1_B.Add(mdouble_ADPDChDataiw_dw);
                                    listY2_B.Add(mdouble_ADPDChData3_dw);

                                    return true;
                                }
                                else if (listX1_A.Count == SAMPLE_AVERAGE)
                                {
                                    // The mean of the previous window is taken before the current
                                    // value is added. The current value is then appended and the
                                    // oldest removed, so each list stays at SAMPLE_AVERAGE
                                    // entries. For example, with a window of 3 holding 10, 20, 30
                                    // and a new value of 40, the output is 40 - 20 = 20 and the
                                    // list becomes 20, 30, 40.
                                    dc_X1 = listX1_A.Average();
                                    dc_X2 = listX2_A.Average();
                                    dc_Y1 = listY1_A.Average();
                                    dc_Y2 = listY2_A.Average();

                                    dc_X3 = listX1_B.Average();
                                    dc_X4 = listX2_B.Average();
                                    dc_Y3 = listY1_B.Average();
                                    dc_Y4 = listY2_B.Average();

                                    listX1_A.Add(mdouble_ADPDChData_fw);
                                    listX2_A.Add(mdouble_ADPDChData1_fw);
                                    listY1_A.Add(mdouble_ADPDChDataiw_fw);
                                    listY2_A.Add(mdouble_ADPDChData3_fw);
                                    listX1_B.Add(mdouble_ADPDChData_dw);
                                    listX2_B.Add(mdouble_ADPDChData1_dw);
                                    listY1_B.Add(mdouble_ADPDChDataiw_dw);
                                    listY2_B.Add(mdouble_ADPDChData3_dw);

                                    mdouble_ADPDChData_fw -= dc_X1;
                                    mdouble_ADPDChData1_fw -= dc_X2;
                                    mdouble_ADPDChDataiw_fw -= dc_Y1;
                                    mdouble_ADPDChData3_fw -= dc_Y2;

                                    mdouble_ADPDChData_dw -= dc_X3;
                                    mdouble_ADPDChData1_dw -= dc_X4;
                                    mdouble_ADPDChDataiw_dw -= dc_Y3;
                                    mdouble_ADPDChData3_dw -= dc_Y4;

                                    listX1_A.RemoveAt(0);
                                    listX2_A.RemoveAt(0);
                                    listY1_A.RemoveAt(0);
                                    listY2_A.RemoveAt(0);

                                    listX1_B.RemoveAt(0);
                                    listX2_B.RemoveAt(0);
                                    listY1_B.RemoveAt(0);
                                    listY2_B.RemoveAt(0);


                                }
                        }
                        else
                        {
                            // With ManualNullOffset set, the stored dc_ values are subtracted as
                            // they stand, and the lists are neither read nor updated.
                            mdouble_ADPDChData_fw -= dc_X1;
                            mdouble_ADPDChData1_fw -= dc_X2;
                            mdouble_ADPDChDataiw_fw -= dc_Y1;
                            mdouble_ADPDChData3_fw -= dc_Y2;

                            mdouble_ADPDChData_dw -= dc_X3;
                            mdouble_ADPDChData1_dw -= dc_X4;
                            mdouble_ADPDChDataiw_dw -= dc_Y3;
                            mdouble_ADPDChData3_dw -= dc_Y4;

                        }

                    }

                    // Per-channel offsets from uarttransferclass are added after any DC
                    // subtraction.
                    if (cb_NullOffset.Checked)
                    {
                        mdouble_ADPDChData_fw += uarttransferclass.chA1offset;
                        mdouble_ADPDChData1_fw += uarttransferclass.chA2offset;
                        mdouble_ADPDChDataiw_fw += uarttransferclass.chA3offset;
                        mdouble_ADPDChData3_fw += uarttransferclass.chA4offset;

                        mdouble_ADPDChData_dw += uarttransferclass.chB1offset;
                        mdouble_ADPDChData1_dw += uarttransferclass.chB2offset;
                        mdouble_ADPDChDataiw_dw += uarttransferclass.chB3offset;
                        mdouble_ADPDChData3_dw += uarttransferclass.chB4offset;
                    }
                    if (!m_Pause)
                    {
                        // Plotting uses the adjusted values. It is skipped, with a 2 ms sleep,
                        // only if all eight still equal -1 after adjustment. While m_Pause is set,
                        // no plotting or sleep happens here.
                        if (mdouble_ADPDChData_fw != -1 || mdouble_ADPDChData1_fw != -1 || mdouble_ADPDChDataiw_fw != -1 || mdouble_ADPDChData3_fw != -1 ||
                            mdouble_ADPDChData_dw != -1 || mdouble_ADPDChData1_dw != -1 || mdouble_ADPDChDataiw_dw != -1 || mdouble_ADPDChData3_dw != -1)
                        {
                            UpdateGraphViewADPD(mdouble_ADPDChData_fw, mdouble_ADPDChData1_fw, mdouble_ADPDChDataiw_fw,
                                             mdouble_ADPDChData3_fw, mdouble_ADPDChData_dw, mdouble_ADPDChData1_dw, mdouble_ADPDChDataiw_dw,
                                             mdouble_ADPDChData3_dw);
                        }
                        else
                        {

                            Thread.Sleep(2);
                        }

                    }

                    // The window size is read from sampleWindow after this packet's queue checks
                    // have already run, so a changed window takes effect from the next packet.
                    maxElementsForSNR = uarttransferclass.sampleWindow;
                    int datapacketlength = datapacket.ADPD_DATA_A.Length + datapacket.ADPD_DATA_B.Length;
                    if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                    {
                        if (m_driverclass.nSampleUpdate == false)
                        {
                            // Each sum is the total of the four adjusted channel values of one
                            // slot. For example, values 1, 2, 3, 4 add 10 to cqSumA.
                            cqSumA.Enqueue(mdouble_ADPDChData_fw + mdouble_ADPDChData1_fw + mdouble_ADPDChDataiw_fw + mdouble_ADPDChData3_fw);
                            cqSumB.Enqueue(mdouble_ADPDChData_dw + mdouble_ADPDChData1_dw + mdouble_ADPDChDataiw_dw + mdouble_ADPDChData3_dw);

                            // Once cqX1 or cqX3 reaches the window size, nSampleUpdate becomes
                            // true. Both statistics blocks above then stop adding values while it
                            // stays true.
                            if (cqX1.Count == maxElementsForSNR || cqX3.Count == maxElementsForSNR)
                            {
                                m_driverclass.nSampleUpdate = true;
                            }
                        }
                    }

                }

            }
            return true;
        }

        /// <summary>
        /// Synchronises the view when it is shown or hidden. Convert.ToBoolean turns obj into the
        /// visibility flag, and a null obj gives false. It then applies logging, recording and
        /// high-level flags in a fixed order. highlevelwindow is re-fetched from HighLevel.Instance
        /// on every call.
        /// </summary>
        public void Update(object obj)
        {
            highlevelwindow = HighLevel.Instance;
            Boolean bOpen = Convert.ToBoolean(obj);
            if (bOpen)
            {
                // Showing the ADPD view itself depends on is_reconnect_device, while showing the
                // high-level window depends on is_adpd_highlevel_opened. Hiding always hides the
                // base view.
                if (uarttransferclass.is_reconnect_device)
                {
                    base.Visible = true;
                }
                if (uarttransferclass.is_adpd_highlevel_opened)
                {
                    highlevelwindow.Visible = true;

                }
                if (cb_AdpdLogging.Checked == false)
                {
                    errorprovider.Clear();
                }
                else
                {
                    // When ADPD logging is checked, the warning appears only if neither a log file
                    // is open nor raw-data saving is on.
                    if (uarttransferclass.is_LogfileOpen == false && uarttransferclass.is_save_rawdata == false)
                    {
                        errorprovider.SetError(cb_AdpdLogging, "Please Start Logging in Logging Menu");
                    }
                    else
                        errorprovider.Clear();
                }

            }
            else
            {

                base.Visible = false;
            }
            // This flag is consumed once: it is reset and the logging checkbox is unchecked.
            if (uarttransferclass.is_LogADPDEnable_Stop)
            {
                uarttransferclass.is_LogADPDEnable_Stop = false;
                cb_AdpdLogging.Checked = false;
            }

            // To Disable Slot and functional mode when file is in recording mode during streaming
            if (uarttransferclass.fsSubscriberList.Contains("SENSORADPD_APPLICATION") && uarttransferclass.is_LogfileOpen == true)
            {
                cmb_SlotModeA.Enabled = false;
                cmb_SlotModeB.Enabled = false;
                btn_setslotmode.Enabled = false;
            }
            else
            {
                cmb_SlotModeA.Enabled = true;
                cmb_SlotModeB.Enabled = true;
                btn_setslotmode.Enabled = true;
                highlevelwindow.num_sampfrequency.Enabled = true;
                highlevelwindow.cmb_decrate.Enabled = true;
            }





            // slotmode_change clears is_slotmode_change itself. The operating-mode and FFT-sample
            // flags are cleared here, after their handlers run.
            if (highlevelwindow.is_slotmode_change)
            {
                slotmode_change();
            }
            if (highlevelwindow.is_operatingmode_change)
            {
                set_operatingmode();
                highlevelwindow.is_operatingmode_change = false;
            }
            if (highlevelwindow.is_fft_sample_changed)
            {
                Update_CutOffFreq();
                highlevelwindow.is_fft_sample_changed = false;
            }
          
            // A log stop for slot A stops streaming only when play is currently active.
            if (uarttransferclass.is_log_stop_btn_A)
            {
                if (m_driverclass.is_adpd_playclicked)
                {
                    InvokeStop();
                }


            }

        }
    }
}
