using System;
using System.Configuration;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Views;

// The members of HR_Applications.HRApplicationsInterface of the PPG, ECG and PPG-ECG panels of the HR Apps view, as the
// stand-alone ECG and PPG views (Analog.Views) and the PPG panel have them.
namespace HR_Applications.ECG
{
    public partial class ECG
    {
        /// <summary>Opens the optical configuration window (HighLevelADPDCL), as the ECG view's switch-view button.</summary>
        public void ConfigurationOpen()
        {
            try
            {
                // The window is set up only on the first open; later calls only bring it to the front.
                if (uarttransferclass.is_adpd_highlevel_opened == false)
                {
                    GenerateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APP_ID_SYSTEM_APP;
                    highlevelwindow = HighLevelADPDCL.Instance;
                    Cursor.Current = Cursors.WaitCursor;
                    highlevelwindow.ADPD_ViewgetSlotDelValue = new HighLevelADPDCL.ADPD_ViewgetSlotUpdateDelegate(Coolidge_getSlotUpdateUi);
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL")
                    {
                        if (m_driverclass.is_AdpdCl_Highlevel)
                        {
                            if (!initXMLRegData())
                            {
                                MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                            }
                            if (!highlevelwindow.IsDisposed)
                            {
                                highlevelwindow.updateOpmodeCoolidge();
                            }
                        }
                    }
                    is_highlevelopen = true;
                    highlevelwindow.Show();
                    if (m_driverclass.is_AdpdCl_Highlevel)
                    {
                        m_driverclass.is_AdpdCl_Highlevel = false;
                        highlevelwindow.CreateView();
                    }
                    highlevelwindow.Reset_ODRMeasurement();
                    highlevelwindow.SlotMode_Refresh(null, null);
                    highlevelwindow.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindow.lbl_cfg.Refresh();
                    highlevelwindow.Highlevel_Grid_Color_Change();
                    uarttransferclass.is_adpd_highlevel_opened = true;
                    Cursor.Current = Cursors.Default;
                }
                highlevelwindow.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void FocusView()
        {
            this.BringToFront();
        }

        /// <summary>The log state the data handler reads; the panel's settings are locked while logging.</summary>
        public void LogControl(bool status)
        {
            isLogEnabled = status;
            UIControlOnLogging(status);
        }

        public void UDPControl(bool status)
        {
            uarttransferclass.is_UDPstreamEnable_ECG = status;
        }

        /// <summary>The unit, offset and capacitance options and the filter settings are locked while logging.</summary>
        public void UIControlOnLogging(bool status)
        {
            zedGraph_ECG.IsUnitEnabled = !status;
            zedGraph_ECG.IsOffsetEnabled = !status;
            zedGraph_ECG.IsCapacitanceEnabled = !status;
            gb_filterSetting.Enabled = !status;
        }
    }
}

namespace HR_Applications.PPG
{
    public partial class PPG
    {
        /// <summary>The PPG application has no calibration step of its own (as the PPG view, the template's default).</summary>
        public bool OnClickCalibration(ref DriverClass.CurrentView currentview)
        {
            return true;
        }

        public void LogControl(bool status)
        {
            UIControlOnLogging(status);
        }
    }
}

namespace HR_Applications.PPG_ECG
{
    public partial class PPG_ECG
    {
        /// <summary>Opens the optical configuration window (HighLevelADPDCL), as the PPG panel's OpenConfiguration_CL.</summary>
        public void ConfigurationOpen()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!uarttransferclass.is_adpd_highlevel_opened)
                {
                    generateM2M2Commands.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.ADPD;
                    highlevelwindowCL = HighLevelADPDCL.Instance;
                    highlevelwindowCL.ADPD_ViewgetSlotDelValue = Coolidge_getSlotUpdateUi;
                    if (ConfigurationManager.AppSettings["VSM_TYPE"] == "OPTICAL" && driverclass.is_AdpdCl_Highlevel)
                    {
                        if (!uarttransferclass.is_xmlinitialized && !initXMLRegData())
                        {
                            MetroFramework.MetroMessageBox.Show(this, "Register Load Failed");
                        }
                        if (!highlevelwindowCL.IsDisposed)
                        {
                            highlevelwindowCL.updateOpmodeCoolidge();
                        }
                    }
                    is_highlevelopen = true;
                    highlevelwindowCL.Show();
                    if (driverclass.is_AdpdCl_Highlevel)
                    {
                        driverclass.is_AdpdCl_Highlevel = false;
                        highlevelwindowCL.CreateView();
                    }
                    highlevelwindowCL.Reset_ODRMeasurement();
                    highlevelwindowCL.SlotMode_Refresh(null, null);
                    highlevelwindowCL.lbl_cfg.Text = uarttransferclass.cfg_file;
                    highlevelwindowCL.lbl_cfg.Refresh();
                    highlevelwindowCL.Highlevel_Grid_Color_Change();
                    uarttransferclass.is_adpd_highlevel_opened = true;
                }
                Cursor.Current = Cursors.Default;
                highlevelwindowCL.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void FocusView()
        {
            this.BringToFront();
        }

        public void LogControl(bool status)
        {
            UIControlOnLogging(status);
        }

        public void UDPControl(bool status)
        {
            uarttransferclass.is_UDPstreamEnable = status;
            uarttransferclass.is_UDPstreamEnable_ECG = status;
        }

        /// <summary>The unit, offset and capacitance options of the PPG and ECG graphs are locked while logging.</summary>
        public void UIControlOnLogging(bool status)
        {
            zedGraph_PPG.IsUnitEnabled = !status;
            zedGraph_PPG.IsOffsetEnabled = !status;
            zedGraph_ECG.IsUnitEnabled = !status;
            zedGraph_ECG.IsOffsetEnabled = !status;
            zedGraph_ECG.IsCapacitanceEnabled = !status;
        }
    }
}
