/*
 * Runs device file-system (FS) logging for the multiview screen. OnNandFlashLogging(true)
 * configures the sensor hub for the apps active in MultiView.dict_activeApps_multiview, builds the
 * FS subscriber list, opens the log and starts the sensors. OnNandFlashLogging(false) stops the
 * sensors, unsubscribes and stops the log. Commands go out through the UART transfer singleton and
 * its two handler instances, and before most calls the shared ApplicationType on the command
 * serializer singleton is set to the app concerned, so the order of assignment and call matters.
 * The subscriber list on the transfer class links start to stop: Send_FS_Subcribe clears and fills
 * it, and Send_FS_UnSubcribe walks it and then removes entries. Each method catches its own
 * exceptions and only prints them, so a failure ends that method's remaining steps without
 * reaching the caller.
 */
using System;
using System.Collections.Generic;
using Analog.DriverClasses;
using Analog.Generic;
using HighlevelMAX86178;
using Analog.HighlevelGeneric;
using Analog.NetworkTransferClass;
using LCFGConfiguration;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;
using System.Configuration;
using MultiviewMAX86178.Model;
using System.Threading;

namespace MultiviewMAX86178.Logging
{
    /// <summary>
    /// Eager singleton that keeps only references to other singletons plus two public members; the
    /// logging state it reads and changes lives on the UART transfer class, the settings model and
    /// the multiview models.
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// These references are taken once, when the LogManager singleton is constructed, so they
        /// hold whatever instances those classes expose at that moment.
        /// </summary>
        readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        readonly DriverClass m_driverclass = DriverClass.Instance;
        private SettingModel m_setting = SettingModel.Instance;
        public HighlevelMAX86178Param m_highlevelParams = HighlevelMAX86178Param.Instance;
        /// <summary>
        /// Read from the application configuration when the singleton is built;
        /// ConfigurationManager.AppSettings yields null when the key is absent.
        /// </summary>
        public string release_build = ConfigurationManager.AppSettings["RELEASE_BUILD"];
        public Action SQIHRConditionsCallback;
        /// <summary>
        /// Built during type initialization, before any caller can reach Instance, which is when
        /// the fields above are filled in.
        /// </summary>
        private static readonly LogManager m_instance = new LogManager();
        public static LogManager Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Send Start and Stop Logging command
        /// only to different apps to enable Logging
        /// </summary>
        public void OnNandFlashLogging(bool status)
        {
            // Any exception in either branch jumps to the catch at the end, which only prints the
            // message. For example, an out-of-range Ecg_SampleRateIndex stops the configuration
            // and also skips subscription, log start and sensor start.
            try
            {
                // true starts a logging session and false ends one; the two branches share nothing
                // except the subscriber list left on the transfer class.
                if (status)
                {
                    ///mark it no battery low
                    uarttransferclass.is_fs_sub_battery_low = false;
                    // Together with the line above, this clears the low-battery flags at the start
                    // of a session, so Sensor_Start's battery check sees false unless
                    // is_fs_sub_battery_low is set again before it runs.
                    uarttransferclass.is_fs_start_battery_low = false;
                    uarttransferclass.is_fs_lowbattery_alert_shown = false;
                    // The device id and Opmode come from the first matching active app, checked in
                    // the order Ecg, BioZ, AMA. With both Ecg and BioZ active, Ecg wins: the id is
                    // SPO2 and Opmode becomes 4.
                    SH_MAX86178_DEVICE_ID_ENUM max86178_device_id = SH_MAX86178_DEVICE_ID_ENUM.SH_MAX86178_DEVICE_ID_NONE;
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.Ecg))
                    {
                        max86178_device_id = SH_MAX86178_DEVICE_ID_ENUM.SH_MAX86178_DEVICE_ID_SPO2;
                        MultiViewModelSpO2.Opmode = 4;
                    }
                    else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BioZ))
                    {
                        max86178_device_id = SH_MAX86178_DEVICE_ID_ENUM.SH_MAX86178_DEVICE_ID_AMA;
                        MultiViewModelSpO2.Opmode = 5;
                    }
                    else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.AMA))
                    {
                        max86178_device_id = SH_MAX86178_DEVICE_ID_ENUM.SH_MAX86178_DEVICE_ID_NONE;
                        MultiViewModelSpO2.Opmode = 6;
                    }
                    else
                    {
                        // When none of the three is active, the id stays NONE, and Opmode becomes
                        // 1 only if the selected use case lists AMA. Otherwise Opmode keeps
                        // whatever value the static property already held from earlier.
                        max86178_device_id = SH_MAX86178_DEVICE_ID_ENUM.SH_MAX86178_DEVICE_ID_NONE;
                        if (uarttransferclass.useCaseAppList.Contains(AppName.AMA))
                        {
                            MultiViewModelSpO2.Opmode = 1;
                        }
                    }

                    // The hub configuration block runs only while the SpO2 model's app state is
                    // not NONE. Otherwise the method goes straight to subscription, log start and
                    // sensor start.
                    if (MultiViewModelSpO2.e_appState != AppState.NONE)
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BioZ))
                        {
                            // Dispatcher.Invoke runs the callback on the UI thread and waits for
                            // it, so the BioZ DCB refresh finishes before any hub command below is
                            // sent.
                            System.Windows.Application.Current.Dispatcher.Invoke(() =>
                            {   //Update Isens value on DCB GUI and Calib window 
                                m_setting.Update_BioZ_DCB_Callback?.Invoke();
                            });
                        }

                        // Opmode is cast directly to the configuration id enum, so its numeric
                        // values must line up with that enum. The 20 ms sleeps here and below
                        // space each command from the next.
                        uarttransferclass.m2m2_SENSOR_SH_DATA_COMMAND_SET_OP_MODE((SENSOR_SH_CFG_ID)MultiViewModelSpO2.Opmode);
                        Thread.Sleep(20);
                        uarttransferclass.m2m2_SENSOR_SH_LOAD_MAX86178_CONFIG(max86178_device_id);
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.Ecg))
                        {
                            // The ECG rate is looked up in the settings table at the selected
                            // index and truncated to ushort when sent; a table entry of 250.0 goes
                            // out as 250.
                            double curEcgFreq = m_setting.ecgSampleRate[m_setting.Ecg_SampleRateIndex];
                            Thread.Sleep(20);
                            uarttransferclass.m2m2_SENSOR_SH_SET_FREQUENCY((ushort)curEcgFreq, SH_DEVICE_ENUM.MAX30001_ECG_SHD);
                            Thread.Sleep(20);
                            // LeadStatus is called in write mode and its return value replaces the
                            // stored lead control, so the setting holds what the call reports
                            // after writing.
                            m_setting.ECG_LeadControl = m_highlevelParams.LeadStatus(RegisterAccess.Write, m_setting.ECG_LeadControl);
                            uarttransferclass.m2m2_SENSOR_MAX86178_ENABLE_ECG_PACKETIZATION(m_setting.ECG_PACKETIZATION);
                        }
                        else
                        {
                            // Without ECG, the ADXL367 configuration is always loaded, but its
                            // sampling frequency is sent only when AMA is active; the index picks
                            // the rate from the ADXL table and it is cast to ushort.
                            uarttransferclass.m2m2_SENSOR_SH_LOAD_ADXL_CONFIG(SH_ADXL367_DEVICE_ID_ENUM.SH_ADXL367_DEVICE_ID);
                            if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.AMA))
                            {
                                ushort CurAdxlFreq = (ushort)m_setting.adxlSampleRate[m_setting.Adxl_SamplingRateIndex];
                                uarttransferclass.m2m2_SENSOR_SH_SET_FREQUENCY(CurAdxlFreq, SH_DEVICE_ENUM.ADXL367_ADC_SHD);
                            }
                        }
                        // Use-case tags are compared as exact, case-sensitive strings, so a tag
                        // spelled any other way skips the low-power mode command.
                        if (uarttransferclass.selectedUseCaseTag == "Usecase 1" || uarttransferclass.selectedUseCaseTag == "Usecase 2")
                        {
                            uarttransferclass.m2m2_SENSOR_SET_LP_MODE2(Convert.ToByte(MultiViewModelSpO2.LPMode));
                        }

                        if (uarttransferclass.selectedUseCaseTag == "Usecase 1" || uarttransferclass.selectedUseCaseTag == "Usecase 2" ||
                            uarttransferclass.selectedUseCaseTag == "Usecase 5")
                        {
                            // The debug stream command is sent only for use cases 1, 2 or 5 and
                            // only in Opmode 1. Convert.ToByte turns the debug flag into 1 for
                            // true or 0 for false.
                            if (MultiViewModelSpO2.Opmode == 1)
                            {
                                uarttransferclass.m2m2_SENSOR_ENABLE_SH_DEBUG_STREAM(Convert.ToByte(uarttransferclass.IsDebugRegConfigEnabled)); //only when Opmode 1
                            }
                        }
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                        {
                            // ApplicationType is switched to EDA before the two register writes go
                            // through the generic handler. The writes go in this order: 0x0019 to
                            // register 0x00, then 0x0001 to register 0x02.
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOREDA_APPLICATION;
                            UInt16 dc_control = 0x0019;
                            UInt16 ac_control = 0x0001;
                            byte register_address = 0x00;
                            byte ac_reg_addr = 0x02;
                            uarttransferclass.multiviewHandler_Inst.EDA_WriteRegiser(register_address, dc_control);
                            uarttransferclass.multiviewHandler_Inst.EDA_WriteRegiser(ac_reg_addr, ac_control);
                        }

                        //decimation rate
                        int decimationval = 0;
                        // An AlgoODR of 0 sends a decimation value of 31; any other AlgoODR sends
                        // 0.
                        if (MultiViewModelSpO2.AlgoODR == 0)
                        {
                            decimationval = 31;
                        }
                        else
                        {
                            decimationval = 0;
                        }
                        uarttransferclass.m2m2_SENSOR_ENABLE_DECIMATION_RATE(decimationval);

                    }
                    // Send_FS_Subcribe runs first, then the log is opened, then the sensors start.
                    // Send_FS_Subcribe also rebuilds fsSubscriberList, which the stop branch walks
                    // later, so a stop with no earlier start works on whatever the list already
                    // holds.
                    Send_FS_Subcribe();
                    Start_Logging();
                    Sensor_Start();

                }
                else
                {
                    //Stop logging
                    Sensor_Stop();
                    // Stop runs in reverse of start: the sensors are stopped first (line above),
                    // then every listed subscription is removed, then the log is stopped and
                    // is_LogfileOpen is cleared.
                    Send_FS_UnSubcribe();

                    uarttransferclass.multiviewSpO2Handler_Inst.FS_Stop();
                    uarttransferclass.is_LogfileOpen = false;
                }
            }
            catch (Exception ex)
            {
                // Only the message is printed; the exception is not rethrown, so the caller cannot
                // tell that start or stop failed.
                Console.WriteLine("Exception in OnNandFlashLogging : " + ex.Message);
            }

        }

        /// <summary>
        /// Send Start and Stop Logging command to different apps to enable Logging
        /// </summary>
        private void Send_FS_Subcribe()
        {
            // Builds the subscriber list from the active apps and sends one subscribe per entry.
            // The list holds enum names as strings, which the loop below maps back to
            // APPLICATION_TYPE values.
            try
            {
                // Clearing first drops entries left from the last session, such as
                // PEDO_APPLICATION, which Send_FS_UnSubcribe does not remove, so they do not pile
                // up across sessions.
                uarttransferclass.fsSubscriberList.Clear();
                // AMA counts as an ADXL367 user, so AMA alone adds SENSOR_ADXL367_APPLICATION here
                // and SENSOR_AMA_APPLICATION further down. Pedometer logging is added only inside
                // this ADXL branch. Since the condition is an OR, ADXL367 is added once even when
                // both keys are present.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorADXL367) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.AMA))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_ADXL367_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    if (uarttransferclass.isPedoChecked) //Pedo fs log
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.PEDO_APPLICATION;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorMAX86178))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.MAX86178_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.HRM_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SpO2Measurement))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SPO2_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.Ecg))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SH_ECG_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BioZ))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORBIOZ_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.AMA))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_AMA_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.CChip_Temperature))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.MAX30208_TEMPERATURE_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                // The register stream SH_REG, and its debug variant when IsDebugRegConfigEnabled,
                // is added for MAX86178 or ADXL367, but never while AMA is active.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorMAX86178) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorADXL367))
                {
                    if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.AMA))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SH_REG_APPLICATION;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                        if (uarttransferclass.IsDebugRegConfigEnabled)
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_DEBUG_REG_APPLICATION;
                            uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                        }
                    }
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BR))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SH_RR_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.PulseRate))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SH_PR_APPLICATION;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                // ADP_APPLICATION is added unconditionally, so the list has at least one entry and
                // the Count check below always passes here.
                m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());

                if (uarttransferclass.fsSubscriberList.Count > 0)
                {
                    // Each string is mapped back to its enum value by exact name, so the names
                    // must equal APPLICATION_TYPE.ToString() output. A string with no matching
                    // branch would send its subscribe with whatever ApplicationType was set
                    // before.
                    foreach (var item in uarttransferclass.fsSubscriberList)
                    {
                        string fsitem = item.ToString();
                        // MAX86178 subscribes through the SpO2 handler's stream address instead of
                        // the generic handler, then the ADPDCL stream field is set. The continue
                        // skips the generic FS_Subscribe at the end of the loop body.
                        if (fsitem == "MAX86178_APPLICATION")
                        {
                            //get ADPD slots
                            m2m2_class.ApplicationType = APPLICATION_TYPE.MAX86178_APPLICATION;
                            FS_Subscribe_ADPDSlots();
                            m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 49686;
                            continue;
                        }
                        else if (fsitem == "SENSOR_ADXL367_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_ADXL367_APPLICATION;

                        }
                        else if (fsitem == "SENSOREDA_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOREDA_APPLICATION;
                        }
                        else if (fsitem == "SH_ECG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_ECG_APPLICATION;
                        }
                        else if (fsitem == "SENSORBIOZ_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORBIOZ_APPLICATION;
                        }
                        else if (fsitem == "SENSOR_AMA_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_AMA_APPLICATION;
                        }
                        else if (fsitem == "HRM_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.HRM_APPLICATION;
                        }
                        else if (fsitem == "SPO2_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SPO2_APPLICATION;
                        }
                        else if (fsitem == "PEDO_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.PEDO_APPLICATION;
                        }
                        else if (fsitem == "MAX30208_TEMPERATURE_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.MAX30208_TEMPERATURE_APPLICATION;
                        }
                        else if (fsitem == "ADP_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                        }
                        else if (fsitem == "SH_REG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_REG_APPLICATION;
                        }
                        else if (fsitem == "SH_DEBUG_REG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_DEBUG_REG_APPLICATION;
                        }
                        else if (fsitem == "SH_RR_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_RR_APPLICATION;
                        }
                        else if (fsitem == "SH_PR_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_PR_APPLICATION;
                        }
                        // Sends the subscribe for whichever ApplicationType the branch above has
                        // just set.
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
        /// Subscribes MAX86178 stream addresses starting at 51242. With a loop bound of 1 it sends
        /// one subscribe, for 51242, and leaves the field at 51243.
        /// </summary>
        public void FS_Subscribe_ADPDSlots()
        {
            try
            {
                m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1 = 51242;
                for (int i = 0; i < 1; i++)
                {
                    uarttransferclass.multiviewSpO2Handler_Inst.FS_Subscribe();
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1++;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + ex);
            }
        }

        /// <summary>
        /// Send Start and Stop Logging command
        /// only to different apps to enable Logging
        /// </summary>
        private void Send_FS_UnSubcribe()
        {
            try
            {
                // If Send_FS_Subcribe never ran, or the list has been emptied, nothing is sent and
                // nothing is removed.
                if (uarttransferclass.fsSubscriberList.Count > 0)
                {
                    // Unsubscribes every entry, using the same string-to-enum mapping as
                    // Send_FS_Subcribe. Entries are removed only after this loop, because changing
                    // a standard collection while foreach enumerates it throws.
                    foreach (var item in uarttransferclass.fsSubscriberList)
                    {
                        string fsitem = item.ToString();
                        // FS_Unsubscribe_ADPDSlots leaves the stream field at 51243, so it is put
                        // back to 51242 here, the value the next subscribe also starts from.
                        if (fsitem == "MAX86178_APPLICATION")
                        {
                            //Unsubscribe all opened ADPD slots
                            m2m2_class.ApplicationType = APPLICATION_TYPE.MAX86178_APPLICATION;
                            FS_Unsubscribe_ADPDSlots();
                            m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1 = 51242;
                            continue;
                        }
                        else if (fsitem == "SENSOR_ADXL367_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_ADXL367_APPLICATION;
                        }
                        else if (fsitem == "SENSOREDA_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOREDA_APPLICATION;
                        }
                        else if (fsitem == "SH_ECG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_ECG_APPLICATION;
                        }
                        else if (fsitem == "SENSORBIOZ_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORBIOZ_APPLICATION;
                        }
                        else if (fsitem == "SENSOR_AMA_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_AMA_APPLICATION;
                        }
                        else if (fsitem == "HRM_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.HRM_APPLICATION;
                        }
                        else if (fsitem == "SPO2_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SPO2_APPLICATION;
                        }
                        else if (fsitem == "PEDO_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.PEDO_APPLICATION;
                        }
                        else if (fsitem == "MAX30208_TEMPERATURE_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.MAX30208_TEMPERATURE_APPLICATION;
                        }
                        else if (fsitem == "ADP_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                        }
                        else if (fsitem == "SH_REG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_REG_APPLICATION;
                        }
                        else if (fsitem == "SH_DEBUG_REG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_DEBUG_REG_APPLICATION;
                        }
                        else if (fsitem == "SH_RR_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_RR_APPLICATION;
                        }
                        else if (fsitem == "SH_PR_APPLICATION")
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_PR_APPLICATION;
                        }
                        // Sends the unsubscribe for whichever ApplicationType the branch above has
                        // just set.
                        uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                    }

                    // Removal follows the adding rules, keyed on the apps active now rather than
                    // at start. It can name an entry that was never added, as with
                    // SH_REG_APPLICATION when AMA was active. Entries with no rule here, such as
                    // PEDO_APPLICATION, stay until the next Send_FS_Subcribe clears the list.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorMAX86178))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.MAX86178_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorADXL367))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_ADXL367_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.HRM_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SpO2Measurement))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SPO2_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOREDA_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.Ecg))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SH_ECG_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BioZ))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SENSORBIOZ_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.AMA))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOR_AMA_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.CChip_Temperature))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.MAX30208_TEMPERATURE_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorMAX86178) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.SensorADXL367))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SH_REG_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                        if (uarttransferclass.IsDebugRegConfigEnabled)
                        {
                            m2m2_class.ApplicationType = APPLICATION_TYPE.SH_DEBUG_REG_APPLICATION;
                            uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());

                        }
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BR))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SH_RR_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.PulseRate))
                    {
                        m2m2_class.ApplicationType = APPLICATION_TYPE.SH_PR_APPLICATION;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    m2m2_class.ApplicationType = APPLICATION_TYPE.ADP_APPLICATION;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Send_FS_UnSubcribe****" + ex);
            }
        }

        /// <summary>
        /// Mirrors FS_Subscribe_ADPDSlots: one unsubscribe for 51242, with the field left at 51243
        /// for the caller to reset.
        /// </summary>
        public void FS_Unsubscribe_ADPDSlots()
        {
            try
            {
                m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1 = 51242;
                for (int i = 0; i < 1; i++)
                {
                    uarttransferclass.multiviewSpO2Handler_Inst.FS_UnSubscribe();
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSORHUB_MAX86178_STREAM1++;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + ex);
            }
        }

        /// <summary>
        /// Send Start Command To different sensors
        /// </summary>
        public void Sensor_Start()
        {
            try
            {
                // Returns before any sensor command during playback or when is_fs_sub_battery_low
                // is set. Start_Logging has already run by then, so the log can be open with no
                // sensors started.
                if (uarttransferclass.Multiview_playing_state || uarttransferclass.is_fs_sub_battery_low)
                {
                    // quit if entering from Play function or if the battery is dying
                    return;
                }
                // EDA goes through the generic handler and temperature through the SpO2 handler,
                // each only when active. MAX86178 is started whenever the guard passes, and last.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.EDA);
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.CChip_Temperature))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.MAX30208_TEMPERATURE_APPLICATION;
                    uarttransferclass.multiviewSpO2Handler_Inst.Sensor_Start(AppName.CChip_Temperature);
                }
                m2m2_class.ApplicationType = APPLICATION_TYPE.MAX86178_APPLICATION;
                uarttransferclass.multiviewSpO2Handler_Inst.Sensor_Start(AppName.SensorMAX86178);
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Start****" + ex);
            }

        }

        /// <summary>
        /// Enable logging to nandflash
        /// </summary>
        public void Start_Logging()
        {
            try
            {
                //check logfile open
                if (!uarttransferclass.is_GetLogOpen)
                {
                    // The log is marked open before the battery is read and FS_Start is sent.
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

        /// <summary>
        /// Send Stop Command To different sensors
        /// </summary>
        public void Sensor_Stop()
        {
            try
            {
                // In playback state, sensorList is cleared and no stop command is sent to the
                // device.
                if (uarttransferclass.Multiview_playing_state)
                {
                    // quit if entering from Play function
                    uarttransferclass.sensorList.Clear();
                    return;
                }
                // Stops in the same order Sensor_Start uses: EDA and temperature only when active,
                // then MAX86178 every time the playback guard passes.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.SENSOREDA_APPLICATION;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.EDA);
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.CChip_Temperature))
                {
                    m2m2_class.ApplicationType = APPLICATION_TYPE.MAX30208_TEMPERATURE_APPLICATION;
                    uarttransferclass.multiviewSpO2Handler_Inst.Sensor_Stop(AppName.CChip_Temperature);
                }
                m2m2_class.ApplicationType = APPLICATION_TYPE.MAX86178_APPLICATION;
                uarttransferclass.multiviewSpO2Handler_Inst.Sensor_Stop(AppName.SensorMAX86178);
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Stop****" + ex);
            }
        }
        #region LT Functions

        /// <summary>
        /// Create LT mode commands
        /// </summary>
        public void Create_LT_Commands(bool is_lt_mode3)
        {
        }

        #endregion
    }
}
