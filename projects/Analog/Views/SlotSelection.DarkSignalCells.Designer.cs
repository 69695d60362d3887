namespace Analog.Views
{
    public partial class SlotSelection : MetroFramework.Forms.MetroForm
    {
        private void InitializeComponentPart5()
        {
            this.tlp_S1_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_D.Name = "tlp_S1_D";
            this.tlp_S1_D.RowCount = 1;
            this.tlp_S1_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_D.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_D.TabIndex = 210;
            // 
            // Cb_S1_D
            // 
            this.Cb_S1_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_D.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_D.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_D.BorderWidth = 3;
            this.Cb_S1_D.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_S1_D.ButtonText = "";
            this.Cb_S1_D.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_S1_D.EndColor = System.Drawing.Color.White;
            this.Cb_S1_D.FlatAppearance.BorderSize = 0;
            this.Cb_S1_D.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_D.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_D.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_D.GradientAngle = 90;
            this.Cb_S1_D.IsChecked = false;
            this.Cb_S1_D.IsEnable = true;
            this.Cb_S1_D.IsReadAccessible = true;
            this.Cb_S1_D.IsVisible = true;
            this.Cb_S1_D.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_D.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_D.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_D.Name = "Cb_S1_D";
            this.Cb_S1_D.ShowButtontext = false;
            this.Cb_S1_D.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_D.StartColor = System.Drawing.Color.White;
            this.Cb_S1_D.TabIndex = 134;
            this.Cb_S1_D.Text = "SlotD_S1";
            this.Cb_S1_D.TextLocation_X = 4;
            this.Cb_S1_D.TextLocation_Y = 4;
            this.Cb_S1_D.Transparent1 = 250;
            this.Cb_S1_D.Transparent2 = 250;
            this.Cb_S1_D.UseVisualStyleBackColor = false;
            this.Cb_S1_D.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_D
            // 
            this.tlp_S1Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_D.BackColor = System.Drawing.Color.MediumVioletRed;
            this.tlp_S1Color_D.ColumnCount = 1;
            this.tlp_S1Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_D.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_D.Name = "tlp_S1Color_D";
            this.tlp_S1Color_D.RowCount = 1;
            this.tlp_S1Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_D.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_D.TabIndex = 130;
            // 
            // tlp_S1_E
            // 
            this.tlp_S1_E.ColumnCount = 2;
            this.tlp_S1_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_E.Controls.Add(this.Cb_S1_E, 0, 0);
            this.tlp_S1_E.Controls.Add(this.tlp_S1Color_E, 1, 0);
            this.tlp_S1_E.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_E.Location = new System.Drawing.Point(113, 200);
            this.tlp_S1_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_E.Name = "tlp_S1_E";
            this.tlp_S1_E.RowCount = 1;
            this.tlp_S1_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_E.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_E.TabIndex = 211;
            // 
            // Cb_S1_E
            // 
            this.Cb_S1_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_E.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_E.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_E.BorderWidth = 3;
            this.Cb_S1_E.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_S1_E.ButtonText = "";
            this.Cb_S1_E.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_S1_E.EndColor = System.Drawing.Color.White;
            this.Cb_S1_E.FlatAppearance.BorderSize = 0;
            this.Cb_S1_E.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_E.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_E.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_E.GradientAngle = 90;
            this.Cb_S1_E.IsChecked = false;
            this.Cb_S1_E.IsEnable = true;
            this.Cb_S1_E.IsReadAccessible = true;
            this.Cb_S1_E.IsVisible = true;
            this.Cb_S1_E.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_E.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_E.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_E.Name = "Cb_S1_E";
            this.Cb_S1_E.ShowButtontext = false;
            this.Cb_S1_E.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_E.StartColor = System.Drawing.Color.White;
            this.Cb_S1_E.TabIndex = 134;
            this.Cb_S1_E.Text = "SlotE_S1";
            this.Cb_S1_E.TextLocation_X = 4;
            this.Cb_S1_E.TextLocation_Y = 4;
            this.Cb_S1_E.Transparent1 = 250;
            this.Cb_S1_E.Transparent2 = 250;
            this.Cb_S1_E.UseVisualStyleBackColor = false;
            this.Cb_S1_E.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_E
            // 
            this.tlp_S1Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_E.BackColor = System.Drawing.Color.Black;
            this.tlp_S1Color_E.ColumnCount = 1;
            this.tlp_S1Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_E.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_E.Name = "tlp_S1Color_E";
            this.tlp_S1Color_E.RowCount = 1;
            this.tlp_S1Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_E.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_E.TabIndex = 130;
            // 
            // tlp_S1_F
            // 
            this.tlp_S1_F.ColumnCount = 2;
            this.tlp_S1_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_F.Controls.Add(this.Cb_S1_F, 0, 0);
            this.tlp_S1_F.Controls.Add(this.tlp_S1Color_F, 1, 0);
            this.tlp_S1_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_F.Location = new System.Drawing.Point(113, 240);
            this.tlp_S1_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_F.Name = "tlp_S1_F";
            this.tlp_S1_F.RowCount = 1;
            this.tlp_S1_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_F.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_F.TabIndex = 212;
            // 
            // Cb_S1_F
            // 
            this.Cb_S1_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_F.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_F.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_F.BorderWidth = 3;
            this.Cb_S1_F.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_S1_F.ButtonText = "";
            this.Cb_S1_F.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_S1_F.EndColor = System.Drawing.Color.White;
            this.Cb_S1_F.FlatAppearance.BorderSize = 0;
            this.Cb_S1_F.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_F.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_F.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_F.GradientAngle = 90;
            this.Cb_S1_F.IsChecked = false;
            this.Cb_S1_F.IsEnable = true;
            this.Cb_S1_F.IsReadAccessible = true;
            this.Cb_S1_F.IsVisible = true;
            this.Cb_S1_F.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_F.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_F.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_F.Name = "Cb_S1_F";
            this.Cb_S1_F.ShowButtontext = false;
            this.Cb_S1_F.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_F.StartColor = System.Drawing.Color.White;
            this.Cb_S1_F.TabIndex = 134;
            this.Cb_S1_F.Text = "SlotF_S1";
            this.Cb_S1_F.TextLocation_X = 4;
            this.Cb_S1_F.TextLocation_Y = 4;
            this.Cb_S1_F.Transparent1 = 250;
            this.Cb_S1_F.Transparent2 = 250;
            this.Cb_S1_F.UseVisualStyleBackColor = false;
            this.Cb_S1_F.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_F
            // 
            this.tlp_S1Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_F.BackColor = System.Drawing.Color.Green;
            this.tlp_S1Color_F.ColumnCount = 1;
            this.tlp_S1Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_F.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_F.Name = "tlp_S1Color_F";
            this.tlp_S1Color_F.RowCount = 1;
            this.tlp_S1Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_F.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_F.TabIndex = 130;
            // 
            // tlp_S1_H
            // 
            this.tlp_S1_H.ColumnCount = 2;
            this.tlp_S1_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_H.Controls.Add(this.Cb_S1_H, 0, 0);
            this.tlp_S1_H.Controls.Add(this.tlp_S1Color_H, 1, 0);
            this.tlp_S1_H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_H.Location = new System.Drawing.Point(113, 320);
            this.tlp_S1_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_H.Name = "tlp_S1_H";
            this.tlp_S1_H.RowCount = 1;
            this.tlp_S1_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_H.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_H.TabIndex = 214;
            // 
            // Cb_S1_H
            // 
            this.Cb_S1_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_H.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_H.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_H.BorderWidth = 3;
            this.Cb_S1_H.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_S1_H.ButtonText = "";
            this.Cb_S1_H.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_S1_H.EndColor = System.Drawing.Color.White;
            this.Cb_S1_H.FlatAppearance.BorderSize = 0;
            this.Cb_S1_H.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_H.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_H.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_H.GradientAngle = 90;
            this.Cb_S1_H.IsChecked = false;
            this.Cb_S1_H.IsEnable = true;
            this.Cb_S1_H.IsReadAccessible = true;
            this.Cb_S1_H.IsVisible = true;
            this.Cb_S1_H.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_H.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_H.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_H.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_H.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_H.Name = "Cb_S1_H";
            this.Cb_S1_H.ShowButtontext = false;
            this.Cb_S1_H.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_H.StartColor = System.Drawing.Color.White;
            this.Cb_S1_H.TabIndex = 134;
            this.Cb_S1_H.Text = "SlotH_S1";
            this.Cb_S1_H.TextLocation_X = 4;
            this.Cb_S1_H.TextLocation_Y = 4;
            this.Cb_S1_H.Transparent1 = 250;
            this.Cb_S1_H.Transparent2 = 250;
            this.Cb_S1_H.UseVisualStyleBackColor = false;
            this.Cb_S1_H.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_H
            // 
            this.tlp_S1Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_H.BackColor = System.Drawing.Color.Magenta;
            this.tlp_S1Color_H.ColumnCount = 1;
            this.tlp_S1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_H.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_H.Name = "tlp_S1Color_H";
            this.tlp_S1Color_H.RowCount = 1;
            this.tlp_S1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_H.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_H.TabIndex = 130;
            // 
            // tlp_S1_J
            // 
            this.tlp_S1_J.ColumnCount = 2;
            this.tlp_S1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_J.Controls.Add(this.Cb_S1_J, 0, 0);
            this.tlp_S1_J.Controls.Add(this.tlp_S1Color_J, 1, 0);
            this.tlp_S1_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_J.Location = new System.Drawing.Point(113, 400);
            this.tlp_S1_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_J.Name = "tlp_S1_J";
            this.tlp_S1_J.RowCount = 1;
            this.tlp_S1_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_J.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_J.TabIndex = 216;
            // 
            // Cb_S1_J
            // 
            this.Cb_S1_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_J.BorderWidth = 3;
            this.Cb_S1_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_S1_J.ButtonText = "";
            this.Cb_S1_J.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_S1_J.EndColor = System.Drawing.Color.White;
            this.Cb_S1_J.FlatAppearance.BorderSize = 0;
            this.Cb_S1_J.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_J.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_J.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_J.GradientAngle = 90;
            this.Cb_S1_J.IsChecked = false;
            this.Cb_S1_J.IsEnable = true;
            this.Cb_S1_J.IsReadAccessible = true;
            this.Cb_S1_J.IsVisible = true;
            this.Cb_S1_J.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_J.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_J.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_J.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_J.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_J.Name = "Cb_S1_J";
            this.Cb_S1_J.ShowButtontext = false;
            this.Cb_S1_J.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_J.StartColor = System.Drawing.Color.White;
            this.Cb_S1_J.TabIndex = 134;
            this.Cb_S1_J.Text = "SlotJ_S1";
            this.Cb_S1_J.TextLocation_X = 4;
            this.Cb_S1_J.TextLocation_Y = 4;
            this.Cb_S1_J.Transparent1 = 250;
            this.Cb_S1_J.Transparent2 = 250;
            this.Cb_S1_J.UseVisualStyleBackColor = false;
            this.Cb_S1_J.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_J
            // 
            this.tlp_S1Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_J.BackColor = System.Drawing.Color.DarkTurquoise;
            this.tlp_S1Color_J.ColumnCount = 1;
            this.tlp_S1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_J.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_J.Name = "tlp_S1Color_J";
            this.tlp_S1Color_J.RowCount = 1;
            this.tlp_S1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_J.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_J.TabIndex = 130;
            // 
            // tlp_D2_A
            // 
            this.tlp_D2_A.ColumnCount = 2;
            this.tlp_D2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_A.Controls.Add(this.Cb_D2_A, 0, 0);
            this.tlp_D2_A.Controls.Add(this.tlp_D2Color_A, 1, 0);
            this.tlp_D2_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_A.Location = new System.Drawing.Point(239, 40);
            this.tlp_D2_A.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_A.Name = "tlp_D2_A";
            this.tlp_D2_A.RowCount = 1;
            this.tlp_D2_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_A.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_A.TabIndex = 219;
            // 
            // Cb_D2_A
            // 
            this.Cb_D2_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_A.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_A.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_A.BorderWidth = 3;
            this.Cb_D2_A.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_D2_A.ButtonText = "";
            this.Cb_D2_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_D2_A.EndColor = System.Drawing.Color.White;
            this.Cb_D2_A.FlatAppearance.BorderSize = 0;
            this.Cb_D2_A.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_A.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_A.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_A.GradientAngle = 90;
            this.Cb_D2_A.IsChecked = false;
            this.Cb_D2_A.IsEnable = true;
            this.Cb_D2_A.IsReadAccessible = true;
            this.Cb_D2_A.IsVisible = true;
            this.Cb_D2_A.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_A.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_A.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_A.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_A.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_A.Name = "Cb_D2_A";
            this.Cb_D2_A.ShowButtontext = false;
            this.Cb_D2_A.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_A.StartColor = System.Drawing.Color.White;
            this.Cb_D2_A.TabIndex = 132;
            this.Cb_D2_A.Text = "SlotA_D2";
            this.Cb_D2_A.TextLocation_X = 4;
            this.Cb_D2_A.TextLocation_Y = 4;
            this.Cb_D2_A.Transparent1 = 250;
            this.Cb_D2_A.Transparent2 = 250;
            this.Cb_D2_A.UseVisualStyleBackColor = false;
            this.Cb_D2_A.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_A
            // 
            this.tlp_D2Color_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_A.BackColor = System.Drawing.Color.DodgerBlue;
            this.tlp_D2Color_A.ColumnCount = 1;
            this.tlp_D2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_A.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_A.Name = "tlp_D2Color_A";
            this.tlp_D2Color_A.RowCount = 1;
            this.tlp_D2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_A.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_A.TabIndex = 130;
            // 
            // tlp_D2_B
            // 
            this.tlp_D2_B.ColumnCount = 2;
            this.tlp_D2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_B.Controls.Add(this.Cb_D2_B, 0, 0);
            this.tlp_D2_B.Controls.Add(this.tlp_D2Color_B, 1, 0);
            this.tlp_D2_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_B.Location = new System.Drawing.Point(239, 80);
            this.tlp_D2_B.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_B.Name = "tlp_D2_B";
            this.tlp_D2_B.RowCount = 1;
            this.tlp_D2_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_B.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_B.TabIndex = 220;
            // 
            // Cb_D2_B
            // 
            this.Cb_D2_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_B.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_B.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_B.BorderWidth = 3;
            this.Cb_D2_B.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_D2_B.ButtonText = "";
            this.Cb_D2_B.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_D2_B.EndColor = System.Drawing.Color.White;
            this.Cb_D2_B.FlatAppearance.BorderSize = 0;
            this.Cb_D2_B.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_B.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_B.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_B.GradientAngle = 90;
            this.Cb_D2_B.IsChecked = false;
            this.Cb_D2_B.IsEnable = true;
            this.Cb_D2_B.IsReadAccessible = true;
            this.Cb_D2_B.IsVisible = true;
            this.Cb_D2_B.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_B.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_B.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_B.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_B.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_B.Name = "Cb_D2_B";
            this.Cb_D2_B.ShowButtontext = false;
            this.Cb_D2_B.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_B.StartColor = System.Drawing.Color.White;
            this.Cb_D2_B.TabIndex = 134;
            this.Cb_D2_B.Text = "SlotB_D2";
            this.Cb_D2_B.TextLocation_X = 4;
            this.Cb_D2_B.TextLocation_Y = 4;
            this.Cb_D2_B.Transparent1 = 250;
            this.Cb_D2_B.Transparent2 = 250;
            this.Cb_D2_B.UseVisualStyleBackColor = false;
            this.Cb_D2_B.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_B
            // 
            this.tlp_D2Color_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_B.BackColor = System.Drawing.Color.Indigo;
            this.tlp_D2Color_B.ColumnCount = 1;
            this.tlp_D2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_B.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_B.Name = "tlp_D2Color_B";
            this.tlp_D2Color_B.RowCount = 1;
            this.tlp_D2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_B.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_B.TabIndex = 130;
            // 
            // tlp_D2_C
            // 
            this.tlp_D2_C.ColumnCount = 2;
            this.tlp_D2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_C.Controls.Add(this.Cb_D2_C, 0, 0);
            this.tlp_D2_C.Controls.Add(this.tlp_D2Color_C, 1, 0);
            this.tlp_D2_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_C.Location = new System.Drawing.Point(239, 120);
            this.tlp_D2_C.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_C.Name = "tlp_D2_C";
            this.tlp_D2_C.RowCount = 1;
            this.tlp_D2_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_C.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_C.TabIndex = 221;
            // 
            // Cb_D2_C
            // 
            this.Cb_D2_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_C.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_C.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_C.BorderWidth = 3;
            this.Cb_D2_C.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_D2_C.ButtonText = "";
            this.Cb_D2_C.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_D2_C.EndColor = System.Drawing.Color.White;
            this.Cb_D2_C.FlatAppearance.BorderSize = 0;
            this.Cb_D2_C.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_C.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_C.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_C.GradientAngle = 90;
            this.Cb_D2_C.IsChecked = false;
            this.Cb_D2_C.IsEnable = true;
            this.Cb_D2_C.IsReadAccessible = true;
            this.Cb_D2_C.IsVisible = true;
            this.Cb_D2_C.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_C.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_C.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_C.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_C.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_C.Name = "Cb_D2_C";
            this.Cb_D2_C.ShowButtontext = false;
            this.Cb_D2_C.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_C.StartColor = System.Drawing.Color.White;
            this.Cb_D2_C.TabIndex = 134;
            this.Cb_D2_C.Text = "SlotC_D2";
            this.Cb_D2_C.TextLocation_X = 4;
            this.Cb_D2_C.TextLocation_Y = 4;
            this.Cb_D2_C.Transparent1 = 250;
            this.Cb_D2_C.Transparent2 = 250;
            this.Cb_D2_C.UseVisualStyleBackColor = false;
            this.Cb_D2_C.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_C
            // 
            this.tlp_D2Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_C.BackColor = System.Drawing.Color.DarkSalmon;
            this.tlp_D2Color_C.ColumnCount = 1;
            this.tlp_D2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_C.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_C.Name = "tlp_D2Color_C";
            this.tlp_D2Color_C.RowCount = 1;
            this.tlp_D2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_C.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_C.TabIndex = 130;
            // 
            // tlp_D2_E
            // 
            this.tlp_D2_E.ColumnCount = 2;
            this.tlp_D2_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_E.Controls.Add(this.Cb_D2_E, 0, 0);
            this.tlp_D2_E.Controls.Add(this.tlp_D2Color_E, 1, 0);
            this.tlp_D2_E.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_E.Location = new System.Drawing.Point(239, 200);
            this.tlp_D2_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_E.Name = "tlp_D2_E";
            this.tlp_D2_E.RowCount = 1;
            this.tlp_D2_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_E.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_E.TabIndex = 223;
            // 
            // Cb_D2_E
            // 
            this.Cb_D2_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_E.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_E.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_E.BorderWidth = 3;
            this.Cb_D2_E.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_D2_E.ButtonText = "";
            this.Cb_D2_E.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_D2_E.EndColor = System.Drawing.Color.White;
            this.Cb_D2_E.FlatAppearance.BorderSize = 0;
            this.Cb_D2_E.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_E.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_E.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_E.GradientAngle = 90;
            this.Cb_D2_E.IsChecked = false;
            this.Cb_D2_E.IsEnable = true;
            this.Cb_D2_E.IsReadAccessible = true;
            this.Cb_D2_E.IsVisible = true;
            this.Cb_D2_E.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_E.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_E.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_E.Name = "Cb_D2_E";
            this.Cb_D2_E.ShowButtontext = false;
            this.Cb_D2_E.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_E.StartColor = System.Drawing.Color.White;
            this.Cb_D2_E.TabIndex = 134;
            this.Cb_D2_E.Text = "SlotE_D2";
            this.Cb_D2_E.TextLocation_X = 4;
            this.Cb_D2_E.TextLocation_Y = 4;
            this.Cb_D2_E.Transparent1 = 250;
            this.Cb_D2_E.Transparent2 = 250;
            this.Cb_D2_E.UseVisualStyleBackColor = false;
            this.Cb_D2_E.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_E
            // 
            this.tlp_D2Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_E.BackColor = System.Drawing.Color.DarkMagenta;
            this.tlp_D2Color_E.ColumnCount = 1;
            this.tlp_D2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_E.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_E.Name = "tlp_D2Color_E";
            this.tlp_D2Color_E.RowCount = 1;
            this.tlp_D2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_E.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_E.TabIndex = 130;
            // 
            // tlp_D2_F
            // 
            this.tlp_D2_F.ColumnCount = 2;
            this.tlp_D2_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_F.Controls.Add(this.Cb_D2_F, 0, 0);
            this.tlp_D2_F.Controls.Add(this.tlp_D2Color_F, 1, 0);
            this.tlp_D2_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_F.Location = new System.Drawing.Point(239, 240);
            this.tlp_D2_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_F.Name = "tlp_D2_F";
            this.tlp_D2_F.RowCount = 1;
            this.tlp_D2_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_F.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_F.TabIndex = 224;
            // 
            // Cb_D2_F
            // 
            this.Cb_D2_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_F.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_F.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_F.BorderWidth = 3;
            this.Cb_D2_F.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_D2_F.ButtonText = "";
            this.Cb_D2_F.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_D2_F.EndColor = System.Drawing.Color.White;
            this.Cb_D2_F.FlatAppearance.BorderSize = 0;
            this.Cb_D2_F.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_F.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_F.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_F.GradientAngle = 90;
            this.Cb_D2_F.IsChecked = false;
            this.Cb_D2_F.IsEnable = true;
            this.Cb_D2_F.IsReadAccessible = true;
            this.Cb_D2_F.IsVisible = true;
            this.Cb_D2_F.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_F.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_F.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_F.Name = "Cb_D2_F";
            this.Cb_D2_F.ShowButtontext = false;
            this.Cb_D2_F.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_F.StartColor = System.Drawing.Color.White;
            this.Cb_D2_F.TabIndex = 134;
            this.Cb_D2_F.Text = "SlotF_D2";
            this.Cb_D2_F.TextLocation_X = 4;
            this.Cb_D2_F.TextLocation_Y = 4;
            this.Cb_D2_F.Transparent1 = 250;
            this.Cb_D2_F.Transparent2 = 250;
            this.Cb_D2_F.UseVisualStyleBackColor = false;
            this.Cb_D2_F.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_F
            // 
            this.tlp_D2Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_F.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.tlp_D2Color_F.ColumnCount = 1;
            this.tlp_D2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_F.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_F.Name = "tlp_D2Color_F";
            this.tlp_D2Color_F.RowCount = 1;
            this.tlp_D2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_F.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_F.TabIndex = 130;
            // 
            // tlp_D2_G
            // 
            this.tlp_D2_G.ColumnCount = 2;
            this.tlp_D2_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_G.Controls.Add(this.Cb_D2_G, 0, 0);
            this.tlp_D2_G.Controls.Add(this.tlp_D2Color_G, 1, 0);
            this.tlp_D2_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_G.Location = new System.Drawing.Point(239, 280);
            this.tlp_D2_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_G.Name = "tlp_D2_G";
            this.tlp_D2_G.RowCount = 1;
            this.tlp_D2_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_G.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_G.TabIndex = 225;
            // 
            // Cb_D2_G
            // 
            this.Cb_D2_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_G.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_G.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_G.BorderWidth = 3;
            this.Cb_D2_G.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_D2_G.ButtonText = "";
            this.Cb_D2_G.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_D2_G.EndColor = System.Drawing.Color.White;
            this.Cb_D2_G.FlatAppearance.BorderSize = 0;
            this.Cb_D2_G.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_G.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_G.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_G.GradientAngle = 90;
            this.Cb_D2_G.IsChecked = false;
            this.Cb_D2_G.IsEnable = true;
            this.Cb_D2_G.IsReadAccessible = true;
            this.Cb_D2_G.IsVisible = true;
            this.Cb_D2_G.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_G.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_G.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_G.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_G.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_G.Name = "Cb_D2_G";
            this.Cb_D2_G.ShowButtontext = false;
            this.Cb_D2_G.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_G.StartColor = System.Drawing.Color.White;
            this.Cb_D2_G.TabIndex = 134;
            this.Cb_D2_G.Text = "SlotG_D2";
            this.Cb_D2_G.TextLocation_X = 4;
            this.Cb_D2_G.TextLocation_Y = 4;
            this.Cb_D2_G.Transparent1 = 250;
            this.Cb_D2_G.Transparent2 = 250;
            this.Cb_D2_G.UseVisualStyleBackColor = false;
            this.Cb_D2_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_G
            // 
            this.tlp_D2Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_G.BackColor = System.Drawing.Color.BlueViolet;
            this.tlp_D2Color_G.ColumnCount = 1;
            this.tlp_D2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_G.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_G.Name = "tlp_D2Color_G";
            this.tlp_D2Color_G.RowCount = 1;
            this.tlp_D2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_G.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_G.TabIndex = 130;
            // 
            // tlp_S1_G
            // 
            this.tlp_S1_G.ColumnCount = 2;
            this.tlp_S1_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_G.Controls.Add(this.Cb_S1_G, 0, 0);
            this.tlp_S1_G.Controls.Add(this.tlp_S1Color_G, 1, 0);
            this.tlp_S1_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_G.Location = new System.Drawing.Point(113, 280);
            this.tlp_S1_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_G.Name = "tlp_S1_G";
            this.tlp_S1_G.RowCount = 1;
            this.tlp_S1_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_G.Size = new System.Drawing.Size(63, 40);
            this.tlp_S1_G.TabIndex = 213;
            // 
            // Cb_S1_G
            // 
            this.Cb_S1_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S1_G.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_G.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S1_G.BorderWidth = 3;
            this.Cb_S1_G.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_S1_G.ButtonText = "";
            this.Cb_S1_G.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_S1_G.EndColor = System.Drawing.Color.White;
            this.Cb_S1_G.FlatAppearance.BorderSize = 0;
            this.Cb_S1_G.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_G.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_S1_G.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_S1_G.GradientAngle = 90;
            this.Cb_S1_G.IsChecked = false;
            this.Cb_S1_G.IsEnable = true;
            this.Cb_S1_G.IsReadAccessible = true;
            this.Cb_S1_G.IsVisible = true;
            this.Cb_S1_G.Location = new System.Drawing.Point(7, 12);
            this.Cb_S1_G.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S1_G.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S1_G.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S1_G.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S1_G.Name = "Cb_S1_G";
            this.Cb_S1_G.ShowButtontext = false;
            this.Cb_S1_G.Size = new System.Drawing.Size(16, 16);
            this.Cb_S1_G.StartColor = System.Drawing.Color.White;
            this.Cb_S1_G.TabIndex = 134;
            this.Cb_S1_G.Text = "SlotG_S1";
            this.Cb_S1_G.TextLocation_X = 4;
            this.Cb_S1_G.TextLocation_Y = 4;
            this.Cb_S1_G.Transparent1 = 250;
            this.Cb_S1_G.Transparent2 = 250;
            this.Cb_S1_G.UseVisualStyleBackColor = false;
            this.Cb_S1_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_S1Color_G
            // 
            this.tlp_S1Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_G.BackColor = System.Drawing.Color.IndianRed;
            this.tlp_S1Color_G.ColumnCount = 1;
            this.tlp_S1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_G.Location = new System.Drawing.Point(40, 17);
            this.tlp_S1Color_G.Name = "tlp_S1Color_G";
            this.tlp_S1Color_G.RowCount = 1;
            this.tlp_S1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_G.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_G.TabIndex = 130;
            // 
            // tlp_D2_H
            // 
            this.tlp_D2_H.ColumnCount = 2;
            this.tlp_D2_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_H.Controls.Add(this.Cb_D2_H, 0, 0);
            this.tlp_D2_H.Controls.Add(this.tlp_D2Color_H, 1, 0);
            this.tlp_D2_H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_H.Location = new System.Drawing.Point(239, 320);
            this.tlp_D2_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_H.Name = "tlp_D2_H";
            this.tlp_D2_H.RowCount = 1;
            this.tlp_D2_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_H.Size = new System.Drawing.Size(63, 40);
            this.tlp_D2_H.TabIndex = 226;
            // 
            // Cb_D2_H
            // 
            this.Cb_D2_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_H.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_H.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_H.BorderWidth = 3;
            this.Cb_D2_H.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.Cb_D2_H.ButtonText = "";
            this.Cb_D2_H.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Unchecked;
            this.Cb_D2_H.EndColor = System.Drawing.Color.White;
            this.Cb_D2_H.FlatAppearance.BorderSize = 0;
            this.Cb_D2_H.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_H.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_H.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_D2_H.GradientAngle = 90;
            this.Cb_D2_H.IsChecked = false;
            this.Cb_D2_H.IsEnable = true;
            this.Cb_D2_H.IsReadAccessible = true;
            this.Cb_D2_H.IsVisible = true;
            this.Cb_D2_H.Location = new System.Drawing.Point(7, 12);
            this.Cb_D2_H.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_H.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_H.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_H.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_H.Name = "Cb_D2_H";
            this.Cb_D2_H.ShowButtontext = false;
            this.Cb_D2_H.Size = new System.Drawing.Size(16, 16);
            this.Cb_D2_H.StartColor = System.Drawing.Color.White;
            this.Cb_D2_H.TabIndex = 134;
            this.Cb_D2_H.Text = "SlotH_D2";
            this.Cb_D2_H.TextLocation_X = 4;
            this.Cb_D2_H.TextLocation_Y = 4;
            this.Cb_D2_H.Transparent1 = 250;
            this.Cb_D2_H.Transparent2 = 250;
            this.Cb_D2_H.UseVisualStyleBackColor = false;
            this.Cb_D2_H.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // tlp_D2Color_H
            // 
            this.tlp_D2Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_H.BackColor = System.Drawing.Color.DarkSlateGray;
            this.tlp_D2Color_H.ColumnCount = 1;
            this.tlp_D2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_H.Location = new System.Drawing.Point(40, 17);
            this.tlp_D2Color_H.Name = "tlp_D2Color_H";
            this.tlp_D2Color_H.RowCount = 1;
            this.tlp_D2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_H.Size = new System.Drawing.Size(14, 6);
            this.tlp_D2Color_H.TabIndex = 130;
            // 
            // tlp_S1_I
            // 
            this.tlp_S1_I.ColumnCount = 2;
        }
    }
}
