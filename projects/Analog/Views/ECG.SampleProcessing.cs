/*
 * Turns each incoming data packet into one ECG plot point: slot-A channel values are read into a
 * fresh CoolidgeDataPacket, lead status is updated, the packet's ECG fields are cleared, and then,
 * unless paused, the signal is filtered, run through the heart-rate detector, converted to units,
 * shifted by a Q-offset baseline and passed to the graph. DataHandler and ApplyQOffset share the
 * qoffsetECG baseline list, and a false return from either means the sample was used or dropped
 * without being plotted.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Analog.DataClass;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.QRSDetector;
using ZedGraph;

namespace Analog.Views
{
    #region ECG PLOT
    public partial class ECG : TemplateViewClass, IViewsInterface, IDisposable
    {
        #region MODULE ABSTRACT
        /// <summary>
        ///  This method can be used to handler respective data packet collected based on Device ID
        /// </summary>
        /// <param name="datapacket"></param>
        protected override bool DataHandler(DataPacketClass datapacket)
        {
            try
            {
                if (datapacket != null)
                {
                    // A new container is made for every packet, so CL_datasamples only ever holds
                    // the current packet's values, including the tempX1 average written later by
                    // ApplyQOffset.
                    CL_datasamples = new CoolidgeDataPacket();
                    #region Get ECG,BIOZ,ADC,TEMP from given slot
                    if (GetCoolidgeParameters_SlotA(cmb_getSlot_A.Text, ref CL_datasamples, datapacket, datapacket) == false)
                        return false;
                    dataDark1 = CL_datasamples.strm1_D1;
                    dataSignal1 = CL_datasamples.strm1_S1;
                    dataDark2 = CL_datasamples.strm1_D2;
                    dataSignal2 = CL_datasamples.strm1_S2;
                    #endregion

                    #region Get IntStatus 
                    // intStatusData is filled by reference, and the lead indicator changes only
                    // when the call reports success.
                    bool isIntStatus = this.GetCoolidgeParameters_IntStatus(ref CL_datasamples, datapacket, ref
                        intStatusData);
                    if (isIntStatus)
                        SetLeadStatus(intStatusData.isLeadsONdetected);
                    #endregion
                    // A negative signal ends processing here, before the packet's ECG fields are
                    // reset below.
                    if (dataSignal1 < 0.0)
                        return false;
                    #region Set Default Value for ECG plots properties with Milli Volts
                    double HR = 0.0, HRSport = 0.0, ECG = -1.0, ECGSport = -1.0;
                    ushort ECG_LOFF_INFO = 0;
                    HRSport = datapacket.ECG_HR_DATA_SPORT;
                    HR = datapacket.ECG_HR_DATA;
                    ECG = dataSignal1;
                    ECGSport = -1.0;
                    // The packet's own ECG values are copied into locals first and only then reset
                    // to -1.0 and 0.0.
                    ECG_LOFF_INFO = (ushort)datapacket.ECG_INFO;
                    datapacket.ECG_DATA = -1.0;
                    datapacket.ECG_DATA_SPORT = -1.0;
                    datapacket.ECG_HR_DATA = 0.0;
                    datapacket.ECG_HR_DATA_SPORT = 0.0;
                    datapacket.ECG_INFO = 0;
                    #endregion

                    if (m_Pause == false)
                    {
                        if (ECG == -1.0f && ECGSport == -1.0f && HRSport == 0.0f && HR == 0.0f)
                        {
                            Thread.Sleep(2);
                        }
                        else
                        {
                            #region Apply ECG Filtering - FDA - LPF - BPF - User

                            // In Q-offset pass mode the first 250 raw samples are only stored as
                            // the baseline and not plotted. After that, samples go on without
                            // passing through the active filter, because filtering happens only in
                            // the else branch.
                            if (TemplateViewClass.eFilter_PassType == FILTER_PASSTYPE.ECG_QOffset)
                            {
                                if (qoffsetECG.Count < 250)
                                {
                                    qoffsetECG.Add(ECG);
                                    return false;
                                }
                            }
                            else
                            {

                                if (MathOperation.activeFilterInst != null)
                                    ECG = MathOperation.activeFilterInst.ProcessSample(ECG);
                            }
                            #endregion
                            #region GET HR CALCULATION
                            // The detector is given the unfiltered sample, which was checked above
                            // to be non-negative, so the uint conversion cannot wrap.
                            HR = GetHR_AlgoECG((uint)dataSignal1);
                            // The heart rate is truncated, not rounded, when sent on; for example
                            // 72.9 becomes 72.
                            uarttransferclass.ECGHR = (int)(HR);
                            #endregion
                            #region  Get Counts
                            // When counts are displayed, the sample stays in raw counts; otherwise
                            // CalculateUNIT may rescale it.
                            if (!zedGraph_ECG.IsUnitCount)
                                CalculateUNIT(ref ECG, zedGraph_ECG.IsUnitCTR, zedGraph_ECG.IsUnitPTR, zedGraph_ECG.IsUnituV, cmb_getSlot_A.Text, UVCalculation.ENABLED_CHANNEL.CH1);
                            #endregion
                            #region Get Q-Offset
                            if (zedGraph_ECG.IsQoffset)
                            {
                                // False here means the sample only went into the baseline list and
                                // is not drawn.
                                if(this.ApplyQOffset(ref ECG) == false)
                                    return false;
                            }
                                    
                            #endregion
                            UpdateGraphView_ECG(ECG, ECGSport, HRSport, HR, ECG_LOFF_INFO);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("**** Exception occurred in DataHandler ****" + e.Message);
            }
            // True is also returned when paused or after a logged exception, so only the explicit
            // early returns yield false.
            return true;
        }

        /// <summary>
        /// This API is used for QOffset calculation.
        /// </summary>
        /// <param name="ECG"></param>
        /// <returns></returns>
        protected bool ApplyQOffset(ref double ECG)
        {
            try
            {
                // With a nonzero ECG filter type, is_QoffsetOFF stays set for filterTapECG further
                // calls, counted in icount, and samples pass unchanged meanwhile. For example,
                // with filterTapECG 3 and icount 0, calls one to three raise icount to 3 and the
                // fourth clears the flag. With filter type 0 the flag is never cleared here.
                if (uarttransferclass.filterTypeECG != 0)
                {
                    if (is_QoffsetOFF)
                    {
                        if (icount < uarttransferclass.filterTapECG)
                            icount += 1;
                        else
                            is_QoffsetOFF = false;
                    }
                }
                
                if(!is_QoffsetOFF)
                {
                    // Once exactly sampleQOffset samples are stored, their mean is recomputed on
                    // every call and subtracted; a baseline mean of 120 turns a sample of 150 into
                    // 30. If the list holds more than sampleQOffset entries, neither branch runs
                    // and the sample is left as is.
                    if (qoffsetECG.Count == sampleQOffset)
                    {
                        CL_datasamples.tempX1 = qoffsetECG.Average();
                        ECG = ECG - CL_datasamples.tempX1;
                    }
                    if (qoffsetECG.Count < sampleQOffset)
                    {
                        qoffsetECG.Add(ECG);
                        return false;
                    }
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in applyQOffset API = " + e);
            }
            return true;
        }
        #endregion

        #region Initialize Algo
        /// <summary>
        /// Frequency goes to configuration slot 0 and median to slot 1, both written before
        /// ecg_Init is called.
        /// </summary>
        private void Init_ECG_ALGO(ref uint frequency, ref uint median)
        {
            currentEcgPlugin.ecg_ConfigWrite(0, ref frequency);
            currentEcgPlugin.ecg_ConfigWrite(1, ref median);
            currentEcgPlugin.ecg_Init();
        }
        #endregion

        /// <summary>
        /// Only the microvolt flag changes the sample; otherwise, or if the conversion throws,
        /// Sample keeps its incoming value.
        /// </summary>
        private void CalculateUNIT(ref double Sample, bool isCTREnabled, bool isPTREnabled, bool isUVEnabled, string ActiveSlot, UVCalculation.ENABLED_CHANNEL enabledChannel)
        {
            try
            {
                if (isUVEnabled == true)
                    Sample = UVCalculation.CalculateuVParameters(Sample, ActiveSlot, enabledChannel, this.highlevelwindow.constantCap);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in CalculateCTR_PTR API in Smoke Graph plotter Class = " + e);
            }
        }

        /// <summary>
        /// Dispose of the error providers provided with the ECG.
        /// </summary>
        public new void Dispose()
        {
            // Because this method is declared with new, it runs only when called through an ECG
            // reference, not through a TemplateViewClass reference.
            this.errorprovider.Dispose();
            this.errorprovider_f1.Dispose();
            this.errorprovider_f2.Dispose();
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
