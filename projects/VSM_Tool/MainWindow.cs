/*
 * Identifies the attached sensor board and sets up the host for it, then loads configuration
 * files, polls battery level, shows progress text while views are fetched, and starts or stops a
 * background UART thread. Device_Intialization chooses a branch from the VSM_TYPE app setting,
 * Watch_name_PM, m_driverclass.chipid, HW_ID and BOM_ID. It writes device flags, power settings
 * and labels onto uarttransferclass, m2m2_cmd and the form. load_config reads the
 * is_ADPD107_device and is_ADPD185_device flags set there, so its file choice depends on
 * Device_Intialization having run first. The two timer handlers only read shared fields and update
 * status controls.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.Generic;
using Analog.NetworkTransferClass;
using MetroFramework.Forms;
using MetroFramework;
using System.Configuration;

using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
namespace VSM_Tool
{
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Runs one identification pass, setting uarttransferclass device flags, m2m2_cmd.Dev_ID,
        /// power fields and the board and sensor labels. It then loads the device configuration and
        /// calibrates the clock. The OPTICAL and HC blocks test VSM_TYPE independently, so a value
        /// matching neither skips every step except the checkbox reset and the M3 default. Flags
        /// that a branch does not assign keep the values from earlier calls.
        /// </summary>
        public void Device_Intialization()
        {
            // Clears every configuration checkbox so that only the one ticked by the chosen branch
            // stays checked. The branches below only ever tick load_185_dcfg or load_107_dcfg.
            load_185_lcfg.Checked = false;
            load_185_dcfg.Checked = false;
            load_1851_dcfg.Checked = false;
            load_1852_dcfg.Checked = false;
            load_107_dcfg.Checked = false;
            load_107_lcfg.Checked = false;


            load_108_dcfg.Checked = false;
            load_108_lcfg.Checked = false;

            load_188_dcfg.Checked = false;
            load_188_lcfg.Checked = false;
            // Holds the result of the latest EEPROM read or Load_configuration call. It is reset
            // to false before each configuration load.
            Boolean status = false;

            // Default M3 power value. Only the optical boards 0x9020, 0x9050, 0x9051 (set to 13)
            // and 0x9060 (set to 7) override it.
            m2m2_cmd.M3_power_setting = 0x7F;

            // Optical Applications ONLY
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
            {
                // Optical branch for watches whose name contains "-Optical". Other names fall to
                // the viewlist check further down.
                if (Watch_name_PM.Contains("-Optical"))
                {
                    // An HW_ID of 0 or 0xffff means no usable board id was read. An EEPROM probe
                    // then decides whether a memory is present at all.
                    if ((HW_ID == 0) || (HW_ID == 0xffff))
                    {
                        // Reads from address 0x10 into a 27-byte buffer. BitConverter lays the
                        // address out in machine byte order, little-endian on x86, so the two
                        // bytes are 0x10, 0x00.
                        byte[] rsp_buf = new byte[27];
                        ushort addr = Convert.ToUInt16(0x10);
                        byte[] addr_byte = BitConverter.GetBytes(addr);
                        status = uarttransferclass.EEPROM_read(addr_byte, ref rsp_buf);

                        // A successful read with no matching board id is reported as unprogrammed
                        // memory. A failed read means no EEPROM, and the EEPROM menu is disabled
                        // so it cannot be used.
                        if (status == true)
                        {
                            lbl_Evalboard.Text = "Unprogrammed EEPROM";
                        }
                        else
                        {
                            lbl_Evalboard.Text = "No EEPROM";
                            EEPROMToolStripMenuItem.Enabled = false;
                        }

                        // Copies the label into uarttransferclass so the transfer layer keeps the
                        // same board name the form shows.
                        uarttransferclass.Eval_board = lbl_Evalboard.Text.ToString();
                    }

                    // This test is separate from the chain below, so for chip id 0x516 that chain
                    // still runs. 0x516 is not 0xC0, is below 0x916 and above 0x416, so it falls
                    // to the final else, which sets the same Dev_ID and rewrites the sensor label.
                    if (m_driverclass.chipid == 0x516)
                    {
                        m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD105;
                        uarttransferclass.is_ADPD185_device = false;
                        uarttransferclass.is_Cheststrap_device = false;
                        uarttransferclass.is_ADPD107_device = false;
                        uarttransferclass.is_Optical = true;
                        load_185_dcfg.Checked = true;
                        lbl_sensorname.Text = "OPL ADPD105 family";
                    }

                    // Tested first in the chain, so 0xC0 never reaches the "<= 0x416" branch even
                    // though it is in that range. Only the board label and power fields are set
                    // here; Dev_ID, is_Optical and the sensor label keep their earlier values.
                    if (m_driverclass.chipid == 0xC0)
                    {
                        // There are only three cases and no default, so any other HW_ID, including
                        // 0 and 0xffff, leaves the EEPROM-derived label and the power fields as
                        // they were.
                        switch (HW_ID)
                        {

                            case 0x9910:
                                lbl_Evalboard.Text = "EVAL-ADPD4002Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9130:
                                lbl_Evalboard.Text = "EVAL-ADPD4000Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9131:
                                lbl_Evalboard.Text = "EVAL-ADPD4001Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;

                        }
                    }

                    else if (m_driverclass.chipid >= 0x916)
                    {
                        // Chip ids of 0x916 and above map HW_ID to a board label plus boost, OVP,
                        // power-boost and M4 voltage settings. Boost_setting and OVP_Settting are
                        // always written with the same value in each case.
                        switch (HW_ID)
                        {
                            case 0x9010: //EVAL-ADPD188Z-PPG
                                lbl_Evalboard.Text = "EVAL-ADPD188Z-PPG";
                                m2m2_cmd.Boost_status = 0x01; // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9011: //EVAL-ADPD188Z-PPG
                                lbl_Evalboard.Text = "EVAL-ADPD188Z-PPG";
                                m2m2_cmd.Boost_status = 0x01; // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9020: //EVAL-ADPD1080Z-GST
                                lbl_Evalboard.Text = "EVAL-ADPD1080Z-GST";
                                m2m2_cmd.Boost_status = 0x00; // 5.0V
                                m2m2_cmd.Boost_setting = 0x01;
                                uarttransferclass.OVP_Settting = 0x01;
                                uarttransferclass.is_powerboost_enable = true;
                                m2m2_cmd.M3_power_setting = 13;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9030: //EVAL-ADPD1081Z-PPG
                                lbl_Evalboard.Text = "EVAL-ADPD1081Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9031: //EVAL-ADPD1080Z-PPG
                                lbl_Evalboard.Text = "EVAL-ADPD1080Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;

                            case 0x9040: //EVAL-ADPD1080Z-GEN
                                lbl_Evalboard.Text = "EVAL-ADPD1080Z-GEN";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            // 0x9050 falls through to the 0x9051 case, so both ids give the same
                            // label and power settings.
                            case 0x9050:
                            case 0x9051: //EVAL-ADPD1080Z-LPG
                                lbl_Evalboard.Text = "EVAL-ADPD1080Z-LPG";
                                m2m2_cmd.Boost_status = 0x00; // 5.0V
                                m2m2_cmd.Boost_setting = 0x01;
                                uarttransferclass.OVP_Settting = 0x01;
                                uarttransferclass.is_powerboost_enable = true;
                                m2m2_cmd.M3_power_setting = 13;
                                uarttransferclass.M4_PowerVoltage = 5.2;
                                break;
                            case 0x9060: //EVAL-ADPD1080Z-PRX
                                lbl_Evalboard.Text = "EVAL-ADPD1080Z-PRX";
                                m2m2_cmd.Boost_status = 0x00; // 5.0V
                                m2m2_cmd.Boost_setting = 0x01;
                                uarttransferclass.OVP_Settting = 0x01;
                                uarttransferclass.is_powerboost_enable = true;
                                m2m2_cmd.M3_power_setting = 7;
                                uarttransferclass.M4_PowerVoltage = 5.2;
                                break;
                            // This case writes no board label, so lbl_Evalboard keeps whatever
                            // text it already had, and that text is copied into Eval_board below.
                            // M3_power_setting stays at the 0x7F default.
                            case 0x9070:
                                m2m2_cmd.Boost_status = 0x00; // 5.0V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = true;
                                uarttransferclass.M4_PowerVoltage = 5.2;
                                break;
                            case 0x9080: //EVAL-ADPD144RIZ-SF
                                lbl_Evalboard.Text = "EVAL-ADPD144RIZ-SF";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x03;
                                uarttransferclass.OVP_Settting = 0x03;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9910: //EVAL-ADPD4002Z-PPG
                                lbl_Evalboard.Text = "EVAL-ADPD4002Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9130: //EVAL-ADPD4000Z-PPG
                                lbl_Evalboard.Text = "EVAL-ADPD4000Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                            case 0x9131: //EVAL-ADPD4001Z-PPG
                                lbl_Evalboard.Text = "EVAL-ADPD4001Z-PPG";
                                m2m2_cmd.Boost_status = 0x01;  // 5.5V
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;

                            // Unmatched ids get the 5.5V-style defaults. With HW_ID 0 or 0xffff
                            // this replaces the EEPROM message with "Unknown Device" before
                            // Eval_board is copied.
                            default:
                                lbl_Evalboard.Text = "Unknown Device";
                                m2m2_cmd.Boost_status = 0x01;
                                m2m2_cmd.Boost_setting = 0x02;
                                uarttransferclass.OVP_Settting = 0x02;
                                uarttransferclass.is_powerboost_enable = false;
                                uarttransferclass.M4_PowerVoltage = 4.2;
                                break;
                        }

                        // Every HW_ID in this range is driven as the ADPD108 device id, whatever
                        // board the switch matched.
                        m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD108;
                        uarttransferclass.is_Optical = true;
                        load_185_dcfg.Checked = true;
                        lbl_sensorname.Text = "OPL ADPD108 family";
                        uarttransferclass.Eval_board = lbl_Evalboard.Text.ToString();
                    }
                    else if (m_driverclass.chipid <= 0x416 && m_driverclass.chipid != 0 && m_driverclass.chipid != 0xff)
                    {
                        // Chip ids 1 to 0x416, except 0xff and 0xC0 (taken by the branch above),
                        // are treated as the ADPD105 id with a fixed board label.
                        m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD105;
                        uarttransferclass.is_ADPD185_device = false;
                        uarttransferclass.is_Cheststrap_device = false;
                        uarttransferclass.is_ADPD107_device = false;
                        uarttransferclass.is_Optical = true;
                        load_185_dcfg.Checked = true;
                        lbl_sensorname.Text = "OPL ADPD103 family";
                        lbl_Evalboard.Text = " EVAL-ADPD144RIZ-SF";
                        uarttransferclass.Eval_board = lbl_Evalboard.Text.ToString();
                    }
                    else if (m_driverclass.chipid == 0 || m_driverclass.chipid == 0xff)
                    {
                        // 0 and 0xff are the values excluded above. They get the ADPD107 id and an
                        // unknown sensor label.
                        m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD107;
                        lbl_sensorname.Text = "Unknown";
                    }
                    else
                    {
                        // Reached for ids between 0x417 and 0x915, including 0x516.
                        m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD105;
                        lbl_sensorname.Text = "Unknown";
                    }
                }
                else
                {
                    // Watches without "-Optical" are treated as an ADPD107 watch when viewlist has
                    // entries. In both cases the ADPD107 flag is set, so load_config later picks
                    // the ADPD.dcfg file.
                    if (viewlist.Count != 0)
                    {
                        m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD107;
                        uarttransferclass.is_ADPD107_device = true;
                        uarttransferclass.is_ADPD185_device = false;
                        uarttransferclass.is_Cheststrap_device = false;
                        lbl_sensorname.Text = "ADPD107 HC watch";
                        load_107_dcfg.Checked = true;
                    }
                    else
                    {
                        lbl_sensorname.Text = "Unknown";
                        uarttransferclass.is_ADPD107_device = true;
                        uarttransferclass.is_ADPD185_device = false;
                        uarttransferclass.is_Cheststrap_device = false;
                    }
                }

                status = false;
                // Configuration loading is attempted at most twice. Only a second failure is shown
                // in the status strip, and clock calibration runs whatever the result.
                status = uarttransferclass.Load_configuration();
                if (status == false)
                {
                    status = uarttransferclass.Load_configuration();
                    if (status == false)
                    {
                        toolStripStatusLabel1.Text = "Load configuration failed";
                    }
                }

                uarttransferclass.Clock_calibration();
            }
            
            //HR S/W part
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
            {
                // HC boards are recognised by the pair HW_ID and BOM_ID. An HW_ID with a BOM_ID
                // not listed in its branch falls to the final else. The decimal ids match the
                // optical hex ids, for example 36880 is 0x9010.
                if ((HW_ID == 32769) && (BOM_ID == 1 || BOM_ID == 2 || BOM_ID == 3))
                {
                    m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.AD5940_WEARABLE_APP;
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD107;
                    uarttransferclass.is_ADPD107_device = true;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD185_device = false;

                    // These boards get a single load attempt, not the retry used on the optical
                    // path. Clock_calibration runs before the status is checked.
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();

                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                    // is_Cheststrap_device was set false a few lines up, so SetPpgLcfg runs here.
                    // The closing HC block can call it again for this board.
                    if (uarttransferclass.is_Cheststrap_device == false)
                    {
                        uarttransferclass.SetPpgLcfg();
                    }

                    load_107_dcfg.Checked = true;
                    lbl_sensorname.Text = "ADPD107 HC watch";
                }
                else if ((HW_ID == 32769) && (BOM_ID == 257))
                {
                    // The chest strap branch sets flags and the label only. It loads no
                    // configuration, does no clock calibration and leaves Dev_ID unchanged.
                    uarttransferclass.is_Cheststrap_device = true;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    lbl_sensorname.Text = "ADPD107 HC Chest Strap";
                }
                else if ((HW_ID == 32770) && (BOM_ID == 1))
                {
                    // The ADPD185 flag set here makes load_config choose the ADPD185_PPG_ECG file.
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD185;
                    uarttransferclass.is_ADPD185_device = true;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();

                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                    load_185_dcfg.Checked = true;
                    // Clock_calibration is called a second time for this board, after the checkbox
                    // is ticked.
                    uarttransferclass.Clock_calibration();
                    lbl_sensorname.Text = "ADPD185 HC watch";
                    if (uarttransferclass.is_Cheststrap_device == false)
                    {
                        uarttransferclass.SetPpgLcfg();
                    }
                }
                else if ((HW_ID == 32771) && (BOM_ID == 0))
                {
                    // Sensor Board 3 sets is_sensorboard3. The closing HC block checks that flag
                    // and skips SetPpgLcfg for this board.
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD107;
                    uarttransferclass.is_sensorboard3 = true;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    lbl_sensorname.Text = "Sensor Board 3";
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();

                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else if (((HW_ID == 36880) || (HW_ID == 36881)) && ((BOM_ID == 1) || (BOM_ID == 257) || (BOM_ID == 513)))
                {
                    // The 36880/36881 and 36976 branches use the ADPD1080 id with the ADPD188
                    // flag. The other 369xx branches use the ADPD108 id with the ADPD108 flag.
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD1080;
                    uarttransferclass.is_sensorboard3 = false;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    uarttransferclass.is_ADPD108_device = false;
                    uarttransferclass.is_ADPD188_device = true;
                    lbl_sensorname.Text = "EVAL-ADPD188Z-PPG";

                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();

                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else if ((HW_ID == 36896) && ((BOM_ID == 1) || (BOM_ID == 257)))
                {

                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD108;
                    uarttransferclass.is_sensorboard3 = false;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    uarttransferclass.is_ADPD108_device = true;
                    uarttransferclass.is_ADPD188_device = false;
                    lbl_sensorname.Text = "EVAL-ADPD1080Z-TRNG";
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else if (((HW_ID == 36912) || (HW_ID == 36913)) && ((BOM_ID == 1) || (BOM_ID == 257)))
                {
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD108;
                    uarttransferclass.is_sensorboard3 = false;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    uarttransferclass.is_ADPD108_device = true;
                    uarttransferclass.is_ADPD188_device = false;
                    // The outer condition limits HW_ID to these two values, so one of the labels
                    // is always set.
                    switch (HW_ID)
                    {
                        case 36912:
                            lbl_sensorname.Text = "EVAL-ADPD1080Z-PPG";
                            break;
                        case 36913:
                            lbl_sensorname.Text = "EVAL-ADPD1081Z-PPG";
                            break;
                    }
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();

                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else if ((HW_ID == 36928) && ((BOM_ID == 1) || (BOM_ID == 257)))
                {
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD108;
                    uarttransferclass.is_sensorboard3 = false;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    uarttransferclass.is_ADPD108_device = true;
                    uarttransferclass.is_ADPD188_device = false;
                    lbl_sensorname.Text = "EVAL-ADPD1080Z-GEN";
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else if (((HW_ID == 36944) || (HW_ID == 36945)) && ((BOM_ID == 1) || (BOM_ID == 257)))
                {
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD108;
                    uarttransferclass.is_sensorboard3 = false;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    uarttransferclass.is_ADPD108_device = true;
                    uarttransferclass.is_ADPD188_device = false;
                    lbl_sensorname.Text = "EVAL-ADPD1080Z-LPGB";
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else if ((HW_ID == 36960) && ((BOM_ID == 1) || (BOM_ID == 257)))
                {
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD108;
                    uarttransferclass.is_sensorboard3 = false;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    uarttransferclass.is_ADPD108_device = true;
                    uarttransferclass.is_ADPD188_device = false;
                    lbl_sensorname.Text = "EVAL-ADPD1080Z-PROX";
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else if ((HW_ID == 36976) && ((BOM_ID == 1) || (BOM_ID == 257)))
                {
                    m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD1080;
                    uarttransferclass.is_sensorboard3 = false;
                    uarttransferclass.is_Cheststrap_device = false;
                    uarttransferclass.is_ADPD107_device = false;
                    uarttransferclass.is_ADPD185_device = false;
                    uarttransferclass.is_ADPD108_device = false;
                    uarttransferclass.is_ADPD188_device = true;
                    lbl_sensorname.Text = "EVAL-ADPD188Z-SMOK";
                    status = false;
                    status = uarttransferclass.Load_configuration();
                    uarttransferclass.Clock_calibration();
                    if (status == false)
                    {
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                }
                else
                {
                    // Fallback for unmatched HC ids, using the same viewlist test and two-attempt
                    // load as the optical path. is_sensorboard3 is not assigned here.
                    if (viewlist.Count != 0)
                    {
                        m2m2_cmd.Dev_ID = UART_M2M2CommandClass.M2M2_SENSOR_ADPD_DEVICE_ID_ENUM_t.M2M2_SENSOR_ADPD_DEVICE_ID_ADPD107;
                        uarttransferclass.is_ADPD107_device = true;
                        uarttransferclass.is_ADPD185_device = false;
                        uarttransferclass.is_Cheststrap_device = false;
                        lbl_sensorname.Text = "ADPD107 HC watch";
                        load_107_dcfg.Checked = true;
                    }
                    else
                    {
                        lbl_sensorname.Text = "Unknown";
                        uarttransferclass.is_ADPD107_device = true;
                        uarttransferclass.is_ADPD185_device = false;
                        uarttransferclass.is_Cheststrap_device = false;
                    }

                    status = false;
                    status = uarttransferclass.Load_configuration();
                    if (status == false)
                    {
                        status = uarttransferclass.Load_configuration();
                        if (status == false)
                        {
                            toolStripStatusLabel1.Text = "Load configuration failed";
                        }
                    }
                    uarttransferclass.Clock_calibration();
                }
            }
            
            // Runs after whichever HC branch was taken. is_sensorboard3 is only assigned in some
            // branches; in the others this check sees the value left by an earlier call.
            if (ConfigurationManager.AppSettings["VSM_TYPE"] == "HC")
            {
                // For example, the 32769 watch branch reaches here with both flags false and a
                // name without "-Optical", so SetPpgLcfg runs a second time.
                if (uarttransferclass.is_Cheststrap_device == false && uarttransferclass.is_sensorboard3 == false)
                {
                    if (Watch_name_PM.Contains("-Optical") == false)
                    {
                        uarttransferclass.SetPpgLcfg();
                    }
                }
            }
        }
        /// <summary>
        /// Picks a device configuration file from the device flags, checks it, loads it and applies
        /// it to m_rc. It reports problems to the user instead of throwing.
        /// </summary>
        public void load_config()
        {
            // The generic ADPD.dcfg is the default. The ADPD107 test comes first, so if both flags
            // were set the ADPD107 file would win.
            string cfile = "cfg\\ADPD.dcfg";
            if (uarttransferclass.is_ADPD107_device)
            {
                cfile = "cfg\\ADPD.dcfg";
            }
            else if (uarttransferclass.is_ADPD185_device)
            {
                cfile = "cfg\\ADPD185_PPG_ECG.dcfg";
            }

            // An invalid file stops the method after an alert, so nothing is applied to m_rc.
            if (!m_cfgsupport.IsValidFile(cfile))
            {
                MetroMessageBox.Show(this, "Invalid Configuration File", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Apply only runs after a successful load; a failed load is reported through
            // ExceptionPrint instead.
            if (m_cfgsupport.LoadDevCfg(cfile))
            {
                m_cfgsupport.ApplyDevCfg(m_rc);
            }
            else
            {
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
            }
        }
       
        /// <summary>
        /// Battery poll handler. It reads the level, sets or clears three error-provider icons on
        /// lbl_batterystatus, and updates the level label. It skips the poll while
        /// uarttransferclass reports the log as open.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (uarttransferclass.is_GetLogOpen == false)
                {
                    Bat_level = uarttransferclass.getBattery();
                    // A negative reading leaves the label and icons untouched until the next tick.
                    if (Bat_level < 0)
                    {
                        return;
                    }
                    string S6 = Bat_level.ToString();
                    string S5 = "";

                    #region Power Alert

                    // Each level sets at most one icon here. The ranges below then clear the
                    // others. For example, 12 sets Low, clears Full and Critical, and keeps Low; 8
                    // sets Critical and clears Low; 50 sets nothing and clears all three.
                    if (Bat_level == 100)
                    {
                        errorProvider_Bat_Full.SetError(lbl_batterystatus, "Battery Full");
                    }
                    else if (Bat_level <= 15)
                    {
                        if (Bat_level <= 10)
                        {
                            errorProvider_Bat_Critical.SetError(lbl_batterystatus, "Critical Battery Level");
                        }
                        else
                        {
                            errorProvider_Bat_Low.SetError(lbl_batterystatus, "Battery Low");
                        }
                    }
                    #endregion

                    #region New Battery Status Code

                    // A level of 100 is outside this range, so the Full icon set above stays.
                    if (Bat_level >= 10 && Bat_level <= 99)
                    {
                        errorProvider_Bat_Full.Clear();
                        errorProvider_Bat_Critical.Clear();
                    }

                    // 99 is outside both ranges, so a Low icon from an earlier tick stays at 99.
                    // Levels 10 through 15 also keep Low.
                    if ((Bat_level > 0 && Bat_level < 10) || (Bat_level > 15 && Bat_level < 99))
                    {
                        errorProvider_Bat_Low.Clear();
                    }
                    lbl_Bat_lvl.Text = S6 + S5;
                    if (S6 != "-1") // Caused when the request is not completed by the watch
                    {
                        // After a reading, timer t is set to 7000 ms, so later polls happen every
                        // seven seconds.
                        t.Interval = 7000;
                    }
                    else
                    {
                        lbl_Bat_lvl.Text = "..";
                    }
                    // The progress bar is hidden once any non-negative reading has been shown.
                    pb_bat.Visible = false;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only written to the console, so a failed poll does not stop the
                // timer.
                Console.WriteLine("Exception in GetBatteryInfo = " + ex);
            }
        }
        /// <summary>
        /// getview_timer tick handler. It copies the transfer layer's view-fetch message into the
        /// status strip every 100 ms while is_getview_valid is true, and stops the timer once it
        /// becomes false.
        /// </summary>
        private void GettingViews_Thread(object sender, EventArgs e)
        {
            if (is_getview_valid == true)
            {
                toolStripStatusLabel1.Text = uarttransferclass.m_GettingView_Response;
                getview_timer.Interval = 100;
                // Refresh forces the status strip to repaint at once, so the message appears even
                // while the UI thread is busy between ticks.
                statusStrip1.Refresh();
            }
            else
            {
                getview_timer.Stop();
            }
        }
        /// <summary>
        /// Aborts the UART thread if one exists. It leaves UART_IsAlive_ThreadActive and the thread
        /// reference unchanged, so a later UART_IsAlive_ThreadStop still sees the thread as active
        /// and joins it.
        /// </summary>
        public void UART_IsAlive_ThreadStop1()
        {
            if (UART_IsAlive_ThreadInstance != null)
            {
                UART_IsAlive_ThreadInstance.Abort();
            }
        }
        /// <summary>
        /// Each call creates and starts a new thread and overwrites UART_IsAlive_ThreadInstance. A
        /// thread started earlier is no longer reachable through the field.
        /// </summary>
        public void UART_IsAlive_ThreadStart()
        {
            UART_IsAlive_ThreadInstance = new Thread(() => UART_IsAlive_Thread_Main());
            UART_IsAlive_ThreadInstance.Name = "UART_IsAlive_ThreadInstance";
            // A background thread does not keep the process alive when the forms close.
            UART_IsAlive_ThreadInstance.IsBackground = true;
            // The flag is set before Start, so it is already true when the thread begins.
            // UART_IsAlive_ThreadStop uses it to decide whether there is anything to stop.
            UART_IsAlive_ThreadActive = true;
            UART_IsAlive_ThreadInstance.Start();
        }

        /// <summary>
        /// Stops the UART thread by clearing the active flag and waiting up to one second. If the
        /// thread is still running after that, it is aborted and waited on without a limit. Does
        /// nothing when the flag is already false.
        /// </summary>
        void UART_IsAlive_ThreadStop()
        {

            int TO = 1000;
            if (UART_IsAlive_ThreadActive)
            {
                UART_IsAlive_ThreadActive = false;
                try
                {
                    // Join returns false when the thread has not finished within TO milliseconds.
                    // That case is logged before the abort.
                    if (!UART_IsAlive_ThreadInstance.Join(TO))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, "UART AliveThread.Join(TO) == false", false);
                        UART_IsAlive_ThreadInstance.Abort();
                        // This Join has no timeout, so the caller blocks until the aborted thread
                        // has actually ended.
                        UART_IsAlive_ThreadInstance.Join();
                    }
                    // The reference is only cleared after a successful stop. If an exception is
                    // thrown above, the field keeps the old thread.
                    UART_IsAlive_ThreadInstance = null;
                }
                catch (Exception ex)
                {
                    // Exceptions during stopping are logged and not rethrown, and the active flag
                    // stays false.
                    ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                }
            }
        }
    }
}
