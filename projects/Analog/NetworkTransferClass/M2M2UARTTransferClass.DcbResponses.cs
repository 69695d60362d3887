/*
 * Turns configuration-block (DCB) and file-system responses into event payloads for the rest of
 * the transfer class, and issues DCB status, read and erase requests through the SDK instance. Two
 * paths feed the parsers. Request methods call the SDK and hand its structured result to a typed
 * overload, while byte[] overloads decode raw packets whose command code is at index 8 and whose
 * status is at index 9, where 151 means success. Most parsers build a List<object> and raise the
 * matching On..._Received event only when a handler is attached. A multi-packet DCB read shares
 * the regAddr, dcb_read_iteration, dcb_read_count and regread_data fields across calls, so its
 * packets must arrive in order before the combined result is reported. Exceptions are caught and
 * written to the console, and a parse that fails raises no event.
 */
using Analog.DataClass;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using NetworkTransferClass.UART.DataModel;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass : IDisposable
    {
        /// <summary>
        /// Rebuilds the presence flags from a name-to-status map, such as the one filled by the ref
        /// overload of m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ. All flags are cleared first, so only
        /// WRIST_DETECT and AD7156 can end up true, and every other flag stays false whatever the
        /// map holds.
        /// </summary>
        public void Update_DCBStatus(Dictionary<string, int> dcb_status)
        {
            try
            {
                // Because the flags are cleared first, a name missing from the map leaves its flag
                // false instead of keeping a value from an earlier update.
                set_default_dcb_status();
                dcb_status_info.is_DCB_Present_WRIST_DETECT = Get_DCB_State("WRIST_DETECT", dcb_status);
                dcb_status_info.is_DCB_Present_AD7156 = Get_DCB_State("AD7156", dcb_status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Update_DCBStatus : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the map holds exactly 1 for the name. A missing name, 0, or any
        /// other number such as 2 gives false. A null map or null name throws inside the try, is
        /// logged, and also yields false.
        /// </summary>
        public bool Get_DCB_State(string app, Dictionary<string, int> dcb_status)
        {
            Boolean output = false;
            int status = 0;
            try
            {
                // When the key is missing, TryGetValue writes 0 to status, so absent entries fall
                // through to false.
                dcb_status.TryGetValue(app, out status);
                if (status == 1)
                {
                    output = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Get_DCB_Status : " + e.Message);
            }
            return output;
        }

        /// <summary>
        /// Resets all fifteen presence flags of dcb_status_info to false, which Update_DCBStatus
        /// relies on as the baseline before it sets individual flags.
        /// </summary>
        public void set_default_dcb_status()
        {
            try
            {
                dcb_status_info.is_DCB_Present_General_Block = false;
                dcb_status_info.is_DCB_Present_AD5940 = false;
                dcb_status_info.is_DCB_Present_ADPD = false;
                dcb_status_info.is_DCB_Present_ADXL = false;
                dcb_status_info.is_DCB_Present_PPG = false;
                dcb_status_info.is_DCB_Present_ECG = false;
                dcb_status_info.is_DCB_Present_EDA = false;
                dcb_status_info.is_DCB_Present_AD7156 = false;
                dcb_status_info.is_DCB_Present_PEDOMETER = false;
                dcb_status_info.is_DCB_Present_TEMP = false;
                dcb_status_info.is_DCB_Present_WRIST_DETECT = false;
                dcb_status_info.is_DCB_Present_USER0 = false;
                dcb_status_info.is_DCB_Present_BIA = false;
                dcb_status_info.is_DCB_Present_BIADCFG = false;
                dcb_status_info.is_DCB_Present_EDADCFG = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in set_default_dcb_status : " + ex.Message);
            }
        }

        /// <summary>
        /// Handles the SDK's structured read result. It pairs address[i] with Value[i] for the
        /// first length entries and raises OnDCBReadResp_Received with the list [status,
        /// dictionary].
        /// </summary>
        public void Parse_DCBRead_Resp(CSharpSdkWrapper.DCBRegisters regInfo)
        {
            List<object> outputValues = new List<object>();
            Boolean status = true;
            Dictionary<int, int> regread_data = new Dictionary<int, int>();
            try
            {
                for (int i = 0; i < regInfo.length; i++)
                {
                    // Dictionary.Add throws on a repeated address, which lands in the catch below
                    // and suppresses the event for the whole read.
                    regread_data.Add(regInfo.address[i], (int)regInfo.Value[i]);
                }
                // An empty read is still reported, with status false and an empty dictionary, so a
                // listener still gets a reply for the request.
                if (regInfo.length == 0)
                {
                    status = false;
                }
                outputValues.Add(status);
                outputValues.Add(regread_data);
                if (OnDCBReadResp_Received != null)
                {
                    OnDCBReadResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_DCBRead_Resp API = " + e);
            }
        }
        /// <summary>
        /// Decodes one raw DCB read packet, which may be one of several. Its records are merged
        /// into the shared regread_data field, and the event fires only on the packet where the
        /// running iteration count equals the packet count carried at index 12. Bytes 10 and 11
        /// give the record count, and records are 4 bytes apart, with address and value offsets
        /// chosen by the application type of m2m2CommandSerializerInst.
        /// </summary>
        public void Parse_DCBRead_Resp(byte[] parsedData)
        {
            List<object> outputValues = new List<object>();
            Boolean status = false;
            int regValue = 0;
            // Default record layout puts the 2-byte value at 12 + 4i and the 2-byte address at 14
            // + 4i; the lines below shift these for particular application types.
            int pos = 12;
            int initRegaddrVal = 14;
            int stride = 4;
            int regCount = 0;
            Dictionary<int, int> regread_data = new Dictionary<int, int>();
            int dcb_read_iteration_counter = 0;
            try
            {
                // A packet whose byte 8 is not the read response adds nothing and counts as 0. It
                // therefore reports status false with the accumulated field only if
                // dcb_read_iteration is still 0.
                if (parsedData[8] == (byte)ADP_PM_SYS_MSGS.PM_SYS_COMMAND_DCB_READ_RESP)
                {
                    // 151 is the success code. Any other status byte leaves status false and skips
                    // record decoding, but the packet still counts toward the iteration below.
                    if (parsedData[9] == 151) { status = true; } else if (parsedData[9] != 151) { status = false; }
                    // Byte 12 is taken as the number of packets in this read. Values above 5 are
                    // forced to 0, which makes the packet act like a single-packet read.
                    dcb_read_iteration_counter = parsedData[12];
                    if (dcb_read_iteration_counter > 5)
                    {
                        dcb_read_iteration_counter = 0;
                    }
                    dcb_read_iteration_count = dcb_read_iteration_counter;
                    // On the first packet of a read, the expected count is recorded and the
                    // running address used by the 4-byte branch restarts at 0.
                    if (dcb_read_iteration == 0)
                    {
                        dcb_read_count = dcb_read_iteration_counter;
                        regAddr = 0;
                    }
                    if (status == true)
                    {
                        // This is a little-endian 16-bit count; for example, bytes 10 = 0x03 and
                        // 11 = 0x00 give three records.
                        regCount = ((parsedData[10] & 0x00FF) | ((parsedData[11] << 8) & 0xFF00));
                        // ADPD records are shifted by two bytes, with the value at 14 + 4i and the
                        // address at 16 + 4i.
                        if (m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION) //ADPD Application
                        {
                            initRegaddrVal = 16;
                            pos = 14;
                        }
                        // Temperature values start at byte 14. Its records go through the 4-byte
                        // branch, so no address is read from the packet.
                        if (m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
                        {
                            pos = 14;
                        }
                        try
                        {
                            for (int i = 0; i < regCount; i++)
                            {
                                // Reads a one-byte value at pos + 4i and a one-byte address at 13
                                // + 4i. With pos at 12, record 1 takes its value from byte 16 and
                                // its address from byte 17.
                                if ((m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION) || (m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)) // For ADXL we have only 1 byte address and 1 byte data. So the offsets are different as compared to other applications
                                {
                                    initRegaddrVal = 13;
                                    regValue = (parsedData[pos + (i * stride)]);
                                    regAddr = (parsedData[initRegaddrVal + (i * stride)]);
                                }
                                else if ((m2m2CommandSerializerInst.ApplicationType == 0)
                                    || (m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.USER0_CONFIG_APPLICATION)
                                    || (m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                                    || (m2m2CommandSerializerInst.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION))
                                {
                                    // These types carry a full 32-bit little-endian value and no
                                    // address field, so bytes 0x10, 0x27, 0x00, 0x00 give 10000.
                                    // The key is the running regAddr: 0, 1, 2 on the first packet,
                                    // then continuing from 3 on the next packet of the same read.
                                    regValue = (int)(((parsedData[pos + (i * stride) + 0]) & 0x00FF) | ((parsedData[pos + (i * stride) + 1] << 8) & 0xFF00)
                                               | ((parsedData[pos + (i * stride) + 2] << 16) & 0xFF0000) | ((parsedData[pos + (i * stride) + 3] << 24) & 0xFF000000));
                                }
                                else
                                {
                                    // The default and ADPD layouts read both a 16-bit
                                    // little-endian value and a 16-bit address from the packet.
                                    regValue = ((parsedData[pos + (i * stride)]) & 0x00FF) | ((parsedData[pos + ((i * stride) + 1)] << 8) & 0xFF00);
                                    regAddr = ((parsedData[initRegaddrVal + (i * stride)]) & 0x00FF) | ((parsedData[initRegaddrVal + (i * stride) + 1] << 8) & 0xFF00);
                                }
                                // Keys must be unique within the packet. A repeat throws into the
                                // inner catch, which stops the loop but keeps the records decoded
                                // so far.
                                regread_data.Add(regAddr, regValue);
                                // The increment only matters for the 4-byte branch, because the
                                // other branches overwrite regAddr from the packet on the next
                                // record.
                                regAddr++;
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Exception in Parse_DCBRead_Resp : " + e.ToString());
                        }
                    }
                }
                // Merging into the field accumulates records across packets. An address already
                // present from an earlier packet makes Add throw into the outer catch, which skips
                // the report for this packet.
                foreach (KeyValuePair<int, int> kvp in regread_data)
                {
                    this.regread_data.Add(kvp.Key, kvp.Value);
                }
                // Every read with a nonzero packet count advances the iteration counter. A packet
                // count of 0 keeps the counter at 0, so the report below fires on that packet.
                if (dcb_read_iteration_counter > 0)
                {
                    dcb_read_iteration++;
                    dcb_read_count--;
                }
                // With a packet count of 3, the iteration goes from 0 to 1, 1 to 2 and 2 to 3 over
                // three packets. Only the third packet reports the combined dictionary, together
                // with that packet's own status.
                if (dcb_read_iteration_counter == dcb_read_iteration)
                {
                    outputValues.Add(status);
                    outputValues.Add(this.regread_data);
                    if (OnDCBReadResp_Received != null)
                    {
                        OnDCBReadResp_Received(outputValues);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in ParseClockCalibResp API = " + e);
            }
        }
        /// <summary>
        /// Forwards an SDK write result as a one-element list to OnDCBWriteResp_Received.
        /// </summary>
        public void Parse_DCBWrite_Resp(Boolean status)
        {
            List<object> outputValues = new List<object>();
            try
            {
                outputValues.Add(status);
                if (OnDCBWriteResp_Received != null)
                {
                    OnDCBWriteResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_DCBWrite_Resp API = " + e);
            }
        }

        /// <summary>
        /// In the raw-packet form, status is true only when byte 8 is the config-write response and
        /// byte 9 is 151; any other command code reports false. A packet too short to reach these
        /// bytes throws into the catch, and no event is raised.
        /// </summary>
        public void Parse_DCBWrite_Resp(byte[] parsedData)
        {
            List<object> outputValues = new List<object>();
            Boolean status = false;
            try
            {
                if (parsedData[8] == (byte)ADP_PM_SYS_MSGS.PM_SYS_COMMAND_DCB_CONFIG_WRITE_RESP)
                {
                    if (parsedData[9] == 151) { status = true; } else if (parsedData[9] != 151) { status = false; }
                }
                else
                {
                    status = false;
                }
                outputValues.Add(status);
                if (OnDCBWriteResp_Received != null)
                {
                    OnDCBWriteResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_DCBWrite_Resp API = " + e);
            }
        }
        /// <summary>
        /// Forwards an SDK erase result, as passed by m2m2_DCB_ERASE_REQ, as a one-element list to
        /// OnDCBEraseResp_Received.
        /// </summary>
        public void Parse_DCBErase_Resp(Boolean status)
        {
            List<object> outputValues = new List<object>();
            try
            {
                outputValues.Add(status);
                if (OnDCBEraseResp_Received != null)
                {
                    OnDCBEraseResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_DCBErase_Resp API = " + e);
            }
        }

        /// <summary>
        /// Uses the same success rule as the write packet, but checks against the config-delete
        /// response code.
        /// </summary>
        public void Parse_DCBErase_Resp(byte[] parsedData)
        {
            List<object> outputValues = new List<object>();
            Boolean status = false;
            try
            {
                if (parsedData[8] == (byte)ADP_PM_SYS_MSGS.PM_SYS_COMMAND_DCB_CONFIG_DELETE_RESP)
                {
                    if (parsedData[9] == 151) { status = true; } else if (parsedData[9] != 151) { status = false; }
                }
                else
                {
                    status = false;
                }
                outputValues.Add(status);
                if (OnDCBEraseResp_Received != null)
                {
                    OnDCBEraseResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_DCBErase_Resp API = " + e);
            }
        }

        /// <summary>
        /// Stores the count in fs_logInfo before raising the event, so the stored value is updated
        /// even when no handler is attached.
        /// </summary>
        public void Parse_FSFileCount_Resp(ushort maxCountValue)
        {
            List<object> outputValues = new List<object>();
            try
            {
                int clockval = maxCountValue;
                outputValues.Add(clockval);
                fs_logInfo.FS_File_Count = clockval;
                Console.WriteLine("File count in FS : " + clockval);
                if (OnFSFileCountResp_Received != null)
                {
                    OnFSFileCountResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_FSFileCount_Resp API = " + e);
            }
        }
        /// <summary>
        /// A packet whose byte 8 is not the count response still stores and reports a count of 0.
        /// </summary>
        public void Parse_FSFileCount_Resp(Byte[] m2m2Packet)
        {
            int offset = 8;
            List<object> outputValues = new List<object>();
            try
            {
                int maxCountValue = 0;
                if (m2m2Packet[8] == (byte)FS_APP_COMMAND.SYS_FS_COUNT_RESP)
                {
                    // The count is little-endian, so bytes 10 = 0x2C and 11 = 0x01 give 300.
                    maxCountValue = ((m2m2Packet[10] & 0x00FF) | ((m2m2Packet[11] << 8) & 0xFF00));
                }
                Boolean responseStatus = Convert.ToBoolean(m2m2Packet[offset] == (byte)FS_APP_COMMAND.SYS_FS_COUNT_RESP);

                outputValues.Add(maxCountValue);
                fs_logInfo.FS_File_Count = maxCountValue;
                Console.WriteLine("File count in FS : " + maxCountValue);
                if (OnFSFileCountResp_Received != null)
                {
                    OnFSFileCountResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_FSFileCount_Resp API = " + e);
            }
        }

        /// <summary>
        /// Widening to long lets available memory go negative instead of wrapping when used exceeds
        /// total; for example, total 1000 and used 400 give 600. The event list carries total, used
        /// and the separately supplied free value. The computed available memory is only stored in
        /// fs_logInfo.
        /// </summary>
        public void Parse_FSVolume_Resp(uint totalMemory, uint usedMemory, ushort freeMemory)
        {
            List<object> outputValues = new List<object>();
            try
            {
                long FS_total_memory = totalMemory;
                long FS_used_memory = usedMemory;
                long FS_free_memory = freeMemory;
                long availableMemory = FS_total_memory - FS_used_memory;
                Console.WriteLine("FS_USED_MEMORY " + FS_used_memory.ToString());

                outputValues.Add(FS_total_memory);
                outputValues.Add(FS_used_memory);
                outputValues.Add(FS_free_memory);
                fs_logInfo.FS_TOTAL_MEMORY = FS_total_memory;
                fs_logInfo.FS_USED_MEMORY = FS_used_memory;
                fs_logInfo.FS_FREE_MEMORY = FS_free_memory;
                fs_logInfo.FS_AVAILABLE_MEMORY = availableMemory;
                if (OnFSVolumeInfoResp_Received != null)
                {
                    OnFSVolumeInfoResp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_FSVolume_Resp API = " + e);
            }
        }

        /// <summary>
        /// Records the resume position in fs_resume_debuginfo and logs it. No event is raised.
        /// </summary>
        public void Parse_FSResumeDebugInfo_Resp(byte pageChunkNumber, ushort pageNumber, string fileName)
        {
            try
            {
                fs_resume_debuginfo.Page_chunk_number = pageChunkNumber;
                fs_resume_debuginfo.Page_number = pageNumber;
                fs_resume_debuginfo.File_name = fileName;
                Console.WriteLine("FS Resume Debug Info : " +
                    "Page_Chunk_Number - " + pageChunkNumber +
                    " Page_Number - " + pageNumber +
                    " File_Name - " + fileName);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_FSResumeDebugInfo_Resp API = " + e);
            }
        }

        /// <summary>
        /// Builds a uint address-to-value map from the SDK result and raises it, logging the first
        /// two values as HW ID and Exp ID. A repeated address throws into the catch and no event is
        /// raised; a Value array with fewer than two elements has the same effect.
        /// </summary>
        public void Parse_LT_User0_Lcfg_ReadRegiser_Resp(CSharpSdkWrapper.Registers regInfo)
        {
            try
            {
                List<object> outputValues = new List<object>();
                Dictionary<uint, uint> regread_data = new Dictionary<uint, uint>();
                for (int i = 0; i < regInfo.length; i++)
                {
                    regread_data.Add((uint)regInfo.address[i], (uint)regInfo.Value[i]);
                }
                uint HWID = (uint)regInfo.Value[0];
                uint EXPID = (uint)regInfo.Value[1];

                Console.WriteLine("User0 Lcfg HW ID: " + HWID + " Exp ID " + EXPID);

                outputValues.Add(regread_data);
                if (OnLowTouch_User0_Lcfg_ReadRegiser_Resp_Received != null)
                {
                    OnLowTouch_User0_Lcfg_ReadRegiser_Resp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_LT_User0_Lcfg_ReadRegiser_Resp API = " + e);
            }
        }

        /// <summary>
        /// In the raw layout, the record count is at byte 10, followed by 5-byte records. Each
        /// record has a 1-byte address at 11 + 5i and a 16-bit little-endian value at 12 + 5i, and
        /// its remaining two bytes are not read.
        /// </summary>
        public void Parse_LT_User0_Lcfg_ReadRegiser_Resp(byte[] parsedData)
        {
            try
            {
                List<object> outputValues = new List<object>();
                Dictionary<uint, uint> regread_data = new Dictionary<uint, uint>();
                int initRegaddrVal = 11;
                int pos = 12;
                int regCount = parsedData[10];
                int stride = 5;

                for (int i = 0; i < regCount; i++)
                {
                    uint regAddr = parsedData[initRegaddrVal + i * stride];
                    // For example, bytes 0x34 and 0x12 at 12 + 5i give 0x1234.
                    uint regValue = parsedData[pos + (i * stride)] + (((UInt32)parsedData[pos + (i * stride) + 1]) << 8);
                    Console.WriteLine("User0 Lcfg Read Data: " + regAddr + " " + regValue);
                    regread_data.Add(regAddr, regValue);
                }

                // Bytes 12-13 and 17-18 are the values of records 0 and 1, so HWID and EXPID are
                // those first two values. They are read even when the count is below two.
                uint HWID = ((UInt32)parsedData[12]) + (((UInt32)parsedData[13]) << 8);
                uint EXPID = ((UInt32)parsedData[17]) + (((UInt32)parsedData[18]) << 8);

                Console.WriteLine("User0 Lcfg HW ID: " + HWID + " Exp ID " + EXPID);

                outputValues.Add(regread_data);
                if (OnLowTouch_User0_Lcfg_ReadRegiser_Resp_Received != null)
                {
                    OnLowTouch_User0_Lcfg_ReadRegiser_Resp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_LT_User0_Lcfg_ReadRegiser_Resp API = " + e);
            }
        }

        /// <summary>
        /// Reports the single state byte at index 10 as an int.
        /// </summary>
        public void Parse_LT_User0_Config_App_State_Resp(byte[] parsedData)
        {
            try
            {
                List<object> outputValues = new List<object>();
                int value = parsedData[10];

                Console.WriteLine("User0 Config App State Data: " + value);

                outputValues.Add(value);
                if (OnLowTouch_User0_Config_AppState_Resp_Received != null)
                {
                    OnLowTouch_User0_Config_AppState_Resp_Received(outputValues);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_LT_User0_Lcfg_ReadRegiser_Resp API = " + e);
            }
        }

        /// <summary>
        /// Queries the per-application presence bytes into a 20-byte unmanaged buffer and adds one
        /// entry per name, pairing the i-th name with the i-th byte. A true return means only that
        /// no exception occurred; the SDK's own status does not affect the result.
        /// </summary>
        public bool m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ(ref Dictionary<string, int> dcb_status)
        {
            try
            {
                // The name order must match the byte order the SDK writes. With fourteen names,
                // size1 must be at least 14, or indexing arr1 throws and the method returns false.
                string[] applications = { "GENERAL_BLOCK", "AD5940", "ADPD", "ADXL", "PPG", "ECG", "EDA", "AD7156", "PEDOMETER", "TEMPERATURE", "WRIST_DETECT", "UI_CONFIG", "USER0", "ADP5360" };

                bool status = false;
                byte size1 = 0;

                // The SDK writes into this buffer and reports how many bytes it used through
                // size1.
                IntPtr ptr = Marshal.AllocHGlobal(20);

                status = sdk_inst.sdk_pm_dcb_querey_status(ptr, ref size1);
                byte[] arr1 = new byte[size1];

                // Only size1 bytes are copied, so arr1 is exactly as long as the SDK's answer.
                Marshal.Copy(ptr, arr1, 0, size1);

                for (int i = 0; i < applications.Length; i++)
                {
                    // A dictionary that already holds any of these names throws on Add, and the
                    // method returns false.
                    dcb_status.Add(applications[i], arr1[i]);
                }
                Marshal.FreeHGlobal(ptr);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ() = " + e);
            }
            return false;
        }
        /// <summary>
        /// Runs the same query but passes the copied bytes and their count to Parse_DCBStatus_Resp
        /// instead of filling a caller's dictionary.
        /// </summary>
        public bool m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ(object app = null)
        {
            try
            {
                bool status = false;
                byte size1 = 0;

                IntPtr ptr = Marshal.AllocHGlobal(20);

                status = sdk_inst.sdk_pm_dcb_querey_status(ptr, ref size1);
                byte[] arr1 = new byte[size1];

                Marshal.Copy(ptr, arr1, 0, size1);

                Parse_DCBStatus_Resp(arr1, size1);
                Marshal.FreeHGlobal(ptr);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ() = " + e);
            }
            return false;
        }

        /// <summary>
        /// Maps m2m2_cmd.ApplicationType to a sensor and asks the SDK to delete that sensor's
        /// stored configuration. The result is reported through Parse_DCBErase_Resp and returned. A
        /// type with no branch leaves status false, which is reported and returned.
        /// </summary>
        public bool m2m2_DCB_ERASE_REQ(object app = null)
        {
            try
            {
                bool status = false;
                // EDA and BIA pass a flag taken from dcbApplicationState, while the other sensors
                // call the single-argument form.
                DCB_DATA_FLAG flag = DCB_DATA_FLAG.DCB_APPLICATION_LCFG_ENABLE;
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION) //ADPD Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.ADPD4000);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.LOWTOUCH_APPLICATION) //LOWTOUCH Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.LOW_TOUCH);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.GEN_BLOCK_APPLICATION) //GEN BLOCK Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.GEN_BLOCK);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION) //ADXL Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.ADXL);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION) //AD7156 Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.AD7156);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION) //ECG Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.ECG);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION) //EDA Application
                {
                    flag = (DCB_DATA_FLAG)dcbApplicationState;
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.EDA, flag);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION) //PPG Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.PPG);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION) //BIA Application
                {
                    flag = (DCB_DATA_FLAG)dcbApplicationState;
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.BIA, flag);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION) //PM Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.PM);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADP5360_APPLICATION) //ADP5360 Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.ADP5360);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.USER0_CONFIG_APPLICATION) //USER0 CONFIG Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.USER_CONFIG_0);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION) //Temperature Application
                {
                    status = sdk_inst.sdk_dcb_deleteConfig(Sensors.TEMPERATURE);
                }
                Parse_DCBErase_Resp(status);
                return status;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m2_PM_SYS_COMMAND_DCB_ERASE_REQ() = " + e);
            }
            return false;
        }

        /// <summary>
        /// Preallocates 230-entry address and value arrays for the SDK to fill and reads the
        /// configuration of the sensor that matches m2m2_cmd.ApplicationType. The result goes to
        /// the structured Parse_DCBRead_Resp. Returns true whenever no exception occurs, regardless
        /// of what the SDK read.
        /// </summary>
        public bool m2m2_DCB_READ_REQ(object app = null)
        {
            try
            {
                CSharpSdkWrapper.DCBRegisters regInfo = new CSharpSdkWrapper.DCBRegisters();
                // 230 is the capacity handed to the SDK; the parser reads only regInfo.length
                // entries of it.
                regInfo.address = new int[230];
                regInfo.Value = new int[230];
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION) //ADPD Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.ADPD4000, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.LOWTOUCH_APPLICATION) //LOWTOUCH Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.LOW_TOUCH, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION) //ADXL Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.ADXL, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION) //AD7156 Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.AD7156, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION) //ECG Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.ECG, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION) //EDA Application
                {
                    // EDA and BIA reads carry dcbApplicationState in regInfo.state before calling
                    // the SDK.
                    regInfo.state = (DCB_DATA_FLAG)dcbApplicationState;
                    sdk_inst.sdk_DCB_Read(Sensors.EDA, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION) //PPG Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.PPG, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION) //BIA Application
                {
                    regInfo.state = (DCB_DATA_FLAG)dcbApplicationState;
                    sdk_inst.sdk_DCB_Read(Sensors.BIA, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION) //PM Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.PM, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADP5360_APPLICATION) //ADP5360 Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.ADP5360, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.USER0_CONFIG_APPLICATION) //USER0 CONFIG Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.USER_CONFIG_0, ref regInfo);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION) //Temperature Application
                {
                    sdk_inst.sdk_DCB_Read(Sensors.TEMPERATURE, ref regInfo);
                }
                // Types without a branch here, including GEN_BLOCK_APPLICATION which erase does
                // handle, pass regInfo to the parser without any SDK read.
                Parse_DCBRead_Resp(regInfo);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in m2m2_DCB_READ_REQ() = " + e);
            }
            return false;
        }
    }
}
