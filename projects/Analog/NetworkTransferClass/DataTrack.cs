/*
 * Provides a small window, built entirely in code, for sending hand-typed M2M2 frames. The Send
 * handler strips separators and checks the length. It then parses the hex into bytes, overwrites
 * the frame's length field, hands the bytes to the UART transfer singleton and logs the result.
 * The static flag is set when the form is shown and cleared when it closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The Console View window: sends an M2M2 packet typed in hex (src, dest, length, checksum,
    /// command, status, payload) to the board and lists what was sent. is_debug_open tells the main
    /// window that it is open.
    /// </summary>
    public class DataTrack : MetroForm
    {
        /// <summary>
        /// Static, so one value is shared by every instance. It is true only between Shown and
        /// FormClosed.
        /// </summary>
        public static bool is_debug_open = false;

        private const int M2M2_HEADER_LENGTH = 8;
        private TextBox tb_packet;
        private Button btn_send;
        private ListBox lb_log;

        public DataTrack()
        {
            this.Text = "Console View";
            this.ClientSize = new System.Drawing.Size(560, 360);
            tb_packet = new TextBox();
            tb_packet.SetBounds(10, 10, 440, 24);
            btn_send = new Button();
            btn_send.Text = "Send";
            btn_send.SetBounds(460, 8, 90, 28);
            btn_send.Click += btn_send_Click;
            lb_log = new ListBox();
            lb_log.SetBounds(10, 45, 540, 305);
            this.Controls.Add(tb_packet);
            this.Controls.Add(btn_send);
            this.Controls.Add(lb_log);
            // Pressing Enter in the text box triggers Send.
            this.AcceptButton = btn_send;
            this.Shown += (s, e) => is_debug_open = true;
            this.FormClosed += (s, e) => is_debug_open = false;
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // Spaces and dashes are dropped, so both "01 02" and the log's "01-02" style are
            // accepted.
            string hex = tb_packet.Text.Replace(" ", "").Replace("-", "");
            // Needs an even digit count and at least 10 bytes, meaning 8 of header plus command
            // and status, which is 20 hex digits.
            if (hex.Length % 2 != 0 || hex.Length / 2 < M2M2_HEADER_LENGTH + 2)
            {
                MetroFramework.MetroMessageBox.Show(this, "Enter the packet in hex: header (8 bytes), command and status, then the payload", "Console View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            byte[] packet = new byte[hex.Length / 2];
            for (int i = 0; i < packet.Length; i++)
            {
                // One bad pair aborts the whole send; nothing partial is sent.
                if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out packet[i]))
                {
                    MetroFramework.MetroMessageBox.Show(this, "Invalid hex value", "Console View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // The header's length field counts the whole frame.
            packet[4] = (byte)(packet.Length >> 8);
            // High byte goes in 4 and low byte in 5, so a 12-byte frame gets 00 0C there whatever
            // was typed.
            packet[5] = (byte)packet.Length;
            bool sent = M2M2UARTTransferClass.Instance.Send_EncodedCmd(packet, "Console");
            // The log shows the frame after the length patch, in a dash form the text box accepts
            // back.
            lb_log.Items.Add((sent ? "TX: " : "TX failed: ") + BitConverter.ToString(packet));
        }
    }
}
