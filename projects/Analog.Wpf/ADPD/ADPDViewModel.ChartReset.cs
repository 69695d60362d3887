/*
 * Resets the ADPD view model's plotting state and loads register definitions. ResetParams zeroes
 * each graph control's timestamps, sample counts and rolling counter, sets its axis window to 0..3
 * and empties its slot queues, then clears the standard channel chart lists, plus the eFuse lists
 * when the smoke device is open and eFuse is enabled. The generic ClearChartValues overload
 * empties every list in a collection, while the other overload targets one slot index and one
 * channel type. InitXMLRegData checks the ASIC revision before it initializes the registers and
 * returns the outcome as a bool. Each method logs exceptions to the console instead of throwing
 * them.
 */
#region Includes
using Analog.DriverClasses;
using Analog.Generic;
using DataHandler.Util;
using DataClass.Util;
using MVVM_Framework;
using System;
using System.Collections.Generic;
using Analog.Register;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using LiveCharts;
using System.Collections.Concurrent;
using ADPD.Util;
using DataClass;
#endregion //Includes

namespace ADPD
{
    public partial class ADPDViewModel: BaseViewModel
    {

        #region Constants
        /// <summary>
        /// Static, so every instance of the view model shares this one application state, which
        /// starts as IDLE.
        /// </summary>
        public static ViewCommand e_appState = ViewCommand.IDLE;
        private static bool isTimeAxisEnabled = true;
        public static bool isSmokeClicked = false;
        #endregion //Constants

        #region Public Methods
        
        /// <summary>
        /// API to reset the Chart Values and Dataset.
        /// </summary>
        public void ResetParams()
        {
            // One try covers the whole reset, so an exception on one graph control skips the
            // remaining controls and all of the chart clearing below.
            try
            {
                //Reset Graph Control related parameters
                foreach(GraphControlProperties graphcontrolProp in adpd_graphhandler.lst_graphcontrolProp)
                {
                    // Previous and current timestamps and sample counts all go to zero together,
                    // so the next data after a reset starts from a zero baseline rather than
                    // values left over from the earlier run.
                    graphcontrolProp.prev_timestamp = 0;
                    graphcontrolProp.timeStamp = 0;
                    graphcontrolProp.prev_sampleCount = 0;
                    graphcontrolProp.sampleCount = 0;
                    graphcontrolProp.x1_RollingCounter = 0;

                    // Each graph's visible x-axis window goes back to 0 through 3.
                    graphcontrolProp.AxisMin = 00;
                    graphcontrolProp.AxisMax = 3;

                    // Enum increment steps through the underlying integers from SLOTA to SLOTB, so
                    // the loop covers every slot value between them. ContainsKey skips any slot
                    // that this control never collected.
                    for(SLOTX slotIndex = SLOTX.SLOTA; slotIndex <= SLOTX.SLOTB; slotIndex ++)
                        if(graphcontrolProp.dict_DataCollection.ContainsKey(slotIndex)) 
                            DataClass.Util.HelperFunctions.EmptyQueueValues(graphcontrolProp.dict_DataCollection[slotIndex]);
                }

                //Clear all Sample buffer which are used to plot values as well as chart value which maintaining x and y axis.
                ClearChartValues(lst_ChartValuesX_CH1);
                ClearChartValues(lst_ChartValuesX_CH2);
                ClearChartValues(lst_ChartValuesX_CH3);
                ClearChartValues(lst_ChartValuesX_CH4);
                ClearChartValues(lst_ChartValuesX_SUM16);
                ClearChartValues(lst_ChartValuesX_SUM32);
                // Among the plot-value lists, only CH1's is cleared here, which matches the CH1
                // case of the per-slot overload.
                ClearChartValues(lst_plotValues_CH1);

                // The eFuse lists are cleared only when both flags are true; otherwise their data
                // stays in place.
                if(uarttransferclass.isSmokeOpened)
                {
                    if (isEfuseEnabled)
                    {
                        ClearChartValues(lst_ChartValuesX_EFUSECH1);
                        ClearChartValues(lst_ChartValuesX_EFUSECH2);
                        ClearChartValues(lst_ChartValuesX_EFUSECH3);
                        ClearChartValues(lst_ChartValuesX_EFUSECH4);
                        ClearChartValues(lst_ChartValuesX_EFUSESUM16);
                        ClearChartValues(lst_ChartValuesX_EFUSESUM32);
                    }
                }
            }
            catch (Exception e)
            {
                //Catch and display an exceptions
                Console.WriteLine("Exception in ResetParams API = " + e);
            }
        }

