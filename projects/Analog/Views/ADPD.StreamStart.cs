/*
 * Starts ADPD data streaming for this view. load_config picks a device configuration file from the
 * detected device type, checks it, loads it and applies it to the register object. initXMLRegData
 * accepts only an R0 ASIC before initializing the ADPD register definitions. ZedgraphCurve
 * rebuilds the plot curves for the selected overlap mode. OnClickStart validates the sample counts
 * and cutoff frequencies, locks the controls, sizes the buffers, builds and styles the curves,
 * then starts raw data capture. RollingBufferSize, SAMPLECOUNT, CutOffFreq and the curve fields
 * are shared between these methods, so OnClickStart must update the buffer size before it calls
 * ZedgraphCurve and must call ZedgraphCurve before it styles the curves.
 */
#region Dependencies

using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.CfgSupport;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.Register;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Microsoft.Win32;
using System.Configuration;
using ZedGraph;

#endregion

namespace Analog.Views
{
    public partial class ADPD : TemplateViewClass, IViewsInterface
    {
        //--------------------------------------------------------------------------
        //  Definitions
        //--------------------------------------------------------------------------

        private void load_config()
        {
            // This default path is kept when neither device flag is set.
            var filepath = @"cfg\ADPD.dcfg";
            
            if (uarttransferclass.is_ADPD107_device)
            {
                filepath = @"cfg\ADPD.dcfg";

            }
            else if (uarttransferclass.is_ADPD185_device)
            {
                // An ADPD185 device gets its own configuration file instead of the default one.
                filepath = @"cfg\ADPD185_PPG_ECG.dcfg";
            }

            // A file that fails the validity check is never loaded: the user sees a message and
            // the register state stays as it was.
            if (!m_cfgsupport.IsValidFile(filepath))
            {
                MetroFramework.MetroMessageBox.Show(this, "Invalid Configuration File");
                return;
            }

            /* Read the configuration file given in the string */
            if (!m_cfgsupport.LoadDevCfg(filepath))
            {
                // A load failure is reported through ExceptionPrint and the method returns before
                // ApplyDevCfg, so no partial configuration is applied.
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                "Unable to Load Device Configuration File", true);
                return;
            }

            //call the Apply configuration function and pass the register class pointer
            m_cfgsupport.ApplyDevCfg(m_rc);
        }


        //--------------------------------------------------------------------------
        //  Functions
        //--------------------------------------------------------------------------

        #region Class functions

        public bool initXMLRegData()
        {
            // Required to make sure what we are speaking to is an Analog device
            {
                /* Be sure to set m_checkRevision, its a public variable in DriverClass */
                m_driverclass.m_checkRevision = 8;
                // Only revision R0 lets initialization continue. UNKNOWN and every other value
                // show a target-not-found message and return false without touching the register
                // definitions.
                switch (m_driverclass.checkASICRevision())
                {
                    case (DriverClass.ASICREVISION.R0):
                        break;
                    case (DriverClass.ASICREVISION.UNKNOWN):
                    default:
                        MetroFramework.MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                        return false;
                }
            }
            // The app setting only changes which error text is printed. Both branches make the
            // same Initialize call with InitializeRegisters.ADPD.
            string AppSettingValue = System.Configuration.ConfigurationManager.AppSettings["VSM_WaveTool-XML-ADPD"];
            if (string.IsNullOrEmpty(AppSettingValue))
            {
                AppSettingValue = "";
                if (!m_rc.Initialize(Analog.Register.InitializeRegisters.ADPD))
                {
                    // This branch runs only when the setting is missing or empty, so the file name
                    // inserted into the message is an empty string.
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to find the encrypted XML file, {0}, exiting program.", AppSettingValue), true);
                    return false;
                }
            }
            else if (!m_rc.Initialize(Analog.Register.InitializeRegisters.ADPD))
            {
                // This branch runs when the setting has a value, and the message includes that
                // value as the file name.
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Unable to find XML file, {0}, exiting program.", AppSettingValue), true);
                return false;
            }
            // A true result means the revision check passed and the register definitions were
            // initialized.
            return true;
        }
		
