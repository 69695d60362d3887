using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.Util;

namespace DataHandler.ADPD4x00
{
    /// <summary>
    /// The ADPD4x00 application's data handler, for the ADPD4x00 view's DataHandler and ADPD4x00ViewModel. The view's
    /// commands come in as CommandRequest (ADPD4x00RequestParser); START reads the slot layout (GET_SLOT,
    /// GET_SLOT_POWER), starts the ADPD4x00 application and subscribes the active slots' streams, and answers [result,
    /// PSM_REQUEST.START] as a PSM_STREAM; while it runs, the transfer loop takes each active slot's samples off the
    /// transport's slot queues (dark, signal, lit of channel 1 and, with channel 2, of channel 2, each put together
    /// from its size in bytes by the driver) and hands them to the view as one WHRM_STREAM of ADPD4x00DataModel records
    /// (Slot_UID 0xB000 + slot, as the view's GetSlot reads it). STOP unsubscribes and stops, answers [result,
    /// PSM_REQUEST.STOP] and empties the slot queues.
    /// </summary>
    public class ADPD4x00DataHandler
    {
        public const int NUM_SLOTS = 12;

        /// <summary>Where the handler sends its StreamData (the view model's CommandRequestParser).</summary>
        public Action<object> CommandRequestParserAPI;
        public bool IsTransferDataTaskAlive { get; set; }

        private readonly DriverClass m_driver = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly M2M2CommandSerializer m2m2_class = M2M2CommandSerializer.Instance;
        private DataPacketClass m_datapacket = new DataPacketClass();

        public void ADPD4x00RequestParser(object receivedObject)
        {
            try
            {
                CommandRequest commandRequest = (CommandRequest)receivedObject;
                switch (commandRequest.commandReq)
                {
                    case ViewCommand.START:
                        bool started = OnStart();
                        Send_Command_Response(started, PSM_REQUEST.START);
                        if (started)
                        {
                            IsTransferDataTaskAlive = false;
                            Thread.Sleep(50);
                            IsTransferDataTaskAlive = true;
                            Task.Run(() => TransferSlotData());
                        }
                        break;
                    case ViewCommand.STOP:
                        IsTransferDataTaskAlive = false;
                        Send_Command_Response(OnStop(), PSM_REQUEST.STOP);
                        break;
                    case ViewCommand.GET_DEVICE_INFO:
                    case ViewCommand.DO_CLOCK:
                        uarttransferclass.Clock_calibration();
                        break;
                    case ViewCommand.LOG_CLICK:
                        uarttransferclass.loggingHandler_Inst?.OnAdpdLogging();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ADPD4x00RequestParser API = " + ex);
            }
        }

        bool OnStart()
        {
            uarttransferclass.Coolidge_getSlot();
            uarttransferclass.get_Slot_Power();
            ClearSlotQueues();
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
            return uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_START_STREAMING_CMD);
        }

        bool OnStop()
        {
            m2m2_class.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_HRM;
            bool status = uarttransferclass.SendCommand(M2M2UARTTransferClass.UARTCommands.M2M2APP_COMM_STOP_STREAMING_CMD);
            ClearSlotQueues();
            return status;
        }

        /// <summary>Runs until STOP (or the next START) clears IsTransferDataTaskAlive.</summary>
        public void TransferSlotData()
        {
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    List<object> samples = ReadSlotSamples();
                    if (samples.Count > 0)
                    {
                        CommandRequestParserAPI?.Invoke(new StreamData(StreamType.WHRM_STREAM, samples));
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in TransferSlotData API = " + ex);
            }
        }

