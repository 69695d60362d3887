/*
 * Starts and stops a logging session on a connected device through the shared UART transfer
 * singleton. On start it clears low-battery flags, sends the op mode and LP mode when connected,
 * rebuilds and subscribes the subscriber list, opens logging and starts the sensor. On stop it
 * stops the sensor, unsubscribes the same list, calls FS_Stop and clears is_LogfileOpen. Before
 * each handler call the code sets ApplicationType and stream address fields on the serializer
 * singleton, so the values in force at a call depend on the order of these steps. Each helper
 * catches and prints its own exceptions.
 */
using System;
using Analog.DataClass;
using Analog.DCBAccessLayer.Peripherals;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MahApps.Metro.Controls;
using System.Windows.Controls;
using PPGMAX86178.Model;
using PPGMAX86178.HighlevelMAX86178;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;

namespace PPGMAX86178.Logging
{
    public class LogManager
    {
        /// <summary>
        /// Each instance is read once from its type's Instance property when this object is built.
        /// </summary>
        M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        SettingModel m_setting = SettingModel.Instance;
        HighlevelMAX86178Param m_highlevelParams = HighlevelMAX86178Param.Instance;

        /// <summary>
        /// Read from the application configuration at construction; it is null when the
        /// RELEASE_BUILD key is absent.
        /// </summary>
        public string release_build = System.Configuration.ConfigurationManager.AppSettings["RELEASE_BUILD"];
        /// <summary>
        /// Built once during type initialization; every caller of Instance gets this same object.
        /// </summary>
        private static readonly LogManager m_instance = new LogManager();
        public static LogManager Instance
        {
            get
            {
                return m_instance;
            }
        }
        /// <summary>
        /// Trigger when user click on start/stop logging checkbox
        /// </summary>
        /// <param name="status"></param>
        public void OnNandFlashLogging(bool status)
        {
            try {
            if (status)
            {
                    // These flags are cleared before subscribing because Sensor_Start skips the
                    // start while is_fs_sub_battery_low is set. A value left from an earlier
                    // session would otherwise block this one.
                    uarttransferclass.is_fs_sub_battery_low = false;
                    uarttransferclass.is_fs_start_battery_low = false;
                    uarttransferclass.is_fs_lowbattery_alert_shown = false;
                    // The mode commands are sent only while connected. Subscribing and logging
                    // still run when disconnected, and Sensor_Start returns early in that state.
                    if (PPGMAX86178ViewModel.e_appState != AppState.DISCONNECTED)
                    {
                        //Set Batch mode or fifo mode
                        uarttransferclass.m2m2_SENSOR_SH_DATA_COMMAND_SET_OP_MODE((SENSOR_SH_CFG_ID)Opmode);
                        //Set LP mode
                        uarttransferclass.m2m2_SENSOR_SET_LP_MODE2(Convert.ToByte(PPGMAX86178ViewModel.LPMode));

                        // Opmode is cast straight to SENSOR_SH_CFG_ID. Only the value 1 also sends
                        // the debug-stream switch, carrying IsDebugRegConfigEnabled as 0 or 1.
                        if (Opmode == 1)
                        {
                            uarttransferclass.m2m2_SENSOR_ENABLE_SH_DEBUG_STREAM(Convert.ToByte(uarttransferclass.IsDebugRegConfigEnabled));
                        }
                    }
                    // The subscriber list is built before logging starts, and the sensor starts
                    // last.
                    Send_FS_Subcribe();
                    Start_Logging();
                    Sensor_Start();
                }
                else
                {
                    // Stop runs in reverse order: the sensor stops first, then the list is
                    // unsubscribed, then FS_Stop runs, and is_LogfileOpen is cleared last.
                    Sensor_Stop();
                    Send_FS_UnSubcribe();
                    uarttransferclass.multiviewSpO2Handler_Inst.FS_Stop();
                    uarttransferclass.is_LogfileOpen = false;
                }
            }
            catch(Exception ex)
            {
                // All start steps share this one try block, so an exception in the mode commands
                // skips every later step. The helpers catch their own exceptions and do not stop
                // the rest.
                Console.WriteLine("Exception in OnNandFlashLogging : "+ ex.Message);
            }
            
        }

