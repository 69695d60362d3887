using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.ADXL;
using MVVM_Framework;

namespace ADXL
{
    /// <summary>
    /// The view model of the ADXL application view (ADXLView): it joins the view's data handler (ADXL.DataHandler)
    /// to the stream side (DataHandler.ADXL.ADXLDataHandler) and exposes the last sample the plotter hands on.
    /// START goes to the stream side; its response starts the plotter; each ADXL stream frame is queued for it.
    /// </summary>
    public class ADXLViewModel : BaseViewModel
    {
        private DataHandler dataHandler;
        private ADXLDataHandler adxlDataHandler;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public bool IsLoggingON { get; set; }

        private ADXLStreamData lastSample;
        /// <summary>The last sample the plotter handed on (x, y, z and the time stamp).</summary>
        public ADXLStreamData LastSample
        {
            get { return lastSample; }
            set
            {
                lastSample = value;
                OnPropertyChanged("LastSample");
            }
        }

        /// <summary>Builds the data handlers once and joins them (the view's Loaded).</summary>
        public void InitADXLViewModel()
        {
            if (dataHandler != null)
            {
                return;
            }
            adxlDataHandler = new ADXLDataHandler();
            adxlDataHandler.CommandRequestParserAPI = OnStreamData;
            dataHandler = new DataHandler();
            dataHandler.Set_ADXLDataHandlerInst(adxlDataHandler);
            dataHandler.UpdateGraphView_CallBack = sample => LastSample = sample;
        }

        public void OnClickPlay()
        {
            dataHandler.OnClickStart();
        }

        public void OnClickStop()
        {
            dataHandler.OnClickStop();
            dataHandler.SendViewCommand(ViewCommand.STOP_SESSION);
        }

        public void OnClickLog(bool start)
        {
            dataHandler.OnClickLog();
        }

        public void closeConfig()
        {
            dataHandler?.OnCloseConfig();
        }

        /// <summary>Opens the folder the ADXL logs are written to.</summary>
        public void OpenLogFolder()
        {
            if (!string.IsNullOrEmpty(uarttransferclass.LogDir) && Directory.Exists(uarttransferclass.LogDir))
            {
                Process.Start(uarttransferclass.LogDir);
            }
        }

        /// <summary>What the stream side sends: command responses ([status, request]) and ADXL frames.</summary>
        private void OnStreamData(object obj)
        {
            StreamData streamData = obj as StreamData;
            if (streamData == null)
            {
                return;
            }
            switch (streamData.StreamType)
            {
                case StreamType.STREAM_COMMAND_RESPONSE:
                    bool status = (bool)streamData.lst_streamValues[0];
                    PSM_REQUEST request = (PSM_REQUEST)streamData.lst_streamValues[1];
                    if (request == PSM_REQUEST.START_REQ)
                    {
                        dataHandler.isStartResponseReceived = true;
                        if (status)
                        {
                            dataHandler.OnPSMStartSuccess();
                        }
                        else
                        {
                            dataHandler.APP_STATE = ViewCommand.STOP;
                        }
                    }
                    else if (request == PSM_REQUEST.STOP_SESSION_REQ)
                    {
                        dataHandler.isStopResponseReceived = true;
                    }
                    break;
                case StreamType.STREAM_ADXL:
                    dataHandler.EnqueueADXLData(streamData.lst_streamValues.Cast<ADXLStreamData>().ToList());
                    break;
            }
        }
    }
}
