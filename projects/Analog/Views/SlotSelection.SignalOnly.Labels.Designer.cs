using System.Drawing;
using System.Windows.Forms;
using MetroFramework;

namespace Analog.Views
{
	public partial class SlotSelection : MetroFramework.Forms.MetroForm
	{
		/// <summary>
		/// Each cell panel holds its check box in column 0 and its colour swatch in column 1.
		/// </summary>
		private void InitializeComponentPart2()
		{
			// 
			// tlp_L1_L
			// 
			this.tlp_L1_L.Margin = new Padding(0);
			this.tlp_L1_L.Name = "tlp_L1_L";
			this.tlp_L1_L.RowCount = 1;
			this.tlp_L1_L.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_L.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_L.Size = new Size(1, 1);
			this.tlp_L1_L.TabIndex = 153;
			// 
			// tlp_L1Color_L
			// 
			this.tlp_L1Color_L.Anchor = AnchorStyles.None;
			this.tlp_L1Color_L.BackColor = Color.Blue;
			this.tlp_L1Color_L.ColumnCount = 1;
			this.tlp_L1Color_L.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_L.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_L.Location = new Point(3, 3);
			this.tlp_L1Color_L.Name = "tlp_L1Color_L";
			this.tlp_L1Color_L.RowCount = 1;
			this.tlp_L1Color_L.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_L.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_L.Size = new Size(1, 1);
			this.tlp_L1Color_L.TabIndex = 130;
			// 
			// tlp_L1_K
			// 
			this.tlp_L1_K.ColumnCount = 2;
			this.tlp_L1_K.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_K.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_K.Controls.Add(this.Cb_L1_K, 0, 0);
			this.tlp_L1_K.Controls.Add(this.tlp_L1Color_K, 1, 0);
			this.tlp_L1_K.Dock = DockStyle.Fill;
			this.tlp_L1_K.Location = new Point(169, 250);
			this.tlp_L1_K.Margin = new Padding(0);
			this.tlp_L1_K.Name = "tlp_L1_K";
			this.tlp_L1_K.RowCount = 1;
			this.tlp_L1_K.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_K.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_K.Size = new Size(1, 1);
			this.tlp_L1_K.TabIndex = 154;
			// 
			// tlp_L1Color_K
			// 
			this.tlp_L1Color_K.Anchor = AnchorStyles.None;
			this.tlp_L1Color_K.BackColor = Color.Orange;
			this.tlp_L1Color_K.ColumnCount = 1;
			this.tlp_L1Color_K.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_K.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_K.Location = new Point(3, 3);
			this.tlp_L1Color_K.Name = "tlp_L1Color_K";
			this.tlp_L1Color_K.RowCount = 1;
			this.tlp_L1Color_K.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_K.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_K.Size = new Size(1, 1);
			this.tlp_L1Color_K.TabIndex = 130;
			// 
			// tlp_L1_J
			// 
			this.tlp_L1_J.ColumnCount = 2;
			this.tlp_L1_J.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_J.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_J.Controls.Add(this.Cb_L1_J, 0, 0);
			this.tlp_L1_J.Controls.Add(this.tlp_L1Color_J, 1, 0);
			this.tlp_L1_J.Dock = DockStyle.Fill;
			this.tlp_L1_J.Location = new Point(169, 250);
			this.tlp_L1_J.Margin = new Padding(0);
			this.tlp_L1_J.Name = "tlp_L1_J";
			this.tlp_L1_J.RowCount = 1;
			this.tlp_L1_J.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_J.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_J.Size = new Size(1, 1);
			this.tlp_L1_J.TabIndex = 153;
			// 
			// tlp_L1Color_J
			// 
			this.tlp_L1Color_J.Anchor = AnchorStyles.None;
			this.tlp_L1Color_J.BackColor = Color.Red;
			this.tlp_L1Color_J.ColumnCount = 1;
			this.tlp_L1Color_J.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_J.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_J.Location = new Point(3, 3);
			this.tlp_L1Color_J.Name = "tlp_L1Color_J";
			this.tlp_L1Color_J.RowCount = 1;
			this.tlp_L1Color_J.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_J.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_J.Size = new Size(1, 1);
			this.tlp_L1Color_J.TabIndex = 130;
			// 
			// tlp_L1_I
			// 
			this.tlp_L1_I.ColumnCount = 2;
			this.tlp_L1_I.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_I.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_I.Controls.Add(this.Cb_L1_I, 0, 0);
			this.tlp_L1_I.Controls.Add(this.tlp_L1Color_I, 1, 0);
			this.tlp_L1_I.Dock = DockStyle.Fill;
			this.tlp_L1_I.Location = new Point(169, 250);
			this.tlp_L1_I.Margin = new Padding(0);
			this.tlp_L1_I.Name = "tlp_L1_I";
			this.tlp_L1_I.RowCount = 1;
			this.tlp_L1_I.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_I.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_I.Size = new Size(1, 1);
			this.tlp_L1_I.TabIndex = 154;
			// 
			// tlp_L1Color_I
			// 
			this.tlp_L1Color_I.Anchor = AnchorStyles.None;
			this.tlp_L1Color_I.BackColor = Color.Magenta;
			this.tlp_L1Color_I.ColumnCount = 1;
			this.tlp_L1Color_I.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_I.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_I.Location = new Point(3, 3);
			this.tlp_L1Color_I.Name = "tlp_L1Color_I";
			this.tlp_L1Color_I.RowCount = 1;
			this.tlp_L1Color_I.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_I.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_I.Size = new Size(1, 1);
			this.tlp_L1Color_I.TabIndex = 130;
			// 
			// tlp_L1_H
			// 
			this.tlp_L1_H.ColumnCount = 2;
			this.tlp_L1_H.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_H.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_H.Controls.Add(this.Cb_L1_H, 0, 0);
			this.tlp_L1_H.Controls.Add(this.tlp_L1Color_H, 1, 0);
			this.tlp_L1_H.Dock = DockStyle.Fill;
			this.tlp_L1_H.Location = new Point(169, 250);
			this.tlp_L1_H.Margin = new Padding(0);
			this.tlp_L1_H.Name = "tlp_L1_H";
			this.tlp_L1_H.RowCount = 1;
			this.tlp_L1_H.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_H.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_H.Size = new Size(1, 1);
			this.tlp_L1_H.TabIndex = 155;
			// 
			// tlp_L1Color_H
			// 
			this.tlp_L1Color_H.Anchor = AnchorStyles.None;
			this.tlp_L1Color_H.BackColor = Color.BlueViolet;
			this.tlp_L1Color_H.ColumnCount = 1;
			this.tlp_L1Color_H.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_H.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_H.Location = new Point(3, 3);
			this.tlp_L1Color_H.Name = "tlp_L1Color_H";
			this.tlp_L1Color_H.RowCount = 1;
			this.tlp_L1Color_H.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_H.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_H.Size = new Size(1, 1);
			this.tlp_L1Color_H.TabIndex = 130;
			// 
			// tlp_L1_G
			// 
			this.tlp_L1_G.ColumnCount = 2;
			this.tlp_L1_G.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_G.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_G.Controls.Add(this.Cb_L1_G, 0, 0);
			this.tlp_L1_G.Controls.Add(this.tlp_L1Color_G, 1, 0);
			this.tlp_L1_G.Dock = DockStyle.Fill;
			this.tlp_L1_G.Location = new Point(169, 250);
			this.tlp_L1_G.Margin = new Padding(0);
			this.tlp_L1_G.Name = "tlp_L1_G";
			this.tlp_L1_G.RowCount = 1;
			this.tlp_L1_G.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_G.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_G.Size = new Size(1, 1);
			this.tlp_L1_G.TabIndex = 156;
			// 
			// tlp_L1Color_G
			// 
			this.tlp_L1Color_G.Anchor = AnchorStyles.None;
			this.tlp_L1Color_G.BackColor = Color.Olive;
			this.tlp_L1Color_G.ColumnCount = 1;
			this.tlp_L1Color_G.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_G.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_G.Location = new Point(3, 3);
			this.tlp_L1Color_G.Name = "tlp_L1Color_G";
			this.tlp_L1Color_G.RowCount = 1;
			this.tlp_L1Color_G.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_G.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_G.Size = new Size(1, 1);
			this.tlp_L1Color_G.TabIndex = 130;
			// 
			// tlp_L1_F
			// 
			this.tlp_L1_F.ColumnCount = 2;
			this.tlp_L1_F.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_F.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_F.Controls.Add(this.Cb_L1_F, 0, 0);
			this.tlp_L1_F.Controls.Add(this.tlp_L1Color_F, 1, 0);
			this.tlp_L1_F.Dock = DockStyle.Fill;
			this.tlp_L1_F.Location = new Point(169, 250);
			this.tlp_L1_F.Margin = new Padding(0);
			this.tlp_L1_F.Name = "tlp_L1_F";
			this.tlp_L1_F.RowCount = 1;
			this.tlp_L1_F.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_F.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_F.Size = new Size(1, 1);
			this.tlp_L1_F.TabIndex = 157;
			// 
			// tlp_L1Color_F
			// 
			this.tlp_L1Color_F.Anchor = AnchorStyles.None;
			this.tlp_L1Color_F.BackColor = Color.Blue;
			this.tlp_L1Color_F.ColumnCount = 1;
			this.tlp_L1Color_F.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_F.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_F.Location = new Point(3, 3);
			this.tlp_L1Color_F.Name = "tlp_L1Color_F";
			this.tlp_L1Color_F.RowCount = 1;
			this.tlp_L1Color_F.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_F.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_F.Size = new Size(1, 1);
			this.tlp_L1Color_F.TabIndex = 130;
			// 
			// tlp_L1_E
			// 
			this.tlp_L1_E.ColumnCount = 2;
			this.tlp_L1_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_E.Controls.Add(this.Cb_L1_E, 0, 0);
			this.tlp_L1_E.Controls.Add(this.tlp_L1Color_E, 1, 0);
			this.tlp_L1_E.Dock = DockStyle.Fill;
			this.tlp_L1_E.Location = new Point(169, 250);
			this.tlp_L1_E.Margin = new Padding(0);
			this.tlp_L1_E.Name = "tlp_L1_E";
			this.tlp_L1_E.RowCount = 1;
			this.tlp_L1_E.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_E.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1_E.Size = new Size(1, 1);
			this.tlp_L1_E.TabIndex = 158;
			// 
			// tlp_L1Color_E
			// 
			this.tlp_L1Color_E.Anchor = AnchorStyles.None;
			this.tlp_L1Color_E.BackColor = Color.Magenta;
			this.tlp_L1Color_E.ColumnCount = 1;
			this.tlp_L1Color_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_E.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_E.Location = new Point(3, 3);
			this.tlp_L1Color_E.Name = "tlp_L1Color_E";
			this.tlp_L1Color_E.RowCount = 1;
			this.tlp_L1Color_E.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_E.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_L1Color_E.Size = new Size(1, 1);
			this.tlp_L1Color_E.TabIndex = 130;
			// 
			// tlp_L1_D
			// 
			this.tlp_L1_D.ColumnCount = 2;
			this.tlp_L1_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_D.Controls.Add(this.Cb_L1_D, 0, 0);
			this.tlp_L1_D.Controls.Add(this.tlp_L1Color_D, 1, 0);
			this.tlp_L1_D.Dock = DockStyle.Fill;
			this.tlp_L1_D.Location = new Point(169, 200);
			this.tlp_L1_D.Margin = new Padding(0);
			this.tlp_L1_D.Name = "tlp_L1_D";
			this.tlp_L1_D.RowCount = 1;
			this.tlp_L1_D.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_D.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
			this.tlp_L1_D.Size = new Size(1, 50);
			this.tlp_L1_D.TabIndex = 159;
			// 
			// tlp_L1Color_D
			// 
			this.tlp_L1Color_D.Anchor = AnchorStyles.None;
			this.tlp_L1Color_D.BackColor = Color.Orange;
			this.tlp_L1Color_D.ColumnCount = 1;
			this.tlp_L1Color_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_D.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_D.Location = new Point(3, 22);
			this.tlp_L1Color_D.Name = "tlp_L1Color_D";
			this.tlp_L1Color_D.RowCount = 1;
			this.tlp_L1Color_D.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_D.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_L1Color_D.Size = new Size(1, 6);
			this.tlp_L1Color_D.TabIndex = 130;
			// 
			// lbl_L2
			// 
			this.lbl_L2.Anchor = AnchorStyles.None;
			this.lbl_L2.Enabled = false;
			this.lbl_L2.FontWeight = MetroLabelWeight.Bold;
			this.lbl_L2.Location = new Point(263, 15);
			this.lbl_L2.Margin = new Padding(0);
			this.lbl_L2.Name = "lbl_L2";
			this.lbl_L2.Size = new Size(2, 19);
			this.lbl_L2.TabIndex = 89;
			this.lbl_L2.Text = "L2";
			this.lbl_L2.UseCustomBackColor = true;
			this.lbl_L2.UseCustomForeColor = true;
			// 
			// tlp_S2_L
			// 
			this.tlp_S2_L.ColumnCount = 2;
			this.tlp_S2_L.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_S2_L.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_S2_L.Controls.Add(this.Cb_S2_L, 0, 0);
			this.tlp_S2_L.Controls.Add(this.tlp_S2Color_L, 1, 0);
			this.tlp_S2_L.Dock = DockStyle.Fill;
			this.tlp_S2_L.Location = new Point(169, 250);
			this.tlp_S2_L.Margin = new Padding(0);
			this.tlp_S2_L.Name = "tlp_S2_L";
			this.tlp_S2_L.RowCount = 1;
			this.tlp_S2_L.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_S2_L.Size = new Size(94, 1);
			this.tlp_S2_L.TabIndex = 242;
			// 
			// tlp_S2Color_L
			// 
			this.tlp_S2Color_L.Anchor = AnchorStyles.None;
			this.tlp_S2Color_L.BackColor = Color.DodgerBlue;
			this.tlp_S2Color_L.ColumnCount = 1;
			this.tlp_S2Color_L.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_S2Color_L.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_S2Color_L.Location = new Point(63, 3);
			this.tlp_S2Color_L.Name = "tlp_S2Color_L";
			this.tlp_S2Color_L.RowCount = 1;
			this.tlp_S2Color_L.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_S2Color_L.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_S2Color_L.Size = new Size(14, 1);
			this.tlp_S2Color_L.TabIndex = 130;
			// 
			// lbl_slotL
			// 
			this.lbl_slotL.Anchor = AnchorStyles.None;
			this.lbl_slotL.AutoSize = true;
			this.lbl_slotL.Enabled = false;
			this.lbl_slotL.FontSize = MetroLabelSize.Tall;
			this.lbl_slotL.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotL.Location = new Point(27, 250);
			this.lbl_slotL.Name = "lbl_slotL";
			this.lbl_slotL.Size = new Size(21, 1);
			this.lbl_slotL.TabIndex = 100;
			this.lbl_slotL.Text = "L";
			this.lbl_slotL.UseCustomBackColor = true;
			this.lbl_slotL.UseCustomForeColor = true;
			// 
			// lbl_slots
			// 
			this.lbl_slots.Anchor = AnchorStyles.None;
			this.lbl_slots.AutoSize = true;
			this.lbl_slots.Enabled = false;
			this.lbl_slots.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slots.Location = new Point(16, 15);
			this.lbl_slots.Name = "lbl_slots";
			this.lbl_slots.Size = new Size(42, 19);
			this.lbl_slots.TabIndex = 71;
			this.lbl_slots.Text = "SLOT";
			this.lbl_slots.UseCustomBackColor = true;
			this.lbl_slots.UseCustomForeColor = true;
			// 
			// lbl_D1
			// 
			this.lbl_D1.Anchor = AnchorStyles.None;
			this.lbl_D1.Enabled = false;
			this.lbl_D1.FontWeight = MetroLabelWeight.Bold;
			this.lbl_D1.Location = new Point(75, 15);
			this.lbl_D1.Margin = new Padding(0);
			this.lbl_D1.Name = "lbl_D1";
			this.lbl_D1.Size = new Size(1, 19);
			this.lbl_D1.TabIndex = 72;
			this.lbl_D1.Text = "D1";
			this.lbl_D1.UseCustomBackColor = true;
			this.lbl_D1.UseCustomForeColor = true;
			// 
			// lbl_S1
			// 
			this.lbl_S1.Anchor = AnchorStyles.None;
			this.lbl_S1.Enabled = false;
			this.lbl_S1.FontWeight = MetroLabelWeight.Bold;
			this.lbl_S1.Location = new Point(109, 15);
			this.lbl_S1.Margin = new Padding(0);
			this.lbl_S1.Name = "lbl_S1";
			this.lbl_S1.Size = new Size(25, 19);
			this.lbl_S1.TabIndex = 74;
			this.lbl_S1.Text = "S1";
			this.lbl_S1.UseCustomBackColor = true;
			this.lbl_S1.UseCustomForeColor = true;
			// 
			// lbl_D2
			// 
			this.lbl_D2.Anchor = AnchorStyles.None;
			this.lbl_D2.Enabled = false;
			this.lbl_D2.FontWeight = MetroLabelWeight.Bold;
			this.lbl_D2.Location = new Point(169, 15);
			this.lbl_D2.Margin = new Padding(0);
			this.lbl_D2.Name = "lbl_D2";
			this.lbl_D2.Size = new Size(1, 19);
			this.lbl_D2.TabIndex = 75;
			this.lbl_D2.Text = "D2";
			this.lbl_D2.UseCustomBackColor = true;
			this.lbl_D2.UseCustomForeColor = true;
			// 
			// tlp_L1_C
			// 
			this.tlp_L1_C.ColumnCount = 2;
			this.tlp_L1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_C.Controls.Add(this.Cb_L1_C, 0, 0);
			this.tlp_L1_C.Controls.Add(this.tlp_L1Color_C, 1, 0);
			this.tlp_L1_C.Dock = DockStyle.Fill;
			this.tlp_L1_C.Location = new Point(169, 150);
			this.tlp_L1_C.Margin = new Padding(0);
			this.tlp_L1_C.Name = "tlp_L1_C";
			this.tlp_L1_C.RowCount = 1;
			this.tlp_L1_C.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_C.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
			this.tlp_L1_C.Size = new Size(1, 50);
			this.tlp_L1_C.TabIndex = 151;
			// 
			// tlp_L1Color_C
			// 
			this.tlp_L1Color_C.Anchor = AnchorStyles.None;
			this.tlp_L1Color_C.BackColor = Color.Green;
			this.tlp_L1Color_C.ColumnCount = 1;
			this.tlp_L1Color_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_C.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_C.Location = new Point(3, 22);
			this.tlp_L1Color_C.Name = "tlp_L1Color_C";
			this.tlp_L1Color_C.RowCount = 1;
			this.tlp_L1Color_C.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_C.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_L1Color_C.Size = new Size(1, 6);
			this.tlp_L1Color_C.TabIndex = 130;
			// 
			// lbl_S2
			// 
			this.lbl_S2.Anchor = AnchorStyles.None;
			this.lbl_S2.Enabled = false;
			this.lbl_S2.FontWeight = MetroLabelWeight.Bold;
			this.lbl_S2.Location = new Point(203, 15);
			this.lbl_S2.Margin = new Padding(0);
			this.lbl_S2.Name = "lbl_S2";
			this.lbl_S2.Size = new Size(25, 19);
			this.lbl_S2.TabIndex = 88;
			this.lbl_S2.Text = "S2";
			this.lbl_S2.UseCustomBackColor = true;
			this.lbl_S2.UseCustomForeColor = true;
			// 
			// tlp_L1_B
			// 
			this.tlp_L1_B.ColumnCount = 2;
			this.tlp_L1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_B.Controls.Add(this.Cb_L1_B, 0, 0);
			this.tlp_L1_B.Controls.Add(this.tlp_L1Color_B, 1, 0);
			this.tlp_L1_B.Dock = DockStyle.Fill;
			this.tlp_L1_B.Location = new Point(169, 100);
			this.tlp_L1_B.Margin = new Padding(0);
			this.tlp_L1_B.Name = "tlp_L1_B";
			this.tlp_L1_B.RowCount = 1;
			this.tlp_L1_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_B.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
			this.tlp_L1_B.Size = new Size(1, 50);
			this.tlp_L1_B.TabIndex = 150;
			// 
			// tlp_L1Color_B
			// 
			this.tlp_L1Color_B.Anchor = AnchorStyles.None;
			this.tlp_L1Color_B.BackColor = Color.DodgerBlue;
			this.tlp_L1Color_B.ColumnCount = 1;
			this.tlp_L1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_B.Location = new Point(3, 22);
			this.tlp_L1Color_B.Name = "tlp_L1Color_B";
			this.tlp_L1Color_B.RowCount = 1;
			this.tlp_L1Color_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_B.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_L1Color_B.Size = new Size(1, 6);
			this.tlp_L1Color_B.TabIndex = 130;
			// 
			// lbl_slotB
			// 
			this.lbl_slotB.Anchor = AnchorStyles.None;
			this.lbl_slotB.AutoSize = true;
			this.lbl_slotB.Enabled = false;
			this.lbl_slotB.FontSize = MetroLabelSize.Tall;
			this.lbl_slotB.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotB.Location = new Point(9, 112);
			this.lbl_slotB.Name = "lbl_slotB";
			this.lbl_slotB.Size = new Size(56, 25);
			this.lbl_slotB.TabIndex = 90;
			this.lbl_slotB.Text = "B (G)";
			this.lbl_slotB.UseCustomBackColor = true;
			this.lbl_slotB.UseCustomForeColor = true;
			// 
			// tlp_L1_A
			// 
			this.tlp_L1_A.ColumnCount = 2;
			this.tlp_L1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_L1_A.Controls.Add(this.Cb_L1_A, 0, 0);
			this.tlp_L1_A.Controls.Add(this.tlp_L1Color_A, 1, 0);
			this.tlp_L1_A.Dock = DockStyle.Fill;
			this.tlp_L1_A.Location = new Point(169, 50);
			this.tlp_L1_A.Margin = new Padding(0);
			this.tlp_L1_A.Name = "tlp_L1_A";
			this.tlp_L1_A.RowCount = 1;
			this.tlp_L1_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1_A.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
			this.tlp_L1_A.Size = new Size(1, 50);
			this.tlp_L1_A.TabIndex = 149;
			// 
			// tlp_L1Color_A
			// 
			this.tlp_L1Color_A.Anchor = AnchorStyles.None;
			this.tlp_L1Color_A.BackColor = Color.OliveDrab;
			this.tlp_L1Color_A.ColumnCount = 1;
			this.tlp_L1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_L1Color_A.Location = new Point(3, 22);
			this.tlp_L1Color_A.Name = "tlp_L1Color_A";
			this.tlp_L1Color_A.RowCount = 1;
			this.tlp_L1Color_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_L1Color_A.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_L1Color_A.Size = new Size(1, 6);
			this.tlp_L1Color_A.TabIndex = 130;
			// 
			// lbl_slotE
			// 
			this.lbl_slotE.Anchor = AnchorStyles.None;
			this.lbl_slotE.AutoSize = true;
			this.lbl_slotE.Enabled = false;
			this.lbl_slotE.FontSize = MetroLabelSize.Tall;
			this.lbl_slotE.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotE.Location = new Point(26, 250);
			this.lbl_slotE.Name = "lbl_slotE";
			this.lbl_slotE.Size = new Size(22, 1);
			this.lbl_slotE.TabIndex = 93;
			this.lbl_slotE.Text = "E";
			this.lbl_slotE.UseCustomBackColor = true;
			this.lbl_slotE.UseCustomForeColor = true;
			// 
			// lbl_slotF
			// 
			this.lbl_slotF.Anchor = AnchorStyles.None;
			this.lbl_slotF.AutoSize = true;
			this.lbl_slotF.Enabled = false;
			this.lbl_slotF.FontSize = MetroLabelSize.Tall;
			this.lbl_slotF.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotF.Location = new Point(27, 250);
			this.lbl_slotF.Name = "lbl_slotF";
			this.lbl_slotF.Size = new Size(21, 1);
			this.lbl_slotF.TabIndex = 94;
			this.lbl_slotF.Text = "F";
			this.lbl_slotF.UseCustomBackColor = true;
			this.lbl_slotF.UseCustomForeColor = true;
			// 
			// lbl_slotH
			// 
			this.lbl_slotH.Anchor = AnchorStyles.None;
			this.lbl_slotH.AutoSize = true;
			this.lbl_slotH.Enabled = false;
			this.lbl_slotH.FontSize = MetroLabelSize.Tall;
			this.lbl_slotH.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotH.Location = new Point(24, 250);
			this.lbl_slotH.Name = "lbl_slotH";
			this.lbl_slotH.Size = new Size(26, 1);
			this.lbl_slotH.TabIndex = 96;
			this.lbl_slotH.Text = "H";
			this.lbl_slotH.UseCustomBackColor = true;
			this.lbl_slotH.UseCustomForeColor = true;
			// 
			// lbl_slotI
			// 
			this.lbl_slotI.Anchor = AnchorStyles.None;
			this.lbl_slotI.AutoSize = true;
			this.lbl_slotI.Enabled = false;
			this.lbl_slotI.FontSize = MetroLabelSize.Tall;
			this.lbl_slotI.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotI.Location = new Point(28, 250);
			this.lbl_slotI.Name = "lbl_slotI";
			this.lbl_slotI.Size = new Size(18, 1);
			this.lbl_slotI.TabIndex = 97;
			this.lbl_slotI.Text = "I";
			this.lbl_slotI.UseCustomBackColor = true;
			this.lbl_slotI.UseCustomForeColor = true;
			// 
			// lbl_slotJ
			// 
			this.lbl_slotJ.Anchor = AnchorStyles.None;
			this.lbl_slotJ.AutoSize = true;
			this.lbl_slotJ.Enabled = false;
			this.lbl_slotJ.FontSize = MetroLabelSize.Tall;
			this.lbl_slotJ.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotJ.Location = new Point(27, 250);
			this.lbl_slotJ.Name = "lbl_slotJ";
			this.lbl_slotJ.Size = new Size(20, 1);
			this.lbl_slotJ.TabIndex = 98;
			this.lbl_slotJ.Text = "J";
			this.lbl_slotJ.UseCustomBackColor = true;
			this.lbl_slotJ.UseCustomForeColor = true;
			// 
			// lbl_slotK
			// 
			this.lbl_slotK.Anchor = AnchorStyles.None;
			this.lbl_slotK.AutoSize = true;
			this.lbl_slotK.Enabled = false;
			this.lbl_slotK.FontSize = MetroLabelSize.Tall;
			this.lbl_slotK.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotK.Location = new Point(25, 250);
			this.lbl_slotK.Name = "lbl_slotK";
			this.lbl_slotK.Size = new Size(24, 1);
			this.lbl_slotK.TabIndex = 99;
			this.lbl_slotK.Text = "K";
			this.lbl_slotK.UseCustomBackColor = true;
			this.lbl_slotK.UseCustomForeColor = true;
			// 
			// tlp_D1_A
			// 
			this.tlp_D1_A.ColumnCount = 2;
			this.tlp_D1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_A.Controls.Add(this.Cb_D1_A, 0, 0);
			this.tlp_D1_A.Controls.Add(this.tlp_D1Color_A, 1, 0);
			this.tlp_D1_A.Dock = DockStyle.Fill;
			this.tlp_D1_A.Location = new Point(75, 50);
			this.tlp_D1_A.Margin = new Padding(0);
			this.tlp_D1_A.Name = "tlp_D1_A";
			this.tlp_D1_A.RowCount = 1;
			this.tlp_D1_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1_A.Size = new Size(1, 50);
			this.tlp_D1_A.TabIndex = 148;
			// 
			// tlp_D1Color_A
			// 
			this.tlp_D1Color_A.Anchor = AnchorStyles.None;
			this.tlp_D1Color_A.BackColor = Color.SlateGray;
			this.tlp_D1Color_A.ColumnCount = 1;
			this.tlp_D1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_D1Color_A.Location = new Point(3, 22);
			this.tlp_D1Color_A.Name = "tlp_D1Color_A";
			this.tlp_D1Color_A.RowCount = 1;
			this.tlp_D1Color_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_A.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_D1Color_A.Size = new Size(1, 6);
			this.tlp_D1Color_A.TabIndex = 130;
			// 
			// lbl_slotA
			// 
			this.lbl_slotA.Anchor = AnchorStyles.None;
			this.lbl_slotA.AutoSize = true;
			this.lbl_slotA.Enabled = false;
			this.lbl_slotA.FontSize = MetroLabelSize.Tall;
			this.lbl_slotA.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotA.Location = new Point(9, 62);
			this.lbl_slotA.Name = "lbl_slotA";
			this.lbl_slotA.Size = new Size(56, 25);
			this.lbl_slotA.TabIndex = 89;
			this.lbl_slotA.Text = "A (R)";
			this.lbl_slotA.UseCustomBackColor = true;
			this.lbl_slotA.UseCustomForeColor = true;
			// 
			// tlp_D1_B
			// 
			this.tlp_D1_B.ColumnCount = 2;
			this.tlp_D1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_B.Controls.Add(this.Cb_D1_B, 0, 0);
			this.tlp_D1_B.Controls.Add(this.tlp_D1Color_B, 1, 0);
			this.tlp_D1_B.Dock = DockStyle.Fill;
			this.tlp_D1_B.Location = new Point(75, 100);
			this.tlp_D1_B.Margin = new Padding(0);
			this.tlp_D1_B.Name = "tlp_D1_B";
			this.tlp_D1_B.RowCount = 1;
			this.tlp_D1_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1_B.Size = new Size(1, 50);
			this.tlp_D1_B.TabIndex = 196;
			// 
			// tlp_D1Color_B
			// 
			this.tlp_D1Color_B.Anchor = AnchorStyles.None;
			this.tlp_D1Color_B.BackColor = Color.DarkGoldenrod;
			this.tlp_D1Color_B.ColumnCount = 1;
			this.tlp_D1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_D1Color_B.Location = new Point(3, 22);
			this.tlp_D1Color_B.Name = "tlp_D1Color_B";
			this.tlp_D1Color_B.RowCount = 1;
			this.tlp_D1Color_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_B.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_D1Color_B.Size = new Size(1, 6);
			this.tlp_D1Color_B.TabIndex = 130;
			// 
			// lbl_slotC
			// 
			this.lbl_slotC.Anchor = AnchorStyles.None;
			this.lbl_slotC.AutoSize = true;
			this.lbl_slotC.Enabled = false;
			this.lbl_slotC.FontSize = MetroLabelSize.Tall;
			this.lbl_slotC.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotC.Location = new Point(7, 162);
			this.lbl_slotC.Name = "lbl_slotC";
			this.lbl_slotC.Size = new Size(60, 25);
			this.lbl_slotC.TabIndex = 91;
			this.lbl_slotC.Text = "C (IR)";
			this.lbl_slotC.UseCustomBackColor = true;
			this.lbl_slotC.UseCustomForeColor = true;
			// 
			// tlp_D1_C
			// 
			this.tlp_D1_C.ColumnCount = 2;
			this.tlp_D1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_C.Controls.Add(this.Cb_D1_C, 0, 0);
			this.tlp_D1_C.Controls.Add(this.tlp_D1Color_C, 1, 0);
			this.tlp_D1_C.Dock = DockStyle.Fill;
			this.tlp_D1_C.Location = new Point(75, 150);
			this.tlp_D1_C.Margin = new Padding(0);
			this.tlp_D1_C.Name = "tlp_D1_C";
			this.tlp_D1_C.RowCount = 1;
			this.tlp_D1_C.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1_C.Size = new Size(1, 50);
			this.tlp_D1_C.TabIndex = 197;
			// 
			// tlp_D1Color_C
			// 
			this.tlp_D1Color_C.Anchor = AnchorStyles.None;
			this.tlp_D1Color_C.BackColor = Color.DarkTurquoise;
			this.tlp_D1Color_C.ColumnCount = 1;
			this.tlp_D1Color_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_C.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_D1Color_C.Location = new Point(3, 22);
			this.tlp_D1Color_C.Name = "tlp_D1Color_C";
			this.tlp_D1Color_C.RowCount = 1;
			this.tlp_D1Color_C.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_C.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_D1Color_C.Size = new Size(1, 6);
			this.tlp_D1Color_C.TabIndex = 130;
			// 
			// tlp_D1_D
			// 
			this.tlp_D1_D.ColumnCount = 2;
			this.tlp_D1_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_D.Controls.Add(this.Cb_D1_D, 0, 0);
			this.tlp_D1_D.Controls.Add(this.tlp_D1Color_D, 1, 0);
			this.tlp_D1_D.Dock = DockStyle.Fill;
			this.tlp_D1_D.Location = new Point(75, 200);
			this.tlp_D1_D.Margin = new Padding(0);
			this.tlp_D1_D.Name = "tlp_D1_D";
			this.tlp_D1_D.RowCount = 1;
			this.tlp_D1_D.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1_D.Size = new Size(1, 50);
			this.tlp_D1_D.TabIndex = 198;
			// 
			// tlp_D1Color_D
			// 
			this.tlp_D1Color_D.Anchor = AnchorStyles.None;
			this.tlp_D1Color_D.BackColor = Color.DarkCyan;
			this.tlp_D1Color_D.ColumnCount = 1;
			this.tlp_D1Color_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_D.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_D1Color_D.Location = new Point(3, 22);
			this.tlp_D1Color_D.Name = "tlp_D1Color_D";
			this.tlp_D1Color_D.RowCount = 1;
			this.tlp_D1Color_D.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_D.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
			this.tlp_D1Color_D.Size = new Size(1, 6);
			this.tlp_D1Color_D.TabIndex = 130;
			// 
			// lbl_slotD
			// 
			this.lbl_slotD.Anchor = AnchorStyles.None;
			this.lbl_slotD.AutoSize = true;
			this.lbl_slotD.Enabled = false;
			this.lbl_slotD.FontSize = MetroLabelSize.Tall;
			this.lbl_slotD.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotD.Location = new Point(9, 212);
			this.lbl_slotD.Name = "lbl_slotD";
			this.lbl_slotD.Size = new Size(56, 25);
			this.lbl_slotD.TabIndex = 92;
			this.lbl_slotD.Text = "D (B)";
			this.lbl_slotD.UseCustomBackColor = true;
			this.lbl_slotD.UseCustomForeColor = true;
			// 
			// tlp_D1_E
			// 
			this.tlp_D1_E.ColumnCount = 2;
			this.tlp_D1_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_E.Controls.Add(this.Cb_D1_E, 0, 0);
			this.tlp_D1_E.Controls.Add(this.tlp_D1Color_E, 1, 0);
			this.tlp_D1_E.Dock = DockStyle.Fill;
			this.tlp_D1_E.Location = new Point(75, 250);
			this.tlp_D1_E.Margin = new Padding(0);
			this.tlp_D1_E.Name = "tlp_D1_E";
			this.tlp_D1_E.RowCount = 1;
			this.tlp_D1_E.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1_E.Size = new Size(1, 1);
			this.tlp_D1_E.TabIndex = 199;
			// 
			// tlp_D1Color_E
			// 
			this.tlp_D1Color_E.Anchor = AnchorStyles.None;
			this.tlp_D1Color_E.BackColor = Color.Magenta;
			this.tlp_D1Color_E.ColumnCount = 1;
			this.tlp_D1Color_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_E.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_D1Color_E.Location = new Point(3, 3);
			this.tlp_D1Color_E.Name = "tlp_D1Color_E";
			this.tlp_D1Color_E.RowCount = 1;
			this.tlp_D1Color_E.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_E.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_D1Color_E.Size = new Size(1, 1);
			this.tlp_D1Color_E.TabIndex = 130;
			// 
			// tlp_D1_F
			// 
			this.tlp_D1_F.ColumnCount = 2;
			this.tlp_D1_F.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_F.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_F.Controls.Add(this.Cb_D1_F, 0, 0);
			this.tlp_D1_F.Controls.Add(this.tlp_D1Color_F, 1, 0);
			this.tlp_D1_F.Dock = DockStyle.Fill;
			this.tlp_D1_F.Location = new Point(75, 250);
			this.tlp_D1_F.Margin = new Padding(0);
			this.tlp_D1_F.Name = "tlp_D1_F";
			this.tlp_D1_F.RowCount = 1;
			this.tlp_D1_F.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1_F.Size = new Size(1, 1);
			this.tlp_D1_F.TabIndex = 200;
			// 
			// tlp_D1Color_F
			// 
			this.tlp_D1Color_F.Anchor = AnchorStyles.None;
			this.tlp_D1Color_F.BackColor = Color.IndianRed;
			this.tlp_D1Color_F.ColumnCount = 1;
			this.tlp_D1Color_F.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_F.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_D1Color_F.Location = new Point(3, 3);
			this.tlp_D1Color_F.Name = "tlp_D1Color_F";
			this.tlp_D1Color_F.RowCount = 1;
			this.tlp_D1Color_F.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_F.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_D1Color_F.Size = new Size(1, 1);
			this.tlp_D1Color_F.TabIndex = 130;
			// 
			// tlp_D1_G
			// 
			this.tlp_D1_G.ColumnCount = 2;
			this.tlp_D1_G.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_G.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_G.Controls.Add(this.Cb_D1_G, 0, 0);
			this.tlp_D1_G.Controls.Add(this.tlp_D1Color_G, 1, 0);
			this.tlp_D1_G.Dock = DockStyle.Fill;
			this.tlp_D1_G.Location = new Point(75, 250);
			this.tlp_D1_G.Margin = new Padding(0);
			this.tlp_D1_G.Name = "tlp_D1_G";
			this.tlp_D1_G.RowCount = 1;
			this.tlp_D1_G.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1_G.Size = new Size(1, 1);
			this.tlp_D1_G.TabIndex = 201;
			// 
			// tlp_D1Color_G
			// 
			this.tlp_D1Color_G.Anchor = AnchorStyles.None;
			this.tlp_D1Color_G.BackColor = Color.Green;
			this.tlp_D1Color_G.ColumnCount = 1;
			this.tlp_D1Color_G.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_G.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlp_D1Color_G.Location = new Point(3, 3);
			this.tlp_D1Color_G.Name = "tlp_D1Color_G";
			this.tlp_D1Color_G.RowCount = 1;
			this.tlp_D1Color_G.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlp_D1Color_G.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlp_D1Color_G.Size = new Size(1, 1);
			this.tlp_D1Color_G.TabIndex = 130;
			// 
			// lbl_slotG
			// 
			this.lbl_slotG.Anchor = AnchorStyles.None;
			this.lbl_slotG.AutoSize = true;
			this.lbl_slotG.Enabled = false;
			this.lbl_slotG.FontSize = MetroLabelSize.Tall;
			this.lbl_slotG.FontWeight = MetroLabelWeight.Bold;
			this.lbl_slotG.Location = new Point(25, 250);
			this.lbl_slotG.Name = "lbl_slotG";
			this.lbl_slotG.Size = new Size(25, 1);
			this.lbl_slotG.TabIndex = 95;
			this.lbl_slotG.Text = "G";
			this.lbl_slotG.UseCustomBackColor = true;
			this.lbl_slotG.UseCustomForeColor = true;
			// 
			// tlp_D1_H
			// 
			this.tlp_D1_H.ColumnCount = 2;
			this.tlp_D1_H.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_H.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlp_D1_H.Controls.Add(this.Cb_D1_H, 0, 0);
			this.tlp_D1_H.Controls.Add(this.tlp_D1Color_H, 1, 0);
			this.tlp_D1_H.Dock = DockStyle.Fill;
		}
	}
}
