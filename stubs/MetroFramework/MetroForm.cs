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
    }
}
