namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The main window's own windows as the transport keeps them: which are open, and the Console
    /// View it opens and closes.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        public bool is_about_window_open = false;
        public bool is_releaseNote_Opened = false;
        public bool is_EEPROMwindow_Opened = false;
        public bool is_converter_Opened = false;

        private DataTrack consolewindow = null;

        public void open_consolewindow()
        {
            if (consolewindow == null || consolewindow.IsDisposed)
            {
                consolewindow = new DataTrack();
            }
            consolewindow.Show();
            consolewindow.BringToFront();
        }

        public void close_consolewindow()
        {
            if (consolewindow != null && !consolewindow.IsDisposed)
            {
                consolewindow.Close();
            }
            consolewindow = null;
        }
    }
}