        /// <summary>
        /// Clears fsSubscriberList and refills it with the sensor entry, the SH sensor entry, the
        /// SH debug entry when IsDebugRegConfigEnabled is set, and the ADP5360 entry. Each entry is
        /// the ToString of its APPLICATION_TYPE. It then walks the list and sends one subscribe per
        /// entry.
        /// </summary>
        private void Send_FS_Subcribe()
        {
            try
            {
                uarttransferclass.fsSubscriberList.Clear();
                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_MAX86178;
                uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_SENSOR_MAX86178;
                uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                if(uarttransferclass.IsDebugRegConfigEnabled)
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_DEBUG_MAX86178;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_ADP5360;
                uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                if (uarttransferclass.fsSubscriberList.Count > 0)
                {
                    foreach (string names in uarttransferclass.fsSubscriberList)
                    {
                        string app_name = names.ToString();
                        switch (app_name)
                        {
                            // An entry equal to "MAX86178_APPLICATION" is subscribed through
                            // FS_Subscribe_ADPDSlots, and continue skips the generic FS_Subscribe
                            // below for that entry.
                            case "MAX86178_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_MAX86178;
                                FS_Subscribe_ADPDSlots();
                                // This field is set only after FS_Subscribe_ADPDSlots has
                                // returned.
                                m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 49686;
                                continue;
                            case "SENSORADXL367_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_ADXL367;
                                break;
                            case "HRM_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_HRM_ADPD;
                                break;
                            case "TEMPERATURE_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_TEMPERATURE;
                                break;
                            case "PEDO_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_PEDOMETER;
                                break;
                            case "ADP_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_ADP5360;
                                break;
                            case "SH_REG_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_SENSOR_MAX86178;
                                break;
                            case "SH_DEBUG_REG_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_DEBUG_MAX86178;
                                break;
                        }
                        // A name that matches no case keeps the ApplicationType left by the
                        // previous entry, and FS_Subscribe still runs for it.
                        uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Send_FS_Subcribe****" + ex);
            }
        }
        /// <summary>
        /// Sets the first stream address, subscribes, and adds one to the address per pass. The
        /// loop runs a single pass, so the address ends at 51243.
        /// </summary>
        public void FS_Subscribe_ADPDSlots()
        {
            try
            {
                m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1 = 51242;
                //Number of slots
                for (int i = 0; i < 1; i++)
                {
                    uarttransferclass.multiviewSpO2Handler_Inst.FS_Subscribe();
                    //Slot for next stream
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1++;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + ex);
            }
        }
        /// <summary>
        /// Unsubscribes each listed entry with the same name-to-type mapping as Send_FS_Subcribe,
        /// then removes the entries added there. An empty list does nothing.
        /// </summary>
        private void Send_FS_UnSubcribe()
        {
            try
            {
                if (uarttransferclass.fsSubscriberList.Count > 0)
                {
                    foreach (string names in uarttransferclass.fsSubscriberList)
                    {
                        string app_name = names.ToString();
                        switch (app_name)
                        {
                            case "MAX86178_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_MAX86178;
                                // FS_Unsubscribe_ADPDSlots leaves the address one higher, so it is
                                // set back to 51242 here.
                                FS_Unsubscribe_ADPDSlots();
                                m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1 = 51242;
                                continue;
                            case "SENSORADXL367_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_ADXL367;
                                break;
                            case "HRM_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_HRM_ADPD;
                                break;
                            case "PEDO_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_PEDOMETER;
                                break;
                            case "TEMPERATURE_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_TEMPERATURE;
                                break;
                            case "ADP_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_ADP5360;
                                break;
                            case "SH_REG_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_SENSOR_MAX86178;
                                break;
                            case "SH_DEBUG_REG_APPLICATION":
                                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_DEBUG_MAX86178;
                                break;
                        }
                        uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                    }
                    // Entries are removed only after the loop ends, so the list does not change
                    // while foreach walks it.
                    m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_MAX86178;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_SENSOR_MAX86178;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    // The debug entry is removed only if IsDebugRegConfigEnabled is set at stop
                    // time. If the flag was cleared after subscribing, the entry stays until the
                    // next start clears the list.
                    if (uarttransferclass.IsDebugRegConfigEnabled)
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SH_DEBUG_MAX86178;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_ADP5360;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Send_FS_UnSubcribe****" + ex);
            }
        }
        /// <summary>
        /// Mirrors FS_Subscribe_ADPDSlots: it sends one unsubscribe at 51242 and leaves the address
        /// at 51243.
        /// </summary>
        public void FS_Unsubscribe_ADPDSlots()
        {
            try
            {
                m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1 = 51242;
                //Number of slots
                for (int i = 0; i < 1; i++)
                {
                    uarttransferclass.multiviewSpO2Handler_Inst.FS_UnSubscribe();
                    //Slot for next stream
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1++;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + ex);
            }
        }
        /// <summary>
        /// Does nothing while is_GetLogOpen is set. Otherwise it marks the log file open, calls
        /// getBattery and then calls FS_Start.
        /// </summary>
        public void Start_Logging()
        {
            try
            {
                if (!uarttransferclass.is_GetLogOpen)
                {
                    uarttransferclass.is_LogfileOpen = true;
                    uarttransferclass.getBattery();
                    uarttransferclass.multiviewSpO2Handler_Inst.FS_Start();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Start_Logging****" + ex);
            }
        }
        public void Sensor_Stop()
        {
            try
            {
                // Returns without sending a stop when disconnected or when the driver's
                // is_ppg_playclicked is set.
                if (PPGMAX86178ViewModel.e_appState == AppState.DISCONNECTED || m_driverclass.is_ppg_playclicked)
                {
                    return;
                }
                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_MAX86178;
                uarttransferclass.Sensor_Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Stop****" + ex);
            }
        }
        public void Sensor_Start()
        {
            try
            {
                // No start is sent when disconnected or while is_fs_sub_battery_low is set;
                // OnNandFlashLogging clears that flag at the start of each session.
                if (PPGMAX86178ViewModel.e_appState == AppState.DISCONNECTED || uarttransferclass.is_fs_sub_battery_low)
                {
                    return;
                }
                m2m2_class.ApplicationType = APPLICATION_TYPE.APP_ID_SENSOR_MAX86178;
                uarttransferclass.SensorStart_MAX86178();
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Start****" + ex);
            }
        }

        //
        // Summary:
        //     Used to set register to write to the device
        //
        // Parameters:
        //   regAddress:
        //     Register on which write operation needs to be performed.
        //
        //   value:
        //     Register value.
        public bool SetRegisterValue(byte regAddress, uint value)
        {
            // Returns true in every case, including when the write throws; the exception message
            // is only printed.
            try
            {
                uarttransferclass.Lcfg_WriteRegiser(regAddress, value);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return true;
        }

        // Sections var to select BATCH Mode and FIFO mode
        public int Opmode;
        public int ODR;
        public Action SQIHRConditionsCallback;
    }
}
