/*
 * Turns host requests into calls on the SDK wrapper `sdk_inst`, covering two areas: writing device
 * configuration blocks (DCB) from raw byte payloads, and driving the device file system (status,
 * subscribe, log start/stop/append, listing, download, format). Many methods choose their action
 * from the shared `m2m2_cmd.ApplicationType`, so the caller must set it before calling them.
 * Results go back to the rest of the class in three ways: shared flags such as `is_fs_started`,
 * `is_force_stop` and `is_status_failed`; the `Parse_*_Resp` methods; and the
 * `fslsCb`/`fsstreamCb` callbacks. Every method catches any exception, logs it to the console and
 * returns false. Otherwise most return true whatever the SDK reported; the DCB write, reset and
 * format methods instead return the SDK result.
 */
using System;
using System.Windows;
using System.IO;


namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass : IDisposable
    {
        #region DCB APIs

        /// <summary>
        /// Decodes a raw byte payload into `DCBRegisters` and writes it with `sdk_DCB_Write` to the
        /// `Sensors` target that matches the current application type. `DCBRegisters` holds
        /// parallel `address` and `Value` arrays, and the record layout differs by application.
        /// Hand-decoded multi-byte fields are little-endian. If no application type matches,
        /// nothing is written, and `Parse_DCBWrite_Resp` still runs with false.
        /// </summary>
        public bool m2m2_DCB_WRITE_REQ(object dcb_write_info)
        {
            try
            {
                bool sdk_status = false;
                // The argument must be a `byte[]`. Any other type throws `InvalidCastException`,
                // which the catch below turns into a false return, and `Parse_DCBWrite_Resp` is
                // then not called.
                byte[] dcb_write_info_arr = (byte[])dcb_write_info;
                CSharpSdkWrapper.DCBRegisters dcb_Registers = new CSharpSdkWrapper.DCBRegisters();
                // Fixed capacity of 230 entries. A payload that decodes to more records throws
                // `IndexOutOfRangeException` partway through. That exception is caught, the method
                // returns false, and nothing is written.
                dcb_Registers.address = new int[230];
                dcb_Registers.Value = new int[230];
                UInt16 indexCount = 0;
                byte stream = 0;
                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                {
                    // ADPD layout: byte 0 is the length, bytes 2–3 are the little-endian packet
                    // count, and 4-byte records start at byte 4. For example, bytes 0x05 0x00 give
                    // `numPackets` 5.
                    dcb_Registers.numPackets = (short)(dcb_write_info_arr[2] | dcb_write_info_arr[3] << 8);

                    // Each record is a 16-bit value followed by a 16-bit address. Record bytes 34
                    // 12 00 01 give `val` 0x1234 and `offset` 0x0100. Reading `i+3` means the
                    // bytes after the header must be a multiple of 4; a trailing partial record
                    // throws and is caught.
                    for (int i = 4; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt16 val = (UInt16)(dcb_write_info_arr[i] | (dcb_write_info_arr[i + 1] << 8));
                        UInt16 offset = (UInt16)(dcb_write_info_arr[i + 2] | (dcb_write_info_arr[i + 3] << 8));
                        dcb_Registers.address[indexCount] = offset;
                        dcb_Registers.Value[indexCount] = val;
                        indexCount++;
                    }
                    // The length sent to the SDK is byte 0 of the payload, not the number of
                    // decoded records.
                    dcb_Registers.length = dcb_write_info_arr[0];
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.ADPD4000, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
                {
                    // Temperature layout: the same header as ADPD, but each 4-byte word after byte
                    // 4 is one 32-bit value with address 0. `BitConverter` uses host byte order,
                    // so on a little-endian host the bytes 01 00 00 00 read as 1.
                    dcb_Registers.numPackets = (short)(dcb_write_info_arr[2] | dcb_write_info_arr[3] << 8);
                    for (int i = 4; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt32 val = BitConverter.ToUInt32(dcb_write_info_arr, i);
                        dcb_Registers.address[indexCount] = 0;
                        dcb_Registers.Value[indexCount] = (int)val;
                        indexCount++;
                    }
                    dcb_Registers.length = (int)indexCount;
                    // The final length comes from byte 0 of the payload; this assignment replaces
                    // the record count stored on the line above.
                    dcb_Registers.length = dcb_write_info_arr[0];
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.TEMPERATURE, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.GEN_BLOCK_APPLICATION)
                {
                    // Generic-block layout: the same header, with 32-bit words from byte 4. Unlike
                    // the temperature branch, a trailing fragment shorter than 4 bytes does not
                    // throw; it is packed into one last value.
                    int param_size = 4;
                    dcb_Registers.numPackets = (short)(dcb_write_info_arr[2] | dcb_write_info_arr[3] << 8);

                    for (int i = param_size; i < dcb_write_info_arr.Length; i += param_size)
                    {
                        // The number of bytes left from `i` decides whether a full 32-bit word can
                        // be read.
                        int diff_arr_len = dcb_write_info_arr.Length - i;
                        if (diff_arr_len >= param_size)
                        {
                            UInt32 val = BitConverter.ToUInt32(dcb_write_info_arr, i);
                            dcb_Registers.address[indexCount] = 0;
                            dcb_Registers.Value[indexCount] = (int)val;
                        }
                        else
                        {
                            UInt32 val = 0;
                            int k = 0;
                            for (int j = i; j < dcb_write_info_arr.Length; j++)
                            {
                                // Packs the remaining bytes little-endian, with `k` stepping 0, 8,
                                // 16. A 2-byte tail AA BB becomes 0xBBAA, and a 1-byte tail 07
                                // becomes 7.
                                val |= (UInt32)(dcb_write_info_arr[j] << k);
                                k += 8;
                            }
                            dcb_Registers.address[indexCount] = 0;
                            dcb_Registers.Value[indexCount] = (int)val;
                        }
                        indexCount++;
                    }
                    dcb_Registers.length = dcb_write_info_arr[0];
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.GEN_BLOCK, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.LOWTOUCH_APPLICATION)
                {
                    // LowTouch layout: there is no header to read. Records start at byte 2, each a
                    // 16-bit value then a 16-bit address, and the length sent is the record count.
                    // A 10-byte payload yields two records.
                    for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt16 val = (UInt16)(dcb_write_info_arr[i] | (dcb_write_info_arr[i + 1] << 8));
                        UInt16 offset = (UInt16)(dcb_write_info_arr[i + 2] | (dcb_write_info_arr[i + 3] << 8));
                        dcb_Registers.address[indexCount] = offset;
                        dcb_Registers.Value[indexCount] = val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.LOW_TOUCH, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    // ADXL layout: 4-byte strides starting at byte 2, but only the first two bytes
                    // of each stride are used, value then address. Bytes `i+2` and `i+3` are
                    // ignored. Because only `i+1` is read, a final stride of just two bytes still
                    // decodes.
                    for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt16 val = (UInt16)(dcb_write_info_arr[i + 0]);
                        UInt16 offset = (UInt16)(dcb_write_info_arr[i + 1]);
                        dcb_Registers.address[indexCount] = offset;
                        dcb_Registers.Value[indexCount] = val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.ADXL, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)
                {
                        // AD7156 uses the same layout as ADXL: in each 4-byte stride, byte `i` is
                        // the value and byte `i+1` is the address.
                        for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        byte val = (byte)(dcb_write_info_arr[i + 0]);
                        byte offset = (byte)(dcb_write_info_arr[i + 1]);
                        dcb_Registers.address[indexCount] = offset;
                        dcb_Registers.Value[indexCount] = val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.AD7156, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    // ECG uses the LowTouch layout: 16-bit value then 16-bit address from byte 2,
                    // with the length equal to the record count.
                    for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt16 val = (UInt16)(dcb_write_info_arr[i] | (dcb_write_info_arr[i + 1] << 8));
                        UInt16 offset = (UInt16)(dcb_write_info_arr[i + 2] | (dcb_write_info_arr[i + 3] << 8));
                        dcb_Registers.address[indexCount] = offset;
                        dcb_Registers.Value[indexCount] = val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.ECG, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    // EDA layout: the last byte is a `DCB_DATA_FLAG` that selects the record
                    // format. The loop bounds of `Length - 1` keep that byte out of the records.
                    // Any flag other than LCFG or DCFG decodes no records, yet a write with length
                    // 0 still goes out.
                    dcb_Registers.state = (DCB_DATA_FLAG)dcb_write_info_arr[dcb_write_info_arr.Length - 1];
                    if (dcb_Registers.state == (DCB_DATA_FLAG.DCB_APPLICATION_LCFG_ENABLE))
                    {
                        // LCFG records start at byte 4 and are 4 bytes each: a 16-bit value then a
                        // 16-bit address.
                        for (int i = 4; i < dcb_write_info_arr.Length - 1; i += 4)
                        {
                            UInt16 val = (UInt16)(dcb_write_info_arr[i] | (dcb_write_info_arr[i + 1] << 8));
                            UInt16 offset = (UInt16)(dcb_write_info_arr[i + 2] | (dcb_write_info_arr[i + 3] << 8));
                            dcb_Registers.address[indexCount] = offset;
                            dcb_Registers.Value[indexCount] = val;
                            indexCount++;
                        }
                    }
                    else if (dcb_Registers.state == (DCB_DATA_FLAG.DCB_APPLICATION_DCFG_ENABLE))
                    {
                        // DCFG records are 8 bytes each: a 32-bit little-endian address, then a
                        // 32-bit value. Bytes 10 00 00 00 05 00 00 00 give address 0x10 and value
                        // 5. Bytes 2–3 are skipped here and are not read.
                        for (int i = 4; i < dcb_write_info_arr.Length - 1; i += 8)
                        {
                            UInt32 offset = (UInt32)(dcb_write_info_arr[i] | (dcb_write_info_arr[i + 1] << 8) | (dcb_write_info_arr[i + 2] << 16) | (dcb_write_info_arr[i + 3] << 24));
                            UInt32 val = (UInt32)(dcb_write_info_arr[i + 4] | (dcb_write_info_arr[i + 5] << 8) | (dcb_write_info_arr[i + 6] << 16) | (dcb_write_info_arr[i + 7] << 24));
                            // Casting to `int` keeps the bit pattern, so an address or value above
                            // `int.MaxValue` is stored as a negative number.
                            dcb_Registers.address[indexCount] = (int)offset;
                            dcb_Registers.Value[indexCount] = (int)val;
                            indexCount++;
                        }
                    }

                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.EDA, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION)
                {
                    // PPG layout: 32-bit words start right at byte 2 with no header fields read,
                    // all with address 0. A short final word throws and is caught.
                    for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt32 val = BitConverter.ToUInt32(dcb_write_info_arr, i);
                        dcb_Registers.address[indexCount] = 0;
                        dcb_Registers.Value[indexCount] = (int)val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.PPG, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    // BCM uses the same flag byte as EDA, but its LCFG records are whole 32-bit
                    // values with address 0. DCFG records are 8-byte address/value pairs. The
                    // write targets `Sensors.BIA`.
                    dcb_Registers.state = (DCB_DATA_FLAG)dcb_write_info_arr[dcb_write_info_arr.Length - 1];

                    if (dcb_Registers.state == (DCB_DATA_FLAG.DCB_APPLICATION_LCFG_ENABLE))
                    {
                        for (int i = 4; i < dcb_write_info_arr.Length - 1; i += 4)
                        {
                            UInt32 val = BitConverter.ToUInt32(dcb_write_info_arr, i);
                            dcb_Registers.address[indexCount] = 0;
                            dcb_Registers.Value[indexCount] = (int)val;
                            indexCount++;
                        }
                    }
                    else if (dcb_Registers.state == (DCB_DATA_FLAG.DCB_APPLICATION_DCFG_ENABLE))
                    {
                        for (int i = 4; i < dcb_write_info_arr.Length - 1; i += 8)
                        {
                            UInt32 offset = (UInt32)(dcb_write_info_arr[i] | (dcb_write_info_arr[i + 1] << 8) | (dcb_write_info_arr[i + 2] << 16) | (dcb_write_info_arr[i + 3] << 24));
                            UInt32 val = (UInt32)(dcb_write_info_arr[i + 4] | (dcb_write_info_arr[i + 5] << 8) | (dcb_write_info_arr[i + 6] << 16) | (dcb_write_info_arr[i + 7] << 24));
                            dcb_Registers.address[indexCount] = (int)offset;
                            dcb_Registers.Value[indexCount] = (int)val;
                            indexCount++;
                        }
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.BIA, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PM_APPLICATION)
                {
                    // PM uses the ADXL layout: byte `i` is the value and byte `i+1` is the address
                    // in each 4-byte stride from byte 2.
                    for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt16 val = (UInt16)(dcb_write_info_arr[i + 0]);
                        UInt16 offset = (UInt16)(dcb_write_info_arr[i + 1]);
                        dcb_Registers.address[indexCount] = offset;
                        dcb_Registers.Value[indexCount] = val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.PM, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADP5360_APPLICATION)
                {
                    // ADP5360 also uses the ADXL byte-pair layout, with the record count as the
                    // length.
                    for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt16 val = (UInt16)(dcb_write_info_arr[i + 0]);
                        UInt16 offset = (UInt16)(dcb_write_info_arr[i + 1]);
                        dcb_Registers.address[indexCount] = offset;
                        dcb_Registers.Value[indexCount] = val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.ADP5360, ref dcb_Registers);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.USER0_CONFIG_APPLICATION)
                {
                    // User config 0 layout: 32-bit words from byte 2 with address 0, the same
                    // decoding as PPG.
                    for (int i = 2; i < dcb_write_info_arr.Length; i += 4)
                    {
                        UInt32 val = BitConverter.ToUInt32(dcb_write_info_arr, i);
                        dcb_Registers.address[indexCount] = 0;
                        dcb_Registers.Value[indexCount] = (int)val;
                        indexCount++;
                    }
                    dcb_Registers.length = indexCount;
                    sdk_status = sdk_inst.sdk_DCB_Write(Sensors.USER_CONFIG_0, ref dcb_Registers);
                }


                // Runs for every application type, including unmatched ones, where `sdk_status` is
                // still false.
                Parse_DCBWrite_Resp(sdk_status);

                return sdk_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_DCB_WRITE_REQ() = " + ex);
            }
            return false;
        }


        #endregion


        #region File System Related

        /// <summary>
        /// Reads the file-system status code and turns it into two flags. Both flags are cleared
        /// first so an earlier result cannot linger. Codes 0x04 or 78 set `is_fs_started`, codes
        /// 0x07 or 80 set `is_fs_not_started`, and any other code leaves both false. The method
        /// returns true whenever the SDK call completes, so callers must inspect the flags rather
        /// than the return value.
        /// </summary>
        public bool m2m_FS_STATUS_REQ(object app = null)
        {
            try
            {
                byte fs_status = 0;
                fs_status = sdk_inst.sdk_fsStatus();
                is_fs_started = false;
                is_fs_not_started = false;
                if (fs_status == 0x04 || fs_status == 78)
                {
                    is_fs_started = true;
                }
                else if (fs_status == 0x07 || fs_status == 80)
                {
                    is_fs_not_started = true;
                }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_FS_STATUS_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// The SDK reports through a `ref` argument whether the configuration file exists, and that
        /// answer is copied into `is_lt_file_found`. The method's return value only says the call
        /// completed without an exception.
        /// </summary>
        public bool m2m_FS_LT_FILE_FOUND_REQ(object app = null)
        {
            try
            {
                bool lt_file = false;
                sdk_inst.sdk_fs_find_configFile(ref lt_file);
                is_lt_file_found = lt_file;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_FS_LT_FILE_FOUND_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Deletes the configuration file through the SDK. The returned status byte is not
        /// examined: whenever the call returns without throwing, `is_LTFileDeleted` is set and
        /// `Status_Callback` receives `LT_FILE_DELETED`. The `?.` skips the callback when no
        /// handler is attached.
        /// </summary>
        public bool m2m2_FS_DELETE_CONFIG_FILE_REQ(object app = null)
        {
            try
            {
                byte fs_status = 0;
                fs_status = sdk_inst.sdk_fs_DeleteConfigFIle();
                is_LTFileDeleted = true;
                Status_Callback?.Invoke(Status.LT_FILE_DELETED);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_DELETE_CONFIG_FILE_REQ() = " + ex);
            }
            return false;
        }


        /// <summary>
        /// Subscribes the current application's data stream to file-system logging by mapping
        /// `ApplicationType` to an `fs_ENUM_STREAM` value. An unmatched application type subscribes
        /// to nothing, and `status` stays false. The SDK result ends up in `is_status_failed`, and
        /// the method returns true unless an exception occurs.
        /// </summary>
        public bool m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ(object app = null)

        {
            try
            {
                bool status = false;

                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                {
                    ushort startAddr = 0xC211;
                    // For ADPD, the stream enum value is computed from the serializer's stream
                    // address: address minus 0xC211, plus 16. An address of 0xC213 gives 2 + 16 =
                    // 18, which is cast straight to `fs_ENUM_STREAM`.
                    int transferStreamInstance = m2m2CommandSerializerInst.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM - startAddr + 16;
                    status = sdk_inst.sdk_fs_subscribe((fs_ENUM_STREAM)transferStreamInstance);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SQI_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.SQI_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.ADXL_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.AD7156_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.EDA_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.ECG_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION)
                {
                    sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.PPG_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.SYNCPPG_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AGC_APPLICATION)
                {
                    sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.DYNAMIC_AGC_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.STATIC_AGC_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.STATIC_AGC_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADP_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.BATTERY_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.TEMPERATURE_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.PEDOMETER_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.HRV_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.HRV_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.BIA_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_ALGO_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.BIA_ALGO_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.MD_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.MD_STREAM);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.RR_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.RR_STREAM);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORSWO2_APPLICATION)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.SWO2_STREAM);
                }
                // Copies the SDK result of the branch taken into the shared field; callers must
                // read it there, because the method's own return value is true.
                is_status_failed = status;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ() = " + ex);
            }
            return false;
        }


        /// <summary>
        /// Subscribes one of five fixed temperature-stream slots. The argument must be a boxed
        /// `ushort`: a boxed `int` with the same number fails to unbox, is caught, and gives false.
        /// Slot values other than the five listed subscribe to nothing and store false in
        /// `is_status_failed`.
        /// </summary>
        public bool m2m_TEMP_STREAM_FS_SUBSCRIBE_REQ_WATCH(object slot)

        {
            try
            {
                UInt16 transferStreamInstance = (ushort)slot;
                bool status = false;
                // Each slot number is matched exactly, for example 0xC406 maps to
                // `TEMPERATURE_Stream`. The unsubscribe method below uses the same table, so add
                // any new slot to both.
                if (transferStreamInstance == 0xC818)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.TEMP3_STREAM);
                }
                else if (transferStreamInstance == 0xC406)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.TEMPERATURE_Stream);
                }
                else if (transferStreamInstance == 0xC81F)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.TEMP10_STREAM);
                }
                else if (transferStreamInstance == 0xC820)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.TEMP11_STREAM);
                }
                else if (transferStreamInstance == 0xC821)
                {
                    status = sdk_inst.sdk_fs_subscribe(fs_ENUM_STREAM.TEMP12_STREAM);
                }

                is_status_failed = status;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_TEMP_STREAM_FS_SUBSCRIBE_REQ_WATCH() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Mirror of the temperature subscribe method: the same five slot values map to the same
        /// streams. The SDK return is ignored, and the method returns true for unknown slots too.
        /// </summary>
        public bool m2m_TEMP_STREAM_FS_UNSUBSCRIBE_REQ_WATCH(object slot)
        {
            try
            {
                UInt16 transferStreamInstance = (ushort)slot;
                if (transferStreamInstance == 0xC818)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.TEMP3_STREAM);
                }
                else if (transferStreamInstance == 0xC406)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.TEMPERATURE_Stream);
                }
                else if (transferStreamInstance == 0xC81F)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.TEMP10_STREAM);
                }
                else if (transferStreamInstance == 0xC820)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.TEMP11_STREAM);
                }
                else if (transferStreamInstance == 0xC821)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.TEMP12_STREAM);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_TEMP_STREAM_FS_UNSUBSCRIBE_REQ_WATCH() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Undoes the common subscribe method using the same `ApplicationType` table. It only
        /// cancels the intended stream if `ApplicationType` is unchanged since the subscribe call.
        /// SDK results are ignored, and unmatched types do nothing and still return true.
        /// </summary>
        public bool m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ(object app = null)

        {
            try
            {

                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                {
                    ushort startAddr = 0xC211;
                    // Uses the same address arithmetic as the subscribe path, so both compute the
                    // same ADPD stream enum.
                    int transferStreamInstance = m2m2CommandSerializerInst.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL_STREAM - startAddr + 16;
                    sdk_inst.sdk_fs_unsubscribe((fs_ENUM_STREAM)transferStreamInstance);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SQI_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.SQI_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.ADXL_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AD7156_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.AD7156_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.EDA_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.ECG_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.PPG_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.SYNCPPG_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.AGC_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.DYNAMIC_AGC_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.STATIC_AGC_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.STATIC_AGC_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.ADP_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.BATTERY_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.TEMPERATURE_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.PEDOMETER_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.HRV_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.HRV_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.BIA_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_ALGO_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.BIA_ALGO_Stream);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.MD_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.MD_STREAM);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.RR_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.RR_STREAM);
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORSWO2_APPLICATION)
                {
                    sdk_inst.sdk_fs_unsubscribe(fs_ENUM_STREAM.SWO2_STREAM);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Starts file-system logging and records known failures in shared flags.
        /// `FS_ERR_MAX_FILE_COUNT` sets both `is_force_stop` and `is_max_file_create`, and
        /// `FS_ERR_BATTERY_LOW` sets `is_fs_start_battery_low`. These flags are only ever set to
        /// true here, so whoever reads them must clear them. Any other status, including other
        /// errors, returns true with no flag change.
        /// </summary>
        public bool m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ(object app = null)

        {
            try
            {
                FSSTATUS status = sdk_inst.sdk_fs_logStart();
                if (status == FSSTATUS.FS_ERR_MAX_FILE_COUNT)
                {
                    is_force_stop = true;
                    is_max_file_create = true;
                }
                else if (status == FSSTATUS.FS_ERR_BATTERY_LOW)
                {
                    is_fs_start_battery_low = true;
                    Console.WriteLine("FS_ERR_BATTERY_LOW");
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Stops file-system logging. `FS_ERR_MEMORY_FULL` and `FS_ERR_LOG_FORCE_STOPPED` both set
        /// `is_force_stop`. `is_fs_started` is cleared after every stop call that does not throw,
        /// whatever the status, so a later status request is needed to learn the real device state.
        /// </summary>
        public bool m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ(object app = null)

        {
            try
            {
                FSSTATUS status = sdk_inst.sdk_fs_logStop();
                if (status == FSSTATUS.FS_ERR_MEMORY_FULL)
                {
                    is_force_stop = true;
                }
                else if (status == FSSTATUS.FS_ERR_LOG_FORCE_STOPPED)
                {
                    is_force_stop = true;
                }
                is_fs_started = false;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ() = " + ex);
            }
            return false;
        }


        /// <summary>
        /// Resumes logging into an existing log. Only `FS_ERR_MAX_FILE_COUNT` is checked, setting
        /// the same two flags as the start method. Battery-low and other errors are not turned into
        /// flags here.
        /// </summary>
        public bool m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_APPEND_REQ(object app = null)

        {
            try
            {
                FSSTATUS status = sdk_inst.sdk_fs_append();
                if (status == FSSTATUS.FS_ERR_MAX_FILE_COUNT)
                {
                    is_force_stop = true;
                    is_max_file_create = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_APPEND_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Reads the number of files on the device and hands it to `Parse_FSFileCount_Resp`, which
        /// handles presenting the count.
        /// </summary>
        public bool m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ(object app = null)

        {
            try
            {
                UInt16 file_count = 0;
                file_count = sdk_inst.sdk_get_fileCount();
                Parse_FSFileCount_Resp(file_count);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// The SDK fills total capacity, free space and stream count through `ref` arguments, and
        /// all three are passed together to `Parse_FSVolume_Resp`.
        /// </summary>
        public bool m2m_PM_SYS_CMD_FS_VOLUME_INFO_REQ(object app = null)

        {
            try
            {
                UInt32 totalCapacity = 0;
                UInt32 freeSpace = 0;
                UInt16 streamCount = 0;
                sdk_inst.sdk_getVolumeInfo(ref totalCapacity, ref freeSpace, ref streamCount);
                Parse_FSVolume_Resp(totalCapacity, freeSpace, streamCount);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_CMD_FS_VOLUME_INFO_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Unlike most methods here, this returns the SDK's flash-reset result directly, so false
        /// can mean either an SDK failure or a caught exception.
        /// </summary>
        public bool m2m_PM_SYS_CMD_FS_RESET_REQ(object app = null)

        {
            try
            {
                bool status = false;
                status = sdk_inst.sdk_pm_flashReset();
                return status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_CMD_FS_RESET_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Requests the file listing. The entries reach the class only through the `fslsCb`
        /// callback handed to the SDK; the return value just says the request was made without an
        /// exception.
        /// </summary>
        public bool m2m_PM_SYS_CMD_GET_FS_FILES_REQ(object app = null)

        {
            try
            {
                sdk_inst.sdk_fs_ls(fslsCb);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_CMD_GET_FS_FILES_REQ() = " + ex);
            }
            return false;
        }


        /// <summary>
        /// Formats the device file system and returns the SDK result directly, the same pattern as
        /// the reset method.
        /// </summary>
        public bool m2m_PM_SYS_CMD_FS_FORMAT_REQ(object app = null)
        {
            try
            {
                bool status = false;
                status = sdk_inst.sdk_fs_format();
                return status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_CMD_FS_FORMAT_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Downloads one named file. The argument must be a string or null, or the cast throws and
        /// gives false. The data arrives through `fsstreamCb`, the same callback the resume method
        /// passes, so any change to that handler affects both paths.
        /// </summary>
        public bool m2m_PM_SYS_CMD_GET_FS_STREAM_REQ(object file_name)

        {
            try
            {
                string name = (string)file_name;
                sdk_inst.sdk_fs_download_stream(name, fsstreamCb);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_CMD_GET_FS_STREAM_REQ() = " + ex);
            }
            return false;
        }

        /// <summary>
        /// Continues a stream download through the same `fsstreamCb` callback that the download
        /// method uses, so the handler must accept data from either call.
        /// </summary>
        public bool m2m_PM_SYS_CMD_FS_RESUME_REQ(object app = null)

        {
            try
            {
                sdk_inst.sdk_fs_resume_stream(fsstreamCb);

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_CMD_GET_FS_STREAM_REQ() = " + ex);
            }
            return false;
        }


        #endregion

    }
}
