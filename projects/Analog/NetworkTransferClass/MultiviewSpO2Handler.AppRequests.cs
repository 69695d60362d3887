using System;
using System.Collections.Generic;
using System.Linq;
using Analog.Generic;

// the multiview parser (MultiView) is internal; its data path is tested
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VSMTool.Tests")]

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The requests of the ADPD4x00 multiview application that its data parser (MultiView) asks of the
    /// transport's multiview handler: the apps it starts by their ADPD slots, the PPG, MD and SwO2 LCFG fields,
    /// the temperature LCFG registers, the AGC (the multimode PSM request).
    /// </summary>
    public partial class MultiviewSpO2Handler
    {
        /// <summary>The multiview apps started with their own stream (the ADPD slots go through the ADPD4x00 application).</summary>
        static readonly Dictionary<AppName, M2M2CommandSerializer.APPLICATION_TYPE> multiviewAppTypes = new Dictionary<AppName, M2M2CommandSerializer.APPLICATION_TYPE>
        {
            { AppName.ADXL, M2M2CommandSerializer.APPLICATION_TYPE.SENSORADXL_APPLICATION },
            { AppName.ECG, M2M2CommandSerializer.APPLICATION_TYPE.SENSORECG_APPLICATION },
            { AppName.EDA, M2M2CommandSerializer.APPLICATION_TYPE.SENSOREDA_APPLICATION },
            { AppName.TEMPERATURE, M2M2CommandSerializer.APPLICATION_TYPE.TEMPERATURE_APPLICATION },
            { AppName.PPG, M2M2CommandSerializer.APPLICATION_TYPE.PPG_APPLICATION },
            { AppName.PEDO, M2M2CommandSerializer.APPLICATION_TYPE.PEDO_APPLICATION }
        };

        /// <summary>
        /// Selects the slots (SLOT_A..SLOT_L) of every app for the ADPD4x00 slot streams; true when one is given.
        /// </summary>
        bool SelectMultiviewSlots(Dictionary<AppName, SlotType[]> dict_ActiveApps)
        {
            var slots = uartTransferClass.dict_MS_activeSlots;
            foreach (var key in slots.Keys.ToList())
                slots[key] = 0;
            bool any = false;
            foreach (SlotType[] appSlots in dict_ActiveApps.Values.Where(v => v != null))
            {
                foreach (SlotType slot in appSlots)
                {
                    int index = (int)slot - (int)SlotType.SLOT_A;
                    if (index >= 0 && index < 12)
                    {
                        slots[(M2M2UARTTransferClass.COOLIDGE_SLOT)(index + 1)]++;
                        any = true;
                    }
                }
            }
            return any;
        }

        /// <summary>
        /// Starts the apps: the ADPD4x00 application and the streams of the slots the apps name, then each app of
        /// its own stream (subscribe, start). The result is false from the first request that fails.
        /// </summary>
        public bool Subscribe_Start_Apps(Dictionary<AppName, SlotType[]> dict_ActiveApps)
        {
            bool stat = true;
            InitPSMQueue();
            if (SelectMultiviewSlots(dict_ActiveApps))
            {
                stat = uartTransferClass.SensorStart_ADPDCL() && uartTransferClass.SubscribeCooligeSlots(M2M2UARTTransferClass.SUBSCRIBEMODE.SUBSCRIBE_ADPD_SLOTS);
            }
            foreach (AppName app in dict_ActiveApps.Keys.Where(multiviewAppTypes.ContainsKey))
            {
                m2m2CommandSerializerInst.ApplicationType = multiviewAppTypes[app];
                stat = stat && Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_SUBSCRIBE_REQ)
                    && Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_START_REQ);
            }
            return stat;
        }

        /// <summary>Stops the apps in the reverse way: each app's stream (stop, unsubscribe), then the slot streams and the ADPD4x00 application.</summary>
        public bool Unsubscribe_Stop_Apps(Dictionary<AppName, SlotType[]> dict_ActiveApps)
        {
            bool stat = true;
            foreach (AppName app in dict_ActiveApps.Keys.Where(multiviewAppTypes.ContainsKey))
            {
                m2m2CommandSerializerInst.ApplicationType = multiviewAppTypes[app];
                stat = stat && Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_STOP_REQ)
                    && Multiview_REQ_API(MULTIVIEW_REQUEST.APP_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ);
            }
            if (SelectMultiviewSlots(dict_ActiveApps))
            {
                stat = stat && uartTransferClass.SubscribeCooligeSlots(M2M2UARTTransferClass.SUBSCRIBEMODE.UNSUBSCRIBE_ADPD_SLOTS)
                    && uartTransferClass.MultiviewRequest(uartTransferClass.m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPDCL, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_STOP_REQ, new byte[0], "ADPDCL Sensor STOP");
            }
            return stat;
        }

        /// <summary>Sets the PPG application's LCFG for the device (the transport's SET_LCFG).</summary>
        public bool Set_PPG_Lcfg()
        {
            return uartTransferClass.SetPpgLcfg();
        }

        /// <summary>Writes one LCFG field of the PPG application.</summary>
        public bool Write_LCFG_PPG(byte address, uint value)
        {
            return uartTransferClass.MultiviewLcfgWrite(uartTransferClass.m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_PPG_CMD_WRITE_LCFG_REQ,
                new List<byte[]> { new[] { address } }, new List<byte[]> { BitConverter.GetBytes(value) }, "PPG LCFG WRITE");
        }

        /// <summary>Reads one LCFG field of the PPG application: the value read (0 when the board gave none); it goes to OnPPG_LCFGReadResp_Received too.</summary>
        public uint Read_LCFG_PPG(byte address, uint value)
        {
            uint read = 0;
            if (uartTransferClass.MultiviewLcfgRead(uartTransferClass.m2m2_cmd.RALDAREN_MAIL_ADDR_MED_PPG, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_SENSOR_PPG_CMD_READ_LCFG_REQ, address, ref read))
            {
                OnPPG_LCFGReadResp_Received?.Invoke(new List<object> { address, read });
            }
            return read;
        }

        /// <summary>Writes LCFG fields of the motion detection (MD) application, one op per address.</summary>
        public bool Write_LCFG_MD(List<byte> address, List<byte[]> value)
        {
            return uartTransferClass.MultiviewLcfgWrite(M2M2UARTTransferClass.RALDAREN_MAIL_ADDR_MED_MD, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ,
                address.Select(a => new[] { a }).ToList(), value, "MD LCFG WRITE");
        }

        /// <summary>Writes LCFG fields of the SwO2 application, one op per address.</summary>
        public bool Write_LCFG_SWO2(List<byte[]> address, List<byte[]> value)
        {
            return uartTransferClass.MultiviewLcfgWrite(M2M2UARTTransferClass.RALDAREN_MAIL_ADDR_MED_SWO2, M2M2CommandSerializer.RALDAREN_MAIL_APPLICATION_COMMON_CMD_STREAM_WRITE_LCFG_REQ,
                address, value, "SWO2 LCFG WRITE");
        }

        /// <summary>Writes the temperature application's LCFG (the ops as the caller packed them).</summary>
        public bool Temperature_Write_LCFG_Regiser(byte[] reg_info)
        {
            return Multiview_REQ_API(MULTIVIEW_REQUEST.TEMPERATURE_LCFG_WRITE_REQ, reg_info);
        }

        /// <summary>Asks the temperature application for one LCFG field.</summary>
        public bool Temperature_Lcfg_ReadRegiser(byte reg_Address)
        {
            return Multiview_REQ_API(MULTIVIEW_REQUEST.TEMPERATURE_LCFG_READ_REQ, new byte[] { 1, reg_Address, 0, 0, 0, 0 });
        }

        /// <summary>Sets or asks for a PSM's AGC state: the multimode PSM request.</summary>
        public bool Control_AGC(ushort psm_id, CONFIG_ACTION action, AGC_STATUS status)
        {
            return uartTransferClass.psmHandler_Inst.Control_AGC(psm_id, action, status);
        }
    }

    public partial class M2M2UARTTransferClass
    {
        /// <summary>A request to an application address, waiting for its reply.</summary>
        internal bool MultiviewRequest(ushort destination, byte command, byte[] payload, string name)
        {
            return !is_not_responding && SendAndWait(ViewRequest(destination, command, payload), name);
        }

        /// <summary>Writes LCFG ops (count, then each field and its value bytes) to an application.</summary>
        internal bool MultiviewLcfgWrite(ushort destination, byte command, List<byte[]> fields, List<byte[]> values, string name)
        {
            List<byte> payload = new List<byte> { (byte)fields.Count };
            for (int i = 0; i < fields.Count; i++)
            {
                payload.AddRange(fields[i]);
                payload.AddRange(values[i]);
            }
            return MultiviewRequest(destination, command, payload.ToArray(), name);
        }

        /// <summary>Reads one LCFG field of an application.</summary>
        internal bool MultiviewLcfgRead(ushort destination, byte command, byte field, ref uint value)
        {
            return ReadLcfgField(destination, command, field, ref value, "LCFG READ");
        }
    }
}

