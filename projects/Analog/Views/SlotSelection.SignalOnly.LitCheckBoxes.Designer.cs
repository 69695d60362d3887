namespace Analog.Views
{
    public partial class SlotSelection : MetroFramework.Forms.MetroForm
    {
        private void InitializeComponentPart4()
        {
            this.tlp_S2_C.Controls.Add(this.Cb_S2_C, 0, 0);
            this.tlp_S2_C.Controls.Add(this.tlp_S2Color_C, 1, 0);
            this.tlp_S2_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_C.Location = new System.Drawing.Point(169, 150);
            this.tlp_S2_C.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_C.Name = "tlp_S2_C";
            this.tlp_S2_C.RowCount = 1;
            this.tlp_S2_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_C.Size = new System.Drawing.Size(94, 50);
            this.tlp_S2_C.TabIndex = 233;
            // 
            // tlp_S2Color_C
            // 
            this.tlp_S2Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_C.BackColor = System.Drawing.Color.DarkGray;
            this.tlp_S2Color_C.ColumnCount = 1;
            this.tlp_S2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_C.Location = new System.Drawing.Point(63, 22);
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
            this.tlp_S2_D.Location = new System.Drawing.Point(169, 200);
            this.tlp_S2_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_D.Name = "tlp_S2_D";
            this.tlp_S2_D.RowCount = 1;
            this.tlp_S2_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_D.Size = new System.Drawing.Size(94, 50);
            this.tlp_S2_D.TabIndex = 234;
            // 
            // tlp_S2Color_D
            // 
            this.tlp_S2Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_D.BackColor = System.Drawing.Color.LightBlue;
            this.tlp_S2Color_D.ColumnCount = 1;
            this.tlp_S2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_D.Location = new System.Drawing.Point(63, 22);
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
            this.tlp_D2_D.Location = new System.Drawing.Point(169, 200);
            this.tlp_D2_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_D.Name = "tlp_D2_D";
            this.tlp_D2_D.RowCount = 1;
            this.tlp_D2_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_D.Size = new System.Drawing.Size(1, 50);
            this.tlp_D2_D.TabIndex = 222;
            // 
            // tlp_D2Color_D
            // 
            this.tlp_D2Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_D.BackColor = System.Drawing.Color.DarkOrange;
            this.tlp_D2Color_D.ColumnCount = 1;
            this.tlp_D2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_D.Location = new System.Drawing.Point(3, 22);
            this.tlp_D2Color_D.Name = "tlp_D2Color_D";
            this.tlp_D2Color_D.RowCount = 1;
            this.tlp_D2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_D.Size = new System.Drawing.Size(1, 6);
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
            this.tlp_S2_E.Location = new System.Drawing.Point(169, 250);
            this.tlp_S2_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_E.Name = "tlp_S2_E";
            this.tlp_S2_E.RowCount = 1;
            this.tlp_S2_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_E.Size = new System.Drawing.Size(94, 1);
            this.tlp_S2_E.TabIndex = 235;
            // 
            // tlp_S2Color_E
            // 
            this.tlp_S2Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_E.BackColor = System.Drawing.Color.DarkSlateGray;
            this.tlp_S2Color_E.ColumnCount = 1;
            this.tlp_S2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_E.Location = new System.Drawing.Point(63, 3);
            this.tlp_S2Color_E.Name = "tlp_S2Color_E";
            this.tlp_S2Color_E.RowCount = 1;
            this.tlp_S2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S2Color_E.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S2_F.Location = new System.Drawing.Point(169, 250);
            this.tlp_S2_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_F.Name = "tlp_S2_F";
            this.tlp_S2_F.RowCount = 1;
            this.tlp_S2_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_F.Size = new System.Drawing.Size(94, 1);
            this.tlp_S2_F.TabIndex = 236;
            // 
            // tlp_S2Color_F
            // 
            this.tlp_S2Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_F.BackColor = System.Drawing.Color.BlueViolet;
            this.tlp_S2Color_F.ColumnCount = 1;
            this.tlp_S2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_F.Location = new System.Drawing.Point(63, 3);
            this.tlp_S2Color_F.Name = "tlp_S2Color_F";
            this.tlp_S2Color_F.RowCount = 1;
            this.tlp_S2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S2Color_F.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S2_G.Location = new System.Drawing.Point(169, 250);
            this.tlp_S2_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_G.Name = "tlp_S2_G";
            this.tlp_S2_G.RowCount = 1;
            this.tlp_S2_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_G.Size = new System.Drawing.Size(94, 1);
            this.tlp_S2_G.TabIndex = 237;
            // 
            // tlp_S2Color_G
            // 
            this.tlp_S2Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_G.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.tlp_S2Color_G.ColumnCount = 1;
            this.tlp_S2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_G.Location = new System.Drawing.Point(63, 3);
            this.tlp_S2Color_G.Name = "tlp_S2Color_G";
            this.tlp_S2Color_G.RowCount = 1;
            this.tlp_S2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S2Color_G.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S2_H.Location = new System.Drawing.Point(169, 250);
            this.tlp_S2_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_H.Name = "tlp_S2_H";
            this.tlp_S2_H.RowCount = 1;
            this.tlp_S2_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_H.Size = new System.Drawing.Size(94, 1);
            this.tlp_S2_H.TabIndex = 238;
            // 
            // tlp_S2Color_H
            // 
            this.tlp_S2Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_H.BackColor = System.Drawing.Color.DarkMagenta;
            this.tlp_S2Color_H.ColumnCount = 1;
            this.tlp_S2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_H.Location = new System.Drawing.Point(63, 3);
            this.tlp_S2Color_H.Name = "tlp_S2Color_H";
            this.tlp_S2Color_H.RowCount = 1;
            this.tlp_S2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S2Color_H.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S2_I.Location = new System.Drawing.Point(169, 250);
            this.tlp_S2_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_I.Name = "tlp_S2_I";
            this.tlp_S2_I.RowCount = 1;
            this.tlp_S2_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_I.Size = new System.Drawing.Size(94, 1);
            this.tlp_S2_I.TabIndex = 239;
            // 
            // tlp_S2Color_I
            // 
            this.tlp_S2Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_I.BackColor = System.Drawing.Color.DarkOrange;
            this.tlp_S2Color_I.ColumnCount = 1;
            this.tlp_S2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_I.Location = new System.Drawing.Point(63, 3);
            this.tlp_S2Color_I.Name = "tlp_S2Color_I";
            this.tlp_S2Color_I.RowCount = 1;
            this.tlp_S2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S2Color_I.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_D2_I.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_I.Name = "tlp_D2_I";
            this.tlp_D2_I.RowCount = 1;
            this.tlp_D2_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_I.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_I.TabIndex = 227;
            // 
            // tlp_D2Color_I
            // 
            this.tlp_D2Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_I.BackColor = System.Drawing.Color.DarkTurquoise;
            this.tlp_D2Color_I.ColumnCount = 1;
            this.tlp_D2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_I.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_I.Name = "tlp_D2Color_I";
            this.tlp_D2Color_I.RowCount = 1;
            this.tlp_D2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_I.Size = new System.Drawing.Size(1, 1);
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
            this.tlp_S2_J.Location = new System.Drawing.Point(169, 250);
            this.tlp_S2_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_J.Name = "tlp_S2_J";
            this.tlp_S2_J.RowCount = 1;
            this.tlp_S2_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_J.Size = new System.Drawing.Size(94, 1);
            this.tlp_S2_J.TabIndex = 240;
            // 
            // tlp_S2Color_J
            // 
            this.tlp_S2Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_J.BackColor = System.Drawing.Color.DarkSalmon;
            this.tlp_S2Color_J.ColumnCount = 1;
            this.tlp_S2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_J.Location = new System.Drawing.Point(63, 3);
            this.tlp_S2Color_J.Name = "tlp_S2Color_J";
            this.tlp_S2Color_J.RowCount = 1;
            this.tlp_S2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S2Color_J.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S2_K.Location = new System.Drawing.Point(169, 250);
            this.tlp_S2_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_K.Name = "tlp_S2_K";
            this.tlp_S2_K.RowCount = 1;
            this.tlp_S2_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_K.Size = new System.Drawing.Size(94, 1);
            this.tlp_S2_K.TabIndex = 241;
            // 
            // tlp_S2Color_K
            // 
            this.tlp_S2Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_K.BackColor = System.Drawing.Color.Indigo;
            this.tlp_S2Color_K.ColumnCount = 1;
            this.tlp_S2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_K.Location = new System.Drawing.Point(63, 3);
            this.tlp_S2Color_K.Name = "tlp_S2Color_K";
            this.tlp_S2Color_K.RowCount = 1;
            this.tlp_S2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S2Color_K.Size = new System.Drawing.Size(14, 1);
            this.tlp_S2Color_K.TabIndex = 130;
            // 
            // lbl_L1
            // 
            this.lbl_L1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_L1.Enabled = false;
            this.lbl_L1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_L1.Location = new System.Drawing.Point(169, 15);
            this.lbl_L1.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_L1.Name = "lbl_L1";
            this.lbl_L1.Size = new System.Drawing.Size(1, 19);
            this.lbl_L1.TabIndex = 89;
            this.lbl_L1.Text = "L1";
            this.lbl_L1.UseCustomBackColor = true;
            this.lbl_L1.UseCustomForeColor = true;
            // 
            // Cb_L2_L
            // 
            this.Cb_L2_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_L.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_L.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_L.BorderWidth = 3;
            this.Cb_L2_L.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
            this.Cb_L2_L.ButtonText = "";
            this.Cb_L2_L.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_L.EndColor = System.Drawing.Color.White;
            this.Cb_L2_L.FlatAppearance.BorderSize = 0;
            this.Cb_L2_L.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_L.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_L.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_L.GradientAngle = 90;
            this.Cb_L2_L.IsChecked = false;
            this.Cb_L2_L.IsEnable = true;
            this.Cb_L2_L.IsReadAccessible = true;
            this.Cb_L2_L.IsVisible = true;
            this.Cb_L2_L.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_L.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_L.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_L.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_L.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_L.Name = "Cb_L2_L";
            this.Cb_L2_L.ShowButtontext = false;
            this.Cb_L2_L.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_L.StartColor = System.Drawing.Color.White;
            this.Cb_L2_L.TabIndex = 135;
            this.Cb_L2_L.Text = "SlotL_L2";
            this.Cb_L2_L.TextLocation_X = 0;
            this.Cb_L2_L.TextLocation_Y = 0;
            this.Cb_L2_L.Transparent1 = 250;
            this.Cb_L2_L.Transparent2 = 250;
            this.Cb_L2_L.UseVisualStyleBackColor = false;
            this.Cb_L2_L.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_K
            // 
            this.Cb_L2_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_K.BorderWidth = 3;
            this.Cb_L2_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
            this.Cb_L2_K.ButtonText = "";
            this.Cb_L2_K.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_K.EndColor = System.Drawing.Color.White;
            this.Cb_L2_K.FlatAppearance.BorderSize = 0;
            this.Cb_L2_K.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_K.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_K.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_K.GradientAngle = 90;
            this.Cb_L2_K.IsChecked = false;
            this.Cb_L2_K.IsEnable = true;
            this.Cb_L2_K.IsReadAccessible = true;
            this.Cb_L2_K.IsVisible = true;
            this.Cb_L2_K.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_K.Name = "Cb_L2_K";
            this.Cb_L2_K.ShowButtontext = false;
            this.Cb_L2_K.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_K.StartColor = System.Drawing.Color.White;
            this.Cb_L2_K.TabIndex = 135;
            this.Cb_L2_K.Text = "SlotK_L2";
            this.Cb_L2_K.TextLocation_X = 0;
            this.Cb_L2_K.TextLocation_Y = 0;
            this.Cb_L2_K.Transparent1 = 250;
            this.Cb_L2_K.Transparent2 = 250;
            this.Cb_L2_K.UseVisualStyleBackColor = false;
            this.Cb_L2_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_J
            // 
            this.Cb_L2_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_J.BorderWidth = 3;
            this.Cb_L2_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
            this.Cb_L2_J.ButtonText = "";
            this.Cb_L2_J.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_J.EndColor = System.Drawing.Color.White;
            this.Cb_L2_J.FlatAppearance.BorderSize = 0;
            this.Cb_L2_J.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_J.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_J.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_J.GradientAngle = 90;
            this.Cb_L2_J.IsChecked = false;
            this.Cb_L2_J.IsEnable = true;
            this.Cb_L2_J.IsReadAccessible = true;
            this.Cb_L2_J.IsVisible = true;
            this.Cb_L2_J.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_J.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_J.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_J.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_J.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_J.Name = "Cb_L2_J";
            this.Cb_L2_J.ShowButtontext = false;
            this.Cb_L2_J.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_J.StartColor = System.Drawing.Color.White;
            this.Cb_L2_J.TabIndex = 135;
            this.Cb_L2_J.Text = "SlotJ_L2";
            this.Cb_L2_J.TextLocation_X = 0;
            this.Cb_L2_J.TextLocation_Y = 0;
            this.Cb_L2_J.Transparent1 = 250;
            this.Cb_L2_J.Transparent2 = 250;
            this.Cb_L2_J.UseVisualStyleBackColor = false;
            this.Cb_L2_J.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_I
            // 
            this.Cb_L2_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_I.BorderWidth = 3;
            this.Cb_L2_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
            this.Cb_L2_I.ButtonText = "";
            this.Cb_L2_I.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_I.EndColor = System.Drawing.Color.White;
            this.Cb_L2_I.FlatAppearance.BorderSize = 0;
            this.Cb_L2_I.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_I.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_I.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_I.GradientAngle = 90;
            this.Cb_L2_I.IsChecked = false;
            this.Cb_L2_I.IsEnable = true;
            this.Cb_L2_I.IsReadAccessible = true;
            this.Cb_L2_I.IsVisible = true;
            this.Cb_L2_I.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_I.Name = "Cb_L2_I";
            this.Cb_L2_I.ShowButtontext = false;
            this.Cb_L2_I.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_I.StartColor = System.Drawing.Color.White;
            this.Cb_L2_I.TabIndex = 135;
            this.Cb_L2_I.Text = "SlotI_L2";
            this.Cb_L2_I.TextLocation_X = 0;
            this.Cb_L2_I.TextLocation_Y = 0;
            this.Cb_L2_I.Transparent1 = 250;
            this.Cb_L2_I.Transparent2 = 250;
            this.Cb_L2_I.UseVisualStyleBackColor = false;
            this.Cb_L2_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_H
            // 
            this.Cb_L2_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_H.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_H.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_H.BorderWidth = 3;
            this.Cb_L2_H.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
            this.Cb_L2_H.ButtonText = "";
            this.Cb_L2_H.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_H.EndColor = System.Drawing.Color.White;
            this.Cb_L2_H.FlatAppearance.BorderSize = 0;
            this.Cb_L2_H.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_H.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_H.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_H.GradientAngle = 90;
            this.Cb_L2_H.IsChecked = false;
            this.Cb_L2_H.IsEnable = true;
            this.Cb_L2_H.IsReadAccessible = true;
            this.Cb_L2_H.IsVisible = true;
            this.Cb_L2_H.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_H.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_H.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_H.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_H.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_H.Name = "Cb_L2_H";
            this.Cb_L2_H.ShowButtontext = false;
            this.Cb_L2_H.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_H.StartColor = System.Drawing.Color.White;
            this.Cb_L2_H.TabIndex = 135;
            this.Cb_L2_H.Text = "SlotH_L2";
            this.Cb_L2_H.TextLocation_X = 0;
            this.Cb_L2_H.TextLocation_Y = 0;
            this.Cb_L2_H.Transparent1 = 250;
            this.Cb_L2_H.Transparent2 = 250;
            this.Cb_L2_H.UseVisualStyleBackColor = false;
            this.Cb_L2_H.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_G
            // 
            this.Cb_L2_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_G.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_G.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_G.BorderWidth = 3;
            this.Cb_L2_G.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
            this.Cb_L2_G.ButtonText = "";
            this.Cb_L2_G.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.UnChecked;
            this.Cb_L2_G.EndColor = System.Drawing.Color.White;
            this.Cb_L2_G.FlatAppearance.BorderSize = 0;
            this.Cb_L2_G.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_G.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_G.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cb_L2_G.GradientAngle = 90;
            this.Cb_L2_G.IsChecked = false;
            this.Cb_L2_G.IsEnable = true;
            this.Cb_L2_G.IsReadAccessible = true;
            this.Cb_L2_G.IsVisible = true;
            this.Cb_L2_G.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_G.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_G.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_G.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_G.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_G.Name = "Cb_L2_G";
            this.Cb_L2_G.ShowButtontext = false;
            this.Cb_L2_G.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_G.StartColor = System.Drawing.Color.White;
            this.Cb_L2_G.TabIndex = 135;
            this.Cb_L2_G.Text = "SlotG_L2";
            this.Cb_L2_G.TextLocation_X = 0;
            this.Cb_L2_G.TextLocation_Y = 0;
            this.Cb_L2_G.Transparent1 = 250;
            this.Cb_L2_G.Transparent2 = 250;
            this.Cb_L2_G.UseVisualStyleBackColor = false;
            this.Cb_L2_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_F
            // 
            this.Cb_L2_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_F.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_F.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_F.BorderWidth = 3;
            this.Cb_L2_F.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L2_F.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_F.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_F.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_F.Name = "Cb_L2_F";
            this.Cb_L2_F.ShowButtontext = false;
            this.Cb_L2_F.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_F.StartColor = System.Drawing.Color.White;
            this.Cb_L2_F.TabIndex = 135;
            this.Cb_L2_F.Text = "SlotF_L2";
            this.Cb_L2_F.TextLocation_X = 0;
            this.Cb_L2_F.TextLocation_Y = 0;
            this.Cb_L2_F.Transparent1 = 250;
            this.Cb_L2_F.Transparent2 = 250;
            this.Cb_L2_F.UseVisualStyleBackColor = false;
            this.Cb_L2_F.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_E
            // 
            this.Cb_L2_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_E.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_E.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_E.BorderWidth = 3;
            this.Cb_L2_E.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L2_E.Location = new System.Drawing.Point(3, 3);
            this.Cb_L2_E.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_E.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_E.Name = "Cb_L2_E";
            this.Cb_L2_E.ShowButtontext = false;
            this.Cb_L2_E.Size = new System.Drawing.Size(1, 1);
            this.Cb_L2_E.StartColor = System.Drawing.Color.White;
            this.Cb_L2_E.TabIndex = 135;
            this.Cb_L2_E.Text = "SlotE_L2";
            this.Cb_L2_E.TextLocation_X = 0;
            this.Cb_L2_E.TextLocation_Y = 0;
            this.Cb_L2_E.Transparent1 = 250;
            this.Cb_L2_E.Transparent2 = 250;
            this.Cb_L2_E.UseVisualStyleBackColor = false;
            this.Cb_L2_E.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_D
            // 
            this.Cb_L2_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_D.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_D.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_D.BorderWidth = 3;
            this.Cb_L2_D.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L2_D.Location = new System.Drawing.Point(3, 17);
            this.Cb_L2_D.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_D.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_D.Name = "Cb_L2_D";
            this.Cb_L2_D.ShowButtontext = false;
            this.Cb_L2_D.Size = new System.Drawing.Size(1, 16);
            this.Cb_L2_D.StartColor = System.Drawing.Color.White;
            this.Cb_L2_D.TabIndex = 135;
            this.Cb_L2_D.Text = "SlotD_L2";
            this.Cb_L2_D.TextLocation_X = 0;
            this.Cb_L2_D.TextLocation_Y = 4;
            this.Cb_L2_D.Transparent1 = 250;
            this.Cb_L2_D.Transparent2 = 250;
            this.Cb_L2_D.UseVisualStyleBackColor = false;
            this.Cb_L2_D.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_C
            // 
            this.Cb_L2_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_C.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_C.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_C.BorderWidth = 3;
            this.Cb_L2_C.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L2_C.Location = new System.Drawing.Point(3, 17);
            this.Cb_L2_C.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_C.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_C.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_C.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_C.Name = "Cb_L2_C";
            this.Cb_L2_C.ShowButtontext = false;
            this.Cb_L2_C.Size = new System.Drawing.Size(1, 16);
            this.Cb_L2_C.StartColor = System.Drawing.Color.White;
            this.Cb_L2_C.TabIndex = 135;
            this.Cb_L2_C.Text = "SlotC_L2";
            this.Cb_L2_C.TextLocation_X = 0;
            this.Cb_L2_C.TextLocation_Y = 4;
            this.Cb_L2_C.Transparent1 = 250;
            this.Cb_L2_C.Transparent2 = 250;
            this.Cb_L2_C.UseVisualStyleBackColor = false;
            this.Cb_L2_C.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_B
            // 
            this.Cb_L2_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_B.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_B.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_B.BorderWidth = 3;
            this.Cb_L2_B.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L2_B.Location = new System.Drawing.Point(3, 17);
            this.Cb_L2_B.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_B.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_B.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_B.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_B.Name = "Cb_L2_B";
            this.Cb_L2_B.ShowButtontext = false;
            this.Cb_L2_B.Size = new System.Drawing.Size(1, 16);
            this.Cb_L2_B.StartColor = System.Drawing.Color.White;
            this.Cb_L2_B.TabIndex = 135;
            this.Cb_L2_B.Text = "SlotB_L2";
            this.Cb_L2_B.TextLocation_X = 0;
            this.Cb_L2_B.TextLocation_Y = 4;
            this.Cb_L2_B.Transparent1 = 250;
            this.Cb_L2_B.Transparent2 = 250;
            this.Cb_L2_B.UseVisualStyleBackColor = false;
            this.Cb_L2_B.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L2_A
            // 
            this.Cb_L2_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L2_A.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L2_A.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L2_A.BorderWidth = 3;
            this.Cb_L2_A.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L2_A.Location = new System.Drawing.Point(3, 17);
            this.Cb_L2_A.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L2_A.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L2_A.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L2_A.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L2_A.Name = "Cb_L2_A";
            this.Cb_L2_A.ShowButtontext = false;
            this.Cb_L2_A.Size = new System.Drawing.Size(1, 16);
            this.Cb_L2_A.StartColor = System.Drawing.Color.White;
            this.Cb_L2_A.TabIndex = 135;
            this.Cb_L2_A.Text = "SlotA_L2";
            this.Cb_L2_A.TextLocation_X = 0;
            this.Cb_L2_A.TextLocation_Y = 4;
            this.Cb_L2_A.Transparent1 = 250;
            this.Cb_L2_A.Transparent2 = 250;
            this.Cb_L2_A.UseVisualStyleBackColor = false;
            this.Cb_L2_A.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L1_L
            // 
            this.Cb_L1_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_L.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_L.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_L.BorderWidth = 3;
            this.Cb_L1_L.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L1_L.Location = new System.Drawing.Point(3, 3);
            this.Cb_L1_L.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_L.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_L.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_L.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_L.Name = "Cb_L1_L";
            this.Cb_L1_L.ShowButtontext = false;
            this.Cb_L1_L.Size = new System.Drawing.Size(1, 1);
            this.Cb_L1_L.StartColor = System.Drawing.Color.White;
            this.Cb_L1_L.TabIndex = 135;
            this.Cb_L1_L.Text = "SlotL_L1";
            this.Cb_L1_L.TextLocation_X = 0;
            this.Cb_L1_L.TextLocation_Y = 0;
            this.Cb_L1_L.Transparent1 = 250;
            this.Cb_L1_L.Transparent2 = 250;
            this.Cb_L1_L.UseVisualStyleBackColor = false;
            this.Cb_L1_L.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L1_K
            // 
            this.Cb_L1_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_K.BorderWidth = 3;
            this.Cb_L1_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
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
            this.Cb_L1_K.Location = new System.Drawing.Point(3, 3);
            this.Cb_L1_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_L1_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_L1_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_L1_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_L1_K.Name = "Cb_L1_K";
            this.Cb_L1_K.ShowButtontext = false;
            this.Cb_L1_K.Size = new System.Drawing.Size(1, 1);
            this.Cb_L1_K.StartColor = System.Drawing.Color.White;
            this.Cb_L1_K.TabIndex = 135;
            this.Cb_L1_K.Text = "SlotK_L1";
            this.Cb_L1_K.TextLocation_X = 0;
            this.Cb_L1_K.TextLocation_Y = 0;
            this.Cb_L1_K.Transparent1 = 250;
            this.Cb_L1_K.Transparent2 = 250;
            this.Cb_L1_K.UseVisualStyleBackColor = false;
            this.Cb_L1_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_L1_J
            // 
            this.Cb_L1_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_L1_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_L1_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_L1_J.BorderWidth = 3;
            this.Cb_L1_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Ellipse;
            this.Cb_L1_J.ButtonText = "";
        }
    }
}
