using System;
using System.Collections.Generic;
using System.Linq;
using Analog.Generic;
using DataHandler.PPG;
using DataHandler.Util;
using MVVM_Framework;
using PPG.Model;

namespace PPG
{
    /// <summary>
    /// The view model of the WPF PPG view (PPGView): it joins the view's data handler (PPG.DataHandler) to the stream side
    /// (DataHandler.PPG.PPGDataHandler). Play starts the PPG stream; its start answer starts the plotter; each PPG sample
    /// is queued for the plotter, which hands it on as LastSample; each algorithm record's heart rate goes to the view
    /// (the settings' Update_PPG_HR) and HeartRate.
    /// </summary>
    public class PPGViewModel : BaseViewModel
    {
        public DataHandler dataHandlerInst;
        private PPGDataHandler ppgDataHandler;
        private readonly SettingModel m_setting = SettingModel.Instance;

        public Action<string, string, int> DisplayMessageDel;
        public bool IsLoggingON { get; set; }
        public AppState AppState { get; set; }

        public BindCommand PlayCommand { get; private set; }
        public BindCommand LogCommand { get; private set; }
        public BindCommand ConfigCommand { get; private set; }

        public PPGViewModel()
        {
            AppState = AppState.eSTOPPED;
            PlayCommand = new BindCommand(o => dataHandlerInst?.OnClickStart());
            LogCommand = new BindCommand(o => { IsLoggingON = o is bool && (bool)o; OnClickLog(IsLoggingON); });
            ConfigCommand = new BindCommand(o => dataHandlerInst?.OnClickConfig());
        }

        private PPGStreamData lastSample;
        /// <summary>The last PPG sample the plotter handed on (time stamp, ADPD value, x, y, z).</summary>
        public PPGStreamData LastSample
        {
            get { return lastSample; }
            set { lastSample = value; OnPropertyChanged("LastSample"); }
        }

        private double heartRate;
        public double HeartRate
        {
            get { return heartRate; }
            set { heartRate = value; OnPropertyChanged("HeartRate"); }
        }

        /// <summary>Builds the data handlers once and joins them (the view's Loaded).</summary>
        public void InitPPGViewModel()
        {
            if (dataHandlerInst != null)
            {
                return;
            }
            ppgDataHandler = new PPGDataHandler();
            ppgDataHandler.CommandRequestParserAPI = OnStreamData;
            dataHandlerInst = new DataHandler();
            dataHandlerInst.GetAppState = () => AppState;
            dataHandlerInst.SetAppState = state => AppState = state;
            dataHandlerInst.UpdateGraphView_CallBack = samples => LastSample = samples.LastOrDefault();
            dataHandlerInst.UpdateAlgoResult_Callback = hr =>
            {
                HeartRate = Convert.ToDouble(hr);
                m_setting.Update_PPG_HR?.Invoke(HeartRate.ToString());
            };
            dataHandlerInst.Set_PPGDataHandlerInst(ppgDataHandler);
        }

        /// <summary>The clock calibration of the view's calibration popup, at the view's clock (1 MHz).</summary>
        public void OnCalibrationClick()
        {
            dataHandlerInst.SendViewCommand(ViewCommand.CALIBRATION, (ushort)PPGMAX86178.Util.CLOCK_FREQUENCY._1Mhz);
        }

        /// <summary>The view's data handler toggles the PC log (the view asks with the state it wants, which is always the other).</summary>
        public void OnClickLog(bool start)
        {
            dataHandlerInst.OnClickLog();
        }

        public void closeConfig()
        {
            dataHandlerInst?.OnCloseConfig();
        }

        /// <summary>What the stream side sends: command responses ([status, request]), PPG samples, algorithm records, the
        /// clock calibration and log conversion results.</summary>
        private void OnStreamData(object obj)
        {
            StreamData streamData = obj as StreamData;
            if (streamData == null)
            {
                return;
            }
            switch (streamData.StreamType)
            {
                case StreamType.COMMAND_RESPONSE:
                    bool status = (bool)streamData.lst_streamValues[0];
                    PSM_REQUEST request = (PSM_REQUEST)streamData.lst_streamValues[1];
                    if (request == PSM_REQUEST.START_RESP_MULTIMODE)
                    {
                        dataHandlerInst.isStartResponseReceived = true;
                        if (status)
                        {
                            dataHandlerInst.OnPSMStartSuccess();
                        }
                        else
                        {
                            AppState = AppState.eSTOPPED;
                            DisplayMessageDel?.Invoke("The PPG stream did not start", null, 3);
                        }
                    }
                    else if (request == PSM_REQUEST.STOP_RESP_MULTIMODE)
                    {
                        dataHandlerInst.isStopResponseReceived = true;
                        AppState = AppState.eSTOPPED;
                    }
                    break;
                case StreamType.PPG_Data:
                    dataHandlerInst.EnqueuePPG_Info(streamData.lst_streamValues.Cast<PPGStreamData>().ToList());
                    break;
                case StreamType.PPG_DEBUG_Data:
                    dataHandlerInst.EnqueuePPGDebug_Info(streamData.lst_streamValues.Cast<PPG_DebugStream>().ToList());
                    break;
                case StreamType.PPG_ClockCalibration:
                    DisplayMessageDel?.Invoke(true.Equals(streamData.lst_streamValues[0]) ? "Clock calibration done" : "Clock calibration failed", null, 3);
                    break;
                case StreamType.PPG_Log_ConversionCompleted:
                    DisplayMessageDel?.Invoke("Log conversion completed", "Open", 5);
                    break;
            }
        }
    }
}
