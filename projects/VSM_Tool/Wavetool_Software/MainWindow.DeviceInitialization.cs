/*
 * Works out which optical sensor and evaluation board are attached and pushes matching settings
 * into the shared serializer and UART transfer objects before any streaming starts.
 * Device_Intialization reads the configured VSM type, then combines the hardware JSON, the chip id
 * from driverClass, HW_ID and BOM_ID to choose a device id, application type, device flags, power
 * settings and display names. Several branches then load a configuration and run a clock
 * calibration on the transfer object. Communication_Type is called while names are built and
 * appends an interface suffix to the sensor name. The resulting names are copied into the debug
 * info singleton and the settings object and written to the log.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using Analog;
using Analog.Generic;
using Analog.NetworkTransferClass;
using Analog.DriverClasses;
using System.Diagnostics;
using System.Configuration;
using Analog.DataClass;
using UARTBridge;
using Analog.Register;
using System.Windows;
using static Analog.NetworkTransferClass.M2M2UARTTransferClass;
using System.CodeDom;
using System.Reflection;
using static Analog.NetworkTransferClass.M2M2CommandSerializer;
using static System.Math;
using Microsoft.Win32;
using MetroFramework;
using System.Diagnostics.Eventing.Reader;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Net.NetworkInformation;
using System.Linq;


namespace Wavetool_Software
{
    /// <summary>  
    /// MainWindow Class  
    /// </summary>  
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Device_Intialization identifies the connected sensor and evaluation board and applies their settings
        /// </summary>
        public void Device_Intialization()
        {
            // The outer try covers the whole identification, so any failure is logged in the catch
            // below and the method returns without rethrowing, leaving whatever flags were already
            // set in place.
            try
            {
                // status holds the result of the most recent EEPROM read or configuration load and
                // is reused by every branch below.
                bool status = false;
                int len = 0, ret = 0;
                // Both names are cleared on each call so a previously detected board never carries
                // over; the branches below may add to them with += or test them against "Unknown".
                EvalBoard_Name = "";
                Sensor_Name = "";
                string wrongFile = "";
                // Resets the M3 power value to its default on every run; it changes only if the
                // hardware JSON gives an M3 Voltage of 10 or 12.
                m2m2CommandSerializer.M3_power_setting = 127;
                // Identification only happens when the app setting reads exactly "OPTICAL"; for
                // any other value or a missing key, the method just clears the names and the power
                // value above.
                if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                {
                    if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.ADPD4003_VSM)  //ADPD4003
                    {
                        // The device details come back as JSON, and getDeviceInformation turns
                        // them into a DeviceInfo; when that result is null, the fallback branch
                        // further down fills in defaults.
                        RootObject_HardwareInfoClass newgen_deviceInfo = m2m2UartTransferClass.Fetch_DeviceDetails_JSON();
                        DeviceInfo devices = m2m2UartTransferClass.getDeviceInformation(newgen_deviceInfo);
                        // This inner try lets a failure while reading the hardware info be logged
                        // on its own, so the chip-id branches that follow still run.
                        try
                        {
                            if (devices != null)
                            {
                                // The view text comes from the JSON sensor name, but the chip-id
                                // branches below can overwrite it when Sensor_Name is still
                                // "Unknown".
                                ADPDView_Text = devices.SensorName;
                                if (devices.HardwareID != null)
                                {
                                    // Every entry is checked with no break, so if several entries
                                    // match HW_ID, the last one sets the board and family names.
                                    // If none match, both names stay empty strings rather than
                                    // "Unknown".
                                    foreach (HardwareID myID in devices.HardwareID)
                                    {
                                        if (HW_ID == myID.HW_ID)
                                        {
                                            EvalBoard_Name = myID.HW_Name;
                                            Sensor_Name = devices.Family;
                                        }
                                    }
                                }
                                if (devices.M3_PowerSettings != null)
                                {
                                    // Each power-settings entry is applied in list order, so a
                                    // later entry overwrites any field an earlier one set; a field
                                    // whose value is not one of the ones listed is ignored and
                                    // keeps its previous value.
                                    foreach (M3PowerSettings m3settings in devices.M3_PowerSettings)
                                    {
                                        if (m3settings.Boost != null)
                                        {
                                            // The serializer and transfer class use opposite
                                            // conventions here: "ON" sets Boost_status to 0 and
                                            // the enable flag to true, and "OFF" sets 1 and false.
                                            if (m3settings.Boost == "ON")
                                            {
                                                m2m2CommandSerializer.Boost_status = 0;
                                                m2m2UartTransferClass.is_powerboost_enable = true;
                                                
                                            }
                                            else if (m3settings.Boost == "OFF")
                                            {
                                                m2m2CommandSerializer.Boost_status = 1;
                                                m2m2UartTransferClass.is_powerboost_enable = false;
                                            }
                                        }
                                        if (m3settings.Voltage != null)
                                        {
                                            if (m3settings.Voltage == 10)
                                            {
                                                m2m2CommandSerializer.M3_power_setting = 13;  //LDO1 and LDO2 power setting value is 13
                                            }
                                            else if (m3settings.Voltage == 12)
                                            {
                                                m2m2CommandSerializer.M3_power_setting = 7;  //LDO1 and LDO2 power setting value is 7
                                            }
                                        }
                                        // OVP maps to a code used by both the serializer and the
                                        // transfer class: 15 gives 1, 10 gives 2 and 5 gives 3,
                                        // and any other OVP leaves both codes as they were.
                                        if (m3settings.OVP != null)
                                        {
                                            if (m3settings.OVP == 15)
                                            {
                                                m2m2CommandSerializer.Boost_setting = 1;
                                                m2m2UartTransferClass.OVP_Settting = 1;
                                            }
                                            else if (m3settings.OVP == 10)
                                            {
                                                m2m2CommandSerializer.Boost_setting = 2;
                                                m2m2UartTransferClass.OVP_Settting = 2;
                                            }
                                            else if (m3settings.OVP == 5)
                                            {
                                                m2m2CommandSerializer.Boost_setting = 3;
                                                m2m2UartTransferClass.OVP_Settting = 3;
                                            }

                                        }
                                    }
                                }
                                if (devices.M4_PowerSettings != null)
                                {
                                    // Only the last M4 entry's voltage stays, since every pass of
                                    // the loop overwrites M4_PowerVoltage.
                                    foreach (M4PowerSettings m4settings in devices.M4_PowerSettings)
                                    {
                                        m2m2UartTransferClass.M4_PowerVoltage = m4settings.Voltage;
                                    }
                                }
                            }
                            else
                            {
                                // Fallback when no device info was returned: the names become
                                // placeholders, and "Unknown" here is what lets the chip-id
                                // branches below supply a family name.
                                Console.WriteLine("Unexpected HW_ID case");
                                EvalBoard_Name = "Unknown Device";
                                Sensor_Name = "Unknown";
                                ADPDView_Text = "ADPD";
                                // 1046 is 0x416 and 1302 is 0x516, so only chip ids up to 0x416
                                // and the ADPD105 id get boost off, OVP code 3 and 4.2 V on M4;
                                // any other chip keeps the values it already had.
                                if (driverClass.chipid <= 1046 || driverClass.chipid == 1302)
                                {
                                    m2m2CommandSerializer.Boost_status = 1;
                                    m2m2CommandSerializer.Boost_setting = 3;
                                    m2m2UartTransferClass.OVP_Settting = 3;
                                    m2m2UartTransferClass.is_powerboost_enable = false;
                                    m2m2UartTransferClass.M4_PowerVoltage = 4.2;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Only the exception text goes to the console; the status label is not
                            // updated, and identification carries on with the chip id.
                            Console.WriteLine("Exception in Parse_DeviceInfoJSON = " + e);
                        }

                        // The order of these chip-id tests matters, since a value can satisfy more
                        // than one. For example 1302 (0x516) is caught here before the <= 0x416
                        // and >= 0x916 ranges are tested.
                        if (driverClass.chipid == 1302)     //ADPD105
                        {
                            // ADPD105 clears the 185, chest-strap and 107 flags so a board found
                            // earlier cannot leave them set.
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_105;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_Optical = true;
                            // The family name is filled in only when it is still the "Unknown"
                            // placeholder; if the JSON gave a family, or left the name empty
                            // because no HW_ID matched, that value is kept and only the interface
                            // suffix is added.
                            if (Sensor_Name == "Unknown")
                            {
                                Sensor_Name = "OPL ADPD105 family";
                                ADPDView_Text = "ADPD105";
                            }
                            m2m2CommandSerializer.ApplicationType = APPLICATION_TYPE.M2M2_APP_TYPE_OPTRHYTHM;
                            // Adds the interface suffix, so an SPI-connected part gives for
                            // example "OPL ADPD105 family (S)".
                            Sensor_Name += Communication_Type();
                        }
                        else if ((driverClass.chipid & 0xC0) == 0xC0 && driverClass.chipid != 0xFF)   //ADPD4000
                        {
                            m2m2UartTransferClass.is_Optical = true;
                            if (Sensor_Name == "Unknown")
                            {
                                // An id that passes the mask but matches none of the three CHIP
                                // constants keeps "Unknown" as its name and still gets the GEN2
                                // application type.
                                if (driverClass.chipid == m2m2UartTransferClass.CHIP400x)
                                {
                                    Sensor_Name = "OPL ADPD4000 family";
                                    ADPDView_Text = "ADPD400x";
                                }
                                else if (driverClass.chipid == m2m2UartTransferClass.CHIP410x || (driverClass.chipid == m2m2UartTransferClass.CHIP410x_0xc1))
                                {
                                    Sensor_Name = "OPL ADPD4000 family";
                                    ADPDView_Text = "ADPD410x";
                                }
                            }
                            // This branch leaves Dev_ID untouched, so the device id keeps whatever
                            // value it had before this call.
                            m2m2CommandSerializer.ApplicationType = APPLICATION_TYPE.M2M2_APP_TYPE_OPTRHYTHM_GEN2;
                            Sensor_Name += Communication_Type();
                        }
                        else if (driverClass.chipid >= 0x916)    //ADPD108
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;  //for ADPD108
                            m2m2UartTransferClass.is_Optical = true;
                            if (Sensor_Name == "Unknown")
                            {
                                Sensor_Name = "OPL ADPD108 family";
                                ADPDView_Text = "ADPD108x";
                            }
                            m2m2CommandSerializer.ApplicationType = APPLICATION_TYPE.M2M2_APP_TYPE_OPTRHYTHM;
                            Sensor_Name += Communication_Type();
                        }
                        else if (driverClass.chipid != 0x00 && driverClass.chipid != 0xFF && driverClass.chipid <= 0x416)//ADPD103
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_105;  /* For ADPD103 */
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_Optical = true;
                            if (Sensor_Name == "Unknown")
                            {
                                Sensor_Name = "OPL ADPD103 family";
                                ADPDView_Text = "ADPD103";
                            }
                            m2m2CommandSerializer.ApplicationType = APPLICATION_TYPE.M2M2_APP_TYPE_OPTRHYTHM;
                            Sensor_Name += Communication_Type();
                        }
                        else if (driverClass.chipid == 0x00 || driverClass.chipid == 0xFF)    //UNKNOWN DEVICE
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;
                            Sensor_Name = "Unknown";
                            EvalBoard_Name = "Unknown Device";
                        }
                        else
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_105;
                            Sensor_Name = "Unknown";
                            EvalBoard_Name = "Unknown Device";
                        }
                        // HW_ID of 0 or 0xFFFF means no usable board id was read, so the board
                        // name is decided by whether an EEPROM answers at all rather than by its
                        // contents.
                        if (HW_ID == 0 || HW_ID == 0xFFFF)
                        {
                            Byte[] response_1 = new Byte[27];
                            // Address 16 becomes two bytes in machine byte order through
                            // BitConverter, the form EEPROM_read takes as its address argument.
                            UInt16 reg_add = Convert.ToUInt16(16);
                            Byte[] temp = BitConverter.GetBytes(reg_add);
                            status = m2m2UartTransferClass.EEPROM_read(temp, ref response_1);  // eeprom not programmed, so directlty reading
                            // A successful read means an EEPROM is present but holds no board id,
                            // and a failed read is taken to mean no EEPROM is fitted.
                            if (status)
                            {
                                EvalBoard_Name = "Unprogrammed EEPROM";
                            }
                            else
                            {
                                EvalBoard_Name = "No EEPROM";
                            }
                            // The transfer class keeps its own copy of the board name, so it is
                            // updated here as well as EvalBoard_Name.
                            m2m2UartTransferClass.Eval_board = EvalBoard_Name;
                        }

                    }
                    else if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.ADPD4004_VSM)  //ADPD4004
                    {
                        // For the ADPD4004 VSM only chip id 192 (0xC0) is named; any other id
                        // leaves Sensor_Name empty and sets no application type.
                        if (driverClass.chipid == 192)    //ADPD4000
                        {
                            m2m2UartTransferClass.is_Optical = true;
                            Sensor_Name = "OPL ADPD4000 family";
                            ADPDView_Text = "ADPD400x";
                            m2m2CommandSerializer.ApplicationType = APPLICATION_TYPE.M2M2_APP_TYPE_OPTRHYTHM_GEN2;
                            Sensor_Name += Communication_Type();
                        }
                        // This branch mirrors the ADPD4003 EEPROM check, but it leaves status
                        // false without calling EEPROM_read, so an unset board id always shows as
                        // "No EEPROM".
                        if (HW_ID == 0 || HW_ID == 0xFFFF)
                        {
                            Byte[] response_1 = new Byte[27];
                            UInt16 reg_add = Convert.ToUInt16(16);
                            Byte[] temp = BitConverter.GetBytes(reg_add);
                            status = false;
                            if (status)
                            {
                                EvalBoard_Name = "Unprogrammed EEPROM";
                            }
                            else
                            {
                                EvalBoard_Name = "No EEPROM";
                            }
                            m2m2UartTransferClass.Eval_board = EvalBoard_Name;
                        }
                    }
                    else if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.ADPD107_HC) //ADPD107,1081,1080 and EV-ADPD188Z-EXT
                    {

                        // On the ADPD107_HC VSM the board is chosen first by HW_ID and then, for
                        // some boards, by BOM_ID, and each board sets its own device id and
                        // exclusive device flags.
                        if (HW_ID == 0x8003)     //Sensor Board 3
                        {
                            if (driverClass.chipid == 0xA16)   //ADPD108
                            {
                                m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;  //for ADPD108_SB3
                            }
                            else if (driverClass.chipid == 0x516)  //ADPD107,1081
                            {
                                m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;  /* For ADPD107 */
                            }
                            else
                            {
                                m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;  /* For ADPD107 */
                            }
                            // Sensor Board 3 sets its own flag and clears the other device flags.
                            // The 108 flag is not set in this branch, so it keeps its previous
                            // value.
                            m2m2UartTransferClass.is_sensorboard3 = true;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD188_device = false;
                            Sensor_Name = "Sensor Board 3";
                            // In this branch the result of Load_configuration is stored but never
                            // shown on the status label.
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                        }
                        else if (HW_ID == 0x8001)  //for ADPD107 Triwatch
                        {
                            // BOM ids 1, 2 and 3 count as the wrist-worn ADPD107 build; 0x0101
                            // counts as the chest strap, and any other BOM gets only the watch
                            // name, with no flags changed and no configuration loaded.
                            if ((BOM_ID == 0x01) || (BOM_ID == 0x02) || (BOM_ID == 0x03))  //ADPD107 / ADPD132
                            {
                                m2m2CommandSerializer.ApplicationType = APPLICATION_TYPE.M2M2_APP_TYPE_ADPD107_1081_DUAL_MODE_BP;
                                m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;  /* For ADPD107 */
                                m2m2UartTransferClass.is_ADPD107_device = true;
                                m2m2UartTransferClass.is_Cheststrap_device = false;
                                m2m2UartTransferClass.is_ADPD185_device = false;
                                m2m2UartTransferClass.is_ADPD188_device = false;
                                m2m2UartTransferClass.is_sensorboard3 = false;
                                status = m2m2UartTransferClass.Load_configuration();
                                m2m2UartTransferClass.Clock_calibration();
                                if (!status)
                                {
                                    toolStripStatusLabel1.Text = "Load configuration failed";
                                }
                                // The chest-strap flag was just cleared, so this test always
                                // passes here and the PPG configuration is applied.
                                if (m2m2UartTransferClass.is_Cheststrap_device == false)
                                {
                                    m2m2UartTransferClass.SetPpgLcfg();
                                }
                                Sensor_Name = "ADPD107 HC watch";
                            }
                            else if (BOM_ID == 0x0101)
                            {
                                // The chest strap turns off low-touch support and skips both
                                // configuration loading and SetPpgLcfg, here and again in the
                                // shared check at the end of this VSM branch.
                                m2m2UartTransferClass.is_Cheststrap_device = true;
                                m2m2UartTransferClass.is_ADPD107_device = false;
                                m2m2UartTransferClass.is_ADPD185_device = false;
                                m2m2UartTransferClass.is_ADPD188_device = false;
                                m2m2UartTransferClass.is_sensorboard3 = false;
                                Sensor_Name = "ADPD107 HC Chest Strap";
                                m2m2UartTransferClass.is_low_touch_support = false;
                            }
                            else
                            {
                                Sensor_Name = "ADPD107 HC watch";
                            }
                        }
                        else if (HW_ID == 0x8002)  //for triwatch ADPD185
                        {
                            // The ADPD185 setup is applied first; if the chip id is 0x916 or
                            // 0xA16, the board is reclassified as ADPD188 just below.
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_185;
                            m2m2UartTransferClass.is_ADPD185_device = true;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_low_touch_support = false;
                            // On this board the ADPD108 chip ids show that an ADPD188 is fitted,
                            // so the device id and flags are switched to 188 and the 185 flag is
                            // cleared.
                            if (driverClass.chipid == 0x916 || driverClass.chipid == 0xA16)
                            {
                                m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_188;
                                m2m2UartTransferClass.is_ADPD185_device = false;
                                m2m2UartTransferClass.is_Cheststrap_device = false;
                                m2m2UartTransferClass.is_ADPD107_device = false;
                                m2m2UartTransferClass.is_ADPD188_device = true;
                                Sensor_Name = "ADPD188 HC watch";
                            }
                            else
                            {
                                m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_185;
                                m2m2UartTransferClass.is_ADPD185_device = true;
                                m2m2UartTransferClass.is_Cheststrap_device = false;
                                m2m2UartTransferClass.is_ADPD107_device = false;
                                m2m2UartTransferClass.is_ADPD188_device = false;
                                Sensor_Name = "ADPD185 HC watch";
                            }

                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                            if (m2m2UartTransferClass.is_Cheststrap_device == false)
                            {
                                    m2m2UartTransferClass.SetPpgLcfg();
                            }
                        }
                        else if ((HW_ID == 0x9010 || HW_ID == 0x9011) && ((BOM_ID == 0x01) || (BOM_ID == 0x0101) || (BOM_ID == 0x0201)))     //EVAL-ADPD188Z-PPG
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_188;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD108_device = false;
                            m2m2UartTransferClass.is_ADPD188_device = true;
                            Sensor_Name = "EVAL-ADPD188Z-PPG";
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                        }
                        else if (HW_ID == 0x9020 && ((BOM_ID == 0x01) || (BOM_ID == 0x0101)))     //EVAL-ADPD1080Z-TRNG
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD108_device = true;
                            m2m2UartTransferClass.is_ADPD188_device = false;
                            Sensor_Name = "EVAL-ADPD1080Z-TRNG";
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                        }
                        else if ((HW_ID == 0x9030 || HW_ID == 0x9031) && ((BOM_ID == 0x01) || (BOM_ID == 0x0101)))     //EVAL-ADPD1080Z-PPG / EVAL-ADPD1081Z-PPG
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD108_device = true;
                            m2m2UartTransferClass.is_ADPD188_device = false;
                            // 0x9030 and 0x9031 share every setting and differ only in the
                            // displayed board name.
                            if (HW_ID == 0x9030)
                                Sensor_Name = "EVAL-ADPD1080Z-PPG";
                            else
                                Sensor_Name = "EVAL-ADPD1081Z-PPG";
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                        }
                        else if (HW_ID == 0x9040 && ((BOM_ID == 0x01) || (BOM_ID == 0x0101)))      //EVAL-ADPD1080Z-GEN
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD108_device = true;
                            m2m2UartTransferClass.is_ADPD188_device = false;
                            Sensor_Name = "EVAL-ADPD1080Z-GEN";
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                        }
                        else if ((HW_ID == 0x9050 || HW_ID == 0x9051) && ((BOM_ID == 0x01) || (BOM_ID == 0x0101)))      //EVAL-ADPD1080Z-LPGB
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD108_device = true;
                            m2m2UartTransferClass.is_ADPD188_device = false;
                            Sensor_Name = "EVAL-ADPD1080Z-LPGB";
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                        }
                        else if (HW_ID == 0x9060 && ((BOM_ID == 0x01) || (BOM_ID == 0x0101)))   //EVAL-ADPD1080Z-PROX
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_108;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD108_device = true;
                            m2m2UartTransferClass.is_ADPD188_device = false;
                            Sensor_Name = "EVAL-ADPD1080Z-PROX";
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                        }
                        else if ((HW_ID == 0x9070) && ((BOM_ID == 0x01) || (BOM_ID == 0x0101)))    //EVAL-ADPD188Z-SMOK
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_188;
                            m2m2UartTransferClass.is_sensorboard3 = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            m2m2UartTransferClass.is_ADPD107_device = false;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_ADPD108_device = false;
                            m2m2UartTransferClass.is_ADPD188_device = true;
                            Sensor_Name = "EVAL-ADPD188Z-SMOK";
                            status = m2m2UartTransferClass.Load_configuration();
                            m2m2UartTransferClass.Clock_calibration();
                            if (!status)
                            {
                                toolStripStatusLabel1.Text = "Load configuration failed";
                            }
                        }
                        else
                        {
                            // A non-empty viewlist is taken as a sign that an ADPD107 HC watch is
                            // present. Otherwise the name stays "Unknown", but the ADPD107 flag is
                            // still set so the flag-based code paths stay consistent.
                            if (viewlist.Count != 0)
                            {
                                m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;  /* For ADPD107 */
                                m2m2UartTransferClass.is_ADPD107_device = true;
                                m2m2UartTransferClass.is_ADPD185_device = false;
                                m2m2UartTransferClass.is_Cheststrap_device = false;
                                m2m2UartTransferClass.is_sensorboard3 = false;
                                Sensor_Name = "ADPD107 HC watch";
                            }
                            else
                            {
                                Sensor_Name = "Unknown";
                                m2m2UartTransferClass.is_ADPD107_device = true;
                                m2m2UartTransferClass.is_ADPD185_device = false;
                                m2m2UartTransferClass.is_Cheststrap_device = false;
                                m2m2UartTransferClass.is_sensorboard3 = false;
                            }
                            // The configuration load is tried once more if the first attempt
                            // fails, and the status label reports a failure only if both tries
                            // fail; clock calibration runs either way.
                            status = m2m2UartTransferClass.Load_configuration();
                            if (!status)
                            {
                                status = m2m2UartTransferClass.Load_configuration();
                                if (!status)
                                {
                             
                                    toolStripStatusLabel1.Text = "Load configuration failed";
                                }
                            }
                            m2m2UartTransferClass.Clock_calibration();
                        }
                        // Shared final step for every ADPD107_HC board that is not a chest strap,
                        // so boards that already called SetPpgLcfg in their own branch call it a
                        // second time here.
                        if (m2m2UartTransferClass.is_Cheststrap_device == false)
                        {
                            if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.ADPD107_HC)
                            {
                                m2m2UartTransferClass.SetPpgLcfg();
                            }
                        }
                        // These flags are only ever set in some branches: 0x8003 never changes
                        // IsSensorBoard2, and any other nonzero id never clears IsSensorBoard3, so
                        // values from an earlier call can remain.
                        if (HW_ID == 0x8003)
                        {
                            IsSensorBoard3 = true;
                        }
                        else if (HW_ID == 0x00)     //to invoke progrommning when EEPROM is Clear
                        {
                            IsSensorBoard2 = false;
                            IsSensorBoard3 = false;
                        }
                        else
                        {
                            IsSensorBoard2 = true;
                        }
                        // For the ADPD107_HC VSM the board name is just the sensor name, since no
                        // separate board lookup is done.
                        EvalBoard_Name = Sensor_Name;
                    }
                    else  //ADPD107

                    {
                        // Any other VSM type falls back to ADPD107 handling. It uses the same
                        // viewlist test as above, but loads no configuration and runs no
                        // calibration.
                        if (viewlist.Count != 0)
                        {
                            m2m2CommandSerializer.Dev_ID = M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_107;  /* For ADPD107 */
                            m2m2UartTransferClass.is_ADPD107_device = true;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                            Sensor_Name = "ADPD107 HC watch";
                        }
                        else
                        {
                            Sensor_Name = "Unknown";
                            m2m2UartTransferClass.is_ADPD107_device = true;
                            m2m2UartTransferClass.is_ADPD185_device = false;
                            m2m2UartTransferClass.is_Cheststrap_device = false;
                        }
                        EvalBoard_Name = Sensor_Name;
                    }
                    // A second pass for the ADPD4003 VSM: chips that match none of the three
                    // ADPD400x/410x constants, such as ADPD105 or ADPD108, load their
                    // configuration here and calibrate with Clock_calibration1 and the clock value
                    // instead.
                    if (m2m2UartTransferClass.e_vsmtype == VSM_TYPE.ADPD4003_VSM)        //ADPD4003
                    {
                        status = false;
                        // The three CHIP constants used earlier to name the ADPD4000 family decide
                        // which chips skip this step.
                        if (driverClass.chipid != m2m2UartTransferClass.CHIP400x && driverClass.chipid != m2m2UartTransferClass.CHIP410x && driverClass.chipid != m2m2UartTransferClass.CHIP410x_0xc1)
                        {
                            status = m2m2UartTransferClass.Load_configuration();
                            if (!status)
                            {
                                status = m2m2UartTransferClass.Load_configuration();
                                if (!status)
                                {
          
                                    toolStripStatusLabel1.Text = "Load configuration failed";
                                }
                            }

                            m2m2UartTransferClass.Clock_calibration1(clock);
                        }
                    }
                    // The debug info singleton is fetched only once and then reused on later
                    // calls.
                    if (debugInfo == null)
                    {
                        debugInfo = VSM_Tool.DebugInfo.Instance;
                    }
                    // The final names are shared with the debug view and the settings page, where
                    // the board name is shown as the EEPROM status.
                    debugInfo.Sensor_Name = Sensor_Name;
                    debugInfo.Evalboard_Name = EvalBoard_Name;
                    settings.EEPROM_status = EvalBoard_Name;
                    LogMsg = "SENSORNAME :- " + Sensor_Name;
                    ExceptionPrint.PrintInfo(LogMsg);
                    // "X4" prints the id as four uppercase hex digits, so 0x8003 is logged as
                    // "8003" and 0 as "0000".
                    LogMsg = "Hardware ID :- " + HW_ID.ToString("X4");
                    ExceptionPrint.PrintInfo(LogMsg);
                    LogMsg = "EVALBOARD :- " + EvalBoard_Name;
                    ExceptionPrint.PrintInfo(LogMsg);
              
                }
            }
            catch (Exception ex)
            {
                // Every exception is written to the console first, then the type tests below add
                // more specific log lines.
                Console.WriteLine("Exception in Device Initialization: {0}", ex.Message);
                // These tests are separate ifs, not an else chain, so one exception can log more
                // than one line; for example ObjectDisposedException derives from
                // InvalidOperationException and logs both messages.
                if (ex is NullReferenceException)
                {
                    LogMsg = "NullReference Exception in Device Initialization";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (ex is ObjectDisposedException)
                {
                    LogMsg = "ObjectDisposed Exception in Device Initialization";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (ex is OutOfMemoryException)
                {
                    LogMsg = "OutOfMemory Exception in Device Initialization";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (ex is InvalidOperationException)
                {
                    LogMsg = "InvalidOperation Exception in Device Initialization";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                if (ex is InvalidCastException)
                {
                    LogMsg = "InvalidCast Exception in Device Initialization";
                    ExceptionPrint.PrintInfo(LogMsg);
                }
                // The v2 log format gets one more generic line on top of any type-specific ones.
                if (LoggingFileClass.LogType == "v2")
                {
                    string msg = "Exception in Device Initialization";
                    ExceptionPrint.PrintInfo(msg);
                }
                // Passing true captures file and line information. The last frame is the one
                // closest to this catch, so the location points into this method's call site, not
                // into the callee that threw, and the line number is 0 when no debug symbols are
                // available.
                StackTrace st = new StackTrace(ex, true);
                StackFrame lastFrame = st.GetFrames().Last();
                int LineNumber = lastFrame.GetFileLineNumber();
                string fileName = lastFrame.GetFileName();
                string temp = "Exception in " + fileName + " and Linenumber: " + LineNumber + "\n";
                // The last argument is passed as false, and the report includes the class name,
                // this method's name and the exception message.
                ExceptionPrint.PrintException(temp, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
        }

        /// <summary>
        /// The declaration order fixes the numeric values I2C = 0, SPI = 1 and UNKNOWN = 2, and
        /// Communication_Type depends on these to read the integer returned by the transfer class.
        /// </summary>
        enum COM_TYPE
        {
            I2C,
            SPI,
            UNKNOWN
        }
        /// <summary>
        /// Returns the suffix describing the sensor communication interface
        /// </summary>
        /// <returns></returns>
        public string Communication_Type()
        {
            int com_type = 0;
            string str_temp = "";
            // The integer from GetCommunicationType is cast straight to COM_TYPE, so a value
            // outside 0 to 2 matches no case below.
            com_type = m2m2UartTransferClass.GetCommunicationType();
            // 0 gives " (I)" and 1 gives " (S)"; for 2, or any other value such as 5, the string
            // stays empty, so the sensor name gets no suffix.
            switch ((COM_TYPE)com_type)
            {
                case COM_TYPE.I2C:
                    str_temp = " (I)";
                    break;
                case COM_TYPE.SPI:
                    str_temp = " (S)";
                    break;
                case COM_TYPE.UNKNOWN:
                    str_temp = "";
                    break;
            }
            // The suffix starts with a space so it can be appended straight onto a family name.
            return str_temp;
        }
    }
}
