/*
 * Turns the logging window's checkbox and combo box choices into device register writes sent
 * through uarttransferclass. ApplyConfig, run by the Apply button handler, goes through the ADPD,
 * ADXL, ECG, EDA, PPG and combined PPG+ECG groups in turn. For each group, if m_driverclass
 * reports its view closed and the box is checked, it calls the helper writers; if the view is
 * open, it refreshes a named view through m_views instead. The selection-changed handlers update
 * shared state such as adxl_odr, ecg_fs_index and the ECG rate list, and turn btn_apply red to
 * show unapplied changes. btn_apply_Click sets btn_apply back to black.
 */
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Analog.DriverClasses;
using Analog.CfgSupport;
using Analog.NetworkTransferClass;
using Analog.Views;

namespace VSM_Tool
{
    public partial class LoggingWindow : MetroForm
    {
        #region ADPD_Sampfrequency
        /// <summary>
        /// adpd sample frequency
        /// </summary>
        public void ADPD_Samp_Freq()
        {


            try
            {
                // The serializer's application type is set before the register write; the ADPD
                // writes here use APP_ECG.
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ECG;

                int value;
                byte[] data;
                byte[] address_temp = new byte[1] { 0x12 };
                int sampfreq = 0; int UpperLimit = 0;

                // The hex parse throws FormatException on empty or non-hex text, which jumps to
                // the catch and skips the write. The parsed number is then replaced by the spin
                // box value.
                value = Convert.ToInt32(tb_RegValue.Text, 16);
                value = (Int32)num_sampfrequency.Value;
                // Integer division truncates: a spin value of 100 gives 32000 / 400 = 80, and 30
                // gives 32000 / 120 = 266. A spin value of zero throws DivideByZeroException, so
                // nothing is written.
                sampfreq = 32000 / ((value) * 4);

                // The largest result, 8000 for a spin value of 1, fits in a short, so the cast
                // keeps the number intact.
                data = BitConverter.GetBytes((short)sampfreq);


                // The test is true on any machine, so the two bytes are reversed every time. On a
                // little-endian PC, 80 goes out as {0x00, 0x50}.
                if (BitConverter.IsLittleEndian || !BitConverter.IsLittleEndian) Array.Reverse(data);

                if (value == 0)
                {
                    tb_RegValue.Text = "1";
                    value = Convert.ToInt32(tb_RegValue.Text, 16);
                    data = BitConverter.GetBytes((short)value);
                }

                // The check uses the spin value divided by the chosen decimation item, e.g. 400 /
                // 2 = 200. A null selection converts to 0 and throws on division, which skips the
                // write.
                var Maxvalue = (Int32)num_sampfrequency.Value / Convert.ToInt32(cmb_decrate.SelectedItem);
                // The limit is 500 over BLE and 1000 otherwise.
                if (uarttransferclass.is_BLE_connected)
                {
                    UpperLimit = 500;
                }
                else
                {
                    UpperLimit = 1000;
                }
                if (Maxvalue > UpperLimit)
                {
                    // The message is only a warning; the register write below still goes ahead
                    // with the same data.
                    MetroMessageBox.Show(this, "Sampling frequency should not higher than " + UpperLimit + "Hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Sends the two bytes to register 0x12 with 0x02 as the size-like second argument
                // used by every WriteRegister call in this file.
                uarttransferclass.WriteRegister(address_temp, 0x02, data);


            }

            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }

        }
        #endregion

        #region FS Methods.. Starts Config file ,Stops ConfigFile and Sends Stream of Data

        /// <summary>
        /// Returns the acknowledgment from uarttransferclass. A caught exception leaves ack false,
        /// so callers cannot tell a failure from a negative reply.
        /// </summary>
        private bool FS_ConfigLogStart()
        {
            bool ack = false;
            try
            {
                ack = uarttransferclass.FS_ConfigLogStart();
                if (ack)
                    Console.WriteLine("Config File started in FS");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_ConfigLogStart() = " + ex.Message);
            }
            return ack;
        }

        /// <summary>
        /// Same pattern as the start call: false on a negative reply or on any caught exception.
        /// </summary>
        private bool FS_ConfigLogStop()
        {
            bool ack = false;
            try
            {
                ack = uarttransferclass.FS_ConfigLogStop();
                if (ack)
                    Console.WriteLine("Config File stoped in FS");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_ConfigLogStop() = " + ex.Message);
            }
            return ack;
        }

        /// <summary>
        /// Passes the caller's byte array through unchanged and reports false if the call throws.
        /// </summary>
        private bool FS_ConfigLog_stream(byte[] stream)
        {
            bool ack = false;
            try
            {
                ack = uarttransferclass.FS_ConfigLogStream(stream);
                if (ack)
                    Console.WriteLine("sending Config File stream in FS");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in FS_ConfigLog_stream() = " + ex.Message);
            }
            return ack;
        }
        #endregion

        #region ADPD_FS

        /// <summary>
        /// Writes register 0x15 from the decimation combo index. Each value is the index times
        /// 0x110, so the index lands in both bits 4–7 and bits 8–11: index 3 gives 816 = 0x0330.
        /// </summary>
        public void ADPD_FS()
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ECG;
                int value;
                byte[] data;

                byte[] address_temp = new byte[1] { 0x15 };

                // Non-hex text in tb_RegValue throws here, before the decimation mapping, and no
                // write happens.
                value = Convert.ToInt32(tb_RegValue.Text, 16);

                data = BitConverter.GetBytes((short)value);

                if (BitConverter.IsLittleEndian || !BitConverter.IsLittleEndian) Array.Reverse(data);

                // An index outside 0–7, such as -1 when nothing is selected, keeps the number
                // parsed from tb_RegValue.
                if (cmb_decrate.SelectedIndex == 0)
                {
                    value = 0x0;
                }
                else if (cmb_decrate.SelectedIndex == 1)
                {
                    value = 272;
                }
                else if (cmb_decrate.SelectedIndex == 2)
                {
                    value = 544;
                }
                else if (cmb_decrate.SelectedIndex == 3)
                {
                    value = 816;
                }
                else if (cmb_decrate.SelectedIndex == 4)
                {
                    value = 1088;
                }
                else if (cmb_decrate.SelectedIndex == 5)
                {
                    value = 1360;
                }
                else if (cmb_decrate.SelectedIndex == 6)
                {
                    value = 1632;
                }
                else if (cmb_decrate.SelectedIndex == 7)
                {
                    value = 1904;
                }


                if (cmb_decrate.SelectedIndex == 1)
                {
                    value = 272;
                }

                // Here the reversal is unconditional; on a little-endian PC, 816 is sent as {0x03,
                // 0x30}.
                data = BitConverter.GetBytes((short)value);
                Array.Reverse(data);

                uarttransferclass.WriteRegister(address_temp, 0x02, data);


            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }



        }

