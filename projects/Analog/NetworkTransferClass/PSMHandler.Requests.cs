using System;
using System.Collections.Generic;
using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>Slot UIDs of the ADPD4x00 time slots A to L in a PSM's slot list: the low nibble is the zero-based slot.</summary>
    public static class ADPD4k_SLOT_ID
    {
        public const ushort ADPD4K_SLOT_A = 0x00, ADPD4K_SLOT_B = 0x01, ADPD4K_SLOT_C = 0x02, ADPD4K_SLOT_D = 0x03,
            ADPD4K_SLOT_E = 0x04, ADPD4K_SLOT_F = 0x05, ADPD4K_SLOT_G = 0x06, ADPD4K_SLOT_H = 0x07,
            ADPD4K_SLOT_I = 0x08, ADPD4K_SLOT_J = 0x09, ADPD4K_SLOT_K = 0x0A, ADPD4K_SLOT_L = 0x0B;
    }

    /// <summary>Whether an AGC request sets the PSM's AGC state or reads it back (the multimode and multiview parsers name them differently).</summary>
    public enum CONFIG_ACTION
    {
        SET_CONFIG, GET_CONFIG,
        CFG_SET = SET_CONFIG, CFG_GET = GET_CONFIG
    }

    /// <summary>The AGC state byte of a PSM.</summary>
    public enum AGC_STATUS : byte
    {
        DISABLE = 0, ENABLE = 1
    }

    /// <summary>
    /// The requests of the multimode (PSM) application: each goes to the multimode address
    /// (RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE) with the PSM command bytes of M2M2CommandSerializer and
    /// waits for its reply, which Data_splitter signals (and hands to the Parse_* methods).
    /// </summary>
    public partial class PSMHandler
    {
        bool Request(byte command, byte[] payload, string name)
        {
            if (uarttransferclass.is_not_responding)
            {
                return false;
            }
            return uarttransferclass.SendPSMRequest(uarttransferclass.generateM2M2CommandInst.m2m2_PSM_REQ(command, payload), name);
        }

        /// <summary>Subscribes and starts every PSM of the list, stopping at the first that fails.</summary>
        public bool Subscribe_Start_All_PSM(IList<int> lst_psm_id)
        {
            bool stat = false;
            foreach (int psm_id in lst_psm_id)
            {
                stat = Request(M2M2CommandSerializer.PSM_SUB_CMD, new byte[] { (byte)psm_id }, "PSM SUBSCRIBE")
                    && Request(M2M2CommandSerializer.PSM_START_CMD, new byte[] { (byte)psm_id }, "PSM START");
                if (!stat)
                {
                    break;
                }
            }
            return stat;
        }

        /// <summary>Stops and unsubscribes every PSM of the list, stopping at the first that fails.</summary>
        public bool Unsubscribe_Stop_All_PSM(IList<int> lst_psm_id)
        {
            bool stat = false;
            foreach (int psm_id in lst_psm_id)
            {
                stat = Request(M2M2CommandSerializer.PSM_STOP_CMD, new byte[] { (byte)psm_id }, "PSM STOP")
                    && Request(M2M2CommandSerializer.PSM_UNSUB_CMD, new byte[] { (byte)psm_id }, "PSM UNSUBSCRIBE");
                if (!stat)
                {
                    break;
                }
            }
            return stat;
        }

        /// <summary>Clock calibration with the reference clock (16 bit); its reply goes to ParseClockCalibResp.</summary>
        public bool Do_Clock_Calibration(ushort clk_input)
        {
            return Request(M2M2CommandSerializer.CLK_CALIB_CMD, BitConverter.GetBytes(clk_input), "PSM CLOCK CALIBRATION");
        }

        /// <summary>Sets a PSM's decimation: the host (system) frequency over the PSM's sample rate.</summary>
        public bool SetDecimation_PSM(SettingsParam settingParam)
        {
            int decimation = settingParam.SampleRate > 0 ? (int)Math.Round(settingParam.SystemFrequency / settingParam.SampleRate) : 1;
            bool stat = Request(M2M2CommandSerializer.PSM_SET_DEC_CMD, new byte[] { (byte)settingParam.PSM_ID, (byte)Math.Max(1, decimation) }, "PSM SET DECIMATION");
            OnDecimationResp_Received?.Invoke(new List<object> { stat, settingParam.PSM_ID, decimation });
            return stat;
        }

        /// <summary>Sets the host (system) sample frequency (16 bit).</summary>
        public bool SetHostFreq_PSM(int sysFreq)
        {
            return Request(M2M2CommandSerializer.SYS_SET_SAMPLE_FREQ_CMD, BitConverter.GetBytes((ushort)sysFreq), "SET SYS SAMPLE FREQ");
        }

        /// <summary>Sets a PSM's AGC state, or asks for it (the reply goes to Parse_AGC_Status_Response).</summary>
        public bool Control_AGC(ushort psm_id, CONFIG_ACTION action, AGC_STATUS status)
        {
            if (action == CONFIG_ACTION.SET_CONFIG)
            {
                return Request(M2M2CommandSerializer.SYS_SET_AGC_STATE_CMD, new byte[] { (byte)psm_id, (byte)status }, "PSM SET AGC");
            }
            return Request(M2M2CommandSerializer.SYS_GET_AGC_STATE_CMD, new byte[] { (byte)psm_id }, "PSM GET AGC");
        }

        /// <summary>Reverts the PSMs to their default device configuration.</summary>
        public bool SetDefaultDCFG()
        {
            return Request(M2M2CommandSerializer.PSM_SET_REVERT_DEFAULT_DCFG_CMD, null, "PSM DEFAULT DCFG");
        }

        /// <summary>
        /// Starts or ends the PC log of the streams: the multiview handler's log switch, whose log
        /// completion goes to this handler's OnLogCompletionResp_Received.
        /// </summary>
        public bool LogSettings()
        {
            uarttransferclass.multiviewHandler_Inst.OnLogCompletionRespADPD_Received = OnLogCompletionResp_Received;
            return uarttransferclass.multiviewHandler_Inst.LogSettings();
        }
    }

    public partial class GenerateM2M2Commands
    {
        /// <summary>A request of the multimode (PSM) application.</summary>
        public byte[] m2m2_PSM_REQ(byte command, byte[] payload)
        {
            return Build(m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_MULTIMODE, command, payload);
        }
    }

    public partial class M2M2UARTTransferClass
    {
        /// <summary>SpO2 multiview: the sensor hub's BIOZ stream records.</summary>
        public System.Collections.Concurrent.ConcurrentQueue<SH_BIOZStreamData> SH_BIOZ_DataQueue = new System.Collections.Concurrent.ConcurrentQueue<SH_BIOZStreamData>();
        /// <summary>Set when a multimode request got no reply; the multimode handler clears it when it starts.</summary>
        public bool is_multimode_not_responding;
        // Channel2_ID (the channel number of a slot's second channel): M2M2UARTTransferClass.ADPD4x00.cs.

        public partial class CoolidgeSettings
        {
            /// <summary>MAX86178 slots A to C: whether the slot's channel 2 is read.</summary>
            public bool[] is_ch2_enabled = new bool[3];
        }

        /// <summary>Sends a multimode (PSM) request and waits for its reply.</summary>
        internal bool SendPSMRequest(byte[] data, string name)
        {
            return SendAndWait(data, name);
        }
    }
}
