/*
 * Holds a PR reading for data binding and tracks the pause state for its view. Most of its
 * ViewModelBase lifecycle overrides have empty bodies. PRValue raises PropertyChanged through
 * OnPropertyChanged whenever it is set, so a bound view refreshes. OnPause steps the shared
 * application state from any other state to pause, then from pause to stop. ResetParams and
 * UpdateAlgoResult only zero the sample counter.
 */
using Analog.Generic;
using Analog.NetworkDataTransfer;
using Analog.NetworkTransferClass;
using MathNet.Filtering;
using MultiviewMAX86178.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace MultiviewMAX86178.ViewModel
{
    public class PRViewModel : ViewModelBase,INotifyPropertyChanged
    {
        /// <summary>
        /// Singleton instances of the UDP and UART transfer classes, taken once when the view model
        /// is built.
        /// </summary>
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private int NumberOfSamples = 1;
        /// <summary>
        /// Counter of buffered samples; in this class it is only ever set back to zero.
        /// </summary>
        private int SamplesInc;
        private List<double> TEMP_Data = new List<double>();
        public PRViewModel()
        {
        }
        private string _prValue;
        public string PRValue
        {
            get { return _prValue; }
            set
            {
                _prValue = value;
                // The string must match the property name exactly, because bindings look up the
                // change by name.
                OnPropertyChanged("PRValue");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            // The null-conditional call skips raising the event when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public override void GetAlgoStatus(PSMInfo lstval)
        {
            
        }
        public override void OnPause()
        {
            try
            {
                // The first call moves any non-paused state to PAUSE; a second call while paused
                // moves it to STOP, so two pauses in a row leave the view stopped.
                if (e_appState != ViewCommand.PAUSE)
                    e_appState = ViewCommand.PAUSE;
                else
                {
                    e_appState = ViewCommand.STOP;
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
            // Only the counter is reset here; no buffered data is cleared in this class.
            SamplesInc = 0;
        }

        public override void UpdateAlgoResult(object algoResult)
        {
            SamplesInc = 0;

        }

        public override void UpdateBIAAlgoResult(List<object> biaAlgoResult)
        {
        }

        public override void UpdateGraphView(List<object> _lstdata, AppName appName)
        {
        }

        private void UDPtransfer(double ts, double data_ADPD, double data_X)
        {
        }
        public override void ODRCalculation(bool isStart)
        {

        }

        public override void Select_Slots_Control(SlotType slot, ChannelType channel, bool CheckedStatus)
        {
            
        }
    }
}
