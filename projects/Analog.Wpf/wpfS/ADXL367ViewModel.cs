using System.Linq;
using Analog.Generic;
using DataHandler.ADXL367;
using MVVM_Framework;

namespace ADXL367
{
    /// <summary>
    /// The view model of the ADXL367 application (missing in the first commit, as its view; written from its LogManager and the
    /// data handlers): it joins the view-side data handler (ADXL367.DataHandler) to the stream side (019's ADXL367DataHandler).
    /// Play starts the stream; its start answer starts the plotter; each ADXL367 sample is copied (the stream side refills one
    /// record) and queued for the plotter, which hands it on as LastSample. The LogManager reads the play state and the
    /// low-power setting before it sets up board logging.
    /// </summary>
    public class ADXL367ViewModel : BaseViewModel
    {
        /// <summary>START_CMD while the stream plays: board logging then leaves the sensor's mode and start alone.</summary>
        public static ViewCommand e_appState = ViewCommand.STOP_CMD;
        /// <summary>The low-power setting board logging sends with the operating mode.</summary>
        public static bool LPMode;

        private DataHandler dataHandler;
        private ADXL367DataHandler adxl367DataHandler;

        private ADXLStreamData lastSample;
        /// <summary>The last sample the plotter handed on (x, y, z and the time stamp).</summary>
        public ADXLStreamData LastSample
        {
            get { return lastSample; }
            set { lastSample = value; OnPropertyChanged("LastSample"); }
        }

        /// <summary>Builds the data handlers once and joins them.</summary>
        public void InitADXL367ViewModel()
        {
            if (dataHandler != null)
            {
                return;
            }
            adxl367DataHandler = new ADXL367DataHandler();
            adxl367DataHandler.CommandRequestParserAPI = OnStreamData;
            dataHandler = new DataHandler();
            dataHandler.Set_ADXLDataHandlerInst(adxl367DataHandler);
            dataHandler.UpdateGraphView_CallBack = sample => LastSample = sample;
        }

        public void OnClickPlay()
        {
            e_appState = ViewCommand.START_CMD;
            dataHandler.OnClickStart();
        }

        public void OnClickStop()
        {
            dataHandler.OnClickStop();
            dataHandler.APP_STATE = ViewCommand.STOP_CMD;
            e_appState = ViewCommand.STOP_CMD;
        }

        public void OnClickLog()
        {
            dataHandler.OnClickLog();
        }

        public void OnClickNandLog(bool isLogON)
        {
            dataHandler.OnClickNandLog(isLogON);
        }

        public void OnClickConfig()
        {
            dataHandler.OnClickConfig();
        }

        public void OnClickDCB()
        {
            dataHandler.OnClickDCB();
        }

        /// <summary>What the stream side sends: command responses ([status, request]) and ADXL367 samples.</summary>
        private void OnStreamData(object obj)
        {
            StreamData streamData = obj as StreamData;
            if (streamData == null)
            {
                return;
            }
            if (streamData.StreamType == StreamType.STREAM_ADXL367_CMD_RESPONSE)
            {
                bool status = (bool)streamData.lst_streamValues[0];
                PSM_REQUEST request = (PSM_REQUEST)streamData.lst_streamValues[1];
                if (request == PSM_REQUEST.CMD_REQ_ADXL367_MODE_START)
                {
                    dataHandler.isStartResponseReceived = true;
                    if (status)
                    {
                        dataHandler.OnPSMStartSuccess();
                    }
                    else
                    {
                        dataHandler.APP_STATE = ViewCommand.STOP_CMD;
                        e_appState = ViewCommand.STOP_CMD;
                    }
                }
                else if (request == PSM_REQUEST.CMD_REQ_ADXL367_MODE_STOP)
                {
                    dataHandler.isStopResponseReceived = true;
                }
            }
            else if (streamData.StreamType == StreamType.STREAM_ADXL367_DATA)
            {
                dataHandler.EnqueueADXLData(streamData.lst_streamValues.Cast<ADXLStreamData>()
                    .Select(d => new ADXLStreamData(d.timeStamp, d.xData, d.yData, d.zData)).ToList());
            }
        }
    }
}
