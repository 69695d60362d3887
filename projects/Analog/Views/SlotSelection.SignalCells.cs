/*
 * Configures slot cells: each is a two-column table with an unchecked three-state checkbox, wired
 * to the shared Cb_SlotX_Click handler, beside a small colored panel.
 */
#region ******** Using differnt library in the view ********
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using System.Drawing;
using bitmapeditor;

#endregion
namespace Analog.Views
{
    /// <summary>
    /// This Slot selection GUI has been created to
    /// (1) Select any type of Sensor or Supporting Sensor Board on any slot
    /// </summary>
    public partial class SlotSelection: MetroForm
    {
        /// <summary>
        /// Only sets properties on existing fields, so every control used here must already be
        /// constructed before this runs.
        /// </summary>
        private void InitializeComponentPart6()
        {

            this.tlp_S1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_I.Controls.Add(this.Cb_S1_I, 0, 0);
            this.tlp_S1_I.Controls.Add(this.tlp_S1Color_I, 1, 0);
            this.tlp_S1_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_I.Location = new System.Drawing.Point(113, 360);
            this.tlp_S1_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_I.Name = "tlp_S1_I";
            this.tlp_S1_I.RowCount = 1;
            this.tlp_S1_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_I.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_I.TabIndex = 215;
            // 
            // Cb_S1_I
            // 
            this.Cb_S1_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_I.BorderWidth = 3;
            this.Cb_S1_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S1_I.ButtonText = "";
            this.Cb_S1_I.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S1_I.EndColor = System.Drawing.Color.White;
            this.Cb_S1_I.FlatAppearance.BorderSize = 0;
            this.Cb_S1_I.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_I.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_I.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_I.GradientAngle = 90;
            this.Cb_S1_I.IsChecked = false;
            this.Cb_S1_I.IsEnable = true;
            this.Cb_S1_I.IsReadAccessible = true;
            this.Cb_S1_I.IsVisible = true;
            this.Cb_S1_I.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_I.Name = "Cb_S1_I";
            this.Cb_S1_I.ShowButtontext = false;
            this.Cb_S1_I.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_I.StartColor = System.Drawing.Color.White;
            this.Cb_S1_I.TabIndex = 134;
            this.Cb_S1_I.Text = "SlotI_S1";
            this.Cb_S1_I.TextLocation_X = 4;
            this.Cb_S1_I.TextLocation_Y = 4;
            this.Cb_S1_I.Transparent1 = 250;
            this.Cb_S1_I.Transparent2 = 250;
            this.Cb_S1_I.UseVisualStyleBackColor = false;
            this.Cb_S1_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_I
            // 
            this.tlp_S1Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_I.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.tlp_S1Color_I.ColumnCount = 1;
            this.tlp_S1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_I.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_I.Name = "tlp_S1Color_I";
            this.tlp_S1Color_I.RowCount = 1;
            this.tlp_S1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_I.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_I.TabIndex = 130;
            // 
            // tlp_D2_J
            // 
            this.tlp_D2_J.ColumnCount = 2;
            this.tlp_D2_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_J.Controls.Add(this.Cb_D2_J, 0, 0);
            this.tlp_D2_J.Controls.Add(this.tlp_D2Color_J, 1, 0);
            this.tlp_D2_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_J.Location = new System.Drawing.Point(239, 400);
            this.tlp_D2_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_J.Name = "tlp_D2_J";
            this.tlp_D2_J.RowCount = 1;
            this.tlp_D2_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_J.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_J.TabIndex = 228;
            // 
            // Cb_D2_J
            // 
            this.Cb_D2_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_J.BorderWidth = 3;
            this.Cb_D2_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_D2_J.ButtonText = "";
            this.Cb_D2_J.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_D2_J.EndColor = System.Drawing.Color.White;
            this.Cb_D2_J.FlatAppearance.BorderSize = 0;
            this.Cb_D2_J.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_J.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_J.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_J.GradientAngle = 90;
            this.Cb_D2_J.IsChecked = false;
            this.Cb_D2_J.IsEnable = true;
            this.Cb_D2_J.IsReadAccessible = true;
            this.Cb_D2_J.IsVisible = true;
            this.Cb_D2_J.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_J.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_J.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_J.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_J.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_J.Name = "Cb_D2_J";
            this.Cb_D2_J.ShowButtontext = false;
            this.Cb_D2_J.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_J.StartColor = System.Drawing.Color.White;
            this.Cb_D2_J.TabIndex = 134;
            this.Cb_D2_J.Text = "SlotJ_D2";
            this.Cb_D2_J.TextLocation_X = 4;
            this.Cb_D2_J.TextLocation_Y = 4;
            this.Cb_D2_J.Transparent1 = 250;
            this.Cb_D2_J.Transparent2 = 250;
            this.Cb_D2_J.UseVisualStyleBackColor = false;
            this.Cb_D2_J.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_J
            // 
            this.tlp_D2Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_J.BackColor = System.Drawing.Color.Gray;
            this.tlp_D2Color_J.ColumnCount = 1;
            this.tlp_D2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_J.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_J.Name = "tlp_D2Color_J";
            this.tlp_D2Color_J.RowCount = 1;
            this.tlp_D2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_J.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_J.TabIndex = 130;
            // 
            // tlp_D2_K
            // 
            this.tlp_D2_K.ColumnCount = 2;
            this.tlp_D2_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_K.Controls.Add(this.Cb_D2_K, 0, 0);
            this.tlp_D2_K.Controls.Add(this.tlp_D2Color_K, 1, 0);
            this.tlp_D2_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_K.Location = new System.Drawing.Point(239, 440);
            this.tlp_D2_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_K.Name = "tlp_D2_K";
            this.tlp_D2_K.RowCount = 1;
            this.tlp_D2_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_K.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_K.TabIndex = 229;
            // 
            // Cb_D2_K
            // 
            this.Cb_D2_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_K.BorderWidth = 3;
            this.Cb_D2_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_D2_K.ButtonText = "";
            this.Cb_D2_K.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_D2_K.EndColor = System.Drawing.Color.White;
            this.Cb_D2_K.FlatAppearance.BorderSize = 0;
            this.Cb_D2_K.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_K.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_K.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_K.GradientAngle = 90;
            this.Cb_D2_K.IsChecked = false;
            this.Cb_D2_K.IsEnable = true;
            this.Cb_D2_K.IsReadAccessible = true;
            this.Cb_D2_K.IsVisible = true;
            this.Cb_D2_K.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_K.Name = "Cb_D2_K";
            this.Cb_D2_K.ShowButtontext = false;
            this.Cb_D2_K.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_K.StartColor = System.Drawing.Color.White;
            this.Cb_D2_K.TabIndex = 134;
            this.Cb_D2_K.Text = "SlotK_D2";
            this.Cb_D2_K.TextLocation_X = 4;
            this.Cb_D2_K.TextLocation_Y = 4;
            this.Cb_D2_K.Transparent1 = 250;
            this.Cb_D2_K.Transparent2 = 250;
            this.Cb_D2_K.UseVisualStyleBackColor = false;
            this.Cb_D2_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_K
            // 
            this.tlp_D2Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_K.BackColor = System.Drawing.Color.DarkViolet;
            this.tlp_D2Color_K.ColumnCount = 1;
            this.tlp_D2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_K.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_K.Name = "tlp_D2Color_K";
            this.tlp_D2Color_K.RowCount = 1;
            this.tlp_D2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_K.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_K.TabIndex = 130;
            // 
            // tlp_S1_K
            // 
            this.tlp_S1_K.ColumnCount = 2;
            this.tlp_S1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_K.Controls.Add(this.Cb_S1_K, 0, 0);
            this.tlp_S1_K.Controls.Add(this.tlp_S1Color_K, 1, 0);
            this.tlp_S1_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_K.Location = new System.Drawing.Point(113, 440);
            this.tlp_S1_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_K.Name = "tlp_S1_K";
            this.tlp_S1_K.RowCount = 1;
            this.tlp_S1_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_K.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_K.TabIndex = 217;
            // 
            // Cb_S1_K
            // 
            this.Cb_S1_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_K.BorderWidth = 3;
            this.Cb_S1_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S1_K.ButtonText = "";
            this.Cb_S1_K.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S1_K.EndColor = System.Drawing.Color.White;
            this.Cb_S1_K.FlatAppearance.BorderSize = 0;
            this.Cb_S1_K.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_K.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_K.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_K.GradientAngle = 90;
            this.Cb_S1_K.IsChecked = false;
            this.Cb_S1_K.IsEnable = true;
            this.Cb_S1_K.IsReadAccessible = true;
            this.Cb_S1_K.IsVisible = true;
            this.Cb_S1_K.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_K.Name = "Cb_S1_K";
            this.Cb_S1_K.ShowButtontext = false;
            this.Cb_S1_K.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_K.StartColor = System.Drawing.Color.White;
            this.Cb_S1_K.TabIndex = 134;
            this.Cb_S1_K.Text = "SlotK_S1";
            this.Cb_S1_K.TextLocation_X = 4;
            this.Cb_S1_K.TextLocation_Y = 4;
            this.Cb_S1_K.Transparent1 = 250;
            this.Cb_S1_K.Transparent2 = 250;
            this.Cb_S1_K.UseVisualStyleBackColor = false;
            this.Cb_S1_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_K
            // 
            this.tlp_S1Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_K.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.tlp_S1Color_K.ColumnCount = 1;
            this.tlp_S1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_K.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_K.Name = "tlp_S1Color_K";
            this.tlp_S1Color_K.RowCount = 1;
            this.tlp_S1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_K.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_K.TabIndex = 130;
            // 
            // tlp_D2_L
            // 
            this.tlp_D2_L.ColumnCount = 2;
            this.tlp_D2_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_L.Controls.Add(this.Cb_D2_L, 0, 0);
            this.tlp_D2_L.Controls.Add(this.tlp_D2Color_L, 1, 0);
            this.tlp_D2_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_L.Location = new System.Drawing.Point(239, 480);
            this.tlp_D2_L.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_L.Name = "tlp_D2_L";
            this.tlp_D2_L.RowCount = 1;
            this.tlp_D2_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_L.Size = new System.Drawing.Size(63, 41);
            this.tlp_D2_L.TabIndex = 230;
            // 
            // Cb_D2_L
            // 
            this.Cb_D2_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_L.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_L.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_L.BorderWidth = 3;
            this.Cb_D2_L.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_D2_L.ButtonText = "";
            this.Cb_D2_L.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_D2_L.EndColor = System.Drawing.Color.White;
            this.Cb_D2_L.FlatAppearance.BorderSize = 0;
            this.Cb_D2_L.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_L.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_L.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_L.GradientAngle = 90;
            this.Cb_D2_L.IsChecked = false;
            this.Cb_D2_L.IsEnable = true;
            this.Cb_D2_L.IsReadAccessible = true;
            this.Cb_D2_L.IsVisible = true;
            this.Cb_D2_L.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_L.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_L.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_L.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_L.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_L.Name = "Cb_D2_L";
            this.Cb_D2_L.ShowButtontext = false;
            this.Cb_D2_L.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_L.StartColor = System.Drawing.Color.White;
            this.Cb_D2_L.TabIndex = 134;
            this.Cb_D2_L.Text = "SlotL_D2";
            this.Cb_D2_L.TextLocation_X = 4;
            this.Cb_D2_L.TextLocation_Y = 4;
            this.Cb_D2_L.Transparent1 = 250;
            this.Cb_D2_L.Transparent2 = 250;
            this.Cb_D2_L.UseVisualStyleBackColor = false;
            this.Cb_D2_L.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_L
            // 
            this.tlp_D2Color_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_L.BackColor = System.Drawing.Color.DeepPink;
            this.tlp_D2Color_L.ColumnCount = 1;
            this.tlp_D2Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_L.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_L.Name = "tlp_D2Color_L";
            this.tlp_D2Color_L.RowCount = 1;
            this.tlp_D2Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_L.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_L.TabIndex = 130;
            // 
            // tlp_S1_L
            // 
            this.tlp_S1_L.ColumnCount = 2;
            this.tlp_S1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_L.Controls.Add(this.Cb_S1_L, 0, 0);
            this.tlp_S1_L.Controls.Add(this.tlp_S1Color_L, 1, 0);
            this.tlp_S1_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_L.Location = new System.Drawing.Point(113, 480);
            this.tlp_S1_L.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_L.Name = "tlp_S1_L";
            this.tlp_S1_L.RowCount = 1;
            this.tlp_S1_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_L.Size = new System.Drawing.Size(63, 41);
            this.tlp_S1_L.TabIndex = 218;
            // 
            // Cb_S1_L
            // 
            this.Cb_S1_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_L.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_L.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_L.BorderWidth = 3;
            this.Cb_S1_L.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S1_L.ButtonText = "";
            this.Cb_S1_L.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S1_L.EndColor = System.Drawing.Color.White;
            this.Cb_S1_L.FlatAppearance.BorderSize = 0;
            this.Cb_S1_L.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_L.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_L.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_L.GradientAngle = 90;
            this.Cb_S1_L.IsChecked = false;
            this.Cb_S1_L.IsEnable = true;
            this.Cb_S1_L.IsReadAccessible = true;
            this.Cb_S1_L.IsVisible = true;
            this.Cb_S1_L.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_L.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_L.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_L.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_L.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_L.Name = "Cb_S1_L";
            this.Cb_S1_L.ShowButtontext = false;
            this.Cb_S1_L.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_L.StartColor = System.Drawing.Color.White;
            this.Cb_S1_L.TabIndex = 134;
            this.Cb_S1_L.Text = "SlotL_S1";
            this.Cb_S1_L.TextLocation_X = 4;
            this.Cb_S1_L.TextLocation_Y = 4;
            this.Cb_S1_L.Transparent1 = 250;
            this.Cb_S1_L.Transparent2 = 250;
            this.Cb_S1_L.UseVisualStyleBackColor = false;
            this.Cb_S1_L.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_L
            // 
            this.tlp_S1Color_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_L.BackColor = System.Drawing.Color.SlateGray;
            this.tlp_S1Color_L.ColumnCount = 1;
            this.tlp_S1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_L.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_L.Name = "tlp_S1Color_L";
            this.tlp_S1Color_L.RowCount = 1;
            this.tlp_S1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_L.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_L.TabIndex = 130;
            // 
            // tlp_S2_A
            // 
            this.tlp_S2_A.ColumnCount = 2;
            this.tlp_S2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_A.Controls.Add(this.Cb_S2_A, 0, 0);
            this.tlp_S2_A.Controls.Add(this.tlp_S2Color_A, 1, 0);
            this.tlp_S2_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_A.Location = new System.Drawing.Point(302, 40);
            this.tlp_S2_A.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_A.Name = "tlp_S2_A";
            this.tlp_S2_A.RowCount = 1;
            this.tlp_S2_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_A.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_A.TabIndex = 231;
            // 
            // Cb_S2_A
            // 
            this.Cb_S2_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_A.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_A.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_A.BorderWidth = 3;
            this.Cb_S2_A.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S2_A.ButtonText = "";
            this.Cb_S2_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_A.EndColor = System.Drawing.Color.White;
            this.Cb_S2_A.FlatAppearance.BorderSize = 0;
            this.Cb_S2_A.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_A.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_A.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_A.GradientAngle = 90;
            this.Cb_S2_A.IsChecked = false;
            this.Cb_S2_A.IsEnable = true;
            this.Cb_S2_A.IsReadAccessible = true;
            this.Cb_S2_A.IsVisible = true;
            this.Cb_S2_A.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_A.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_A.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_A.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_A.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_A.Name = "Cb_S2_A";
            this.Cb_S2_A.ShowButtontext = false;
            this.Cb_S2_A.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_A.StartColor = System.Drawing.Color.White;
            this.Cb_S2_A.TabIndex = 132;
            this.Cb_S2_A.Text = "SlotA_S2";
            this.Cb_S2_A.TextLocation_X = 4;
            this.Cb_S2_A.TextLocation_Y = 4;
            this.Cb_S2_A.Transparent1 = 250;
            this.Cb_S2_A.Transparent2 = 250;
            this.Cb_S2_A.UseVisualStyleBackColor = false;
            this.Cb_S2_A.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_A
            // 
            this.tlp_S2Color_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_A.BackColor = System.Drawing.Color.DeepPink;
            this.tlp_S2Color_A.ColumnCount = 1;
            this.tlp_S2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_A.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_A.Name = "tlp_S2Color_A";
            this.tlp_S2Color_A.RowCount = 1;
            this.tlp_S2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_A.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_A.TabIndex = 130;
            // 
            // tlp_S2_B
            // 
            this.tlp_S2_B.ColumnCount = 2;
            this.tlp_S2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_B.Controls.Add(this.Cb_S2_B, 0, 0);
            this.tlp_S2_B.Controls.Add(this.tlp_S2Color_B, 1, 0);
            this.tlp_S2_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_B.Location = new System.Drawing.Point(302, 80);
            this.tlp_S2_B.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_B.Name = "tlp_S2_B";
            this.tlp_S2_B.RowCount = 1;
            this.tlp_S2_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_B.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_B.TabIndex = 232;
            // 
            // Cb_S2_B
            // 
            this.Cb_S2_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_B.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_B.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_B.BorderWidth = 3;
            this.Cb_S2_B.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S2_B.ButtonText = "";
            this.Cb_S2_B.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_B.EndColor = System.Drawing.Color.White;
            this.Cb_S2_B.FlatAppearance.BorderSize = 0;
            this.Cb_S2_B.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_B.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_B.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_B.GradientAngle = 90;
            this.Cb_S2_B.IsChecked = false;
            this.Cb_S2_B.IsEnable = true;
            this.Cb_S2_B.IsReadAccessible = true;
            this.Cb_S2_B.IsVisible = true;
            this.Cb_S2_B.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_B.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_B.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_B.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_B.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_B.Name = "Cb_S2_B";
            this.Cb_S2_B.ShowButtontext = false;
            this.Cb_S2_B.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_B.StartColor = System.Drawing.Color.White;
            this.Cb_S2_B.TabIndex = 134;
            this.Cb_S2_B.Text = "SlotB_S2";
            this.Cb_S2_B.TextLocation_X = 4;
            this.Cb_S2_B.TextLocation_Y = 4;
            this.Cb_S2_B.Transparent1 = 250;
            this.Cb_S2_B.Transparent2 = 250;
            this.Cb_S2_B.UseVisualStyleBackColor = false;
            this.Cb_S2_B.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_B
            // 
            this.tlp_S2Color_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_B.BackColor = System.Drawing.Color.DarkViolet;
            this.tlp_S2Color_B.ColumnCount = 1;
            this.tlp_S2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_B.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_B.Name = "tlp_S2Color_B";
            this.tlp_S2Color_B.RowCount = 1;
            this.tlp_S2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_B.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_B.TabIndex = 130;
            // 
            // tlp_S2_C
            // 
            this.tlp_S2_C.ColumnCount = 2;
            this.tlp_S2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_C.Controls.Add(this.Cb_S2_C, 0, 0);
            this.tlp_S2_C.Controls.Add(this.tlp_S2Color_C, 1, 0);
            this.tlp_S2_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_C.Location = new System.Drawing.Point(302, 120);
            this.tlp_S2_C.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_C.Name = "tlp_S2_C";
            this.tlp_S2_C.RowCount = 1;
            this.tlp_S2_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_C.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_C.TabIndex = 233;
            // 
            // Cb_S2_C
            // 
            this.Cb_S2_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_C.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_C.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_C.BorderWidth = 3;
            this.Cb_S2_C.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S2_C.ButtonText = "";
            this.Cb_S2_C.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_C.EndColor = System.Drawing.Color.White;
            this.Cb_S2_C.FlatAppearance.BorderSize = 0;
            this.Cb_S2_C.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_C.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_C.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_C.GradientAngle = 90;
            this.Cb_S2_C.IsChecked = false;
            this.Cb_S2_C.IsEnable = true;
            this.Cb_S2_C.IsReadAccessible = true;
            this.Cb_S2_C.IsVisible = true;
            this.Cb_S2_C.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_C.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_C.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_C.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_C.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_C.Name = "Cb_S2_C";
            this.Cb_S2_C.ShowButtontext = false;
            this.Cb_S2_C.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_C.StartColor = System.Drawing.Color.White;
            this.Cb_S2_C.TabIndex = 134;
            this.Cb_S2_C.Text = "SlotC_S2";
            this.Cb_S2_C.TextLocation_X = 4;
            this.Cb_S2_C.TextLocation_Y = 4;
            this.Cb_S2_C.Transparent1 = 250;
            this.Cb_S2_C.Transparent2 = 250;
            this.Cb_S2_C.UseVisualStyleBackColor = false;
            this.Cb_S2_C.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_C
            // 
            this.tlp_S2Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_C.BackColor = System.Drawing.Color.Gray;
            this.tlp_S2Color_C.ColumnCount = 1;
            this.tlp_S2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_C.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_C.Name = "tlp_S2Color_C";
            this.tlp_S2Color_C.RowCount = 1;
            this.tlp_S2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_C.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_C.TabIndex = 130;
            // 
            // tlp_S2_D
            // 
            this.tlp_S2_D.ColumnCount = 2;
            this.tlp_S2_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_D.Controls.Add(this.Cb_S2_D, 0, 0);
            this.tlp_S2_D.Controls.Add(this.tlp_S2Color_D, 1, 0);
            this.tlp_S2_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_D.Location = new System.Drawing.Point(302, 160);
            this.tlp_S2_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_D.Name = "tlp_S2_D";
            this.tlp_S2_D.RowCount = 1;
            this.tlp_S2_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_D.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_D.TabIndex = 234;
            // 
            // Cb_S2_D
            // 
            this.Cb_S2_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_D.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_D.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_D.BorderWidth = 3;
            this.Cb_S2_D.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S2_D.ButtonText = "";
            this.Cb_S2_D.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_D.EndColor = System.Drawing.Color.White;
            this.Cb_S2_D.FlatAppearance.BorderSize = 0;
            this.Cb_S2_D.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_D.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_D.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_D.GradientAngle = 90;
            this.Cb_S2_D.IsChecked = false;
            this.Cb_S2_D.IsEnable = true;
            this.Cb_S2_D.IsReadAccessible = true;
            this.Cb_S2_D.IsVisible = true;
            this.Cb_S2_D.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_D.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_D.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_D.Name = "Cb_S2_D";
            this.Cb_S2_D.ShowButtontext = false;
            this.Cb_S2_D.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_D.StartColor = System.Drawing.Color.White;
            this.Cb_S2_D.TabIndex = 134;
            this.Cb_S2_D.Text = "SlotD_S2";
            this.Cb_S2_D.TextLocation_X = 4;
            this.Cb_S2_D.TextLocation_Y = 4;
            this.Cb_S2_D.Transparent1 = 250;
            this.Cb_S2_D.Transparent2 = 250;
            this.Cb_S2_D.UseVisualStyleBackColor = false;
            this.Cb_S2_D.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_D
            // 
            this.tlp_S2Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_D.BackColor = System.Drawing.Color.DarkTurquoise;
            this.tlp_S2Color_D.ColumnCount = 1;
            this.tlp_S2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_D.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_D.Name = "tlp_S2Color_D";
            this.tlp_S2Color_D.RowCount = 1;
            this.tlp_S2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_D.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_D.TabIndex = 130;
            // 
            // tlp_D2_D
            // 
            this.tlp_D2_D.ColumnCount = 2;
            this.tlp_D2_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_D.Controls.Add(this.Cb_D2_D, 0, 0);
            this.tlp_D2_D.Controls.Add(this.tlp_D2Color_D, 1, 0);
            this.tlp_D2_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_D.Location = new System.Drawing.Point(239, 160);
            this.tlp_D2_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_D.Name = "tlp_D2_D";
            this.tlp_D2_D.RowCount = 1;
            this.tlp_D2_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_D.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_D.TabIndex = 222;
            // 
            // Cb_D2_D
            // 
            this.Cb_D2_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_D.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_D.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_D.BorderWidth = 3;
            this.Cb_D2_D.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_D2_D.ButtonText = "";
            this.Cb_D2_D.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_D2_D.EndColor = System.Drawing.Color.White;
            this.Cb_D2_D.FlatAppearance.BorderSize = 0;
            this.Cb_D2_D.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_D.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_D.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_D.GradientAngle = 90;
            this.Cb_D2_D.IsChecked = false;
            this.Cb_D2_D.IsEnable = true;
            this.Cb_D2_D.IsReadAccessible = true;
            this.Cb_D2_D.IsVisible = true;
            this.Cb_D2_D.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_D.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_D.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_D.Name = "Cb_D2_D";
            this.Cb_D2_D.ShowButtontext = false;
            this.Cb_D2_D.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_D.StartColor = System.Drawing.Color.White;
            this.Cb_D2_D.TabIndex = 134;
            this.Cb_D2_D.Text = "SlotD_D2";
            this.Cb_D2_D.TextLocation_X = 4;
            this.Cb_D2_D.TextLocation_Y = 4;
            this.Cb_D2_D.Transparent1 = 250;
            this.Cb_D2_D.Transparent2 = 250;
            this.Cb_D2_D.UseVisualStyleBackColor = false;
            this.Cb_D2_D.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_D
            // 
            this.tlp_D2Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_D.BackColor = System.Drawing.Color.DarkOrange;
            this.tlp_D2Color_D.ColumnCount = 1;
            this.tlp_D2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_D.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_D.Name = "tlp_D2Color_D";
            this.tlp_D2Color_D.RowCount = 1;
            this.tlp_D2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_D.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_D.TabIndex = 130;
            // 
            // tlp_S2_E
            // 
            this.tlp_S2_E.ColumnCount = 2;
            this.tlp_S2_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_E.Controls.Add(this.Cb_S2_E, 0, 0);
            this.tlp_S2_E.Controls.Add(this.tlp_S2Color_E, 1, 0);
            this.tlp_S2_E.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_E.Location = new System.Drawing.Point(302, 200);
            this.tlp_S2_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_E.Name = "tlp_S2_E";
            this.tlp_S2_E.RowCount = 1;
            this.tlp_S2_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_E.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_E.TabIndex = 235;
            // 
            // Cb_S2_E
            // 
            this.Cb_S2_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_E.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_E.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_E.BorderWidth = 3;
            this.Cb_S2_E.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S2_E.ButtonText = "";
            this.Cb_S2_E.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_E.EndColor = System.Drawing.Color.White;
            this.Cb_S2_E.FlatAppearance.BorderSize = 0;
            this.Cb_S2_E.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_E.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_E.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_E.GradientAngle = 90;
            this.Cb_S2_E.IsChecked = false;
            this.Cb_S2_E.IsEnable = true;
            this.Cb_S2_E.IsReadAccessible = true;
            this.Cb_S2_E.IsVisible = true;
            this.Cb_S2_E.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_E.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_E.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_E.Name = "Cb_S2_E";
            this.Cb_S2_E.ShowButtontext = false;
            this.Cb_S2_E.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_E.StartColor = System.Drawing.Color.White;
            this.Cb_S2_E.TabIndex = 134;
            this.Cb_S2_E.Text = "SlotE_S2";
            this.Cb_S2_E.TextLocation_X = 4;
            this.Cb_S2_E.TextLocation_Y = 4;
            this.Cb_S2_E.Transparent1 = 250;
            this.Cb_S2_E.Transparent2 = 250;
            this.Cb_S2_E.UseVisualStyleBackColor = false;
            this.Cb_S2_E.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_E
            // 
            this.tlp_S2Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_E.BackColor = System.Drawing.Color.DarkSlateGray;
            this.tlp_S2Color_E.ColumnCount = 1;
            this.tlp_S2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_E.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_E.Name = "tlp_S2Color_E";
            this.tlp_S2Color_E.RowCount = 1;
            this.tlp_S2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_E.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_E.TabIndex = 130;
            // 
            // tlp_S2_F
            // 
            this.tlp_S2_F.ColumnCount = 2;
            this.tlp_S2_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_F.Controls.Add(this.Cb_S2_F, 0, 0);
            this.tlp_S2_F.Controls.Add(this.tlp_S2Color_F, 1, 0);
            this.tlp_S2_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_F.Location = new System.Drawing.Point(302, 240);
            this.tlp_S2_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_F.Name = "tlp_S2_F";
            this.tlp_S2_F.RowCount = 1;
            this.tlp_S2_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_F.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_F.TabIndex = 236;
            // 
            // Cb_S2_F
            // 
            this.Cb_S2_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_F.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_F.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_F.BorderWidth = 3;
            this.Cb_S2_F.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
            this.Cb_S2_F.ButtonText = "";
            this.Cb_S2_F.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_F.EndColor = System.Drawing.Color.White;
            this.Cb_S2_F.FlatAppearance.BorderSize = 0;
            this.Cb_S2_F.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_F.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_F.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_F.GradientAngle = 90;
            this.Cb_S2_F.IsChecked = false;
            this.Cb_S2_F.IsEnable = true;
            this.Cb_S2_F.IsReadAccessible = true;
            this.Cb_S2_F.IsVisible = true;
            this.Cb_S2_F.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_F.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_F.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_F.Name = "Cb_S2_F";
            this.Cb_S2_F.ShowButtontext = false;
            this.Cb_S2_F.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_F.StartColor = System.Drawing.Color.White;
            this.Cb_S2_F.TabIndex = 134;
            this.Cb_S2_F.Text = "SlotF_S2";
            this.Cb_S2_F.TextLocation_X = 4;
            this.Cb_S2_F.TextLocation_Y = 4;
            this.Cb_S2_F.Transparent1 = 250;
            this.Cb_S2_F.Transparent2 = 250;
            this.Cb_S2_F.UseVisualStyleBackColor = false;
            this.Cb_S2_F.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_F
            // 
            this.tlp_S2Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_F.BackColor = System.Drawing.Color.BlueViolet;
            this.tlp_S2Color_F.ColumnCount = 1;
            this.tlp_S2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_F.Location = new System.Drawing.Point(40, 17);
        }
    }
}
