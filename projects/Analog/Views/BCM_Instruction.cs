/*
 * Shows a fixed instruction dialog for BCM mode. When it loads, it fills the label with wearing
 * steps and shows a stretched picture from resources. The OK button only closes the dialog.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using Analog.NetworkTransferClass;

namespace Analog.Views
{
    public partial class BCM_Instruction : MetroForm
    {
        private readonly M2M2UARTTransferClass uarttransferclass = M2M2UARTTransferClass.Instance;
        public BCM_Instruction()
        {
            InitializeComponent();
        }


        private void BCM_Config_Load(object sender, EventArgs e)
        {
            // The text is set at load time, replacing the designer's "--" placeholder.
            lbl_content.Text = "1. Wear the watch in one hand as shown in the below figure.\n" +
                "2. Touch the top electrode using other hand fingers.\n" +
                "3. Ensure that there is no contact between two hands. \n" +
                "4. Ensure that there is no contact between hands and body.";

            pb_bcm.SizeMode = PictureBoxSizeMode.StretchImage;
            // The image comes from the project's resources and stretches to fill the panel, which
            // is docked to the panel's full size.
            pb_bcm.Image = global::Analog.Views.BCM.Properties.Resources.BCM_mode;

            // Puts focus on the panel when the dialog opens, not on the OK button.
            metroPanel1.Select();
        }
        #region Buttons
        private void btn_next_Click(object sender, EventArgs e)
        {

                this.Close();
        }
        #endregion Buttons
    }
}
