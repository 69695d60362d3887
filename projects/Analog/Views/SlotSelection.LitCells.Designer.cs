namespace Analog.Views
{
    partial class SlotSelection
    {
        private void InitializeComponentPart2()
        {
            this.Cb_L2_G.Size = new System.Drawing.Size(16, 16);
            this.Cb_L2_G.StartColor = System.Drawing.Color.White;
            this.Cb_L2_G.TabIndex = 135;
            this.Cb_L2_G.Text = "SlotG_L2";
            this.Cb_L2_G.TextLocation_X = 4;
            this.Cb_L2_G.TextLocation_Y = 4;
            this.Cb_L2_G.Transparent1 = 250;
            this.Cb_L2_G.Transparent2 = 250;
            this.Cb_L2_G.UseVisualStyleBackColor = false;
            this.Cb_L2_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L2Color_G
            // 
            this.tlp_L2Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L2Color_G.BackColor = System.Drawing.Color.Blue;
            this.tlp_L2Color_G.ColumnCount = 1;
            this.tlp_L2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L2Color_G.Location = new System.Drawing.Point(44, 17);
            this.tlp_L2Color_G.Name = "tlp_L2Color_G";
            this.tlp_L2Color_G.RowCount = 1;
            this.tlp_L2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L2Color_G.Size = new System.Drawing.Size(14, 6);
            this.tlp_L2Color_G.TabIndex = 130;
            // 
            // tlp_L2_F
            // 
            this.tlp_L2_F.ColumnCount = 2;
            this.tlp_L2_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_F.Controls.Add(this.Cb_L2_F, 0, 0);
            this.tlp_L2_F.Controls.Add(this.tlp_L2Color_F, 1, 0);
            this.tlp_L2_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L2_F.Location = new System.Drawing.Point(365, 240);
            this.tlp_L2_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L2_F.Name = "tlp_L2_F";
            this.tlp_L2_F.RowCount = 1;
            this.tlp_L2_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L2_F.Size = new System.Drawing.Size(68, 40);
            this.tlp_L2_F.TabIndex = 158;
            // 
            // Cb_L2_F
            // 
            this.Cb_L2_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_F.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_F.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_F.BorderWidth = 3;
            this.Cb_L2_F.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L2_F.ButtonText = "";
            this.Cb_L2_F.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_F.EndColor = System.Drawing.Color.White;
            this.Cb_L2_F.FlatAppearance.BorderSize = 0;
            this.Cb_L2_F.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_F.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_F.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_F.GradientAngle = 90;
            this.Cb_L2_F.IsChecked = false;
            this.Cb_L2_F.IsEnable = true;
            this.Cb_L2_F.IsReadAccessible = true;
            this.Cb_L2_F.IsVisible = true;
            this.Cb_L2_F.Location = new System.Drawing.Point(9, 12);
            this.Cb_L2_F.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_F.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_F.Name = "Cb_L2_F";
            this.Cb_L2_F.ShowButtontext = false;
            this.Cb_L2_F.Size = new System.Drawing.Size(16, 16);
            this.Cb_L2_F.StartColor = System.Drawing.Color.White;
            this.Cb_L2_F.TabIndex = 135;
            this.Cb_L2_F.Text = "SlotF_L2";
            this.Cb_L2_F.TextLocation_X = 4;
            this.Cb_L2_F.TextLocation_Y = 4;
            this.Cb_L2_F.Transparent1 = 250;
            this.Cb_L2_F.Transparent2 = 250;
            this.Cb_L2_F.UseVisualStyleBackColor = false;
            this.Cb_L2_F.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L2Color_F
            // 
            this.tlp_L2Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L2Color_F.BackColor = System.Drawing.Color.Magenta;
            this.tlp_L2Color_F.ColumnCount = 1;
            this.tlp_L2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L2Color_F.Location = new System.Drawing.Point(44, 17);
            this.tlp_L2Color_F.Name = "tlp_L2Color_F";
            this.tlp_L2Color_F.RowCount = 1;
            this.tlp_L2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L2Color_F.Size = new System.Drawing.Size(14, 6);
            this.tlp_L2Color_F.TabIndex = 130;
            // 
            // tlp_L2_E
            // 
            this.tlp_L2_E.ColumnCount = 2;
            this.tlp_L2_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_E.Controls.Add(this.Cb_L2_E, 0, 0);
            this.tlp_L2_E.Controls.Add(this.tlp_L2Color_E, 1, 0);
            this.tlp_L2_E.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L2_E.Location = new System.Drawing.Point(365, 200);
            this.tlp_L2_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L2_E.Name = "tlp_L2_E";
            this.tlp_L2_E.RowCount = 1;
            this.tlp_L2_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L2_E.Size = new System.Drawing.Size(68, 40);
            this.tlp_L2_E.TabIndex = 159;
            // 
            // Cb_L2_E
            // 
            this.Cb_L2_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_E.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_E.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_E.BorderWidth = 3;
            this.Cb_L2_E.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L2_E.ButtonText = "";
            this.Cb_L2_E.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_E.EndColor = System.Drawing.Color.White;
            this.Cb_L2_E.FlatAppearance.BorderSize = 0;
            this.Cb_L2_E.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_E.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_E.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_E.GradientAngle = 90;
            this.Cb_L2_E.IsChecked = false;
            this.Cb_L2_E.IsEnable = true;
            this.Cb_L2_E.IsReadAccessible = true;
            this.Cb_L2_E.IsVisible = true;
            this.Cb_L2_E.Location = new System.Drawing.Point(9, 12);
            this.Cb_L2_E.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_E.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_E.Name = "Cb_L2_E";
            this.Cb_L2_E.ShowButtontext = false;
            this.Cb_L2_E.Size = new System.Drawing.Size(16, 16);
            this.Cb_L2_E.StartColor = System.Drawing.Color.White;
            this.Cb_L2_E.TabIndex = 135;
            this.Cb_L2_E.Text = "SlotE_L2";
            this.Cb_L2_E.TextLocation_X = 4;
            this.Cb_L2_E.TextLocation_Y = 4;
            this.Cb_L2_E.Transparent1 = 250;
            this.Cb_L2_E.Transparent2 = 250;
            this.Cb_L2_E.UseVisualStyleBackColor = false;
            this.Cb_L2_E.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L2Color_E
            // 
            this.tlp_L2Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L2Color_E.BackColor = System.Drawing.Color.Orange;
            this.tlp_L2Color_E.ColumnCount = 1;
            this.tlp_L2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L2Color_E.Location = new System.Drawing.Point(44, 17);
            this.tlp_L2Color_E.Name = "tlp_L2Color_E";
            this.tlp_L2Color_E.RowCount = 1;
            this.tlp_L2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L2Color_E.Size = new System.Drawing.Size(14, 6);
            this.tlp_L2Color_E.TabIndex = 130;
            // 
            // tlp_L2_D
            // 
            this.tlp_L2_D.ColumnCount = 2;
            this.tlp_L2_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_D.Controls.Add(this.Cb_L2_D, 0, 0);
            this.tlp_L2_D.Controls.Add(this.tlp_L2Color_D, 1, 0);
            this.tlp_L2_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L2_D.Location = new System.Drawing.Point(365, 160);
            this.tlp_L2_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L2_D.Name = "tlp_L2_D";
            this.tlp_L2_D.RowCount = 1;
            this.tlp_L2_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L2_D.Size = new System.Drawing.Size(68, 40);
            this.tlp_L2_D.TabIndex = 160;
            // 
            // Cb_L2_D
            // 
            this.Cb_L2_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_D.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_D.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_D.BorderWidth = 3;
            this.Cb_L2_D.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L2_D.ButtonText = "";
            this.Cb_L2_D.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_D.EndColor = System.Drawing.Color.White;
            this.Cb_L2_D.FlatAppearance.BorderSize = 0;
            this.Cb_L2_D.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_D.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_D.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_D.GradientAngle = 90;
            this.Cb_L2_D.IsChecked = false;
            this.Cb_L2_D.IsEnable = true;
            this.Cb_L2_D.IsReadAccessible = true;
            this.Cb_L2_D.IsVisible = true;
            this.Cb_L2_D.Location = new System.Drawing.Point(9, 12);
            this.Cb_L2_D.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_D.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_D.Name = "Cb_L2_D";
            this.Cb_L2_D.ShowButtontext = false;
            this.Cb_L2_D.Size = new System.Drawing.Size(16, 16);
            this.Cb_L2_D.StartColor = System.Drawing.Color.White;
            this.Cb_L2_D.TabIndex = 135;
            this.Cb_L2_D.Text = "SlotD_L2";
            this.Cb_L2_D.TextLocation_X = 4;
            this.Cb_L2_D.TextLocation_Y = 4;
            this.Cb_L2_D.Transparent1 = 250;
            this.Cb_L2_D.Transparent2 = 250;
            this.Cb_L2_D.UseVisualStyleBackColor = false;
            this.Cb_L2_D.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L2Color_D
            // 
            this.tlp_L2Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L2Color_D.BackColor = System.Drawing.Color.BlueViolet;
            this.tlp_L2Color_D.ColumnCount = 1;
            this.tlp_L2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L2Color_D.Location = new System.Drawing.Point(44, 17);
            this.tlp_L2Color_D.Name = "tlp_L2Color_D";
            this.tlp_L2Color_D.RowCount = 1;
            this.tlp_L2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L2Color_D.Size = new System.Drawing.Size(14, 6);
            this.tlp_L2Color_D.TabIndex = 130;
            // 
            // tlp_L2_C
            // 
            this.tlp_L2_C.ColumnCount = 2;
            this.tlp_L2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_C.Controls.Add(this.Cb_L2_C, 0, 0);
            this.tlp_L2_C.Controls.Add(this.tlp_L2Color_C, 1, 0);
            this.tlp_L2_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L2_C.Location = new System.Drawing.Point(365, 120);
            this.tlp_L2_C.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L2_C.Name = "tlp_L2_C";
            this.tlp_L2_C.RowCount = 1;
            this.tlp_L2_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L2_C.Size = new System.Drawing.Size(68, 40);
            this.tlp_L2_C.TabIndex = 161;
            // 
            // Cb_L2_C
            // 
            this.Cb_L2_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_C.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_C.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_C.BorderWidth = 3;
            this.Cb_L2_C.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L2_C.ButtonText = "";
            this.Cb_L2_C.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_C.EndColor = System.Drawing.Color.White;
            this.Cb_L2_C.FlatAppearance.BorderSize = 0;
            this.Cb_L2_C.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_C.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_C.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_C.GradientAngle = 90;
            this.Cb_L2_C.IsChecked = false;
            this.Cb_L2_C.IsEnable = true;
            this.Cb_L2_C.IsReadAccessible = true;
            this.Cb_L2_C.IsVisible = true;
            this.Cb_L2_C.Location = new System.Drawing.Point(9, 12);
            this.Cb_L2_C.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_C.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_C.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_C.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_C.Name = "Cb_L2_C";
            this.Cb_L2_C.ShowButtontext = false;
            this.Cb_L2_C.Size = new System.Drawing.Size(16, 16);
            this.Cb_L2_C.StartColor = System.Drawing.Color.White;
            this.Cb_L2_C.TabIndex = 135;
            this.Cb_L2_C.Text = "SlotC_L2";
            this.Cb_L2_C.TextLocation_X = 4;
            this.Cb_L2_C.TextLocation_Y = 4;
            this.Cb_L2_C.Transparent1 = 250;
            this.Cb_L2_C.Transparent2 = 250;
            this.Cb_L2_C.UseVisualStyleBackColor = false;
            this.Cb_L2_C.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L2Color_C
            // 
            this.tlp_L2Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L2Color_C.BackColor = System.Drawing.Color.Blue;
            this.tlp_L2Color_C.ColumnCount = 1;
            this.tlp_L2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L2Color_C.Location = new System.Drawing.Point(44, 17);
            this.tlp_L2Color_C.Name = "tlp_L2Color_C";
            this.tlp_L2Color_C.RowCount = 1;
            this.tlp_L2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L2Color_C.Size = new System.Drawing.Size(14, 6);
            this.tlp_L2Color_C.TabIndex = 130;
            // 
            // tlp_L2_B
            // 
            this.tlp_L2_B.ColumnCount = 2;
            this.tlp_L2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_B.Controls.Add(this.Cb_L2_B, 0, 0);
            this.tlp_L2_B.Controls.Add(this.tlp_L2Color_B, 1, 0);
            this.tlp_L2_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L2_B.Location = new System.Drawing.Point(365, 80);
            this.tlp_L2_B.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L2_B.Name = "tlp_L2_B";
            this.tlp_L2_B.RowCount = 1;
            this.tlp_L2_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L2_B.Size = new System.Drawing.Size(68, 40);
            this.tlp_L2_B.TabIndex = 162;
            // 
            // Cb_L2_B
            // 
            this.Cb_L2_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_B.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_B.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_B.BorderWidth = 3;
            this.Cb_L2_B.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L2_B.ButtonText = "";
            this.Cb_L2_B.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_B.EndColor = System.Drawing.Color.White;
            this.Cb_L2_B.FlatAppearance.BorderSize = 0;
            this.Cb_L2_B.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_B.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_B.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_B.GradientAngle = 90;
            this.Cb_L2_B.IsChecked = false;
            this.Cb_L2_B.IsEnable = true;
            this.Cb_L2_B.IsReadAccessible = true;
            this.Cb_L2_B.IsVisible = true;
            this.Cb_L2_B.Location = new System.Drawing.Point(9, 12);
            this.Cb_L2_B.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_B.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_B.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_B.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_B.Name = "Cb_L2_B";
            this.Cb_L2_B.ShowButtontext = false;
            this.Cb_L2_B.Size = new System.Drawing.Size(16, 16);
            this.Cb_L2_B.StartColor = System.Drawing.Color.White;
            this.Cb_L2_B.TabIndex = 135;
            this.Cb_L2_B.Text = "SlotB_L2";
            this.Cb_L2_B.TextLocation_X = 4;
            this.Cb_L2_B.TextLocation_Y = 4;
            this.Cb_L2_B.Transparent1 = 250;
            this.Cb_L2_B.Transparent2 = 250;
            this.Cb_L2_B.UseVisualStyleBackColor = false;
            this.Cb_L2_B.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L2Color_B
            // 
            this.tlp_L2Color_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L2Color_B.BackColor = System.Drawing.Color.Magenta;
            this.tlp_L2Color_B.ColumnCount = 1;
            this.tlp_L2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L2Color_B.Location = new System.Drawing.Point(44, 17);
            this.tlp_L2Color_B.Name = "tlp_L2Color_B";
            this.tlp_L2Color_B.RowCount = 1;
            this.tlp_L2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L2Color_B.Size = new System.Drawing.Size(14, 6);
            this.tlp_L2Color_B.TabIndex = 130;
            // 
            // tlp_L2_A
            // 
            this.tlp_L2_A.ColumnCount = 2;
            this.tlp_L2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L2_A.Controls.Add(this.Cb_L2_A, 0, 0);
            this.tlp_L2_A.Controls.Add(this.tlp_L2Color_A, 1, 0);
            this.tlp_L2_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L2_A.Location = new System.Drawing.Point(365, 40);
            this.tlp_L2_A.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L2_A.Name = "tlp_L2_A";
            this.tlp_L2_A.RowCount = 1;
            this.tlp_L2_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L2_A.Size = new System.Drawing.Size(68, 40);
            this.tlp_L2_A.TabIndex = 163;
            // 
            // Cb_L2_A
            // 
            this.Cb_L2_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_A.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_A.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_A.BorderWidth = 3;
            this.Cb_L2_A.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L2_A.ButtonText = "";
            this.Cb_L2_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_A.EndColor = System.Drawing.Color.White;
            this.Cb_L2_A.FlatAppearance.BorderSize = 0;
            this.Cb_L2_A.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_A.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_A.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_A.GradientAngle = 90;
            this.Cb_L2_A.IsChecked = false;
            this.Cb_L2_A.IsEnable = true;
            this.Cb_L2_A.IsReadAccessible = true;
            this.Cb_L2_A.IsVisible = true;
            this.Cb_L2_A.Location = new System.Drawing.Point(9, 12);
            this.Cb_L2_A.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_A.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_A.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_A.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_A.Name = "Cb_L2_A";
            this.Cb_L2_A.ShowButtontext = false;
            this.Cb_L2_A.Size = new System.Drawing.Size(16, 16);
            this.Cb_L2_A.StartColor = System.Drawing.Color.White;
            this.Cb_L2_A.TabIndex = 135;
            this.Cb_L2_A.Text = "SlotA_L2";
            this.Cb_L2_A.TextLocation_X = 4;
            this.Cb_L2_A.TextLocation_Y = 4;
            this.Cb_L2_A.Transparent1 = 250;
            this.Cb_L2_A.Transparent2 = 250;
            this.Cb_L2_A.UseVisualStyleBackColor = false;
            this.Cb_L2_A.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L2Color_A
            // 
            this.tlp_L2Color_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L2Color_A.BackColor = System.Drawing.Color.MediumOrchid;
            this.tlp_L2Color_A.ColumnCount = 1;
            this.tlp_L2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L2Color_A.Location = new System.Drawing.Point(44, 17);
            this.tlp_L2Color_A.Name = "tlp_L2Color_A";
            this.tlp_L2Color_A.RowCount = 1;
            this.tlp_L2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L2Color_A.Size = new System.Drawing.Size(14, 6);
            this.tlp_L2Color_A.TabIndex = 130;
            // 
            // tlp_L1_L
            // 
            this.tlp_L1_L.ColumnCount = 2;
            this.tlp_L1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_L.Controls.Add(this.Cb_L1_L, 0, 0);
            this.tlp_L1_L.Controls.Add(this.tlp_L1Color_L, 1, 0);
            this.tlp_L1_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L1_L.Location = new System.Drawing.Point(176, 480);
            this.tlp_L1_L.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L1_L.Name = "tlp_L1_L";
            this.tlp_L1_L.RowCount = 1;
            this.tlp_L1_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tlp_L1_L.Size = new System.Drawing.Size(63, 41);
            this.tlp_L1_L.TabIndex = 153;
            // 
            // Cb_L1_L
            // 
            this.Cb_L1_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_L.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_L.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_L.BorderWidth = 3;
            this.Cb_L1_L.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L1_L.ButtonText = "";
            this.Cb_L1_L.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L1_L.EndColor = System.Drawing.Color.White;
            this.Cb_L1_L.FlatAppearance.BorderSize = 0;
            this.Cb_L1_L.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_L.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_L.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L1_L.GradientAngle = 90;
            this.Cb_L1_L.IsChecked = false;
            this.Cb_L1_L.IsEnable = true;
            this.Cb_L1_L.IsReadAccessible = true;
            this.Cb_L1_L.IsVisible = true;
            this.Cb_L1_L.Location = new System.Drawing.Point(7, 12);
            this.Cb_L1_L.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_L.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_L.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_L.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_L.Name = "Cb_L1_L";
            this.Cb_L1_L.ShowButtontext = false;
            this.Cb_L1_L.Size = new System.Drawing.Size(16, 16);
            this.Cb_L1_L.StartColor = System.Drawing.Color.White;
            this.Cb_L1_L.TabIndex = 135;
            this.Cb_L1_L.Text = "SlotL_L1";
            this.Cb_L1_L.TextLocation_X = 4;
            this.Cb_L1_L.TextLocation_Y = 4;
            this.Cb_L1_L.Transparent1 = 250;
            this.Cb_L1_L.Transparent2 = 250;
            this.Cb_L1_L.UseVisualStyleBackColor = false;
            this.Cb_L1_L.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L1Color_L
            // 
            this.tlp_L1Color_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L1Color_L.BackColor = System.Drawing.Color.Blue;
            this.tlp_L1Color_L.ColumnCount = 1;
            this.tlp_L1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L1Color_L.Location = new System.Drawing.Point(40, 17);
            this.tlp_L1Color_L.Name = "tlp_L1Color_L";
            this.tlp_L1Color_L.RowCount = 1;
            this.tlp_L1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L1Color_L.Size = new System.Drawing.Size(14, 6);
            this.tlp_L1Color_L.TabIndex = 130;
            // 
            // tlp_L1_K
            // 
            this.tlp_L1_K.ColumnCount = 2;
            this.tlp_L1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_K.Controls.Add(this.Cb_L1_K, 0, 0);
            this.tlp_L1_K.Controls.Add(this.tlp_L1Color_K, 1, 0);
            this.tlp_L1_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L1_K.Location = new System.Drawing.Point(176, 440);
            this.tlp_L1_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L1_K.Name = "tlp_L1_K";
            this.tlp_L1_K.RowCount = 1;
            this.tlp_L1_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L1_K.Size = new System.Drawing.Size(63, 40);
            this.tlp_L1_K.TabIndex = 154;
            // 
            // Cb_L1_K
            // 
            this.Cb_L1_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_K.BorderWidth = 3;
            this.Cb_L1_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L1_K.ButtonText = "";
            this.Cb_L1_K.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L1_K.EndColor = System.Drawing.Color.White;
            this.Cb_L1_K.FlatAppearance.BorderSize = 0;
            this.Cb_L1_K.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_K.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_K.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L1_K.GradientAngle = 90;
            this.Cb_L1_K.IsChecked = false;
            this.Cb_L1_K.IsEnable = true;
            this.Cb_L1_K.IsReadAccessible = true;
            this.Cb_L1_K.IsVisible = true;
            this.Cb_L1_K.Location = new System.Drawing.Point(7, 12);
            this.Cb_L1_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_K.Name = "Cb_L1_K";
            this.Cb_L1_K.ShowButtontext = false;
            this.Cb_L1_K.Size = new System.Drawing.Size(16, 16);
            this.Cb_L1_K.StartColor = System.Drawing.Color.White;
            this.Cb_L1_K.TabIndex = 135;
            this.Cb_L1_K.Text = "SlotK_L1";
            this.Cb_L1_K.TextLocation_X = 4;
            this.Cb_L1_K.TextLocation_Y = 4;
            this.Cb_L1_K.Transparent1 = 250;
            this.Cb_L1_K.Transparent2 = 250;
            this.Cb_L1_K.UseVisualStyleBackColor = false;
            this.Cb_L1_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L1Color_K
            // 
            this.tlp_L1Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L1Color_K.BackColor = System.Drawing.Color.Orange;
            this.tlp_L1Color_K.ColumnCount = 1;
            this.tlp_L1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L1Color_K.Location = new System.Drawing.Point(40, 17);
            this.tlp_L1Color_K.Name = "tlp_L1Color_K";
            this.tlp_L1Color_K.RowCount = 1;
            this.tlp_L1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L1Color_K.Size = new System.Drawing.Size(14, 6);
            this.tlp_L1Color_K.TabIndex = 130;
            // 
            // tlp_L1_J
            // 
            this.tlp_L1_J.ColumnCount = 2;
            this.tlp_L1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_J.Controls.Add(this.Cb_L1_J, 0, 0);
            this.tlp_L1_J.Controls.Add(this.tlp_L1Color_J, 1, 0);
            this.tlp_L1_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L1_J.Location = new System.Drawing.Point(176, 400);
            this.tlp_L1_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L1_J.Name = "tlp_L1_J";
            this.tlp_L1_J.RowCount = 1;
            this.tlp_L1_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L1_J.Size = new System.Drawing.Size(63, 40);
            this.tlp_L1_J.TabIndex = 153;
            // 
            // Cb_L1_J
            // 
            this.Cb_L1_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_J.BorderWidth = 3;
            this.Cb_L1_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L1_J.ButtonText = "";
            this.Cb_L1_J.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L1_J.EndColor = System.Drawing.Color.White;
            this.Cb_L1_J.FlatAppearance.BorderSize = 0;
            this.Cb_L1_J.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_J.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_J.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L1_J.GradientAngle = 90;
            this.Cb_L1_J.IsChecked = false;
            this.Cb_L1_J.IsEnable = true;
            this.Cb_L1_J.IsReadAccessible = true;
            this.Cb_L1_J.IsVisible = true;
            this.Cb_L1_J.Location = new System.Drawing.Point(7, 12);
            this.Cb_L1_J.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_J.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_J.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_J.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_J.Name = "Cb_L1_J";
            this.Cb_L1_J.ShowButtontext = false;
            this.Cb_L1_J.Size = new System.Drawing.Size(16, 16);
            this.Cb_L1_J.StartColor = System.Drawing.Color.White;
            this.Cb_L1_J.TabIndex = 135;
            this.Cb_L1_J.Text = "SlotJ_L1";
            this.Cb_L1_J.TextLocation_X = 4;
            this.Cb_L1_J.TextLocation_Y = 4;
            this.Cb_L1_J.Transparent1 = 250;
            this.Cb_L1_J.Transparent2 = 250;
            this.Cb_L1_J.UseVisualStyleBackColor = false;
            this.Cb_L1_J.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L1Color_J
            // 
            this.tlp_L1Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L1Color_J.BackColor = System.Drawing.Color.Red;
            this.tlp_L1Color_J.ColumnCount = 1;
            this.tlp_L1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L1Color_J.Location = new System.Drawing.Point(40, 17);
            this.tlp_L1Color_J.Name = "tlp_L1Color_J";
            this.tlp_L1Color_J.RowCount = 1;
            this.tlp_L1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L1Color_J.Size = new System.Drawing.Size(14, 6);
            this.tlp_L1Color_J.TabIndex = 130;
            // 
            // tlp_L1_I
            // 
            this.tlp_L1_I.ColumnCount = 2;
            this.tlp_L1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_I.Controls.Add(this.Cb_L1_I, 0, 0);
            this.tlp_L1_I.Controls.Add(this.tlp_L1Color_I, 1, 0);
            this.tlp_L1_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L1_I.Location = new System.Drawing.Point(176, 360);
            this.tlp_L1_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L1_I.Name = "tlp_L1_I";
            this.tlp_L1_I.RowCount = 1;
            this.tlp_L1_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L1_I.Size = new System.Drawing.Size(63, 40);
            this.tlp_L1_I.TabIndex = 154;
            // 
            // Cb_L1_I
            // 
            this.Cb_L1_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_I.BorderWidth = 3;
            this.Cb_L1_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L1_I.ButtonText = "";
            this.Cb_L1_I.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L1_I.EndColor = System.Drawing.Color.White;
            this.Cb_L1_I.FlatAppearance.BorderSize = 0;
            this.Cb_L1_I.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_I.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_I.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L1_I.GradientAngle = 90;
            this.Cb_L1_I.IsChecked = false;
            this.Cb_L1_I.IsEnable = true;
            this.Cb_L1_I.IsReadAccessible = true;
            this.Cb_L1_I.IsVisible = true;
            this.Cb_L1_I.Location = new System.Drawing.Point(7, 12);
            this.Cb_L1_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_I.Name = "Cb_L1_I";
            this.Cb_L1_I.ShowButtontext = false;
            this.Cb_L1_I.Size = new System.Drawing.Size(16, 16);
            this.Cb_L1_I.StartColor = System.Drawing.Color.White;
            this.Cb_L1_I.TabIndex = 135;
            this.Cb_L1_I.Text = "SlotI_L1";
            this.Cb_L1_I.TextLocation_X = 4;
            this.Cb_L1_I.TextLocation_Y = 4;
            this.Cb_L1_I.Transparent1 = 250;
            this.Cb_L1_I.Transparent2 = 250;
            this.Cb_L1_I.UseVisualStyleBackColor = false;
            this.Cb_L1_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L1Color_I
            // 
            this.tlp_L1Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L1Color_I.BackColor = System.Drawing.Color.Magenta;
            this.tlp_L1Color_I.ColumnCount = 1;
            this.tlp_L1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L1Color_I.Location = new System.Drawing.Point(40, 17);
            this.tlp_L1Color_I.Name = "tlp_L1Color_I";
            this.tlp_L1Color_I.RowCount = 1;
            this.tlp_L1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L1Color_I.Size = new System.Drawing.Size(14, 6);
            this.tlp_L1Color_I.TabIndex = 130;
            // 
            // tlp_L1_H
            // 
            this.tlp_L1_H.ColumnCount = 2;
            this.tlp_L1_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_H.Controls.Add(this.Cb_L1_H, 0, 0);
            this.tlp_L1_H.Controls.Add(this.tlp_L1Color_H, 1, 0);
            this.tlp_L1_H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L1_H.Location = new System.Drawing.Point(176, 320);
            this.tlp_L1_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L1_H.Name = "tlp_L1_H";
            this.tlp_L1_H.RowCount = 1;
            this.tlp_L1_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L1_H.Size = new System.Drawing.Size(63, 40);
            this.tlp_L1_H.TabIndex = 155;
            // 
            // Cb_L1_H
            // 
            this.Cb_L1_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_H.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_H.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_H.BorderWidth = 3;
            this.Cb_L1_H.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L1_H.ButtonText = "";
            this.Cb_L1_H.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L1_H.EndColor = System.Drawing.Color.White;
            this.Cb_L1_H.FlatAppearance.BorderSize = 0;
            this.Cb_L1_H.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_H.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_H.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L1_H.GradientAngle = 90;
            this.Cb_L1_H.IsChecked = false;
            this.Cb_L1_H.IsEnable = true;
            this.Cb_L1_H.IsReadAccessible = true;
            this.Cb_L1_H.IsVisible = true;
            this.Cb_L1_H.Location = new System.Drawing.Point(7, 12);
            this.Cb_L1_H.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_H.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_H.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_H.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_H.Name = "Cb_L1_H";
            this.Cb_L1_H.ShowButtontext = false;
            this.Cb_L1_H.Size = new System.Drawing.Size(16, 16);
            this.Cb_L1_H.StartColor = System.Drawing.Color.White;
            this.Cb_L1_H.TabIndex = 135;
            this.Cb_L1_H.Text = "SlotH_L1";
            this.Cb_L1_H.TextLocation_X = 4;
            this.Cb_L1_H.TextLocation_Y = 4;
            this.Cb_L1_H.Transparent1 = 250;
            this.Cb_L1_H.Transparent2 = 250;
            this.Cb_L1_H.UseVisualStyleBackColor = false;
            this.Cb_L1_H.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L1Color_H
            // 
            this.tlp_L1Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L1Color_H.BackColor = System.Drawing.Color.BlueViolet;
            this.tlp_L1Color_H.ColumnCount = 1;
            this.tlp_L1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L1Color_H.Location = new System.Drawing.Point(40, 17);
            this.tlp_L1Color_H.Name = "tlp_L1Color_H";
            this.tlp_L1Color_H.RowCount = 1;
            this.tlp_L1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L1Color_H.Size = new System.Drawing.Size(14, 6);
            this.tlp_L1Color_H.TabIndex = 130;
            // 
            // tlp_L1_G
            // 
            this.tlp_L1_G.ColumnCount = 2;
            this.tlp_L1_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_G.Controls.Add(this.Cb_L1_G, 0, 0);
            this.tlp_L1_G.Controls.Add(this.tlp_L1Color_G, 1, 0);
            this.tlp_L1_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L1_G.Location = new System.Drawing.Point(176, 280);
            this.tlp_L1_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L1_G.Name = "tlp_L1_G";
            this.tlp_L1_G.RowCount = 1;
            this.tlp_L1_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_L1_G.Size = new System.Drawing.Size(63, 40);
            this.tlp_L1_G.TabIndex = 156;
            // 
            // Cb_L1_G
            // 
            this.Cb_L1_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_G.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_G.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_G.BorderWidth = 3;
            this.Cb_L1_G.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Rectangular;
            this.Cb_L1_G.ButtonText = "";
            this.Cb_L1_G.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L1_G.EndColor = System.Drawing.Color.White;
            this.Cb_L1_G.FlatAppearance.BorderSize = 0;
            this.Cb_L1_G.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_G.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_G.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L1_G.GradientAngle = 90;
            this.Cb_L1_G.IsChecked = false;
            this.Cb_L1_G.IsEnable = true;
            this.Cb_L1_G.IsReadAccessible = true;
            this.Cb_L1_G.IsVisible = true;
            this.Cb_L1_G.Location = new System.Drawing.Point(7, 12);
            this.Cb_L1_G.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_G.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_G.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_G.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_G.Name = "Cb_L1_G";
            this.Cb_L1_G.ShowButtontext = false;
            this.Cb_L1_G.Size = new System.Drawing.Size(16, 16);
            this.Cb_L1_G.StartColor = System.Drawing.Color.White;
            this.Cb_L1_G.TabIndex = 135;
            this.Cb_L1_G.Text = "SlotG_L1";
            this.Cb_L1_G.TextLocation_X = 4;
            this.Cb_L1_G.TextLocation_Y = 4;
            this.Cb_L1_G.Transparent1 = 250;
            this.Cb_L1_G.Transparent2 = 250;
            this.Cb_L1_G.UseVisualStyleBackColor = false;
            this.Cb_L1_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_L1Color_G
            // 
            this.tlp_L1Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_L1Color_G.BackColor = System.Drawing.Color.Olive;
            this.tlp_L1Color_G.ColumnCount = 1;
            this.tlp_L1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_L1Color_G.Location = new System.Drawing.Point(40, 17);
            this.tlp_L1Color_G.Name = "tlp_L1Color_G";
            this.tlp_L1Color_G.RowCount = 1;
            this.tlp_L1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_L1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_L1Color_G.Size = new System.Drawing.Size(14, 6);
            this.tlp_L1Color_G.TabIndex = 130;
            // 
            // tlp_L1_F
            // 
            this.tlp_L1_F.ColumnCount = 2;
            this.tlp_L1_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_L1_F.Controls.Add(this.Cb_L1_F, 0, 0);
            this.tlp_L1_F.Controls.Add(this.tlp_L1Color_F, 1, 0);
            this.tlp_L1_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_L1_F.Location = new System.Drawing.Point(176, 240);
            this.tlp_L1_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_L1_F.Name = "tlp_L1_F";
            this.tlp_L1_F.RowCount = 1;
        }
    }
}
