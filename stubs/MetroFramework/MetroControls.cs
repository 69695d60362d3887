// Stand-in for MetroFramework.Controls: Windows Forms controls carrying the Metro style settings the project sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public enum TAB_STATUS { TAB_ENABLED, TAB_DISABLED, TAB_LOWBRIGHT }

    public class MetroLabel : Label
    {
        /// <summary>Wraps long text onto further lines instead of growing the label sideways.</summary>
        public bool WrapToLine
        {
            get { return !AutoSize; }
            set { if (value) AutoSize = false; }
        }
        /// <summary>
        /// The Metro settings on this and the other controls in this file are only stored; nothing
        /// reads them, whereas in MetroFramework they choose the control's font and colours.
        /// </summary>
        public MetroLabelSize FontSize { get; set; }
        public MetroLabelWeight FontWeight { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroButton : Button
    {
        public MetroButtonSize FontSize { get; set; }
        public MetroButtonWeight FontWeight { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
    }

    public class MetroLink : Button
    {
    }

    public class MetroTextBox : TextBox
    {
        /// <summary>The button a Metro text box can show at its right edge.</summary>
        public class MetroTextButton : Button
        {
            public MetroColorStyle Style { get; set; }
            public MetroThemeStyle Theme { get; set; }
            public bool UseSelectable { get; set; }
        }

        /// <summary>
        /// The button is never added to the text box's controls, so it never shows, whatever its
        /// settings, unlike MetroFramework, where the text box can show it.
        /// </summary>
        private readonly MetroTextButton customButton = new MetroTextButton { Visible = false };

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetroTextButton CustomButton { get { return customButton; } }
        public bool DisplayIcon { get; set; }
        public Image Icon { get; set; }
        /// <summary>
        /// Prompt and watermark texts are stored only; an empty box draws nothing in their place,
        /// unlike MetroFramework.
        /// </summary>
        public string PromptText { get; set; }
        public string WaterMark { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }
        public MetroTextBoxSize FontSize { get; set; }
        public MetroTextBoxWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroComboBox : ComboBox
    {
        public bool DisplayFocus { get; set; }
        public MetroComboBoxWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroCheckBox : CheckBox
    {
        public MetroCheckBoxSize FontSize { get; set; }
        public MetroCheckBoxWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroToggle : CheckBox
    {
    }

    public class MetroRadioButton : RadioButton
    {
        public MetroCheckBoxSize FontSize { get; set; }
        public MetroCheckBoxWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroGrid : DataGridView
    {
        public float HighLightPercentage { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroPanel : Panel
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroTabControl : TabControl
    {
        /// <summary>The state of each tab, by tab name; a tab marked disabled or low-bright is drawn dimmed.</summary>
        public static Dictionary<string, TAB_STATUS> tabStatusCollection = new Dictionary<string, TAB_STATUS>();
        public static Dictionary<TAB_STATUS, Color> tabStatusColorMap = new Dictionary<TAB_STATUS, Color>();
        public static bool IsApplyTabBackground;
        public static string s_Current_CustomTab = "";

        public MetroTabControlSize FontSize { get; set; }
        public MetroTabControlWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }

        /// <summary>The colour a tab is drawn with, from its state, when tab backgrounds are applied.</summary>
        protected Color TabColor(TabPage page)
        {
            TAB_STATUS status;
            Color color;
            if (IsApplyTabBackground && page != null && tabStatusCollection.TryGetValue(page.Name, out status)
                && tabStatusColorMap.TryGetValue(status, out color))
                return color;
            return SystemColors.Control;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }

    public class MetroProgressBar : ProgressBar
    {
        public ProgressBarStyle ProgressBarStyle
        {
            get { return Style; }
            set { Style = value; }
        }
        public bool UseCustomBackColor { get; set; }
    }

    /// <summary>
    /// A plain Windows Forms progress bar here; MetroFramework's spinner is its own control that
    /// draws a spinning arc.
    /// </summary>
    public class MetroProgressSpinner : ProgressBar
    {
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroTrackBar : TrackBar
    {
        /// <summary>A Metro control takes a transparent back colour (the designers set Color.Transparent).</summary>
        public MetroTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Raised when the user moves the slider, with the new value.</summary>
        public new event ScrollEventHandler Scroll;

        protected override void OnScroll(EventArgs e)
        {
            base.OnScroll(e);
            Scroll?.Invoke(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, Value));
        }
    }

    public class MetroContextMenu : ContextMenuStrip
    {
        public MetroContextMenu(IContainer container) : base(container) { }

        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseStyleColors { get; set; }
    }
}
