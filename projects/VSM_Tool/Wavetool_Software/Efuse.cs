using MetroFramework.Forms;

namespace Wavetool_Software
{
    /// <summary>
    /// The eFuse window of the Wavetool_Software main window: one shared window, hidden and closed with the other
    /// tool windows on disconnect (is_Efusewindow_opened).
    /// </summary>
    public class Efuse : MetroForm
    {
        private static Efuse m_instance;

        public static Efuse Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new Efuse();
                return m_instance;
            }
        }

        public Efuse()
        {
            this.Text = "Efuse";
        }
    }
}
