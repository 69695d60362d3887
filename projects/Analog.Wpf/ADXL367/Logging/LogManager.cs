/*
 * Drives on-device file-system logging for the ADXL367 sensor through the shared UART transfer
 * singleton. Turning logging on clears the low-battery flags and applies the chosen operating and
 * low-power modes when live streaming is not running. It then subscribes the ADXL367, optional
 * pedometer and ADP streams, starts the log and starts the sensor; turning logging off runs the
 * reverse steps. The helpers pass state through the shared M2M2CommandSerializer.ApplicationType,
 * so each call's effect depends on what the previous step left there. Lists of subscribed streams
 * and started sensors live on the transfer class and gate repeat starts and stops.
 */
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataClass.Util;
using System;
using System.Collections.Generic;
using APPLICATION_TYPE = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE;

namespace ADXL367.Logging
{
    public class LogManager
    {
        #region Memeber Variables
        /// <summary>
        /// Raw operating-mode value, cast without range checking to SENSOR_SH_CFG_ID when logging
        /// starts.
        /// </summary>
        public int Opmode;
        public int ODR;
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// Read once at construction from the RELEASE_BUILD application setting; it is null when
        /// the key is absent.
        /// </summary>
        public string release_build = System.Configuration.ConfigurationManager.AppSettings["RELEASE_BUILD"];
        #endregion

        public Action SQIHRConditionsCallback;

        /// <summary>
        /// Eagerly created singleton, so every caller shares the same fields, including Opmode and
        /// ODR.
        /// </summary>
        static readonly LogManager m_instance = new LogManager();

        public static LogManager Instance
        {
            get { return m_instance; }
        }

