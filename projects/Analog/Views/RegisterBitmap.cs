/*
 * Form pairing a read-only register grid with a sixteen-bit field view.
 */
namespace Analog.Views
{
    public partial class RegisterBitmap : MetroFramework.Forms.MetroForm
    {
        public RegisterBitmap()
        {
            // Builds all child controls; their fields stay null until it runs.
            InitializeComponent();
        }
    }
}
