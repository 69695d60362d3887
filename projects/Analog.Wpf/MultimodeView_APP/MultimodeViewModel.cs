using System.Collections.Generic;
using System.Threading.Tasks;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.Multimode;
using MultimodeView_APP.Model;
using MultimodeView_APP.Util;
using MultimodeView_APP.View;
using MultimodeView_APP.ViewModel;

namespace MultimodeView_APP
{
    /// <summary>
    /// The multimode application: the Gen2 UDP command wrapper starts, stops, logs and streams over UDP through it;
    /// SettingModel takes its data handlers. DataHandler.Multimode.MultimodeDataHandler talks to the board, this application's
    /// DataHandler hands each PSM's slot and algorithm records to that PSM's view model (made by ViewModelFactory, its view by
    /// ViewFactory, once the PSM is seen).
    /// </summary>
    public class MultimodeViewModel
    {
        private readonly SettingModel m_setting = SettingModel.Instance;
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        private readonly Dictionary<int, ViewModelBase> dict_viewModels = new Dictionary<int, ViewModelBase>();

        public MultimodeDataHandler MM_DataHandlerInst { get; private set; }
        public DataHandler DataHandlerInst { get; private set; }
        public bool IsLoggingON { get; set; }
        public bool IsUDP_ON { get; set; }

        public MultimodeViewModel()
        {
            MM_DataHandlerInst = new MultimodeDataHandler();
            DataHandlerInst = new DataHandler(MM_DataHandlerInst);
            DataHandlerInst.UpdateGraphView = (psmId, records) => GetViewModel(psmId)?.UpdateGraphView(records);
            DataHandlerInst.UpdateAlgoResult = (psmId, result) => GetViewModel(psmId)?.UpdateAlgoResult(result);
            m_setting.SetDependencyInstances(DataHandlerInst, MM_DataHandlerInst);
        }

        /// <summary>The view model of a PSM (0xA000 ECG, 0xA001 PPG, 0xA002 SpO2) with its view; null for another PSM.</summary>
        public ViewModelBase GetViewModel(int psmId)
        {
            ViewModelBase vm;
            if (dict_viewModels.TryGetValue(psmId, out vm))
            {
                return vm;
            }
            PSM_TYPE e_psm = HelperFunction.GetPSMByID((ushort)psmId);
            AppName vmName = e_psm == PSM_TYPE.ECG ? AppName.ECG : e_psm == PSM_TYPE.PPG ? AppName.PPG : e_psm == PSM_TYPE.SPO2 ? AppName.SPO2 : AppName.NONE;
            AppName viewName = e_psm == PSM_TYPE.SPO2 ? AppName.SpO2 : vmName;
            vm = ViewModelFactory.GetViewModelInstance(vmName);
            if (vm != null)
            {
                UserControlBase view = ViewFactory.GetViewInstance(viewName);
                view.DataContext = vm;
                if (view is PPG_View)
                {
                    ((PPG_View)view).GraphPPG.Series = ((SlotPlotViewModel)vm).SeriesCollection;
                }
                else if (view is SpO2_View)
                {
                    ((SpO2_View)view).GraphSPO2.Series = ((SlotPlotViewModel)vm).SeriesCollection;
                }
                vm.UC_View = view;
            }
            dict_viewModels[psmId] = vm;
            return vm;
        }

        /// <summary>Takes the board's PSM list, makes each PSM's view model and starts them all.</summary>
        public async Task OnclickStartAsync()
        {
            DataHandlerInst.RequestPSMInfo();
            foreach (PSMInfo psm in DataHandlerInst.lst_PSMInfo)
            {
                ViewModelBase vm = GetViewModel(psm.PSMID);
                if (vm != null)
                {
                    vm.ResetParams();
                    vm.GetAlgoStatus(psm);
                }
            }
            await Task.Run(() => DataHandlerInst.OnClickStart());
        }

        public async Task OnClickStopAsync()
        {
            await Task.Run(() => DataHandlerInst.OnClickStop());
        }

        /// <summary>Switches the board's log (each call toggles it); the caller calls it only when the state changes.</summary>
        public void OnClickLog(bool isEnabled)
        {
            IsLoggingON = isEnabled;
            DataHandlerInst.OnClickLog();
        }

        public void OnClickUDP(bool isEnabled)
        {
            IsUDP_ON = isEnabled;
            uarttransferclass.is_UDPstreamEnable = isEnabled;
        }
    }
}
