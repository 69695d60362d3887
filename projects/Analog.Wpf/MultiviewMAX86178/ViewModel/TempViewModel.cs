/*
 * Receives temperature stream samples from the graph update path and forwards one sample per call
 * over UDP when UDP streaming is enabled on the UART transfer singleton. UpdateGraphView casts the
 * incoming list to TempStreamData, picks the item at index 1, and passes its timestamp and two
 * readings to UDPtransfer. UDPtransfer buffers the three values in TEMP_Data. Once SamplesInc
 * reaches NumberOfSamples, it packs them as 8-byte doubles behind a 2-byte zero header, joined by
 * concatData, and sends the packet. OnPause, ResetParams and UpdateAlgoResult clear the buffer or
 * counter so a new batch starts empty.
 */
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using MathNet.Filtering;
using MultiviewMAX86178.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
namespace MultiviewMAX86178.ViewModel
{
    public class TempViewModel : ViewModelBase,INotifyPropertyChanged
    {
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// With the value 1, every UDPtransfer call sends a packet at once.
        /// </summary>
        private int NumberOfSamples = 1;
        private int SamplesInc;
        /// <summary>
        /// Flat buffer of triples: timestamp, first reading, second reading, in that order, for the
        /// current batch.
        /// </summary>
        private List<double> TEMP_Data = new List<double>();
        public TempViewModel()
        {
        }
        private string _tempValue;
        public string TemperatureValue
        {
            get { return _tempValue; }
            set
            {
                _tempValue = value;
                OnPropertyChanged("TemperatureValue");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public override void GetAlgoStatus(PSMInfo lstval)
        {
            
        }
        public override void OnPause()
        {
            try
            {
                // A second pause while already paused stops the view and also drops any buffered
                // samples.
                if (e_appState != ViewCommand.PAUSE)
                    e_appState = ViewCommand.PAUSE;
                else
                {
                    e_appState = ViewCommand.STOP;
                    TEMP_Data?.Clear(); //To clear the data.
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public override void ViewSelect()
        {
           
        }

        public override void AppSelect()
        {
           
        }

        public override void AppUnSelect()
        {
           
        }

        public override void OnStart()
        {
            
        }

        public override void OnStop()
        {
            
        }

        public override void OnFlashLogStart()
        {
            
        }

        public override void OnFlashLogStop()
        {
            
        }

        public override void ResetParams()
        {
            try
            {
                SamplesInc = 0;
                // Clearing the buffer together with the counter keeps them in step, since
                // SamplesInc counts the triples held in TEMP_Data.
                TEMP_Data?.Clear();
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintError(ex.Message);
            }
        }

        public override void UpdateAlgoResult(object algoResult)
        {
            try
            {
                SamplesInc = 0;
                TEMP_Data?.Clear();
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintError(ex.Message);
            }

               
        }       

        public override void UpdateBIAAlgoResult(List<object> biaAlgoResult)
        {
        }   

        public override void UpdateGraphView(List<object> _lstdata, AppName appName)
        {
            try
            {
                // Index 1 selects the second item; a list with fewer than two items makes the
                // indexer throw, and the catch below prints the message.
                int indx = 1;
                List<TempStreamData> lst = _lstdata.Cast<TempStreamData> ().ToList();
                // Nothing is sent or logged unless the UART transfer singleton reports UDP
                // streaming as enabled.
                if (uarttransferclass.is_UDPstreamEnable)
                {
                    UDPtransfer(lst[indx].timeStamp, lst[indx].temp1_Data, lst[indx].temp2_Data);
                    Console.WriteLine("Temp data : " + lst[indx].temp1_Data.ToString() );
                }
            }          
            catch (Exception ex)
            {
                ExceptionPrint.PrintError(ex.Message);
            }
        }      
      
        private void UDPtransfer(double ts, double data_ADPD,double data_X)
        {
            try
            {
                if (m_udp != null)
                {
                    Byte[] _pkt;
                    // The two zero bytes form a header ahead of the data; length ends up as 2, so
                    // length * 4 below is 8, the size of a double.
                    Byte[] INT_Data_buff = new Byte[2];
                    int n = 0;
                    INT_Data_buff[n++] = 0;
                    INT_Data_buff[n++] = 0;
                    int length = n;

                    // Each call adds one triple to the buffer and advances the counter by one.
                    SamplesInc++;
                    TEMP_Data.Add(ts);
                    TEMP_Data.Add(data_ADPD);
                    TEMP_Data.Add(data_X);

                    // Because NumberOfSamples is 1, this holds on every call: 3 doubles give a
                    // 24-byte payload, and with the header the packet is 26 bytes.
                    if (SamplesInc == NumberOfSamples)
                    {
                        _pkt = new Byte[TEMP_Data.Count * 8];
                        for (var i = 0; i < TEMP_Data.Count; i++)
                        {
                            // Each double's 8 bytes from BitConverter land at offset i * 8; for
                            // example, the third value (i = 2) fills bytes 16 to 23.
                            Array.Copy(BitConverter.GetBytes(TEMP_Data[i]), 0, _pkt, i * length * 4, length * 4);

                        }
                        var _allpkt = concatData(INT_Data_buff, _pkt);

                        if (m_udp != null)
                        {
                            // The timestamp passed is the one from the latest sample, along with
                            // the batch size.
                            m_udp.SendPacketThroughUDP(_allpkt, ts,
                            UDPTransferClass.DataFormat.INT32, UDPTransferClass.ViewHeader.TEMP,
                            NumberOfSamples);
                        }
                        SamplesInc = 0;
                        // A fresh list replaces the sent buffer so the next batch starts empty.
                        TEMP_Data = new List<double>();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in HRV UDP Trasnfer : " + ex.Message);
                ExceptionPrint.PrintError(ex.Message);
            }
        }
        /// <summary>
        /// Joins the header and payload into one array, header first.
        /// </summary>
        public byte[] concatData(byte[] samplesInfo, byte[] Data)
        {
            // The preallocated result is returned zero-filled if writing throws; on success it is
            // replaced by the stream's contents.
            var output = new byte[samplesInfo.Length + Data.Length];
            try
            {
                using (var stream = new MemoryStream())
                {
                    stream.Write(samplesInfo, 0, samplesInfo.Length);
                    stream.Write(Data, 0, Data.Length);
                    output = stream.ToArray();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(" Error in concat byte array = " + ex);
            }

            return output;
        }

        public override void ODRCalculation(bool isStart)
        {

        }

        public override void Select_Slots_Control(SlotType slot, ChannelType channel, bool CheckedStatus)
        {
            
        }
    }
}
