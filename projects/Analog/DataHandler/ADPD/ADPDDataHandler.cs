using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Analog.DriverClasses;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.Util;

namespace DataHandler.ADPD
{
    /// <summary>
    /// The ADPD application's data handler: the ADPD view's DataHandler hands it the view's commands as CommandRequest.
    /// ADPD_START starts the ADPD sensor and subscribes its stream, answers through CommandResponse_CallBack and runs
    /// the transfer loop: each sample the driver takes off the transport's slot A/B queues (per the slot modes: four
    /// channels, or the 16/32-bit sum) goes to ADPDData_CallBack as one ADPDStreamData. ADPD_STOP unsubscribes and
    /// stops; LOGFILE toggles the ADPD log.
    /// </summary>
    public class ADPDDataHandler
    {
        public Action<IList<ADPDStreamData>> ADPDData_CallBack;
        public Action<bool, ViewCommand> CommandResponse_CallBack;
        public bool IsTransferDataTaskAlive { get; set; }

        private readonly DriverClass m_driver = DriverClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private DataPacketClass m_datapacket = new DataPacketClass();

        public void ADPDRequestParser(CommandRequest commandRequest)
        {
            try
            {
                switch (commandRequest.commandReq)
                {
                    case ViewCommand.ADPD_START:
                        IsTransferDataTaskAlive = false;
                        uarttransferclass.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        uarttransferclass.Sensor_Start();
                        uarttransferclass.Stream_Sub();
                        bool started = !uarttransferclass.is_not_responding;
                        CommandResponse_CallBack?.Invoke(started, ViewCommand.ADPD_START);
                        if (started)
                        {
                            IsTransferDataTaskAlive = true;
                            Task.Run(() => TransferADPDData());
                        }
                        break;
                    case ViewCommand.ADPD_STOP:
                        IsTransferDataTaskAlive = false;
                        uarttransferclass.m2m2_cmd.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
                        uarttransferclass.Stream_UnSub();
                        uarttransferclass.Sensor_Stop();
                        CommandResponse_CallBack?.Invoke(!uarttransferclass.is_not_responding, ViewCommand.ADPD_STOP);
                        break;
                    case ViewCommand.LOGFILE:
                        uarttransferclass.loggingHandler_Inst?.OnAdpdLogging();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in ADPDRequestParser API = " + ex);
            }
        }

        /// <summary>Runs until ADPD_STOP (or the next ADPD_START) clears IsTransferDataTaskAlive.</summary>
        public void TransferADPDData()
        {
            try
            {
                while (IsTransferDataTaskAlive)
                {
                    if (m_driver.ReadDriverDataqueue_ADPD(ref m_datapacket))
                    {
                        ADPDStreamData sample = new ADPDStreamData();
                        sample.SlotA_Data = ToChannelData(m_datapacket.ADPD_DATA_A, uarttransferclass.current_modeA, m_datapacket.slotATimestamp);
                        sample.SlotB_Data = ToChannelData(m_datapacket.ADPD_DATA_B, uarttransferclass.current_modeB, m_datapacket.slotBTimestamp);
                        sample.slotATimeStamp = m_datapacket.slotATimestamp;
                        sample.slotBTimeStamp = m_datapacket.slotBTimestamp;
                        sample.isDataAvailable = true;
                        ADPDData_CallBack?.Invoke(new List<ADPDStreamData> { sample });
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in TransferADPDData API = " + ex);
            }
        }

        /// <summary>A slot's values by its mode: four channels (4CH), or the sum in SUM16Data/SUM32Data; -1 where none came.</summary>
        static ADPDChannelData ToChannelData(double[] data, string mode, double timestamp)
        {
            ADPDChannelData channels = new ADPDChannelData();
            channels.TimeStamp = timestamp;
            if (mode.Contains("4CH"))
            {
                channels.CH1Data = data[0];
                channels.CH2Data = data[1];
                channels.CH3Data = data[2];
                channels.CH4Data = data[3];
            }
            else if (mode.Contains("SUM_16"))
            {
                channels.SUM16Data = data[0];
            }
            else if (mode.Contains("SUM_32"))
            {
                channels.SUM32Data = data[0];
            }
            return channels;
        }
    }
}
