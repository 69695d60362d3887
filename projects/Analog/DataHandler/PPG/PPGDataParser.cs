/*
 * Carries out PPG operations against shared singletons: the driver starts and stops raw data, and
 * the UART transfer class runs clock calibration and logging and owns the sample queues. The
 * constructor switches global state to PPG by setting the serializer's application type, the slot
 * modes and selections, and the driver's current view, so creating a parser affects every other
 * user of those singletons. GetPPGData and GetPPG_DebugInfo each take at most one item from a
 * queue and return null when the queue is missing or empty; the handler's loop uses that null to
 * skip a send. PacketizePPGData instead builds a PPGStream from a DataPacketClass and then resets
 * the packet for the next sample.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace DataHandler.PPG
{
    public class PPGDataParser
    {
        private List<object> lst_psmInfo { get; set; }
        private List<object> lst_dataRateInfo { get; set; }

        Analog.NetworkTransferClass.M2M2UARTTransferClass uarttransferclass = Analog.NetworkTransferClass.M2M2UARTTransferClass.Instance;
        Analog.NetworkTransferClass.M2M2CommandSerializer m2m2_class = Analog.NetworkTransferClass.M2M2CommandSerializer.Instance;

        private readonly Analog.DriverClasses.DriverClass m_driver = Analog.DriverClasses.DriverClass.Instance;

        public Analog.Generic.DataPacketClass m_datapacket_ppgAdpd = new Analog.Generic.DataPacketClass();
        public Analog.Generic.DataPacketClass m_datapacket_ppgAdxl = new Analog.Generic.DataPacketClass();
        private bool adpdReadStatus;
        private int TotalNumberOfBytesIn_PPG_ADPDQueue;
        private int TotalNumberOfBytesIn_PPG_ADXLQueue = 0;
        private int TotalNumberOfBytesIn_PPG_HRQueue;
        private bool isCH1Available;
        private bool isAllDataAvailable;
        Analog.Generic.DataPacketClass.PPGADPDData datasamples_PpgAdpdData;
        Analog.Generic.DataPacketClass.PPGADXLData datasamples_PpgAdxlData;
        public bool isTS_validation_completed = false;
        public bool isTS1_set = false;
        public double TS1;
        public double TS2;


        public PPGDataParser()
        {
            m2m2_class.ApplicationType = Analog.NetworkTransferClass.M2M2CommandSerializer.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            // Only slot B is left active: slot A's mode is set to off and its checked flag
            // cleared.
            uarttransferclass.current_modeA = "ADPDDrv_SLOT_OFF";
            uarttransferclass.current_modeB = "ADPDDrv_SUM_32";
            uarttransferclass.is_SlotA_checked = false;
            uarttransferclass.is_SlotB_checked = true;
            m_driver.m_currentview = Analog.DriverClasses.DriverClass.CurrentView.PPG;
        }

        /// <summary>
        /// Returns the driver's Start_RawData result; a false result and an exception are both
        /// logged, and both give false.
        /// </summary>
        public bool OnStartPPG(IList<int> lst_active_psm_id = null)
        {
            bool api_result = false;
            Console.WriteLine("On Start PPG");
            try
            {
                api_result = m_driver.Start_RawData();
                if (!api_result)
                {
                    Console.WriteLine("Start_RawData API Result Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return api_result;
        }
        /// <summary>
        /// The result is set to true as soon as StopRawData returns, so an exception from the
        /// discard or queue-clearing calls still returns true. An exception from StopRawData itself
        /// skips both clears and returns false.
        /// </summary>
        public bool OnStopPPG(IList<int> lst_active_psm_id = null)
        {
            bool api_result = false;
            try
            {
                // Serial ports and data queues are emptied on every stop.
                // This keeps stale samples out of the next session.
                m_driver.StopRawData();
                api_result = true;
                uarttransferclass.Discard_serialports();
                uarttransferclass.ClearDataQueue_Buffers();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return api_result;
        }
        /// <summary>
        /// The handler uses this one call for logging start, stop and the log button alike. The
        /// return value is false on every path, so callers cannot learn the outcome from it.
        /// </summary>
        public bool OnLogPPG()
        {
            try
            {
                uarttransferclass.ppgLogging_Inst.OnPPGLogging();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in OnStartMultimode API = " + ex);
            }
            return false;
        }
        /// <summary>
        /// clk_input is passed to Clock_calibration1 unchanged, and its result is returned; an
        /// exception gives false.
        /// </summary>
        public bool DoClockCalibration_PPG(ushort clk_input)
        {
            try
            {
                bool api_result = uarttransferclass.Clock_calibration1(clk_input);
                if (!api_result)
                {
                    Console.WriteLine("DoClockCalibration_Multimode API Result Failed");
                }
                return api_result;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in DoClockCalibration API = " + ex);
            }
            return false;
        }

        public List<object> GetPPGData()
        {
            List<object> lstChannelData = null;
            try
            {
                Analog.Generic.PPGStreamData dataSamples = null;
                // IsEmpty is checked first, but TryDequeue can still fail if another consumer took
                // the item; in that case null is returned.
                if (uarttransferclass.PPG_Queue != null && !uarttransferclass.PPG_Queue.IsEmpty)
                {
                    if (uarttransferclass.PPG_Queue.TryDequeue(out dataSamples))
                    {
                        lstChannelData = new List<object>();
                        lstChannelData.Add(dataSamples);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPPGData API = " + ex);
            }
            return lstChannelData;
        }
        public List<object> GetPPG_DebugInfo()
       {
            // Stays null unless a record is found, which tells the handler's loop to send nothing.
            List<object> lstChannelData = null;
            Util.PPG_DebugStream packetInfo = null;
            try
            {
                double[] dataSamples = null;
                if (uarttransferclass.PPG_DebugInfo_Queue != null && !uarttransferclass.PPG_DebugInfo_Queue.IsEmpty)
                {
                    // Each record is a double array: [0] timestamp, [1] library state, [2] HR, [3]
                    // confidence, [4] HR type, [5] RR interval, [6..15] ten debug words. If
                    // reading it throws, the list created next is returned empty rather than null.
                    uarttransferclass.PPG_DebugInfo_Queue.TryDequeue(out dataSamples);
                    lstChannelData = new List<object>();
                    packetInfo = new Util.PPG_DebugStream();
                    // Casting a double to an integer drops the fraction, so an HR of 72.9 is
                    // stored as 72.
                    packetInfo.TIMESTAMP = (uint)dataSamples[0];
                    packetInfo.ADPD_LIBSTATE = (UInt16)dataSamples[1];
                    packetInfo.HR = (UInt16)dataSamples[2];
                    packetInfo.CONFIDENCE = (UInt16)dataSamples[3];
                    packetInfo.HR_TYPE = (UInt16)dataSamples[4];
                    packetInfo.RR_INTERVEL = (UInt16)dataSamples[5];
                    for (int i = 0; i < 10; i++)
                    {
                        packetInfo.DEBUG_INFO[i] = (UInt16)dataSamples[i + 6];
                    }
                    lstChannelData.Add( packetInfo);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetPPG_DebugInfo API = " + ex);
            }
            return lstChannelData;
        }
        /// <summary>
        /// Builds one PPGStream from the packet's debug, ADPD and ADXL fields. An ADPD value of -1
        /// marks the packet as holding no new sample. In that case it waits 5 ms and returns null.
        /// Otherwise it returns a one-item list and resets the packet: ADPD back to -1, and the
        /// ADXL and debug arrays zeroed, so the same sample is not sent twice. After an exception
        /// it returns the list as it stands, possibly empty.
        /// </summary>
        public List<object> PacketizePPGData( Analog.Generic.DataPacketClass datapacket)
        {
            List<object> lstChannelData = new List<object>();
            Util.PPGStream packetInfo = new Util.PPGStream();
            try
            {
                packetInfo.TIMESTAMP = (uint)datapacket.PPG_DEBUG_DATA[0];
                packetInfo.ADPD_LIBSTATE = (UInt16)datapacket.PPG_DEBUG_DATA[1];
                packetInfo.HR = (UInt16)datapacket.PPG_DEBUG_DATA[2];
                packetInfo.CONFIDENCE = (UInt16)datapacket.PPG_DEBUG_DATA[3];
                packetInfo.HR_TYPE = (UInt16)datapacket.PPG_DEBUG_DATA[4];
                packetInfo.RR_INTERVEL = (UInt16)datapacket.PPG_DEBUG_DATA[5];
                for (int i = 0; i < 10; i++)
                {
                    packetInfo.DEBUG_INFO[i] = (UInt16)datapacket.PPG_DEBUG_DATA[i + 6];
                }
                packetInfo.dataB = datapacket.PPG_ADPD_DATA;
                // Kept as a separate copy so the check below uses the value exactly as it was read
                // from the packet.
                double errflag = packetInfo.dataB;
                // The double-to-int cast drops the fraction, so an axis value of 12.7 becomes 12.
                packetInfo.dataX = (int)(datapacket.PPG_ADXL_DATA[0]);
                packetInfo.dataY = (int)(datapacket.PPG_ADXL_DATA[1]);
                packetInfo.dataZ = (int)(datapacket.PPG_ADXL_DATA[2]);
                packetInfo.ppgadpd_timestamp = datapacket.ppgADPDTimestamp;
                packetInfo.ppgadxl_timestamp = datapacket.ppgADXLTimestamp;
                // A zero X value is only printed together with Y and Z; the packet is still sent.
                if (packetInfo.dataX == 0)
                {
                    Console.WriteLine("XData : " + packetInfo.dataX.ToString());
                    Console.WriteLine("YData : " + packetInfo.dataY.ToString());
                    Console.WriteLine("ZData : " + packetInfo.dataZ.ToString());
                }
                // This check comes after all the fields are copied, so an empty packet still goes
                // through the copies before null is returned.
                if (errflag.Equals(-1))
                {
                    Thread.Sleep(5);
                    return null;
                }
                lstChannelData.Add(packetInfo);
                // Setting the value to -1 makes the next call return null until fresh data is
                // written into the packet.
                datapacket.PPG_ADPD_DATA = -1;
                Array.Clear(datapacket.PPG_ADXL_DATA, 0, datapacket.PPG_ADXL_DATA.Length);
                Array.Clear(datapacket.PPG_DEBUG_DATA, 0, datapacket.PPG_DEBUG_DATA.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in PacketizeMultimodeData API = " + ex);
            }
            return lstChannelData;
        }
    }
}
