namespace Analog.Views
{
    public partial class SlotSelection : MetroFramework.Forms.MetroForm
    {
        private void InitializeComponentPart4()
        {
            this.Cb_D1_C.TabIndex = 134;
            this.Cb_D1_C.Text = "SlotC_D1";
            this.Cb_D1_C.TextLocation_X = 4;
            this.Cb_D1_C.TextLocation_Y = 4;
            this.Cb_D1_C.Transparent1 = 250;
            this.Cb_D1_C.Transparent2 = 250;
            this.Cb_D1_C.UseVisualStyleBackColor = false;
            this.Cb_D1_C.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_C
            // 
            this.tlp_D1Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_C.BackColor = System.Drawing.Color.DarkTurquoise;
            this.tlp_D1Color_C.ColumnCount = 1;
            this.tlp_D1Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_C.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_C.Name = "tlp_D1Color_C";
            this.tlp_D1Color_C.RowCount = 1;
            this.tlp_D1Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_C.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_C.TabIndex = 130;
            // 
            // tlp_D1_D
            // 
            this.tlp_D1_D.ColumnCount = 2;
            this.tlp_D1_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_D.Controls.Add(this.Cb_D1_D, 0, 0);
            this.tlp_D1_D.Controls.Add(this.tlp_D1Color_D, 1, 0);
            this.tlp_D1_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_D.Location = new System.Drawing.Point(50, 160);
            this.tlp_D1_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_D.Name = "tlp_D1_D";
            this.tlp_D1_D.RowCount = 1;
            this.tlp_D1_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_D.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_D.TabIndex = 198;
            // 
            // Cb_D1_D
            // 
            this.Cb_D1_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_D.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_D.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_D.BorderWidth = 3;
            this.Cb_D1_D.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_D.ButtonText = "";
            this.Cb_D1_D.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_D.EndColor = System.Drawing.Color.White;
            this.Cb_D1_D.FlatAppearance.BorderSize = 0;
            this.Cb_D1_D.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_D.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_D.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_D.GradientAngle = 90;
            this.Cb_D1_D.IsChecked = false;
            this.Cb_D1_D.IsEnable = true;
            this.Cb_D1_D.IsReadAccessible = true;
            this.Cb_D1_D.IsVisible = true;
            this.Cb_D1_D.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_D.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_D.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_D.Name = "Cb_D1_D";
            this.Cb_D1_D.ShowButtontext = false;
            this.Cb_D1_D.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_D.StartColor = System.Drawing.Color.White;
            this.Cb_D1_D.TabIndex = 134;
            this.Cb_D1_D.Text = "SlotD_D1";
            this.Cb_D1_D.TextLocation_X = 4;
            this.Cb_D1_D.TextLocation_Y = 4;
            this.Cb_D1_D.Transparent1 = 250;
            this.Cb_D1_D.Transparent2 = 250;
            this.Cb_D1_D.UseVisualStyleBackColor = false;
            this.Cb_D1_D.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_D
            // 
            this.tlp_D1Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_D.BackColor = System.Drawing.Color.DarkCyan;
            this.tlp_D1Color_D.ColumnCount = 1;
            this.tlp_D1Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_D.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_D.Name = "tlp_D1Color_D";
            this.tlp_D1Color_D.RowCount = 1;
            this.tlp_D1Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_D.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_D.TabIndex = 130;
            // 
            // lbl_slotD
            // 
            this.lbl_slotD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_slotD.AutoSize = true;
            this.lbl_slotD.Enabled = false;
            this.lbl_slotD.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_slotD.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_slotD.Location = new System.Drawing.Point(12, 167);
            this.lbl_slotD.Name = "lbl_slotD";
            this.lbl_slotD.Size = new System.Drawing.Size(25, 25);
            this.lbl_slotD.TabIndex = 92;
            this.lbl_slotD.Text = "D";
            this.lbl_slotD.UseCustomBackColor = true;
            this.lbl_slotD.UseCustomForeColor = true;
            // 
            // tlp_D1_E
            // 
            this.tlp_D1_E.ColumnCount = 2;
            this.tlp_D1_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_E.Controls.Add(this.Cb_D1_E, 0, 0);
            this.tlp_D1_E.Controls.Add(this.tlp_D1Color_E, 1, 0);
            this.tlp_D1_E.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_E.Location = new System.Drawing.Point(50, 200);
            this.tlp_D1_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_E.Name = "tlp_D1_E";
            this.tlp_D1_E.RowCount = 1;
            this.tlp_D1_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_E.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_E.TabIndex = 199;
            // 
            // Cb_D1_E
            // 
            this.Cb_D1_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_E.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_E.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_E.BorderWidth = 3;
            this.Cb_D1_E.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_E.ButtonText = "";
            this.Cb_D1_E.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_E.EndColor = System.Drawing.Color.White;
            this.Cb_D1_E.FlatAppearance.BorderSize = 0;
            this.Cb_D1_E.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_E.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_E.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_E.GradientAngle = 90;
            this.Cb_D1_E.IsChecked = false;
            this.Cb_D1_E.IsEnable = true;
            this.Cb_D1_E.IsReadAccessible = true;
            this.Cb_D1_E.IsVisible = true;
            this.Cb_D1_E.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_E.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_E.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_E.Name = "Cb_D1_E";
            this.Cb_D1_E.ShowButtontext = false;
            this.Cb_D1_E.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_E.StartColor = System.Drawing.Color.White;
            this.Cb_D1_E.TabIndex = 134;
            this.Cb_D1_E.Text = "SlotE_D1";
            this.Cb_D1_E.TextLocation_X = 4;
            this.Cb_D1_E.TextLocation_Y = 4;
            this.Cb_D1_E.Transparent1 = 250;
            this.Cb_D1_E.Transparent2 = 250;
            this.Cb_D1_E.UseVisualStyleBackColor = false;
            this.Cb_D1_E.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_E
            // 
            this.tlp_D1Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_E.BackColor = System.Drawing.Color.Magenta;
            this.tlp_D1Color_E.ColumnCount = 1;
            this.tlp_D1Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_E.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_E.Name = "tlp_D1Color_E";
            this.tlp_D1Color_E.RowCount = 1;
            this.tlp_D1Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_E.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_E.TabIndex = 130;
            // 
            // tlp_D1_F
            // 
            this.tlp_D1_F.ColumnCount = 2;
            this.tlp_D1_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_F.Controls.Add(this.Cb_D1_F, 0, 0);
            this.tlp_D1_F.Controls.Add(this.tlp_D1Color_F, 1, 0);
            this.tlp_D1_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_F.Location = new System.Drawing.Point(50, 240);
            this.tlp_D1_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_F.Name = "tlp_D1_F";
            this.tlp_D1_F.RowCount = 1;
            this.tlp_D1_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_F.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_F.TabIndex = 200;
            // 
            // Cb_D1_F
            // 
            this.Cb_D1_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_F.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_F.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_F.BorderWidth = 3;
            this.Cb_D1_F.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_F.ButtonText = "";
            this.Cb_D1_F.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_F.EndColor = System.Drawing.Color.White;
            this.Cb_D1_F.FlatAppearance.BorderSize = 0;
            this.Cb_D1_F.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_F.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_F.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_F.GradientAngle = 90;
            this.Cb_D1_F.IsChecked = false;
            this.Cb_D1_F.IsEnable = true;
            this.Cb_D1_F.IsReadAccessible = true;
            this.Cb_D1_F.IsVisible = true;
            this.Cb_D1_F.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_F.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_F.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_F.Name = "Cb_D1_F";
            this.Cb_D1_F.ShowButtontext = false;
            this.Cb_D1_F.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_F.StartColor = System.Drawing.Color.White;
            this.Cb_D1_F.TabIndex = 134;
            this.Cb_D1_F.Text = "SlotF_D1";
            this.Cb_D1_F.TextLocation_X = 4;
            this.Cb_D1_F.TextLocation_Y = 4;
            this.Cb_D1_F.Transparent1 = 250;
            this.Cb_D1_F.Transparent2 = 250;
            this.Cb_D1_F.UseVisualStyleBackColor = false;
            this.Cb_D1_F.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_F
            // 
            this.tlp_D1Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_F.BackColor = System.Drawing.Color.IndianRed;
            this.tlp_D1Color_F.ColumnCount = 1;
            this.tlp_D1Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_F.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_F.Name = "tlp_D1Color_F";
            this.tlp_D1Color_F.RowCount = 1;
            this.tlp_D1Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_F.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_F.TabIndex = 130;
            // 
            // tlp_D1_G
            // 
            this.tlp_D1_G.ColumnCount = 2;
            this.tlp_D1_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_G.Controls.Add(this.Cb_D1_G, 0, 0);
            this.tlp_D1_G.Controls.Add(this.tlp_D1Color_G, 1, 0);
            this.tlp_D1_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_G.Location = new System.Drawing.Point(50, 280);
            this.tlp_D1_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_G.Name = "tlp_D1_G";
            this.tlp_D1_G.RowCount = 1;
            this.tlp_D1_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_G.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_G.TabIndex = 201;
            // 
            // Cb_D1_G
            // 
            this.Cb_D1_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_G.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_G.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_G.BorderWidth = 3;
            this.Cb_D1_G.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_G.ButtonText = "";
            this.Cb_D1_G.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_G.EndColor = System.Drawing.Color.White;
            this.Cb_D1_G.FlatAppearance.BorderSize = 0;
            this.Cb_D1_G.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_G.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_G.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_G.GradientAngle = 90;
            this.Cb_D1_G.IsChecked = false;
            this.Cb_D1_G.IsEnable = true;
            this.Cb_D1_G.IsReadAccessible = true;
            this.Cb_D1_G.IsVisible = true;
            this.Cb_D1_G.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_G.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_G.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_G.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_G.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_G.Name = "Cb_D1_G";
            this.Cb_D1_G.ShowButtontext = false;
            this.Cb_D1_G.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_G.StartColor = System.Drawing.Color.White;
            this.Cb_D1_G.TabIndex = 134;
            this.Cb_D1_G.Text = "SlotG_D1";
            this.Cb_D1_G.TextLocation_X = 4;
            this.Cb_D1_G.TextLocation_Y = 4;
            this.Cb_D1_G.Transparent1 = 250;
            this.Cb_D1_G.Transparent2 = 250;
            this.Cb_D1_G.UseVisualStyleBackColor = false;
            this.Cb_D1_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_G
            // 
            this.tlp_D1Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_G.BackColor = System.Drawing.Color.Green;
            this.tlp_D1Color_G.ColumnCount = 1;
            this.tlp_D1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_G.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_G.Name = "tlp_D1Color_G";
            this.tlp_D1Color_G.RowCount = 1;
            this.tlp_D1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_G.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_G.TabIndex = 130;
            // 
            // lbl_slotG
            // 
            this.lbl_slotG.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_slotG.AutoSize = true;
            this.lbl_slotG.Enabled = false;
            this.lbl_slotG.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lbl_slotG.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_slotG.Location = new System.Drawing.Point(12, 287);
            this.lbl_slotG.Name = "lbl_slotG";
            this.lbl_slotG.Size = new System.Drawing.Size(25, 25);
            this.lbl_slotG.TabIndex = 95;
            this.lbl_slotG.Text = "G";
            this.lbl_slotG.UseCustomBackColor = true;
            this.lbl_slotG.UseCustomForeColor = true;
            // 
            // tlp_D1_H
            // 
            this.tlp_D1_H.ColumnCount = 2;
            this.tlp_D1_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_H.Controls.Add(this.Cb_D1_H, 0, 0);
            this.tlp_D1_H.Controls.Add(this.tlp_D1Color_H, 1, 0);
            this.tlp_D1_H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_H.Location = new System.Drawing.Point(50, 320);
            this.tlp_D1_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_H.Name = "tlp_D1_H";
            this.tlp_D1_H.RowCount = 1;
            this.tlp_D1_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_H.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_H.TabIndex = 202;
            // 
            // Cb_D1_H
            // 
            this.Cb_D1_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_H.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_H.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_H.BorderWidth = 3;
            this.Cb_D1_H.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_H.ButtonText = "";
            this.Cb_D1_H.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_H.EndColor = System.Drawing.Color.White;
            this.Cb_D1_H.FlatAppearance.BorderSize = 0;
            this.Cb_D1_H.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_H.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_H.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_H.GradientAngle = 90;
            this.Cb_D1_H.IsChecked = false;
            this.Cb_D1_H.IsEnable = true;
            this.Cb_D1_H.IsReadAccessible = true;
            this.Cb_D1_H.IsVisible = true;
            this.Cb_D1_H.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_H.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_H.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_H.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_H.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_H.Name = "Cb_D1_H";
            this.Cb_D1_H.ShowButtontext = false;
            this.Cb_D1_H.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_H.StartColor = System.Drawing.Color.White;
            this.Cb_D1_H.TabIndex = 134;
            this.Cb_D1_H.Text = "SlotH_D1";
            this.Cb_D1_H.TextLocation_X = 4;
            this.Cb_D1_H.TextLocation_Y = 4;
            this.Cb_D1_H.Transparent1 = 250;
            this.Cb_D1_H.Transparent2 = 250;
            this.Cb_D1_H.UseVisualStyleBackColor = false;
            this.Cb_D1_H.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_H
            // 
            this.tlp_D1Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_H.BackColor = System.Drawing.Color.Black;
            this.tlp_D1Color_H.ColumnCount = 1;
            this.tlp_D1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_H.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_H.Name = "tlp_D1Color_H";
            this.tlp_D1Color_H.RowCount = 1;
            this.tlp_D1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_H.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_H.TabIndex = 130;
            // 
            // tlp_D1_I
            // 
            this.tlp_D1_I.ColumnCount = 2;
            this.tlp_D1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_I.Controls.Add(this.Cb_D1_I, 0, 0);
            this.tlp_D1_I.Controls.Add(this.tlp_D1Color_I, 1, 0);
            this.tlp_D1_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_I.Location = new System.Drawing.Point(50, 360);
            this.tlp_D1_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_I.Name = "tlp_D1_I";
            this.tlp_D1_I.RowCount = 1;
            this.tlp_D1_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_I.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_I.TabIndex = 203;
            // 
            // Cb_D1_I
            // 
            this.Cb_D1_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_I.BorderWidth = 3;
            this.Cb_D1_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_I.ButtonText = "";
            this.Cb_D1_I.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_I.EndColor = System.Drawing.Color.White;
            this.Cb_D1_I.FlatAppearance.BorderSize = 0;
            this.Cb_D1_I.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_I.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_I.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_I.GradientAngle = 90;
            this.Cb_D1_I.IsChecked = false;
            this.Cb_D1_I.IsEnable = true;
            this.Cb_D1_I.IsReadAccessible = true;
            this.Cb_D1_I.IsVisible = true;
            this.Cb_D1_I.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_I.Name = "Cb_D1_I";
            this.Cb_D1_I.ShowButtontext = false;
            this.Cb_D1_I.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_I.StartColor = System.Drawing.Color.White;
            this.Cb_D1_I.TabIndex = 134;
            this.Cb_D1_I.Text = "SlotI_D1";
            this.Cb_D1_I.TextLocation_X = 4;
            this.Cb_D1_I.TextLocation_Y = 4;
            this.Cb_D1_I.Transparent1 = 250;
            this.Cb_D1_I.Transparent2 = 250;
            this.Cb_D1_I.UseVisualStyleBackColor = false;
            this.Cb_D1_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_I
            // 
            this.tlp_D1Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_I.BackColor = System.Drawing.Color.MediumVioletRed;
            this.tlp_D1Color_I.ColumnCount = 1;
            this.tlp_D1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_I.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_I.Name = "tlp_D1Color_I";
            this.tlp_D1Color_I.RowCount = 1;
            this.tlp_D1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_I.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_I.TabIndex = 130;
            // 
            // tlp_D1_J
            // 
            this.tlp_D1_J.ColumnCount = 2;
            this.tlp_D1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_J.Controls.Add(this.Cb_D1_J, 0, 0);
            this.tlp_D1_J.Controls.Add(this.tlp_D1Color_J, 1, 0);
            this.tlp_D1_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_J.Location = new System.Drawing.Point(50, 400);
            this.tlp_D1_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_J.Name = "tlp_D1_J";
            this.tlp_D1_J.RowCount = 1;
            this.tlp_D1_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_J.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_J.TabIndex = 204;
            // 
            // Cb_D1_J
            // 
            this.Cb_D1_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_J.BorderWidth = 3;
            this.Cb_D1_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_J.ButtonText = "";
            this.Cb_D1_J.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_J.EndColor = System.Drawing.Color.White;
            this.Cb_D1_J.FlatAppearance.BorderSize = 0;
            this.Cb_D1_J.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_J.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_J.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_J.GradientAngle = 90;
            this.Cb_D1_J.IsChecked = false;
            this.Cb_D1_J.IsEnable = true;
            this.Cb_D1_J.IsReadAccessible = true;
            this.Cb_D1_J.IsVisible = true;
            this.Cb_D1_J.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_J.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_J.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_J.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_J.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_J.Name = "Cb_D1_J";
            this.Cb_D1_J.ShowButtontext = false;
            this.Cb_D1_J.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_J.StartColor = System.Drawing.Color.White;
            this.Cb_D1_J.TabIndex = 134;
            this.Cb_D1_J.Text = "SlotJ_D1";
            this.Cb_D1_J.TextLocation_X = 4;
            this.Cb_D1_J.TextLocation_Y = 4;
            this.Cb_D1_J.Transparent1 = 250;
            this.Cb_D1_J.Transparent2 = 250;
            this.Cb_D1_J.UseVisualStyleBackColor = false;
            this.Cb_D1_J.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_J
            // 
            this.tlp_D1Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_J.BackColor = System.Drawing.Color.Brown;
            this.tlp_D1Color_J.ColumnCount = 1;
            this.tlp_D1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_J.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_J.Name = "tlp_D1Color_J";
            this.tlp_D1Color_J.RowCount = 1;
            this.tlp_D1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_J.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_J.TabIndex = 130;
            // 
            // tlp_D1_K
            // 
            this.tlp_D1_K.ColumnCount = 2;
            this.tlp_D1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_K.Controls.Add(this.Cb_D1_K, 0, 0);
            this.tlp_D1_K.Controls.Add(this.tlp_D1Color_K, 1, 0);
            this.tlp_D1_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_K.Location = new System.Drawing.Point(50, 440);
            this.tlp_D1_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_K.Name = "tlp_D1_K";
            this.tlp_D1_K.RowCount = 1;
            this.tlp_D1_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_K.Size = new System.Drawing.Size(63, 40);
            this.tlp_D1_K.TabIndex = 205;
            // 
            // Cb_D1_K
            // 
            this.Cb_D1_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_K.BorderWidth = 3;
            this.Cb_D1_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_K.ButtonText = "";
            this.Cb_D1_K.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_K.EndColor = System.Drawing.Color.White;
            this.Cb_D1_K.FlatAppearance.BorderSize = 0;
            this.Cb_D1_K.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_K.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_K.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_K.GradientAngle = 90;
            this.Cb_D1_K.IsChecked = false;
            this.Cb_D1_K.IsEnable = true;
            this.Cb_D1_K.IsReadAccessible = true;
            this.Cb_D1_K.IsVisible = true;
            this.Cb_D1_K.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_K.Name = "Cb_D1_K";
            this.Cb_D1_K.ShowButtontext = false;
            this.Cb_D1_K.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_K.StartColor = System.Drawing.Color.White;
            this.Cb_D1_K.TabIndex = 134;
            this.Cb_D1_K.Text = "SlotK_D1";
            this.Cb_D1_K.TextLocation_X = 4;
            this.Cb_D1_K.TextLocation_Y = 4;
            this.Cb_D1_K.Transparent1 = 250;
            this.Cb_D1_K.Transparent2 = 250;
            this.Cb_D1_K.UseVisualStyleBackColor = false;
            this.Cb_D1_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_K
            // 
            this.tlp_D1Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_K.BackColor = System.Drawing.Color.Red;
            this.tlp_D1Color_K.ColumnCount = 1;
            this.tlp_D1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_K.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_K.Name = "tlp_D1Color_K";
            this.tlp_D1Color_K.RowCount = 1;
            this.tlp_D1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_K.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_K.TabIndex = 130;
            // 
            // tlp_D1_L
            // 
            this.tlp_D1_L.ColumnCount = 2;
            this.tlp_D1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_L.Controls.Add(this.Cb_D1_L, 0, 0);
            this.tlp_D1_L.Controls.Add(this.tlp_D1Color_L, 1, 0);
            this.tlp_D1_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_L.Location = new System.Drawing.Point(50, 480);
            this.tlp_D1_L.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_L.Name = "tlp_D1_L";
            this.tlp_D1_L.RowCount = 1;
            this.tlp_D1_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_L.Size = new System.Drawing.Size(63, 41);
            this.tlp_D1_L.TabIndex = 206;
            // 
            // Cb_D1_L
            // 
            this.Cb_D1_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D1_L.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_L.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D1_L.BorderWidth = 3;
            this.Cb_D1_L.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_D1_L.ButtonText = "";
            this.Cb_D1_L.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_D1_L.EndColor = System.Drawing.Color.White;
            this.Cb_D1_L.FlatAppearance.BorderSize = 0;
            this.Cb_D1_L.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_L.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D1_L.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D1_L.GradientAngle = 90;
            this.Cb_D1_L.IsChecked = false;
            this.Cb_D1_L.IsEnable = true;
            this.Cb_D1_L.IsReadAccessible = true;
            this.Cb_D1_L.IsVisible = true;
            this.Cb_D1_L.Location = new System.Drawing.Point(7, 12);
            this.Cb_D1_L.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D1_L.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D1_L.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D1_L.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D1_L.Name = "Cb_D1_L";
            this.Cb_D1_L.ShowButtontext = false;
            this.Cb_D1_L.Size = new System.Drawing.Size(16, 16);
            this.Cb_D1_L.StartColor = System.Drawing.Color.White;
            this.Cb_D1_L.TabIndex = 134;
            this.Cb_D1_L.Text = "SlotL_D1";
            this.Cb_D1_L.TextLocation_X = 4;
            this.Cb_D1_L.TextLocation_Y = 4;
            this.Cb_D1_L.Transparent1 = 250;
            this.Cb_D1_L.Transparent2 = 250;
            this.Cb_D1_L.UseVisualStyleBackColor = false;
            this.Cb_D1_L.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D1Color_L
            // 
            this.tlp_D1Color_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_L.BackColor = System.Drawing.Color.Blue;
            this.tlp_D1Color_L.ColumnCount = 1;
            this.tlp_D1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_L.Location = new System.Drawing.Point(40, 17);
            this.tlp_D1Color_L.Name = "tlp_D1Color_L";
            this.tlp_D1Color_L.RowCount = 1;
            this.tlp_D1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D1Color_L.Size = new System.Drawing.Size(14, 6);
            this.tlp_D1Color_L.TabIndex = 130;
            // 
            // tlp_S1_A
            // 
            this.tlp_S1_A.ColumnCount = 2;
            this.tlp_S1_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_A.Controls.Add(this.Cb_S1_A, 0, 0);
            this.tlp_S1_A.Controls.Add(this.tlp_S1Color_A, 1, 0);
            this.tlp_S1_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_A.Location = new System.Drawing.Point(113, 40);
            this.tlp_S1_A.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_A.Name = "tlp_S1_A";
            this.tlp_S1_A.RowCount = 1;
            this.tlp_S1_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_A.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_A.TabIndex = 207;
            // 
            // Cb_S1_A
            // 
            this.Cb_S1_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_A.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_A.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_A.BorderWidth = 3;
            this.Cb_S1_A.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_S1_A.ButtonText = "";
            this.Cb_S1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_S1_A.EndColor = System.Drawing.Color.White;
            this.Cb_S1_A.FlatAppearance.BorderSize = 0;
            this.Cb_S1_A.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_A.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_A.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_A.GradientAngle = 90;
            this.Cb_S1_A.IsChecked = false;
            this.Cb_S1_A.IsEnable = true;
            this.Cb_S1_A.IsReadAccessible = true;
            this.Cb_S1_A.IsVisible = true;
            this.Cb_S1_A.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_A.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_A.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_A.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_A.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_A.Name = "Cb_S1_A";
            this.Cb_S1_A.ShowButtontext = false;
            this.Cb_S1_A.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_A.StartColor = System.Drawing.Color.White;
            this.Cb_S1_A.TabIndex = 133;
            this.Cb_S1_A.Text = "SlotA_S1";
            this.Cb_S1_A.TextLocation_X = 4;
            this.Cb_S1_A.TextLocation_Y = 4;
            this.Cb_S1_A.Transparent1 = 250;
            this.Cb_S1_A.Transparent2 = 250;
            this.Cb_S1_A.UseVisualStyleBackColor = false;
            this.Cb_S1_A.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_A
            // 
            this.tlp_S1Color_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_A.BackColor = System.Drawing.Color.Blue;
            this.tlp_S1Color_A.ColumnCount = 1;
            this.tlp_S1Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_A.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_A.Name = "tlp_S1Color_A";
            this.tlp_S1Color_A.RowCount = 1;
            this.tlp_S1Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_A.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_A.TabIndex = 130;
            // 
            // tlp_S1_B
            // 
            this.tlp_S1_B.ColumnCount = 2;
            this.tlp_S1_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_B.Controls.Add(this.Cb_S1_B, 0, 0);
            this.tlp_S1_B.Controls.Add(this.tlp_S1Color_B, 1, 0);
            this.tlp_S1_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_B.Location = new System.Drawing.Point(113, 80);
            this.tlp_S1_B.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_B.Name = "tlp_S1_B";
            this.tlp_S1_B.RowCount = 1;
            this.tlp_S1_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_B.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_B.TabIndex = 208;
            // 
            // Cb_S1_B
            // 
            this.Cb_S1_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_B.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_B.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_B.BorderWidth = 3;
            this.Cb_S1_B.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_S1_B.ButtonText = "";
            this.Cb_S1_B.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_S1_B.EndColor = System.Drawing.Color.White;
            this.Cb_S1_B.FlatAppearance.BorderSize = 0;
            this.Cb_S1_B.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_B.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_B.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_B.GradientAngle = 90;
            this.Cb_S1_B.IsChecked = false;
            this.Cb_S1_B.IsEnable = true;
            this.Cb_S1_B.IsReadAccessible = true;
            this.Cb_S1_B.IsVisible = true;
            this.Cb_S1_B.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_B.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_B.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_B.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_B.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_B.Name = "Cb_S1_B";
            this.Cb_S1_B.ShowButtontext = false;
            this.Cb_S1_B.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_B.StartColor = System.Drawing.Color.White;
            this.Cb_S1_B.TabIndex = 134;
            this.Cb_S1_B.Text = "SlotB_S1";
            this.Cb_S1_B.TextLocation_X = 4;
            this.Cb_S1_B.TextLocation_Y = 4;
            this.Cb_S1_B.Transparent1 = 250;
            this.Cb_S1_B.Transparent2 = 250;
            this.Cb_S1_B.UseVisualStyleBackColor = false;
            this.Cb_S1_B.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_B
            // 
            this.tlp_S1Color_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_B.BackColor = System.Drawing.Color.Red;
            this.tlp_S1Color_B.ColumnCount = 1;
            this.tlp_S1Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_B.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_B.Name = "tlp_S1Color_B";
            this.tlp_S1Color_B.RowCount = 1;
            this.tlp_S1Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_B.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_B.TabIndex = 130;
            // 
            // tlp_S1_C
            // 
            this.tlp_S1_C.ColumnCount = 2;
            this.tlp_S1_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_C.Controls.Add(this.Cb_S1_C, 0, 0);
            this.tlp_S1_C.Controls.Add(this.tlp_S1Color_C, 1, 0);
            this.tlp_S1_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_C.Location = new System.Drawing.Point(113, 120);
            this.tlp_S1_C.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_C.Name = "tlp_S1_C";
            this.tlp_S1_C.RowCount = 1;
            this.tlp_S1_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_C.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_C.TabIndex = 209;
            // 
            // Cb_S1_C
            // 
            this.Cb_S1_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_C.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_C.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_C.BorderWidth = 3;
            this.Cb_S1_C.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Round;
            this.Cb_S1_C.ButtonText = "";
            this.Cb_S1_C.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.OFF;
            this.Cb_S1_C.EndColor = System.Drawing.Color.White;
            this.Cb_S1_C.FlatAppearance.BorderSize = 0;
            this.Cb_S1_C.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_C.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_C.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_C.GradientAngle = 90;
            this.Cb_S1_C.IsChecked = false;
            this.Cb_S1_C.IsEnable = true;
            this.Cb_S1_C.IsReadAccessible = true;
            this.Cb_S1_C.IsVisible = true;
            this.Cb_S1_C.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_C.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_C.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_C.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_C.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_C.Name = "Cb_S1_C";
            this.Cb_S1_C.ShowButtontext = false;
            this.Cb_S1_C.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_C.StartColor = System.Drawing.Color.White;
            this.Cb_S1_C.TabIndex = 134;
            this.Cb_S1_C.Text = "SlotC_S1";
            this.Cb_S1_C.TextLocation_X = 4;
            this.Cb_S1_C.TextLocation_Y = 4;
            this.Cb_S1_C.Transparent1 = 250;
            this.Cb_S1_C.Transparent2 = 250;
            this.Cb_S1_C.UseVisualStyleBackColor = false;
            this.Cb_S1_C.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_C
            // 
            this.tlp_S1Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_C.BackColor = System.Drawing.Color.Brown;
            this.tlp_S1Color_C.ColumnCount = 1;
            this.tlp_S1Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_C.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_C.Name = "tlp_S1Color_C";
            this.tlp_S1Color_C.RowCount = 1;
            this.tlp_S1Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_C.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_C.TabIndex = 130;
            // 
            // tlp_S1_D
            // 
            this.tlp_S1_D.ColumnCount = 2;
            this.tlp_S1_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_D.Controls.Add(this.Cb_S1_D, 0, 0);
            this.tlp_S1_D.Controls.Add(this.tlp_S1Color_D, 1, 0);
            this.tlp_S1_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_D.Location = new System.Drawing.Point(113, 160);
        }
    }
}
