/*
 * Wraps the driver and UART transfer singletons to start and stop raw ADXL367 streaming, trigger
 * logging, run clock calibration and request DCB status. The constructor sets the shared
 * serializer's application type and the driver's current view to ADXL367. That changes global
 * state seen by every other user of those singletons. Each method catches and prints its own
 * exceptions, so callers get only a bool.
 */
#region
using System;
using System.Collections.Generic;
using Analog.Generic;
using Analog.NetworkTransferClass;
#endregion

namespace DataHandler.ADXL367
{
    internal class ADXL367DataParser
    {
        #region Private Members

        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private List<object> lst_psmInfo { get; set; }
        Analog.DriverClasses.DriverClass m_driver = Analog.DriverClasses.DriverClass.Instance;
        bool adxlReadStatus = false;
        public DataPacketClass m_datapacket_CL = new DataPacketClass();
        public DataPacketClass m_datapacket_I = new DataPacketClass();

        #endregion


        public ADXL367DataParser()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL367_APPLICATION;            
            m_driver.m_currentview = Analog.DriverClasses.DriverClass.CurrentView.VIEW_ADXL367;
        }

        #region Public API's

        /// <summary>
        /// Returns the result of Start_RawData, or false if it throws; a false result is also
        /// printed.
        /// </summary>
        public bool OnStartMultimode(IList<int> lst_active_psm_id = null)
        {
            bool status = false;
            try
            {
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


        /// <summary>
        /// Status becomes true as soon as StopRawData returns. If discarding the serial ports or
        /// clearing the queue buffers then throws, the method still returns true after printing the
        /// exception.
        /// </summary>
        public bool OnStopMultimode(IList<int> lst_active_psm_id = null)
        {
            bool status = false;
            try
            {
                m_driver.StopRawData();
                status = true;
                uarttransferclass.Discard_serialports();
                uarttransferclass.ClearDataQueue_Buffers();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return status;
        }

        /// <summary>
        /// Always returns false, whether or not logging succeeded; the handler ignores this value.
        /// </summary>
        public bool OnLogADXL()
        {
            try
            {
                this.uarttransferclass.adxl367Logging_Inst.OnAdxlLogging();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Returns what the calibration call reports; a failure is also printed.
        /// </summary>
        public bool DoClockCalibration_ADXL(ushort clk_input)
        {
            bool status = false;
            try
            {
                // A false result and an exception both leave status false, so the caller cannot
                // tell them apart.
                status = uarttransferclass.multiviewHandler_Inst.Do_Clock_Calibration(clk_input);
                if (!status)
                {
                    Console.WriteLine("DoClockCalibration_Multimode API Result Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + ex);
            }
            return status;          

        }

        /// <summary>
        /// Always returns false; the outcome of the status request is only printed when it reports
        /// failure.
        /// </summary>
        public bool Get_DCB_Status()
        {
            try
            {
                if (!uarttransferclass.multiviewHandler_Inst.Get_DCB_Status())
                {
                    Console.WriteLine("Get_DCB_Status API Result Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Get_DCB_Status API = " + ex);
            }
            return false;
        }

        #endregion
    }
}