        /// <summary>One sample of every active, powered, non-impulse slot whose queues hold a whole sample.</summary>
        public List<object> ReadSlotSamples()
        {
            List<object> samples = new List<object>();
            ConcurrentQueue<DataPacketClass.CoolidgeData>[] queues = SlotQueues();
            M2M2UARTTransferClass.CoolidgeSettings cl = uarttransferclass.cl_settings;
            for (int i = 0; i < NUM_SLOTS; i++)
            {
                if (!cl.active_slot[i] || cl.low_power[i] || cl.impulse[i] > 0)
                    continue;
                int size = cl.dark_size[i] + cl.signal_size[i] + cl.lit_size[i];
                bool ch2 = cl.channel_num[i] == 3;
                // The driver drops the slot queues (null) when the link closes.
                if (size == 0 || queues[i * 2] == null || queues[i * 2].Count < size || (ch2 && (queues[i * 2 + 1] == null || queues[i * 2 + 1].Count < size)))
                    continue;
                ADPD4x00DataModel model = new ADPD4x00DataModel();
                model.Slot_UID = (ushort)(M2M2UARTTransferClass.RALDAREN_MAIL_ADDR_SENSOR_PSM_STREAM1 + i);
                model.CH1_data = ReadChannel(queues[i * 2], cl, i);
                model.TimeStamp = m_datapacket.CoolidgeTimestamp[i];
                if (ch2)
                {
                    model.CH2_data = ReadChannel(queues[i * 2 + 1], cl, i);
                    model.isCh2Enabled = true;
                }
                model.isDataAvailable = true;
                samples.Add(model);
            }
            return samples;
        }

        ChannelData ReadChannel(ConcurrentQueue<DataPacketClass.CoolidgeData> queue, M2M2UARTTransferClass.CoolidgeSettings cl, int slot)
        {
            ChannelData data = new ChannelData();
            if (cl.dark_size[slot] > 0)
            {
                m_driver.Cl_data_Dequeue(ref queue, cl.dark_size[slot], ref m_datapacket, 0, slot);
                data.Dark = m_datapacket.ADPDCL_DATA[0];
            }
            if (cl.signal_size[slot] > 0)
            {
                m_driver.Cl_data_Dequeue(ref queue, cl.signal_size[slot], ref m_datapacket, 1, slot);
                data.Signal = m_datapacket.ADPDCL_DATA[1];
            }
            if (cl.lit_size[slot] > 0)
            {
                m_driver.Cl_data_Dequeue(ref queue, cl.lit_size[slot], ref m_datapacket, 2, slot);
                data.Lit = m_datapacket.ADPDCL_DATA[2];
            }
            return data;
        }

        ConcurrentQueue<DataPacketClass.CoolidgeData>[] SlotQueues()
        {
            M2M2UARTTransferClass t = uarttransferclass;
            return new[] { t.ADPDCL_Slot_A_Ch1, t.ADPDCL_Slot_A_Ch2, t.ADPDCL_Slot_B_Ch1, t.ADPDCL_Slot_B_Ch2, t.ADPDCL_Slot_C_Ch1, t.ADPDCL_Slot_C_Ch2,
                t.ADPDCL_Slot_D_Ch1, t.ADPDCL_Slot_D_Ch2, t.ADPDCL_Slot_E_Ch1, t.ADPDCL_Slot_E_Ch2, t.ADPDCL_Slot_F_Ch1, t.ADPDCL_Slot_F_Ch2,
                t.ADPDCL_Slot_G_Ch1, t.ADPDCL_Slot_G_Ch2, t.ADPDCL_Slot_H_Ch1, t.ADPDCL_Slot_H_Ch2, t.ADPDCL_Slot_I_Ch1, t.ADPDCL_Slot_I_Ch2,
                t.ADPDCL_Slot_J_Ch1, t.ADPDCL_Slot_J_Ch2, t.ADPDCL_Slot_K_Ch1, t.ADPDCL_Slot_K_Ch2, t.ADPDCL_Slot_L_Ch1, t.ADPDCL_Slot_L_Ch2 };
        }

        void ClearSlotQueues()
        {
            foreach (ConcurrentQueue<DataPacketClass.CoolidgeData> queue in SlotQueues())
            {
                DataPacketClass.CoolidgeData item;
                while (queue != null && queue.TryDequeue(out item)) { }
            }
        }

        /// <summary>The answer to START/STOP: [result, command] as a PSM_STREAM.</summary>
        void Send_Command_Response(bool status, PSM_REQUEST command)
        {
            List<object> response = new List<object> { status, (short)command };
            CommandRequestParserAPI?.Invoke(new StreamData(StreamType.PSM_STREAM, response));
        }
    }
}
