/*
 * Takes sensor packets for the PPG view and sends them to the graphs, the UDP stream and the debug
 * console, and also handles stop, close, register-map loading and ODR status updates. DataHandler
 * reads fields from the shared DataPacketClass and then resets them to sentinel values (-1 for the
 * ADPD value, zeros for the arrays), so the producer and this handler pass each sample through the
 * same object. The HR-stage register read is triggered from DataHandler at most once per run, and
 * OnClickStop re-arms it. OnClickStop also clears the isDataAvailable flag that the data-check
 * timer tick looks at. Control updates made from the handler go through Invoke so they run on the
 * form's UI thread.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MetroFramework;
using System.ComponentModel.Composition;
using Analog.Generic;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Analog.Register;

namespace Analog.Views
{
    public  partial class PPG : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Returns false only when the PPG or HRV tab is active and no ADPD sample is waiting,
        /// which is signalled by the -1 sentinel. Every other path returns true, including a null
        /// packet, an unknown tab name and a caught exception. Any tab other than "PPG" or "HRV"
        /// leaves the locals at their initial values, so nothing is graphed.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            try
            {
                if (datapacket != null)
                {
                    // Starting at -1 matches the sentinel the handler writes back after consuming
                    // a sample, so "nothing read" and "already consumed" look the same.
                    double data_ADPD = -1;                  // Init ADPD to -1 if no packet arrived.
                    int data_x = 0, data_y = 0, data_z = 0;
                    double HRV_Data = 0.0, IsHrvValid = 0.0;
                    int dataHR = 0, dataHRConf = 0;

                    if (currentTabName == "PPG")
                    {
                        // PPG_DEBUG_DATA is laid out as timestamp, lib state, HR, confidence, HR
                        // type and RR interval at indices 0–5, followed by ten debug words at
                        // 6–15. The array must therefore hold at least 16 entries.
                        ppgStream.TIMESTAMP = (uint)datapacket.PPG_DEBUG_DATA[0];
                        ppgStream.ADPD_LIBSTATE = (ushort)datapacket.PPG_DEBUG_DATA[1];
                        ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                        ppgStream.CONFIDENCE = (ushort)datapacket.PPG_DEBUG_DATA[3];
                        ppgStream.HR_TYPE = (ushort)datapacket.PPG_DEBUG_DATA[4];
                        ppgStream.RR_INTERVEL = (ushort)datapacket.PPG_DEBUG_DATA[5];
                        for (int i = 0; i < 10; i++)
                        {
                            // Each value is narrowed with a ushort cast. A value outside 0–65535
                            // keeps only its low 16 bits, so 70000 becomes 4464.
                            ppgStream.DEBUG_INFO[i] = (ushort)datapacket.PPG_DEBUG_DATA[i + 6];
                        }
                        data_ADPD = datapacket.PPG_ADPD_DATA;                //copy from global structure to local variable.
                        data_x = (int)datapacket.PPG_ADXL_DATA[0];
                        data_y = (int)datapacket.PPG_ADXL_DATA[1];
                        data_z = (int)datapacket.PPG_ADXL_DATA[2];
                        dataHR = (int)ppgStream.HR;
                        // The lib state is captured here so the HR-stage register check below can
                        // use the value decoded from this packet.
                        int ADPD_state = ppgStream.ADPD_LIBSTATE;

                        //if no data read, potentially thread data copy color.
                        if (data_ADPD == -1)
                        {
                            // The short sleep keeps a polling caller from spinning while the
                            // producer has not yet filled the packet.
                            Thread.Sleep(5);
                            return false;
                        }

                        // The flag makes the register read happen once per run. It is set only
                        // after Update_HRState_Registers succeeds for one of the handled chip ids,
                        // and OnClickStop clears it.
                        if (((ADPD_state == 7)) && !is_HRStage_registers_updated)
                        {
                            Update_HRState_Registers();
                        }

                        //update console view for the debug stream data.
                        if (ppgDebugview.isDebugOpen)
                        {
                            ppgDebugview.PPG_ConsoleView(ppgStream);
                        }

                        // Resetting to the sentinels marks this sample as consumed. Without it,
                        // the next call would graph the same values again.
                        datapacket.PPG_ADPD_DATA = -1;                 //reset the iadp value to -1;
                        Array.Clear(datapacket.PPG_ADXL_DATA, 0, datapacket.PPG_ADXL_DATA.Length);
                        Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);
                    }

                    else if (currentTabName == "HRV")
                    {
                        // In the HRV tab the ADXL values are not read and stay 0, so only ADPD and
                        // HR feed the graph update below.
                        data_ADPD = datapacket.PPG_ADPD_DATA;
                        ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                        dataHR = (int)ppgStream.HR;

                        //if no data read, return.
                        if (data_ADPD == -1)
                        {
                            Thread.Sleep(2);
                            return false;
                        }

                        // The full debug fields are decoded only while the debug console is open.
                        // Otherwise only HR is taken from the debug array.
                        if (ppgDebugview.isDebugOpen)
                        {
                            ppgStream.TIMESTAMP = (uint)datapacket.PPG_DEBUG_DATA[0];
                            ppgStream.ADPD_LIBSTATE = (ushort)datapacket.PPG_DEBUG_DATA[1];
                            ppgStream.HR = (ushort)datapacket.PPG_DEBUG_DATA[2];
                            ppgStream.CONFIDENCE = (ushort)datapacket.PPG_DEBUG_DATA[3];
                            ppgStream.HR_TYPE = (ushort)datapacket.PPG_DEBUG_DATA[4];
                            ppgStream.RR_INTERVEL = (ushort)datapacket.PPG_DEBUG_DATA[5];
                            for (int i = 0; i < 10; i++)
                            {
                                ppgStream.DEBUG_INFO[i] = (ushort)datapacket.PPG_DEBUG_DATA[i + 6];
                            }

                            //update console view for the debug stream data.
                            ppgDebugview.PPG_ConsoleView(ppgStream);
                        }

                        // HRV_DATA holds the RR value at index 0 and a validity flag at index 1.
                        // Both are cleared after reading, so a value of 0 later means "no new HRV
                        // sample".
                        HRV_Data = datapacket.HRV_DATA[0];
                        IsHrvValid = datapacket.HRV_DATA[1];
                        datapacket.PPG_ADPD_DATA = -1;                 //reset the iadp value to -1;
                        Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);
                        Array.Clear(datapacket.HRV_DATA, 0, datapacket.HRV_DATA.Length);
                        if (HRV_Data != 0)
                            Console.WriteLine("HRV_Data = " + HRV_Data + " IsHrvValid = "+ IsHrvValid);
                    }

                    // While paused, packets are still consumed and cleared above but are not
                    // graphed or sent.
                    if (!m_Pause)
                    {
                        //update the graph.

                        if (((data_ADPD != -1) || (data_x != 0 || data_y != 0 || data_z != 0)) || (dataHR != 0))
                        {
                            //update UDP for the ADPD and ADXL.
                            if (uarttransferclass.is_UDPstreamEnable)
                            {
                                // Sent only when UDP streaming is enabled on the transfer class.
                                // UDPtransfer also checks that m_udp exists.
                                UDPtransfer(data_ADPD, data_x, data_y, data_z, dataHR);
                            }

                            // Setting this flag tells datatChecker_Tick that samples did arrive
                            // after play was pressed.
                            isDataAvailable = true;
                            UpdateGraphView_PPG(data_ADPD, data_x, data_y, data_z, dataHR);
                        }
                        // The HRV branch runs only when a nonzero RR value arrived. Otherwise the
                        // handler sleeps 2 ms, so a tab that produces no HRV data also throttles
                        // the loop.
                        if (HRV_Data != 0)
                        {
                            if (IsHrvValid == 1)
                            {
                                // The value is narrowed to short, so RR values above 32767 wrap to
                                // negative numbers.
                                Current_HRVdata = (short)HRV_Data;
                                // Prev_HRVdata of 0 means no earlier valid sample in this
                                // sequence. The first valid value only reveals the histogram
                                // status label and progress bar; from the second value on, each
                                // point is plotted against the previous one, for example (812,
                                // 790).
                                if (Prev_HRVdata != 0)
                                {
                                    UpdateGraphView_HRV(Current_HRVdata, Prev_HRVdata);
                                    Invoke(new Action(() =>
                                    {
                                        pbHRVvalid.Image = global::PPG.Properties.Resources.RoundHeart_green;
                                        lblRRinterval.Text = Current_HRVdata.ToString() + " msec";
                                    }));
                                    
                                }
                                else
                                {
                                    Invoke(new Action(() =>
                                    {
                                        lblHistostatus.Visible = true;
                                        hrvProgressbar.Visible = true;
                                    }));
                                   
                                }
                                // The histogram receives every valid value, including the first.
                                // Prev is updated afterwards so the next sample pairs with this
                                // one.
                                Plot_HRVhistogram(Current_HRVdata);
                                Prev_HRVdata = Current_HRVdata;
                            }
                            else if (IsHrvValid == 0)
                            {
                                
                                // An invalid sample (flag 0) shows the red heart and the raw RR
                                // value but does not touch Prev_HRVdata or the histogram. Flag
                                // values other than 0 or 1 are ignored.
                                Invoke(new Action(() =>
                                {
                                    pbHRVvalid.Image = global::PPG.Properties.Resources.RoundHeart_red;
                                    lblRRinterval.Text = HRV_Data.ToString() + " msec";
                                }));
                            }
                        }
                        else
                        {
                            Thread.Sleep(2);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("Exception in Datahandler ppg = " + err);
            }
            return true;
        }

        /// <summary>
        /// Packs five doubles in a fixed order (ADPD, x, y, z, HR) into a 40-byte payload, 8 bytes
        /// each, so a receiver can decode the values by offset. HR is first passed through
        /// FIXED16Q4_TO_FLOAT.
        /// </summary>
        private void UDPtransfer(double data_ADPD, int data_x, int data_y, int data_z,int dataHR)
        {
            try
            {
                byte[] data = null;
                float hr = FIXED16Q4_TO_FLOAT(dataHR);
                List<double> udpList = new List<double>();
                udpList.Add(data_ADPD);
                udpList.Add(data_x);
                udpList.Add(data_y);
                udpList.Add(data_z);
                udpList.Add(hr);

                int length = 0;
                length = udpList.Count * 8;
                data = new byte[length];

                for (int i = 0; i < udpList.Count; i++)
                {
                    // BitConverter writes each double in the machine's native byte order. For
                    // example, the HR value ends up at bytes 32–39.
                    Array.Copy(BitConverter.GetBytes(udpList[i]), 0, data, i * 8, 8);
                }

                if (m_udp != null)
                {
                    // The payload goes out as raw data under the view header cast from
                    // PPG_View_UDP_Header_Enum.ACCPICK_VIEW.
                    m_udp.SendPacketThroughUDP(data, 0, UDPTransferClass.DataFormat.UDP_DF_RAW, (UDPTransferClass.ViewHeader)PPG_View_UDP_Header_Enum.ACCPICK_VIEW);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PPG UDP Trasnfer : " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the run state so the next play starts fresh. The application type is set to
        /// DISABLE first, may become STOP for an active play, and is set to DISABLE again at the
        /// end, so DISABLE is always the final state.
        /// </summary>
        protected override bool OnClickStop()
        {
            try
            {
                uarttransferclass.IsADXLStopped = true;         // uninitialzed ADXL BGT.

                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DISABLE;
                isDataAvailable = false;
                // The histogram list and the ADPD, ADXL and HR time counters are reset so the next
                // run's plots start from zero.
                hrvHistolist.Clear();
                driverclass.m_currentview = DriverClass.CurrentView.NONE;
                base.PowerCalculationThreadStop();
                statusMeasuredODR.Text = "0";
                statusDroppedSamples.Text = "0";
                zedGraphADPD.IsSampleCountEnabled = true;
                timeADPD = 0.0;
                timeADXL = 0;
                timeHR = 0.0;
                pbHrWaiting.Visible = false;
                lblRRinterval.Text = "0 msec";
                pbHRVvalid.Image = global::PPG.Properties.Resources.RoundHeart_red;
                lblHr.Text = "--";
                lblHr.Visible = true;
                pb_HR.Visible = false;
                ppgDebugview.dcfgAccess = false;
              
                hrvProgressbar.Value = 0;
                lblHistostatus.Visible = false;
                hrvProgressbar.Visible = false;

                // The high-level window teardown and graph clearing run only if a play was
                // actually started.
                if (isPlayStarted)
                {
                    if (!uarttransferclass.is_sensorboard3)
                    {
                        generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_STOP;
                        // The three chip ids in this check use the highlevelwindow_CL window.
                        // Every other chip uses highlevelwindow, and only while it is open.
                        if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                        {
                            highlevelwindow_CL.timer1.Stop();
                            highlevelwindow_CL.Reset_ODRMeasurement();
                            highlevelwindow_CL.RefreshViewControl();
                        }
                        else
                        {
                            if (highlevelwindow.IsWindowOpen)
                            {
                                highlevelwindow.timer1.Stop();
                                highlevelwindow.Reset_ODRMeasurement();
                                highlevelwindow.RefreshViewControl();
                            }
                        }
                    }
                    // Called for every started play, whether or not the sensorboard3 branch above
                    // ran.
                    ClearZedgraphListItems();
                }
             
                generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DISABLE;       // disable all the applications.
                isPlayStarted = false;
                driverclass.is_ppg_playclicked = false;
                // Clearing this flag lets DataHandler read the HR-stage registers again on the
                // next run.
                is_HRStage_registers_updated = false;
                ppgDebugview.stagelist.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PPG onclick stop\n" + ex);
            }
            return true;
        }

        /// <summary>
        /// Loads the register map that matches the detected chip id; any chip id not listed falls
        /// back to the ADPD map. Returns false when loading the map fails or throws.
        /// </summary>
        public bool initXMLRegData()
        {
            try
            {
                // Set before choosing the register map, regardless of the chip id.
                driverclass.m_checkRevision = 8;
                String regFile;
                if (driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    regFile = "COOLIDGE4000";
                    if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4000))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                            String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4000"), true);
                        return false;
                    }
                }
                else if ((driverclass.chipid == uarttransferclass.CHIP410x) || (driverclass.chipid == uarttransferclass.CHIP410x_0xc1))
                {
                    regFile = "COOLIDGE4100";
                    if (!m_rc.Initialize(InitializeRegisters.COOLIDGE4100))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                            String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "COOLIDGE4100"), true);
                        return false;
                    }
                }
                else
                {
                    if (!m_rc.Initialize(InitializeRegisters.ADPD))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                            String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "ADPD"), true);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Copies the measured ODR, expected ODR and dropped-sample strings from the active
        /// high-level window into the status labels. When called off the UI thread it re-invokes
        /// itself on this form through a CalculateODRCallback.
        /// </summary>
        private void CalculateODR()
        {
            try
            {
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    // Thread affinity is checked on the high-level window, but the call is
                    // marshalled through this form's Invoke.
                    if (highlevelwindow_CL.InvokeRequired)
                    {
                        var d = new CalculateODRCallback(CalculateODR);
                        Invoke(d);
                    }
                    else
                    {
                        try
                        {
                            statusMeasuredODR.Text = highlevelwindow_CL.measuredODR_A;
                            // For the three listed chip ids, the expected ODR comes from the
                            // static HighLevelADPDCL.calcODR_A rather than from the window
                            // instance.
                            statusExpODR.Text = HighLevelADPDCL.calcODR_A;
                            statusDroppedSamples.Text = highlevelwindow_CL.droppedSamples;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        }
                    }
                }
                else
                {
                    if (highlevelwindow.InvokeRequired)
                    {
                        var d = new CalculateODRCallback(CalculateODR);
                        Invoke(d);
                    }
                    else
                    {
                        try
                        {
                            statusMeasuredODR.Text = highlevelwindow.measuredODR;
                            statusExpODR.Text = highlevelwindow.calcODR;
                            statusDroppedSamples.Text = highlevelwindow.droppedSamples;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception in CalculateTimeinsecIncrement in APDPCL Class = " + ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Notifies the registered closing delegate with this view's name before marking ADXL as
        /// stopped. Always returns true, even when the delegate throws.
        /// </summary>
        protected override bool OnClosing()
        {
            try
            {
                if (closingDelegate != null)
                {
                    closingDelegate(ViewName);
                }
                uarttransferclass.IsADXLStopped = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }
        #region Coolidge_getSlot
        /// <summary>
        /// Off the UI thread it invokes the high-level window's ADPD_ViewgetSlotDelValue delegate
        /// on this form. On the UI thread it calls Coolidge_getSlot_Update directly.
        /// </summary>
        private void Coolidge_getSlotUpdateUi()
        {
            if (InvokeRequired)
            {
                Invoke(highlevelwindow_CL.ADPD_ViewgetSlotDelValue);
            }
            else
            {
                Coolidge_getSlot_Update();
            }
        }
       #endregion

        #region Update_HRState_Registers
        /// <summary>
        /// For the three listed chip ids, reads register 1 with the application type temporarily
        /// set to MODE. It converts the value to a stage index and hands it to the high-level
        /// window. For other chips it does nothing and the flag stays unset.
        /// </summary>
        public void Update_HRState_Registers()
        {
            try
            {
                if ((driverclass.chipid == uarttransferclass.CHIP400x) || (driverclass.chipid == uarttransferclass.CHIP410x) || driverclass.chipid == uarttransferclass.CHIP410x_0xc1)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_MODE;
                    uint value = GetRegisterValue(1);
                    int reg_value = (int)value;

                    // Zero is mapped to 1 before FindBitPosition is called, so that method never
                    // receives 0.
                    if (reg_value == 0)
                    {
                        reg_value = 1;
                    }
                    else
                    {
                        // The stage is the 1-based position of the lowest set bit. For example,
                        // 0x0C (binary 1100) gives 3.
                        reg_value = FindBitPosition(reg_value);
                    }

                    // Positions above 12 fall back to 1. For example, 0x2000 gives position 14,
                    // which becomes 1.
                    if (reg_value > 12)
                    {
                        reg_value = 1;
                    }
                    Invoke(new Action(() =>
                    {
                        highlevelwindow_CL.Update_PPGHR_Registers(reg_value);
                    }));
                    // The flag is set only after the window update and the DISABLE command. If an
                    // exception occurs earlier, the flag stays false and the read is retried on a
                    // later packet.
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_DISABLE;
                    is_HRStage_registers_updated = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception in Update_HRState_Registers : "+ ex.Message);
            }
        }
        /// <summary>
        /// Shifts a one-bit mask left until it overlaps n and counts the steps. For n = 8 it tests
        /// 1, 2 and 4, then matches 8 and returns 4.
        /// </summary>
        static int FindBitPosition(int n)
        {
            int i = 1, position = 1;
            while ((i & n) == 0)
            {
                i <<= 1;
                position++;
            }
            return position;
        }
        #endregion
        /// <summary>
        /// Acts as a one-shot check: the timer stops on the first tick. A warning box appears only
        /// if play is still active and DataHandler has not set isDataAvailable since the last stop.
        /// </summary>
        public void datatChecker_Tick(object sender, EventArgs e)
        {
            try
            {  
                dataCheckTimer.Stop();
                if (!isDataAvailable && driverclass.is_ppg_playclicked)
                {
                    MetroMessageBox.Show(this, "There is no data from the sensor board, please confirm the sensor board is setup for hardware synchronization.\nSee the documentation. If still unclear please contact Example Corp", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
               
            }
            catch (Exception err)
            {
                Console.WriteLine("time_tick : " + err.Message);
            }
        }
    }
}