		/// <summary>
		/// Each call makes new empty lists, so points plotted earlier are dropped. If cmbOverlapOpr
		/// holds none of the three expected texts, the curve fields keep their previous curves, and
		/// the graph is redrawn anyway.
		/// </summary>
		public void ZedgraphCurve()
        {
            // A RollingPointPairList of capacity RollingBufferSize keeps only the newest points.
            // For example, a size of 500 keeps the last 500 samples and overwrites the oldest one
            // as each new sample arrives.
            var x1List = new RollingPointPairList(RollingBufferSize);
            var y1List = new RollingPointPairList(RollingBufferSize);
            var x2List = new RollingPointPairList(RollingBufferSize);
            var y2List = new RollingPointPairList(RollingBufferSize);

            var x3List = new RollingPointPairList(RollingBufferSize);
            var y3List = new RollingPointPairList(RollingBufferSize);
            var x4List = new RollingPointPairList(RollingBufferSize);
            var y4List = new RollingPointPairList(RollingBufferSize);

            var oprList = new RollingPointPairList(RollingBufferSize);
            // zlist4 backs SumLine_A and zlist3 backs SumLine_B, the reverse of what the numbering
            // suggests.
            var zlist3 = new RollingPointPairList(RollingBufferSize);
            var zlist4 = new RollingPointPairList(RollingBufferSize);
            
            if (cmbOverlapOpr.Text == "No Overlap")
            {
                // Both panes are cleared first so that curves from an earlier Start are not left
                // next to the new ones.
                DataXYPane.CurveList.Clear();
                DataXYPane_Double_Slot.CurveList.Clear();

                x1Line = DataXYPane.AddCurve("", x1List, Color.Blue, SymbolType.Square);
                x2Line = DataXYPane.AddCurve("", x2List, Color.Green, SymbolType.Square);
                y1Line = DataXYPane.AddCurve("", y1List, Color.Red, SymbolType.Square);
                y2Line = DataXYPane.AddCurve("", y2List, Color.Black, SymbolType.Square);
                SumLine_A = DataXYPane.AddCurve("", zlist4, Color.DarkViolet, SymbolType.Square);

                // In this mode slot B curves go on the second pane, so each slot has its own
                // graph.
                x3Line = DataXYPane_Double_Slot.AddCurve("", x3List, Color.DarkTurquoise, SymbolType.Square);
                x4Line = DataXYPane_Double_Slot.AddCurve("", x4List, Color.Magenta, SymbolType.Square);
                y3Line = DataXYPane_Double_Slot.AddCurve("", y3List, Color.DarkOrange, SymbolType.Square);
                y4Line = DataXYPane_Double_Slot.AddCurve("", y4List, Color.DeepPink, SymbolType.Square);
                SumLine_B = DataXYPane_Double_Slot.AddCurve("", zlist3, Color.Brown, SymbolType.Square);
				OprLine = DataXYPane_Double_Slot.AddCurve("", oprList, Color.DarkBlue, SymbolType.Square);

                // Every data curve uses the first Y axis of its own pane. OprLine is not given an
                // axis here.
                x1Line.YAxisIndex = 0;
                x2Line.YAxisIndex = 0;
                y1Line.YAxisIndex = 0;
                y2Line.YAxisIndex = 0;
                SumLine_A.YAxisIndex = 0;
                x3Line.YAxisIndex = 0;
                x4Line.YAxisIndex = 0;
                y3Line.YAxisIndex = 0;
                y4Line.YAxisIndex = 0;
                SumLine_B.YAxisIndex = 0;
            }
            else if (cmbOverlapOpr.Text == "Overlap")
            {
                DataXYPane.CurveList.Clear();
                DataXYPane_Double_Slot.CurveList.Clear();

                x1Line = DataXYPane.AddCurve("", x1List, Color.Blue, SymbolType.Square);
                x2Line = DataXYPane.AddCurve("", x2List, Color.Green, SymbolType.Square);
                y1Line = DataXYPane.AddCurve("", y1List, Color.Red, SymbolType.Square);
                y2Line = DataXYPane.AddCurve("", y2List, Color.Black, SymbolType.Square);
                SumLine_A = DataXYPane.AddCurve("", zlist4, Color.DarkViolet, SymbolType.Square);

                // In this mode both slots share DataXYPane, and only OprLine stays on the second
                // pane.
                x3Line = DataXYPane.AddCurve("", x3List, Color.DarkTurquoise, SymbolType.Square);
                x4Line = DataXYPane.AddCurve("", x4List, Color.Magenta, SymbolType.Square);
                y3Line = DataXYPane.AddCurve("", y3List, Color.DarkOrange, SymbolType.Square);
                y4Line = DataXYPane.AddCurve("", y4List, Color.DeepPink, SymbolType.Square);
                SumLine_B = DataXYPane.AddCurve("", zlist3, Color.Brown, SymbolType.Square);
				OprLine = DataXYPane_Double_Slot.AddCurve("", oprList, Color.DarkBlue, SymbolType.Square);

                // YAxisIndex selects an entry in the pane's Y axis list, so indices 1 and 2
                // require DataXYPane to have at least three Y axes. Slot A uses axis 2 and slot B
                // uses axis 1, which lets the two scale independently.
                x1Line.YAxisIndex = 2;
                x2Line.YAxisIndex = 2;
                y1Line.YAxisIndex = 2;
                y2Line.YAxisIndex = 2;
                SumLine_A.YAxisIndex = 2;
                x3Line.YAxisIndex = 1;
                x4Line.YAxisIndex = 1;
                y3Line.YAxisIndex = 1;
                y4Line.YAxisIndex = 1;
                SumLine_B.YAxisIndex = 1;
            }
            else if (cmbOverlapOpr.Text == "Operation")
            {
                DataXYPane.CurveList.Clear();
                DataXYPane_Double_Slot.CurveList.Clear();

                x1Line = DataXYPane.AddCurve("", x1List, Color.Blue, SymbolType.Square);
                x2Line = DataXYPane.AddCurve("", x2List, Color.Green, SymbolType.Square);
                y1Line = DataXYPane.AddCurve("", y1List, Color.Red, SymbolType.Square);
                y2Line = DataXYPane.AddCurve("", y2List, Color.Black, SymbolType.Square);
                SumLine_A = DataXYPane.AddCurve("", zlist4, Color.DarkViolet, SymbolType.Square);

                x3Line = DataXYPane.AddCurve("", x3List, Color.DarkTurquoise, SymbolType.Square);
                x4Line = DataXYPane.AddCurve("", x4List, Color.Magenta, SymbolType.Square);
                y3Line = DataXYPane.AddCurve("", y3List, Color.DarkOrange, SymbolType.Square);
                y4Line = DataXYPane.AddCurve("", y4List, Color.DeepPink, SymbolType.Square);
                SumLine_B = DataXYPane.AddCurve("", zlist3, Color.Brown, SymbolType.Square);
                // This mode lays out the curves like Overlap, but also pins OprLine to the first Y
                // axis of the second pane.
                OprLine = DataXYPane_Double_Slot.AddCurve("", oprList, Color.DarkBlue, SymbolType.Square);

                x1Line.YAxisIndex = 2;
                x2Line.YAxisIndex = 2;
                y1Line.YAxisIndex = 2;
                y2Line.YAxisIndex = 2;
                SumLine_A.YAxisIndex = 2;
                x3Line.YAxisIndex = 1;
                x4Line.YAxisIndex = 1;
                y3Line.YAxisIndex = 1;
                y4Line.YAxisIndex = 1;
                SumLine_B.YAxisIndex = 1;
                OprLine.YAxisIndex = 0;
            }
           
            GraphRedraw();            
        }
       
