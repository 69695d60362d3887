/*
 * Handles each incoming sample packet for the long-range proximity view. It gathers four channel
 * values from slot A or slot B into shared fields and turns them into a normalised X ratio, a Y
 * ratio and a summed intensity. It plots these on three ZedGraph controls and sets two hysteresis
 * indicators from the rolling averages that the plotting computes. DataHandler is the entry point:
 * it calls UpdateMRP_GraphView, which moves onto the UI thread and writes mrp_intensityAvg and
 * mrp_didtAvg, and DataHandler then reads those averages for the indicators. The same fields also
 * feed concurrent queues and a raw text log for statistics until nSampleUpdate is set, while the
 * stop, calibration, scaling, closing and register-file handlers manage device settings, controls
 * and graph state around that flow.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using ZedGraph;
namespace Analog.Views
{
    public partial class LongRangeProximity : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Returns false while it waits for all eight channel fields or when the calculation step
        /// throws, and true otherwise, including when the packet is null. Channel values persist in
        /// fields between calls, so each result combines this packet's slot with the last values
        /// stored for the other slot.
        /// </summary>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            #region DataPacket null check
            // If data packet not equal to null then process the A and B data packets
            if (datapacket != null)
            {
                // Only one slot is read per packet. Slot A wins when both mode strings contain
                // 4CH, so the slot B fields then keep whatever values they last held.
                if (uarttransferclass.current_modeA.Contains("4CH"))
                {
                    X1 = datapacket.ADPD_DATA_A[0];
                    X2 = datapacket.ADPD_DATA_A[1];
                    Y1 = datapacket.ADPD_DATA_A[2];
                    Y2 = datapacket.ADPD_DATA_A[3];
                }
                else if (uarttransferclass.current_modeB.Contains("4CH"))
                {
                    X3 = datapacket.ADPD_DATA_B[0];
                    X4 = datapacket.ADPD_DATA_B[1];
                    Y3 = datapacket.ADPD_DATA_B[2];
                    Y4 = datapacket.ADPD_DATA_B[3];
                }
                // If data packets are not filled then wait until all 8 channels are filled
                if (X1 == -1 || X2 == -1 || Y1 == -1 || Y2 == -1 || X3 == -1 || X4 == -1 || Y3 == -1 || Y4 == -1)
                {
                    // Returning here leaves the packet arrays uncleared. The short sleep throttles
                    // the caller while any of the eight fields still equals -1.
                    System.Threading.Thread.Sleep(5);
                    return false;
                }
                // Clear Data read 
                Array.Clear(datapacket.ADPD_DATA_A, 0, datapacket.ADPD_DATA_A.Length);
                Array.Clear(datapacket.ADPD_DATA_B, 0, datapacket.ADPD_DATA_B.Length);
                // Subtracting targetvalue removes a common offset from every channel. For example,
                // raw 250 with targetvalue 200 gives 50, and raw 150 gives -50, which the clamp
                // below raises to 1. Because of the clamp every corrected value is at least 1, so
                // each zero-offset denominator below is at least 2.
                corrected_X1 = (X1) - targetvalue;
                corrected_Y1 = (Y1) - targetvalue;
                corrected_X2 = (X2) - targetvalue;
                corrected_Y2 = (Y2) - targetvalue;
                corrected_X3 = (X3) - targetvalue;
                corrected_Y3 = (Y3) - targetvalue;
                corrected_X4 = (X4) - targetvalue;
                corrected_Y4 = (Y4) - targetvalue;
                // Clamp corrected values below 1 to 1
                if (corrected_X1 < 1) { corrected_X1 = 1; }
                if (corrected_X2 < 1) { corrected_X2 = 1; }
                if (corrected_Y1 < 1) { corrected_Y1 = 1; }
                if (corrected_Y2 < 1) { corrected_Y2 = 1; }
                if (corrected_X3 < 1) { corrected_X3 = 1; }
                if (corrected_X4 < 1) { corrected_X4 = 1; }
                if (corrected_Y3 < 1) { corrected_Y3 = 1; }
                if (corrected_Y4 < 1) { corrected_Y4 = 1; }
                // These three results hold the X ratio, the Y ratio and the summed intensity. They
                // stay 0.0 if neither mode string contains 4CH.
                double corrected_CalculatedVal1 = 0.0;
                double corrected_CalculatedVal2 = 0.0;
                double corrected_CalculatedVal3 = 0.0;
                // Reloaded on every packet from the control, so UpdateMRP_GraphView's zero-offset
                // filter always uses the current setting even if the ValueChanged handler did not
                // fire.
                minCorrectedValue = Convert.ToInt32(nupMRP_mincorrected.Value);
                try
                {
                    // With zero offset checked the clamped corrected values are used; otherwise
                    // the raw fields are used with no clamp. The else-if order repeats the slot
                    // choice made at the top of the method.
                    if (chkbMRPzeroOffset.Checked)
                    {
                        if (uarttransferclass.current_modeA.Contains("4CH"))
                        {
                            // Each ratio is a difference over a sum, so it lies between -1 and 1
                            // when both inputs are positive. For example, corrected X1 100 and X2
                            // 300 give 200 over 400. The XY graph's trackbar range is a fraction
                            // of that same -1 to 1 span.
                            corrected_CalculatedVal1 = (corrected_X2 - corrected_X1) / (corrected_X1 + corrected_X2);
                            corrected_CalculatedVal2 = (corrected_Y1 - corrected_Y2) / (corrected_Y1 + corrected_Y2);
                            corrected_CalculatedVal3 = corrected_X1 + corrected_X2 + corrected_Y1 + corrected_Y2;
                            Console.Write("CorrectedVal1= " + corrected_CalculatedVal1);
                            Console.Write("CorrectedVal2= " + corrected_CalculatedVal2);
                            Console.Write("CorrectedVal3= " + corrected_CalculatedVal3);
                        }
                        else if (uarttransferclass.current_modeB.Contains("4CH"))
                        {
                            corrected_CalculatedVal1 = (corrected_X4 - corrected_X3) / (corrected_X3 + corrected_X4);
                            corrected_CalculatedVal2 = (corrected_Y4 - corrected_Y3) / (corrected_Y3 + corrected_Y4);
                            corrected_CalculatedVal3 = corrected_X3 + corrected_X4 + corrected_Y3 + corrected_Y4;
                            Console.Write("CorrectedVal1= " + corrected_CalculatedVal1);
                            Console.Write("CorrectedVal2= " + corrected_CalculatedVal2);
                            Console.Write("CorrectedVal3= " + corrected_CalculatedVal3);
                        }
                    }
                    else
                    {
                        // The raw fields are not clamped here, so the denominators rely on the
                        // sensor values themselves.
                        if (uarttransferclass.current_modeA.Contains("4CH"))
                        {
                            corrected_CalculatedVal1 = (X2 - X1) / (X1 + X2);
                            corrected_CalculatedVal2 = (Y1 - Y2) / (Y1 + Y2);
                            corrected_CalculatedVal3 = X1 + X2 + Y1 + Y2;
                            Console.Write("NonCorrectedVal1= " + corrected_CalculatedVal1);
                            Console.Write("NonCorrectedVal2= " + corrected_CalculatedVal2);
                            Console.Write("NonCorrectedVal3= " + corrected_CalculatedVal3);
                        }
                        else if (uarttransferclass.current_modeB.Contains("4CH"))
                        {
                            corrected_CalculatedVal1 = (X4 - X3) / (X3 + X4);
                            corrected_CalculatedVal2 = (Y4 - Y3) / (Y3 + Y4);
                            corrected_CalculatedVal3 = X3 + X4 + Y3 + Y4;
                            Console.Write("NonCorrectedVal1= " + corrected_CalculatedVal1);
                            Console.Write("NonCorrectedVal2= " + corrected_CalculatedVal2);
                            Console.Write("NonCorrectedVal3= " + corrected_CalculatedVal3);
                        }
                    }
                    // When paused nothing is plotted, so mrp_intensityAvg and mrp_didtAvg keep
                    // their previous values and the indicators below are tested against those
                    // older averages. Statistics collection further down still runs.
                    if (!m_Pause) // If graph is not paused
                    {
                        UpdateMRP_GraphView(corrected_CalculatedVal1, corrected_CalculatedVal2, corrected_CalculatedVal3);
                    }

                    #region Proximity Indicator
                    // The on and off thresholds form a hysteresis band. If the average falls
                    // between them, the indicator keeps its previous colour. If the bands overlap,
                    // the off test runs last and wins. The buttons are set on the view's thread, as the plot is.
                    Action indicators = () =>
                    {
                    if (mrp_intensityAvg >= mrpProxThresOn1)
                    {
                        btProxiXYI1.BackColor = System.Drawing.Color.Green;
                    }
                    if (mrp_intensityAvg <= mrpProxThresOff1)
                    {
                        btProxiXYI1.BackColor = System.Drawing.Color.Red;
                    }
                    if (mrp_didtAvg >= mrpProxThresOn2)
                    {
                        btProxiXYI2.BackColor = System.Drawing.Color.Green;
                    }
                    if (mrp_didtAvg <= mrpProxThresOff2)
                    {
                        btProxiXYI2.BackColor = System.Drawing.Color.Red;
                        Console.WriteLine(" PROXIMITY 1 OFF Interrupt");
                    }
                    };
                    // Invoke is synchronous, so the packet thread waits until the UI thread has
                    // set both button colours before it continues to the statistics step.
                    if (InvokeRequired)
                        this.Invoke(indicators);
                    else
                        indicators();

                    #endregion

                }
                catch (Exception ex)
                {
                    // The packet arrays were already cleared, so a failure here discards this
                    // sample and skips the statistics collection for it. Exceptions thrown inside
                    // the plotting are caught in UpdateMRP_GraphView and do not reach this
                    // handler.
                    ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                    return false;
                }
                #region SNR Calculation Function
                // calculate the maximum excepted sample count
                maxElementsForSNR = uarttransferclass.sampleWindow;
                // Samples are collected only while one of the two update flags is set and
                // nSampleUpdate is still false; once nSampleUpdate becomes true below, this method
                // adds nothing more to the queues or to statsRawData.
                if (uarttransferclass.sboolUpdateStats || uarttransferclass.c_update)
                {
                    if (!m_driverclass.nSampleUpdate)
                    {
                        double valueRead;
                        #region SLOT-A
                        // A full queue is drained completely rather than trimmed by one. With a
                        // limit of 4, the counts run 1, 2, 3, 4, and then the next packet empties
                        // the queue and enqueues one value, restarting at 1.
                        if (cqX1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX1.TryDequeue(out valueRead);
                            } while (cqX1.Count > 0);
                        }
                        if (cqX2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX2.TryDequeue(out valueRead);
                            } while (cqX2.Count > 0);
                        }
                        if (cqY1.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY1.TryDequeue(out valueRead);
                            } while (cqY1.Count > 0);
                        }
                        if (cqY2.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY2.TryDequeue(out valueRead);
                            } while (cqY2.Count > 0);
                        }
                        if (cqSumA.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqSumA.TryDequeue(out valueRead);
                            } while (cqSumA.Count > 0);
                        }

                        // Appends one tab-separated row of all eight raw values per collected
                        // packet. The values of the slot not read in this packet may come from an
                        // earlier packet.
                        statsRawData += ("\t\t" + X1) + "\t\t" + X2 + "\t\t" + Y1 + "\t\t" + Y2 + "\t\t" + X3 + "\t\t" + X4 + "\t\t" + Y3 + "\t\t" + Y4 + "\n";
                        cqX1.Enqueue(X1);
                        cqX2.Enqueue(X2);
                        cqY1.Enqueue(Y1);
                        cqY2.Enqueue(Y2);
                        // cqSumA holds the raw total of the four slot-A channels, which matches
                        // the intensity sum that the non-offset branch computes for slot A.
                        cqSumA.Enqueue(X1 + X2 + Y1 + Y2);
                        #endregion
                        #region SLOT-B
                        if (cqX3.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX3.TryDequeue(out valueRead);
                            } while (cqX3.Count > 0);
                        }
                        if (cqX4.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqX4.TryDequeue(out valueRead);
                            } while (cqX4.Count > 0);
                        }
                        if (cqY3.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY3.TryDequeue(out valueRead);
                            } while (cqY3.Count > 0);
                        }
                        if (cqY4.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqY4.TryDequeue(out valueRead);
                            } while (cqY4.Count > 0);
                        }
                        if (cqSumB.Count >= maxElementsForSNR)
                        {
                            do
                            {
                                cqSumB.TryDequeue(out valueRead);
                            } while (cqSumB.Count > 0);
                        }
                        cqX3.Enqueue(X3);
                        cqX4.Enqueue(X4);
                        cqY3.Enqueue(Y3);
                        cqY4.Enqueue(Y4);
                        // cqSumB holds the raw total of the four slot-B channels, enqueued in step
                        // with the slot-A queues on every collected packet.
                        cqSumB.Enqueue(X3 + X4 + Y3 + Y4);
                        #endregion
                        // The stop condition compares against Stats.nudSampleWindow, not
                        // maxElementsForSNR. Once the X1 or X3 queue count equals it,
                        // nSampleUpdate is set and collection halts; this method never clears the
                        // flag.
                        if (cqX1.Count == (int)Stats.nudSampleWindow.Value || cqX3.Count == (int)Stats.nudSampleWindow.Value)
                            m_driverclass.nSampleUpdate = true;
                    }
                }
                #endregion

            }
            #endregion
            // Reached both after a fully processed packet and when datapacket is null.
            return true;
        }


        /// <summary>
        /// This function plots the data received from super slow rate on mrp view.
        /// </summary>
        private void UpdateMRP_GraphView(double dataX, double dataY, double dataI)
        {
            // Adds the X and Y ratios as one XY point, appends the intensity to a rolling time
            // plot, and plots the change in intensity over bufferCapacity samples. Along the way
            // it stores the averages that DataHandler's indicators compare against thresholds. It
            // only edits point lists and axis limits; repainting is done by GraphRedraw through
            // AxisChange and Invalidate.
            try
            {
                #region Cross Thread Check
                // The method calls itself again through the delegate on the control's thread with
                // the same three values. Invoke blocks until that call finishes, so the packet
                // thread cannot run ahead of the plotting.
                if (zedGraphMRP_XY.InvokeRequired || zedGraphMRP_didt.InvokeRequired || zedGraphMRP_It.InvokeRequired)
                {
                    UpdateMRP_GraphView_Callback back = new UpdateMRP_GraphView_Callback(UpdateMRP_GraphView);
                    this.Invoke(back, new object[] { dataX, dataY, dataI });
                }
                else
                #endregion
                {
                    #region Null check  to find list of graph are available to plot
                    // OnClickStop clears all three curve lists, so after a stop every call returns
                    // here without plotting or updating the averages, until curves are added
                    // again.
                    if (zedGraphMRP_XY.GraphPane.CurveList.Count == 0 || zedGraphMRP_didt.GraphPane.CurveList.Count == 0 || zedGraphMRP_It.GraphPane.CurveList.Count == 0)
                        return;
                    #endregion 

                    #region Plotting XY Graph - Pills
                    //Checking for XY Graph List Null Exception
                    mrp_xyLine = zedGraphMRP_XY.GraphPane.CurveList[0] as LineItem;
                    if (mrp_xyLine == null)
                        return;
                    // The as-cast yields null when the curve's points are not editable; the Add
                    // below would then throw and land in this method's outer catch.
                    IPointListEdit xyPointsList = mrp_xyLine.Points as IPointListEdit;
                    if (chkbMRPzeroOffset.Checked)
                    {
                        mrp_plotXY = true;
                    }
                    else
                    {
                        mrp_plotXY = true;
                    }
                    if (mrp_plotXY)
                    {

                        if (chkbMRPzeroOffset.Checked)
                        {
                            // Any one of the eight corrected channels above minCorrectedValue is
                            // enough to add a point, including the channels of the slot not read
                            // this packet. Because corrected values are clamped to at least 1, a
                            // threshold of 0 lets every sample through.
                            if (corrected_X1 > minCorrectedValue || corrected_X2 > minCorrectedValue ||
                                corrected_Y1 > minCorrectedValue || corrected_Y2 > minCorrectedValue ||
                                corrected_X3 > minCorrectedValue || corrected_X4 > minCorrectedValue ||
                                corrected_Y3 > minCorrectedValue || corrected_Y4 > minCorrectedValue)
                            {
                                xyPointsList.Add(dataX, dataY);
                            }
                            else
                            {
								// When the signal is too weak, the trail shrinks by one point
								// instead of growing. Each point takes its successor's coordinates
								// and the now-duplicated last point is removed; for example, [a,
								// b, c] becomes [b, c, c] and then [b, c], so the oldest point
								// disappears.
								int length = xyPointsList.Count;
								if (length > 0)
								{
									for(int m = 0; m < length - 1; m++)
									{
										xyPointsList[m].X = xyPointsList[m + 1].X;
										xyPointsList[m].Y = xyPointsList[m + 1].Y;
									}
									try
                                    {
                                        // Any failure of the removal is swallowed, so the XY trail
                                        // is simply left as it is for this sample.
                                        xyPointsList.RemoveAt(length - 1);
                                    }
                                    catch
                                    {
                                    }
								}
                            }
                        }

                        else
                        {
                            xyPointsList.Add(dataX, dataY);
                        }
                    }
                    else
                    {
                        int length = xyPointsList.Count;
                        if (length > 0)
                        {
                            for (int m = 0; m < length - 1; m++)
                            {
                                xyPointsList[m].X = xyPointsList[m + 1].X;
                                xyPointsList[m].Y = xyPointsList[m + 1].Y;
                            }
                            xyPointsList.RemoveAt(length - 1);
                        }
                    }
                    #endregion

                    #region Plotting Pulse Int Time graph
                    //Checking for IT Graph List Null Exception
                    mrp_timeLine = zedGraphMRP_It.GraphPane.CurveList[0] as LineItem;
                    if (mrp_timeLine == null)
                        return;
                    IPointListEdit itPointsList = mrp_timeLine.Points as IPointListEdit;
                    // mrp_timeX counts plotted samples and serves as the X coordinate. The axis
                    // shows a window ending at the newest sample; for example, mrp_timeX 500 with
                    // a buffer size of 200 shows 300 to 500.
                    mrp_timeX++;
                    //Setting Rolling Pan for It Graph
                    zedGraphMRP_It.GraphPane.XAxis.Scale.Min = mrp_timeX - mrpITRollingBufferSize;
                    zedGraphMRP_It.GraphPane.XAxis.Scale.Max = mrp_timeX;
                    // msample is read on every call, so a change to the averaging length applies
                    // from the next sample.
                    mvsample = (int)msample.Value;
                    itPointsList.Add(mrp_timeX, dataI);
                    try
                    {
                        // The average covers the points at indexes 0 to mvsample-1 of the list,
                        // not the newest ones. For example, with mvsample 3 and Y values 10, 20
                        // and 30 at those indexes, the average is 20.
                        if (itPointsList.Count >= mvsample)
                        {
                            double sum = 0;
                            for (int i = 0; i < mvsample; i++)
                            {
                                sum += itPointsList[i].Y;
                            }
                            sum = sum / (mvsample);
                            // The indicator value is truncated while the displayed string is
                            // rounded. For example, 20.6 gives mrp_intensityAvg 20 but strAvg
                            // "21".
                            mrp_intensityAvg = (Int32)sum;
                            strAvg = (Math.Round(sum)).ToString();


                        }
                    }
                    catch
                    {

                    }
                    #endregion


                    #region Plotting di/dt Graph

                    //Checking for DIDT Graph List Null Exception
                    mrp_dtimeLine = zedGraphMRP_didt.GraphPane.CurveList[0] as LineItem;
                    if (mrp_dtimeLine == null)
                    {
                        return;
                    }
                    IPointListEdit dtPointsList = mrp_dtimeLine.Points as IPointListEdit;
                    mrp_dtditimeX++;
                    //Setting Rolling Pan for DIDT Graph
                    zedGraphMRP_didt.GraphPane.XAxis.Scale.Min = mrp_dtditimeX - mrpDIDTRollingBufferSize;
                    zedGraphMRP_didt.GraphPane.XAxis.Scale.Max = mrp_dtditimeX;
                    // dIBuffer is a FIFO of truncated intensities. Once it is full, the plotted
                    // value is the current intensity minus the oldest stored one. For example,
                    // with capacity 3, buffer [100, 110, 120] and new value 150, it plots 50 and
                    // the buffer becomes [110, 120, 150]. While the buffer is filling, 0 is
                    // plotted.
                    if (dIBuffer.Count == bufferCapacity)
                    {
                        int peekValue = dIBuffer.ElementAt(0);
                        dIBuffer.Enqueue((int)dataI);
                        dIBuffer.Dequeue();
                        dataI = dataI - peekValue;
                    }
                    else if (dIBuffer.Count < bufferCapacity)
                    {
                        dIBuffer.Enqueue((int)dataI);
                        dataI = 0.0;
                    }
                    else
                    {
                        // In this case dataI is left unchanged, so the raw intensity is plotted on
                        // the di/dt graph for this sample.
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "DI Graph -  dIBuffer.Count > bufferCapacity ", false);
                    }
                    dtPointsList.Add(mrp_dtditimeX, dataI);
                    try
                    {
                        // Unlike the intensity average, this one spans every point currently in
                        // the di/dt list, and it feeds mrp_didtAvg for the second indicator.
                        if (dtPointsList.Count > 0)
                        {
                            double sum = 0;
                            for (int i = 0; i < dtPointsList.Count; i++)
                            {
                                sum += dtPointsList[i].Y;
                            }
                            sum = sum / (dtPointsList.Count);
                            mrp_didtAvg = (Int32)sum;
                            strAvgdt = (Math.Round(sum)).ToString();
                        }
                    }
                    catch
                    {

                    }
                    #endregion

                    // This branch runs on the UI thread, so the text boxes can be written
                    // directly. Any failure in the averaging above leaves the previous strings in
                    // place.
                    m_XYRefreshCnt++;
                    tbMRP_Avg_I.Text = strAvg;
                    tBMRP_PeakI.Text = strAvg;
                    tbMRPavgdidt.Text = strAvgdt;
                }
            }
            #region Catch
            catch (Exception ex)
            {
                // A failure is logged and not rethrown, so DataHandler still reaches the indicator
                // step with the averages from before this call.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
            #endregion
        }
        /// <summary>
        /// This function will execute on stop button click. 
        /// </summary>
        protected override bool OnClickStop()
        {
            // Returns true whether the stop completes or throws; an exception part-way skips the
            // remaining steps, including resetting is_play_started.
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY;
                #region Main stop process unit operations.
                m_driverclass.is_lrp_playclicked = false;
                gb_SlotSelect.Enabled = true;
                // The power calculation thread is stopped even when play never started.
                PowerCalculationThreadStop();
                // The high-level window reset and the graph and control changes below apply only
                // when a run is active.
                if (is_play_started)
                {
                    highlevelwindow_LRP.timer1.Stop();
                    highlevelwindow_LRP.Reset_ODRMeasurement();             
                    highlevelwindow_LRP.RefreshViewControl();
                    #region Clearing Graph curves.
                    // Emptying the curve lists is what makes later UpdateMRP_GraphView calls
                    // return early. Invalidate repaints the now empty graphs.
                    zedGraphMRP_XY.GraphPane.CurveList.Clear();
                    zedGraphMRP_XY.Invalidate();
                    zedGraphMRP_It.GraphPane.CurveList.Clear();
                    zedGraphMRP_It.Invalidate();
                    zedGraphMRP_didt.GraphPane.CurveList.Clear();
                    zedGraphMRP_didt.Invalidate();


                    #endregion
                    #region Disabling/Enabling buttons, comboboxes and checkbox
                    chkbMRP_IntensityverticalAutoScale.Enabled = true;
                    chkbMRPdi_dt_verticalAutoScale.Enabled = true;
                    // Manual scale fields are re-enabled only where autoscale is off, the same
                    // rule the two CheckedChanged handlers apply.
                    if (!chkbMRP_IntensityverticalAutoScale.Checked)
                    {
                        nupMRP_intensityMinScale.Enabled = true;
                        nupMRP_intensityMaxScale.Enabled = true;
                    }
                    if (!chkbMRPdi_dt_verticalAutoScale.Checked)
                    {
                        nupMRP_di_dtMinScale.Enabled = true;
                        nupMRP_di_dtMaxScale.Enabled = true;
                    }
                    #endregion
                    #region Clearing Graph Curvelist.
                    try
                    {
						#region suspect code
						zedGraphMRP_XY.GraphPane.CurveList.Clear();
						zedGraphMRP_It.GraphPane.CurveList.Clear();
						zedGraphMRP_didt.GraphPane.CurveList.Clear();
						// Orange marks both indicators as neither on nor off until the next
						// threshold test in DataHandler sets them to green or red.
						btProxiXYI1.BackColor = System.Drawing.Color.Orange;
						btProxiXYI2.BackColor = System.Drawing.Color.Orange;
						#endregion
					}
                    catch
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Zed graph clearing failed", false);
                    }
                    #endregion
                }
                // These run after the is_play_started block either way, so the sample-count
                // controls are unlocked after every stop that does not throw.
                is_play_started = false;
                num_samplecount.Enabled = true;
                msample.Enabled =true;
            }
            #endregion
            #region Catch
            catch (Exception)
            {
                // The exception text is not printed, only this fixed message.
                Console.WriteLine("LRP Stop failed");
            }
            #endregion
            return true;
        }

        /// <summary>
        /// This function will execute on calibration button click.
        /// </summary>
        protected override bool OnClickCalibration(ref DriverClasses.DriverClass.CurrentView currentview)
        {
            // Applies each calibration option that is checked in m_driverclass, in a fixed order:
            // clock, slot zero offsets, no-signal offset, float calibration, and then a status
            // update. It has no catch, so an exception propagates to the caller; when the method
            // completes it returns true.
            bool is_operatingmodechanged = false;
            bool is_32k_enabled = false;
            #region 32K Clock check
            // The 32 kHz option takes precedence: when it is checked, the 32M block below is
            // skipped because is_32k_enabled is true.
            if (m_driverclass.is_32kclockchecked)
            {
                is_32k_enabled = true;
                highlevelwindow_LRP.is_slotmode_change = true;
                m_driverclass.clock_status(1);
            }
            #endregion
            #region 32M Clock check
            if (m_driverclass.is_32Mclockchecked && !is_32k_enabled)
            {
                highlevelwindow_LRP.is_slotmode_change = true;
                m_driverclass.clock_status(4);
            }
            #endregion
            #region SlotA zero offset Setting.
            // If the A Slot Zero offset is enabled set the slot A as per the flow.
            if (m_driverclass.is_ZerooffsetSlotAchecked)
            {
                m_driverclass.clockoffsetA_status();
            }
            #endregion
            #region SlotB zero offset setting
            //If the B Slot Zero offset is enabled set the slot as per the flow.
            if (m_driverclass.is_ZerooffsetSlotBchecked)
            {
                m_driverclass.clockoffsetB_status();
            }
            #endregion
            #region User calibration
            if (m_driverclass.is_Usercalchecked)
            {
                // No action is needed for user calibration in this view.
            }
            #endregion
            #region Zero No signal Setting
            if (m_driverclass.is_ZeroNosignaloffsetchecked)
            {
                // The driver call reports whether the operating mode changed; only then are the
                // slot-B offset registers read again and refreshed.
                is_operatingmodechanged = m_driverclass.ZeroNosignaloffset_status();
                if (is_operatingmodechanged)
                {
                    m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                    m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);

                    if (is_highlevelopen)
                    {
                        // The high-level window is refreshed only while it is open, so a closed
                        // window shows the new offsets when it next updates.
                        highlevelwindow_LRP.SelectedFieldViewUpdate("CH1_OFFSET_B");
                        highlevelwindow_LRP.SelectedFieldViewUpdate("CH2_OFFSET_B");
                        highlevelwindow_LRP.SelectedFieldViewUpdate("CH3_OFFSET_B");
                        highlevelwindow_LRP.SelectedFieldViewUpdate("CH4_OFFSET_B");
                    }
                }
            }
            #endregion
            #region Float Calibration
            if (m_driverclass.is_Floatchecked)
            {
                #region Saving previous register values
                // This snapshot holds one value per entry of m_registersToupdate, index for index,
                // so that a failed float calibration can write the old values back.
                int[] temp_i32;
                temp_i32 = new int[m_driverclass.m_registersToupdate.Length];
                for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                {
                    temp_i32[index] = m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[index], false);
                }
                #endregion
                // set_slot is called both before and after Mode_calibration, so the slot setup is
                // applied again whichever way the calibration ends.
                uarttransferclass.set_slot();
                is_operatingmodechanged = uarttransferclass.Mode_calibration();
                if (is_operatingmodechanged)
                {
                    highlevelwindow_LRP.is_operatingmode_change = true;
                    // Success clears the failure text, then reads every listed register again and
                    // mirrors it into the high-level window when it is open.
                    m_driverclass.calfloat_status = "";
                    for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                    {
                        m_rc.I2CGetRegisterValue(m_driverclass.m_registersToupdate[index], true);
                        if (is_highlevelopen)
                        {
                            highlevelwindow_LRP.UpdateHighLevelView(m_driverclass.m_registersToupdate[index]);
                            highlevelwindow_LRP.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[index]);
                        }
                    }
                }
                else
                {
                    // On failure the user sees a message, a failure string is stored, and every
                    // saved register is written back from temp_i32.
                    m_driverclass.calibrationStatus("Unable to complete Float calibration", m_driverclass.cal_status_title, 3000);
                    m_driverclass.calfloat_status = "Float calibration Failure\t";
                    for (int index = 0; index < m_driverclass.m_registersToupdate.Length; index++)
                    {
                        m_rc.I2CSetRegisterValue(m_driverclass.m_registersToupdate[index], temp_i32[index]);
                        if (is_highlevelopen)
                        {
                            highlevelwindow_LRP.UpdateHighLevelView(m_driverclass.m_registersToupdate[index]);
                            highlevelwindow_LRP.SelectedFieldViewUpdate(m_driverclass.m_registersToupdate[index]);
                        }
                    }
                }
                uarttransferclass.set_slot();
                if (is_highlevelopen)
                {
                    highlevelwindow_LRP.set_operatingmode();
                }
            }
            #endregion
            // Runs after every calibration path, including when no option is checked.
            m_driverclass.update_status();
            return true;
        }


        private void nupMRP_intensityMinScale_ValueChanged(object sender, EventArgs e)
        {
            // The handler returns without change if either control is null. Both values are read
            // each time, so the intensity axis always matches the pair shown in the two fields.
            if (nupMRP_intensityMinScale != null && nupMRP_intensityMaxScale != null)
            {
                zedGraphMRP_It.GraphPane.YAxis.Scale.Min = Convert.ToDouble(nupMRP_intensityMinScale.Value);
                zedGraphMRP_It.GraphPane.YAxis.Scale.Max = Convert.ToDouble(nupMRP_intensityMaxScale.Value);
            }
        }

        private void chkbMRPdi_dt_verticalAutoScale_CheckedChanged(object sender, EventArgs e)
        {
            // Manual min and max fields are usable only while autoscale is off. When autoscale is
            // turned off, the current field values are applied to the di/dt Y axis.
            if (!chkbMRPdi_dt_verticalAutoScale.Checked)
            {
                nupMRP_di_dtMinScale.Enabled = true;
                nupMRP_di_dtMaxScale.Enabled = true;
            }
            else
            {
                nupMRP_di_dtMinScale.Enabled = false;
                nupMRP_di_dtMaxScale.Enabled = false;
            }
            if (!chkbMRPdi_dt_verticalAutoScale.Checked)
            {
                zedGraphMRP_didt.GraphPane.YAxis.Scale.MaxAuto = false;
                zedGraphMRP_didt.GraphPane.YAxis.Scale.MinAuto = false;
                zedGraphMRP_didt.GraphPane.YAxis.Scale.Min = Convert.ToDouble(nupMRP_di_dtMinScale.Value);
                zedGraphMRP_didt.GraphPane.YAxis.Scale.Max = Convert.ToDouble(nupMRP_di_dtMaxScale.Value);
            }
            else
            {
                zedGraphMRP_didt.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphMRP_didt.GraphPane.YAxis.Scale.MinAuto = true;
            }
        }

        private void chkbMRP_IntensityverticalAutoScale_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the di/dt handler, applied to the intensity graph and its two scale
            // fields.
            if (!chkbMRP_IntensityverticalAutoScale.Checked)
            {
                nupMRP_intensityMaxScale.Enabled = true;
                nupMRP_intensityMinScale.Enabled = true;
            }
            else
            {
                nupMRP_intensityMaxScale.Enabled = false;
                nupMRP_intensityMinScale.Enabled = false;
            }
            if (!chkbMRP_IntensityverticalAutoScale.Checked)
            {
                zedGraphMRP_It.GraphPane.YAxis.Scale.MaxAuto = false;
                zedGraphMRP_It.GraphPane.YAxis.Scale.MinAuto = false;
                zedGraphMRP_It.GraphPane.YAxis.Scale.Min = Convert.ToDouble(nupMRP_intensityMinScale.Value);
                zedGraphMRP_It.GraphPane.YAxis.Scale.Max = Convert.ToDouble(nupMRP_intensityMaxScale.Value);
            }
            else
            {
                zedGraphMRP_It.GraphPane.YAxis.Scale.MaxAuto = true;
                zedGraphMRP_It.GraphPane.YAxis.Scale.MinAuto = true;
            }

        }

        private void nupMRP_di_dtMinScale_ValueChanged(object sender, EventArgs e)
        {
        }
        
        private void nupMRP_mincorrected_ValueChanged(object sender, EventArgs e)
        {
            // DataHandler also reloads this value from the control on every packet, so this
            // handler only makes the change visible before the next packet arrives.
            minCorrectedValue = Convert.ToInt32(nupMRP_mincorrected.Value);
        }
        /// <summary>
        /// Recomputes axes and repaints all three graphs. UpdateMRP_GraphView only edits point
        /// lists and axis limits, so this call is what makes new points visible.
        /// </summary>
        protected override void GraphRedraw()
        {
            zedGraphMRP_XY.AxisChange();
            zedGraphMRP_XY.Invalidate();
            zedGraphMRP_It.AxisChange();
            zedGraphMRP_It.Invalidate();
            zedGraphMRP_didt.AxisChange();
            zedGraphMRP_didt.Invalidate();
        }

        private void chkbMRPzeroOffset_CheckedChanged(object sender, EventArgs e)
        {
            // Only the flag is updated here. DataHandler and UpdateMRP_GraphView read
            // chkbMRPzeroOffset.Checked directly.
            if (chkbMRPzeroOffset.Checked)
            {
                flag_cbZeroOffset = true;
            }
            else
            {
                flag_cbZeroOffset = false;
            }
        }

        private void trbMRP_xyGraphRange_ValueChanged(object sender, EventArgs e)
        {
            // The trackbar sets a symmetric range that is a fraction of the -1 to 1 ratio span.
            // For example, value 25 with maximum 100 gives 0.25, so both axes run from -0.25 to
            // 0.25; value 0 collapses the range to a single point.
            double value = (double)trbMRP_xyGraphRange.Value / (double)trbMRP_xyGraphRange.Maximum;

            zedGraphMRP_XY.GraphPane.YAxis.Scale.Min = -value;
            zedGraphMRP_XY.GraphPane.XAxis.Scale.Min = -value;
            zedGraphMRP_XY.GraphPane.YAxis.Scale.Max = value;
            zedGraphMRP_XY.GraphPane.XAxis.Scale.Max = value;
        }

        private void zedGraphMRP_XY_ZoomEvent(ZedGraph.ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
        }

        private void LongRangeProximity_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The close is cancelled unless m_finalDestroy is set, but the cleanup below runs
            // either way. It clears the open flags, stops the power thread, and sets the view name
            // and packet type so no further packets are routed as this view.
            if (!m_finalDestroy) e.Cancel = true;
            m_driverclass.is_adpdopen = false;
            m_driverclass.is_lrpopen = false;
            PowerCalculationThreadStop();          
            m_udp.CurrentViewName = "No View";
            uarttransferclass.m_currentDataPacket = M2M2UARTTransferClass.DataPackets.None;
        }
        /// <summary>
        /// This function initializes the XML read data from external file.
        /// </summary>
        private bool initXMLRegData()
        {
            // Only the R0 revision lets initialisation continue. UNKNOWN and every other value
            // show the message box and return false.
            m_driverclass.m_checkRevision = (byte)0x08;
            switch (m_driverclass.checkASICRevision())
            {
                case DriverClasses.DriverClass.ASICREVISION.R0:
                    break;
                case DriverClasses.DriverClass.ASICREVISION.UNKNOWN:
                default:
                    {
                        MetroFramework.MetroMessageBox.Show(this, "Target not found\nCheck connections or Reset target");
                        return false;
                    }
            }
             
            // Both branches call the same m_rc.Initialize; the file name is used only in the error
            // message. An empty or missing setting selects the default file name shown there.
            string xmlfile = System.Configuration.ConfigurationManager.AppSettings["VSM_WaveTool-XML-ADPD"];
            if (string.IsNullOrEmpty(xmlfile))
            {
                #region Un-encrypted XML Check
                xmlfile = @"" + @"\xmls\MAX86916_32_REG.xml";
                if (!m_rc.Initialize(Analog.Register.InitializeRegisters.ADPD))
                {
                    // The final true argument is passed on failure in both branches, and the
                    // method then returns false so the caller can stop setting up the view.
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, $"Unable to find the encrypted XML file, {xmlfile}, exiting program.", true);
                    return false;
                }
                #endregion
            }
            else {
                if (!m_rc.Initialize(Analog.Register.InitializeRegisters.ADPD))
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, $"Unable to find XML file, {xmlfile}, exiting program.", true);
                    return false;
                }
            }
            return true;
        }
    }
}
