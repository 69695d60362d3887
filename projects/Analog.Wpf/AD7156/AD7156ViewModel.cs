/*
 * Runs the AD7156 screen. Commands from the view start and stop the stream and pass log, flash-log
 * and DCB clicks on, while the stream handler's callback brings back command responses,
 * log-conversion notices and sample batches. InitAD7156ViewModel must run before Play or Stop,
 * because both use viewDataHandler directly. Log, flash-log and DCB do nothing until then. Samples
 * go from OnStreamData into the view handler's queue and come back one at a time through
 * ShowSample. ShowSample formats the bound strings and measures the rate over windows of at least
 * one second. The static e_appState is shared by every instance and is kept equal to the handler's
 * APP_STATE on stop and on a failed start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AD7156.Util;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.AD7156;
using MVVM_Framework;

namespace AD7156
{
    /// <summary>
    /// The view model of the AD7156 view:
    /// it joins the view's data handler (AD7156ViewDataHandler) to the stream side (DataHandler.AD7156.AD7156DataHandler).
    /// Play starts the stream; its START response starts the plotter; each AD7156 sample the plotter hands on is shown
    /// as OUT1/OUT2 and the two channels' 16-bit codes (ADC1/ADC2, decimal or hex), with the measured rate.
    /// </summary>
    public class AD7156ViewModel : BaseViewModel
    {
        /// <summary>The view's state: START while it plays (the graph settings refuse an X axis change then).</summary>
        public static ViewCommand e_appState = ViewCommand.STOP;

        private AD7156ViewDataHandler viewDataHandler;
        private AD7156DataHandler ad7156DataHandler;
        /// <summary>
        /// The shared transfer instance, used for the DCB status request and as the source of the
        /// log directory.
        /// </summary>
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        /// <summary>
        /// The start of the current rate window and the number of samples shown in it. Both reset
        /// on Play and each time a rate is published.
        /// </summary>
        private DateTime odrWindowStart;
        private int odrCount;

        public BindCommand PlayCommand { get; private set; }
        public BindCommand StopCommand { get; private set; }
        public BindCommand LogCommand { get; private set; }
        public BindCommand FlashLogCommand { get; private set; }
        public BindCommand DCBCommand { get; private set; }

        public AD7156ViewModel()
        {
            // Play and Stop are bound directly. The other three commands use ?. on
            // viewDataHandler, so clicks are ignored until InitAD7156ViewModel has built it.
            PlayCommand = new BindCommand(o => OnClickPlay());
            StopCommand = new BindCommand(o => OnClickStop());
            LogCommand = new BindCommand(o => viewDataHandler?.OnClickLog());
            // The parameter counts as true only when it is a boxed bool with the value true; null
            // or any other type gives false.
            FlashLogCommand = new BindCommand(o => viewDataHandler?.OnClickNandLog(o is bool && (bool)o));
            DCBCommand = new BindCommand(o => viewDataHandler?.OnClickDCB());
        }

        private bool isSnackBarActive;
        public bool IsSnackBarActive
        {
            get { return isSnackBarActive; }
            set { isSnackBarActive = value; OnPropertyChanged("IsSnackBarActive"); }
        }

        private string snackBarMessage;
        public string SnackBarMessage
        {
            get { return snackBarMessage; }
            set { snackBarMessage = value; OnPropertyChanged("SnackBarMessage"); }
        }

        private bool isDCBPresent;
        public bool IsDCBPresent
        {
            get { return isDCBPresent; }
            set { isDCBPresent = value; OnPropertyChanged("IsDCBPresent"); }
        }

        /// <summary>
        /// Unlike the other bound values, setting this raises no change notification.
        /// </summary>
        public int XAxisSelection { get; set; }
        /// <summary>
        /// Only UpdateXAxis sets this. It casts the index straight to XAXIS_SCALE, and a number
        /// outside the enum's names is kept as that number.
        /// </summary>
        public XAXIS_SCALE XAxisScale { get; private set; }

        private bool secondsEnabled;
        public bool SecondsEnabled
        {
            get { return secondsEnabled; }
            set { secondsEnabled = value; OnPropertyChanged("SecondsEnabled"); }
        }

        private int adcFormatSelection;
        public int ADCFormatSelection
        {
            get { return adcFormatSelection; }
            set { adcFormatSelection = value; OnPropertyChanged("ADCFormatSelection"); }
        }

        private string out1, out2, adc1, adc2, measuredODR;
        public string OUT1 { get { return out1; } set { out1 = value; OnPropertyChanged("OUT1"); } }
        public string OUT2 { get { return out2; } set { out2 = value; OnPropertyChanged("OUT2"); } }
        public string ADC1 { get { return adc1; } set { adc1 = value; OnPropertyChanged("ADC1"); } }
        public string ADC2 { get { return adc2; } set { adc2 = value; OnPropertyChanged("ADC2"); } }
        public string MeasuredODR { get { return measuredODR; } set { measuredODR = value; OnPropertyChanged("MeasuredODR"); } }

        /// <summary>Builds the data handlers once and joins them (the view's Loaded).</summary>
        public void InitAD7156ViewModel()
        {
            // A second call keeps the existing pair of handlers and their queued state instead of
            // building another pair.
            if (viewDataHandler != null)
            {
                return;
            }
            ad7156DataHandler = new AD7156DataHandler();
            // Command responses, log status and samples from the stream side all arrive through
            // this one callback.
            ad7156DataHandler.CommandRequestParserAPI = OnStreamData;
            viewDataHandler = new AD7156ViewDataHandler();
            viewDataHandler.Set_AD7156DataHandlerInst(ad7156DataHandler);
            // ShowSample is called for each sample the view handler plots, which closes the loop
            // started in OnStreamData.
            viewDataHandler.UpdateGraphView_CallBack = ShowSample;
        }

        /// <summary>Asks the board which DCB blocks it holds and keeps whether the AD7156's is there.</summary>
        public async Task checkDCBStatus()
        {
            // The request runs on a worker thread, and the flag is read from the transfer instance
            // only after that thread completes.
            await Task.Run(() => uarttransferclass.m2m2_PM_SYS_COMMAND_DCB_STATUS_REQ());
            IsDCBPresent = uarttransferclass.isDCBPresentAD7156;
        }

        public void OnClickPlay()
        {
            // The state and the rate window are reset before starting, so the first rate reading
            // counts only samples from this run.
            e_appState = ViewCommand.START;
            odrCount = 0;
            odrWindowStart = DateTime.Now;
            viewDataHandler.OnClickStart();
        }

        public void OnClickStop()
        {
            // The handler is told to stop first, then both states drop to STOP. The STOP response
            // is only noted later, in OnStreamData.
            viewDataHandler.OnClickStop();
            viewDataHandler.APP_STATE = ViewCommand.STOP;
            e_appState = ViewCommand.STOP;
        }

        public void UpdateXAxis(int selection)
        {
            XAxisScale = (XAXIS_SCALE)selection;
        }

        public void DisplayMessage(string message)
        {
            SnackBarMessage = message;
            IsSnackBarActive = true;
        }

        /// <summary>Opens the folder the AD7156 logs are written to.</summary>
        public void OpenLogFolder()
        {
            // Process.Start on a directory path opens it in the shell. Nothing happens when the
            // path is empty or the folder is gone.
            if (!string.IsNullOrEmpty(uarttransferclass.LogDir) && Directory.Exists(uarttransferclass.LogDir))
            {
                Process.Start(uarttransferclass.LogDir);
            }
        }

        /// <summary>One sample from the plotter: the outputs, the channel codes in the chosen format, the rate once a second.</summary>
        private void ShowSample(AD7156StreamData sample)
        {
            // X4 gives at least four uppercase hex digits and D gives plain decimal, so a code of
            // 700 shows as 02BC or 700. The int cast drops any fraction first.
            string format = ADCFormatSelection == (int)ADC_Format.HEX ? "X4" : "D";
            OUT1 = sample.OUT1_val.ToString();
            OUT2 = sample.OUT2_val.ToString();
            ADC1 = ((int)sample.ch1Cap).ToString(format);
            ADC2 = ((int)sample.ch2Cap).ToString(format);
            odrCount++;
            // Rate is samples divided by elapsed seconds, rounded to one decimal: 53 samples over
            // 1.06 s shows 50.0 Hz. The window only closes when a sample arrives, so if no samples
            // come the last rate stays shown.
            double elapsed = (DateTime.Now - odrWindowStart).TotalSeconds;
            if (elapsed >= 1)
            {
                MeasuredODR = Math.Round(odrCount / elapsed, 1) + " Hz";
                odrCount = 0;
                odrWindowStart = DateTime.Now;
            }
        }

        /// <summary>What the stream side sends: command responses ([status, request]), AD7156 samples, the PC log's conversion result.</summary>
        private void OnStreamData(object obj)
        {
            // Any payload that is not StreamData is ignored.
            StreamData streamData = obj as StreamData;
            if (streamData == null)
            {
                return;
            }
            if (streamData.StreamType == StreamType.STREAM_COMMAND_RESPONSE)
            {
                // A command response must carry [bool status, PSM_REQUEST request] in that order;
                // otherwise these casts throw.
                bool status = (bool)streamData.lst_streamValues[0];
                PSM_REQUEST request = (PSM_REQUEST)streamData.lst_streamValues[1];
                if (request == PSM_REQUEST.START)
                {
                    // This flag is set before the status is checked, so it is also true after a
                    // failed start.
                    viewDataHandler.isStartResponseReceived = true;
                    if (status)
                    {
                        viewDataHandler.OnStreamStartSuccess();
                    }
                    else
                    {
                        // On failure both states return to STOP without a stop command being sent,
                        // and the user sees a message.
                        viewDataHandler.APP_STATE = ViewCommand.STOP;
                        e_appState = ViewCommand.STOP;
                        DisplayMessage("The AD7156 stream did not start");
                    }
                }
                else if (request == PSM_REQUEST.STOP)
                {
                    viewDataHandler.isStopResponseReceived = true;
                }
            }
            else if (streamData.StreamType == StreamType.STREAM_LOGSTATUS)
            {
                DisplayMessage("Log conversion completed");
            }
            else if (streamData.StreamType == StreamType.STREAM_AD7156)
            {
                // The batch is copied into a new list. Cast throws if any element is not
                // AD7156StreamData.
                viewDataHandler.EnqueueAD7156Data(streamData.lst_streamValues.Cast<AD7156StreamData>().ToList());
            }
        }
    }
}