        #endregion

        //Functions of control Events

        #region Button Control Events

        protected override bool OnClickStart(ref DriverClass.CurrentView currentview)
        {
            // Any exception in this block, such as a FormatException from non-numeric cutoff text,
            // is shown to the user and returns false, so base.OnClickStart is never reached.
            try
            {
            // An empty or zero sample count falls back to the current RollingBufferSize. The value
            // is written back to the control because it is read again further down.
            if (num_samplecount.Text == string.Empty || num_samplecount.Value == 0)
            {
                num_samplecount.Value = RollingBufferSize;
                num_samplecount.Text = RollingBufferSize.ToString();
            }

            // An empty or zero FFT sample count falls back to the current SAMPLECOUNT in the same
            // way.
            if (num_FFTSamples.Text == string.Empty || num_FFTSamples.Value == 0)
            {
                num_FFTSamples.Value = SAMPLECOUNT;
                num_FFTSamples.Text = SAMPLECOUNT.ToString();
            }

            
            //Check if the Cut-Off Frequency is empty or not
            if (this.tb_LowerCutOffFreq.Text == String.Empty || this.tb_HigherCutOffFreq.Text == String.Empty)
            {
                MetroFramework.MetroMessageBox.Show(this, "Cut off frequency field is should not be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //Taking Cut-Off Frequencies from text box
            CutOffFreq[0] = Convert.ToDouble(this.tb_LowerCutOffFreq.Text);
            // Both fields are parsed before any control is locked, so a rejected value leaves the
            // view editable.
            CutOffFreq[1] = Convert.ToDouble(this.tb_HigherCutOffFreq.Text);

            // Equal cutoffs pass this check. For example, 0.5 and 4 are accepted, while 5 and 2
            // are rejected with a warning.
            if (CutOffFreq[0] > CutOffFreq[1])
            {
                MetroFramework.MetroMessageBox.Show(this, "Cut off frequency1 field is should be less than Cut off frequency2", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The command serializer is switched to the ADPD sensor application before streaming
            // starts.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;

            // The view is passed back through the ref parameter, and the base class also receives
            // it at the end.
            currentview = DriverClass.CurrentView.ADPD;
            
            // Performs the settings when play button is clicked
            cmb_ScaleType.Enabled = false;
            // The filter, axis, scale and overlap controls are locked while streaming because the
            // buffers and curves are built from their current values. Thickness stays enabled and
            // is reset to index 1.
            tb_HigherCutOffFreq.ForeColor = Color.Black;
            tb_LowerCutOffFreq.ForeColor = Color.Black;
            cmb_AxisType.Enabled = false;
            cmb_thickness.Enabled = true;
            cmb_thickness.SelectedIndex = 1;
            cmbOverlapOpr.Enabled = false;
            cb_HPF.Enabled = false;
            tb_HigherCutOffFreq.Enabled = false;
            tb_LowerCutOffFreq.Enabled = false;
            cmb_ScaleType.Enabled = false;
            cmb_AxisType.Enabled = false;

            // These driver flags are set before the power calculation thread starts.
            m_driverclass.is_adpdopen = true;
            m_driverclass.is_adpd_playclicked = true;
            PowerCalculationThreadStart();

            // The buffer size must be updated here, before ZedgraphCurve below, because the new
            // rolling lists are sized from it.
            RollingBufferSize = (int)num_samplecount.Value;

            var BGColour = System.Configuration.ConfigurationManager.AppSettings["BG_COLOR"];

            SAMPLECOUNT = (int)num_FFTSamples.Value;
            // The frequency array is reallocated to match the FFT length. For example, 1024 FFT
            // samples give 1024 doubles.
            positiveFreq = new double[SAMPLECOUNT];

            // Setting the increment to zero, making the control read-only and disabling it keeps
            // the buffer size fixed during the stream.
            num_samplecount.Increment = 0;
            num_samplecount.ReadOnly = true;
            num_samplecount.Enabled = false;
            
            Thread.Sleep(1);

            // All four graph controls are cleared. ZedgraphCurve adds curves back only to the two
            // data panes, so the FFT panes are left empty here.
            zedGraph_ADPD.GraphPane.CurveList.Clear();
            zedGraph_double_slot.GraphPane.CurveList.Clear();
            zedGraphControl_FFT_SlotA.GraphPane.CurveList.Clear();
            zedGraphControl_FFT_SlotB.GraphPane.CurveList.Clear();

            ZedgraphCurve();

            (DataXYPane.YAxisList[0].MajorTic).IsOpposite = false;
            // Tics are drawn only on the main side of each axis. Y-axis tics are drawn across the
            // full axis, but X-axis tics are not.
            DataXYPane.YAxisList[0].MinorTic.IsOpposite = false;

            (DataXYPane.YAxisList[1].MajorTic).IsOpposite = false;
            DataXYPane.YAxisList[1].MinorTic.IsOpposite = false;

            (DataXYPane.XAxis.MajorTic).IsOpposite = false;
            DataXYPane.XAxis.MinorTic.IsOpposite = false;

            DataXYPane.XAxis.MinorTic.IsAllTics = false;
            (DataXYPane.XAxis.MajorTic).IsAllTics = false;
            (DataXYPane.YAxisList[0].MajorTic).IsAllTics = true;
            DataXYPane.YAxisList[0].MinorTic.IsAllTics = true;


            // Grids on all four panes are turned on only when SHOW_GRAPH_GRID reads exactly
            // DISABLE. Any other value, or a missing key, leaves grid visibility unchanged.
            if(ConfigurationManager.AppSettings["SHOW_GRAPH_GRID"] == "DISABLE")
            {
                (DataXYPane.XAxis.MajorGrid).IsVisible = true;
                (DataXYPane.YAxis.MajorGrid).IsVisible = true;
                DataXYPane.XAxis.MinorGrid.IsVisible = true;
                
                (DataXYPane_Double_Slot.XAxis.MajorGrid).IsVisible = true;
                (DataXYPane_Double_Slot.YAxis.MajorGrid).IsVisible = true;
                DataXYPane_Double_Slot.XAxis.MinorGrid.IsVisible = true;

                (FFT_Pane_A.XAxis.MajorGrid).IsVisible = true;
                (FFT_Pane_A.YAxis.MajorGrid).IsVisible = true;
                FFT_Pane_A.XAxis.MinorGrid.IsVisible = true;

                (FFT_Pane_B.XAxis.MajorGrid).IsVisible = true;
                (FFT_Pane_B.YAxis.MajorGrid).IsVisible = true;
                FFT_Pane_B.XAxis.MinorGrid.IsVisible = true;
            }
                
            (DataXYPane_Double_Slot.YAxisList[0].MajorTic).IsOpposite = false;
            // The second data pane and both FFT panes get the same tic layout as DataXYPane.
            DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsOpposite = false;
            (DataXYPane_Double_Slot.XAxis.MajorTic).IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MinorTic.IsOpposite = false;
            DataXYPane_Double_Slot.XAxis.MinorTic.IsAllTics = false;
            (DataXYPane_Double_Slot.XAxis.MajorTic).IsAllTics = false;
            (DataXYPane_Double_Slot.YAxisList[0].MajorTic).IsAllTics = true;
            DataXYPane_Double_Slot.YAxisList[0].MinorTic.IsAllTics = true;

            (FFT_Pane_A.YAxisList[0].MajorTic).IsOpposite = false;
            FFT_Pane_A.YAxisList[0].MinorTic.IsOpposite = false;
            (FFT_Pane_A.XAxis.MajorTic).IsOpposite = false;
            FFT_Pane_A.XAxis.MinorTic.IsOpposite = false;
            FFT_Pane_A.XAxis.MinorTic.IsAllTics = false;
            (FFT_Pane_A.XAxis.MajorTic).IsAllTics = false;
            (FFT_Pane_A.YAxisList[0].MajorTic).IsAllTics = true;
            FFT_Pane_A.YAxisList[0].MinorTic.IsAllTics = true;

            (FFT_Pane_B.YAxisList[0].MajorTic).IsOpposite = false;
            FFT_Pane_B.YAxisList[0].MinorTic.IsOpposite = false;
            (FFT_Pane_B.XAxis.MajorTic).IsOpposite = false;
            FFT_Pane_B.XAxis.MinorTic.IsOpposite = false;
            FFT_Pane_B.XAxis.MinorTic.IsAllTics = false;
            (FFT_Pane_B.XAxis.MajorTic).IsAllTics = false;
            (FFT_Pane_B.YAxisList[0].MajorTic).IsAllTics = true;
            FFT_Pane_B.YAxisList[0].MinorTic.IsAllTics = true;


            // These fields were just assigned by ZedgraphCurve. A Fill built with false is not
            // drawn, so the square symbols appear hollow.
            x1Line.Symbol.Fill = new Fill(Color.Bisque, false);
            x2Line.Symbol.Fill = new Fill(Color.Bisque, false);
            y1Line.Symbol.Fill = new Fill(Color.Bisque, false);
            y2Line.Symbol.Fill = new Fill(Color.Bisque, false);
            SumLine_A.Symbol.Fill = new Fill(Color.Bisque, false);

            x3Line.Symbol.Fill = new Fill(Color.Bisque, false);
            x4Line.Symbol.Fill = new Fill(Color.Bisque, false);
            y3Line.Symbol.Fill = new Fill(Color.Bisque, false);
            y4Line.Symbol.Fill = new Fill(Color.Bisque, false);
            SumLine_B.Symbol.Fill = new Fill(Color.Bisque, false);

            // Both gradient ends use the same named colour from BG_COLOR, so the fill is solid and
            // the angle has no visible effect.
            DataXYPane.Chart.Fill = new Fill(Color.FromName(BGColour), Color.FromName(BGColour), 50);
            DataXYPane.Fill = new Fill(Color.FromName(BGColour), Color.FromName(BGColour), 45);
            DataXYPane_Double_Slot.Chart.Fill = new Fill(Color.FromName(BGColour), Color.FromName(BGColour), 50);
            DataXYPane_Double_Slot.Fill = new Fill(Color.FromName(BGColour), Color.FromName(BGColour), 45);

            // AxisChange recalculates the scales once, and the auto flags then let later redraws
            // rescale to incoming data.
            zedGraph_ADPD.AxisChange();
            zedGraph_ADPD.GraphPane.YAxis.Scale.MaxAuto = true;
            zedGraph_ADPD.GraphPane.YAxis.Scale.MinAuto = true;
            DataXYPane.YAxis.Scale.MaxAuto = true;
            DataXYPane.YAxis.Scale.MinAuto = true;

            zedGraph_double_slot.AxisChange();
            zedGraph_double_slot.GraphPane.YAxis.Scale.MaxAuto = true;
            zedGraph_double_slot.GraphPane.YAxis.Scale.MinAuto = true;
            DataXYPane_Double_Slot.YAxis.Scale.MaxAuto = true;
            DataXYPane_Double_Slot.YAxis.Scale.MinAuto = true;

            // The FFT panes get their axis recalculation here.
            fftGraphAxisChange();

            // The cutoff text in effect at start is kept in OldCutofffreq1 and OldCutofffreq2.
            // CutOffFreq is parsed again from the same fields, which now cannot be edited.
            OldCutofffreq1 = tb_LowerCutOffFreq.Text;
            OldCutofffreq2 = tb_HigherCutOffFreq.Text;
            CutOffFreq[0] = Convert.ToDouble(tb_LowerCutOffFreq.Text);
            CutOffFreq[1] = Convert.ToDouble(tb_HigherCutOffFreq.Text);           
            // The thickness handler is called directly with null arguments, so it must not depend
            // on sender or e. It applies the index set above.
            cmb_thickness_SelectedIndexChanged(sender: null, e: null);

            // Update_CutOffFreq runs after CutOffFreq holds both validated values.
            Update_CutOffFreq();

            // The slot setup is done before raw data capture starts.
            uarttransferclass.set_slot();
            m_driverclass.Start_RawData();
            // Clearing the pause flag and setting is_play_started mark the stream as live for the
            // rest of the view.
            m_Pause = false;
            is_play_started = true;
            // The high-level window's slot mode is refreshed only when that window is open.
            if (is_highlevelopen == true)
            {
                highlevelwindow.SlotMode_Refresh(sender: null, e: null);
            }

            // The timer, the ODR reset and the sequence baselines use highlevelwindow even when
            // is_highlevelopen is false, so that object must already exist.
            highlevelwindow.timer1.Start();
            highlevelwindow.Reset_ODRMeasurement();
            // The current slot A and slot B sequence numbers become the baseline that later counts
            // are measured from.
            highlevelwindow.prev_seqN_A = uarttransferclass.SeqNum_A;
            highlevelwindow.prev_seqN_B = uarttransferclass.SeqNum_B;

            // Focus moves to the data view group box so that scrolling acts on the data, and the
            // status strip is redrawn.
            Stats.UI_Update();
            //Focusing on scrolling in data view
            this.groupBox2.Select();
            ssTemplateView.Refresh(); }
            catch(Exception ex)
            {
                // The failure is shown as a warning rather than rethrown, and false tells the
                // caller that the start did not happen.
                MetroFramework.MetroMessageBox.Show(this, ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The base start runs only after every step above has succeeded.
            return base.OnClickStart(ref currentview);
        }

        #endregion
    }
}