namespace Analog.NetworkTransferClass
{
    /// <summary>The EDA RTIA and sync-timer requests of the multiview settings (SettingModel).</summary>
    public partial class MultiviewSpO2Handler
    {
        /// <summary>An EDA RTIA request (recalibration, table delete) with its payload.</summary>
        public bool EDA_RTIA_Request(byte command, byte[] payload)
        {
            return uartTransferClass.MultiviewRequest(uartTransferClass.m2m2_cmd.RALDAREN_MAIL_ADDR_MED_EDA, command, payload, "EDA RTIA");
        }

        /// <summary>The EDA RTIA auto-scale (dynamic scaling): min scale, max scale, low-power RTIA, enable, as the values give them.</summary>
        public bool LCFG_Multi_AutoScaleEnableWrite_RTIA(List<byte[]> values)
        {
            return EDA_RTIA_Request(uartTransferClass.m2m2_cmd.M2M2_EDA_APP_CMD_DYNAMIC_SCALE_REQ, values.SelectMany(v => v).ToArray());
        }

        /// <summary>Enables or disables the board's sync timer (the one byte the value gives); its reply wakes no waiter, so it is only sent.</summary>
        public bool UC2_Enable_Sync_Timer(List<byte[]> values)
        {
            return uartTransferClass.MultiviewSend(uartTransferClass.m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, (byte)(M2M2UARTTransferClass.M2M2_SENSOR_COMMON_CMD_SYNC_TIMER_ENABLE_RESP - 1), values[0], "SYNC TIMER ENABLE");
        }

