/*
 * Runs a device-side file logging session over the M2M2 UART link. It pushes register
 * configurations, subscribes the file system to each active application's stream, starts sensors
 * and opens the log file, and later reverses those steps. The keys of
 * MultiView.dict_activeApps_multiview, together with flags on the shared transfer-class singleton,
 * decide which applications take part at every stage. Every device command here is preceded by
 * setting ApplicationType on the shared serializer singleton, so each assignment must stay
 * directly before its call. OnNandFlashLogging and Create_LT_Commands are the entry points, and
 * the fsSubscriberList built during subscribe is what the unsubscribe pass later walks. Each
 * method catches and prints its own exceptions, so a failing step does not stop the steps that
 * follow it in the caller.
 */
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using MultiviewApp.ViewModel;
using MultiviewApp.Model;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace MultiviewApp.Logging
{
    /* Description : Exposes APIs that helps with File Logging. */
    public class LogManager
    {
        /// <summary>
        /// Shared link state. The flags read here (playing state, battery, log-open, SQI and
        /// use-case switches), the register lists and the subscriber list all live on this
        /// singleton. Several of them are written back by this class: is_LogfileOpen, the consumed
        /// ADPD and ADXL register lists, and fsSubscriberList.
        /// </summary>
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// Carries ApplicationType, Dev_ID and the ADPD stream address. Each is assigned here right
        /// before the handler call it precedes. Because the instance is shared, an assignment moved
        /// away from its call would be overwritten by the next one.
        /// </summary>
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        /// <summary>
        /// Only chipid is read, in Load_Config, to choose the batch size passed to clock
        /// calibration.
        /// </summary>
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// Supplies the LCFG, AGC, sync timer, EDA, ECG, SpO2 and BCM helpers called during
        /// start-up and teardown.
        /// </summary>
        SettingModel m_setting = SettingModel.Instance;

        /// <summary>
        /// Read once when the instance is built. When the key is absent this is null, so the "NK"
        /// comparisons in the subscribe and unsubscribe loops are false and temperature goes
        /// through the generic FS_Subscribe and FS_UnSubscribe path.
        /// </summary>
        public string release_build = ConfigurationManager.AppSettings["RELEASE_BUILD"];

        /// <summary>
        /// The one instance handed out by Instance; it is created the first time the type is used.
        /// </summary>
        private static readonly LogManager m_instance = new LogManager();

        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so
        /// m_instance is initialised on first use of the class rather than at an earlier point
        /// chosen by the runtime.
        /// </summary>
        static LogManager() { }
        /// <summary>
        /// The constructor is public, so further instances can be created, but they all share the
        /// same singletons through their fields. Instance always returns the static one.
        /// </summary>
        public LogManager()
        {
        }

        /// <summary>
        /// Returns the static instance built on first use of the class; the getter creates nothing
        /// new.
        /// </summary>
        public static LogManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Invoked near the start of both entry points, before SetAGCFlag_FS and before any
        /// subscription is sent. Create_LT_Commands skips it when is_lt_mode3 is true. The
        /// null-conditional call makes an unassigned callback a no-op.
        /// </summary>
        public Action SQIHRConditionsCallback;

        /*****************************************************************************************************************************/
        /* To call Nandflash Logging when NandFlash is ON */
        public void OnNandFlashLogging(bool status)
        {
            // All steps share one try. An exception thrown out of a step stops the rest of this
            // sequence, although most called steps catch their own exceptions first.
            try
            {
                if (status) /* To ON the NandFlash Logging */
                {

                    // Clearing the three low-battery flags before anything is started lets
                    // Sensor_Start run, since it returns early while is_fs_sub_battery_low is
                    // true.
                    uarttransferclass.is_fs_sub_battery_low = false;
                    uarttransferclass.is_fs_start_battery_low = false;
                    uarttransferclass.is_fs_lowbattery_alert_shown = false;

                    SQIHRConditionsCallback?.Invoke();

                    // AGC flags for file logging are set only when ADPD4000_2, HR or PPG is
                    // active. This runs before Send_FS_Subcribe, which reads
                    // multiViewStaticAGCflag_FS and multiViewDynamicAGCflag_FS to decide whether
                    // AGC streams are listed.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4000_2) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG))
                        m_setting.SetAGCFlag_FS();



                    // Rebuilds fsSubscriberList and sends the subscriptions. The same list is
                    // walked again by Send_FS_UnSubcribe on the undo and off paths, so it must be
                    // built before either runs.
                    Send_FS_Subcribe(); /* To set the file specification Subscribe Information */

                    //...Set the EDA/ECG DataRate
                    WriteDataRate_EDA_ECG();

                    // AGC and data-rate writes come before Sensor_Start so the sensors start with
                    // that configuration already written.
                    NandflashAGCWrite();
                    Sensor_Start();

                    // Start Sync timer

                    if (MultiViewModel.is_sync_timer_on)
                    {
                        // The start/stop guard keeps SyncTimer_StartStop(true) from being sent
                        // again when the timer is already marked as running.
                        if (!MultiViewModel.is_sync_timer_start_stop)
                        {
                            MultiViewModel.is_sync_timer_start_stop = true;
                            m_setting.SyncTimer_StartStop(true);
                        }
                    }

                    // Start_Logging runs last, so the file is opened only after the sensors and
                    // subscriptions are in place. It may still refuse to start on low battery, in
                    // which case the sync timer, sensors and subscriptions started above are undone.
                    Start_Logging();
                    // Start_Logging sets is_LogfileOpen to true before anything that can throw,
                    // and sets it back to false only on the low-battery refusal. With
                    // is_GetLogOpen false, this block therefore runs only in that case. The undo
                    // reverses the start order: sync timer, then sensors, then subscriptions.
                    // FS_Stop is not sent, because Start_Logging returned before FS_Start.
                    if (!uarttransferclass.is_GetLogOpen && !uarttransferclass.is_LogfileOpen)
                    {
                        if (MultiViewModel.is_sync_timer_on && MultiViewModel.is_sync_timer_start_stop)
                        {
                            MultiViewModel.is_sync_timer_start_stop = false;
                            m_setting.SyncTimer_StartStop(false);
                        }
                        Sensor_Stop();
                        Send_FS_UnSubcribe();
                    }
                }
                else /* To Off the NandFlash Logging  */
                {
                    // When the sync timer is on and Multiview_playing_state is set, the method
                    // returns here. Nothing is then stopped, unsubscribed or closed, and
                    // is_LogfileOpen stays as it was. Without the sync timer, the playing state
                    // does not block the stop.
                    if (MultiViewModel.is_sync_timer_on)
                    {
                        if (uarttransferclass.Multiview_playing_state) //if logging is in playing state return
                            return;

                        // The timer is stopped only if it is marked running, which pairs with the
                        // guarded start on the ON path.
                        if (MultiViewModel.is_sync_timer_start_stop)  //if playing state is false then stop stimer and set is_sync_timer_start_stop false
                        {
                            MultiViewModel.is_sync_timer_start_stop = false;
                            m_setting.SyncTimer_StartStop(false);
                        }

                    }
                    // Sensors stop before the unsubscribe, and FS_Stop closes the file last.
                    // During playback Sensor_Stop sends nothing and only clears sensorList.
                    Sensor_Stop(); /* To stop the sensor for Logging KIT */
                    Send_FS_UnSubcribe();
                    uarttransferclass.multiviewHandler_Inst.FS_Stop();
                    // Cleared here directly because the stop path does not go through
                    // Start_Logging, which is where the flag is set to true.
                    uarttransferclass.is_LogfileOpen = false;
                }
            }
            catch (Exception ex)
            {
                // Only the message is printed. The caller sees no failure, and any flags set
                // before the throw keep their values.
                Console.WriteLine("Exception in OnNandFlashLogging : " + ex.Message);
            }
        }
        /*****************************************************************************************************************************/


        /* Writes all configuration before Starting the application when low touch is in progress */
        public void Create_LT_Commands(bool is_lt_mode3)
        {
            // Runs a configuration load plus the same start sequence as OnNandFlashLogging, then
            // tears it down again. The file is started and stopped within this one call, not left
            // open. Passing is_lt_mode3 as true skips only the callback.
            try
            {
                if (!is_lt_mode3)
                {
                    SQIHRConditionsCallback?.Invoke();
                }

                // Writes the ADPD and PPG register sets and runs clock calibration before any
                // subscription, so every later step finds the device configured.
                Load_Config();
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4000_2) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG))
                    m_setting.SetAGCFlag_FS();
                // Subscriptions are rebuilt from the current active views, exactly as on the ON
                // path of OnNandFlashLogging.
                Send_FS_Subcribe(); /* To set the file specification Subscribe Information */

                // Setting the EDA/ECG DataRate
                WriteDataRate_EDA_ECG(true);

                NandflashAGCWrite();
                Sensor_Start();
                /* Added Sync timer feature 17/07/18 */
                if (MultiViewModel.is_sync_timer_on)
                {

                    // The same guarded sync timer start as in OnNandFlashLogging; an already
                    // running timer is not started again.
                    if (!MultiViewModel.is_sync_timer_start_stop)
                    {
                        MultiViewModel.is_sync_timer_start_stop = true;
                        m_setting.SyncTimer_StartStop(true);
                    }

                }
                // ADXL registers are loaded after the sensors start here, unlike ADPD and PPG,
                // which load first. This does nothing when an ADXL DCB is present.
                Load_Config_ADXL();
                // The same append-or-new choice as Start_Logging, but with no battery check and no
                // is_GetLogOpen test, and is_LogfileOpen is not touched.
                if (uarttransferclass.fs_file_append_enabled_state)
                {
                    uarttransferclass.multiviewHandler_Inst.FS_Start_Append();
                }
                else
                {
                    uarttransferclass.multiviewHandler_Inst.FS_Start();
                }
                // is_config_startcommand is false only between the file start and the end of the
                // teardown, and is set back to true as the last step. An exception thrown out of
                // the steps in between leaves it false, because that last assignment sits inside
                // the same try.
                uarttransferclass.is_config_startcommand = false;

                // The teardown mirrors the OFF path of OnNandFlashLogging, without its early
                // return for the playing state.
                if (MultiViewModel.is_sync_timer_on)
                {

                    if (MultiViewModel.is_sync_timer_start_stop)
                    {
                        MultiViewModel.is_sync_timer_start_stop = false;
                        m_setting.SyncTimer_StartStop(false);
                    }

                }
                Sensor_Stop(); /* To stop the sensor for Logging KIT */
                Send_FS_UnSubcribe();
                // Unlike the OFF path, is_LogfileOpen is not reset after the stop.
                uarttransferclass.multiviewHandler_Inst.FS_Stop();

                uarttransferclass.is_config_startcommand = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnLowTouch : " + ex.Message);
            }
        }

        /* Writes Configuration for ADPD, I2C Buspal & AFE Support for Start Command */
        public void Load_Config()
        {
            try
            {
                // Batch size handed to Do_Clock_Calibration. The initial 6 is always replaced
                // below: it stays 6 when chipid equals CHIP400x and becomes 2 otherwise.
                int no_of_registers_per_loop = 6;

                // ...Write ADPD Configuration to FW Before file specification
                m2m2_class.Dev_ID = M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_0;

                // chipid is compared against the transfer class's CHIP400x value; any other id,
                // including an unset one, takes the 2-register branch.
                if (m_driverclass.chipid == uarttransferclass.CHIP400x)
                {
                    no_of_registers_per_loop = 6;
                }
                else
                {
                    no_of_registers_per_loop = 2;
                }

                // ApplicationType is set to plain ADPD before both register loads and the
                // calibration call below.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;

                // With a DCB present, the transfer class loads the configuration itself. Otherwise
                // Load_Config_ADPD sends the shared address and value lists in batches and empties
                // them.
                if (MultiViewModel.is_DCB_present_ADPD)
                {
                    uarttransferclass.Load_configuration();
                }
                else
                {
                    Load_Config_ADPD();
                }

                // PPG follows the same split. With a DCB present SetPpgLcfg is used; otherwise
                // Load_lcfg_Config_PPG sends copies of the LCFG lists and leaves the originals in
                // place.
                if (MultiViewModel.is_DCB_present_PPG)
                {
                    uarttransferclass.SetPpgLcfg();
                }
                else
                {
                    Load_lcfg_Config_PPG();
                }

                // Clock calibration runs after both register loads, with the batch size cast to
                // ushort (6 or 2).
                uarttransferclass.multiviewHandler_Inst.Do_Clock_Calibration((ushort)no_of_registers_per_loop);


            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Load_Config****" + e.Message);

            }

        }

        /// <summary>
        /// Splits uarttransferclass.addressList and valueList into batches of up to 30 pairs and
        /// sends each batch with Multi_WriteRegister. The shared lists are consumed, so a second
        /// call sends nothing until they are refilled. Example: 65 addresses give batches of 30, 30
        /// and 5, which means three writes. The two lists are cut in lockstep, so pairing depends
        /// on them having equal length.
        /// </summary>
        public void Load_Config_ADPD()
        {
            try
            {
                int no_of_registers_per_loop = 30;
                List<List<byte[]>> list_address = new List<List<byte[]>>();
                List<List<byte[]>> list_value = new List<List<byte[]>>();

                // The loop ends once addressList is empty. Each pass reassigns the shared fields
                // to the remainder, replacing the list objects rather than removing items in
                // place.
                while (uarttransferclass.addressList.Any())
                {
                    list_address.Add(uarttransferclass.addressList.Take(no_of_registers_per_loop).ToList());
                    list_value.Add(uarttransferclass.valueList.Take(no_of_registers_per_loop).ToList());

                    uarttransferclass.addressList = uarttransferclass.addressList.Skip(no_of_registers_per_loop).ToList();
                    uarttransferclass.valueList = uarttransferclass.valueList.Skip(no_of_registers_per_loop).ToList();
                    // The 5 ms pause is taken once per batch while splitting, before any write is
                    // sent. For 65 registers that adds about 15 ms.
                    Thread.Sleep(5);
                }

                // Batches are written in the original address order, one Multi_WriteRegister call
                // per batch.
                for (int i = 0; i < list_address.Count; i++)
                {
                    uarttransferclass.multiviewHandler_Inst.Multi_WriteRegister(list_address[i], list_value[i]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Load_Config_LT****" + e.Message);
            }
        }

        /// <summary>
        /// Uses the same 30-pair batching as Load_Config_ADPD, but works on copies of
        /// addressList_lcfg and valueList_lcfg. The source lists stay intact, so each call resends
        /// the full set through Lcfg_Multi_WriteRegister. With empty source lists no batch is built
        /// and nothing is written.
        /// </summary>
        public void Load_lcfg_Config_PPG()
        {
            try
            {
                int no_of_registers_per_loop = 30;

                List<byte[]> addressList = new List<byte[]>(uarttransferclass.addressList_lcfg);
                List<byte[]> valuelist = new List<byte[]>(uarttransferclass.valueList_lcfg);

                List<List<byte[]>> list_address = new List<List<byte[]>>();
                List<List<byte[]>> list_value = new List<List<byte[]>>();

                // Only the local copies shrink; each pass takes the next 30 pairs and keeps the
                // rest for the following pass.
                while (addressList.Any())
                {
                    list_address.Add(addressList.Take(no_of_registers_per_loop).ToList());
                    list_value.Add(valuelist.Take(no_of_registers_per_loop).ToList());

                    addressList = addressList.Skip(no_of_registers_per_loop).ToList();
                    valuelist = valuelist.Skip(no_of_registers_per_loop).ToList();
                    Thread.Sleep(5);
                }

                for (int i = 0; i < list_address.Count; i++)
                {
                    uarttransferclass.multiviewHandler_Inst.Lcfg_Multi_WriteRegister(list_address[i], list_value[i]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Load_Config_LT****" + e.Message);
            }
        }

        /// <summary>
        /// Runs only when no ADXL DCB is present. It then batches addressList_adxl and
        /// valueList_adxl 30 pairs at a time, as Load_Config_ADPD does, and consumes the shared
        /// lists.
        /// </summary>
        public void Load_Config_ADXL()
        {
            try
            {
                // ...Write ADXL Configuration to FW Fore File specification 
                if (!MultiViewModel.is_DCB_present_ADXL)
                {
                    int no_of_registers_per_loop = 30;

                    List<List<byte[]>> list_address_adxl = new List<List<byte[]>>();
                    List<List<byte[]>> list_value_adxl = new List<List<byte[]>>();

                    // Each pass reassigns the shared ADXL list fields to what is left, so the
                    // lists end up empty after the loop.
                    while (uarttransferclass.addressList_adxl.Any())
                    {
                        list_address_adxl.Add(uarttransferclass.addressList_adxl.Take(no_of_registers_per_loop).ToList());
                        list_value_adxl.Add(uarttransferclass.valueList_adxl.Take(no_of_registers_per_loop).ToList());

                        uarttransferclass.addressList_adxl = uarttransferclass.addressList_adxl.Skip(no_of_registers_per_loop).ToList();
                        uarttransferclass.valueList_adxl = uarttransferclass.valueList_adxl.Skip(no_of_registers_per_loop).ToList();
                        Thread.Sleep(5);
                    }

                    // ApplicationType is set once for all batches, after the splitting and before
                    // the first write; nothing in the write loop changes it.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;

                    for (int i = 0; i < list_address_adxl.Count; i++)
                    {
                        uarttransferclass.multiviewHandler_Inst.Multi_WriteRegister(list_address_adxl[i], list_value_adxl[i]);

                    }
                }


            }
            catch (Exception e)
            {

                Console.WriteLine("****Exception occurred at Load_Config_LT****" + e.Message);
            }

        }

        /* To set the file specification Subscribe Information */
        private void Send_FS_Subcribe()
        {
            // Works in two phases. First it rebuilds fsSubscriberList from the active views and
            // flags. Then it walks the list, maps each entry's name to an ApplicationType and
            // sends FS_Subscribe. SQI is the exception: it is subscribed immediately during the
            // build and is never added to the list.
            try
            {
                // The list is cleared first so entries from an earlier session, including those
                // Send_FS_UnSubcribe leaves behind, are not subscribed twice.
                uarttransferclass.fsSubscriberList.Clear();

                // The ADPD group here covers ADPD4000_2, HR and SPO2G. PPG is handled in its own
                // block further down and is not part of this test.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4000_2) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                {
                    // SQI needs both is_enable_SQI and an active SQI view. Setslot_SQI is sent
                    // with SelectedSlot before the subscribe.
                    if (uarttransferclass.is_enable_SQI)
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                            uarttransferclass.multiviewHandler_Inst.Setslot_SQI(uarttransferclass.SelectedSlot);
                            uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                        }

                    }

                    if (uarttransferclass.is_enable_Usecase_PPG_HR)
                    {
                        if (uarttransferclass.is_HRM_supported)
                        {
                            // During playback the HR enable command is skipped, but ALGO_SLOT is
                            // still listed and is still subscribed in the second phase.
                            if (!uarttransferclass.Multiview_playing_state)
                                uarttransferclass.multiviewHandler_Inst.SetUCHREnable(uarttransferclass.SelectedSlot, 0x01);
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;
                            uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        // These two AGC entries depend on the flags the callers set through
                        // SetAGCFlag_FS.
                        if (uarttransferclass.multiViewStaticAGCflag_FS)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC_STATIC;
                            uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                        }
                        if (uarttransferclass.multiViewDynamicAGCflag_FS)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC;
                            uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                        }



                    }


                    // The SpO2 and extended-HR entries need both the SPO2G and SPO2 views.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_SPO2;
                            uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_HR_EXTENDED;
                            uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                        }

                    }

                    // The encoded ADPD entry is added in every ADPD-group case. In the second
                    // phase it leads to the per-slot subscribe.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }

                // ADXL is listed whenever its view is active, and the pedometer entry is added
                // only when isPedoChecked is also set.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());

                    if (uarttransferclass.isPedoChecked)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_PEDOM;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }



                }


                // PPG always adds ALGO_SLOT. If the HR use case also applied in the ADPD-group
                // block, ALGO_SLOT and the AGC entries appear twice, and each copy is subscribed
                // in the second phase.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG))
                {
                    if (uarttransferclass.is_enable_SQI)
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                            uarttransferclass.multiviewHandler_Inst.Setslot_SQI(uarttransferclass.SelectedSlot);
                            uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                        }
                    }

                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    if (uarttransferclass.multiViewStaticAGCflag_FS)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC_STATIC;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }
                    if (uarttransferclass.multiViewDynamicAGCflag_FS)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }

                    // HRV is listed only as part of the PPG block, so an HRV view without PPG adds
                    // nothing.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.HRV))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_HRV;
                        uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                    }
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ECG;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }


                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_EDA;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }



                // Temperature is listed here. How it is subscribed depends on release_build in the
                // second phase.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMPERATURE))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP4525;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BCM))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_STRESS;
                    uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());
                }

                // ALGO_ADP is added unconditionally, so the list always has at least one entry and
                // the Count check below always passes.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP;
                uarttransferclass.fsSubscriberList.Add(m2m2_class.ApplicationType.ToString());

                if (uarttransferclass.fsSubscriberList.Count > 0)
                {

                    // Each entry is compared against a fixed set of names. An entry matching none
                    // of them leaves ApplicationType at whatever was assigned last before the
                    // subscribe is sent.
                    foreach (var applicationType in uarttransferclass.fsSubscriberList)
                    {
                        // To set command DATA fields

                        var key = applicationType.ToString();
                        // For the ADPD entry, the plain or encoded type is chosen by VSM type and
                        // the slots are subscribed one by one. The stream address is then set, and
                        // the shared subscribe at the end of the loop is skipped.
                        if (key == "SENSORADPD_APPLICATION")
                        {
                            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_TYPE_HSS)
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;
                            }
                            else
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD;
                            }
                            FS_Subscribe_ADPDSlots();
                            // FS_Subscribe_ADPDSlots leaves the address at 0xC211 + 12. This
                            // resets it to 0xC216, the value slot index 5 is given in that walk.
                            m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 0xC216;
                            continue;
                        }
                        else if (key == "SENSORADPDCL_APPLICATION")
                        {

                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;
                        }

                        else if (key == "SENSORADXL_APPLICATION")
                        {

                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                        }
                        else if (key == "SENSORECG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ECG;
                        }
                        else if (key == "SENSOREDA_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_EDA;

                        }
                        else if (key == "SYNC_DATA_ADXL_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL_SYNC;
                        }
                        else if (key == "PPG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;

                        }

                        else if (key == "STATIC_AGC_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC_STATIC;
                        }
                        else if (key == "AGC_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC;
                        }
                        else if (key == "PEDO_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_PEDOM;
                        }

                        else if (key == "TEMPERATURE_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP4525;
                            // Only when release_build is "NK" does temperature use
                            // FS_Subscribe_TEMP and skip the generic send. Otherwise it falls
                            // through with ADP4525 set.
                            if (release_build == "NK")
                            {
                                uarttransferclass.multiviewHandler_Inst.FS_Subscribe_TEMP();
                                continue;
                            }
                        }
                        else if (key == "BCM_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_STRESS;

                        }

                        else if (key == "HRV_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_HRV;
                        }
                        else if (key == "ADP_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP;
                        }

                        else if (key == "MD_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_VSM_HR_EXTENDED;
                        }
                        else if (key == "RR_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_HR_EXTENDED;
                        }
                        else if (key == "SENSORSWO2_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_SPO2;
                        }

                        // To send FS_Subscribe command
                        uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                    }

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Send_FS_Subcribe****" + e);
            }
        }

        /// <summary>
        /// Walks 12 slots, starting the stream address at 0xC211 and adding one per slot, so slot i
        /// is handled with 0xC211 + i. For example, slot 0 gets 0xC211, slot 5 gets 0xC216 and slot
        /// 11 gets 0xC21C. Only slots marked in cl_settings.active_slot are considered, and which
        /// of those subscribe depends on the mode checked inside.
        /// </summary>
        public void FS_Subscribe_ADPDSlots()
        {
            try
            {
                m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 0xC211;
                for (int i = 0; i < 12; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i])
                    {
                        // In "Usecase 5", active slots with index 5 through 8 subscribe and the
                        // others are skipped.
                        if (MultiviewHandler.selectedUsecase == "Usecase 5")
                        {
                            //Will change in V4 hw
                            if ((i > 4) && (i < 9))
                            {
                                bool is_slot_active = (uarttransferclass.dict_MS_activeSlots[((M2M2UARTTransferClass.COOLIDGE_SLOT)(i + 1))] > 0) ? true : false;
                                is_slot_active = true;
                                if (is_slot_active)
                                {
                                    uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                                }
                            }
                        }
                        else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                        {
                            // With SPO2G active, every active slot except slot 0 subscribes.
                            if (i != 0)
                            {
                                uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                            }
                        }
                        else
                        {
                            // Otherwise only the slot whose index equals SelectedSlotIndex
                            // subscribes, so at most one slot does.
                            if (MultiviewApp.Settings.ADPD_Configuration.SelectedSlotIndex == i)
                            {
                                uarttransferclass.multiviewHandler_Inst.FS_Subscribe();
                            }
                        }
                    }
                    // The address is incremented for every slot, active or not, so it always
                    // matches the slot index.
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + e);
            }



        }

        /// <summary>
        /// Sends FS_UnSubscribe for every entry that Send_FS_Subcribe listed, using the same
        /// name-to-type mapping. It then unsubscribes SQI directly and removes from
        /// fsSubscriberList the entries tied to the active views. An empty list skips everything,
        /// including the SQI unsubscribe.
        /// </summary>
        private void Send_FS_UnSubcribe()
        {

            try
            {
                if (uarttransferclass.fsSubscriberList.Count > 0)
                {
                    // The send loop finishes before any Remove call, so the list is not modified
                    // while it is being enumerated.
                    foreach (var applicationType in uarttransferclass.fsSubscriberList)
                    {
                        // To set command DATA fields

                        var key = applicationType.ToString();
                        if (key == "SENSORADPD_APPLICATION")
                        {
                            if (uarttransferclass.e_vsmtype == M2M2UARTTransferClass.VSM_TYPE.VSM_TYPE_HSS)
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;
                            }
                            else
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD;
                            }
                            // Per-slot unsubscribe follows the same slot rules and address
                            // sequence as the subscribe side, then the address is reset to 0xC216.
                            FS_Unsubscribe_ADPDSlots();
                            m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 0xC216;
                            continue;
                        }
                        else if (key == "SENSORADPDCL_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;
                        }

                        else if (key == "SENSORADXL_APPLICATION")
                        {

                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                        }
                        else if (key == "SENSORECG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ECG;
                        }
                        else if (key == "SENSOREDA_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_EDA;

                        }
                        else if (key == "SYNC_DATA_ADXL_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL_SYNC;
                        }
                        else if (key == "PPG_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;

                        }

                        else if (key == "STATIC_AGC_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC_STATIC;
                        }
                        else if (key == "AGC_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC;
                        }
                        else if (key == "PEDO_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_PEDOM;
                        }

                        else if (key == "TEMPERATURE_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP4525;
                            // As on the subscribe side, "NK" uses the dedicated temperature
                            // unsubscribe and skips the generic send.
                            if (release_build == "NK")
                            {
                                uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe_TEMP();
                                continue;
                            }
                        }
                        else if (key == "BCM_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_STRESS;

                        }

                        else if (key == "HRV_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_HRV;
                        }
                        else if (key == "ADP_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP;
                        }

                        else if (key == "MD_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_VSM_HR_EXTENDED;
                        }
                        else if (key == "RR_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_HR_EXTENDED;
                        }
                        else if (key == "SENSORSWO2_APPLICATION")
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_SPO2;
                        }

                        // To send FS_UnSubscribe command
                        uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                    }

                    // SQI was never listed, so it is unsubscribed here under the same conditions
                    // that subscribed it in Send_FS_Subcribe.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4000_2) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                    {
                        if (uarttransferclass.is_enable_SQI)
                        {
                            if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                                uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                            }
                        }
                        if (uarttransferclass.is_enable_Usecase_PPG_HR)
                        {
                            if (uarttransferclass.is_HRM_supported)
                            {

                                // This mirrors the subscribe side: outside playback, the HR use
                                // case is disabled by sending 0x00 for SelectedSlot.
                                if (!uarttransferclass.Multiview_playing_state)
                                    uarttransferclass.multiviewHandler_Inst.SetUCHREnable(uarttransferclass.SelectedSlot, 0x00);
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;
                                // List.Remove drops only the first matching string. Where an entry
                                // was added twice, one copy stays until the next Send_FS_Subcribe
                                // clears the list.
                                uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                            }
                        }
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());


                    }

                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    {
                        if (uarttransferclass.isPedoChecked)
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_PEDOM;
                            uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                        }
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }

                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG))
                    {
                        if (uarttransferclass.is_enable_SQI)
                        {
                            if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                                uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                            }
                        }

                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.HRV))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_HRV;
                            uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                        }
                    }

                    // The dynamic AGC entry is removed only when the HR use case is enabled.
                    // Entries not removed in this block, such as static AGC, stay in the list
                    // until the next Send_FS_Subcribe clears it.
                    if (uarttransferclass.is_enable_Usecase_PPG_HR)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_AGC;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ECG;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }


                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_EDA;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }

                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMPERATURE))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP4525;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BCM))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_STRESS;
                        uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                    }

                    // ALGO_ADP is removed unconditionally, matching its unconditional add.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP;
                    uarttransferclass.fsSubscriberList.Remove(m2m2_class.ApplicationType.ToString());
                }


            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at Send_FS_UnSubcribe****" + e);
            }


        }
        /// <summary>
        /// Uses the same slot walk and address sequence as FS_Subscribe_ADPDSlots but sends
        /// FS_UnSubscribe. In "Usecase 5", every active slot from 5 to 8 is unsubscribed with no
        /// further check.
        /// </summary>
        public void FS_Unsubscribe_ADPDSlots()
        {
            try
            {
                m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 0xC211;
                for (int i = 0; i < 12; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i])
                    {
                        if (MultiviewHandler.selectedUsecase == "Usecase 5")
                        {
                            if ((i > 4) && (i < 9))
                            {
                                uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                            }
                        }
                        else if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                        {
                            if (i != 0)
                            {
                                uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                            }
                        }
                        else
                        {
                            if (MultiviewApp.Settings.ADPD_Configuration.SelectedSlotIndex == i)
                            {
                                uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                            }
                        }

                    }
                    // The address advances for every slot, so slot i is always handled with 0xC211
                    // + i.
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + e);
            }



        }




        /// <summary>
        /// Writes per-sensor LCFG and rate settings for EDA, ECG, SpO2, temperature and BCM before
        /// the sensors start. Nothing is written during playback. The low-touch flag selects the
        /// low-touch sync-timer rate update and skips the DFT, BIA-config and BCM UI updates.
        /// </summary>
        public void WriteDataRate_EDA_ECG(bool is_lowtouch_config_creation = false)
        {
            try
            {
                if (!uarttransferclass.Multiview_playing_state)
                {
                    // The sync-timer default sample rate is updated first, so the per-sensor
                    // writes below follow it.
                    if (MultiViewModel.is_sync_timer_on)
                    {
                        if (is_lowtouch_config_creation)
                        {
                            m_setting.Update_SyncTimer_Default_SampleRate_Lowtouch();
                        }
                        else
                        {
                            m_setting.Update_SyncTimer_Default_SampleRate();
                        }
                    }

                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_EDA;
                        // Register 0x03 gets 1 when Initial_ReCalibration is set, and
                        // active_recalibration_init_start is raised in that case. Otherwise the
                        // register gets 0.
                        ushort recal_state = 0;
                        if (m_setting.Initial_ReCalibration)
                        {
                            m_setting.active_recalibration_init_start = true;
                            recal_state = 0x01;
                        }
                        uarttransferclass.multiviewHandler_Inst.EDA_WriteRegiser(0x03, recal_state);
                        // AEROPRX-1373-EDA&ECG-Unconfigure & configure when switching each time-Scenario 10
                        if (MultiViewModel.is_DCB_present_EDA)
                        {

                            // With a DCB, the EDA LCFG comes from the sync-timer variant or the
                            // plain one, followed by the EDA register update and the DCB lcfg. The
                            // DFT register update runs only outside low touch.
                            if (MultiViewModel.is_sync_timer_on)
                            {
                                m_setting.Write_SyncEDALCFG();
                            }

                            else
                            {
                                m_setting.Write_LCFG("EDA");

                            }
                            m_setting.updateEDARegister();
                            uarttransferclass.multiviewHandler_Inst.Set_DCB_lcfg("EDA");

                            if (!is_lowtouch_config_creation)
                            {
                                m_setting.Update_EDA_DFT_Register();
                            }
                        }
                        else
                        {

                            if (MultiViewModel.is_sync_timer_on)
                            {
                                m_setting.Write_SyncEDALCFG();
                            }

                            else
                            {
                                m_setting.Write_LCFG("EDA");
                            }

                            // Without a DCB, the DFT LCFG is also written. Both the DFT and EDA
                            // register updates are skipped in low touch.
                            m_setting.Write_LCFG_EDA_DFT("EDA");

                            if (!is_lowtouch_config_creation)
                            {
                                m_setting.Update_EDA_DFT_Register();
                                m_setting.updateEDARegister();
                            }


                        }

                    }


                    //...Set the ECG DataRate
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                    {
                        // The ECG lead is set in both cases. A DCB makes Set_DCB_lcfg replace the
                        // plain LCFG write.
                        m_setting.Set_ECG_Lead(m_setting.ECG_LEAD_STATE);
                        if (MultiViewModel.is_DCB_present_ECG)
                        {
                            uarttransferclass.multiviewHandler_Inst.Set_DCB_lcfg("ECG");
                        }
                        else
                        {
                            m_setting.Write_LCFG("ECG");
                        }
                    }

                    // SpO2 gets its LCFG, confidence threshold and channel selection whenever
                    // SPO2G is active, with no DCB choice.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                    {
                        m_setting.Write_SwO2_LCFG();
                        m_setting.SetConfidenceThreshold_SwO2();
                        m_setting.SetChannel_Selection_SwO2();
                    }

                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMPERATURE))
                    {
                        // Temperature is written only when a DCB is present; otherwise nothing
                        // temperature-specific happens here.
                        if (MultiViewModel.is_DCB_present_TEMP)
                        {
                            uarttransferclass.multiviewHandler_Inst.Set_DCB_lcfg("TEMP");
                        }
                    }
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BCM))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_STRESS;
                        // With a DCB, the BIA register update runs before the DCB lcfg. Without
                        // one, the plain BIA LCFG is written, and both register updates are
                        // skipped in low touch.
                        if (MultiViewModel.is_DCB_present_BCM)
                        {
                            m_setting.updateBIARegister();
                            uarttransferclass.multiviewHandler_Inst.Set_DCB_lcfg("BCM");

                            if (!is_lowtouch_config_creation)
                            {
                                m_setting.Update_BIA_DFT_Register();
                            }

                        }
                        else
                        {
                            m_setting.Write_LCFG("BIA");

                            if (!is_lowtouch_config_creation)
                            {
                                m_setting.Update_BIA_DFT_Register();
                                m_setting.updateBIARegister();
                            }

                        }
                        // The BCM DFT LCFG read runs in both the DCB and non-DCB cases, and also
                        // in low touch.
                        m_setting.Read_BCM_DFT_LcfgRegister();

                        // Checkbox, coefficient and config updates for BCM run only outside low
                        // touch.
                        if (!is_lowtouch_config_creation)
                        {
                            m_setting.UpdateBCMAlgoCheckbox();
                            m_setting.UpdateBIACoefficient();
                            m_setting.UpdateBIAConfig();
                        }

                    }

                }



            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in WriteDataRate_EDA_ECG : " + ex.Message);
            }
        }



        /// <summary>
        /// Nothing is written during playback. Otherwise AGC is first written as enabled. With PPG
        /// active it stays that way. With HR or SPO2G but no PPG, the SpO2 AGC control is applied.
        /// With none of these three, AGC is written disabled again.
        /// </summary>
        public void NandflashAGCWrite()
        {
            try
            {
                if (!uarttransferclass.Multiview_playing_state)
                {
                    m_setting.Write_AGC(true);//Always enable AGC to enabkle AGCIMM
                    if (!MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG))
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                        {
                            m_setting.Set_SpO2_AGC_Cotrol();
                        }
                        else
                        {
                            m_setting.Write_AGC(false);
                        }
                    }

                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in WriteAGC : " + ex.Message);
            }

        }



        /// <summary>
        /// Passes the write straight to Lcfg_WriteRegiser. It returns true in every case, including
        /// when the write throws and only the message is printed, so false never comes back.
        /// </summary>
        public bool SetRegisterValue(byte regAddress, uint value)
        {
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

        /// <summary>
        /// Acts only when ADPD4000_2 is active and SelectedSlotIndex is between 5 and 8. It fills a
        /// 9-byte buffer. Each active slot k from 5 to 8 overwrites byte 0 with k-4 and writes its
        /// UI status and k-4 into bytes 2(k-5)+1 and 2(k-5)+2. length becomes 3, 5, 7 or 9 for the
        /// last active slot. Example: with slots 5 and 7 active, length is 7 and the bytes are 3,
        /// s5, 1, 0, 0, s7, 3.
        /// </summary>
        public void Set_AGC_Cotrol()
        {
            if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4000_2))
            {

                int selected = MultiviewApp.Settings.ADPD_Configuration.SelectedSlotIndex;
                if ((selected >= 5) && (selected <= 8))
                {
                    byte[] pkt_data = new byte[9];
                    int length = 9;

                    // The checks run in ascending slot order, so a higher active slot overrides
                    // the count and length set by a lower one.
                    if (uarttransferclass.cl_settings.active_slot[5])
                    {
                        length = 3;
                        pkt_data[0] = (byte)0x01;
                        pkt_data[1] = Get_AGC_UI_Status(5);
                        pkt_data[2] = 1;
                    }

                    if (uarttransferclass.cl_settings.active_slot[6])
                    {
                        length = 5;
                        pkt_data[0] = (byte)0x02;
                        pkt_data[3] = Get_AGC_UI_Status(6);
                        pkt_data[4] = 2;
                    }

                    if (uarttransferclass.cl_settings.active_slot[7])
                    {
                        length = 7;
                        pkt_data[0] = (byte)0x03;
                        pkt_data[5] = Get_AGC_UI_Status(7);
                        pkt_data[6] = 3;
                    }

                    if (uarttransferclass.cl_settings.active_slot[8])
                    {
                        length = 9;
                        pkt_data[0] = (byte)0x04;
                        pkt_data[7] = Get_AGC_UI_Status(8);
                        pkt_data[8] = 4;
                    }

                    // new_pkt holds the first length bytes. Pairs for inactive slots below the
                    // last active one stay 0. With none of slots 5 to 8 active, length stays 9 and
                    // every byte is 0.
                    byte[] new_pkt = new byte[length];
                    for (int i = 0; i < new_pkt.Length; i++)
                    {
                        new_pkt[i] = pkt_data[i];
                    }
                }
            }

        }


        /// <summary>
        /// Returns 1 only when gain_table_sw is false and slot equals SelectedSlotIndex, and 0
        /// otherwise. So across the slots in Set_AGC_Cotrol, at most one reports 1.
        /// </summary>
        public byte Get_AGC_UI_Status(int slot)
        {
            byte enable = 0;

            if ((TUDefinations.gain_table_sw == false) && (slot == MultiviewApp.Settings.ADPD_Configuration.SelectedSlotIndex))
            {
                enable = 0x01;
            }
            else
            {
                enable = 0x00;
            }
            return enable;
        }


        public void Sensor_Start()
        {
            try
            {
                // Returns with nothing started during playback or while the low-battery flag is
                // set. OnNandFlashLogging clears that flag before calling here.
                if (uarttransferclass.Multiview_playing_state || uarttransferclass.is_fs_sub_battery_low)
                    return;

                // Start order is EDA, ECG, PPG (SQI before the slot stream), the ADPD group, then
                // temperature, BCM and pedometer. Where ADXL starts depends on EDA.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_EDA;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.EDA);
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ECG;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.ECG);
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG))
                {
                    if (uarttransferclass.is_enable_SQI)
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.SQI);
                        }
                    }
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.PPG);
                }

                //To prevent batter off in case of DSP27
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    // ADXL starts here, before the ADPD group, only when EDA is active. The later
                    // check for EDA being absent starts it after ADPD instead, so ADXL starts
                    // exactly once whenever its view is active.
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                        uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.ADXL);
                    }
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4000_2) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                {

                    if (uarttransferclass.is_enable_SQI)
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.SQI);
                        }
                    }

                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2))
                        {
                            // MD also needs ADXL, while RR and SpO2 start whenever both SPO2G and
                            // SPO2 are active.
                            if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_VSM_HR_EXTENDED;
                                uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.MD);
                            }
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_HR_EXTENDED;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.RR);
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_SPO2;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.SPO2G);
                        }

                    }

                    // ADPD starts last in its group, after SQI and the SpO2-related streams.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.ADPD4000_2);

                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA) == false)
                {
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                        uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.ADXL);
                    }
                }

                

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMPERATURE))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP4525;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.TEMPERATURE);
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BCM))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_STRESS;
                    // BCM is started through the transfer class's own Sensor_Start, not through
                    // the handler.
                    uarttransferclass.Sensor_Start();
                }

                // The pedometer starts last and needs both the ADXL view and isPedoChecked.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL) && uarttransferclass.isPedoChecked)
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_PEDOM;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Start(AppName.PEDO);     // Added multiviewhandler command
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Start****" + ex);
            }

        }

        /// <summary>
        /// Does nothing when is_GetLogOpen is set. is_LogfileOpen is set to true before the battery
        /// check, so it already reads true while the check runs and the file starts. It goes back
        /// to false only on the low-battery refusal.
        /// </summary>
        public void Start_Logging()
        {
            try
            {
                if (!uarttransferclass.is_GetLogOpen)
                {
                    uarttransferclass.is_LogfileOpen = true;

                    int battery_status = uarttransferclass.getBattery();
                    // The battery refusal applies only when SPO2G is absent from activeAppList, a
                    // different collection from the view dictionary used elsewhere. A status of 0
                    // shows a warning and stops; any other value continues.
                    if (!uarttransferclass.activeAppList.Contains(AppName.SPO2G))
                    {
                        if (battery_status == 0)
                        {
                            AlertDialog.MessageBoxShow("Logging cannot be started due to low battery", "Low Battery Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                            uarttransferclass.is_LogfileOpen = false;
                            return;
                        }
                    }
                    // fs_file_append_enabled_state chooses FS_Start_Append over FS_Start.
                    if (uarttransferclass.fs_file_append_enabled_state)
                    {
                        uarttransferclass.multiviewHandler_Inst.FS_Start_Append();
                    }
                    else
                    {
                        uarttransferclass.multiviewHandler_Inst.FS_Start();
                    }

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
                // During playback no stop command is sent and sensorList is only cleared.
                if (uarttransferclass.Multiview_playing_state)
                {
                    uarttransferclass.sensorList.Clear();
                    return;
                }


                // Stop order is roughly the reverse of Sensor_Start: pedometer and temperature
                // first, then PPG, then ADXL when EDA is absent, the ADPD group, ADXL when EDA is
                // present, and finally ECG, EDA and BCM.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL) && uarttransferclass.isPedoChecked)
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_PEDOM;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.PEDO);
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.TEMPERATURE))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_ADP4525;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.TEMPERATURE);
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.PPG))
                {
                    if (uarttransferclass.is_enable_SQI)
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.SQI);
                        }
                    }
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_SLOT;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.PPG);
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA) == false)
                {
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                        uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.ADXL);
                    }
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADPD4000_2) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.HR) || MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                {
                    if (uarttransferclass.is_enable_SQI)
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SQI))
                        {
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_ENCODED_COMMON_APP_TYPE_SENSOR_ADPD_SQI;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.SQI);
                        }
                    }
                    // ADPD stops before the SpO2-related streams here, although it starts after
                    // them in Sensor_Start.
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.ADPD4000_2);
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2G))
                    {
                        if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.SPO2))
                        {
                            if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                            {
                                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_VSM_HR_EXTENDED;
                                uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.MD);
                            }
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_HR_EXTENDED;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.RR);
                            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_SPO2;
                            uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.SPO2G);
                        }
                    }

                }

                // With EDA active, ADXL stops after the ADPD group and before EDA, reversing its
                // start position.
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ADXL))
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADXL;
                        uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.ADXL);
                    }
                }

                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.ECG))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ECG;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.ECG);
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.EDA))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_EDA;
                    uarttransferclass.multiviewHandler_Inst.Sensor_Stop(AppName.EDA);
                }
                if (MultiView.dict_activeApps_multiview.ContainsKey(AppName.BCM))
                {
                    m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_ALGO_STRESS;
                    // BCM is stopped through the transfer class's own Sensor_Stop, matching how it
                    // is started.
                    uarttransferclass.Sensor_Stop();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Sensor_Stop****" + ex);
            }
        }

        /// <summary>
        /// Only sets ApplicationType to plain ADPD on the shared serializer; no command is sent.
        /// </summary>
        public void Update_AGCRegister_Changes()
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.M2M2_APP_COMMON_APP_TYPE_SENSOR_ADPD;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update_AGCRegister_Changes : " + ex.Message);
            }
        }





    }
}
