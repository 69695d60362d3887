using System;
using MetroFramework.Forms;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    /// <summary>
    /// The DCB (device configuration block) window a view opens from its toolbar: a single shared
    /// window titled with the application whose block it edits.
    /// </summary>
    public class DCBCommands : MetroForm
    {
        private static DCBCommands m_instance;
        public bool IsWindowOpen;
        /// <summary>The application the window was opened for (the views close it by this name).</summary>
        public string view = "";

        public static DCBCommands Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new DCBCommands();
                return m_instance;
            }
        }

        public DCBCommands()
        {
            Text = "DCB";
            FormClosing += (s, e) => IsWindowOpen = false;
        }

        /// <summary>Titles the window with the current application type.</summary>
        public void set_applicationText()
        {
            view = M2M2CommandSerializer.Instance.ApplicationType.ToString();
            Text = "DCB - " + view;
        }
    }
}