        /// <summary>
        /// API to Clear the chart values.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_ValuesCollection"></param>
        private void ClearChartValues<T>(IList<T> _ValuesCollection) where T : IList<DataPlotModel>
        {
            try
            {
                // Null entries are skipped. An exception from one Clear ends the loop, so any
                // later lists in the same collection keep their data.
                foreach (var ChartValues in _ValuesCollection)
                {
                    if (ChartValues == null)
                        continue;
                    // Clear empties each list in place, so any code holding the same list object
                    // sees it empty.
                    ChartValues.Clear();
                }
            }
            catch (Exception e)
            {
                //Catch and display an exceptions
                Console.WriteLine("Exception in ClearChartValues API = " + e);
            }
           
        }

        /// <summary>
        /// API to clear chart values based upon slot and channel Types.
        /// </summary>
        /// <param name="slotIndex"></param>
        /// <param name="e_channelType"></param>
        private void ClearChartValues(int slotIndex, ADPD_CHANNEL_TYPE e_channelType)
        {
            // Any index outside a list's range throws, and the catch below logs it; no other lists
            // are touched after that.
            try
            {
                // Only one branch of this chain runs for a given channel type; CH1 is the only
                // type that also clears its plot-value list.
                if(e_channelType == ADPD_CHANNEL_TYPE.CH1)
                {
                   lst_ChartValuesX_CH1[slotIndex]?.Clear();
                   lst_plotValues_CH1[slotIndex]?.Clear();
                }
                else if(e_channelType == ADPD_CHANNEL_TYPE.CH2)
                {
                   lst_ChartValuesX_CH2[slotIndex]?.Clear();
                }
                else if(e_channelType == ADPD_CHANNEL_TYPE.CH3)
                {
                   lst_ChartValuesX_CH3[slotIndex]?.Clear();
                }
                else if(e_channelType == ADPD_CHANNEL_TYPE.CH4)
                {
                   lst_ChartValuesX_CH4[slotIndex]?.Clear();
                }
                else if(e_channelType == ADPD_CHANNEL_TYPE.SUM16)
                {
                   lst_ChartValuesX_SUM16[slotIndex]?.Clear();
                }
                else if(e_channelType == ADPD_CHANNEL_TYPE.SUM32)
                {
                   lst_ChartValuesX_SUM32[slotIndex]?.Clear();
                }
                
                // The eFuse channel types take effect only when the smoke device is open and eFuse
                // is enabled, and in any other state this part does nothing. A standard type never
                // matches here because each chain tests different enum values.
                if(uarttransferclass.isSmokeOpened)
                {
                    if (isEfuseEnabled)
                    {
                        if(e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH1)
                        {
                        lst_ChartValuesX_EFUSECH1[slotIndex]?.Clear();
                        }
                        else if(e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH2)
                        {
                        lst_ChartValuesX_EFUSECH2[slotIndex]?.Clear();
                        }
                        else if(e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH3)
                        {
                        lst_ChartValuesX_EFUSECH3[slotIndex]?.Clear();
                        }
                        else if(e_channelType == ADPD_CHANNEL_TYPE.EFUSE_CH4)
                        {
                        lst_ChartValuesX_EFUSECH4[slotIndex]?.Clear();
                        }
                        else if(e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM16)
                        {
                        lst_ChartValuesX_EFUSESUM16[slotIndex]?.Clear();
                        }
                        else if(e_channelType == ADPD_CHANNEL_TYPE.EFUSE_SUM32)
                        {
                        lst_ChartValuesX_EFUSESUM32[slotIndex]?.Clear();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //Catch and display an exceptions
                Console.WriteLine("Exception in ClearChartValues API = " + e);
            }
        }

        /// <summary>
        /// API for initializing the Registers
        /// </summary>
        /// <returns>true - success, false otherwise</returns>
        private bool InitXMLRegData()
        {
            // The result is set to false by the two failure branches and by the exception handler below.
            bool success = true;

            try
            {
                // The packet type is set before checkASICRevision is called, so the revision query
                // runs with this value already in place.
                driverclass.m_checkRevision = (byte)DriverClass.USB_PACKET_TYPE.USB_REG_RW;
                // Only an R0 result goes on to register initialization; any other revision falls
                // to the else branch and is reported as target not found.
                if (driverclass.checkASICRevision() == DriverClass.ASICREVISION.R0)
                {
                    //Initialize the register.
                    if(!m_rc.Initialize(InitializeRegisters.ADPD))
                    {
                        // The message names the current type and method, found through reflection,
                        // so the log shows where the failure occurred.
                        ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to Initialize the Registers Class file, {0}, exiting program.", "ADPD"), true);
                        success = false;
                    }
                }
                else
                {
                    // The revision check failed, so the registers are never initialized and the
                    // method returns false.
                    Console.WriteLine("Target not found\nCheck connections or Reset target");
                    success = false;
                }
            }
            catch (Exception e)
            {
                // Only the exception message is written here, not the stack trace that the other
                // handlers in this file print through the whole exception.
                Console.WriteLine("**** Exception occurred in initXMLRegData ****" + e.Message);
                success = false;
            }
            // An exception thrown before either failure branch also sets success to false, so the
            // caller does not see success when the registers may not be initialized.
            return success;
        }

        #endregion
    }
}
