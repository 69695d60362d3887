using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VSM_Tool
{
    /// <summary>
    /// The connected board's details the Wavetool_Software window shows in the Debug Info dialog (sensor and
    /// evaluation board, device, hardware, BOM and batch ids, PM version), cleared on disconnect, and the copy button
    /// that puts them on the clipboard while a board is connected.
    /// </summary>
    public partial class DebugInfo
    {
        private static DebugInfo m_instance;
        private string m_toolInfo;
        private Button btn_copy;
        private readonly Dictionary<string, string> m_boardInfo = new Dictionary<string, string>();

        /// <summary>The dialog the Wavetool_Software window shares.</summary>
        public static DebugInfo Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new DebugInfo();
                return m_instance;
            }
        }

        public string Sensor_Name { get { return GetInfo("Sensor"); } set { SetInfo("Sensor", value); } }
        public string Evalboard_Name { get { return GetInfo("Evaluation board"); } set { SetInfo("Evaluation board", value); } }
        public string Device_ID { get { return GetInfo("Device ID"); } set { SetInfo("Device ID", value); } }
        public string Hw_ID { get { return GetInfo("HW ID"); } set { SetInfo("HW ID", value); } }
        public string Bom_ID { get { return GetInfo("BOM ID"); } set { SetInfo("BOM ID", value); } }
        public string Batch { get { return GetInfo("Batch"); } set { SetInfo("Batch", value); } }
        public string PM_Version { get { return GetInfo("PM version"); } set { SetInfo("PM version", value); } }

        /// <summary>Drops the board's details (the board is disconnected).</summary>
        public void Clear_Info()
        {
            m_boardInfo.Clear();
            ShowInfo();
        }

        /// <summary>Enables the copy button (a board is connected) or disables it.</summary>
        public void Enable_CopyUI(bool enable)
        {
            if (btn_copy == null)
            {
                btn_copy = new Button();
                btn_copy.Text = "Copy";
                btn_copy.SetBounds(280, 180, 80, 28);
                btn_copy.Click += (s, e) => Clipboard.SetText(tb_info.Text);
                this.Controls.Add(btn_copy);
            }
            btn_copy.Enabled = enable;
        }

        private string GetInfo(string name)
        {
            string value;
            return m_boardInfo.TryGetValue(name, out value) ? value : "";
        }

        private void SetInfo(string name, string value)
        {
            m_boardInfo[name] = value;
            ShowInfo();
        }

        private void ShowInfo()
        {
            if (m_toolInfo == null)
                m_toolInfo = tb_info.Text;
            string text = m_toolInfo;
            foreach (KeyValuePair<string, string> item in m_boardInfo)
                text += Environment.NewLine + item.Key + ": " + item.Value;
            tb_info.Text = text;
        }
    }
}