        public void OnNandFlashLogging(bool status)
        {
            try
            {
                // The three battery flags are cleared first so that an earlier low-battery result
                // does not make Sensor_Start return early.
                if (status)
                {
                    uarttransferclass.is_fs_sub_battery_low = false;
                    uarttransferclass.is_fs_start_battery_low = false;
                    uarttransferclass.is_fs_lowbattery_alert_shown = false;
                    // Mode settings are sent only when live streaming is not running, so an active
                    // stream keeps its configuration; LPMode is converted to a byte and then an
                    // int before sending.
                    if(ADXL367ViewModel.e_appState != ViewCommand.START_CMD)
                    {
                        uarttransferclass.m2m2_SENSOR_SH_DATA_COMMAND_SET_OP_MODE((SENSOR_SH_CFG_ID)Opmode);
                        uarttransferclass.m2m2_SENSOR_SET_LP_MODE2(Convert.ToInt32(Convert.ToByte(ADXL367ViewModel.LPMode)));
                    }
                   
                    // Order matters for the shared ApplicationType: subscription leaves it set to
                    // the last subscribed stream, then the log is started, and only then is the
                    // sensor started.
                    Send_FS_Subcribe();
                    Start_Logging();
                    Sensor_Start();
                }
                else
                {
                    // Stopping runs in reverse: the sensor first, then unsubscription, then the
                    // file-system stop, and finally the log-file flag is cleared.
                    Sensor_Stop();
                    Send_FS_UnSubcribe();
                    uarttransferclass.multiviewHandler_Inst.FS_Stop();
                    uarttransferclass.is_LogfileOpen = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnNandFlashLogging : " + e.Message);
                ExceptionPrint.PrintError(e.Message);
            }
        }

        private void Send_FS_Subcribe()
        {
            try
            {
                // The list is rebuilt from scratch on each call. Example: with isPedoChecked true
                // it becomes SENSORADXL367_APPLICATION, PEDO_APPLICATION, ADP_APPLICATION, giving
                // three FS_Subscribe calls; otherwise it has two entries and two calls.
                uarttransferclass.fsSubscriberList.Clear();
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADXL367_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    if (uarttransferclass.isPedoChecked)
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.PEDO_APPLICATION;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }
                    m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());

                // Each entry's name is mapped back to ApplicationType before FS_Subscribe, so each
                // subscription follows the serializer state set just before it; a name outside the
                // four checked ones reuses whatever type was set last.
                if (uarttransferclass.fsSubscriberList.Count > 0)
                {
                    foreach (string command in uarttransferclass.fsSubscriberList)
                    {
                        string subcribeList = command.ToString();
                        if (subcribeList == "SENSORADXL367_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADXL367_APPLICATION;
                        }
                        if (subcribeList == "PEDO_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.PEDO_APPLICATION;
                        }
                        else if (subcribeList == "TEMPERATURE_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                        }
                        else if (subcribeList == "ADP_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                        }
                        uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                    }
                }


            }
            catch (Exception ex)
            {
                string comment = "****Exception occurred at Send_FS_Subcribe****";
                Console.WriteLine(comment + ex);
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        private void Send_FS_UnSubcribe()
        {

            try
            {
                if (uarttransferclass.fsSubscriberList.Count > 0)
                {

                    // Each listed stream is unsubscribed with ApplicationType set to it; the four
                    // known names are then removed, leaving any other entries in the list and
                    // ApplicationType set to ADP_APPLICATION.
                    foreach (string command in uarttransferclass.fsSubscriberList)
                    {
                        string subcribeList = command.ToString();

                        if (subcribeList == "SENSORADXL367_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADXL367_APPLICATION;
                        }
                        else if (subcribeList == "PEDO_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.PEDO_APPLICATION;
                        }
                        else if (subcribeList == "TEMPERATURE_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                        }
                        else if (subcribeList == "ADP_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                        }
                        uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                    }
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADXL367_APPLICATION;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = APPLICATION_TYPE.PEDO_APPLICATION;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = APPLICATION_TYPE.TEMPERATURE_APPLICATION;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());

                }
            }
            catch (Exception ex)
            {
                string comment = "****Exception occurred at Send_FS_UnSubcribe****";
                Console.WriteLine(comment + ex);
                ExceptionPrint.PrintError(ex.Message);

            }

        }
        /// <summary>
        /// Writes one register through the transfer class and always returns true; a failed write
        /// is reported only through the console and the error print.
        /// </summary>
        public bool SetRegisterValue(byte regAddress, UInt32 value)
        {

            try
            {
                uarttransferclass.Lcfg_WriteRegiser(regAddress, value);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ExceptionPrint.PrintError(ex.Message);
            }
            return true;

        }
        public void Sensor_Start()
        {
            try
            {

                // Skips when live streaming is already running or the subscription low-battery
                // flag is set. The membership test reads ApplicationType as the previous step left
                // it (ADP_APPLICATION after Send_FS_Subcribe); only afterwards is it set to
                // SENSORADXL367_APPLICATION, whose name is the one recorded.
                if (ADXL367ViewModel.e_appState == ViewCommand.START_CMD || uarttransferclass.is_fs_sub_battery_low)
                {
                    return;
                }
                if (!(uarttransferclass.sensorList.Contains((m2m2_class.ApplicationType.ToString()))))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADXL367_APPLICATION;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.ADXL367);
                    uarttransferclass.sensorList.Add(m2m2_class.ApplicationType.ToString());

                }
            }
            catch (Exception ex)
            {
                string comment = "****Exception occurred at Sensor_Start****";
                Console.WriteLine(comment + ex);
                ExceptionPrint.PrintError(ex.Message);
            }

        }

        public void Start_Logging()
        {
            try
            {

                // Opens logging only while is_GetLogOpen is false: the open flag is set, the
                // battery is queried, then FS_Start is sent.
                if (!uarttransferclass.is_GetLogOpen)
                {
                    uarttransferclass.is_LogfileOpen = true;
                    uarttransferclass.getBattery();
                    uarttransferclass.multiviewHandler_Inst.FS_Start();

                }
            }
            catch (Exception ex)
            {
                string comment = "****Exception occurred at Start_Logging****";
                Console.WriteLine(comment + ex);
                ExceptionPrint.PrintError(ex.Message);
            }

        }
       
        public void Sensor_Stop()
        {

            try
            {

                // While live streaming runs, the sensor is left running for the stream and only
                // the started-sensor list is cleared.
                if (ADXL367ViewModel.e_appState == ViewCommand.START_CMD)
                {

                    uarttransferclass.sensorList.Clear();
                    return;
                }
                // Stops the sensor only if the current ApplicationType name is recorded as
                // started, then removes the SENSORADXL367_APPLICATION entry added by Sensor_Start.
                if (uarttransferclass.sensorList.Contains((m2m2_class.ApplicationType.ToString())))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORADXL367_APPLICATION;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.ADXL367);

                    uarttransferclass.sensorList.Remove(m2m2_class.ApplicationType.ToString());

                }
            }
            catch (Exception ex)
            {
                string comment = "****Exception occurred at Sensor_Stop****";
                Console.WriteLine(comment + ex);
                ExceptionPrint.PrintError(ex.Message);
            }
        }
    }
}
