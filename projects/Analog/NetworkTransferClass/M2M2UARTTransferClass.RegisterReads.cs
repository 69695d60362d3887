/*
 * Reads sensor registers through the SDK wrapper, registers and removes the SDK's stream
 * callbacks, looks up hardware details from a device-info JSON file, and replays logged data from
 * a file. The register reads and the per-application callback calls branch on
 * m2m2_cmd.ApplicationType, so that command must be set before they are called. Each read decodes
 * register addresses from a raw byte buffer, calls sdk_MultiRegRead for the chosen sensor, and
 * hands the returned Registers to multiviewHandler_Inst. The hardware lookups match entries
 * against the HW_ID field, taking the object Fetch_DeviceDetails_JSON returns. Most methods catch
 * exceptions, log them to the console and return false or null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Timers;
using System.Net.Sockets;
using System.Windows;
using M2M2toJSON;
using static M2M2toJSON.ADPDAppStreamClass;
using Newtonsoft.Json;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass : System.IDisposable
    {
        /// <summary>
        /// Multi-register read that also copies every returned address/value pair into the caller's
        /// dictionary. The request buffer holds one 4-byte group per register, and only the first
        /// two bytes of each group are used as the address. Returns true after the SDK call and the
        /// multiview parse finish; any exception, including a bad cast of reg_data, gives false.
        /// </summary>
        public bool m2m_SENSOR_COMMON_CMD_READ_MULTILIPLE_REG_16_REQ(Object reg_data, ref Dictionary<int,int> regdata)
        {
            try
            {
                CSharpSdkWrapper.Registers registers = new CSharpSdkWrapper.Registers();
                registers.address = new int[230];
                registers.Value = new int[230];
                int len = 0;
                uint[] regs = new uint[230];
                byte[] Reg_data = (byte[])reg_data;
                // Each pass reads bytes i and i+1 as an Int16 in the machine's byte order. For
                // example, an 8-byte buffer gives i = 0 and 4, so len = 2; on little-endian
                // hardware the group {0x2A, 0x01, 0x00, 0x00} gives address 0x012A. A final group
                // of fewer than two bytes makes ToInt16 throw, and more than 230 groups overruns
                // regs; both end in the catch.
                for (int i = 0; i < Reg_data.Length; i = i + 4)
                {
                    Int16 temp = BitConverter.ToInt16(Reg_data, i);
                    regs[len] = (uint)temp;
                    len++;
                }
                // The application type picks the sensor passed to the SDK; long-range proximity
                // reads through the ADPD sensor too, and only the first matching branch runs.
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD4000, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADXL, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.AD7156, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADP5360_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADP5360, regs, len, out registers);
                }
                else
                {
                    // Any application type not listed above reads from ADPD4000.
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD4000, regs, len, out registers);
                }
                // Dictionary.Add throws on a key that is already present, whether it repeats
                // within this result or was already in the caller's dictionary; the catch then
                // returns false and the multiview parse below does not run.
                for (int i = 0; i < registers.length; i++)
                {
                    regdata.Add(registers.address[i], registers.Value[i]); 
                }
                // A one-register result goes to both the single-read and the multi-read parsers;
                // longer results go only to the multi-read parser.
                if (registers.length == 1)
                {
                    multiviewHandler_Inst.Parse_ReadRegister_Resp(registers);
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                else
                {
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                return true;
            }   
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SENSOR_COMMON_CMD_READ_MULTILIPLE_REG_16_REQ() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Multi-register read that only forwards the SDK result to the multiview handler and
        /// returns nothing to the caller. It uses a different sensor table from the overload above
        /// and reads addresses at a different offset within each 4-byte group.
        /// </summary>
        public bool m2m_SENSOR_COMMON_CMD_READ_MULTILIPLE_REG_16_REQ(Object reg_data)
        {
            try
            {
                CSharpSdkWrapper.Registers registers = new CSharpSdkWrapper.Registers();
                registers.address = new int[230];
                registers.Value = new int[230];
                int len = 0;
                uint[] regs = new uint[230];
                byte[] Reg_data = (byte[])reg_data;
                // Starts at byte 1, so each group's address comes from bytes 1 and 2. For example,
                // a 9-byte buffer gives i = 1 and 5, so len = 2, and byte 0 is never read.
                for (int i = 1; i < Reg_data.Length; i = i + 4)
                {
                    Int16 temp = BitConverter.ToInt16(Reg_data, i);
                    regs[len] = (uint)temp;
                    len++;
                }
                // Here the EDA, BCM (read as BIA) and PM types have their own branches, while the
                // ADPD, long-range proximity and AD7156 types fall to the ADPD4000 default.
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADXL, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.EDA, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.BIA, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.PM, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADP5360_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADP5360, regs, len, out registers);
                }
                else
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD4000, regs, len, out registers);
                }

                if (registers.length == 1)
                {
                    multiviewHandler_Inst.Parse_ReadRegister_Resp(registers);
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                else
                {
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SENSOR_COMMON_CMD_READ_MULTILIPLE_REG_16_REQ() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Single-register read that writes the low two bytes of the value into the caller's
        /// buffer. The address comes from the first one or two request bytes, and the call is made
        /// with len fixed at 1.
        /// </summary>
        public bool m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ(Object reg_data, ref byte[] regdata)
        {
            try
            {
                CSharpSdkWrapper.Registers registers = new CSharpSdkWrapper.Registers();
                registers.address = new int[230];
                registers.Value = new int[230];
                int len = 1;
                uint[] regs = new uint[1];
                byte[] Reg_data = (byte[])reg_data;
                if (Reg_data.Length > 1)
                {
                    // The first byte is the high byte of the address: {0x01, 0x2A} gives 0x012A.
                    // Bytes after the second are ignored.
                    regs[0] = ((uint)Reg_data[1] & 0xFF) | (((uint)Reg_data[0] << 8) & 0xFF00);
                }
                else
                {
                    // A one-byte request is taken as an address below 0x100; an empty array throws
                    // IndexOutOfRangeException, which the catch turns into false.
                    regs[0] = ((uint)Reg_data[0] & 0xFF) | 0x00 ;
                }

                // ECG requests share the ADPD4000 branch with SENSORADPDCL here.
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION || m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.LONG_RANGE_PROXIMITY)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION || m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD4000, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADXL, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.AD7156, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.PM, regs, len, out registers);
                }
                else
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD4000, regs, len, out registers);
                }
                // GetBytes turns the 32-bit value into four bytes in the machine's byte order; on
                // little-endian hardware bytes 0 and 1 are its low 16 bits, low byte first.
                byte[] temp = BitConverter.GetBytes(registers.Value[0]);

                // regdata must already hold at least two bytes; a shorter buffer throws before the
                // multiview parse and the method returns false.
                regdata[0] = temp[0];
                regdata[1] = temp[1];

                if (registers.length == 1)
                {
                    multiviewHandler_Inst.Parse_ReadRegister_Resp(registers);
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                else
                {
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                return true;
            }    
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Single-register read that only forwards the result to the multiview handler. The address
        /// is built from the request bytes the same way as in the overload above.
        /// </summary>
        public bool m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ(Object reg_data)
        {
            try
            {
                CSharpSdkWrapper.Registers registers = new CSharpSdkWrapper.Registers();
                registers.address = new int[230];
                registers.Value = new int[230];
                int len = 1;
                uint[] regs = new uint[1];
                byte[] Reg_data = (byte[])reg_data;
                if (Reg_data.Length > 1)
                {
                    regs[0] = ((uint)Reg_data[1] & 0xFF) | (((uint)Reg_data[0] << 8) & 0xFF00);
                }
                else
                {
                    regs[0] = ((uint)Reg_data[0] & 0xFF) | 0x00;
                }

                // This overload's sensor table matches the second multi-read overload: ADXL, EDA,
                // BCM (read as BIA) and PM, with everything else, ADPD and AD7156 included, going
                // to ADPD4000.
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADXL, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.EDA, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.BIA, regs, len, out registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION)
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.PM, regs, len, out registers);
                }
                else
                {
                    sdk_inst.sdk_MultiRegRead(Sensors.ADPD4000, regs, len, out registers);
                }
               
                if (registers.length == 1)
                {
                    multiviewHandler_Inst.Parse_ReadRegister_Resp(registers);
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                else
                {
                    multiviewHandler_Inst.Parse_Multi_Read_Resp(registers);
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SENSOR_COMMON_CMD_READ_REG_16_REQ() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Passes the timeout value unchanged to sdk_setTimeOut; false means that call threw.
        /// </summary>
        public bool m2m_SDK_TIMEOUT(UInt16 time)
        {
            try
            {
                sdk_inst.sdk_setTimeOut(time);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SDK_TIMEOUT() = " + e);
                return false;
            }
        }
       
        /// <summary>
        /// Calls sdk_resetTimeOut; false means that call threw.
        /// </summary>
        public bool m2m_SDK_RESET_TIMEOUT()
        {
            try
            {
                sdk_inst.sdk_resetTimeOut();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SDK_RESET_TIMEOUT() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Registers a handler for every stream type with the SDK, then the ADPD4xxx handler for
        /// slots 1 through 23. If one registration throws, the ones after it are skipped and false
        /// is returned; the ones already made are not undone here.
        /// </summary>
        public bool m2m_SDK_set_Callbacks_all_streams(Object app = null)
        {
            try
            {
                sdk_inst.sdk_set_adxl_callback(new CSharpSdkWrapper.ADXLCallbackEventHandler(adxlcb));
                sdk_inst.sdk_set_Temperature_Callback(new CSharpSdkWrapper.TemperatureCallbackEventHandler(temperaturecb));
                sdk_inst.sdk_set_sqi_callback(new CSharpSdkWrapper.SQI_CallbackEventHandler(sqicb));
                sdk_inst.sdk_set_eda_callback(new CSharpSdkWrapper.EDACallbackEventHandler(edacb));
                sdk_inst.sdk_set_ecg_callback(new CSharpSdkWrapper.ECGCallbackEventHandler(ecgcb));
                // PPG registration takes both the PPG handler and the sync-PPG handler, and the
                // sync-PPG handler is also registered on its own on the next line; agccb serves
                // both the AGC and the static AGC streams.
                sdk_inst.sdk_set_ppg_callback(new CSharpSdkWrapper.PPGCallbackEventHandler(ppgcb), new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                sdk_inst.sdk_set_syncppg_callback(new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                sdk_inst.sdk_set_hrv_callback(new CSharpSdkWrapper.HRVCallbackEventHandler(hrvcb));
                sdk_inst.sdk_set_agc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                sdk_inst.sdk_set_staticagc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                sdk_inst.sdk_set_bia_callback(new CSharpSdkWrapper.BIACallbackEventHandler(biacb), new CSharpSdkWrapper.BIA_ALGOCallbackEventHandler(biaAlgocb));
                sdk_inst.sdk_set_battery_callback(new CSharpSdkWrapper.BatteryCallbackEventHandler(batterycb));
                sdk_inst.sdk_set_ad7156_callback(new CSharpSdkWrapper.AD7156_CallbackEventHandler(ad7156cb));
                // Slots run from 1 to 23. m2m_ADPD_set_callback catches its own exceptions and its
                // result is ignored, so a failed slot is only logged and this method can still
                // return true.
                for (int i = 1; i < 24;i++)
                {
                    m2m_ADPD_set_callback(i);
                }

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SDK_set_Callbacks_all_streams() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Removes the same set of handlers that the set-all method registers, in the same order,
        /// then calls the ADPD4xxx reset for slots 1 through 23. A throw stops the remaining
        /// removals and returns false.
        /// </summary>
        public bool m2m_SDK_reset_Callbacks_all_stream(Object app = null)
        {
            try
            {
                sdk_inst.sdk_reset_adxl_callback(new CSharpSdkWrapper.ADXLCallbackEventHandler(adxlcb));
                sdk_inst.sdk_reset_Temperature_Callback(new CSharpSdkWrapper.TemperatureCallbackEventHandler(temperaturecb));
                sdk_inst.sdk_reset_sqi_callback(new CSharpSdkWrapper.SQI_CallbackEventHandler(sqicb));
                sdk_inst.sdk_reset_eda_callback(new CSharpSdkWrapper.EDACallbackEventHandler(edacb));
                sdk_inst.sdk_reset_ecg_callback(new CSharpSdkWrapper.ECGCallbackEventHandler(ecgcb));
                sdk_inst.sdk_reset_ppg_callback(new CSharpSdkWrapper.PPGCallbackEventHandler(ppgcb), new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                sdk_inst.sdk_reset_syncppg_callback(new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                sdk_inst.sdk_reset_hrv_callback(new CSharpSdkWrapper.HRVCallbackEventHandler(hrvcb));
                sdk_inst.sdk_reset_agc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                sdk_inst.sdk_reset_staticagc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                sdk_inst.sdk_reset_bia_callback(new CSharpSdkWrapper.BIACallbackEventHandler(biacb), new CSharpSdkWrapper.BIA_ALGOCallbackEventHandler(biaAlgocb));
                sdk_inst.sdk_reset_battery_callback(new CSharpSdkWrapper.BatteryCallbackEventHandler(batterycb));
                sdk_inst.sdk_reset_ad7156_callback(new CSharpSdkWrapper.AD7156_CallbackEventHandler(ad7156cb));
                // As in the set-all loop, each per-slot call handles its own errors and its result
                // is ignored.
                for (int i = 1; i < 24; i++)
                {
                    m2m_ADPD_reset_callback(i);
                }
               
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_sdk_reset_Callbacks() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Registers only the handler that matches the current application type, using the same
        /// handler pairings as the set-all method. ADPD4xxx slot handlers are not covered here and
        /// go through m2m_ADPD_set_callback.
        /// </summary>
        public bool m2m_SDK_set_Callbacks(Object app = null)
        {
            try
            {
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    sdk_inst.sdk_set_adxl_callback(new CSharpSdkWrapper.ADXLCallbackEventHandler(adxlcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
                {
                    sdk_inst.sdk_set_Temperature_Callback(new CSharpSdkWrapper.TemperatureCallbackEventHandler(temperaturecb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SQI_APPLICATION)
                {
                    sdk_inst.sdk_set_sqi_callback(new CSharpSdkWrapper.SQI_CallbackEventHandler(sqicb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    sdk_inst.sdk_set_eda_callback(new CSharpSdkWrapper.EDACallbackEventHandler(edacb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    sdk_inst.sdk_set_ecg_callback(new CSharpSdkWrapper.ECGCallbackEventHandler(ecgcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION)
                {
                    sdk_inst.sdk_set_ppg_callback(new CSharpSdkWrapper.PPGCallbackEventHandler(ppgcb), new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
                {
                    sdk_inst.sdk_set_syncppg_callback(new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.HRV_APPLICATION)
                {
                    sdk_inst.sdk_set_hrv_callback(new CSharpSdkWrapper.HRVCallbackEventHandler(hrvcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AGC_APPLICATION)
                {
                    sdk_inst.sdk_set_agc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.STATIC_AGC_APPLICATION)
                {
                    sdk_inst.sdk_set_staticagc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    sdk_inst.sdk_set_bia_callback(new CSharpSdkWrapper.BIACallbackEventHandler(biacb), new CSharpSdkWrapper.BIA_ALGOCallbackEventHandler(biaAlgocb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION)
                {
                    sdk_inst.sdk_set_battery_callback(new CSharpSdkWrapper.BatteryCallbackEventHandler(batterycb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)
                {
                    sdk_inst.sdk_set_ad7156_callback(new CSharpSdkWrapper.AD7156_CallbackEventHandler(ad7156cb));
                }
                // An application type with no branch registers nothing and still returns true.
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_SDK_set_Callbacks() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Per-application counterpart of m2m_SDK_set_Callbacks. It removes the handler for the
        /// current application type, and an unmatched type removes nothing and still returns true.
        /// </summary>
        public bool m2m_SDK_reset_Callbacks(Object app = null)
        {
            try
            {
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    sdk_inst.sdk_reset_adxl_callback(new CSharpSdkWrapper.ADXLCallbackEventHandler(adxlcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
                {
                    sdk_inst.sdk_reset_Temperature_Callback(new CSharpSdkWrapper.TemperatureCallbackEventHandler(temperaturecb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SQI_APPLICATION)
                {
                    sdk_inst.sdk_reset_sqi_callback(new CSharpSdkWrapper.SQI_CallbackEventHandler(sqicb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    sdk_inst.sdk_reset_eda_callback(new CSharpSdkWrapper.EDACallbackEventHandler(edacb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    sdk_inst.sdk_reset_ecg_callback(new CSharpSdkWrapper.ECGCallbackEventHandler(ecgcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION)
                {
                    sdk_inst.sdk_reset_ppg_callback(new CSharpSdkWrapper.PPGCallbackEventHandler(ppgcb), new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
                {
                    sdk_inst.sdk_reset_syncppg_callback(new CSharpSdkWrapper.SyncPPGCallbackEventHandler(syncppgcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.HRV_APPLICATION)
                {
                    sdk_inst.sdk_reset_hrv_callback(new CSharpSdkWrapper.HRVCallbackEventHandler(hrvcb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AGC_APPLICATION)
                {
                    sdk_inst.sdk_reset_agc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.STATIC_AGC_APPLICATION)
                {
                    sdk_inst.sdk_reset_staticagc_callback(new CSharpSdkWrapper.AGCCallbackEventHandler(agccb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    sdk_inst.sdk_reset_bia_callback(new CSharpSdkWrapper.BIACallbackEventHandler(biacb), new CSharpSdkWrapper.BIA_ALGOCallbackEventHandler(biaAlgocb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION)
                {
                    sdk_inst.sdk_reset_battery_callback(new CSharpSdkWrapper.BatteryCallbackEventHandler(batterycb));
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)
                {
                    sdk_inst.sdk_reset_ad7156_callback(new CSharpSdkWrapper.AD7156_CallbackEventHandler(ad7156cb));
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_sdk_reset_Callbacks() = " + e);
                return false;
            }
        }

        /// <summary>
        /// Registers adpd4xxxcb for one slot. The slot arrives boxed, and unboxing accepts only a
        /// boxed int: a null or any other boxed type throws, which is logged and returned as false.
        /// </summary>
        public bool m2m_ADPD_set_callback(Object slot)
        {
            try
            {
                int sl = (int)slot;
                 sdk_inst.sdk_set_adpd4xxx_callback(sl, new CSharpSdkWrapper.ADPD4xxx_CallbackEventHandler(adpd4xxxcb));
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_ADPD_set_callback() = " + e);
                return false;
            }
            
        }

        /// <summary>
        /// Removes the ADPD4xxx handler through sdk_reset_adpd4xxx_callback. The unboxing has the
        /// same rule as in the set method: anything but a boxed int returns false.
        /// </summary>
        public bool m2m_ADPD_reset_callback(Object slot)
        {
            try
            {
                int sl = (int)slot;
                sdk_inst.sdk_reset_adpd4xxx_callback(new CSharpSdkWrapper.ADPD4xxx_CallbackEventHandler(adpd4xxxcb));
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m_ADPD_reset_callback() = " + e);
                return false;
            }

        }


        /// <summary>
        /// Reads the whole file at Json_DeviceInfoPath and deserializes it into the hardware-info
        /// root object. Returns null when the file is missing, cannot be accessed, cannot be
        /// parsed, or is empty.
        /// </summary>
        public RootObject_HardwareInfoClass Fetch_DeviceDetails_JSON()
        {
            string line = string.Empty;
            try
            {
                // Pass the file path and file name to the StreamReader constructor
                using (StreamReader sr = new StreamReader(Json_DeviceInfoPath))
                {
                    // Read the whole file
                    if ((line = sr.ReadToEnd()) != null)
                    {
                        // An empty file gives an empty string, and get_RootObject_HardwareInfoInst
                        // returns null for that.
                        return get_RootObject_HardwareInfoInst(line);
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Console.WriteLine("File Access Error while accessing Device Info json in Fetch_DeviceDetails_JSON API = " + ex.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in Fetch_DeviceDetails_JSON API = " + ex.ToString());
            }
            // Reached after either catch; callers must expect null, and the lookup methods below
            // return null when given it.
            return null;
        }

        /// <summary>
        /// Deserializes the JSON text with Newtonsoft.Json. An empty string returns null without
        /// deserializing, and malformed JSON is logged and also gives null.
        /// </summary>
        private RootObject_HardwareInfoClass get_RootObject_HardwareInfoInst(string JSONline)
        {
            try
            {
                // Deserialize the JSON line
                if (JSONline != string.Empty)
                {
                    return JsonConvert.DeserializeObject<RootObject_HardwareInfoClass>(JSONline);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in get_RootObject_HardwareInfoInst = " + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Finds the power-state list of the first device-info entry that has a hardware ID equal
        /// to the HW_ID field. Entries are searched in file order, so if two entries list the same
        /// ID the earlier one wins. Null means no match, a null input, a failed scan, or a matching
        /// entry whose PSM is itself null.
        /// </summary>
        public List<PSM> getPSMDetails(RootObject_HardwareInfoClass deviceInfoList)
        {
            try
            {
                if (deviceInfoList != null)
                {
                    // A root object whose DeviceInfo list is null makes foreach throw; the catch
                    // logs it and null is returned.
                    foreach (DeviceInfo temp in deviceInfoList.DeviceInfo)
                    {
                        // As in the two lookups below, an entry with no HardwareID list is skipped.
                        if (temp.HardwareID != null)
                        foreach (HardwareID temp1 in temp.HardwareID)
                        {
                            // The JSON ID is narrowed to UInt16 before the comparison, unlike in
                            // the two lookups below, which compare it directly.
                            UInt16 HwID = (UInt16)temp1.HW_ID;
                            if (HW_ID == HwID)
                            {
                                // Returns on the first matching ID, so later entries are never
                                // examined.
                                return temp.PSM;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_ADPD_ConfigFileListJSON = " + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Same first-match scan over DeviceInfo and HardwareID, returning the matched entry's
        /// Views_Supported list, or null when nothing matches.
        /// </summary>
        List<String> getSupportedViewList(RootObject_HardwareInfoClass deviceInfoList)
        {
            try
            {
                if (deviceInfoList != null)
                {
                    foreach (DeviceInfo temp in deviceInfoList.DeviceInfo)
                    {
                        if (temp.HardwareID != null)
                            foreach (HardwareID temp1 in temp.HardwareID)
                            {
                                if (HW_ID == temp1.HW_ID)
                                {
                                    return temp.Views_Supported;
                                }
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_ADPD_ConfigFileListJSON = " + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Same first-match scan, returning the whole matched DeviceInfo entry so its other fields
        /// can be read. Null when nothing matches or the input is null.
        /// </summary>
        public DeviceInfo getDeviceInformation(RootObject_HardwareInfoClass deviceInfoList)
        {
            try
            {
                if (deviceInfoList != null)
                {
                    foreach (DeviceInfo temp in deviceInfoList.DeviceInfo)
                    {
                        if (temp.HardwareID != null)
                            foreach (HardwareID temp1 in temp.HardwareID)
                            {
                                if (HW_ID == temp1.HW_ID)
                                {
                                    return temp;
                                }
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_ADPD_ConfigFileListJSON = " + ex.ToString());
            }
            return null;
        }


        /// <summary>
        /// Delegate type for a parameterless handler that resets the play-from-file control.
        /// </summary>
        public delegate void ResetPlayFromFileControlDelegate();
        /// <summary>
        /// Property over the ResetPlayFromFileControl field. Setting it replaces the stored
        /// delegate rather than adding to it, and no null check is made.
        /// </summary>
        public ResetPlayFromFileControlDelegate ResetPlayFromFileDelValue
        {
            get
            {
                return ResetPlayFromFileControl;
            }
            set
            {
                ResetPlayFromFileControl = value;
            }
        }

        /// <summary>
        /// Delegate type for a handler that updates a slot view, given the sender, the event
        /// arguments and the slot name.
        /// </summary>
        public delegate void UpdateSlotViewControlDelegate(object sender, EventArgs e, string slotName);
        /// <summary>
        /// Property over the UpdateSlotViewControl field. Like the property above, a set replaces
        /// the stored delegate.
        /// </summary>
        public UpdateSlotViewControlDelegate UpdateSlotViewControlDelValue
        {
            get
            {
                return UpdateSlotViewControl;
            }
            set
            {
                UpdateSlotViewControl = value;
            }
        }

        /// <summary>
        /// Starts an asynchronous parse of a logged data file, picking the JSON or CSV reader by
        /// file extension. Returns false only when the file does not exist or starting the parse
        /// throws. True means the parse was queued, not that it finished; completion goes to
        /// SupplyDataFromLogCompleted.
        /// </summary>
        public bool SupplyDataFromFile(String fileName)
        {
            try
            {
                //Check if File exists otherwise return!
                if (!File.Exists(fileName))
                    return false;

                //Based on the file extension, call appropriate data parsing function
                String extension = System.IO.Path.GetExtension(fileName);
                // GetExtension returns the last extension with its dot, and Contains is
                // case-sensitive. So "log.jsonl" takes the JSON path, while "LOG.JSON" matches
                // neither branch; in that case nothing is started and true is still returned.
                if (extension.Contains(".json"))
                {
                    //Parse the file in JSON Format
                    delJsonParser = new JSONParserDelegate(ReadJSONObjectFromFile);
                    // BeginInvoke runs the reader on a thread-pool thread and stores the
                    // IAsyncResult in status; the delegate is kept in delJsonParser so the
                    // completion side can reach it.
                    status = delJsonParser.BeginInvoke(fileName, new AsyncCallback(SupplyDataFromLogCompleted), null);
                }
                else if (extension.Contains(".csv"))
                {
                    //Parse the file in CSV Format
                    delCSVParser = new CSVParserDelegate(ReadSamplesFromCSVFile);
                    status = delCSVParser.BeginInvoke(fileName, new AsyncCallback(SupplyDataFromLogCompleted), null);
                }
                // Reaching here does not mean a parse is running, only that one of the branches
                // above may have started it.
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ReadSamplesFromJSON API in M2M2UARTTransferClass Class = " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by SupplyDataFromFile. It scans the log line by line
        /// and parses only lines whose first quoted key is ADPDAppStream. File.Open with only a
        /// mode asks for read and write access with no sharing, so a read-only file or one already
        /// open elsewhere fails to open.
        /// </summary>
        void ReadJSONObjectFromFile(String fileName)
        {
            try
            {
                string line;
                JsonSerializer js = new JsonSerializer();
                // Pass the file path and file name to the StreamReader constructor
                using (FileStream fs = File.Open(fileName, FileMode.Open))
                using (StreamReader sr = new StreamReader(fs))
                {
                    // Each line is treated as a separate JSON object.
                    while ((line = sr.ReadLine()) != null)
                    {
                        // splitdata[1] is the text between the first two double quotes. For a line
                        // such as {"ADPDAppStream":{...}} that is ADPDAppStream. A line with no
                        // quote, an empty line included, throws IndexOutOfRangeException, which
                        // ends the whole read through the general catch below.
                        string[] splitdata = line.Split('"');
                        string toParse = splitdata[1];
                        if (toParse.Equals("ADPDAppStream"))
                        {
                            // initializeQueue runs before each matching line is deserialized and
                            // parsed, so it is called once per ADPDAppStream line, not once per
                            // file.
                            initializeQueue();
                            RootObject_ADPDAppStream RootObject_ADPDAppStreamInst = JsonConvert.DeserializeObject<RootObject_ADPDAppStream>(line);
                            ParseJSONObject(RootObject_ADPDAppStreamInst);
                        }
                    }
                }
            }
            catch (IOException)
            {
                // I/O errors are rethrown, so they come back out of the asynchronous call when its
                // result is collected with EndInvoke.
                throw;
            }
            catch (Exception ex)
            {
                // Any other error, such as a malformed line, is logged here, and the lines after
                // it are not read.
                Console.WriteLine("EXception in ParseJSONObject API in M2M2UARTTransferClass = " + ex.ToString());
            }
        }
    }
}