        #endregion


        #region ADXL_ODR
        /// <summary>
        /// Sends the shared adxl_odr buffer to register 0x2C under APP_ADPD1080. Only the cb_odr
        /// handlers fill in its second byte, so the ODR choice must be made before Apply.
        /// </summary>
        public void ADXL_ODR()
        {
            try
            {
                m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ADPD1080;

                byte[] address_temp = new byte[1] { 0x2C };

                uarttransferclass.WriteRegister(address_temp, 0x02, adxl_odr);
            }

            catch (Exception ee)
            {
                Console.WriteLine("Exception in ADXL_ODR() = " + ee.Message);
            }
        }
        #endregion

        #region ECGWriteReg
        /// <summary>
        /// The order is ECG/EDA type, electrode type, ADC source, then sample rate. Each helper
        /// catches its own exceptions, so a failure in one does not stop the others.
        /// </summary>
        public void ECGWriteReg()
        {


            ECG_TYPE();
            ECGElectodeType();

            ECG_ADC_TYPE();
            ECG_FS();

        }
        #endregion

        #region ECG_TYPE
        /// <summary>
        /// Writes 1 (ECG) or 2 (EDA) to ECG register 0x2 and records the choice in m_configmanager.
        /// Any other index, including -1, writes nothing and leaves m_ecgtype unchanged.
        /// </summary>
        public void ECG_TYPE()
        {
            try
            {
                byte address = 0x0;
                bool ack = false;

                if (cb_ecgtype.SelectedIndex == 0)
                {
                    address = 0x2;
                    ack = uarttransferclass.ECG_WriteRegiser(address, 0x1);
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.ECG;

                }
                else if (cb_ecgtype.SelectedIndex == 1)
                {
                    address = 0x2;
                    ack = uarttransferclass.ECG_WriteRegiser(address, 0x2);
                    m_configmanager.m_ecgtype = ConfigSettingManager.ECG_TYPE.EDA;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ECG_TYPE****" + ex);
            }
        }
        #endregion

        #region ECGElectodeType
        /// <summary>
        /// Runs only on sensorboard3 or ADPD188 hardware. It writes 0 or 1 to ECG register 0x5 for
        /// index 0 or 1; any other index sends nothing.
        /// </summary>
        public void ECGElectodeType()
        {
            try
            {
                if (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)
                {
                    byte address = 0x5;
                    bool ack = false;

                    if (cmb_electrode_type.SelectedIndex == 0)
                    {
                        address = 0x5;
                        ack = uarttransferclass.ECG_WriteRegiser(address, 0);
                    }
                    else if (cmb_electrode_type.SelectedIndex == 1)
                    {
                        address = 0x5;
                        ack = uarttransferclass.ECG_WriteRegiser(address, 0x1);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ECG_TYPE****" + ex);
            }
        }
        #endregion

        #region ECG_ADC_TYPE
        /// <summary>
        /// Maps the ADC name to a code for ECG register 0x1: AD7689 or AD5940 give 1, ADPD185 or
        /// ADPD188 give 2, MCU gives 0. It also sets is_ADC_AD7689Enabled, which is true for AD5940
        /// as well.
        /// </summary>
        public void ECG_ADC_TYPE()
        {
            try
            {
                byte address = 0x1;
                UInt16 ADCVal = 0;
                bool ack = false;

                // A null SelectedItem throws NullReferenceException here, so nothing is written.
                if (cmb_ADCSelection.SelectedItem.ToString() == "AD7689_ADC" || cmb_ADCSelection.SelectedItem.ToString() == "AD5940_ADC")
                {
                    ADCVal = 0x1;
                     uarttransferclass.is_ADC_AD7689Enabled = true;
                }

                if (cmb_ADCSelection.SelectedItem.ToString() == "ADPD185_ADC" || cmb_ADCSelection.SelectedItem.ToString() == "ADPD188_ADC")
                {
                    ADCVal = 0x2;
                     uarttransferclass.is_ADC_AD7689Enabled = false;
                }
               
                // A name that matches none of the three tests still sends ADCVal 0 and leaves
                // is_ADC_AD7689Enabled as it was.
                if (cmb_ADCSelection.SelectedItem.ToString() == "MCU_ADC")
                {
                    ADCVal = 0x0;
                    uarttransferclass.is_ADC_AD7689Enabled = false;
                }

                ack = uarttransferclass.ECG_WriteRegiser(address, ADCVal);
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ECG_ADC_TYPE****" + ex);
            }
        }
        #endregion

        #region ECG_FS
        /// <summary>
        /// Writes the selected rate text as a number to ECG register 0x0 and mirrors it in
        /// m_configmanager.ECG_FS. For example, "250" sends 250.
        /// </summary>
        public void ECG_FS()
        {
            try
            {
                byte address = 0x0;
                ushort floadIndex = 0;
                bool ack = false;

                int x = Convert.ToInt32(cb_fs_selection.SelectedItem.ToString());
                // A negative value or one above 65535 throws OverflowException, and neither the
                // write nor the stored ECG_FS happens. The lists built by ECG_SetFS stay between
                // 50 and 500.
                floadIndex = Convert.ToUInt16(x);

                ack = uarttransferclass.ECG_WriteRegiser(address, floadIndex);
                m_configmanager.ECG_FS = floadIndex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ECG_FS****" + ex);
            }
        }
        #endregion

        #region EDA_FILTER

        /// <summary>
        /// Index 0 selects code 0 and 50 Hz. Every other index, including -1, selects code 1 and 60
        /// Hz.
        /// </summary>
        public void EDA_FILTER()
        {
            try
            {
                byte address = 0x0;
                if (cmb_eda_filter.SelectedIndex == 0)
                {
                    address = 0x0;
                    m_configmanager.m_edafilter = ConfigSettingManager.EDA_FILTER.EDA50hz;
                }

                else
                {
                    address = 0x1;
                    m_configmanager.m_edafilter = ConfigSettingManager.EDA_FILTER.EDA60hz;
                }

                // m_configmanager records the filter on every board, but the device write is
                // skipped on sensorboard3.
                if (!uarttransferclass.is_sensorboard3)
                {
                    uarttransferclass.EDA_Filter(address);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at EDA_FILTER****" + ex);
            }


        }
        #endregion

        #region PPG_HRM

        /// <summary>
        /// Sends the HRM input rate to lcfg register 0x6, then rewrites lcfg register 0x3 with bit
        /// 7 taken from the AGC combo box.
        /// </summary>
        public void PPG_HRM()
        {
            try
            {
                byte address = 0x6;
                UInt32 regvalue = 0x0;

                // Index 0 sends 25, index 1 sends 50, and any other index leaves register 0x6
                // alone.
                if (cmb_hrm_InputRate.SelectedIndex == 0)
                {
                    address = 0x6;
                    regvalue = 25;
                    uarttransferclass.Lcfg_WriteRegiser(address, regvalue);
                }
                if (cmb_hrm_InputRate.SelectedIndex == 1)
                {
                    address = 0x6;
                    regvalue = 50;
                    uarttransferclass.Lcfg_WriteRegiser(address, regvalue);
                }

                // A normal apply reads register 0x3 and caches it in AGC_RegVal. In low-touch mode
                // the cache is reused without a read, so its value comes from an earlier normal
                // apply.
                if (!uarttransferclass.is_low_touch)
                {
                    address = 0x3;
                    uarttransferclass.Read_lcfgRegister(address, ref regvalue);
                    AGC_RegVal = regvalue;
                }
                else
                {
                    address = 0x3;
                    regvalue = AGC_RegVal;
                }

                // Both device branches do the same thing. AGC index 0 passes 0 to setBitValues,
                // and any other index passes 1. A board matching neither branch gets no write to
                // 0x3, though AGC_RegVal may still have been refreshed above.
                if (uarttransferclass.is_ADPD185_device || uarttransferclass.is_ADPD188_device)
                {


                    if (cmb_agc.SelectedIndex == 0)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HR_ALGO;
                        // The setBitValues result is cast to UInt16, so only its low 16 bits are
                        // written.
                        regvalue = (UInt16)m_bvc.setBitValues((int)regvalue, 0, 7, 7);
                        uarttransferclass.Lcfg_WriteRegiser(address, regvalue);
                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HR_ALGO;
                        regvalue = (UInt16)m_bvc.setBitValues((int)regvalue, 1, 7, 7);
                        uarttransferclass.Lcfg_WriteRegiser(address, regvalue);
                    }
                }
                else if (uarttransferclass.is_ADPD107_device || uarttransferclass.is_sensorboard3)
                {
                    if (cmb_agc.SelectedIndex == 0)
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HR_ALGO;
                        regvalue = (UInt16)m_bvc.setBitValues((int)regvalue, 0, 7, 7);
                        uarttransferclass.Lcfg_WriteRegiser(address, regvalue);

                    }
                    else
                    {
                        m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HR_ALGO;
                        regvalue = (UInt16)m_bvc.setBitValues((int)regvalue, 1, 7, 7);
                        uarttransferclass.Lcfg_WriteRegiser(address, regvalue);

                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at PPG_HRM****" + ex);
            }
        }




        #endregion



        #region config_Apply

        /// <summary>
        ///  Apply all the selection
        /// </summary>
        public void ApplyConfig()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // When both ECG and EDA are checked, the type is forced to EDA, so ECG_TYPE writes
                // 2. If this changes the index, cb_ecgtype_SelectedIndexChanged runs, and
                // btn_apply_Click later clears is_ecgtype_changed.
                if (cb_ecg.Checked && cb_eda.Checked)
                {
                    cb_ecgtype.SelectedIndex = 1;
                }

                //ADPD
                if (!m_driverclass.is_adpdopen)
                {
                    if (cb_adpd.Checked)
                    {
                        // Chest strap devices skip all ADPD writes. Others get the slot setup,
                        // then register 0x15, then register 0x12.
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            ADPD_Set_Slot();
                            ADPD_FS();
                            ADPD_Samp_Freq();
                        }

                    }

                }
                else
                {
                    m_views.Update("ADPD Device", true);
                }
                //ADXL
                if (!m_driverclass.is_adxlopen)
                {
                    if (cb_adxl.Checked)
                    {
                        if (cb_pedo.Checked)
                        {
                            // ODR indexes 4 and 5 (200 and 400 Hz) are pulled back to 3 (100 Hz)
                            // for the pedometer. The cb_odr handlers below are what move
                            // adxl_odr[1] to 3. ADXL_ODR sends the buffer as it stands.
                            if (cb_odr.SelectedIndex >= 4)
                            {
                                cb_odr.SelectedIndex = 3;
                                MetroMessageBox.Show(this, "Pedometer algorithm won´t work properly.\nODR should not be higher rates than 100hz", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            }
                        }
                        ADXL_ODR();
                    }
                    
                }
                else
                {
                    m_views.Update("ADXL Device", true);
                }

                
                if (!m_driverclass.is_ecgopen)
                {
                    if (cb_ecg.Checked)
                    {
                        ECGWriteReg();

                        // On sensorboard3 and ADPD188, the full ECG register sequence is sent a
                        // second time.
                        if (uarttransferclass.is_sensorboard3 || uarttransferclass.is_ADPD188_device)
                        {
                            this.ECGWriteReg();
                        }
                    }
                }
                else
                {
                    // With the ECG view already open, only ADPD188 and ADPD185 resend the ADC
                    // source, type and rate, and only if playback has not been started. Here the
                    // ADC source goes first.
                    if (uarttransferclass.is_ADPD188_device || uarttransferclass.is_ADPD185_device)
                    {
                        if (cb_ecg.Checked)
                        {
                            if (!m_driverclass.is_ecg_playclicked)
                            {
                                ECG_ADC_TYPE();
                                ECG_TYPE();
                                ECG_FS();
                            }
                        }
                    }
                    m_views.Update("HR Apps", true);
                }

                // EDA 
                if (!m_driverclass.is_ecg_edaopen)
                {
                    if (cb_eda.Checked)
                    {
                        // The EDA filter is written only for ADPD107; other boards get no EDA
                        // write from Apply.
                        if (uarttransferclass.is_ADPD107_device)
                        {
                            EDA_FILTER();
                        }
                    }
                    
                }
                else
                {
                    m_views.Update("AD7689 View", true);
                }

                //HR
                if (!m_driverclass.is_ppgopen)
                {
                    if (cb_ppg.Checked)
                    {
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            PPG_HRM();
                        }
                    }
                }
                else
                {
                    m_views.Update("HR Apps", true);
                }

                


                //HR & ECG
                if (!m_driverclass.is_ppg_ecgopen)
                {
                    // With PPG and ECG both checked and the relevant views closed, PPG_HRM and
                    // ECGWriteReg also ran in their own blocks above, so the device receives those
                    // writes again.
                    if (cb_ppg.Checked && cb_ecg.Checked)
                    {
                        if (!uarttransferclass.is_Cheststrap_device)
                        {
                            PPG_HRM();
                        }

                        ECGWriteReg();
                    }
                }
                else
                {
                    m_views.Update("HR Apps", true);
                }

                if (uarttransferclass.is_sensorboard3)
                {
                    if (cb_ppg.Checked && cb_ecg.Checked )
                    {
                        if (!m_driverclass.is_ppg_ecgopen)
                        {
                            // Indexes above 4 are rates above 250 in the ten-entry 50 Hz list
                            // built by ECG_SetFS. The warning comes after the writes and does not
                            // undo them.
                            if (cb_fs_selection.SelectedIndex > 4)
                            {
                                MetroMessageBox.Show(this, "Maximum supported ECG sampling frequency is 250Hz for PPG and ECG combination", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            }
                        }
                    }
                }

                // A caught exception skips this reset, but btn_apply_Click resets the cursor after
                // ApplyConfig returns.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine("****Exception occurred at ApplyConfig****" + ex);
            }

        }
        #endregion

        /// <summary>
        /// Button click the display menu get updated accrding to configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_apply_Click(object sender, EventArgs e)
        {

            try
            {
                if (cb_adpd.Checked == true || cb_ecg.Checked == true || cb_eda.Checked == true)
                {
                    // The flag is set only when ADPD, ECG or EDA is checked; nothing here sets it
                    // back to false.
                    uarttransferclass.IsLogApplyBtnClicked = true;
                }

                Cursor.Current = Cursors.WaitCursor;

                // The flag is set before the writes run, so it stays true even if some of them
                // fail and are only logged.
                is_config_applied = true;
                btn_apply.ForeColor = System.Drawing.Color.Black;
                                
                this.ApplyConfig();
                btn_apply.ForeColor = System.Drawing.Color.Black;
                    gb_adpd.Select();
                // Clears the change flag after the apply, including a change raised by
                // ApplyConfig's own forced EDA selection.
                is_ecgtype_changed = false;

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at btn_apply_Click****" + ex);
            }
        }

        #region Controls Value Changed
        /// <summary>
        /// Maps ODR indexes 0–5 to code 0–5 in adxl_odr[1] and a rate that doubles from 12.5 to 400
        /// Hz. Any other index leaves both unchanged.
        /// </summary>
        private void cb_odr_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_odr.SelectedIndex == 0)
                {
                    adxl_odr[1] = 0;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 12.5;
                }
                else if (cb_odr.SelectedIndex == 1)
                {
                    adxl_odr[1] = 1;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 25;
                }
                else if (cb_odr.SelectedIndex == 2)
                {
                    adxl_odr[1] = 2;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 50;
                }
                else if (cb_odr.SelectedIndex == 3)
                {
                    adxl_odr[1] = 3;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 100;
                }
                else if (cb_odr.SelectedIndex == 4)
                {
                    adxl_odr[1] = 4;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 200;
                }
                else if (cb_odr.SelectedIndex == 5)
                {
                    adxl_odr[1] = 5;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 400;
                }
           }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at cb_odr_SelectedIndexChanged****" + ex);
            }

        }

        private void tb_RegValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                char ch = e.KeyChar;

                // Only 0–9, A–F, a–f and backspace (code 8) get through, so the box holds text
                // that the hex parses in ADPD_Samp_Freq and ADPD_FS can read. Text pasted in is
                // not filtered here.
                if ((ch > 0x2F && ch < 0x3A) || (ch >= 0x41 && ch <= 0x46) || (ch >= 0x41 && ch <= 0x46) || (ch >= 0x61 && ch <= 0x66) || (ch == 8))
                {

                }
                else
                {
                    // Marking the key handled stops the character from reaching the text box.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at tb_RegValue_KeyPress****" + ex);
            }
        }
        
        private void cmb_SlotModeA_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Mode index 1 is refused and reset to 0. The reset raises this handler again with
                // index 0, which only recolors the button.
                if (cmb_SlotModeA.SelectedIndex == 1)
                {
                    MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                    cmb_SlotModeA.SelectedIndex = 0;
                }
                btn_apply.ForeColor = System.Drawing.Color.Red;
            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at cmb_SlotModeA_SelectedIndexChanged_1****" + ex);
            }
        }

        private void cmb_SlotModeB_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Same rule as slot A: index 1 is refused and set back to 0, and the combo text is
                // turned red to show a change.
                if (cmb_SlotModeB.SelectedIndex == 1)
                {
                    MetroMessageBox.Show(this, " 4Ch 32 mode is currently not supported");
                    cmb_SlotModeB.SelectedIndex = 0;
                }
                btn_apply.ForeColor = System.Drawing.Color.Red;
                cmb_SlotModeB.ForeColor = System.Drawing.Color.Red;
            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at cmb_SlotModeB_SelectedIndexChanged_1****" + ex);
            }

        }

        private void tb_RegValue_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit to the register value text marks cmb_SlotModeB red, not the text box
                // itself.
                cmb_SlotModeB.ForeColor = System.Drawing.Color.Red;
            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at tb_RegValue_TextChanged****" + ex);
            }

        }
        /// <summary>
        /// Same mapping as cb_odr_SelectedIndexChanged: for example, index 2 stores code 2 and 50
        /// Hz. It also marks the button and the combo red until Apply.
        /// </summary>
        private void cb_odr_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (cb_odr.SelectedIndex == 0)
                {
                    adxl_odr[1] = 0;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 12.5;
                }
                else if (cb_odr.SelectedIndex == 1)
                {
                    adxl_odr[1] = 1;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 25;
                }
                else if (cb_odr.SelectedIndex == 2)
                {
                    adxl_odr[1] = 2;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 50;
                }
                else if (cb_odr.SelectedIndex == 3)
                {
                    adxl_odr[1] = 3;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 100;
                }
                else if (cb_odr.SelectedIndex == 4)
                {
                    adxl_odr[1] = 4;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 200;
                }
                else if (cb_odr.SelectedIndex == 5)
                {
                    adxl_odr[1] = 5;
                    uarttransferclass.SAMP_FREQUENCY_ADXL = 400;
                }


                btn_apply.ForeColor = System.Drawing.Color.Red;
                cb_odr.ForeColor = System.Drawing.Color.Red;

            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at cb_odr_SelectedIndexChanged_1****" + ex);
            }

        }

        /// <summary>
        /// Setting is_configSettings_applied to false lets m_configmanager see that the saved
        /// settings no longer match the form. btn_apply_Click clears is_ecgtype_changed.
        /// </summary>
        private void cb_ecgtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btn_apply.ForeColor = System.Drawing.Color.Red;
                cb_ecgtype.ForeColor = System.Drawing.Color.Red;
                is_ecgtype_changed = true;
                m_configmanager.is_configSettings_applied = false;
            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at cb_ecgtype_SelectedIndexChanged****" + ex);
            }
        }

        private void cb_fs_selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btn_apply.ForeColor = System.Drawing.Color.Red;
                cb_ecgtype.ForeColor = System.Drawing.Color.Red;
                // Saves the chosen index so cmb_eda_filter_SelectedIndexChanged can reselect it
                // after rebuilding the rate list.
                ecg_fs_index = cb_fs_selection.SelectedIndex;
                m_configmanager.is_configSettings_applied = false;
            }
            catch (Exception ex)
            {

                Console.WriteLine("****Exception occurred at cb_fs_selection_SelectedIndexChanged****" + ex);
            }
        }

        private void cmb_eda_filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btn_apply.ForeColor = System.Drawing.Color.Red;
                cmb_eda_filter.ForeColor = System.Drawing.Color.Red;
                // Index 0 loads the 50 Hz list. Index 1 loads the 60 Hz list only when EDA is
                // checked, the 50 Hz list when only ECG is checked, and leaves the list as it was
                // when neither is checked.
                if (cmb_eda_filter.SelectedIndex == 0)
                {
                    ECG_SetFS(50);
                }
                if (cmb_eda_filter.SelectedIndex == 1)
                {
                    if (cb_eda.Checked)
                    {
                        ECG_SetFS(60);
                    }
                    else if (cb_eda.Checked == false && cb_ecg.Checked == true)
                    {
                        ECG_SetFS(50);
                    }
                }
                if (m_driverclass.is_ecgopen)
                {
                    m_views.Update("HR Apps", true);
                }
                ECG_ReadReg();
                // Restores the saved rate index. If it is beyond the new list, such as index 7
                // after switching to the four-entry 60 Hz list, SelectedIndex throws, the catch
                // prints the message, and is_configSettings_applied is not reset.
                cb_fs_selection.SelectedIndex = ecg_fs_index;
                m_configmanager.is_configSettings_applied = false;
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
            }


        }

        /// <summary>
        /// Rebuilds the ECG rate choices. 50 gives ten steps of 50 from 50 to 500, or only 50, 100,
        /// 200 and 400 when ECG and EDA are both checked. 60 gives 60, 120, 240 and 480. Any other
        /// value leaves the list untouched.
        /// </summary>
        private void ECG_SetFS(int type)
        {
            switch (type)
            {
                case 50:
                    cb_fs_selection.Items.Clear();
                    // The short list is used only when both boxes are checked; if either one is
                    // clear, the full ten-entry list is built.
                    if (cb_ecg.Checked == false || cb_eda.Checked == false)
                    {
                        cb_fs_selection.Items.Add("50");
                        cb_fs_selection.Items.Add("100");
                        cb_fs_selection.Items.Add("150");
                        cb_fs_selection.Items.Add("200");
                        cb_fs_selection.Items.Add("250");
                        cb_fs_selection.Items.Add("300");
                        cb_fs_selection.Items.Add("350");
                        cb_fs_selection.Items.Add("400");
                        cb_fs_selection.Items.Add("450");
                        cb_fs_selection.Items.Add("500");
                    }
                    

                    else
                    {
                        cb_fs_selection.Items.Add("50");
                        cb_fs_selection.Items.Add("100");
                        cb_fs_selection.Items.Add("200");
                        cb_fs_selection.Items.Add("400");

                    }

                    break;

                case 60:

                    cb_fs_selection.Items.Clear();

                    cb_fs_selection.Items.Add("60");
                    cb_fs_selection.Items.Add("120");
                    cb_fs_selection.Items.Add("240");
                    cb_fs_selection.Items.Add("480");

                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Only flags the change; PPG_HRM reads the selected rate when Apply is pressed.
        /// </summary>
        private void cmb_hrm_InputRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_apply.ForeColor = System.Drawing.Color.Red;
            cmb_hrm_InputRate.ForeColor = System.Drawing.Color.Red;
        }

        #endregion
    }
}
