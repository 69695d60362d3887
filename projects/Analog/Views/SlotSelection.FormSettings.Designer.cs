using bitmapeditor;
using MetroFramework;
using System.Drawing;
using System.Windows.Forms;
namespace Analog.Views
{
    partial class SlotSelection
    {
        private void InitializeComponentPart7()
        {
            this.tlp_S2Color_F.Name = "tlp_S2Color_F";
            this.tlp_S2Color_F.RowCount = 1;
            this.tlp_S2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_F.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_F.TabIndex = 130;
            // 
            // tlp_S2_G
            // 
            this.tlp_S2_G.ColumnCount = 2;
            this.tlp_S2_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_G.Controls.Add(this.Cb_S2_G, 0, 0);
            this.tlp_S2_G.Controls.Add(this.tlp_S2Color_G, 1, 0);
            this.tlp_S2_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_G.Location = new System.Drawing.Point(302, 280);
            this.tlp_S2_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_G.Name = "tlp_S2_G";
            this.tlp_S2_G.RowCount = 1;
            this.tlp_S2_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_G.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_G.TabIndex = 237;
            // 
            // Cb_S2_G
            // 
            this.Cb_S2_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_G.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_G.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_G.BorderWidth = 3;
            this.Cb_S2_G.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.SHAPE_SQUARE;
            this.Cb_S2_G.ButtonText = "";
            this.Cb_S2_G.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_G.EndColor = System.Drawing.Color.White;
            this.Cb_S2_G.FlatAppearance.BorderSize = 0;
            this.Cb_S2_G.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_G.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_G.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_G.GradientAngle = 90;
            this.Cb_S2_G.IsChecked = false;
            this.Cb_S2_G.IsEnable = true;
            this.Cb_S2_G.IsReadAccessible = true;
            this.Cb_S2_G.IsVisible = true;
            this.Cb_S2_G.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_G.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_G.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_G.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_G.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_G.Name = "Cb_S2_G";
            this.Cb_S2_G.ShowButtontext = false;
            this.Cb_S2_G.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_G.StartColor = System.Drawing.Color.White;
            this.Cb_S2_G.TabIndex = 134;
            this.Cb_S2_G.Text = "SlotG_S2";
            this.Cb_S2_G.TextLocation_X = 4;
            this.Cb_S2_G.TextLocation_Y = 4;
            this.Cb_S2_G.Transparent1 = ((short)(250));
            this.Cb_S2_G.Transparent2 = ((short)(250));
            this.Cb_S2_G.UseVisualStyleBackColor = false;
            this.Cb_S2_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_G
            // 
            this.tlp_S2Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_G.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.tlp_S2Color_G.ColumnCount = 1;
            this.tlp_S2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_G.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_G.Name = "tlp_S2Color_G";
            this.tlp_S2Color_G.RowCount = 1;
            this.tlp_S2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_G.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_G.TabIndex = 130;
            // 
            // tlp_S2_H
            // 
            this.tlp_S2_H.ColumnCount = 2;
            this.tlp_S2_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_H.Controls.Add(this.Cb_S2_H, 0, 0);
            this.tlp_S2_H.Controls.Add(this.tlp_S2Color_H, 1, 0);
            this.tlp_S2_H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_H.Location = new System.Drawing.Point(302, 320);
            this.tlp_S2_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_H.Name = "tlp_S2_H";
            this.tlp_S2_H.RowCount = 1;
            this.tlp_S2_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_H.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_H.TabIndex = 238;
            // 
            // Cb_S2_H
            // 
            this.Cb_S2_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_H.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_H.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_H.BorderWidth = 3;
            this.Cb_S2_H.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.SHAPE_SQUARE;
            this.Cb_S2_H.ButtonText = "";
            this.Cb_S2_H.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_H.EndColor = System.Drawing.Color.White;
            this.Cb_S2_H.FlatAppearance.BorderSize = 0;
            this.Cb_S2_H.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_H.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_H.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_H.GradientAngle = 90;
            this.Cb_S2_H.IsChecked = false;
            this.Cb_S2_H.IsEnable = true;
            this.Cb_S2_H.IsReadAccessible = true;
            this.Cb_S2_H.IsVisible = true;
            this.Cb_S2_H.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_H.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_H.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_H.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_H.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_H.Name = "Cb_S2_H";
            this.Cb_S2_H.ShowButtontext = false;
            this.Cb_S2_H.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_H.StartColor = System.Drawing.Color.White;
            this.Cb_S2_H.TabIndex = 134;
            this.Cb_S2_H.Text = "SlotH_S2";
            this.Cb_S2_H.TextLocation_X = 4;
            this.Cb_S2_H.TextLocation_Y = 4;
            this.Cb_S2_H.Transparent1 = ((short)(250));
            this.Cb_S2_H.Transparent2 = ((short)(250));
            this.Cb_S2_H.UseVisualStyleBackColor = false;
            this.Cb_S2_H.Click += new System.EventHandler(this.Cb_SlotX_Click);
            //
            // tlp_S2Color_H
            // 
            this.tlp_S2Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_H.BackColor = System.Drawing.Color.DarkMagenta;
            this.tlp_S2Color_H.ColumnCount = 1;
            this.tlp_S2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_H.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_H.Name = "tlp_S2Color_H";
            this.tlp_S2Color_H.RowCount = 1;
            this.tlp_S2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_H.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_H.TabIndex = 130;
            // 
            // tlp_S2_I
            // 
            this.tlp_S2_I.ColumnCount = 2;
            this.tlp_S2_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_I.Controls.Add(this.Cb_S2_I, 0, 0);
            this.tlp_S2_I.Controls.Add(this.tlp_S2Color_I, 1, 0);
            this.tlp_S2_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_I.Location = new System.Drawing.Point(302, 360);
            this.tlp_S2_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_I.Name = "tlp_S2_I";
            this.tlp_S2_I.RowCount = 1;
            this.tlp_S2_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_I.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_I.TabIndex = 239;
            // 
            // Cb_S2_I
            // 
            this.Cb_S2_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_I.BorderWidth = 3;
            this.Cb_S2_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.SHAPE_SQUARE;
            this.Cb_S2_I.ButtonText = "";
            this.Cb_S2_I.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_I.EndColor = System.Drawing.Color.White;
            this.Cb_S2_I.FlatAppearance.BorderSize = 0;
            this.Cb_S2_I.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_I.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_I.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_I.GradientAngle = 90;
            this.Cb_S2_I.IsChecked = false;
            this.Cb_S2_I.IsEnable = true;
            this.Cb_S2_I.IsReadAccessible = true;
            this.Cb_S2_I.IsVisible = true;
            this.Cb_S2_I.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_I.Name = "Cb_S2_I";
            this.Cb_S2_I.ShowButtontext = false;
            this.Cb_S2_I.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_I.StartColor = System.Drawing.Color.White;
            this.Cb_S2_I.TabIndex = 134;
            this.Cb_S2_I.Text = "SlotI_S2";
            this.Cb_S2_I.TextLocation_X = 4;
            this.Cb_S2_I.TextLocation_Y = 4;
            this.Cb_S2_I.Transparent1 = ((short)(250));
            this.Cb_S2_I.Transparent2 = ((short)(250));
            this.Cb_S2_I.UseVisualStyleBackColor = false;
            this.Cb_S2_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_I
            // 
            this.tlp_S2Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_I.BackColor = System.Drawing.Color.DarkOrange;
            this.tlp_S2Color_I.ColumnCount = 1;
            this.tlp_S2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_I.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_I.Name = "tlp_S2Color_I";
            this.tlp_S2Color_I.RowCount = 1;
            this.tlp_S2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_I.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_I.TabIndex = 130;
            // 
            // tlp_D2_I
            // 
            this.tlp_D2_I.ColumnCount = 2;
            this.tlp_D2_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_I.Controls.Add(this.Cb_D2_I, 0, 0);
            this.tlp_D2_I.Controls.Add(this.tlp_D2Color_I, 1, 0);
            this.tlp_D2_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_I.Location = new System.Drawing.Point(239, 360);
            this.tlp_D2_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_I.Name = "tlp_D2_I";
            this.tlp_D2_I.RowCount = 1;
            this.tlp_D2_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_I.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_I.TabIndex = 227;
            // 
            // Cb_D2_I
            // 
            this.Cb_D2_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_I.BorderWidth = 3;
            this.Cb_D2_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.SHAPE_SQUARE;
            this.Cb_D2_I.ButtonText = "";
            this.Cb_D2_I.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_D2_I.EndColor = System.Drawing.Color.White;
            this.Cb_D2_I.FlatAppearance.BorderSize = 0;
            this.Cb_D2_I.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_I.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_I.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_I.GradientAngle = 90;
            this.Cb_D2_I.IsChecked = false;
            this.Cb_D2_I.IsEnable = true;
            this.Cb_D2_I.IsReadAccessible = true;
            this.Cb_D2_I.IsVisible = true;
            this.Cb_D2_I.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_I.Name = "Cb_D2_I";
            this.Cb_D2_I.ShowButtontext = false;
            this.Cb_D2_I.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_I.StartColor = System.Drawing.Color.White;
            this.Cb_D2_I.TabIndex = 134;
            this.Cb_D2_I.Text = "SlotI_D2";
            this.Cb_D2_I.TextLocation_X = 4;
            this.Cb_D2_I.TextLocation_Y = 4;
            this.Cb_D2_I.Transparent1 = ((short)(250));
            this.Cb_D2_I.Transparent2 = ((short)(250));
            this.Cb_D2_I.UseVisualStyleBackColor = false;
            this.Cb_D2_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            //
            // tlp_D2Color_I
            // 
            this.tlp_D2Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_I.BackColor = System.Drawing.Color.DarkTurquoise;
            this.tlp_D2Color_I.ColumnCount = 1;
            this.tlp_D2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_I.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_I.Name = "tlp_D2Color_I";
            this.tlp_D2Color_I.RowCount = 1;
            this.tlp_D2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_I.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_I.TabIndex = 130;
            // 
            // tlp_S2_J
            // 
            this.tlp_S2_J.ColumnCount = 2;
            this.tlp_S2_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_J.Controls.Add(this.Cb_S2_J, 0, 0);
            this.tlp_S2_J.Controls.Add(this.tlp_S2Color_J, 1, 0);
            this.tlp_S2_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_J.Location = new System.Drawing.Point(302, 400);
            this.tlp_S2_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_J.Name = "tlp_S2_J";
            this.tlp_S2_J.RowCount = 1;
            this.tlp_S2_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_J.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_J.TabIndex = 240;
            // 
            // Cb_S2_J
            // 
            this.Cb_S2_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_J.BorderWidth = 3;
            this.Cb_S2_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.SHAPE_SQUARE;
            this.Cb_S2_J.ButtonText = "";
            this.Cb_S2_J.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_J.EndColor = System.Drawing.Color.White;
            this.Cb_S2_J.FlatAppearance.BorderSize = 0;
            this.Cb_S2_J.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_J.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_J.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_J.GradientAngle = 90;
            this.Cb_S2_J.IsChecked = false;
            this.Cb_S2_J.IsEnable = true;
            this.Cb_S2_J.IsReadAccessible = true;
            this.Cb_S2_J.IsVisible = true;
            this.Cb_S2_J.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_J.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_J.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_J.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_J.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_J.Name = "Cb_S2_J";
            this.Cb_S2_J.ShowButtontext = false;
            this.Cb_S2_J.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_J.StartColor = System.Drawing.Color.White;
            this.Cb_S2_J.TabIndex = 134;
            this.Cb_S2_J.Text = "SlotJ_S2";
            this.Cb_S2_J.TextLocation_X = 4;
            this.Cb_S2_J.TextLocation_Y = 4;
            this.Cb_S2_J.Transparent1 = ((short)(250));
            this.Cb_S2_J.Transparent2 = ((short)(250));
            this.Cb_S2_J.UseVisualStyleBackColor = false;
            this.Cb_S2_J.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_J
            // 
            this.tlp_S2Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_J.BackColor = System.Drawing.Color.DarkSalmon;
            this.tlp_S2Color_J.ColumnCount = 1;
            this.tlp_S2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_J.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_J.Name = "tlp_S2Color_J";
            this.tlp_S2Color_J.RowCount = 1;
            this.tlp_S2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_J.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_J.TabIndex = 130;
            // 
            // tlp_S2_K
            // 
            this.tlp_S2_K.ColumnCount = 2;
            this.tlp_S2_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_K.Controls.Add(this.Cb_S2_K, 0, 0);
            this.tlp_S2_K.Controls.Add(this.tlp_S2Color_K, 1, 0);
            this.tlp_S2_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_K.Location = new System.Drawing.Point(302, 440);
            this.tlp_S2_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_K.Name = "tlp_S2_K";
            this.tlp_S2_K.RowCount = 1;
            this.tlp_S2_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_K.Size = new System.Drawing.Size(63, 40);
            this.tlp_S2_K.TabIndex = 241;
            // 
            // Cb_S2_K
            // 
            this.Cb_S2_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_K.BorderWidth = 3;
            this.Cb_S2_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.SHAPE_SQUARE;
            this.Cb_S2_K.ButtonText = "";
            this.Cb_S2_K.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_S2_K.EndColor = System.Drawing.Color.White;
            this.Cb_S2_K.FlatAppearance.BorderSize = 0;
            this.Cb_S2_K.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_K.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_K.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S2_K.GradientAngle = 90;
            this.Cb_S2_K.IsChecked = false;
            this.Cb_S2_K.IsEnable = true;
            this.Cb_S2_K.IsReadAccessible = true;
            this.Cb_S2_K.IsVisible = true;
            this.Cb_S2_K.Location = new System.Drawing.Point(7, 12);
            this.Cb_S2_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_K.Name = "Cb_S2_K";
            this.Cb_S2_K.ShowButtontext = false;
            this.Cb_S2_K.Size = new System.Drawing.Size(16, 16);
            this.Cb_S2_K.StartColor = System.Drawing.Color.White;
            this.Cb_S2_K.TabIndex = 134;
            this.Cb_S2_K.Text = "SlotK_S2";
            this.Cb_S2_K.TextLocation_X = 4;
            this.Cb_S2_K.TextLocation_Y = 4;
            this.Cb_S2_K.Transparent1 = ((short)(250));
            this.Cb_S2_K.Transparent2 = ((short)(250));
            this.Cb_S2_K.UseVisualStyleBackColor = false;
            this.Cb_S2_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S2Color_K
            // 
            this.tlp_S2Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_K.BackColor = System.Drawing.Color.Indigo;
            this.tlp_S2Color_K.ColumnCount = 1;
            this.tlp_S2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_K.Location = new System.Drawing.Point(40, 17);
            this.tlp_S2Color_K.Name = "tlp_S2Color_K";
            this.tlp_S2Color_K.RowCount = 1;
            this.tlp_S2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_K.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_K.TabIndex = 130;
            // 
            // lbl_L1
            // 
            this.lbl_L1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_L1.Enabled = false;
            this.lbl_L1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_L1.Location = new System.Drawing.Point(195, 10);
            this.lbl_L1.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_L1.Name = "lbl_L1";
            this.lbl_L1.Size = new System.Drawing.Size(24, 19);
            this.lbl_L1.TabIndex = 89;
            this.lbl_L1.Text = "L1";
            this.lbl_L1.UseCustomBackColor = true;
            this.lbl_L1.UseCustomForeColor = true;
            // 
            // SlotSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(473, 601);
            this.ControlBox = false;
            this.Controls.Add(this.tlpSlotSelection);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlotSelection";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "SlotSelection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlotSelection_FormClosing);
            this.tlpSlotSelection.ResumeLayout(false);
            this.tlpSlotSelection.PerformLayout();
            this.tlp_L2_L.ResumeLayout(false);
            this.tlp_L2_K.ResumeLayout(false);
            this.tlp_L2_J.ResumeLayout(false);
            this.tlp_L2_I.ResumeLayout(false);
            this.tlp_L2_H.ResumeLayout(false);
            this.tlp_L2_G.ResumeLayout(false);
            this.tlp_L2_F.ResumeLayout(false);
            this.tlp_L2_E.ResumeLayout(false);
            this.tlp_L2_D.ResumeLayout(false);
            this.tlp_L2_C.ResumeLayout(false);
            this.tlp_L2_B.ResumeLayout(false);
            this.tlp_L2_A.ResumeLayout(false);
            this.tlp_L1_L.ResumeLayout(false);
            this.tlp_L1_K.ResumeLayout(false);
            this.tlp_L1_J.ResumeLayout(false);
            this.tlp_L1_I.ResumeLayout(false);
            this.tlp_L1_H.ResumeLayout(false);
            this.tlp_L1_G.ResumeLayout(false);
            this.tlp_L1_F.ResumeLayout(false);
            this.tlp_L1_E.ResumeLayout(false);
            this.tlp_L1_D.ResumeLayout(false);
            this.tlp_S2_L.ResumeLayout(false);
            this.tlp_L1_C.ResumeLayout(false);
            this.tlp_L1_B.ResumeLayout(false);
            this.tlp_L1_A.ResumeLayout(false);
            this.tlp_D1_A.ResumeLayout(false);
            this.tlp_D1_B.ResumeLayout(false);
            this.tlp_D1_C.ResumeLayout(false);
            this.tlp_D1_D.ResumeLayout(false);
            this.tlp_D1_E.ResumeLayout(false);
            this.tlp_D1_F.ResumeLayout(false);
            this.tlp_D1_G.ResumeLayout(false);
            this.tlp_D1_H.ResumeLayout(false);
            this.tlp_D1_I.ResumeLayout(false);
            this.tlp_D1_J.ResumeLayout(false);
            this.tlp_D1_K.ResumeLayout(false);
            this.tlp_D1_L.ResumeLayout(false);
            this.tlp_S1_A.ResumeLayout(false);
            this.tlp_S1_B.ResumeLayout(false);
            this.tlp_S1_C.ResumeLayout(false);
            this.tlp_S1_D.ResumeLayout(false);
            this.tlp_S1_E.ResumeLayout(false);
            this.tlp_S1_F.ResumeLayout(false);
            this.tlp_S1_H.ResumeLayout(false);
            this.tlp_S1_J.ResumeLayout(false);
            this.tlp_D2_A.ResumeLayout(false);
            this.tlp_D2_B.ResumeLayout(false);
            this.tlp_D2_C.ResumeLayout(false);
            this.tlp_D2_E.ResumeLayout(false);
            this.tlp_D2_F.ResumeLayout(false);
            this.tlp_D2_G.ResumeLayout(false);
            this.tlp_S1_G.ResumeLayout(false);
            this.tlp_D2_H.ResumeLayout(false);
            this.tlp_S1_I.ResumeLayout(false);
            this.tlp_D2_J.ResumeLayout(false);
            this.tlp_D2_K.ResumeLayout(false);
            this.tlp_S1_K.ResumeLayout(false);
            this.tlp_D2_L.ResumeLayout(false);
            this.tlp_S1_L.ResumeLayout(false);
            this.tlp_S2_A.ResumeLayout(false);
            this.tlp_S2_B.ResumeLayout(false);
            this.tlp_S2_C.ResumeLayout(false);
            this.tlp_S2_D.ResumeLayout(false);
            this.tlp_D2_D.ResumeLayout(false);
            this.tlp_S2_E.ResumeLayout(false);
            this.tlp_S2_F.ResumeLayout(false);
            this.tlp_S2_G.ResumeLayout(false);
            this.tlp_S2_H.ResumeLayout(false);
            this.tlp_S2_I.ResumeLayout(false);
            this.tlp_D2_I.ResumeLayout(false);
            this.tlp_S2_J.ResumeLayout(false);
            this.tlp_S2_K.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
