/*
 * Draws buttons entirely by hand and gives check box subclasses their own marks. Mouse handlers
 * and the IsChecked setter only change flags and call Invalidate, so all drawing happens in
 * OnPaint. OnPaint clears to the parent's colour and picks gradient colours from the mouse state.
 * It then fills and outlines an ellipse or a rectangle, as the virtual Round chooses, and calls
 * the virtual PaintMark before the optional text. BitMapFieldBit only changes the shape.
 * CheckBox_ThreeState keeps its own state and copies Checked into the base IsChecked, and it draws
 * a tick or a cross instead of a filled square.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace bitmapeditor
{
    /// <summary>
    /// A drawn button with a gradient fill and a border in one of several shapes; the base of the
    /// register bit and slot check boxes.
    /// </summary>
    public class ShapedButton : Button
    {
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderWidth { get; set; } = 1;
        public Color StartColor { get; set; } = Color.White;
        public Color EndColor { get; set; } = Color.White;
        public int GradientAngle { get; set; } = 90;
        public Color MouseClickColor1 { get; set; } = Color.Yellow;
        public Color MouseClickColor2 { get; set; } = Color.Red;
        public Color MouseHoverColor1 { get; set; } = Color.Turquoise;
        public Color MouseHoverColor2 { get; set; } = Color.DarkSlateGray;
        /// <summary>
        /// Alpha values for the two gradient ends; OnPaint clamps them to 0 through 255, so
        /// out-of-range numbers don't reach Color.FromArgb.
        /// </summary>
        public int Transparent1 { get; set; } = 250;
        public int Transparent2 { get; set; } = 250;
        public string ButtonText { get; set; } = "";
        public bool ShowButtontext { get; set; }
        /// <summary>
        /// Pixel position of the text inside the control; text is drawn only when ShowButtontext is
        /// true and ButtonText is non-empty.
        /// </summary>
        public int TextLocation_X { get; set; }
        public int TextLocation_Y { get; set; }
        public bool IsReadAccessible { get; set; } = true;

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            // Invalidate runs even when the value is unchanged, so the mark is redrawn at once.
            set { isChecked = value; Invalidate(); }
        }

        public bool IsVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>
        /// Set by the mouse handlers and read only by OnPaint to choose the gradient colours.
        /// </summary>
        private bool hover;
        private bool down;

        public ShapedButton()
        {
            // A flat style with no border hides the standard button frame, so only the border
            // drawn in OnPaint shows.
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        protected virtual bool Round { get { return false; } }

        /// <summary>
        /// Each handler changes its flag before Invalidate, so the repaint sees the new state.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e) { hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hover = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs mevent) { down = true; Invalidate(); base.OnMouseDown(mevent); }
        protected override void OnMouseUp(MouseEventArgs mevent) { down = false; Invalidate(); base.OnMouseUp(mevent); }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Clearing with the parent's colour makes the corners outside an ellipse blend with
            // the surroundings.
            g.Clear(Parent != null ? Parent.BackColor : BackColor);
            // A pressed button wins over hover, and hover wins over the plain Start and End
            // colours.
            Color c1 = down ? MouseClickColor1 : hover ? MouseHoverColor1 : StartColor;
            Color c2 = down ? MouseClickColor2 : hover ? MouseHoverColor2 : EndColor;
            // Inset by half the border and shrunk by the border plus one, so the pen stays inside;
            // a 20 by 20 button with BorderWidth 2 gives (1, 1, 17, 17); Math.Max keeps the size
            // at least 1 on tiny controls.
            Rectangle r = new Rectangle(BorderWidth / 2, BorderWidth / 2, Math.Max(1, Width - BorderWidth - 1), Math.Max(1, Height - BorderWidth - 1));
            // A disabled button gets a grey border of at least 1 pixel, whatever BorderWidth says.
            using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.FromArgb(Clamp(Transparent1), c1), Color.FromArgb(Clamp(Transparent2), c2), GradientAngle))
            using (Pen pen = new Pen(Enabled ? BorderColor : Color.Gray, Math.Max(1, BorderWidth)))
            {
                if (Round)
                {
                    g.FillEllipse(brush, r);
                    g.DrawEllipse(pen, r);
                }
                else
                {
                    g.FillRectangle(brush, r);
                    g.DrawRectangle(pen, r);
                }
            }
            // Drawn after the fill and border so the mark sits on top.
            PaintMark(g, r);
            if (ShowButtontext && !string.IsNullOrEmpty(ButtonText))
                TextRenderer.DrawText(g, ButtonText, Font, new Point(TextLocation_X, TextLocation_Y), ForeColor);
        }

        protected virtual void PaintMark(Graphics g, Rectangle r)
        {
            if (!IsChecked)
                return;
            // Shrinks each side by a quarter, at least 2 pixels; a 17 wide rectangle loses 4 on
            // each side and the mark is 9 wide.
            r.Inflate(-Math.Max(2, r.Width / 4), -Math.Max(2, r.Height / 4));
            using (SolidBrush b = new SolidBrush(Color.DarkGreen))
                g.FillRectangle(b, r);
        }

        private static int Clamp(int a)
        {
            return Math.Max(0, Math.Min(255, a));
        }
    }

    /// <summary>
    /// One bit of the register bitmap editor: checked means the bit is set.
    /// </summary>
    public class BitMapFieldBit : ShapedButton
    {
        public enum ButtonsShapes
        {
            Rect,
            Round
        }

        /// <summary>
        /// Rect is the default value, so the bit is square until Round is chosen.
        /// </summary>
        public ButtonsShapes ButtonShape { get; set; }

        protected override bool Round { get { return ButtonShape == ButtonsShapes.Round; } }
    }

    /// <summary>
    /// A check box of three states (unchecked, checked, cross) drawn as a shaped button. A click ticks an
    /// unchecked box and unticks any other (the callers set a cross themselves) before the callers' Click
    /// handlers read it. IsEnable greys it out and ignores clicks.
    /// </summary>
    public class CheckBox_ThreeState : ShapedButton
    {
        /// <summary>
        /// Most names are aliases; Disabled equals Unchecked, so the two can't be told apart. Hide
        /// and Plus never set the base IsChecked, yet PaintMark draws a tick for Plus.
        /// </summary>
        public enum CheckBox_State
        {
            Unchecked = 0,
            Checked = 1,
            Cross = 2,
            Disabled = Unchecked,
            Hide = 4,
            Plus = 5,
            UnChecked = Unchecked,
            UNCHECKED = Unchecked,
            OFF = Unchecked,
            False = Unchecked,
            cb_unchecked = Unchecked,
            CHECKED = Checked,
            Check = Checked,
            ON = Checked,
            cb_checked_black = Checked,
            cb_checked_white = Checked,
            Check_or_Plus = Checked,
            Indeterminate = Cross,
            INDETERMINATE = Cross,
            Intermediate = Cross,
            UNCHECKED_INVISIBLE = Hide
        }

        public enum ButtonsShapes
        {
            Rectangular,
            Square,
            Flat,
            Circle,
            Round,
            Ellipse,
            CIRCLE = Circle,
            SHAPE_SQUARE = Square
        }

        public ButtonsShapes ButtonShape { get; set; }

        private CheckBox_State checkboxState;
        public CheckBox_State CheckboxState
        {
            get { return checkboxState; }
            set
            {
                checkboxState = value;
                // Only Checked turns the base flag on, which keeps the two in step for any code
                // that reads IsChecked.
                base.IsChecked = value == CheckBox_State.Checked;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Every state but Unchecked, Cross included, becomes Unchecked. The state changes
            // before base.OnClick raises Click, so handlers read the new value.
            CheckboxState = checkboxState == CheckBox_State.Unchecked ? CheckBox_State.Checked : CheckBox_State.Unchecked;
            base.OnClick(e);
        }

        /// <summary>
        /// Another name for Enabled; false greys the border, and Button raises no Click while
        /// disabled.
        /// </summary>
        public bool IsEnable
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        protected override bool Round
        {
            // Rectangular, Square and Flat all draw as rectangles.
            get { return ButtonShape == ButtonsShapes.Circle || ButtonShape == ButtonsShapes.Round || ButtonShape == ButtonsShapes.Ellipse; }
        }

        /// <summary>
        /// Replaces the base filled square and ignores IsChecked, going only by checkboxState;
        /// Unchecked and Hide draw nothing.
        /// </summary>
        protected override void PaintMark(Graphics g, Rectangle r)
        {
            r.Inflate(-Math.Max(2, r.Width / 4), -Math.Max(2, r.Height / 4));
            using (Pen p = new Pen(Color.Black, 2))
            {
                if (checkboxState == CheckBox_State.Checked || checkboxState == CheckBox_State.Plus)
                {
                    // The tick runs from the left middle down to a point a third across the
                    // bottom, then up to the top right.
                    g.DrawLines(p, new[] { new Point(r.Left, r.Top + r.Height / 2), new Point(r.Left + r.Width / 3, r.Bottom), new Point(r.Right, r.Top) });
                }
                else if (checkboxState == CheckBox_State.Cross)
                {
                    // Two diagonals across the shrunken rectangle make the cross.
                    g.DrawLine(p, r.Left, r.Top, r.Right, r.Bottom);
                    g.DrawLine(p, r.Left, r.Bottom, r.Right, r.Top);
                }
            }
        }
    }
}
