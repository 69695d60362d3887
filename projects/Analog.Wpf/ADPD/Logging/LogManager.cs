/*
 * Turns NAND flash logging on and off for the ADPD sensor through one shared instance that drives
 * the UART transfer singleton and the command serializer singleton. Starting subscribes the
 * per-slot streams and one fixed stream, starts the sensor, then opens the log file. Stopping runs
 * those steps in reverse. The serializer's ApplicationType and stream address are shared mutable
 * state: each helper sets them before the transfer call that reads them, so the order of
 * assignments and calls matters. Failures are caught and written to the console rather than
 * thrown.
 */
using System;
using System.Windows.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using ADPD.Util;


namespace ADPD.Logging
{
    public class LogManager
    {
        //M2M2UARTTransferClass object creation
        private M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;

        static readonly LogManager m_instance = new LogManager();
        public static LogManager Instance { get { return m_instance; } }

        public void OnNandFlashLogging(bool status)
        {
            try
            {
                if (status)
                {
                    SendFSSubcribe();
                    sensorStart();
                    Start_Logging();
                    // Rolls back the sensor start and the subscriptions when no log ended up open,
                    // for example when Start_Logging returned early because the battery read 0. If
                    // a get-log session was already open, nothing is rolled back.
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
                    // Stops the file-system log after the unsubscribes and marks the log file
                    // closed, a flag the start path's rollback check also reads.
                    uarttransferclass.FS_Stop();
                    uarttransferclass.is_LogfileOpen = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in OnNandFlashLogging : " + e.Message);
            }
        }
        private void SendFSSubcribe()
        {
            // Slot streams are subscribed under the Coolidge application type. Then the address is
            // set to 49686 and the type is switched to the eval firmware one before the final
            // subscribe, which uses both values.
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00_COOLIDGE_APP;
            FS_Subscribe_ADPDSlots();
            m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 49686;
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00_EVAL_FW_APP;
            uarttransferclass.FS_Subscribe();
        }
        public void FS_Subscribe_ADPDSlots()
        {
            try
            {                
                m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = (uint)M2M2_ADDR_ENUM.M2M2_ADDR_SENSOR_ADPD_SLOTA_STREAM;
                // SLOTAandB is 2, so i runs 0 and 1. The address starts at the slot A stream and
                // is incremented on every pass, so pass i targets slot A's address plus i whether
                // or not that slot is active.
                for (int i = 0; i < (int)SLOTX.SLOTAandB; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i])
                    {
                        // The dictionary key is i + 1, so index 0 maps to COOLIDGE_SLOT value 1. A
                        // slot is subscribed only if it is active and its count there is above
                        // zero. A missing key throws, is caught below and ends the loop early.
                        bool imp = (uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)((int)i + 1)] > 0 ? true : false);
                        if (imp)
                            uarttransferclass.FS_Subscribe();
                    }
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM += 1;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + ex);
            }
        }
        private void SendFSUnSubcribe()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00_COOLIDGE_APP;
            // Mirrors SendFSSubcribe: the same type and address sequence, with unsubscribe calls
            // in place of subscribes.
            FS_Unsubscribe_ADPDSlots();
            m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = 49686;
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00_EVAL_FW_APP;
            uarttransferclass.FS_UnSubscribe();
        }
        public void FS_Unsubscribe_ADPDSlots()
        {
            try
            {
                m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM = (uint)M2M2_ADDR_ENUM.M2M2_ADDR_SENSOR_ADPD_SLOTA_STREAM;
                for (int i = 0; i < (int)SLOTX.SLOTAandB; i++)
                {
                    if (uarttransferclass.cl_settings.active_slot[i])
                    {
                        bool imp = (uarttransferclass.dict_MS_activeSlots[(M2M2UARTTransferClass.COOLIDGE_SLOT)((int)i + 1)] > 0 ? true : false);
                        if (imp)
                            uarttransferclass.multiviewHandler_Inst.FS_UnSubscribe();
                    }
                    m2m2_class.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM += 1;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at FS_SUbscribe_ADPDSlots****" + ex);
            }
        }
        void sensorStart()
        {
            // Skips the request while the ADPD4x00 is already in the playing state; sensorStop has
            // the same guard.
            if (uarttransferclass.isADPD4x00_playing_state)
                return;
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00_COOLIDGE_APP;
            uarttransferclass.SensorStartReq();
        }

        void sensorStop()
        {
            if (uarttransferclass.isADPD4x00_playing_state)
                return;
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD4x00_COOLIDGE_APP;
            uarttransferclass.SensorStopReq();
        }
        public void Start_Logging()
        {
            try
            {
                if (!uarttransferclass.is_GetLogOpen)
                {
                    // Set before the battery check and cleared again if logging is refused, so the
                    // flag is false on that early exit.
                    uarttransferclass.is_LogfileOpen = true;
                    //check battery level before start logging
                    int battery_percentage = uarttransferclass.getBattery();
                    if (battery_percentage == 0)
                    {
                        AlertDialog.MessageBoxShow("Logging cannot be started due to low battery", "Low Battery Alert", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Warning);
                        uarttransferclass.is_LogfileOpen = false;
                        return;
                    }
                    // Appends to the existing log file when append mode is on, otherwise starts a
                    // fresh one.
                    if (uarttransferclass.fs_file_append_enabled_state)
                    {
                        uarttransferclass.FS_Start_Append();
                    }
                    else
                        uarttransferclass.FS_Start();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at Start_Logging****" + ex);
            }
        }
    }
}
