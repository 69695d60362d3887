/*
 * Sends EDA RTIA scale settings and sync-timer commands to the device through the multiview
 * handler, and keeps the recalibration dialog in step with them. RtiaAutoScaling packs the min
 * scale, max scale, LP RTIA selection and auto-scale flag into two-byte values and records them as
 * the active values once the write succeeds. The recalibration handlers check the scale ranges
 * before calling RtiaCalibration, and cancel restores the active values so unapplied edits are
 * discarded. The sync-timer methods send one-byte enable and start/stop flags. Exceptions are
 * caught and logged to the console, leaving the result false if they occur before the write
 * returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.IO;
using Analog.Generic;
namespace MultiviewApp.Model
{
   public partial class SettingModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Identifies the active settings window; every member has an explicit value starting from
        /// NONE = 0.
        /// </summary>
        public enum ACTIVE_SETTINGWINDOW 
        {
            NONE =0,
            ADPD =1, 
            ADXL =2, 
            ECG =3, 
            EDA =4, 
            PPG =5, 
            MULTILED =6,
            SWO2 =7,
            HRV =8,
            BIA=9,
        }
        /// <summary>
        /// PLAY is 0 and RESET takes the next value, 1.
        /// </summary>
        public enum SAVE_DCFG 
        {
            PLAY = 0,
            RESET
        }

        public static readonly string ADPDCL_REG_OPMODE = "OPMODE";
        public static readonly string ADPDCL_REG_INPUTS_X = "INPUTS_";
        public static readonly string ADPDCL_REG_AFE_TRIM_X = "AFE_TRIM_";
        public static readonly string ADPDCL_REG_LED_POW12_X = "LED_POW12_";
        public static readonly string ADPDCL_REG_LED_POW34_X = "LED_POW34_";
        public static readonly string ADPDCL_REG_INPUT_CFG = "INPUT_CFG";
        public static readonly string ADPDCL_REG_TS_CTRL_X = "TS_CTRL_";
        /// <summary>
        /// Unlike the other register names, this one is not readonly, so it can be reassigned at
        /// run time.
        /// </summary>
        public static string ADPDCL_REG_DATA_FORMAT_X = "DATA_FORMAT_";
        public static readonly string ADPDCL_REG_CATHODE_X = "CATHODE_";
        /// <summary>
        /// One instance, created when the class is first initialized.
        /// </summary>
        private static readonly SettingModel m_instance=new SettingModel();   

        /// <summary>
        /// Sends four two-byte values in the order min scale, max scale, LP RTIA, auto-scale flag,
        /// and returns the handler's result.
        /// </summary>
        public bool RtiaAutoScaling()
        {
            bool result = false;
            try
            {
                m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.DEFAULT_APP;

                List<byte[]> lSetValue = new List<byte[]>();
                byte[] aValue = new byte[2];
                byte[] bValue = new byte[2];
                byte[] cValue = new byte[2];
                byte[] scale = new byte[2];
                // Each selection is sent as its index plus one in the low byte with a zero high
                // byte; for example EDA_MinScale 0 is sent as {1, 0}.
                aValue[0] = (byte)(EDA_MinScale + 1);     //Minimum Scale
                aValue[1] = 0;
                bValue[0] = (byte)(EDA_MaxScale + 1);     //Maximum Scale
                bValue[1] = 0;
                cValue[0] = (byte)(EDA_LpRtiaSel + 1);    //LP RTIA
                cValue[1] = 0;
                if (IsAutoScaleChecked)
                {
                    scale[0] = 1;
                    scale[1] = 0;
                }
                else
                {
                    scale[0] = 0;
                    scale[1] = 0;
                }
                // The order of these adds fixes each value's position in the command.
                lSetValue.Add(aValue);
                lSetValue.Add(bValue);
                lSetValue.Add(cValue);
                lSetValue.Add(scale);
                result = uarttransferclass.multiviewHandler_Inst.LCFG_Multi_AutoScaleEnableWrite_RTIA(lSetValue);

                // The active values change only when the write succeeds, so the cancel handler
                // always falls back to the last accepted settings.
                if(result)
                {
                    active_min_scale = EDA_MinScale;
                    active_max_scale = EDA_MaxScale;
                    active_lp_rtia= EDA_LpRtiaSel;
                }
                // This is printed whether or not the write succeeded.
                Console.WriteLine("Auto Scaling Done");
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in RtiaAutoScaling : " + ex);
            }

            return result;
        }

        private void EDA_RTIADeleteClick(object sender, EventArgs e)
        {
            try
            {
                // A message is shown only when deletion reports success; nothing is shown on
                // failure.
                bool isDelete = DeleteRtiaCalibrationTable();

                if (isDelete)
                {
                    string displaymsg = "RTIA Calibration Table Deleted";
                    eda_rtiaCalib.DisplayMessage(displaymsg, null, 3);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception in EDA_RTIADeleteClick : " + ex);
            }
        }

        public void EDA_RTIAReCalibrationClicked(object sender, EventArgs e)
        {
            try
            {
                // A new dialog is built on each click with both handlers attached, and ShowDialog
                // blocks until it closes.
                eda_rtiarecalib = new MultiviewApp.Settings.RTIA_ReCalibration();
                eda_rtiarecalib.OnRtiaReCalibApplyClicked += EDA_RTIAReCalibrationApplyClicked;
                eda_rtiarecalib.OnRtiaReCalibCancelClicked += EDA_RTIAReCalibrationCancelClicked;
                
                eda_rtiarecalib.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in EDA_RTIAReCalibrationClicked : " + ex);
            }
        }

       public void EDA_RTIAReCalibrationApplyClicked(object sender, EventArgs e)
        {
            try
            {
                bool isLoadRecalib;

                // Requires min ≤ max and min ≤ LP RTIA ≤ max; any violation shows an alert and
                // returns with the dialog still open. For example, min 2, max 5 and LP 1 fail the
                // second check.
                if (EDA_MinScale > EDA_MaxScale)
                {
                    string displaymsg = "Min Scale should be less than Max Scale";
                    Analog.Generic.AlertDialog.MessageBoxShow(displaymsg, "Info" , AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Success);
                    return;

                }
                if (EDA_LpRtiaSel < EDA_MinScale)
                {
                    string displaymsg = "LowPower RTIA value should be greater than or equal to Min Scale";
                    Analog.Generic.AlertDialog.MessageBoxShow(displaymsg, "Info", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Success);
                    return;

                }
                if (EDA_LpRtiaSel > EDA_MaxScale)
                {
                    string displaymsg = "LowPower RTIA value should not greater than MaxScale";
                    Analog.Generic.AlertDialog.MessageBoxShow(displaymsg , "Info", AlertBoxForm.Buttons.OK, AlertBoxForm.Icons.Success);
                    return;
                }

                // The wait cursor covers the calibration call and is cleared afterwards.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                isLoadRecalib = RtiaCalibration();

                // The two sleeps block the calling thread for about 600 ms around clearing the
                // cursor.
                Thread.Sleep(300);

                System.Windows.Input.Mouse.OverrideCursor = null;

                Thread.Sleep(300);

                // The dialog closes whether or not calibration succeeded; the confirmation appears
                // only on success.
                if (eda_rtiarecalib != null)
                {
                    eda_rtiarecalib.Close();
                }

                if (isLoadRecalib)
                {
                    string displaymsg = "Recalibration Done";
                    eda_rtiaCalib.DisplayMessage(displaymsg, null, 3);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in EDA_RTIAReCalibrationApplyClicked : " + ex);
            }
        }

        /// <summary>
        /// Puts the edited fields back to the stored active values, which RtiaAutoScaling sets
        /// after a successful write.
        /// </summary>
        public void EDA_RTIAReCalibrationCancelClicked(object sender, EventArgs e)
        {
            EDA_MinScale = active_min_scale;
            EDA_MaxScale = active_max_scale;
            EDA_LpRtiaSel = active_lp_rtia;
        }

        /// <summary>
        /// Sends a single one-byte flag, 1 to enable and 0 to disable, and returns the handler's
        /// result.
        /// </summary>
        public bool SyncTimerEnable(bool IsSyncTimerEnabled)
        {
            bool result = false;
            try
            {
                List<byte[]> lSetValue = new List<byte[]>();
                byte[] isEnable = new byte[1];
                if (IsSyncTimerEnabled)
                {
                    isEnable[0] = 1;
                }
                else {
                    isEnable[0] = 0;
                }
                
                lSetValue.Add(isEnable);

                result = uarttransferclass.multiviewHandler_Inst.UC2_Enable_Sync_Timer(lSetValue); ;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SyncTimerEnable : " + ex);
            }

            return result;
        }

        /// <summary>
        /// Sends a single one-byte flag, 1 to start and 0 to stop, and returns the handler's
        /// result.
        /// </summary>
        public bool SyncTimer_StartStop(bool IsStart)
        {
            bool result = false;
            try
            {
                List<byte[]> lSetValue = new List<byte[]>();
                byte[] isStart = new byte[1];
                if (IsStart)
                {
                    isStart[0] = 1;
                }
                else
                {
                    isStart[0] = 0;
                }

                lSetValue.Add(isStart);

                result = uarttransferclass.multiviewHandler_Inst.UC2_Start_Stop_Sync_Timer(lSetValue); ;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in SyncTimerEnable : " + ex);
            }
            return result;
        }

        /// <summary>
        /// Copies a and then b into one array; for example {1, 2} and {3} give {1, 2, 3}.
        /// </summary>
        public byte[] Concatbytearray(byte[] a, byte[] b)
        {
            // A null a or b throws here, outside the try. If writing fails, this preallocated
            // zero-filled array is returned.
            byte[] c = new byte[a.Length + b.Length];
            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    stream.Write(a, 0, a.Length);
                    stream.Write(b, 0, b.Length);
                    c = stream.ToArray();
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(" Error in concat byte array = " + ex);
            }
            return c;
        }

        /// <summary>
        /// Returns bits startBit through endBit (inclusive) of the low 16 bits of x, moved down to
        /// bit 0. For example, x = 0xABCD with bits 4 to 7 gives 0xC.
        /// </summary>
        public int getBitValues(int x , int startBit, int endBit)
        {
            UInt16 result = (UInt16)x;
            // Each compound shift casts back to UInt16, so shifting left by 15 - endBit drops
            // every bit above endBit. For 0xABCD with endBit 7 the shift is 8, giving 0xCD00.
            result <<= 15 - endBit;
            // Shifting right then drops the bits below startBit as well. For 0xCD00 with startBit
            // 4 the shift is 12, giving 0xC.
            result >>= 15 - endBit + startBit;
            return result;
        }
    }
}
