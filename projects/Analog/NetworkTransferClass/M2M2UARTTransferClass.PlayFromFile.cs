using System;
using System.Collections.Concurrent;
using System.IO;
using Analog.Generic;
using static M2M2toJSON.ADPDAppStreamClass;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// Play from file (SupplyDataFromFile): the samples of a converted log (JSON) or of a CSV are
    /// put into the ADPD slot queues the views read while they play.
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        ResetPlayFromFileControlDelegate ResetPlayFromFileControl;
        UpdateSlotViewControlDelegate UpdateSlotViewControl;
        JSONParserDelegate delJsonParser;
        CSVParserDelegate delCSVParser;
        IAsyncResult status;

        /// <summary>The file has been read: its reader is finished and the view's play control is reset.</summary>
        void SupplyDataFromLogCompleted(IAsyncResult result)
        {
            try
            {
                if (extensionWasCsv)
                {
                    delCSVParser.EndInvoke(result);
                }
                else
                {
                    delJsonParser.EndInvoke(result);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SupplyDataFromLogCompleted = " + e.Message);
            }
            extensionWasCsv = false;
            ResetPlayFromFileControl?.Invoke();
        }

        /// <summary>True while the file being played is a CSV (its reader is delCSVParser).</summary>
        bool extensionWasCsv;

        /// <summary>New, empty slot queues for the samples of the file.</summary>
        void initializeQueue()
        {
            ADPD_QueueSlotA = new ConcurrentQueue<DataPacketClass.ADPDDataSlotA>();
            ADPD_QueueSlotB = new ConcurrentQueue<DataPacketClass.ADPDDataSlotB>();
        }

        /// <summary>
        /// One ADPDAppStream record of a converted log: its samples go to slot A, the sum where
        /// the record has one, else the four channels.
        /// </summary>
        void ParseJSONObject(RootObject_ADPDAppStream record)
        {
            if (record == null || record.ADPDAppStream == null || record.ADPDAppStream.Ppg == null)
            {
                return;
            }
            foreach (Ppg sample in record.ADPDAppStream.Ppg)
            {
                double timestamp = sample.Ts ?? 0;
                if (sample.Adpdsum.HasValue)
                {
                    ADPD_QueueSlotA.Enqueue(new DataPacketClass.ADPDDataSlotA { ADPD_DATA_A = sample.Adpdsum.Value, slotATimestamp = timestamp });
                }
                else
                {
                    foreach (int? value in new[] { sample.Adpdch1, sample.Adpdch2, sample.Adpdch3, sample.Adpdch4 })
                    {
                        ADPD_QueueSlotA.Enqueue(new DataPacketClass.ADPDDataSlotA { ADPD_DATA_A = value ?? 0, slotATimestamp = timestamp });
                    }
                }
            }
        }

        /// <summary>
        /// A CSV of samples: per row a timestamp and the slot A values (comma separated); rows
        /// that do not start with a number (headers) are skipped.
        /// </summary>
        void ReadSamplesFromCSVFile(string fileName)
        {
            extensionWasCsv = true;
            initializeQueue();
            foreach (string line in File.ReadLines(fileName))
            {
                string[] cells = line.Split(',');
                double timestamp;
                if (cells.Length < 2 || !double.TryParse(cells[0], out timestamp))
                {
                    continue;
                }
                for (int i = 1; i < cells.Length; i++)
                {
                    double value;
                    if (double.TryParse(cells[i], out value))
                    {
                        ADPD_QueueSlotA.Enqueue(new DataPacketClass.ADPDDataSlotA { ADPD_DATA_A = value, slotATimestamp = timestamp });
                    }
                }
            }
        }
    }
}
