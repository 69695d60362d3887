/*
 * Drives NAND flash logging for the AD7156 application through the shared UART transfer singleton
 * and command serializer. Turning logging on subscribes the file system for the OSAL and AD7156
 * application types, starts the sensor unless the AD7156 stream is already playing, then opens a
 * log file; if no log ends up open, those steps are undone. Turning it off reverses them and stops
 * the file system. The serializer's ApplicationType is shared state set before each request, so
 * the order of assignments and calls matters.
 */
using System;
using System.Windows;

using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;

namespace AD7156.Logging
{
    public class LogManager
    {
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private readonly DriverClass m_driverclass = DriverClass.Instance;
        /// <summary>
        /// Created eagerly by the static initializer; callers reach this one shared instance
        /// through Instance.
        /// </summary>
        private static readonly LogManager m_instance = new LogManager();
        
        public static LogManager Instance
        {
            get {
                return m_instance;
            }
        }
        public void OnNandFlashLogging(bool status)
        {
            try
            {
                if (status)
                {
                    SendFSSubcribe();
                    sensorStart();
                    Start_Logging();
                    // Rolls back when Start_Logging left no log open, such as after the
                    // low-battery return that clears is_LogfileOpen. When a get-log session is
                    // open, nothing is undone.
                    if (!uarttransferclass.is_GetLogOpen && !uarttransferclass.is_LogfileOpen)
                    {
                        sensorStop();
                        SendFSUnSubcribe();
                    }
                }
                else
                {
                    sensorStop();
                   
                    SendFSUnSubcribe();
                    // FS_Stop follows the unsubscribe, and the open-file flag is then cleared
                    // whatever its earlier state.
                    uarttransferclass.FS_Stop();                  

                    uarttransferclass.is_LogfileOpen = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnNandFlashLogging : "+e.Message);
            }
        }
        /// <summary>
        /// Each FS_Subscribe goes out with the ApplicationType set just before it, and the method
        /// leaves it at APP_AD7156.
        /// </summary>
        private void SendFSSubcribe()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_OSAL;
            uarttransferclass.FS_Subscribe();
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_AD7156;
            uarttransferclass.FS_Subscribe();
        }
        private void SendFSUnSubcribe()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_OSAL;
            uarttransferclass.FS_UnSubscribe();
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_AD7156;
            uarttransferclass.FS_UnSubscribe();
        }
        private void sensorStart()
        {
            // While the AD7156 stream is playing, the sensor is left as it is, so logging neither
            // starts nor stops it.
            if (uarttransferclass.isAD7156_playing_state)
            {
            }
            else
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_OSAL;
                uarttransferclass.SensorStartReq();
            }
        }
        private void sensorStop()
        {
            if (uarttransferclass.isAD7156_playing_state)
            {
            }
            else
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_OSAL;
                uarttransferclass.SensorStopReq();
            }
        }

        
        public void Start_Logging()
        {
            try
            {
                if (!uarttransferclass.is_GetLogOpen)
                {
                   // The flag is raised before the battery read and lowered again if the read
                   // returns 0.
                   uarttransferclass.is_LogfileOpen = true;
                   int batterystatus = uarttransferclass.getBattery();
                    if (batterystatus == 0)
                    {
                        AlertDialog.MessageBoxShow("Logging cannot be started due to low battery", "Low Battery Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Information);
                        uarttransferclass.is_LogfileOpen = false;
                        return;
                    }

                    // The append state decides whether FS_Start_Append or FS_Start is sent.
                    if (uarttransferclass.fs_file_append_enabled_state)
                    {
                        uarttransferclass.FS_Start_Append();
                    }
                    else
                    {
                        uarttransferclass.FS_Start();
                    }
                    
                }               
            }
            catch (Exception e)
            {
                 Console.WriteLine("****Exception occurred at Start_Logging****" + e);
            }
        }
        
    }
}
