/*
 * Turns each incoming data packet into plotted values for this view and keeps the electrode-status
 * indicator and graphs current. DataHandler reads the packet's EDA, temperature and ECG fields,
 * derives complex magnitude/phase and two temperatures, then resets those fields so the same
 * packet can be reused for the next samples. When the view is not paused and at least one value
 * differs from its reset marker, the results go to UpdateGraphView_ECG. set_ECG_Info and
 * SetZeroCount_ECG_Info marshal status changes onto the UI thread, GraphRedraw refreshes all five
 * charts, and LogControl toggles logging.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Drawing;
using System.Threading;
using Analog.Generic;

namespace Analog.Views
{
    public partial class AD7689 : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Always returns true; any exception is written to the console and the packet's remaining
        /// work for that call is dropped.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            try
            {
                if (datapacket != null)
                {
                    ushort HR_Data1 = 0;
                    ushort HR_Data2 = 0;
                    double ECG_Data = -1;
                    double ECG_Data_SPORT = -1;
                    ushort ECG_Info = 0;
                    double RealImg_ReZ2 = 0, RealImg_ImZ2 = 0;
                    double Magnitude = 0, Angle = 0;
                    double ReZreal = 0, ImZreal = 0; //Complex Impedance
                    double Zmagnitude = 0, Zphase = 0; //Complex Admittance
                    double Grealreal = 0, Gimgreal = 0;
                    double Cmagnitude = 0, Cphase = 0;
                    double R = 390000, V = 470000, bias_voltage = 2.5, ADC_count = 65535, B = 4025, T0 = 273.16f + 25, T = 0;
                    double Admittance_Module_Value = 0, Admittance_Phase_Value = 0, Impedance_Module_Value = 0, Impedance_Phase_Value = 0, TEMP_Value1 = 0, TEMP_Value2 = 0;
                    if (datapacket != null)
                    {
                        // A zero real part is replaced by 1 before scaling, so the sum of squares
                        // used as a divisor below is never zero.
                        if (datapacket.EDA_DATA[0] == 0)
                        {
                            datapacket.EDA_DATA[0] = 1;
                        }
                        // Sensor board 3 and hibernate-type devices scale both parts up by 1000;
                        // every other device scales them down by 10^9.
                        if (uarttransferclass.is_sensorboard3 || uarttransferclass.e_vsmtype == NetworkTransferClass.M2M2UARTTransferClass.VSM_TYPE.VSM_HIBERNATE)
                        {
                            datapacket.EDA_DATA[0] *= Math.Pow(10, 3);
                            datapacket.EDA_DATA[1] *= Math.Pow(10, 3);
                        }
                        else
                        {
                            datapacket.EDA_DATA[0] /= Math.Pow(10, 9);
                            datapacket.EDA_DATA[1] /= Math.Pow(10, 9);
                        }
                        #region ComplexData
                        RealImg_ReZ2 = datapacket.EDA_DATA[0];
                        RealImg_ImZ2 = datapacket.EDA_DATA[1];
                        // Example: parts 3 and 4 give magnitude 5 and angle atan2(4,3) ≈ 0.927
                        // rad; the reciprocal parts are 3/25 = 0.12 and -4/25 = -0.16, so
                        // Grealreal is 0.2 and Gimgreal ≈ -0.927 rad.
                        Magnitude = Math.Sqrt(RealImg_ReZ2 * RealImg_ReZ2 + RealImg_ImZ2 * RealImg_ImZ2);
                        Angle = Math.Atan2(RealImg_ImZ2, RealImg_ReZ2);
                        ReZreal = (RealImg_ReZ2) / (RealImg_ReZ2 * RealImg_ReZ2 + RealImg_ImZ2 * RealImg_ImZ2);
                        ImZreal = -(RealImg_ImZ2) / (RealImg_ReZ2 * RealImg_ReZ2 + RealImg_ImZ2 * RealImg_ImZ2);
                        Grealreal = 1 / Magnitude;
                        Gimgreal = Math.Atan2(ImZreal, ReZreal);
                        // When rb_EDA_Imp is checked the reciprocal magnitude and negated angle
                        // are plotted; otherwise the raw magnitude and angle are.
                        if (rb_EDA_Imp.Checked)
                        {
                            Cmagnitude = Grealreal;
                            Cphase = Gimgreal; // taking admittance data
                        }
                        else
                        {
                            Cmagnitude = Magnitude;
                            Cphase = Angle; // taking impedance data
                        }
                        // A zero count is skipped, leaving the temperature at 0 so it can count as
                        // "no new data" in the plot check below.
                        if (datapacket.TEMP_DATA[0] != 0)
                        {
                            // Count is scaled to volts over the 0–65535 range, turned into a
                            // resistance ratio, then passed through the beta-form thermistor
                            // equation and shifted from kelvin to Celsius. Example: a count near
                            // 32768 gives about 1.25 V, ratio ≈ 0.830, ln ≈ -0.187, so T ≈
                            // 1,200,094 / 3969.4 ≈ 302.3 K, about 29.2 °C.
                            double voltage1 = ((bias_voltage / ADC_count) * datapacket.TEMP_DATA[0]);
                            double Rntc1 = (R / V) * (voltage1 / (bias_voltage - voltage1));
                            TEMP_Value1 = (float)((B * T0) / (B + (Math.Log(Rntc1) * T0)) - 273.15f);
                        }
                        if (datapacket.TEMP_DATA[1] != 0)
                        {
                            double voltage2 = ((bias_voltage / ADC_count) * datapacket.TEMP_DATA[1]);
                            double Rntc2 = (R / V) * (voltage2 / (bias_voltage - voltage2));
                            TEMP_Value2 = (float)((B * T0) / (B + (Math.Log(Rntc2) * T0)) - 273.15f);
                        }
                        // Clearing both arrays marks these samples as consumed so a later call on
                        // the same packet object does not reuse them.
                        System.Array.Clear(datapacket.EDA_DATA, 0, datapacket.EDA_DATA.Length);
                        System.Array.Clear(datapacket.TEMP_DATA, 0, datapacket.TEMP_DATA.Length);
                        #endregion
                    }
                    ECG_Data = datapacket.ECG_DATA;
                    ECG_Data_SPORT = datapacket.ECG_DATA_SPORT;
                    HR_Data1 = (ushort)datapacket.ECG_HR_DATA;
                    HR_Data2 = (ushort)datapacket.ECG_HR_DATA_SPORT;
                    ECG_Info = (ushort)datapacket.ECG_INFO;
                    // ECG fields are reset to the same markers (-1 for samples, 0 for rate and
                    // info) that the check below treats as "nothing new".
                    datapacket.ECG_DATA = -1;
                    datapacket.ECG_DATA_SPORT = -1;
                    datapacket.ECG_HR_DATA = 0;
                    datapacket.ECG_HR_DATA_SPORT = 0;
                    datapacket.ECG_INFO = 0;
                    #region ZedgraphPlot
                    if (m_Pause == false)
                    {
                        // Plotting is skipped only when every value still equals its marker;
                        // otherwise all of them are sent together, including unchanged ones.
                        if (!(ECG_Data == -1 && ECG_Data_SPORT == -1 && HR_Data1 == 0 && HR_Data2 == 0 && Cmagnitude == 0 && Cphase == 0 && TEMP_Value1 == 0 && TEMP_Value2 == 0))
                        {
                            //Values Calculated , Plot Graph
                            UpdateGraphView_ECG(ECG_Data, ECG_Data_SPORT, HR_Data1, HR_Data2, Cmagnitude, Cphase, TEMP_Value1, TEMP_Value2, ECG_Info);
                        }
                        else
                        {
                            // Brief pause when there was nothing to plot.
                            Thread.Sleep(2);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in DataHandler ****"+ e.Message);
            }
            return true;
        }
        /// <summary>
        /// Runs the update synchronously on the UI thread through Invoke. Info 0 shows the
        /// unselected icon and the electrode label, info 1 shows the selected icon and hides it;
        /// any other value only stores the value and repaints.
        /// </summary>
        public void set_ECG_Info(uint info)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    // The raw value is stored before the checks, so Prev_HR_Info is updated even
                    // for values other than 0 and 1.
                    Prev_HR_Info = info;
                    if (info == 0x0) //On
                    {
                        pb_info.Image = ECG_EDA.Properties.Resources.ecgUnselected;
                        // && binds tighter than ||, so index 0 always qualifies, while index 1
                        // qualifies only on sensor board 3 or an ADPD188 device.
                        if ((cb_ecgtype.SelectedIndex == 0 || cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device))) //if ECG or ECG Sports selected in drop down
                        {
                            lbl_electrode_info.Visible = true;
                        }
                    }
                    else if (info == 0x1) //off
                    {
                        pb_info.Image = ECG_EDA.Properties.Resources.ecgSelected;
                        if ((cb_ecgtype.SelectedIndex == 0 || cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)))
                        {
                            lbl_electrode_info.Visible = false;
                        }
                    }
                    // Refresh repaints the picture box right away instead of waiting for the
                    // message loop.
                    pb_info.Refresh();
                }));
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in set_ECG_Info ****"+ e.Message);
            }
        }
        /// <summary>
        /// Same icon and label logic as set_ECG_Info, but it re-invokes itself through a delegate
        /// when called off the UI thread, and it neither stores Prev_HR_Info nor forces a repaint.
        /// </summary>
        private void SetZeroCount_ECG_Info(uint info)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    SetZeroCountCallback_ECG_Info d = new SetZeroCountCallback_ECG_Info(SetZeroCount_ECG_Info);
                    this.Invoke(d, new object[] { info });
                }
                else
                {
                    if (info == 0x0) //On
                    {
                        pb_info.Image = ECG_EDA.Properties.Resources.ecgUnselected;
                        if ((cb_ecgtype.SelectedIndex == 0 || cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)))
                        {
                            lbl_electrode_info.Visible = true;
                        }
                    }
                    else if (info == 0x1) //off
                    {
                        pb_info.Image = ECG_EDA.Properties.Resources.ecgSelected;
                        if ((cb_ecgtype.SelectedIndex == 0 || cb_ecgtype.SelectedIndex == 1 && (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)))
                        {
                            lbl_electrode_info.Visible = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in SetZeroCount_ECG_Info ****" +e.Message);
            }
        }
        /// <summary>
        /// For each of the five charts, AxisChange recomputes the axis scales for the current
        /// points before Invalidate queues the repaint, so new data is drawn inside the updated
        /// ranges.
        /// </summary>
        protected override void GraphRedraw()
        {
            try
            {
                zedGraph_EDA_Module.AxisChange();
                zedGraph_EDA_Module.Invalidate();
                zedGraph_EDA_Phase.AxisChange();
                zedGraph_EDA_Phase.Invalidate();
                zedGraph_ECG.AxisChange();
                zedGraph_ECG.Invalidate();
                zedGraph_ECG_HR.AxisChange();
                zedGraph_ECG_HR.Invalidate();
                zedGraph_TEMP.AxisChange();
                zedGraph_TEMP.Invalidate();
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in GraphRedraw ****"+e.Message);
            }
        }
        /// <summary>
        /// The flag is set before AD5940_logging is called, so that method sees the new state.
        /// </summary>
        protected override void LogControl(bool status)
        {
            isLogEnabled = status;
            AD5940_logging(status);
        }
    }
}
