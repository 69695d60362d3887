/*
 * Drives the logging and UDP toolbar buttons of the form, and does the date and slot-pattern
 * arithmetic that goes with streaming. Log_UIUpdate and UDP_UIUpdate take a state byte, update
 * button colours and status labels, and then pass the resulting flag to LogControl or UDPControl.
 * Before logging starts, Log_UIUpdate copies the MathOperation panel's settings into
 * uarttransferclass. For some application types it also starts logTimer, whose time_Tick
 * re-enables the log button. GetDateTime turns the date and offset fields held by
 * uarttransferclass into G_PMDateTimeTicks. UpdatePatternProperties stores the LCM of the slot
 * decimations for the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Analog.DriverClasses;
using System.Net.Sockets;
using Analog.NetworkDataTransfer;
using System.Security.Cryptography;
using System.IO;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing;
using Analog.NetworkTransferClass;
using static Analog.NetworkDataTransfer.UDPTransferClass;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace Analog.Views
{
    public partial class TemplateViewClass : MetroForm
    {
        /// <summary>
        /// Windows message a child window sends its parent when it is created or destroyed or gets
        /// a mouse click; WndProc uses it to pull this form forward.
        /// </summary>
        private const int WM_PARENTNOTIFY = 0x0210;

        /// <summary>
        /// A state of 1 turns logging on and any other value turns it off. Both branches set
        /// m_udp.is_LogEnabled before LogControl is called at the end. An exception is only written
        /// to the console, so a failure partway through leaves the UI partly updated and LogControl
        /// uncalled.
        /// </summary>
        public void Log_UIUpdate(byte state)
        {
            try
            {
                bool bStatus = false;
                if (state == 1)
                {
                    toolStripLog.BackColor = enabledClr;
                    bStatus = true;
                    statusLogging.Text = statON;
                    statusLogging.BackColor = colorON;
                    toolStripLoggingOpen.Text = "";

                    //GetDateTimeData requested to UART class
                    uarttransferclass.Get_DateTime();
                    // The 2-second handshake wait applies only when a smoke or ADPD window is
                    // open, play was clicked, and the application type is ECG, SpO2 or PPG. In
                    // every other case the log button stays enabled and the status text is not
                    // touched.
                    if (m_driverclass.is_smokeopen || m_driverclass.is_adpdopen || m_driverclass.is_adpdclopen)
                    {
                        if (m_driverclass.is_adpd_playclicked)
                        {
                            if (GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION|| GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORSPO2_APPLICATION
                                || GenerateM2M2Commands.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION)
                            {
                                toolStripLoggingStatus.Text = "Initializing logging...";

                                // Disabling the button stops logging from being toggled again
                                // before time_Tick turns it back on.
                                toolStripLog.Enabled = false;
                                // Removing the handler before adding it keeps a single time_Tick
                                // subscription no matter how often logging is started. Removing a
                                // handler that is not subscribed does nothing.
                                logTimer.Tick -= new EventHandler(time_Tick);
                                logTimer.Tick += new EventHandler(time_Tick);
                                logTimer.Interval = 2000; // 2 seconds to hold until the logging handshake done
                                logTimer.Start();

                            }
                        }
                    }

                    // The MathOperation singleton is fetched lazily, and this null check is
                    // repeated in each branch that touches m_Operation.
                    if (m_Operation == null)
                    {
                        m_Operation = MathOperation.Instance;
                    }
                    // While logging, the math controls are locked so the values copied below stay
                    // the ones in use. The off branch unlocks them whether or not is_Math is set.
                    if (uarttransferclass.is_Math)
                    {
                        m_Operation.pnlMain.Enabled = false;
                        m_Operation.cb_Polynomial.Enabled = false;
                        m_Operation.toolStripMath.Enabled = false;
                    }
                    m_udp.is_LogEnabled = bStatus;
                }
                else
                {
                    toolStripLog.BackColor = disabledClr;
                    bStatus = false;
                    statusLogging.Text = statOFF;
                    statusLogging.BackColor = colorOFF;
                    // Stopping the timer cancels a pending tick, so "Logging Started..." is not
                    // shown after logging was switched off.
                    logTimer.Stop();

                    toolStripLog.Enabled = true;
                    if (m_Operation == null)
                    {
                        m_Operation = MathOperation.Instance;
                    }

                    m_Operation.pnlMain.Enabled = true;
                    m_Operation.cb_Polynomial.Enabled = true;
                    m_Operation.toolStripMath.Enabled = true;
                    m_udp.is_LogEnabled = bStatus;
                }


                // bStatus is true only in the state-1 branch, so the math settings are copied only
                // when logging is turned on and is_Math is set.
                if (bStatus)
                {
                    if (uarttransferclass.is_Math)
                    {
                        if (m_Operation == null)
                        {
                            m_Operation = MathOperation.Instance;
                        }
                        // Each value is stored twice, as a numbered field and as a list entry; for
                        // example, Num_Constant[2] lands in mathConstant2 and in mathConstant[2].
                        // The lists are recreated rather than appended to, so repeated starts do
                        // not pile up old values.
                        uarttransferclass.mathConstant0 = (double)m_Operation.Num_Constant[0].Value;
                        uarttransferclass.mathConstant1 = (double)m_Operation.Num_Constant[1].Value;
                        uarttransferclass.mathConstant2 = (double)m_Operation.Num_Constant[2].Value;
                        uarttransferclass.mathConstant3 = (double)m_Operation.Num_Constant[3].Value;
                        uarttransferclass.mathConstant = new List<double>();
                        uarttransferclass.mathExponent = new List<double>();
                        foreach (NumericUpDown item in m_Operation.Num_Constant) {
                            uarttransferclass.mathConstant.Add((double)item.Value);
                        }
                        foreach (NumericUpDown item in m_Operation.Num_Exponent) {
                            uarttransferclass.mathExponent.Add((double)item.Value);
                        }


                        // mathtapCount4 is read from nud_filtertapFinal, not from the
                        // Num_Filtertap array; the list below is built from the array alone.
                        uarttransferclass.mathtapCount0 = (double)m_Operation.Num_Filtertap[0].Value;
                        uarttransferclass.mathtapCount1 = (double)m_Operation.Num_Filtertap[1].Value;
                        uarttransferclass.mathtapCount2 = (double)m_Operation.Num_Filtertap[2].Value;
                        uarttransferclass.mathtapCount3 = (double)m_Operation.Num_Filtertap[3].Value;
                        uarttransferclass.mathtapCount4 = (double)m_Operation.nud_filtertapFinal.Value;
                        uarttransferclass.mathtapCount = new List<double>();
                        foreach (NumericUpDown item in m_Operation.Num_Filtertap) {
                            uarttransferclass.mathtapCount.Add((double)item.Value);
                        }
                        
                        // Filters are stored as selected indices, while sources and operations
                        // further down are stored as display text.
                        uarttransferclass.mathSourceFilter0 = m_Operation.Cmb_Filter[0].SelectedIndex;
                        uarttransferclass.mathSourceFilter1 = m_Operation.Cmb_Filter[1].SelectedIndex;
                        uarttransferclass.mathSourceFilter2 = m_Operation.Cmb_Filter[2].SelectedIndex;
                        uarttransferclass.mathSourceFilter3 = m_Operation.Cmb_Filter[3].SelectedIndex;
                        uarttransferclass.mathSourceFilter4 = m_Operation.cmb_SourceFilterFinal.SelectedIndex;
                        uarttransferclass.mathSourceFilter = new List<int>();
                        foreach (MetroComboBox item in m_Operation.Cmb_Filter) {
                            uarttransferclass.mathSourceFilter.Add(item.SelectedIndex);
                        }
                        uarttransferclass.mathSource0 = m_Operation.Cmb_Source[0].Text;
                        uarttransferclass.mathSource1 = m_Operation.Cmb_Source[1].Text;
                        uarttransferclass.mathSource2 = m_Operation.Cmb_Source[2].Text;
                        uarttransferclass.mathSource3 = m_Operation.Cmb_Source[3].Text;
                        uarttransferclass.mathSource = new List<string>();
                        foreach (MetroComboBox item in m_Operation.Cmb_Source) {
                            uarttransferclass.mathSource.Add(item.Text);
                        }
                        uarttransferclass.mathOperation0 = m_Operation.Cmb_Operations[0].Text;
                        uarttransferclass.mathOperation1 = m_Operation.Cmb_Operations[1].Text;
                        uarttransferclass.mathOperation2 = m_Operation.Cmb_Operations[2].Text;
                        uarttransferclass.mathOperation = new List<string>();
                        // The last Cmb_Operations box is left out of mathOperation, so N boxes
                        // give N-1 entries; only indices 0 to 2 also go into numbered fields.
                        MetroComboBox extendPanel_cb = m_Operation.Cmb_Operations.Last();
                        foreach (MetroComboBox item in m_Operation.Cmb_Operations) {
                            if (!item.Equals(extendPanel_cb))
                            {
                                uarttransferclass.mathOperation.Add(item.Text);
                            }
                        }
                        
                        // The list gets one entry per math_list item, then the entry at
                        // expression_index is replaced by the expression Create_MathExpression
                        // builds from the current panel. For this to work, expression_index must
                        // be below math_list.Count.
                        uarttransferclass.mathexpressions_list = new List<string>();
                        for (int i = 0; i < m_Operation.math_list.Count; i++) {
                            uarttransferclass.mathexpressions_list.Add(m_Operation.math_list[i].math_expression_list);
                        }
                        
                        uarttransferclass.mathexpressions_list[m_Operation.expression_index] = m_Operation.Create_MathExpression();

                    }
                }


                // LogControl runs only after the UI flags and math settings are in place, so it
                // sees the final state.
                LogControl(bStatus);
                
                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Runs once per start because it stops the timer itself. It re-enables the log button that
        /// Log_UIUpdate disabled for the handshake wait.
        /// </summary>
        public void time_Tick(Object sender, EventArgs e)
        {
            try
            {
                //Logging...
                toolStripLoggingStatus.Text = "Logging Started...";

                //timer stop
                logTimer.Stop();
                toolStripLog.Enabled = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("time_tick", ex.Message);
            }
        }

        private void toolStripSettings_Click(object sender, EventArgs e)
        {
            ConfigurationOpen();
        }

        #region UDP Section

        /// <summary>
        /// The current back colour is the toggle state: disabledClr means off, so a click turns the
        /// stream on, and any other colour turns it off.
        /// </summary>
        private void toolStripUDP_Click(object sender, EventArgs e)
        {
            byte state = 0;

            if (toolStripUDP.BackColor == disabledClr)
            {
                state = 1;
            }
            else
            {
                state = 0;
            }

            UDP_UIUpdate(state);
        }

        /// <summary>
        /// After UDPControl, the UDP transfer controls are adjusted through a delegate. Turning on
        /// disables them only if one of the three stream flags is already set. Turning off
        /// re-enables them and stops the raw data transfer only when none of the three flags is
        /// set.
        /// </summary>
        public void UDP_UIUpdate(byte state)
        {
            try
            {

                bool bStatus = false;
                if (state == 1)
                {
                    toolStripUDP.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.UDPTransferEnabled;
                    toolStripUDP.BackColor = enabledClr;
                    bStatus = true;
                    statusUDPTransfer.Text = statON;
                    statusUDPTransfer.BackColor = colorON;
                }
                else
                {
                    toolStripUDP.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.UDPTransfer;
                    toolStripUDP.BackColor = disabledClr;
                    bStatus = false;
                    statusUDPTransfer.Text = statOFF;
                    statusUDPTransfer.BackColor = colorOFF;
                }

                UDPControl(bStatus);

                if (state == 1)
                {
                    if (uarttransferclass.is_UDPstreamEnable || uarttransferclass.is_UDPstreamEnable_ADXL || uarttransferclass.is_UDPstreamEnable_ECG)
                    {
                        // The null-conditional call does nothing when no handler is attached to
                        // the delegate.
                        m_udp.delegate_udptransfercontrols_enable?.Invoke(false);
                    }
                }
                else
                {
                    if (!uarttransferclass.is_UDPstreamEnable && !uarttransferclass.is_UDPstreamEnable_ADXL && !uarttransferclass.is_UDPstreamEnable_ECG)
                    {
                        m_udp.delegate_udptransfercontrols_enable?.Invoke(true);
                        m_udp.StopRawDataTransfer();
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Sets only the main is_UDPstreamEnable flag; the ADXL and ECG flags are left unchanged,
        /// yet UDP_UIUpdate checks all three.
        /// </summary>
        public void UDP_Transfer(bool status)
        {
            try
            {
                if (status)
                {
                    uarttransferclass.is_UDPstreamEnable = true;
                }
                else
                {
                    uarttransferclass.is_UDPstreamEnable = false;
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("Exception in Updating the ADPD UDP Toolstrip : " + ex.Message);
            }
        }


        #endregion UDP Section

        private void TemplateViewClass_Load(object sender, EventArgs e)
        {
            // Tooltips are attached once, when the form loads.
            ApplyToolTips();
        }

        /// <summary>
        /// Creates the log folder if it is missing, then hands the folder path to Process.Start,
        /// which opens it in the shell. Errors are shown to the user in a message box rather than
        /// written to the console.
        /// </summary>
        private void toolStripLoggingOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }

                Process.Start(logFolder);
            }
            catch (Exception ex)
            {
                MetroFramework.MetroMessageBox.Show(this, ex.Message);
            }
        }

        private void toolStripLCFGConfig_Click(object sender, EventArgs e)
        {
            DebugOpen();
        }

        private void toolStripDCB_Click(object sender, EventArgs e)
        {
            try
            {
                // The DCB window is refetched when it is null or disposed, since a disposed form
                // cannot be shown again.
                if (m_dcb == null)
                {
                    m_dcb = DCBCommands.Instance;
                }
                if (m_dcb.IsDisposed)
                {
                    m_dcb = DCBCommands.Instance;
                }
                // The window opens only if OnClickDCBAccess returns true. It is then given focus
                // by selecting the toolbar and bringing the window to the front.
                bool status = OnClickDCBAccess();
                if (status)
                {
                    m_dcb.set_applicationText();
                    m_dcb.Show();
                    m_dcb.IsWindowOpen = true;
                    toolStrip1.Select();
                    m_dcb.BringToFront();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("**** Exception occurred in toolStripDCB_Click ****" + ex.Message);
            }
        }

        /// <summary>
        /// Counts days since 1 January 2000: Day minus 1, plus the lengths of the earlier months of
        /// this year, plus a year length for each year from 2000. Leap years take row or index 1 of
        /// DaysInMonth and DaysInYear, other years row or index 0. For Month 3, entries 0 and 1 of
        /// the row are added. For Year 2001, one DaysInYear value is added, using index 1 because
        /// 2000 is a leap year.
        /// </summary>
        public int GetDateTime()
        {
            try
            {
                UInt16 i;
                int total_Day = 0;


                bool is_leap = false;

                total_Day = uarttransferclass.Day - 1;

                is_leap = DateTime.IsLeapYear(uarttransferclass.Year);

                for (i = 1; i < uarttransferclass.Month; i++)
                {
                    if (is_leap)
                    {
                        total_Day += DaysInMonth[1, i - 1];
                    }
                    else
                    {
                        total_Day += DaysInMonth[0, i - 1];
                    }
                }

                for (i = 2000; i < uarttransferclass.Year; i++)
                {
                    is_leap = DateTime.IsLeapYear(i);
                    if (is_leap)
                    {
                        total_Day += DaysInYear[1];
                    }
                    else
                    {
                        total_Day += DaysInYear[0];
                    }
                }

                // The day count is multiplied by 86400 as an int and then stored as a double.
                double total_sec = total_Day * 24 * 60 * 60;

                // The offset is applied with the opposite sign: TZ_sec = 3600 subtracts 3600
                // seconds, and TZ_sec = -3600 adds 3600.
                int time_add_sub_in_sec = Math.Abs(uarttransferclass.TZ_sec);

                if (uarttransferclass.TZ_sec < 0)
                {
                    total_sec += time_add_sub_in_sec;

                    if (total_sec < time_add_sub_in_sec)
                    {
                        return -1;
                    }

                }
                else
                {
                    // -1 is returned when subtracting the offset would take the total below zero.
                    if (total_sec < time_add_sub_in_sec)
                    {
                        return -1;
                    }

                    total_sec -= time_add_sub_in_sec;
                }

                // The seconds are scaled by frequency_resolution into ticks. The method returns 0
                // on success and also after a caught exception.
                G_PMDateTimeTicks = total_sec * frequency_resolution;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Folds the LCM over decimations 0 to highest_slot_num-1, skipping zeros, and checks
        /// whether all adjacent values are equal. If they are, which includes zero or one slot,
        /// every MAX_SLOT decimation is reset to 1 in both slot and decimationADPDCL, and 1 is
        /// returned. For example, 2,4,4 gives lcm(1,2)=2, then 4, then 4, and 4 is returned; 3,3,3
        /// is reset and returns 1.
        /// </summary>
        public uint calculate_lcm(ref adpd400xDrv_slot_t slot, uint highest_slot_num)
        {
            bool is_slot_value_modified = true;
            uint result = 1;
            uint max_slot = 0;
            //Lcm of slots
            while (max_slot < highest_slot_num)
            {
                if (slot.decimation[max_slot] != 0)
                {
                    result = _lcmofnumbers(result, slot.decimation[max_slot]);
                    
                }
                if (max_slot != 0)
                {
                    if (slot.decimation[max_slot] != slot.decimation[max_slot - 1])
                    {
                        is_slot_value_modified = false;
                    }
                    
                }
                max_slot += 1;
            }//end of while

            if (is_slot_value_modified)
            {
                for (int i = 0; i < MAX_SLOT; i++)
                {
                    slot.decimation[i] = 1;
                    uarttransferclass.decimationADPDCL[i] = (int)(slot.decimation[i]);
                }
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Copies the decimation and channel number of every slot, and counts the active slots.
        /// calculate_lcm receives that count, so it looks at slot indices 0 to count-1. Afterwards
        /// the driver's pattern flags are set and both sequence numbers restart at 1.
        /// </summary>
        public void UpdatePatternProperties(ref adpd400xDrv_slot_t slot)
        {
            //Pattern Editor Read functionalisty
            highest_slot_num = 0;
            for (int i = 0; i < MAX_SLOT; i++)
            {
                slot.decimation[i] = (uint)uarttransferclass.decimationADPDCL[i];
                slot.channelNum[i] = (uint)uarttransferclass.cl_settings.channel_num[i];

                if (uarttransferclass.cl_settings.active_slot[i])
                {
                    highest_slot_num++; // Total Active Slots
                }
            }
            uarttransferclass.activeSlots = highest_slot_num;
            // Calculate LCM 
            nLcmValue = calculate_lcm(ref slot, uarttransferclass.activeSlots);
            uarttransferclass.nLcmValue = nLcmValue;
            m_driver.IsGetPattern = true;
            m_driver.IsGetPatternSPO2 = true;
            m_driver.seqNo = 1; 
            m_driver.seqNoSPO2 = 1;

        }
        /// <summary>
        /// Recursive Euclid: the values are swapped so val1 is the smaller, and val1 is returned
        /// once it divides val2. For example, gcd(4,6): 6%4=2, so it recurses to (2,4); 4%2=0, so
        /// it returns 2.
        /// </summary>
        static uint _gcdofnumbers(uint val1, uint val2)
        {
            if (val1 > val2)
            {
                uint val3 = val1; val1 = val2; val2 = val3;
            }
            if (val2 % val1 == 0)
            {
                return val1;
            }
            else
            {
                return _gcdofnumbers(val2 % val1, val1);
            }
        }

        /// <summary>
        /// The LCM is the product divided by the GCD, both as uint; for example, lcm(4,6) = 24/2 =
        /// 12.
        /// </summary>
        static uint _lcmofnumbers(uint num1, uint num2)
        {
            {
                uint gcd = _gcdofnumbers(num1, num2);
                return (num1 * num2) / gcd;
            }
        }

        /// <summary>
        /// On WM_PARENTNOTIFY the form activates itself if it is not focused, unless
        /// is_not_responding is set. The message is always passed to base.WndProc so normal
        /// handling continues.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PARENTNOTIFY)
            {
                if (!uarttransferclass.is_not_responding)
                {
                    if (!Focused) Activate();
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Designer-managed components are released only on an explicit dispose, not from a
        /// finalizer call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
