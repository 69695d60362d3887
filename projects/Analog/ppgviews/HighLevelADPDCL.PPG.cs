using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.Register;

namespace Analog.Views
{
    /// <summary>
    /// What the PPG view (049) asks of the ADPD4000 (ADPDCL) high-level window on a CHIP400x/410x board: its
    /// loaded-configuration label, the slots read from the board, the output data rate it measures each second
    /// (samples received, dropped samples) and computes from the driver's sampling frequency, the HR stage
    /// of the PPG algorithm, the configuration files of the cloud and the software reset.
    /// </summary>
    public partial class HighLevelADPDCL
    {
        public Label lbl_cfg = new Label { AutoSize = true, Text = "No File Selected" };
        public Timer timer1 = new Timer { Interval = 1000 };
        /// <summary>Called by the window when the slots are to be read again (the view reads them and refreshes).</summary>
        public Action ADPD_ViewgetSlotDelValue;

        public double datarate = 0.0;
        public double timeinsec_inc = 0.0;
        public int prev_seqN_A, prev_seqN_B;
        public string measuredODR_A = "0";
        public string droppedSamples = "0";
        /// <summary>The computed output data rate of the last window that updated it, as shown.</summary>
        public static string calcODR_A = "0";

        private readonly CheckedListBox clb_slots = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = false };
        private readonly Label lbl_stage = new Label { AutoSize = true, Text = "HR stage: --" };
        private readonly Label lbl_odr = new Label { AutoSize = true };
        private bool viewCreated;

        private M2M2UARTTransferClass Transfer { get { return M2M2UARTTransferClass.Instance; } }

        /// <summary>Lays out the window (slot list, configuration, stage and rate labels) and joins the rate timer; once.</summary>
        public void CreateView()
        {
            if (viewCreated)
                return;
            viewCreated = true;
            FlowLayoutPanel info = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60, FlowDirection = FlowDirection.TopDown };
            info.Controls.Add(lbl_cfg);
            info.Controls.Add(lbl_stage);
            info.Controls.Add(lbl_odr);
            for (int i = 0; i < 12; i++)
                clb_slots.Items.Add("Slot " + (char)('A' + i));
            Controls.Add(clb_slots);
            Controls.Add(info);
            timer1.Tick += (s, e) => MeasureODR();
            RefreshViewControl();
        }

        /// <summary>Shows the slots the board reports active.</summary>
        public void UpdateActiveSlot()
        {
            for (int i = 0; i < 12 && i < clb_slots.Items.Count; i++)
                clb_slots.SetItemChecked(i, Transfer.cl_settings.active_slot[i]);
        }

        public void Update_SlotEnable()
        {
            UpdateActiveSlot();
        }

        /// <summary>Marks the slots in low-power mode in the slot list.</summary>
        public void Update_SlotLowPower()
        {
            for (int i = 0; i < 12 && i < clb_slots.Items.Count; i++)
                clb_slots.Items[i] = "Slot " + (char)('A' + i) + (Transfer.cl_settings.low_power[i] ? " (low power)" : "");
        }

        public void updateOpmodeCoolidge()
        {
            UpdateActiveSlot();
            Update_SlotLowPower();
        }

        public void SlotMode_Refresh(object sender, EventArgs e)
        {
            ADPD_ViewgetSlotDelValue?.Invoke();
            UpdateActiveSlot();
        }

        /// <summary>The stage (1 to 12) the PPG algorithm's HR state register gave.</summary>
        public void Update_PPGHR_Registers(int stage)
        {
            lbl_stage.Text = "HR stage: " + stage;
        }

        /// <summary>Output data rate from the driver's sampling frequency; one sample lasts 1 / rate seconds.</summary>
        public void UpdateSamplingFrequency()
        {
            datarate = DriverClass.Instance.SAMP_FREQUENCY;
            timeinsec_inc = datarate > 0 ? 1.0 / datarate : 0.0;
            calcODR_A = datarate.ToString("F2");
        }

        public void StartOdRCount()
        {
            Reset_ODRMeasurement();
            timer1.Start();
        }

        public void Reset_ODRMeasurement()
        {
            Transfer.SamplesRcvd_A = 0;
            Transfer.Dropp_Samples = 0;
            measuredODR_A = "0";
            droppedSamples = "0";
        }

        /// <summary>One timer tick: the samples received in the last second are the measured rate.</summary>
        private void MeasureODR()
        {
            measuredODR_A = Transfer.SamplesRcvd_A.ToString();
            droppedSamples = Transfer.Dropp_Samples.ToString();
            Transfer.SamplesRcvd_A = 0;
            RefreshViewControl();
        }

        public void RefreshViewControl()
        {
            lbl_odr.Text = "ODR " + calcODR_A + " Hz, measured " + measuredODR_A + " Hz, dropped " + droppedSamples;
        }

        public void Highlevel_Grid_Color_Change()
        {
            clb_slots.BackColor = Color.White;
        }

        /// <summary>Shows the configuration file a UDP load command loaded.</summary>
        public void udp_load_UI_Update(string cfgFile)
        {
            lbl_cfg.Text = Path.GetFileName(cfgFile);
            lbl_cfg.ForeColor = Color.DarkBlue;
        }

        /// <summary>Resets the ADPD4000 by its software-reset bit (register 0x000F bit 0); true when the write went through.</summary>
        public bool softwareReset()
        {
            return Transfer.WriteRegister(new byte[] { 0x0F, 0x00 }, 2, new byte[] { 0x01, 0x00 });
        }

        public string[] getCloudDcfgList()
        {
            return HighLevel.Instance.getCloudDcfgList();
        }

        /// <summary>Downloads a cloud configuration file to filePath; true when it is there.</summary>
        public bool getCloudDcfgFile(string filePath, string fileName)
        {
            HighLevel.Instance.getCloudDcfgFile(filePath, fileName);
            return File.Exists(Path.Combine(filePath, fileName)) || File.Exists(filePath);
        }
    }
}
