/*
 * Each method wraps one transfer or driver call in a try block, logs any exception to the console
 * and returns false rather than throwing.
 */
#region
using System;
using System.Collections.Generic;
using Analog.Generic;
using Analog.NetworkTransferClass;
#endregion

namespace DataHandler.ADXL
{
    /// <summary>
    /// The ADXL handler's wrapper over the driver and transfer singletons (the ADXL counterpart of
    /// ADXL367DataParser): start/stop of the raw stream, logging and clock calibration.
    /// </summary>
    internal class ADXLDataParser
    {
        #region Private Members

        /// <summary>
        /// All three fields hold process-wide singletons, so settings changed here are seen by
        /// every other handler that uses them.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        Analog.DriverClasses.DriverClass m_driver = Analog.DriverClasses.DriverClass.Instance;

        #endregion

        /// <summary>
        /// Constructing this parser switches the shared serializer's application type to the ADXL
        /// sensor and the driver's current view to ADXL. Another handler constructed later can
        /// switch them again.
        /// </summary>
        public ADXLDataParser()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION;
            m_driver.m_currentview = Analog.DriverClasses.DriverClass.CurrentView.ADXL;
        }

        #region Public API's

        public bool OnStartMultimode(IList<int> lst_active_psm_id = null)
        {
            bool status = false;
            try
            {
                // The start is the driver's Start_RawData alone; a false result is logged and then
                // returned.
                status = m_driver.Start_RawData();
                if (!status)
                {
                    Console.WriteLine("Start_RawData API Result Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return status;
        }

        public bool OnStopMultimode(IList<int> lst_active_psm_id = null)
        {
            bool status = false;
            try
            {
                // Sent as Start_RawData sends the start, for the ADXL application: the driver's StopRawData
                // switches the application type to Coolidge before it sends, and the board gets no stop.
                status = uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD);
                // After the stop command, pending serial bytes and queued packets are dropped, so
                // none of them reach the next start.
                uarttransferclass.Discard_serialports();
                uarttransferclass.ClearDataQueue_Buffers();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStopMultimode API = " + ex);
            }
            return status;
        }

        public bool OnLogADXL()
        {
            try
            {
                // Logging runs through the transfer singleton's ADXL logging instance; true means
                // only that the call returned without throwing.
                this.uarttransferclass.adxlLogging_Inst.OnAdxlLogging();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnLogADXL API = " + ex);
            }
            return false;
        }

        public bool DoClockCalibration_ADXL(ushort clk_input)
        {
            try
            {
                // Returns the transfer class's own calibration result; false can also mean an
                // exception was caught.
                return uarttransferclass.Clock_calibration1(clk_input);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + ex);
            }
            return false;
        }

        #endregion
    }
}
