// Stand-in for the project's customised ZedGraphControl: the NuGet ZedGraph 5.2.1 control plus the option flags and context-menu items the code uses.
extern alias ZG;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph
{
    /// <summary>
    /// The ZedGraph 5.2.1 control with the extra context-menu items of the project's build: units, X scale,
    /// auto/manual scale, line width, Q-offset, stats offset, sample count, capacitance and export to
    /// clipboard. Each item shows when its "...Enabled" flag is set, sets its flags when clicked and raises its event.
    /// </summary>
    public partial class ZedGraphControl : ZG::ZedGraph.ZedGraphControl
    {
        public delegate void ContextMenuClipBoardEventHandler();
        public delegate void ContextMenuScaleSecondsEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuScaleSamplesEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuSampleCountEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuUnituVEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuUnitCountEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuUnitPTREventHandler(object sender, EventArgs e);
        public delegate void ContextMenuUnitCTREventHandler(object sender, EventArgs e);
        public delegate void ContextMenuQoffsetEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuLineThinEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuLineThickEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuLineMediumEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuCapacitanceEventHandler(object sender, EventArgs e);
        public delegate void ContextMenuStatsoffsetEventHandler(object sender, EventArgs e);

        public event ContextMenuClipBoardEventHandler ContextMenuExportToClipboard;
        public event ContextMenuScaleSecondsEventHandler ContextMenuScaleSeconds;
        public event ContextMenuScaleSamplesEventHandler ContextMenuScaleSamples;
        public event ContextMenuSampleCountEventHandler ContextMenuSampleCount;
        public event ContextMenuUnituVEventHandler ContextMenuUnituV;
        public event ContextMenuUnitCountEventHandler ContextMenuUnitCount;
        public event ContextMenuUnitPTREventHandler ContextMenuUnitPTR;
        public event ContextMenuUnitCTREventHandler ContextMenuUnitCTR;
        public event ContextMenuQoffsetEventHandler ContextMenuQoffset;
        public event ContextMenuLineThinEventHandler ContextMenuLineThin;
        public event ContextMenuLineThickEventHandler ContextMenuLineThick;
        public event ContextMenuLineMediumEventHandler ContextMenuLineMedium;
        public event ContextMenuCapacitanceEventHandler ContextMenuCapacitance;
        public event ContextMenuStatsoffsetEventHandler ContextMenuStatsOffset;

        /// <summary>Name of the pane kind being drawn ("TimeGraph", "FrequencyView", ...).</summary>
        public static string PaneName { get; set; }

        public bool IsQoffset { get; set; }
        public bool IsUnituV { get; set; }
        public bool IsUnitCTR { get; set; }
        public bool IsUnitPTR { get; set; }
        public bool IsUnitCount { get; set; }
        public bool IsUnitEnabled { get; set; }
        public bool IsuVUnitEnabled { get; set; }
        public bool IsCTRUnitEnabled { get; set; }
        public bool IsScaleSeconds { get; set; }
        public bool IsScaleSamples { get; set; }
        public bool IsScaleAuto { get; set; }
        public bool IsScaleManual { get; set; }
        public bool IsAutoScaleEnabled { get; set; }
        public bool IsManualScaleEnabled { get; set; }
        public bool IsStatsOffset { get; set; }
        public bool IsStatsOffsetEnabled { get; set; }
        public bool IsOffsetEnabled { get; set; }
        public bool IsOffsetCheckedChanged { get; set; }
        public bool IsLineThin { get; set; }
        public bool IsLineMedium { get; set; }
        public bool IsLineThick { get; set; }
        public bool IsLineWidthEnabled { get; set; }
        public bool IsLineWidthCheckedChanged { get; set; }
        public bool IsSampleCountEnabled { get; set; }
        public bool IsSampleCountChanged { get; set; }
        public bool IsCapacitanceEnabled { get; set; }
        public bool IsCapOptionEnabled { get; set; }
        public bool IsCapacitanceValueChanged { get; set; }
        public bool IsMoreOptionEnabled { get; set; }
        public bool IsExportToClipBoard { get; set; }
        public bool IsXAxisEnabled { get; set; }
        public bool IsYAxisEnabled { get; set; }
        public bool showUnit { get; set; }
        public bool showOffset { get; set; }

        public decimal SampleCountValue { get; set; }
        public decimal ScaleMinValue { get; set; }
        public decimal ScaleMaxValue { get; set; }
        public decimal CapacitanceValue { get; set; }

        public ZedGraphControl()
        {
            IsExportToClipBoard = true;
            ContextMenuBuilder += AddProjectMenuItems;
        }

        /// <summary>
        /// Recomputes the scales. The views call it from their redraw threads; libgdiplus (GDI+ under Mono) does not
        /// stand text measuring on two threads at once (its font heap breaks), so a call from another thread runs on
        /// the control's own thread.
        /// </summary>
        public new void AxisChange()
        {
            if (InvokeRequired && IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new Action(base.AxisChange));
                return;
            }
            base.AxisChange();
        }

        /// <summary>
        /// Asks for a repaint. The views' redraw threads call it after AxisChange; Mono's Invalidate is not
        /// thread-safe (it remakes the control's back-buffer region, which a paint on the control's thread frees:
        /// a double free in libgdiplus), so a call from another thread runs on the control's own thread, after
        /// the AxisChange it follows.
        /// </summary>
        public new void Invalidate()
        {
            if (InvokeRequired && IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new Action(base.Invalidate));
                return;
            }
            base.Invalidate();
        }

        private void AddProjectMenuItems(ZG::ZedGraph.ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZG::ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
        {
            if (IsUnitEnabled && showUnit)
            {
                ToolStripMenuItem units = new ToolStripMenuItem("Unit");
                units.DropDownItems.Add(Item("Count", IsUnitCount, () => { SetUnit(count: true); ContextMenuUnitCount?.Invoke(this, EventArgs.Empty); }));
                if (IsuVUnitEnabled)
                    units.DropDownItems.Add(Item("uV", IsUnituV, () => { SetUnit(uV: true); ContextMenuUnituV?.Invoke(this, EventArgs.Empty); }));
                if (IsCTRUnitEnabled)
                {
                    units.DropDownItems.Add(Item("CTR", IsUnitCTR, () => { SetUnit(ctr: true); ContextMenuUnitCTR?.Invoke(this, EventArgs.Empty); }));
                    units.DropDownItems.Add(Item("PTR", IsUnitPTR, () => { SetUnit(ptr: true); ContextMenuUnitPTR?.Invoke(this, EventArgs.Empty); }));
                }
                menuStrip.Items.Add(units);
            }
            if (IsXAxisEnabled)
            {
                ToolStripMenuItem scale = new ToolStripMenuItem("X Scale");
                scale.DropDownItems.Add(Item("Seconds", IsScaleSeconds, () => { IsScaleSeconds = true; IsScaleSamples = false; ContextMenuScaleSeconds?.Invoke(this, EventArgs.Empty); }));
                scale.DropDownItems.Add(Item("Samples", IsScaleSamples, () => { IsScaleSamples = true; IsScaleSeconds = false; ContextMenuScaleSamples?.Invoke(this, EventArgs.Empty); }));
                menuStrip.Items.Add(scale);
            }
            if (IsAutoScaleEnabled || IsManualScaleEnabled)
            {
                ToolStripMenuItem yscale = new ToolStripMenuItem("Y Scale");
                yscale.DropDownItems.Add(Item("Auto", IsScaleAuto, () => { IsScaleAuto = true; IsScaleManual = false; }));
                yscale.DropDownItems.Add(Item("Manual", IsScaleManual, () => { IsScaleManual = true; IsScaleAuto = false; }));
                menuStrip.Items.Add(yscale);
            }
            if (IsLineWidthEnabled)
            {
                ToolStripMenuItem line = new ToolStripMenuItem("Line Width");
                line.DropDownItems.Add(Item("Thin", IsLineThin, () => { SetLine(thin: true); ContextMenuLineThin?.Invoke(this, EventArgs.Empty); }));
                line.DropDownItems.Add(Item("Medium", IsLineMedium, () => { SetLine(medium: true); ContextMenuLineMedium?.Invoke(this, EventArgs.Empty); }));
                line.DropDownItems.Add(Item("Thick", IsLineThick, () => { SetLine(thick: true); ContextMenuLineThick?.Invoke(this, EventArgs.Empty); }));
                menuStrip.Items.Add(line);
            }
            if (IsOffsetEnabled && showOffset)
                menuStrip.Items.Add(Item("Q-Offset", IsQoffset, () => { IsQoffset = !IsQoffset; IsOffsetCheckedChanged = true; ContextMenuQoffset?.Invoke(this, EventArgs.Empty); }));
            if (IsStatsOffsetEnabled)
                menuStrip.Items.Add(Item("Stats Offset", IsStatsOffset, () => { IsStatsOffset = !IsStatsOffset; ContextMenuStatsOffset?.Invoke(this, EventArgs.Empty); }));
            if (IsSampleCountEnabled)
                menuStrip.Items.Add(ValueItem(menuStrip, "Sample Count", SampleCountValue, n => { SampleCountValue = n.Value; IsSampleCountChanged = true; ContextMenuSampleCount?.Invoke(n, EventArgs.Empty); }));
            if (IsCapacitanceEnabled && IsCapOptionEnabled)
                menuStrip.Items.Add(ValueItem(menuStrip, "Capacitance", CapacitanceValue, n => { CapacitanceValue = n.Value; IsCapacitanceValueChanged = true; ContextMenuCapacitance?.Invoke(n, EventArgs.Empty); }));
            if (IsExportToClipBoard)
                menuStrip.Items.Add(Item("Export to Clipboard", false, () => ContextMenuExportToClipboard?.Invoke()));
        }

        private static ToolStripMenuItem Item(string text, bool isChecked, Action click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Checked = isChecked;
            item.Click += (s, e) => click();
            return item;
        }

        /// <summary>
        /// A menu item with a numeric box for a value; a change of its value is set with the box (the sender of the
        /// item's event, whose value the views read). Under Mono the box has the keyboard only when focused, and the
        /// drop-down would take its arrows and Enter, so they are input keys. The box is freed when the menu closes (the
        /// menu is made anew at each opening): left to Mono's finalizer, a box once shown disposes its control on the
        /// finalizer thread, laying out a menu already gone (a fatal exception at exit).
        /// </summary>
        private static ToolStripMenuItem ValueItem(ContextMenuStrip menuStrip, string text, decimal value, Action<NumericUpDown> set)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            NumericUpDown number = new NumericUpDown { Maximum = 100000, Value = value };
            number.ValueChanged += (s, e) => set(number);
            ToolStripControlHost box = new ToolStripControlHost(number);
            item.DropDownItems.Add(box);
            item.DropDownOpened += (s, e) => number.Focus();
            item.DropDown.PreviewKeyDown += (s, e) => e.IsInputKey = e.KeyCode != Keys.Escape;
            ToolStripDropDownClosedEventHandler closed = null;
            closed = (s, e) => { menuStrip.Closed -= closed; box.Dispose(); };
            menuStrip.Closed += closed;
            return item;
        }

        private void SetUnit(bool count = false, bool uV = false, bool ctr = false, bool ptr = false)
        {
            IsUnitCount = count; IsUnituV = uV; IsUnitCTR = ctr; IsUnitPTR = ptr;
        }

        private void SetLine(bool thin = false, bool medium = false, bool thick = false)
        {
            IsLineThin = thin; IsLineMedium = medium; IsLineThick = thick;
            IsLineWidthCheckedChanged = true;
        }
    }
}
