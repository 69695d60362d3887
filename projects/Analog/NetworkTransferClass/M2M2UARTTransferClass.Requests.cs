/*
 * Turns GUI-side requests into device operations in two ways. The first group calls the SDK
 * wrapper `sdk_inst` directly. It unpacks boxed or byte-array payloads into typed arguments and
 * returns false, after printing to the console, when anything throws. The second group goes
 * through `COMMAND_REQ_API`: `Get_REQ_Delegate` picks a packet builder, and `SendRequest` encodes,
 * sends and waits for a reply, trying up to three times. The outcome is published through
 * `OnCommandResp_Received`. The shared `is_not_responding` flag, set after three silent attempts,
 * makes every later `COMMAND_REQ_API` call fail at once without sending. `Parse_DCBStatus_Resp`
 * turns a status reply into named per-block values for `Update_DCBStatus` and
 * `OnDCBStatusResp_Received`.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows;

using Analog.Generic;
namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// M2M2 UART Transfer Layer
    /// </summary>
    /// 
    public partial class M2M2UARTTransferClass : IDisposable
    {
        #region Public Methods
        #region Commands Request APIs
        /// <summary>
        /// Loads the power-management chip configuration by calling the SDK directly rather than by
        /// building a protocol packet; compare Load_ADP5360_Config, which goes through
        /// COMMAND_REQ_API. Returns the SDK result, or false if the call throws.
        /// </summary>
        public bool m2m_LOAD_ADP5360_CONFIG_REQ()
        {
            try
            {
                bool func_status = false;
                func_status = sdk_inst.sdk_adp5360_loadAdp5360Cfg();
                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_ENTER_BOOTLOADER_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// Fills bat_info by reference through the SDK. Returns true whenever the SDK call does not
        /// throw, so a true result says nothing about the content of the string.
        /// </summary>
        public bool m2m_GET_BATTERY_INFO(ref string bat_info)
        {
            try
            {
                sdk_inst.sdk_adp5360_get_battery_info(ref bat_info);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_PM_SYS_COMMAND_ENTER_BOOTLOADER_REQ() = " + ex);
                return false;
            }
        }
        /// <summary>
        /// The path depends on the current m2m2_cmd.ApplicationType: the SENSORADPDCL application
        /// uses the 4xxx loader with no device argument, and every other application maps the
        /// serializer's Dev_ID onto an SDK device id first.
        /// </summary>
        public bool m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ()
        {
            try
            {
                bool func_status = false;

                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                {
                    func_status = sdk_inst.sdk_adpd4xxx_load_config();
                }
                else
                {
                    SENSOR_ADPD_DEVICE_ID DeviceID;
                    if (m2m2CommandSerializerInst.Dev_ID == M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108)
                    {
                        DeviceID = SENSOR_ADPD_DEVICE_ID.ADPD_DEVICE_108;
                    }
                    else if (m2m2CommandSerializerInst.Dev_ID == M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_188)
                    {
                        DeviceID = SENSOR_ADPD_DEVICE_ID.ADPD_DEVICE_188;
                    }
                    else if (m2m2CommandSerializerInst.Dev_ID == M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_105)
                    {
                        DeviceID = SENSOR_ADPD_DEVICE_ID.ADPD_DEVICE_105;
                    }
                    else if (m2m2CommandSerializerInst.Dev_ID == M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD4000_DEVICE)
                    {
                        DeviceID = SENSOR_ADPD_DEVICE_ID.ADPDCL_DEVICE_4000;
                    }
                    else if (m2m2CommandSerializerInst.Dev_ID == M2M2CommandSerializer.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD4100_DEVICE)
                    {
                        // The 4100 serializer id is passed to the SDK as the same
                        // ADPDCL_DEVICE_4000 id as the 4000 device.
                        DeviceID = SENSOR_ADPD_DEVICE_ID.ADPDCL_DEVICE_4000;
                    }
                    else
                    {
                        // Any Dev_ID not matched above, including values outside the named
                        // members, loads the 107 configuration.
                        DeviceID = SENSOR_ADPD_DEVICE_ID.ADPD_DEVICE_107;
                    }
                    func_status = sdk_inst.sdk_adpd_load_config(DeviceID);
                }

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SENSOR_ADPD_COMMAND_LOAD_CFG_REQ() = " + ex);
                return false;
            }
        }
            /// <summary>
            /// clock is used only for the SENSORADPDCL application and must then be a boxed UInt16,
            /// because unboxing to any other type throws and the method returns false; other
            /// applications ignore it and run the SDK's own ADPD calibration.
            /// </summary>
            public bool m2m2_CLOCK_CAL_REQ_WATCH(Object clock)
            {
                try
                {
                bool func_status = false;

                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPDCL_APPLICATION)
                    {
                        // Only the low byte of the 16-bit value is kept; for example 300 (0x012C)
                        // becomes 44 (0x2C).
                        byte clk = (byte)(UInt16)clock;
                        
                            func_status = sdk_inst.sdk_clock_calibration(clk);
                        
              
                }
                    else
                    {
                        func_status = sdk_inst.sdk_adpd_clock_calibration();
                    }

                    return func_status;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error in m2m2_CLOCK_CAL_REQ_WATCH() = " + ex);
                    return false;
                }
            }

        /// <summary>
        /// Expects at least three bytes: byte 0 goes through unchanged as the first argument, and
        /// bytes 1 and 2 form the 16-bit enable value in the host byte order of BitConverter. For
        /// example, [5, 0x01, 0x00] gives (5, 1) on a little-endian machine. Shorter arrays throw
        /// and return false.
        /// </summary>
        public bool m2m2_SET_UC_HR_ENABLE_REQ(Object uc_hr_info)
        {
            try
            {
                byte[] temp = (byte[]) uc_hr_info;
                UInt16 uc_hr_enable = System.BitConverter.ToUInt16(temp, 1);
                sdk_inst.sdk_set_UC_HR_ENABLE(temp[0], uc_hr_enable);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_UC_HR_ENABLE_REQ() = " + ex);
                return false;
            }
        }

        public bool m2m_ADPD4k_SEND_SATURATION_COMMAND()
        {
            try
            {
                // slotSaturationBitValues is class state set elsewhere; whatever it holds at call
                // time is what the SDK receives.
                bool status = sdk_inst.sdk_set_saturation_enable(slotSaturationBitValues);
               return status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_UC_HR_ENABLE_REQ() = " + ex);
                return false;
            }
        }
        /// <summary>
        /// slotNum must be a boxed int, as unboxing straight to byte would throw; the value is then
        /// truncated to a byte, so 257 becomes slot 1. The slot info filled by the SDK is handed to
        /// getSlot_Parse, which produces the reply for the caller.
        /// </summary>
        public bool m2m2_SENSOR_ADPD_COMMAND_GET_SLOT_REQ(Object slotNum)
        {
            CSharpSdkWrapper.get_slot_info slot_info = new CSharpSdkWrapper.get_slot_info();
            try
            {
                int slotNumber = (int)slotNum;
                byte SLOTNumber = (byte)slotNumber;
                sdk_inst.getSlotAdpd4xxx(SLOTNumber, ref slot_info);

                getSlot_Parse(slot_info);

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SENSOR_ADPD_COMMAND_GET_SLOT_REQ() = " + ex);
                return false;
            }
        }
        /// <summary>
        /// TIAPower and LEDPower start at 0 and are passed to Get_Slot_Power_Pkts even when the SDK
        /// reports failure, so a failed read publishes zeros while the method returns the SDK's
        /// false.
        /// </summary>
        public bool m2m2_SENSOR_ADPD_COMMAND_GET_POWER_REQ(Byte lSlotNum)
        {
            try
            {
                bool func_status = false;
                Byte TIAPower = 0, LEDPower = 0;
                func_status = sdk_inst.sdk_adpd4xxx_getSlotPower(lSlotNum, ref TIAPower, ref LEDPower);
                Get_Slot_Power_Pkts(TIAPower, LEDPower);
                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SENSOR_ADPD_COMMAND_GET_POWER_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// The four arguments pass straight to setSlotAdpd4xxx; no range checking happens here.
        /// </summary>
        public bool m2m2_SENSOR_ADPD_SET_SELECTED_FORMAT(byte nSlotNum, byte nSlotEnableState, ushort nSlotFormat, byte nChannelNum)
        {
            try
            {
                bool func_status = false;
                func_status = sdk_inst.setSlotAdpd4xxx(nSlotNum, nSlotEnableState, nSlotFormat, nChannelNum);

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SENSOR_ADPD_SET_SELECTED_FORMAT() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// The optional argument is accepted for a uniform call signature and does not affect what
        /// is loaded.
        /// </summary>
        public bool m2m2_SENSOR_ADXL_COMMAND_LOAD_CONFIG_REQ(Object app = null)
        {
            try
            {
                bool func_status = false;

                func_status = sdk_inst.sdk_load_adxl_config();

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SENSOR_ADXL_COMMAND_LOAD_CONFIG_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// The payload is one leading byte, which is skipped, followed by (control, type) byte
        /// pairs. At most five pairs fit the fixed arrays, and the length must be odd so every pair
        /// is complete; otherwise indexing throws and the method returns false. Example: [x, 1, 2,
        /// 0, 3] gives ctrl {1, 0}, type {2, 3} and length 2.
        /// </summary>
        public bool m2m_SYS_SET_AGC_STATE_REQ_WATCH(Object agcinfo)
        {
            try
            {
                var agcCtrl = new CSharpSdkWrapper.AgcCtrl();
                agcCtrl.ctrl = new Byte[5];
                agcCtrl.type = new Byte[5];
                Int16 count = 0;
                byte[] _data = (byte[])agcinfo; 

                for (int i = 1; i < _data.Length; i = i+2)
                {
                    byte agcCtrlVal = _data[i];
                    byte _type = _data[i + 1];
                    agcCtrl.type[count] = _type;
                    agcCtrl.ctrl[count] = agcCtrlVal;
                    count++;
                }
                // length tells the SDK how many of the five slots hold real entries; unused slots
                // stay zero.
                agcCtrl.length = count;
                sdk_inst.sdk_agcCtrl(ref agcCtrl);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_SYS_SET_AGC_STATE_REQ_WATCH() = " + ex);
                return false;
            }
        }
        /// <summary>
        /// agcinfo must be a boxed byte, since unboxing a boxed int throws and returns false. The
        /// value is passed as the first SDK argument with a fixed 0 second argument.
        /// </summary>
        public bool m2m_SYS_GET_AGC_STATE_REQ_WATCH(Object agcinfo)
        {
            try
            {
                byte agc_reg_match_ctr = (byte)agcinfo;
                sdk_inst.sdk_adpd4xxx_setAgcStatus(agc_reg_match_ctr, 0);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m_SYS_GET_AGC_STATE_REQ_WATCH() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as the ECG and EDA variants below; only the Sensors value sent to
        /// sdk_DCB_lcfg differs, here BIA.
        /// </summary>
        public bool m2m2_SET_BCM_DCB_LCFG_REQ(Object data = null)
        {
            try
            {
                bool func_status = false;
                func_status = sdk_inst.sdk_DCB_lcfg(Sensors.BIA);
                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_BCM_DCB_LCFG_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// The byte array is forwarded unchanged to the PPG multi-write routine, so the sweep
        /// registers use that routine's payload layout; a non-byte[] argument throws and returns
        /// false.
        /// </summary>
        public bool m2m2_BIA_SWEEP_WRITE_LCFG_REQ(Object reg_data)
        {
            try
            {
                byte[] write_data = (byte[])reg_data;

                bool func_status = m2m2_PPG_APP_CMD_MULTI_WRITE_LCFG_REQ(write_data);
       
                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_BIA_SWEEP_WRITE_LCFG_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the ECG configuration block through the shared sdk_DCB_lcfg entry point.
        /// </summary>
        public bool m2m2_SET_ECG_DCB_LCFG_REQ(Object data = null)
        {
            try
            {
                bool func_status = false;
                func_status = sdk_inst.sdk_DCB_lcfg(Sensors.ECG);

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_ECG_DCB_LCFG_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the EDA configuration block through the shared sdk_DCB_lcfg entry point.
        /// </summary>
        public bool m2m2_SET_EDA_DCB_LCFG_REQ(Object data = null)
        {
            try
            {
                bool func_status = false;
                func_status = sdk_inst.sdk_DCB_lcfg(Sensors.EDA);
                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_EDA_DCB_LCFG_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// Expects at least 20 bytes in host byte order: four 32-bit floats at offsets 0, 4, 8 and
        /// 12 (real and imaginary parts for the two DFT sizes), then a 32-bit unsigned resistor
        /// baseline at offset 16. Any shorter array throws and returns false.
        /// </summary>
        public bool m2m2_SET_EDA_IMPEDANCE_REQ(Object reg_data)
        {
            try
            {
                byte[] write_data = (byte[])reg_data;

                bool func_status = false;
                CSharpSdkWrapper.set_baseline_imp baselineimp = new CSharpSdkWrapper.set_baseline_imp();
                

                baselineimp.imp_real_dft16 = BitConverter.ToSingle(write_data,0);
                baselineimp.imp_img_dft16 = BitConverter.ToSingle(write_data, 4);
                baselineimp.imp_real_dft8 = BitConverter.ToSingle(write_data, 8);
                baselineimp.imp_img_dft8 = BitConverter.ToSingle(write_data, 12);
                baselineimp.resistor_baseline = BitConverter.ToUInt32(write_data, 16);
                func_status = sdk_inst.sdk_eda_set_imp(ref baselineimp);

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_EDA_IMPEDANCE_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// The struct filled by the SDK is parsed by the multiview handler even when the SDK status
        /// is false, so the handler may see default values; the SDK status is what gets returned.
        /// </summary>
        public bool m2m2_GET_EDA_IMPEDANCE_REQ(Object reg_data = null)
        {
            try
            {
                bool func_status = false;
                var getbaselineimp = new CSharpSdkWrapper.get_baseline_imp();
                func_status = sdk_inst.sdk_eda_get_imp(ref getbaselineimp);

                multiviewHandler_Inst.Parse_EDA_Multi_Read_Resp(ref getbaselineimp);

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_EDA_IMPEDANCE_REQ() = " + ex);
                return false;
            }
        }

        public bool m2m2_RESET_EDA_IMPEDANCE_REQ(Object data)
        {
            try
            {
                bool func_status = false;

                func_status = sdk_inst.sdk_eda_reset_impedance();

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_RESET_EDA_IMPEDANCE_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// BCM uses the BIA loader; every other application type, EDA included, uses the EDA
        /// loader.
        /// </summary>
        public bool m2m2_LOAD_EDA_DCFG_REQ(Object data)
        {
            try
            {
                bool func_status = false;

                if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.BCM_APPLICATION)
                {
                    func_status = sdk_inst.sdk_bia_load_config();
                }
                else if (m2m2_cmd.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION)
                {
                    func_status = sdk_inst.sdk_eda_load_config();
                }
                else
                {
                    func_status = sdk_inst.sdk_eda_load_config();
                }

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_SET_EDA_DCB_LCFG_REQ() = " + ex);
                return false;
            }
        }


        /// <summary>
        /// Only the bytes at offsets 0, 2, 4 and 6 are read, so the array needs at least seven
        /// bytes. Offset 6 is the enable flag, where any nonzero byte means true. The RtiaTable
        /// struct serves only as a holder, and its three fields are passed as separate arguments.
        /// </summary>
        public bool m2m2_EDA_RTIA_AUTO_SCALE_REQ(Object regdata)
        {
            try
            {
                bool func_status = false;


                byte[] write_data = (byte[])regdata;

                CSharpSdkWrapper.RtiaTable table = new CSharpSdkWrapper.RtiaTable();


                table.minscale = write_data[0];
                table.maxscale = write_data[2];
                table.lowpowerrtia = write_data[4];

                bool enableauto = System.Convert.ToBoolean(write_data[6]);


                func_status = sdk_inst.sdk_rtia_auto_scale_enable(enableauto, table.minscale, table.maxscale, table.lowpowerrtia);


                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_EDA_RTIA_AUTO_SCALE_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// Both table arrays are sized to 27 entries before the struct is passed by reference, and
        /// the same table then goes to ParseRTIATable_Resp. Byte 0 of the payload selects the table
        /// state. Returns true unless something throws, whatever the SDK call reports.
        /// </summary>
        public bool m2m2_EDA_RTIA_CALTABLE_LCFG_REQ(Object regdata)
        {
            try
            {
                CSharpSdkWrapper.RtiaTable table = new CSharpSdkWrapper.RtiaTable();
                table.calibratedvalue = new uint[27];
                table.actualvalue = new uint[27];

                byte[] write_data = (byte[])regdata;
                table.state = write_data[0];
                sdk_inst.sdk_get_rtiaCalTable(ref table);

                multiviewHandler_Inst.ParseRTIATable_Resp(table);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_EDA_RTIA_CALTABLE_LCFG_REQ() = " + ex);
                return false;
            }
        }

        /// <summary>
        /// Reads min scale, max scale and low-power RTIA from offsets 0, 2 and 4, the same layout
        /// as the auto-scale request, so at least five bytes are needed. Returns true unless
        /// something throws.
        /// </summary>
        public bool m2m2_EDA_RTIA_RECALIBRATION_LCFG_REQ(Object regdata)
        {
            try
            {
                byte[] write_data = (byte[])regdata;

                CSharpSdkWrapper.RtiaTable table = new CSharpSdkWrapper.RtiaTable();
                table.minscale = write_data[0];
                table.maxscale = write_data[2];
                table.lowpowerrtia = write_data[4];

                sdk_inst.sdk_rtia_recalibration(ref table);

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_EDA_RTIA_RECALIBRATION_LCFG_REQ() = " + ex);
                return false;
            }
        }

        public bool m2m2_EDA_RTIA_DELETE_REQ()
        {
            try
            {
                bool func_status = false;
                func_status = sdk_inst.sdk_rtia_delete();
                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_EDA_RTIA_DELETE_REQ() = " + ex);
                return false;
            }
        }
        /// <summary>
        /// Byte 0 is cast to the configuration id enum; the cast never fails, even for values that
        /// are not named members, so range checking is left to the SDK.
        /// </summary>
        public bool m2m2_PPG_APP_CMD_SET_LCFG_REQ(Object device_id)
        {
            try
            {
                bool func_status = false;
                byte[] _pkt = (byte[])device_id;
                var LcfgID = (SENSOR_PPG_LCFG_ID)_pkt[0];
                func_status = sdk_inst.sdk_ppg_set_lcfg(LcfgID);

                return func_status;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in m2m2_PPG_APP_CMD_SET_LCFG_REQ() = " + ex);
                return false;
            }
        }

        #endregion Commands Request APIs
        #endregion
        #region Public Command APIs
        /// <summary>
        /// Like the other wrappers that follow, it returns COMMAND_REQ_API's result; that result is
        /// false at once, with nothing sent, once the link has been marked unresponsive.
        /// </summary>
        public bool FS_FileCount()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_FS_STREAM_FILE_COUNT_GET);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in FS_FileCount API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Requests file-system volume information through the common send-and-wait path.
        /// </summary>
        public bool FS_Vol_Info()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_FS_VOL_INFO);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in FS_Vol_Info API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Starts file-system logging through the common send-and-wait path.
        /// </summary>
        public bool FS_Start()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_FS_START);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in FS_Start API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Starts file-system logging in append mode through the common send-and-wait path.
        /// </summary>
        public bool FS_Start_Append()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_FS_START_APPEND);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in FS_Start_Append API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Stops file-system logging through the common send-and-wait path.
        /// </summary>
        public bool FS_Stop()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_FS_STOP);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in FS_Stop API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// The reply to this request is expected to reach Parse_DCBStatus_Resp, which publishes the
        /// per-block status.
        /// </summary>
        public bool Get_DCB_Status()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_PM_SYS_DCB_STATUS);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in Get_DCB_Status API = " + ex); }
            return func_status;
        }

        public bool DCB_Read()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_DCB_READ);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in DCB_Read API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// reg_info becomes the payload argument that the DCB write packet builder receives.
        /// </summary>
        public bool DCB_Write(byte[] reg_info)
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_DCB_WRITE, reg_info);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in DCB_Write API = " + ex); }
            return func_status;
        }

        public bool DCB_Erase()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_DCB_ERASE);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in DCB_Erase API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Protocol-packet counterpart of m2m_LOAD_ADP5360_CONFIG_REQ: it sends a command to the
        /// device instead of calling the SDK loader.
        /// </summary>
        public bool Load_ADP5360_Config()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_LOAD_ADP5360_CONFIG);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in DCB_Erase API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// psm_id is an opaque payload handed to the packet builder, for example the register bytes
        /// from DCB_Write or the LT user0 methods. On success or failure it raises
        /// OnCommandResp_Received with a two-item list: the bool result first, then the request
        /// type.
        /// </summary>
        public bool COMMAND_REQ_API(APP_REQUEST app_req_type, Object psm_id = null)
        {
            bool func_status = false;
            List<Object> _respcallbackList = new List<Object>();

            try
            {
                // The early return skips the callback as well, so listeners get no response event
                // while the flag is set.
                if (is_not_responding)
                {
                    return func_status;
                }

                // For request types without a builder this is null; invoking it inside SendRequest
                // throws, which SendRequest catches, so the call ends with false and the callback
                // still fires.
                Func<object, byte[]> packetcreateFunc = Get_REQ_Delegate(app_req_type);

                func_status = SendRequest(packetcreateFunc, psm_id, app_req_type);
                if (func_status == false)
                {
                    func_status = false;
                }
                _respcallbackList.Add(func_status);
                _respcallbackList.Add(app_req_type);
                OnCommandResp_Received?.Invoke(_respcallbackList);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in Multiview_REQ_API API = " + ex); }
            return func_status;
        }



        /// <summary>
        /// Maps each request type to the matching packet builder method. Each call also resets the
        /// wait timeout through SetWaitTimeOut(false) before choosing, so looking up a builder has
        /// that side effect.
        /// </summary>
        public Func<object, byte[]> Get_REQ_Delegate(APP_REQUEST app_request)
        {
            //RESET API Wait
            SetWaitTimeOut(false);

            switch (app_request)
            {
                case APP_REQUEST.APP_REQ_START:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ;
                case APP_REQUEST.APP_REQ_STOP:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ;
                case APP_REQUEST.APP_REQ_DCB_READ:
                    return generateM2M2CommandInst.m2m2_DCB_READ_REQ;
                case APP_REQUEST.APP_REQ_DCB_WRITE:
                    return generateM2M2CommandInst.m2m2_DCB_WRITE_REQ;
                case APP_REQUEST.APP_REQ_DCB_ERASE:
                    return generateM2M2CommandInst.m2m2_DCB_ERASE_REQ;
                case APP_REQUEST.APP_REQ_FS_SUBSCRIBE:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ;
                case APP_REQUEST.APP_REQ_FS_UNSUBSCRIBE:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ;
                case APP_REQUEST.APP_REQ_FS_START:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ;
                case APP_REQUEST.APP_REQ_FS_START_APPEND:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_APPEND_REQ;
                case APP_REQUEST.APP_REQ_FS_STOP:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ;
                case APP_REQUEST.APP_REQ_FS_STREAM_FILE_COUNT_GET:
                    return generateM2M2CommandInst.m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ;
                case APP_REQUEST.APP_REQ_FS_VOL_INFO:
                    return generateM2M2CommandInst.m2m_PM_SYS_CMD_FS_VOLUME_INFO_REQ;
                case APP_REQUEST.APP_REQ_PM_SYS_DCB_STATUS:
                    return generateM2M2CommandInst.m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ;
                case APP_REQUEST.APP_READ_LT_USER0_LCFG:
                    return generateM2M2CommandInst.m2m2_USER0_APP_CMD_READ_LCFG_REQ;
                case APP_REQUEST.APP_WRITE_LT_USER0_LCFG:
                    return generateM2M2CommandInst.m2m2_USER0_APP_CMD_WRITE_LCFG_REQ;
                case APP_REQUEST.APP_REQ_LOAD_ADP5360_CONFIG:
                    return generateM2M2CommandInst.m2m2_LOAD_ADP5360_CONFIG_REQ;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each loop pass resets the wait handle, rebuilds the packet and sends it, then waits. A
        /// reply ends the loop with true, and a failed send ends it with false and no retry. After
        /// the third wait without a reply, is_not_responding is set and false is returned. Example:
        /// three timeouts in a row give SendOnceCount values 1, 2 and 3, and the third sets the
        /// flag.
        /// </summary>
        public bool SendRequest(Func<object, byte[]> func_CreateCmd, Object psmid, APP_REQUEST app_req_type)
        {
            bool func_status = false;
            bool api_status = false;
            try
            {
                int SendOnceCount = 0;
                while (true)
                {
                    // Resetting before every attempt means a signal left over from an earlier
                    // exchange cannot satisfy this wait.
                    WaitHandle_Reset();
                    byte[] EncodedCmd = func_CreateCmd(psmid);
                    if (EncodedCmd != null)
                    {
                        api_status = Send_EncodedCmd(EncodedCmd, app_req_type.ToString());
                    }
                    // A builder that returns null is treated as success without sending anything
                    // or waiting.
                    if (EncodedCmd == null)
                    {
                        api_status = true;
                        func_status = true;
                        return func_status;
                    }
                    if (api_status == false)
                    {
                        break;
                    }
                    func_status = Waiting_for_Response();
                    if (func_status == true)
                    {
                        break;
                    }
                    SendOnceCount = SendOnceCount + 1;
                    if (SendOnceCount == 3)
                    {
                        // Nothing in this code clears the flag, so COMMAND_REQ_API keeps failing
                        // at once until other code resets it.
                        is_not_responding = true;
                        return func_status;
                    }
                }
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in SendRequest API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Sends the common stream start command for the current application.
        /// </summary>
        public bool SensorStartReq()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_START);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in Sensor_Start API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Sends the common stream stop command for the current application.
        /// </summary>
        public bool SensorStopReq()
        {
            bool func_status = false;
            try
            {
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_REQ_STOP);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in Sensor_Stop API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Builds a count byte followed by one five-byte slot per register, with only the address
        /// byte set, so the layout matches the write request with zero values. Example: addresses
        /// {0x10, 0x20} give [2, 0x10, 0, 0, 0, 0, 0x20, 0, 0, 0, 0].
        /// </summary>
        public bool LT_User0_Lcfg_ReadRegiser(byte[] reg_Address)
        {

            bool func_status = false;

            try
            {
                byte[] temp = new byte[1];
                int arrSize = reg_Address.Length;

                // The count is truncated to a byte, so more than 255 addresses would wrap the
                // count while all slots are still sent.
                temp[0] = (byte)arrSize;

                byte[] address = new byte[arrSize * 5];
                int count = 0;
                for (int i = 0; i < arrSize; i++)
                {
                    address[count] = reg_Address[i];

                    count = count + 5;
                }
                byte[] totalByte = concatbytearray(temp, address);
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_READ_LT_USER0_LCFG, totalByte);
                if (func_status==true)
                {
                    Console.WriteLine("Multiview LT_User0_Lcfg_ReadRegiser Success");
                }

                

            }
            catch (Exception ex)
            { Console.WriteLine("Exception in LT_User0_Lcfg_ReadRegiser API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Same layout as the read request, but each slot holds the address followed by the four
        /// value bytes in BitConverter order. For example, address 0x01 with value 0x12345678 gives
        /// [1, 0x01, 0x78, 0x56, 0x34, 0x12] on a little-endian machine. Value needs at least as
        /// many entries as reg_Address, otherwise indexing throws and false is returned.
        /// </summary>
        public bool LT_User0_Lcfg_WriteRegiser(byte[] reg_Address, UInt32[] Value)
        {

            bool func_status = false;

            try
            {
                byte[] temp = new byte[1];
                int arrSize = reg_Address.Length;

                temp[0] = (byte)arrSize;

                byte[] address = new byte[arrSize * 5];
                int count = 0;
                for (int i = 0; i < arrSize; i++)
                {
                    byte[] tempValue = BitConverter.GetBytes(Value[i]);

                    address[count] = reg_Address[i];
                    address[++count] = tempValue[0];
                    address[++count] = tempValue[1];
                    address[++count] = tempValue[2];
                    address[++count] = tempValue[3];

                    // Skips past the last value byte so the next register starts its own five-byte
                    // slot.
                    count++;
                }
                byte[] totalByte = concatbytearray(temp, address);
                func_status = COMMAND_REQ_API(APP_REQUEST.APP_WRITE_LT_USER0_LCFG, totalByte);

                if (func_status == true)
                {
                    Console.WriteLine("Multiview LT_User0_Lcfg_ReadRegiser Success");
                }

                

            }
            catch (Exception ex)
            { Console.WriteLine("Exception in LT_User0_Lcfg_ReadRegiser API = " + ex); }
            return func_status;
        }

        /// <summary>
        /// Returns a followed by b. The length computation sits outside the try block, so a null
        /// argument throws to the caller. If writing fails inside the try, the caller gets the
        /// preallocated zero-filled array of the combined length.
        /// </summary>
        public byte[] concatbytearray(byte[] a, byte[] b)
        {
            byte[] c = new byte[a.Length + b.Length];
            try
            {
                using (var stream = new MemoryStream())
                {
                    stream.Write(a, 0, a.Length);
                    stream.Write(b, 0, b.Length);
                    c = stream.ToArray();
                }

            }
            catch (Exception ex)
            { Console.WriteLine(" Error in concat byte array = " + ex); }
            return c;
        }

        #endregion Public Command APIs
        /// <summary>
        /// Byte i of the packet is read as the status of the i-th name in the fixed 19-name list,
        /// so the order of names must match the device's block order. A packet shorter than 19
        /// bytes throws before Update_DCBStatus runs, and no event is raised.
        /// </summary>
        public void Parse_DCBStatus_Resp(byte[] m2m2Packet, byte nLength)
        {
            List<Object> _respcallbackList = new List<Object>();

            try
            {
                string[] dcblist = new string[] {"GENERAL_BLOCK","AD5940","ADPD","ADXL","PPG","ECG", "EDA","AD7156","PEDOMETER","TEMP","WRIST_DETECT","UI_CONFIG","USER0","USER1","USER2","USER3","BIA","BIADCFG","EDADCFG" };
                Dictionary<string, int> DCBStatus = new Dictionary<string, int>();
                for (int i = 0; i < dcblist.Length; i++)
                {
                    DCBStatus.Add(dcblist[i], m2m2Packet[i]);
                }

                // Local state is updated before listeners are notified, so handlers of
                // OnDCBStatusResp_Received see the new status already applied.
                Update_DCBStatus(DCBStatus);

                _respcallbackList.Add(DCBStatus);
                OnDCBStatusResp_Received?.Invoke(_respcallbackList);
            }
            catch (Exception ex)
            { Console.WriteLine("Exception in Parse_DCBStatus_Resp API = " + ex); }
        }
    }
}
