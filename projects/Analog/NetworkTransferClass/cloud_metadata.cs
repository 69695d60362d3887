/*
 * Collects upload details in a small fixed-size dialog built entirely in code. The caller shows
 * it, then reads is_uploadcancelled and, only when that is false, m_cloudmetadata. The only path
 * that fills the metadata and clears the flag is an Upload click made while the participant box
 * holds non-blank text. Every other way of closing leaves both fields at their defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using M2M2toJSON.Cloud;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The upload's metadata dialog (shown by Filelog_Progress_new.UploadLogFile):
    /// the participant, age, weight, height and gender that go with the log to the cloud (JalnoVik.upload's
    /// UploadMetadata, with the board's MAC as its device ID). Upload keeps them in m_cloudmetadata; Cancel (or
    /// closing the box) sets is_uploadcancelled.
    /// </summary>
    public class cloud_metadata : MetroForm
    {
        /// <summary>
        /// Stays null until an Upload click passes the participant check, so it is only meaningful
        /// when is_uploadcancelled is false.
        /// </summary>
        public UploadMetadata m_cloudmetadata;
        /// <summary>
        /// Starts true, and no handler sets it for Cancel, Esc or the window's close box. Those
        /// exits read as cancelled simply because only btn_upload_Click changes it.
        /// </summary>
        public bool is_uploadcancelled = true;

        TextBox tb_participant, tb_age, tb_weight, tb_height;
        ComboBox cmb_gender;
        MetroButton btn_upload, btn_cancel;

        public cloud_metadata()
        {
            Text = "Upload details";
            // Every control is placed at absolute coordinates inside this fixed client area, so
            // resizing the form or adding a field means moving the others by hand.
            ClientSize = new Size(360, 270);
            BorderStyle = MetroFormBorderStyle.FixedSingle;
            ShowInTaskbar = false;
            // The text rows sit 35 pixels apart at y 60, 95, 130 and 165, the gender row at 200
            // and the buttons at 235, inside the 270-pixel-high client area.
            tb_participant = AddField("Participant ID", 60);
            tb_age = AddField("Age", 95);
            tb_weight = AddField("Weight (kg)", 130);
            tb_height = AddField("Height (cm)", 165);
            Controls.Add(new Label { Text = "Gender", Location = new Point(20, 203), AutoSize = true });
            cmb_gender = new ComboBox { Name = "cmb_gender", Location = new Point(140, 200), Width = 190, DropDownStyle = ComboBoxStyle.DropDownList };
            cmb_gender.Items.AddRange(new object[] { UploadMetadata.Gender.MALE, UploadMetadata.Gender.FEMALE, UploadMetadata.Gender.NONE });
            // NONE is preselected, and DropDownList forbids typed entries, so SelectedItem always
            // holds one of the three Gender values when btn_upload_Click casts it.
            cmb_gender.SelectedItem = UploadMetadata.Gender.NONE;
            Controls.Add(cmb_gender);
            btn_upload = new MetroButton { Name = "btn_upload", Text = "Upload", Location = new Point(140, 235), Size = new Size(90, 26) };
            btn_cancel = new MetroButton { Name = "btn_cancel", Text = "Cancel", Location = new Point(240, 235), Size = new Size(90, 26) };
            btn_upload.Click += btn_upload_Click;
            // Cancel only closes the form; is_uploadcancelled keeps its initial true.
            btn_cancel.Click += (s, e) => Close();
            Controls.Add(btn_upload);
            Controls.Add(btn_cancel);
            // With these two set, Enter runs the Upload handler, including its participant check,
            // and Esc clicks Cancel.
            AcceptButton = btn_upload;
            CancelButton = btn_cancel;
        }

        /// <summary>
        /// The label is placed 3 pixels lower than the box so the text lines up with the box's
        /// text. The box name is "tb_" plus the first word of the label in lower case, so "Weight
        /// (kg)" gives "tb_weight" and "Participant ID" gives "tb_participant".
        /// </summary>
        TextBox AddField(string label, int y)
        {
            Controls.Add(new Label { Text = label, Location = new Point(20, y + 3), AutoSize = true });
            TextBox box = new TextBox { Name = "tb_" + label.Split(' ')[0].ToLower(), Location = new Point(140, y), Width = 190 };
            Controls.Add(box);
            return box;
        }

        /// <summary>The participant ID is required (the cloud files the log under it); the others may stay empty.</summary>
        void btn_upload_Click(object sender, EventArgs e)
        {
            // Trim makes a whitespace-only entry count as empty. Returning here leaves the dialog
            // open with the metadata and flag unchanged.
            if (tb_participant.Text.Trim() == "")
            {
                MetroMessageBox.Show(this, "Enter the participant ID", "Upload details", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Age, weight and height are stored as trimmed text with no numeric check, so empty or
            // non-numeric entries pass through as typed. Device_ID is read from
            // M2M2UARTTransferClass.Instance at the moment of the click.
            m_cloudmetadata = new UploadMetadata
            {
                Participant_ID = tb_participant.Text.Trim(),
                Device_ID = M2M2UARTTransferClass.Instance.MAC_ID,
                Age = tb_age.Text.Trim(),
                Weight = tb_weight.Text.Trim(),
                Height = tb_height.Text.Trim(),
                e_gender = (UploadMetadata.Gender)cmb_gender.SelectedItem
            };
            // The flag is cleared before Close, so it already holds its final value when the code
            // that showed the dialog resumes.
            is_uploadcancelled = false;
            Close();
        }
    }
}
