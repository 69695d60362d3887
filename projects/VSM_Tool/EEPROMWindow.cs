/*
 * Builds a window with one row for reading and one for writing a fixed 16-byte EEPROM block
 * through the shared transfer-class instance. A read asks for 16 bytes and shows the returned
 * bytes after an 11-byte header as hex. A write sends the typed text as ASCII, padded to 16
 * characters. A user close only hides the window and clears the instance's open flag, so its
 * fields and text survive until the program ends.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Analog.NetworkTransferClass;
using MetroFramework.Forms;

namespace VSM_Tool
{
    /// <summary>
    /// The EEPROM window of the Tools menu: reads the board's EEPROM and writes a value to it
    /// through the transport's EEPROM requests.
    /// </summary>
    public class EEPROMWindow : MetroForm
    {
        /// <summary>
        /// Index in the response buffer where the 16 data bytes start; the bytes before it are
        /// skipped.
        /// </summary>
        private const int EEPROM_DATA_OFFSET = 11;
        /// <summary>
        /// Used as the requested length, the number of bytes shown, and the longest text the write
        /// box accepts.
        /// </summary>
        private const int EEPROM_DATA_LENGTH = 16;
        private TextBox tb_readEEPROM;
        private TextBox tb_writeEEPROM;
        private Button btn_read;
        private Button btn_write;

        public EEPROMWindow()
        {
            this.Text = "EEPROM";
            this.ClientSize = new System.Drawing.Size(420, 120);
            tb_readEEPROM = new TextBox();
            tb_readEEPROM.ReadOnly = true;
            tb_readEEPROM.SetBounds(10, 15, 300, 24);
            btn_read = new Button();
            btn_read.Text = "Read";
            btn_read.SetBounds(320, 13, 90, 28);
            btn_read.Click += btn_read_Click;
            tb_writeEEPROM = new TextBox();
            tb_writeEEPROM.MaxLength = EEPROM_DATA_LENGTH;
            tb_writeEEPROM.SetBounds(10, 60, 300, 24);
            btn_write = new Button();
            btn_write.Text = "Write";
            btn_write.SetBounds(320, 58, 90, 28);
            btn_write.Click += btn_write_Click;
            this.Controls.Add(tb_readEEPROM);
            this.Controls.Add(btn_read);
            this.Controls.Add(tb_writeEEPROM);
            this.Controls.Add(btn_write);
            this.FormClosing += EEPROMWindow_FormClosing;
        }

        private void btn_read_Click(object sender, EventArgs e)
        {
            // 11 + 16 = 27 bytes, so the loop's highest index, 26, is in range. It is passed by
            // ref, so the call may replace it.
            byte[] returned_bytes = new byte[EEPROM_DATA_OFFSET + EEPROM_DATA_LENGTH];
            // The length goes as two bytes in the machine's byte order; on a little-endian PC, 16
            // becomes 0x10 0x00.
            byte[] byte_array = BitConverter.GetBytes((UInt16)EEPROM_DATA_LENGTH);
            if (!M2M2UARTTransferClass.Instance.EEPROM_read(byte_array, ref returned_bytes))
            {
                MetroFramework.MetroMessageBox.Show(this, "EEPROM read Failed");
                return;
            }
            StringBuilder hex = new StringBuilder();
            // Each byte becomes two lowercase hex digits, for example 0x0A becomes "0a", so the
            // box shows 32 characters.
            for (int i = 0; i < EEPROM_DATA_LENGTH; i++)
                hex.Append(string.Format("{0:x2}", returned_bytes[i + EEPROM_DATA_OFFSET]));
            tb_readEEPROM.Text = hex.ToString();
        }

        private void btn_write_Click(object sender, EventArgs e)
        {
            // Only a completely empty box is refused; spaces pass and are written.
            if (tb_writeEEPROM.Text == "")
            {
                MetroFramework.MetroMessageBox.Show(this, "Enter the value to be written to EEPROM", "Warning", MessageBoxButtons.OK);
                return;
            }
            byte[] byte_array = BitConverter.GetBytes((UInt16)EEPROM_DATA_LENGTH);
            // Padding uses the character '0' (0x30), not a zero byte: "AB12" is sent as
            // "AB12000000000000". Non-ASCII characters become '?'.
            byte[] input_bytes = Encoding.ASCII.GetBytes(tb_writeEEPROM.Text.PadRight(EEPROM_DATA_LENGTH, '0'));
            // Success gives no message; only a failed write is reported.
            if (!M2M2UARTTransferClass.Instance.EEPROM_write(byte_array, input_bytes))
            {
                MetroFramework.MetroMessageBox.Show(this, "EEPROM write Failed");
            }
        }

        /// <summary>
        /// The main window shows the same instance again, so closing it only hides it until the
        /// program exits.
        /// </summary>
        private void EEPROMWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the application exiting, fall through, and the form
            // really closes.
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
            {
                e.Cancel = true;
                Hide();
                M2M2UARTTransferClass.Instance.is_EEPROMwindow_Opened = false;
            }
        }
    }
}
