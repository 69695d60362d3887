// Stand-in for MetroFramework.Forms.MetroForm: a Windows Forms Form carrying the Metro style settings.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        private MetroFormBorderStyle borderStyle = MetroFormBorderStyle.None;
        private bool resizable = true;

        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroFormShadowType ShadowType { get; set; }
        public Image BackImage { get; set; }
        public Padding BackImagePadding { get; set; }
        public int BackMaxSize { get; set; }
        public bool ApplyImageInvert { get; set; }

        // The Metro form keeps a 60 pixel header (its title) and a 20 pixel margin round its controls: the designers
        // place a top-docked strip at (20, 60) and size it 40 narrower than the form.
        protected override Padding DefaultPadding
        {
            get { return new Padding(20, 60, 20, 20); }
        }

        public MetroFormBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; UpdateBorder(); }
        }

        public bool Resizable
        {
            get { return resizable; }
            set { resizable = value; UpdateBorder(); }
        }

        private void UpdateBorder()
        {
            FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
        }

        // Hiding a form shown with ShowDialog ends the dialog and enables the other windows again, as on Windows.
        // Under Mono a hide ends the modal loop but can leave the program's other windows disabled.
        protected override void SetVisibleCore(bool value)
        {
            if (!value && Modal && DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            bool endingDialog = !value && Modal;
            base.SetVisibleCore(value);
            if (endingDialog && IsHandleCreated)
                BeginInvoke(new MethodInvoker(EnableOtherForms));
        }

        // Disposing a form shown with ShowDialog (the log window disposes its busy box) ends the dialog as well:
        // the other windows are enabled again once the modal loop is left. A form finalized (disposing false) leaves the
        // other forms alone, as on Windows: Mono's Form.Dispose took it from its owner, whose layout then ran on the
        // finalizer thread at exit and measured text with fonts already finalized (a fatal GDI+ exception).
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            bool endingDialog = disposing && Modal;
            base.Dispose(disposing);
            if (!endingDialog)
                return;
            foreach (Form f in Application.OpenForms)
                if (f != this && f.IsHandleCreated && !f.IsDisposed)
                {
                    f.BeginInvoke(new MethodInvoker(EnableOtherForms));
                    return;
                }
        }

        // A shown form is kept at least MinimumSize, as on Windows. Mono leaves that to the window manager, so where there
        // is none (Xvfb) a shown form set narrower stays narrower (the statistics window sized to one column).
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Visible)
            {
                width = System.Math.Max(width, MinimumSize.Width);
                height = System.Math.Max(height, MinimumSize.Height);
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void EnableOtherForms()
        {
            foreach (Form f in Application.OpenForms)
                if (f != this && f.Modal && f.Visible)
                    return;
            foreach (Form f in Application.OpenForms)
                if (f != this && !f.Enabled)
                    f.Enabled = true;
        }
    }
}
