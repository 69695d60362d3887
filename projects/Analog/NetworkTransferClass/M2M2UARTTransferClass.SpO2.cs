using System;
using System.Collections.Generic;
using System.IO;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// What the SpO2 view asks of the transport: the per-channel sample lists of its
    /// averaging, the SpO2 application's settings (0xC308: initial SpO2, window size, PD select, motion threshold,
    /// calibration slope and shift; the receiver already hands their replies back) and the DCFG folder.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Six lists per slot (dark, signal, lit of channel 1, then of channel 2) of the SpO2 samples.</summary>
        public List<List<double>> listX_slotSpO2 = new List<List<double>>();

        /// <summary>The folder the DCFG files the views save go into.</summary>
        public string CfgDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "VSM_Logs", "DCFG");

        /// <summary>
        /// Writes one 16-bit setting of the SpO2 application; m2m2_cmd.SPO2ActionType says which (initial SpO2,
        /// window size, PD select, motion threshold).
        /// </summary>
        public bool WriteRegisters_SpO2(ushort value)
        {
            byte command;
            switch (m2m2_cmd.SPO2ActionType)
            {
                case M2M2CommandSerializer.SPO2_ACTION_TYPE.INITIAL_SPO2:
                    command = M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_INITIAL_SPO2_REQ;
                    break;
                case M2M2CommandSerializer.SPO2_ACTION_TYPE.WINDOW_SIZE:
                    command = M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_BUFFER_SIZE_REQ;
                    break;
                case M2M2CommandSerializer.SPO2_ACTION_TYPE.PD_SELECT:
                    command = M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_PD_SELECT_REQ;
                    break;
                case M2M2CommandSerializer.SPO2_ACTION_TYPE.MOTION_THRESHOLD:
                    command = M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_MOTION_THRESHOLD_REQ;
                    break;
                default:
                    return false;
            }
            return SpO2Request(command, BitConverter.GetBytes(value), m2m2_cmd.SPO2ActionType.ToString());
        }

        /// <summary>Sets the motion threshold of the SpO2 application (32 bit).</summary>
        public bool Set_ActivitySpO2(int threshold)
        {
            return SpO2Request(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_MOTION_THRESHOLD_REQ, BitConverter.GetBytes(threshold), "MOTION_THRESHOLD");
        }

        /// <summary>Sets the slope of the SpO2 calibration line (as a 32-bit float).</summary>
        public bool Set_CalibrationSlope_SpO2(double slope)
        {
            return SpO2Request(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_CALIBRATION_SLOPE_REQ, BitConverter.GetBytes((float)slope), "CALIBRATION_SLOPE");
        }

        /// <summary>Sets the shift of the SpO2 calibration line (as a 32-bit float).</summary>
        public bool Set_CalibrationShift_SpO2(double shift)
        {
            return SpO2Request(M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_SET_CALIBRATION_SHIFT_REQ, BitConverter.GetBytes((float)shift), "CALIBRATION_SHIFT");
        }

        private bool SpO2Request(byte command, byte[] payload, string name)
        {
            if (is_not_responding)
                return false;
            return SendAndWait(ViewRequest(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_SPO2, command, payload), "SPO2 " + name);
        }
    }
}