        /// <summary>Starts or stops the board's sync timer (the one byte the value gives); only sent, as the enable.</summary>
        public bool UC2_Start_Stop_Sync_Timer(List<byte[]> values)
        {
            return uartTransferClass.MultiviewSend(uartTransferClass.m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, (byte)(M2M2UARTTransferClass.M2M2_SENSOR_COMMON_CMD_SYNC_TIMER_START_STOP_RESP - 1), values[0], "SYNC TIMER START STOP");
        }
    }

    public partial class M2M2UARTTransferClass
    {
        /// <summary>A request to an application address whose reply nobody waits for.</summary>
        internal bool MultiviewSend(ushort destination, byte command, byte[] payload, string name)
        {
            return !is_not_responding && Send_EncodedCmd(ViewRequest(destination, command, payload), name);
        }
    }
}

namespace Analog.NetworkTransferClass
{
    /// <summary>What the multiview settings windows keep on the transport.</summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The temperature application's settings: per slot (C, D, J, K, L) the thermistor's impedance table the temperature window loads.</summary>
        public global::NetworkTransferClass.UART.DataModel.TemperatureSettings_Info temperatureSettings_Info = new global::NetworkTransferClass.UART.DataModel.TemperatureSettings_Info();

        /// <summary>The ADPD slot the multiview ADPD settings chose (1: slot A).</summary>
        public int SelectedSlot;
    }
}
