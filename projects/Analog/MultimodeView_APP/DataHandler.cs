using System;
using System.Collections.Generic;
using System.Linq;
using Analog.Generic;
using Analog.NetworkTransferClass;
using global::DataHandler.Multimode;
using global::DataHandler.Util;

namespace MultimodeView_APP
{
    /// <summary>
    /// The multimode application's side of DataHandler.Multimode.MultimodeDataHandler: SettingModel reads lst_PSMInfo and
    /// lst_active_PSM_ID, the view model starts, stops and logs through it. Its StreamDataParser takes what
    /// the handler sends: the board's PSM list, the start/stop replies, the slot records (each active PSM gets the records of
    /// its own slots that hold a sample) and the PPG algorithm records.
    /// </summary>
    public class DataHandler
    {
        private const int PPG_PSM_ID = 0xA001;
        private readonly MultimodeDataHandler mm_DataHandler;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;

        public List<int> lst_active_PSM_ID = new List<int>();
        public IList<PSMInfo> lst_PSMInfo { get; set; }
        public bool IsPlaying { get; set; }

        /// <summary>The slot records of one PSM (its id, its records).</summary>
        public Action<int, List<ADPD4x00DataModel>> UpdateGraphView;
        /// <summary>An algorithm record of one PSM.</summary>
        public Action<int, object> UpdateAlgoResult;
        /// <summary>A start or stop reply: its result and which.</summary>
        public Action<bool, PSM_REQUEST> OnCommandResponse;

        public DataHandler(MultimodeDataHandler _multimodeDataHandler)
        {
            lst_PSMInfo = new List<PSMInfo>();
            mm_DataHandler = _multimodeDataHandler;
            mm_DataHandler.CommandRequestParserAPI = StreamDataParser;
        }

        public void SendViewCommand(ViewCommand e_cmdReq, object obj_params = null)
        {
            mm_DataHandler.MultimodeRequestParser(new CommandRequest(e_cmdReq, obj_params));
        }

        /// <summary>Asks the handler for the board's PSM list (it answers through StreamDataParser).</summary>
        public void RequestPSMInfo()
        {
            mm_DataHandler.Send_PSM_Info();
        }

        public void OnClickStart()
        {
            SendViewCommand(ViewCommand.Start_psm_streaming, lst_active_PSM_ID);
        }

        public void OnClickStop()
        {
            SendViewCommand(ViewCommand.Stop_psm_streaming, lst_active_PSM_ID);
        }

        /// <summary>Each call switches the board's log on or off (the multiview handler's log settings).</summary>
        public void OnClickLog()
        {
            SendViewCommand(ViewCommand.MultimodeXLogs_Save);
        }

        public void StreamDataParser(object receivedObject)
        {
            try
            {
                StreamData streamData = (StreamData)receivedObject;
                List<object> values = streamData.lst_streamValues;
                switch (streamData.StreamType)
                {
                    case StreamType.PSM_INFO:
                        lst_PSMInfo = values.Cast<PSMInfo>().ToList();
                        lst_active_PSM_ID = lst_PSMInfo.Select(psm => psm.PSMID).ToList();
                        break;
                    case StreamType.PSM_CMD_RESPONSE_INFO:
                        bool result = (bool)values[0];
                        PSM_REQUEST request = (PSM_REQUEST)values[1];
                        if (request == PSM_REQUEST.PSM_START)
                        {
                            IsPlaying = result;
                        }
                        else if (request == PSM_REQUEST.PSM_STOP && result)
                        {
                            IsPlaying = false;
                        }
                        OnCommandResponse?.Invoke(result, request);
                        break;
                    case StreamType.HOST_DEBUG_OUT:
                        List<ADPD4x00DataModel> records = values.Cast<ADPD4x00DataModel>().ToList();
                        foreach (int id in lst_active_PSM_ID)
                        {
                            PSMInfo psm = lst_PSMInfo.FirstOrDefault(p => p.PSMID == id);
                            if (psm == null || psm.lst_slotinfo == null)
                            {
                                continue;
                            }
                            // the parser makes a record for every slot of every PSM; only those with a sample go out
                            List<ADPD4x00DataModel> psmRecords = records.Where(r => r.isDataAvailable && psm.lst_slotinfo.Any(s => s.Slot_UID == r.Slot_UID)).ToList();
                            if (psmRecords.Count > 0)
                            {
                                UpdateGraphView?.Invoke(id, psmRecords);
                            }
                        }
                        break;
                    case StreamType.HOST_ALG_DATA_OUT:
                        foreach (object algoResult in values)
                        {
                            UpdateAlgoResult?.Invoke(PPG_PSM_ID, algoResult);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in StreamDataParser API = " + ex);
            }
        }
    }
}
