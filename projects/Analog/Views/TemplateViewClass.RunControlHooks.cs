/*
 * Implements the run-control side of the template view: starting, stopping and pausing live
 * streaming and log-file playback, plus the overridable hooks that derived views fill in.
 * InvokePlay and InvokeStop call the hooks OnClickStart/OnClickStop, which can veto the action,
 * then Start/Stop, and only on success update the shared state (m_state, the UDP transfer state
 * and the UART transfer flags). Toolbar changes are posted with BeginInvoke, so the UI thread
 * applies them. A separate play-from-file path loads a CSV into the UART transfer object and sets
 * a flag that makes InvokePlay return early.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.Register;
using Analog.Generic;
using Analog.DriverClasses;
using MetroFramework.Forms;
using System.Net.Sockets;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using System.Collections.Concurrent;

namespace Analog.Views
{
    public partial class TemplateViewClass : MetroForm
    {

        /// <summary>
        /// Generic Functions
        /// </summary>
        protected void InvokeStop()
        {
            // Any exception is written to the console and swallowed, so callers never see a
            // failure from here.
            try
            {
                uarttransferclass.is_not_responding = false;
                // A log button drawn in the enabled colour means logging is active. Clicking it
                // programmatically closes the log before streaming stops, and the sleep gives it
                // time to finish.
                if (toolStripLog.BackColor == enabledClr)
                {
                    toolStripLog_Click(null, null);

                    Thread.Sleep(BIT_POSITION_10);
                }

                // A derived view can cancel the stop by returning false; nothing below runs in
                // that case.
                if (!OnClickStop())
                    return;

                // Stop the real time
                if (Stop())
                {
                    m_state = STATE.STOP;
                    m_udp.state = UDPTransferClass.State.STOP;
                    // Clears the first BIT_POSITION_12 saved timestamps so the next run does not
                    // compare against values from this one.
                    for (int i = 0; i < BIT_POSITION_12; i++)
                    {
                        uarttransferclass.coolidgePrevious_ts[i] = 0;
                    }
                    // Reset together with the timestamps so a later Play begins from a clean
                    // state.
                    uarttransferclass.initial_skip = false;
                    // Posted rather than run directly, so InvokeStop can be called from a non-UI
                    // thread. The buttons return to their idle layout and the sample counter is
                    // zeroed.
                    this.BeginInvoke(new System.Action(() =>
                    {
                        toolStripPlay.Enabled = true;
                        toolStripStop.Enabled = false;
                        toolStripButtonPause.Enabled = false;
                        toolStripButtonPause.Checked = false;
                        toolStripCal32KHzClock.Enabled = true;
                        toolStripModeCal.Enabled = true;
                        btn_cal_selection.Enabled = true;
                        toolStripLedCalibration.Enabled = true;
                        if (m_AllowCalibration) toolStripChannelConfig.Enabled = true;
                        SampleCount = 0;
                        ssTemplateViewText.Text = "Stopped";
                    }));
                    // The driver and UART play flags are cleared only when Stop succeeded; on
                    // failure they stay set.
                    m_driver.is_playclicked = false;
                    uarttransferclass.PlayClicked = false;
                }
                else
                {
                    Console.WriteLine("stop() method == false");
                }
                // A non-empty UART response here is treated as the device not answering, and it
                // replaces the status text set above. This assignment is posted with BeginInvoke
                // after the toolbar update, so it runs on the UI thread and applies last.
                if (uarttransferclass.m_Response != "")
                {
                    string response = uarttransferclass.m_Response;
                    this.BeginInvoke(new System.Action(() =>
                    {
                        ssTemplateViewText.Text = response;
                    }));
                    uarttransferclass.is_not_responding = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Routes a programmatic stop through the toolbar Stop handler, so it follows the same path
        /// as a user click.
        /// </summary>
        public void stopAdpdCL()
        {
            toolStripStop_Click(null, new EventArgs());
        }
        protected void InvokePlay()
        {
            // Like InvokeStop, failures are only logged to the console.
            try
            {
                // Play the real time

                if (uarttransferclass.isPlayFromLogADPD_inprogress)
                    return;

                //resets the uart m_Response before play
                uarttransferclass.m_Response = "";
                // Cleared here so the response check below reflects only this Play attempt.
                uarttransferclass.is_not_responding = false;
                // Only a stopped view runs the start hook and Start. From any other state the
                // method skips them and just marks the view as playing again.
                if (m_state == STATE.STOP)
                {
                    // start the real time
                    if (!OnClickStart(ref m_currentview))
                        return;

                    // A failed Start leaves m_state, the UDP state and the toolbar untouched.
                    if (!Start(m_currentview))
                        return;
                }
                m_state = STATE.PLAY;
                m_udp.state = UDPTransferClass.State.START;
                // Mirrors the toolbar layout set by InvokeStop: Play and the calibration controls
                // are disabled while streaming, Stop and Pause enabled.
                this.BeginInvoke(new System.Action(() =>
                {
                    toolStripPlay.Enabled = false;
                    toolStripStop.Enabled = true;
                    toolStripCal32KHzClock.Enabled = false;
                    toolStripModeCal.Enabled = false;
                    btn_cal_selection.Enabled = false;
                    if (m_AllowCalibration) toolStripChannelConfig.Enabled = false;
                    toolStripLedCalibration.Enabled = false;
                    ssTemplateViewText.Text = "Playing... ";
                    toolStripButtonPause.Enabled = true;
                }));
                // As in InvokeStop, a non-empty UART response is shown in place of the status text
                // and marks the device as not responding.
                if (uarttransferclass.m_Response != "")
                {
                    string response = uarttransferclass.m_Response;
                    this.BeginInvoke(new System.Action(() =>
                    {
                        ssTemplateViewText.Text = response;
                    }));
                    uarttransferclass.is_not_responding = true;
                }
                m_driver.is_playclicked = true;
                uarttransferclass.PlayClicked = true;
                // Playing always clears the pause flag, so a resume from pause ends up unpaused.
                m_Pause = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in InvokePlay ****" + ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the user picked a file with a .csv extension and
        /// SupplyDataFromFile accepted it. Cancel, another extension, a load failure or an
        /// exception all return false.
        /// </summary>
        protected bool OncbAdpd_SmokePlayFromFile()
        {
            try
            {
                using (OpenFileDialog openFile = new OpenFileDialog())
                {
                    openFile.Filter = "CSV Files (*.csv)|*.csv*|All Files (*.*)|*.*";
                    openFile.FilterIndex = 1;
                    openFile.RestoreDirectory = true;
                    openFile.DefaultExt = "csv";
                    // Opens the dialog in the log folder under the application's base directory.
                    openFile.InitialDirectory = Path.GetDirectoryName(AppContext.BaseDirectory) + "\\log";

                    if (openFile.ShowDialog() == DialogResult.OK)
                    {
                        string fileNameAbsolutePath = openFile.FileName;
                        string filename = Path.GetExtension(fileNameAbsolutePath);
                        // The extension check ignores case, so a file ending in .CSV is accepted.
                        if (filename.ToLower() == ".csv")
                        {
                            bool status = uarttransferclass.SupplyDataFromFile(fileNameAbsolutePath);
                            if (!status)
                            {
                                Console.WriteLine("On SupplyDataFromFile Failed");
                                return false;
                            }
                            // Set only after the data loaded successfully; while it is set,
                            // InvokePlay returns early.
                            uarttransferclass.isPlayFromLogADPD_inprogress = true;
                            Console.WriteLine("On SupplyDataFromFile Started");
                            return true;
                        }
                        else
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Please select the file with .csv file format to play the logged samples", "Select Proper File to Proceed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OncbPlayFromFile Triggered = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Follows the same start pattern as InvokePlay but uses the log-file hook. It does not
        /// change the toolbar, the UDP state or the play flags.
        /// </summary>
        protected void InvokePlayFromLogFile()
        {
            try
            {
                // Play the real time
                if (m_state == STATE.STOP)
                {
                    // start the real time
                    if (!OnPlayFromLogFileClicked(ref m_currentview))
                        return;

                    // If the hook or Start fails, m_state stays STOP.
                    if (!Start(m_currentview))
                        return;
                }
                m_state = STATE.PLAY;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in InvokePlayFromLogFile API in TemplateViewClass = " + ex);
            }
        }

        /// <summary>
        /// The log-file counterpart of InvokeStop: after the hook and a successful Stop it resets
        /// the state and play flags, without touching the toolbar or the UART timestamps.
        /// </summary>
        protected void InvokeStopFromLogFile()
        {
            try
            {
                if (!OnStopFromLogFileClicked())
                    return;

                if (Stop())
                {
                    m_state = STATE.STOP;

                    m_driver.is_playclicked = false;
                    uarttransferclass.PlayClicked = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in InvokeStopFromLogFile API in TemplateViewClass = " + ex);
            }
        }

        /// <summary>
        /// Sets the per-sample time step to the reciprocal of the data rate, so each sample
        /// advances the time axis by one sample period.
        /// </summary>
        protected void CalculateTimeinsecIncrement()
        {
            try
            {
                highlevelwindow.timeinsec_inc = 1 / highlevelwindow.datarate;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in CalculateTimeinsecIncrement in TemplateViewClass = "+ ex);
            }
        }

        // Not Defined

        protected virtual string GetCurrentViewTabName() { return "temp"; }
        protected virtual string GetCurrentViewName() { return "temp"; }
        protected virtual bool InitializeDevice() { return true; }
        /// <summary>
        /// Default shutdown turns off active logging and UDP through their toolbar handlers, stops
        /// the power calculation thread, then stops the device. It returns true even when an
        /// exception was logged.
        /// </summary>
        protected virtual bool ShutDownDevice()
        {
            try
            {
                if (toolStripLog.BackColor == enabledClr)
                {
                    toolStripLog_Click(null, null);
                }

                if (toolStripUDP.BackColor == enabledClr)
                {
                    toolStripUDP_Click(null, null);
                }

                // The helpers run before InvokeStop, so the device is stopped only after logging
                // and UDP are closed.
                PowerCalculationThreadStop();
                InvokeStop(); //Stop Device while closing in ANT tool
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// The default data handlers accept every packet and do nothing; derived views override
        /// them to consume streamed data.
        /// </summary>
        protected virtual bool DataHandler(DataPacketClass datapacket) { return true; }
        protected virtual bool DataHandler(DataPacketClass datapacket_D, DataPacketClass datapacket_I) { return true; }
        protected virtual void GraphRedraw() { }
        protected virtual void ConfigurationOpen() { }
        protected virtual void DebugOpen() { }
        protected virtual void LogControl(bool status) { }
        protected virtual void UDPControl(bool status) { }
        /// <summary>
        /// The default start hook only repaints the status strip and allows the start; overrides
        /// may change the current view through the ref argument.
        /// </summary>
        protected virtual bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            try
            {
                ssTemplateView.Refresh();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }
        /// <summary>
        /// The default log-file start hook, which like OnClickStart only refreshes the status strip
        /// and returns true.
        /// </summary>
        protected virtual bool OnPlayFromLogFileClicked(ref DriverClass.CurrentView currentview)
        {
            try
            {
                ssTemplateView.Refresh();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// The default log-file stop hook, which refreshes the status strip and always allows the
        /// stop.
        /// </summary>
        protected virtual bool OnStopFromLogFileClicked()
        {
            try
            {
                ssTemplateView.Refresh();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return true;
        }
        /// <summary>
        /// The control hooks below default to allowing the action. Configuration loading, channel
        /// and tab selection and reset default to false, and the cloud list defaults to an empty
        /// array.
        /// </summary>
        protected virtual bool OnClickStop() { return true; }
        protected virtual bool OnClickPause() { return true; }
        protected virtual bool OnClickCalibration(ref DriverClass.CurrentView currentview) { return true; }
        protected virtual bool OnClickDCBAccess() { return true; }
        protected virtual bool udp_write_update(ref DriverClass.CurrentView currentview, int address, int value) { return true; }
        protected virtual bool OnLoadCfg(ref DriverClass.CurrentView currentview, string filename) { return false; }
        protected virtual string[] OnListCloudConfig(ref DriverClass.CurrentView currentview){return new string[0];}
        protected virtual bool OnLojalnoVikConfig(ref DriverClass.CurrentView currentview, string fileName) { return false; }
        protected virtual bool OnSlotSelection(int plot, int slot) { return true; }
        protected virtual bool OnChannelSelect(int plotNo, int streamByte)
        {
            return false;
        }
        protected virtual bool OnTabViewSelection(string tabViewName) { return false; }
        protected virtual bool OnReset() { return false; }
        protected virtual bool OnSaveCfg() { return true; }

        protected virtual bool OnClosing() { return true; }


        /// <summary>
        /// PPG Functions
        /// </summary>
        public void clear_ccqueue()
        {
            // Drains the ten statistics queues and empties the raw-statistics strings, so the next
            // statistics pass starts with no earlier samples.
            try
            {
                statsRawData = "";
                // The do-while dequeues at least once even when the queues are empty; an empty
                // TryDequeue just returns false. Only cqX1's count ends the loop, so its sibling
                // queues are drained as many times as cqX1 has items.
                do
                {
                    double temp;
                    cqX1.TryDequeue(out temp);
                    cqX2.TryDequeue(out temp);
                    cqY1.TryDequeue(out temp);
                    cqY2.TryDequeue(out temp);
                    cqSumA.TryDequeue(out temp);
                }
                while (cqX1.Count > 0);

                // The second group (X3, X4, Y3, Y4, SumB) is drained the same way, controlled by
                // cqX3's count.
                do
                {
                    double tempx;
                    cqX3.TryDequeue(out tempx);
                    cqX4.TryDequeue(out tempx);
                    cqY3.TryDequeue(out tempx);
                    cqY4.TryDequeue(out tempx);
                    cqSumB.TryDequeue(out tempx);
                }
                while (cqX3.Count > 0);

                // The statistics object is reset between the two steps: after the queues are
                // drained and before the raw strings are cleared.
                Stats.ResetData();

                statsRawX1 = "";
                statsRawX2 = "";
                statsRawY1 = "";
                statsRawY2 = "";
                statsRawX3 = "";
                statsRawX4 = "";
                statsRawY3 = "";
                statsRawY4 = "";
                stasMathOperation = "";
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The revision to check is set before checkASICRevision is called, and any result other
        /// than SUCCESS stops register loading. An exception is logged and returns false.
        /// </summary>
        protected bool initXMLRegData()
        {
            try
            {

                // The revision value is set on the driver before the check reads it.
                m_driverclass.m_checkRevision = 0x08; 
                switch (m_driverclass.checkASICRevision())
                {
                    // Only an R0 result continues; any other value shows the "Target not found"
                    // message and stops before the registers are loaded.
                    case DriverClass.ASICREVISION.R0:
                        break;
                    default:
                        MetroFramework.MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                        return false;
                }
                // Register definitions are loaded for ADPD only after the revision check passed; a
                // failure is reported through ExceptionPrint and returns false.
                if (!m_rc.Initialize(InitializeRegisters.ADPD))
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "ADPD"), true);
                    return false;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("**** Exception occurred in initXMLRegData ****" + err.Message);
                return false;
            }
            return true;
        }

        #region Pause Functions
        
        /// <summary>
        /// Pausing acts only when the active application type is the ADPD CL sensor application;
        /// for any other type the call does nothing.
        /// </summary>
        private void CoolidgeDevice_Pause()
        {
            if(GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
            {
                m_driver.PauseRawData();
            }

        }
        /// <summary>
        /// Unpausing uses the same application-type check, so it acts only when a pause could have
        /// been applied.
        /// </summary>
        private void CoolidgeDevice_UnPause()
        {
            if(GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
            {
                m_driver.UnPauseRawData();
            }
        }

        #endregion

        #region Null Offset
        /// <summary>
        /// Passes the null-offset on/off state to the UART transfer object, which holds it for its
        /// offset calculation.
        /// </summary>
        public void updateNullOffsetStatus(bool status)
        {
            uarttransferclass.sboolstatsOffset = status;
        }
        #endregion
        /// <summary>
        /// Empties the eight per-channel offset lists, channels 1 to 4 for both the A and B groups,
        /// so a new null-offset run starts without earlier samples.
        /// </summary>
        public void Clear_NullOffsetQueues()
        {
            try
            {
                uarttransferclass.offsetlistCH1_A.Clear();
                uarttransferclass.offsetlistCH2_A.Clear();
                uarttransferclass.offsetlistCH3_A.Clear();
                uarttransferclass.offsetlistCH4_A.Clear();
                uarttransferclass.offsetlistCH1_B.Clear();
                uarttransferclass.offsetlistCH2_B.Clear();
                uarttransferclass.offsetlistCH3_B.Clear();
                uarttransferclass.offsetlistCH4_B.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Clear_NullOffsetQueues API = "+ex);
            }
        }
    }
}
