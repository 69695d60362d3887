using System.Collections.Generic;

namespace DCBAccess
{
    /// <summary>
    /// How the tool reaches the board.
    /// </summary>
    public enum CONNECTION_MODE
    {
        UART,
        BLE
    }

    /// <summary>
    /// Holds what is known of the board's DCB (device configuration blocks): the list of blocks present and the
    /// details of the last DCB operation, which the UDP controller reports to its client.
    /// </summary>
    public partial class DcbManager
    {
        private static readonly DcbManager m_instance = new DcbManager();

        public static DcbManager Instance
        {
            get { return m_instance; }
        }

        public string AvailableDCB = "";
        public List<object> dcb_info = new List<object>();
    }
}
