/*
 * Partial members of the PPG view that keep slot modes on the UART transfer object, read and write
 * device registers through it, and configure, redraw and clear its seven ZedGraph panes. Each slot
 * helper writes a mode enum and a matching text name on uarttransferclass as a pair. Register
 * access goes through GetRegisterValue and SetRegisterValue, which log exceptions to the console
 * and never rethrow; Read_PPG uses the read path to set the input-rate combo box.
 * ZedGraph_Initialize sets titles, fonts and extra Y axes on the same panes that GraphRedraw
 * rescales and ClearZedgraphListItems empties. StreamRawDataUDP gets a UDP state update onto the
 * UI thread before UDP_UIUpdate runs.
 */
using Analog.DriverClasses;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using ZedGraph;


namespace Analog.Views
{
    public partial class PPG : TemplateViewClass
    {
        /// <summary>
        /// Sets slot B to the 16-bit sum mode, writing the enum and its text name together.
        /// Changing one without the other would leave the two fields describing different modes.
        /// </summary>
        private void slotB_Sum_16Update()
        {

            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SUM_16;
            uarttransferclass.current_modeB = "ADPDDrv_SUM_16";
        }
        /// <summary>
        /// Slot A counterpart of the 32-bit sum update; it writes the slot A enum and name fields,
        /// not the slot B ones.
        /// </summary>
        private void slotA_Sum_32Update()
        {
            uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SUM_32;
            uarttransferclass.current_modeA = "ADPDDrv_SUM_32";
        }
        /// <summary>
        /// Slot B 32-bit sum update, paired with the slot A version above.
        /// </summary>
        private void slotB_Sum_32Update()
        {
            uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SUM_32;
            uarttransferclass.current_modeB = "ADPDDrv_SUM_32";
        }
        /// <summary>
        /// Turns slot A off. Any exception from the assignments is printed to the console and
        /// swallowed, so the caller gets no failure signal.
        /// </summary>
        private void slotA_OffUpdate()
        {
            try
            {
                uarttransferclass.m_slotmode_A = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SLOT_OFF;
                uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Slot B version of the off update, with the same catch-and-log behaviour.
        /// </summary>
        private void slotB_OffUpdate()
        {
            try
            {
                uarttransferclass.m_slotmode_B = M2M2UARTTransferClass.SLOT_MODE.ADPDDrv_SLOT_OFF;
                uarttransferclass.current_modeB = "ADPDDrv_SLOT_OFF";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// This may be called from a non-UI thread. When ssTemplateView needs marshaling, the
        /// update is routed through m_udp.StreamDelValue with the state boxed in an object array.
        /// </summary>
        private void StreamRawDataUDP(byte state)
        {
            if (ssTemplateView.InvokeRequired)
            {
                // Invoke blocks this thread until the delegate has run on the UI thread, so the
                // state byte is handled before this method returns.
                Invoke(m_udp.StreamDelValue, new object[] { state });

            }
            else
            {

                // Already on the UI thread, so the update runs directly with no marshaling.
                UDP_UIUpdate(state);
            }
        }

        #region Get/SetRegisterValues

        /// <summary>
        /// Reads one register through the UART transfer object and returns its value. If the read
        /// throws, the exception is logged and 0 is returned, so a failed read looks the same as a
        /// register that holds 0.
        /// </summary>
        public uint GetRegisterValue(byte regAddress)
        {
            uint getReg = 0;
            try
            {
                uarttransferclass.Read_lcfgRegister((byte)regAddress, ref getReg);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return getReg;
        }

        /// <summary>
        /// Writes one register through the UART transfer object. The result is always true, even
        /// when the write threw and only a console message was printed, so callers cannot use it to
        /// detect failure.
        /// </summary>
        public bool SetRegisterValue(byte regAddress, uint value)
        {
            try
            {
                uarttransferclass.Lcfg_WriteRegiser((byte)regAddress, value);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }
        #endregion

        #region Read/Write Methods

        /// <summary>
        /// Reads register 0x06 and mirrors its value in the HRM input-rate combo box. regAddress
        /// and regReadValue are class fields, so this call overwrites whatever they held before.
        /// </summary>
        public void Read_PPG()
        {
            try
            {

                regAddress = 0x06;
                regReadValue = GetRegisterValue(regAddress);
                // A value of 0x19 selects index 0 and 0x32 selects index 1. Any other value leaves
                // the current selection unchanged.
                if (regReadValue == 0x19)
                {
                    cmbHrmInputRate.SelectedIndex = 0;
                }
                if (regReadValue == 0x32)
                {
                    cmbHrmInputRate.SelectedIndex = 1;
                }

                // The combo box is disabled whether or not the value matched, so the user cannot
                // change the rate from here.
                cmbHrmInputRate.Enabled = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("**** Exception occurred in Read_PPG ****" + ex.Message);
            }
        }
        #endregion

        #region Redraw the graph
        /// <summary>
        /// Rescales and repaints all seven graph controls. For each one, AxisChange recalculates
        /// the axis ranges from the current curve data, and Invalidate then queues a repaint.
        /// Calling Invalidate first could paint with the old scales.
        /// </summary>
        protected override void GraphRedraw()
        {
            try
            {
                zedGraphADPD.AxisChange();
                zedGraphADPD.Invalidate();
                zedGraphADPDHRV.AxisChange();
                zedGraphADPDHRV.Invalidate();
                zedGraphADXL.AxisChange();
                zedGraphADXL.Invalidate();
                zedGraphHR.AxisChange();
                zedGraphHR.Invalidate();
                zedGraphHRHRV.AxisChange();
                zedGraphHRHRV.Invalidate();
                zedGraphPoincare.AxisChange();
                zedGraphPoincare.Invalidate();
                zedGraphHistogram.AxisChange();
                zedGraphHistogram.Invalidate();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region Rename Y2 axis and set the font size.
        /// <summary>
        /// Applies titles, axis labels, font sizes and colours to every pane, adds two extra Y axes
        /// to the ADPD pane once, and sets the ADPD title from the chip id. Any exception is only
        /// logged, so an error partway through leaves later panes unconfigured.
        /// </summary>
        private void ZedGraph_Initialize()
        {
            try
            {
                

                // Each pane reference is kept in a field so that other code can reach the pane
                // without going back through the control.
                dataXYPaneADPD = zedGraphADPD.GraphPane;
                dataXYPaneADPD.Title.Text = "ADPD Graph";
                dataXYPaneADPD.XAxis.Type = AxisType.Linear;
                dataXYPaneADPD.XAxis.Title.Text = "Samples";
                dataXYPaneADPD.XAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneADPD.YAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneADPD.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneADPD.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneADPD.Title.FontSpec.FontColor = Color.SteelBlue;
                dataXYPaneADPD.XAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneADPD.YAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneADPD.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                dataXYPaneADPD.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                // With font scaling off, the 13-point sizes set above stay fixed when the control
                // is resized, instead of growing or shrinking with the pane.
                dataXYPaneADPD.IsFontsScaled = false;
                dataXYPaneADPD.YAxis.Title.Text = "Amplitude";

                dataXYPaneADPDHRV = zedGraphADPDHRV.GraphPane;
                dataXYPaneADPDHRV.Title.Text = "ADPD Graph";
                dataXYPaneADPDHRV.XAxis.Type = AxisType.Linear;
                dataXYPaneADPDHRV.XAxis.Title.Text = "Samples";
                dataXYPaneADPDHRV.XAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneADPDHRV.YAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneADPDHRV.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneADPDHRV.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneADPDHRV.Title.FontSpec.FontColor = Color.SteelBlue;
                dataXYPaneADPDHRV.XAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneADPDHRV.YAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneADPDHRV.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                dataXYPaneADPDHRV.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                dataXYPaneADPDHRV.IsFontsScaled = false;
                dataXYPaneADPDHRV.YAxis.Title.Text = "Amplitude";

                dataXYPaneADXL = zedGraphADXL.GraphPane;
                dataXYPaneADXL.Title.Text = "ADXL Graph";
                dataXYPaneADXL.XAxis.Type = AxisType.Linear;
                dataXYPaneADXL.XAxis.Title.Text = "Samples";
                dataXYPaneADXL.XAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneADXL.YAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneADXL.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneADXL.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneADXL.Title.FontSpec.FontColor = Color.SteelBlue;
                dataXYPaneADXL.XAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneADXL.YAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneADXL.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                dataXYPaneADXL.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                dataXYPaneADXL.IsFontsScaled = false;
                dataXYPaneADXL.YAxis.Title.Text = "Amplitude";

                dataXYPaneHR = zedGraphHR.GraphPane;
                dataXYPaneHR.Title.Text = "HeartRate";
                // Unlike the ADPD and ADXL panes, the heart-rate panes also set the main title
                // size explicitly.
                dataXYPaneHR.Title.FontSpec.Size = 13.0F;
                dataXYPaneHR.XAxis.Type = AxisType.Linear;
                dataXYPaneHR.XAxis.Title.Text = "Seconds";
                dataXYPaneHR.XAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHR.YAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHR.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHR.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHR.Title.FontSpec.FontColor = Color.SteelBlue;

                dataXYPaneHR.XAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHR.YAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHR.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                dataXYPaneHR.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                dataXYPaneHR.IsFontsScaled = false;
                dataXYPaneHR.YAxis.Title.Text = "Heart Rate";

                dataXYPaneHRHRV = zedGraphHRHRV.GraphPane;
                dataXYPaneHRHRV.Title.Text = "HeartRate Graph";
                dataXYPaneHRHRV.Title.FontSpec.Size = 13.0F;
                dataXYPaneHRHRV.XAxis.Type = AxisType.Linear;
                dataXYPaneHRHRV.XAxis.Title.Text = "Samples";
                dataXYPaneHRHRV.XAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHRHRV.YAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHRHRV.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHRHRV.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHRHRV.Title.FontSpec.FontColor = Color.SteelBlue;

                dataXYPaneHRHRV.XAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHRHRV.YAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHRHRV.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                dataXYPaneHRHRV.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                dataXYPaneHRHRV.IsFontsScaled = false;
                dataXYPaneHRHRV.YAxis.Title.Text = "Heart Rate";

                // This pane's axis titles pair each RR interval with the one before it (n on X,
                // n-1 on Y).
                dataXYPaneHRVdata = zedGraphPoincare.GraphPane;
                dataXYPaneHRVdata.Title.Text = "RR Intervals-Poincare";
                dataXYPaneHRVdata.Title.FontSpec.Size = 13.0F;
                dataXYPaneHRVdata.XAxis.Type = AxisType.Linear;
                dataXYPaneHRVdata.XAxis.Title.Text = "R-R n (msec)";

                dataXYPaneHRVdata.XAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHRVdata.YAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHRVdata.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHRVdata.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHRVdata.Title.FontSpec.FontColor = Color.SteelBlue;
                dataXYPaneHRVdata.XAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHRVdata.YAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHRVdata.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                dataXYPaneHRVdata.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;

                dataXYPaneHRVdata.IsFontsScaled = false;
                dataXYPaneHRVdata.YAxis.Title.Text = "R-R n-1 (msec)";

                dataXYPaneHRVhistogram = zedGraphHistogram.GraphPane;
                dataXYPaneHRVhistogram.Title.Text = "RR Intervals-Histogram";
                dataXYPaneHRVhistogram.Title.FontSpec.Size = 13.0F;
                dataXYPaneHRVhistogram.XAxis.Type = AxisType.Linear;
                // On the histogram, X is interval length and Y is the count of intervals that fall
                // in each range.
                dataXYPaneHRVhistogram.XAxis.Title.Text = "RR Intervals (msec)";
                dataXYPaneHRVhistogram.XAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHRVhistogram.YAxis.Title.FontSpec.Size = 13.0f;
                dataXYPaneHRVhistogram.XAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHRVhistogram.YAxis.Title.FontSpec.FontColor = Color.CadetBlue;
                dataXYPaneHRVhistogram.Title.FontSpec.FontColor = Color.SteelBlue;
                dataXYPaneHRVhistogram.XAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHRVhistogram.YAxis.Scale.FontSpec.Size = 13.0F;
                dataXYPaneHRVhistogram.XAxis.Scale.FontSpec.FontColor = Color.DarkMagenta;
                dataXYPaneHRVhistogram.YAxis.Scale.FontSpec.FontColor = Color.DarkViolet;
                dataXYPaneHRVhistogram.IsFontsScaled = false;
                dataXYPaneHRVhistogram.YAxis.Title.Text = "Number of Intervals";


                // AddYAxis appends to YAxisList on every call. The flag makes sure the two extra
                // axes are added only once, even if initialization runs again. Without it, indices
                // 1 and 2 would still work, but surplus axes would pile up.
                if (y2axisPPG == false)
                {

                    // The order of these calls fixes the indices: the primary Y axis stays at 0,
                    // the first added axis is index 1 and the second is index 2.
                    dataXYPaneADPD.AddYAxis(strSlotBAmp);
                    dataXYPaneADPD.AddYAxis(strSlotAAmp);
                    dataXYPaneADPD.YAxisList[1].IsVisible = false;
                    dataXYPaneADPD.YAxisList[2].IsVisible = false;
                    dataXYPaneADPD.YAxisList[2].Scale.FontSpec.FontColor = Color.Black;
                    dataXYPaneADPD.YAxisList[1].Scale.FontSpec.FontColor = Color.DarkBlue;
                    dataXYPaneADPD.YAxisList[2].Title.FontSpec.Family = "Calibri";
                    dataXYPaneADPD.YAxisList[1].Title.FontSpec.Family = "Calibri";
                    dataXYPaneADPD.YAxisList[2].Title.FontSpec.FontColor = Color.CadetBlue;
                    dataXYPaneADPD.YAxisList[1].Title.FontSpec.FontColor = Color.CadetBlue;
                    dataXYPaneADPD.YAxisList[1].Scale.FontSpec.IsBold = true;
                    dataXYPaneADPD.YAxisList[2].Scale.FontSpec.IsBold = true;

                    dataXYPaneADPD.YAxisList[1].Scale.FontSpec.Size = 15f;
                    dataXYPaneADPD.YAxisList[2].Scale.FontSpec.Size = 15f;

                    y2axisPPG = true;
                }
                // Picks the ADPD pane title from the chip id. Both CHIP410x values give the same
                // title, and any id that matches none of them falls back to a generic title.
                string  title = "";
                if (driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    title = "ADPD400x and ADXL vs Time";
                }
                else if(driverclass.chipid == uarttransferclass.CHIP410x ||  driverclass.chipid == uarttransferclass.CHIP410x_0xc1) {
                     title = "ADPD4100 and ADXL vs Time";
                }
                else
                {
                    title = "ADPD and ADXL vs Time";
                }
                dataXYPaneADPD.Title.Text = title;
                // The primary Y axis is hidden and the two added axes are shown. This runs on
                // every call, so it also restores visibility when the block above is skipped.
                dataXYPaneADPD.YAxis.IsVisible = false;
                dataXYPaneADPD.YAxisList[1].IsVisible = true;
                dataXYPaneADPD.YAxisList[2].IsVisible = true;
                dataXYPaneADPD.YAxis.Title.Text = strAmp;
                // These titles replace the names passed to AddYAxis: index 1 becomes the ADXL axis
                // and index 2 the ADPD axis, whatever strSlotBAmp and strSlotAAmp contained.
                dataXYPaneADPD.YAxisList[1].Title.Text = "ADXL Amplitude (LSBs)";
                dataXYPaneADPD.YAxisList[2].Title.Text = "ADPD Amplitude (LSBs)";
                
                zedGraphADPD.IsSampleCountEnabled = true;
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region clear graph items

        /// <summary>
        /// Removes all curves from every pane, plus the histogram's graph objects. Any exception is
        /// logged and swallowed, so panes after the failing one are left uncleared.
        /// </summary>
        private void ClearZedgraphListItems()
        {
            try
            {


                zedGraphADPD.GraphPane.CurveList.Clear();
                zedGraphADXL.GraphPane.CurveList.Clear();
                zedGraphHR.GraphPane.CurveList.Clear();
                zedGraphPoincare.GraphPane.CurveList.Clear();
                zedGraphHistogram.GraphPane.CurveList.Clear();
                // GraphObjList holds drawn objects such as text and boxes apart from curves.
                // Clearing CurveList alone would leave these on the histogram.
                zedGraphHistogram.GraphPane.GraphObjList.Clear();
                zedGraphADPDHRV.GraphPane.CurveList.Clear();
                zedGraphHRHRV.GraphPane.CurveList.Clear();
                // Only these three controls are invalidated here. The other four keep showing
                // their old drawing until something else repaints them, for example a call to
                // GraphRedraw.
                zedGraphADPD.Invalidate();
                zedGraphHR.Invalidate();
                zedGraphADXL.Invalidate();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in clearGraphListItems = " + ex.Message);
            }
        }
        #endregion
    }
}
