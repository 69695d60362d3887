/*
 * Lays out slot grid cells, each a checkbox beside a small colour swatch, plus bold row and column
 * labels, routing checkbox clicks to Cb_SlotX_Click.
 */
using MetroFramework.Forms;
using Analog.DriverClasses;
using NetworkTransferClass;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Analog.Views
{
  public partial class SlotSelection : MetroForm
  {

    #region slotViewPic

    /// <summary>
    /// Only sets properties, so every referenced control must already be constructed before this
    /// runs.
    /// </summary>
    private void InitializeComponentPart3()
    {
      #region S
      #region slot_L1
      this.tlp_L1_F.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1_F.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
      this.tlp_L1_F.Size = new System.Drawing.Size(63, 40);
      this.tlp_L1_F.TabIndex = 157;
      //
      // Cb_L1_F
      //
      this.Cb_L1_F.Anchor = AnchorStyles.None;
      this.Cb_L1_F.BackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_F.BorderColor = System.Drawing.Color.Brown;
      this.Cb_L1_F.BorderWidth = 3;
      this.Cb_L1_F.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_L1_F.ButtonText = "";
      this.Cb_L1_F.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_L1_F.EndColor = System.Drawing.Color.White;
      this.Cb_L1_F.FlatAppearance.BorderSize = 0;
      this.Cb_L1_F.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_F.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_F.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_L1_F.GradientAngle = 90;
      this.Cb_L1_F.IsChecked = false;
      this.Cb_L1_F.IsEnable = true;
      this.Cb_L1_F.IsReadAccessible = true;
      this.Cb_L1_F.IsVisible = true;
      this.Cb_L1_F.Location = new System.Drawing.Point(7, 12);
      this.Cb_L1_F.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_L1_F.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_L1_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_L1_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_L1_F.Name = "Cb_L1_F";
      this.Cb_L1_F.ShowButtontext = false;
      this.Cb_L1_F.Size = new System.Drawing.Size(16, 16);
      this.Cb_L1_F.StartColor = System.Drawing.Color.White;
      this.Cb_L1_F.TabIndex = 135;
      this.Cb_L1_F.Text = "SlotF_L1";
      this.Cb_L1_F.TextLocation_X = 4;
      this.Cb_L1_F.TextLocation_Y = 4;
      this.Cb_L1_F.Transparent1 = 250;
      this.Cb_L1_F.Transparent2 = 250;
      this.Cb_L1_F.UseVisualStyleBackColor = false;
      this.Cb_L1_F.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_L1Color_F
      // 
      this.tlp_L1Color_F.Anchor = AnchorStyles.None;
      this.tlp_L1Color_F.BackColor = System.Drawing.Color.Blue;
      this.tlp_L1Color_F.ColumnCount = 1;
      this.tlp_L1Color_F.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_F.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_L1Color_F.Location = new System.Drawing.Point(40, 17);
      this.tlp_L1Color_F.Name = "tlp_L1Color_F";
      this.tlp_L1Color_F.RowCount = 1;
      this.tlp_L1Color_F.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_F.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_L1Color_F.Size = new System.Drawing.Size(14, 6);
      this.tlp_L1Color_F.TabIndex = 130;
      #endregion
      #region slot_L1
      this.tlp_L1_E.ColumnCount = 2;
      this.tlp_L1_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_E.Controls.Add(this.Cb_L1_E, 0, 0);
      this.tlp_L1_E.Controls.Add(this.tlp_L1Color_E, 1, 0);
      this.tlp_L1_E.Dock = DockStyle.Fill;
      this.tlp_L1_E.Location = new System.Drawing.Point(176, 200);
      this.tlp_L1_E.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_L1_E.Name = "tlp_L1_E";
      this.tlp_L1_E.RowCount = 1;
      this.tlp_L1_E.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1_E.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
      this.tlp_L1_E.Size = new System.Drawing.Size(63, 40);
      this.tlp_L1_E.TabIndex = 158;
      /// 
      /// Cb_L1_E
      /// 
      this.Cb_L1_E.Anchor = AnchorStyles.None;
      this.Cb_L1_E.BackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_E.BorderColor = System.Drawing.Color.Brown;
      this.Cb_L1_E.BorderWidth = 3;
      this.Cb_L1_E.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_L1_E.ButtonText = "";
      this.Cb_L1_E.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_L1_E.EndColor = System.Drawing.Color.White;
      this.Cb_L1_E.FlatAppearance.BorderSize = 0;
      this.Cb_L1_E.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_E.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_E.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_L1_E.GradientAngle = 90;
      this.Cb_L1_E.IsChecked = false;
      this.Cb_L1_E.IsEnable = true;
      this.Cb_L1_E.IsReadAccessible = true;
      this.Cb_L1_E.IsVisible = true;
      this.Cb_L1_E.Location = new System.Drawing.Point(7, 12);
      this.Cb_L1_E.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_L1_E.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_L1_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_L1_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_L1_E.Name = "Cb_L1_E";
      this.Cb_L1_E.ShowButtontext = false;
      this.Cb_L1_E.Size = new System.Drawing.Size(16, 16);
      this.Cb_L1_E.StartColor = System.Drawing.Color.White;
      this.Cb_L1_E.TabIndex = 135;
      this.Cb_L1_E.Text = "SlotE_L1";
      this.Cb_L1_E.TextLocation_X = 4;
      this.Cb_L1_E.TextLocation_Y = 4;
      this.Cb_L1_E.Transparent1 = 250;
      this.Cb_L1_E.Transparent2 = 250;
      this.Cb_L1_E.UseVisualStyleBackColor = false;
      this.Cb_L1_E.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_L1Color_E
      // 
      this.tlp_L1Color_E.Anchor = AnchorStyles.None;
      this.tlp_L1Color_E.BackColor = System.Drawing.Color.Magenta;
      this.tlp_L1Color_E.ColumnCount = 1;
      this.tlp_L1Color_E.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_E.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_L1Color_E.Location = new System.Drawing.Point(40, 17);
      this.tlp_L1Color_E.Name = "tlp_L1Color_E";
      this.tlp_L1Color_E.RowCount = 1;
      this.tlp_L1Color_E.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_E.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_L1Color_E.Size = new System.Drawing.Size(14, 6);
      this.tlp_L1Color_E.TabIndex = 130;
      #endregion
      #region slot_L1
      this.tlp_L1_D.ColumnCount = 2;
      this.tlp_L1_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_D.Controls.Add(this.Cb_L1_D, 0, 0);
      this.tlp_L1_D.Controls.Add(this.tlp_L1Color_D, 1, 0);
      this.tlp_L1_D.Dock = DockStyle.Fill;
      this.tlp_L1_D.Location = new System.Drawing.Point(176, 160);
      this.tlp_L1_D.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_L1_D.Name = "tlp_L1_D";
      this.tlp_L1_D.RowCount = 1;
      this.tlp_L1_D.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1_D.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
      this.tlp_L1_D.Size = new System.Drawing.Size(63, 40);
      this.tlp_L1_D.TabIndex = 159;
      /// 
      /// Cb_L1_D
      /// 
      this.Cb_L1_D.Anchor = AnchorStyles.None;
      this.Cb_L1_D.BackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_D.BorderColor = System.Drawing.Color.Brown;
      this.Cb_L1_D.BorderWidth = 3;
      this.Cb_L1_D.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_L1_D.ButtonText = "";
      this.Cb_L1_D.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_L1_D.EndColor = System.Drawing.Color.White;
      this.Cb_L1_D.FlatAppearance.BorderSize = 0;
      this.Cb_L1_D.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_D.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_D.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_L1_D.GradientAngle = 90;
      this.Cb_L1_D.IsChecked = false;
      this.Cb_L1_D.IsEnable = true;
      this.Cb_L1_D.IsReadAccessible = true;
      this.Cb_L1_D.IsVisible = true;
      this.Cb_L1_D.Location = new System.Drawing.Point(7, 12);
      this.Cb_L1_D.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_L1_D.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_L1_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_L1_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_L1_D.Name = "Cb_L1_D";
      this.Cb_L1_D.ShowButtontext = false;
      this.Cb_L1_D.Size = new System.Drawing.Size(16, 16);
      this.Cb_L1_D.StartColor = System.Drawing.Color.White;
      this.Cb_L1_D.TabIndex = 135;
      this.Cb_L1_D.Text = "SlotD_L1";
      this.Cb_L1_D.TextLocation_X = 4;
      this.Cb_L1_D.TextLocation_Y = 4;
      this.Cb_L1_D.Transparent1 = 250;
      this.Cb_L1_D.Transparent2 = 250;
      this.Cb_L1_D.UseVisualStyleBackColor = false;
      this.Cb_L1_D.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_L1Color_D
      // 
      this.tlp_L1Color_D.Anchor = AnchorStyles.None;
      this.tlp_L1Color_D.BackColor = System.Drawing.Color.Orange;
      this.tlp_L1Color_D.ColumnCount = 1;
      this.tlp_L1Color_D.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_D.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_L1Color_D.Location = new System.Drawing.Point(40, 17);
      this.tlp_L1Color_D.Name = "tlp_L1Color_D";
      this.tlp_L1Color_D.RowCount = 1;
      this.tlp_L1Color_D.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_D.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_L1Color_D.Size = new System.Drawing.Size(14, 6);
      this.tlp_L1Color_D.TabIndex = 130;
      #endregion
      #region slot_L2
      // 
      // lbl_L2
      // 
      this.lbl_L2.Anchor = AnchorStyles.None;
      this.lbl_L2.Enabled = false;
      this.lbl_L2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_L2.Location = new System.Drawing.Point(387, 10);
      this.lbl_L2.Margin = new System.Windows.Forms.Padding(0);
      this.lbl_L2.Name = "lbl_L2";
      this.lbl_L2.Size = new System.Drawing.Size(24, 19);
      this.lbl_L2.TabIndex = 89;
      this.lbl_L2.Text = "L2";
      this.lbl_L2.UseCustomBackColor = true;
      this.lbl_L2.UseCustomForeColor = true;
      #endregion
      #region slot_L2
      this.tlp_S2_L.ColumnCount = 2;
      this.tlp_S2_L.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_S2_L.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_S2_L.Controls.Add(this.Cb_S2_L, 0, 0);
      this.tlp_S2_L.Controls.Add(this.tlp_S2Color_L, 1, 0);
      this.tlp_S2_L.Dock = DockStyle.Fill;
      this.tlp_S2_L.Location = new System.Drawing.Point(302, 480);
      this.tlp_S2_L.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_S2_L.Name = "tlp_S2_L";
      this.tlp_S2_L.RowCount = 1;
      this.tlp_S2_L.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_S2_L.Size = new System.Drawing.Size(63, 41);
      this.tlp_S2_L.TabIndex = 242;
      /// 
      /// Cb_S2_L
      /// 
      this.Cb_S2_L.Anchor = AnchorStyles.None;
      this.Cb_S2_L.BackColor = System.Drawing.Color.Transparent;
      this.Cb_S2_L.BorderColor = System.Drawing.Color.Brown;
      this.Cb_S2_L.BorderWidth = 3;
      this.Cb_S2_L.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_S2_L.ButtonText = "";
      this.Cb_S2_L.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_S2_L.EndColor = System.Drawing.Color.White;
      this.Cb_S2_L.FlatAppearance.BorderSize = 0;
      this.Cb_S2_L.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_S2_L.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_S2_L.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_S2_L.GradientAngle = 90;
      this.Cb_S2_L.IsChecked = false;
      this.Cb_S2_L.IsEnable = true;
      this.Cb_S2_L.IsReadAccessible = true;
      this.Cb_S2_L.IsVisible = true;
      this.Cb_S2_L.Location = new System.Drawing.Point(7, 12);
      this.Cb_S2_L.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_S2_L.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_S2_L.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_S2_L.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_S2_L.Name = "Cb_S2_L";
      this.Cb_S2_L.ShowButtontext = false;
      this.Cb_S2_L.Size = new System.Drawing.Size(16, 16);
      this.Cb_S2_L.StartColor = System.Drawing.Color.White;
      this.Cb_S2_L.TabIndex = 134;
      this.Cb_S2_L.Text = "SlotL_S2";
      this.Cb_S2_L.TextLocation_X = 4;
      this.Cb_S2_L.TextLocation_Y = 4;
      this.Cb_S2_L.Transparent1 = 250;
      this.Cb_S2_L.Transparent2 = 250;
      this.Cb_S2_L.UseVisualStyleBackColor = false;
      this.Cb_S2_L.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_S2Color_L
      // 
      this.tlp_S2Color_L.Anchor = AnchorStyles.None;
      this.tlp_S2Color_L.BackColor = System.Drawing.Color.DodgerBlue;
      this.tlp_S2Color_L.ColumnCount = 1;
      this.tlp_S2Color_L.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_S2Color_L.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_S2Color_L.Location = new System.Drawing.Point(40, 17);
      this.tlp_S2Color_L.Name = "tlp_S2Color_L";
      this.tlp_S2Color_L.RowCount = 1;
      this.tlp_S2Color_L.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_S2Color_L.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_S2Color_L.Size = new System.Drawing.Size(14, 6);
      this.tlp_S2Color_L.TabIndex = 130;
      #endregion
      #region slot_L

      // 
      // lbl_slotL
      // 
      this.lbl_slotL.Anchor = AnchorStyles.None;
      this.lbl_slotL.AutoSize = true;
      this.lbl_slotL.Enabled = false;
      this.lbl_slotL.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotL.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotL.Location = new System.Drawing.Point(14, 488);
      this.lbl_slotL.Name = "lbl_slotL";
      this.lbl_slotL.Size = new System.Drawing.Size(21, 25);
      this.lbl_slotL.TabIndex = 100;
      this.lbl_slotL.Text = "L";
      this.lbl_slotL.UseCustomBackColor = true;
      this.lbl_slotL.UseCustomForeColor = true;
      #endregion
      #region slot_s
      // 
      // lbl_slots
      // 
      this.lbl_slots.Anchor = AnchorStyles.None;
      this.lbl_slots.AutoSize = true;
      this.lbl_slots.Enabled = false;
      this.lbl_slots.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slots.Location = new System.Drawing.Point(4, 10);
      this.lbl_slots.Name = "lbl_slots";
      this.lbl_slots.Size = new System.Drawing.Size(42, 19);
      this.lbl_slots.TabIndex = 71;
      this.lbl_slots.Text = "SLOT";
      this.lbl_slots.UseCustomBackColor = true;
      this.lbl_slots.UseCustomForeColor = true;
      // 
      // lbl_D1
      // 
      this.lbl_D1.Anchor = AnchorStyles.None;
      this.lbl_D1.Enabled = false;
      this.lbl_D1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_D1.Location = new System.Drawing.Point(68, 10);
      this.lbl_D1.Margin = new System.Windows.Forms.Padding(0);
      this.lbl_D1.Name = "lbl_D1";
      this.lbl_D1.Size = new System.Drawing.Size(27, 19);
      this.lbl_D1.TabIndex = 72;
      this.lbl_D1.Text = "D1";
      this.lbl_D1.UseCustomBackColor = true;
      this.lbl_D1.UseCustomForeColor = true;
      // 
      // lbl_S1
      // 
      this.lbl_S1.Anchor = AnchorStyles.None;
      this.lbl_S1.Enabled = false;
      this.lbl_S1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_S1.Location = new System.Drawing.Point(132, 10);
      this.lbl_S1.Margin = new System.Windows.Forms.Padding(0);
      this.lbl_S1.Name = "lbl_S1";
      this.lbl_S1.Size = new System.Drawing.Size(25, 19);
      this.lbl_S1.TabIndex = 74;
      this.lbl_S1.Text = "S1";
      this.lbl_S1.UseCustomBackColor = true;
      this.lbl_S1.UseCustomForeColor = true;
      // 
      // lbl_D2
      // 
      this.lbl_D2.Anchor = AnchorStyles.None;
      this.lbl_D2.Enabled = false;
      this.lbl_D2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_D2.Location = new System.Drawing.Point(257, 10);
      this.lbl_D2.Margin = new System.Windows.Forms.Padding(0);
      this.lbl_D2.Name = "lbl_D2";
      this.lbl_D2.Size = new System.Drawing.Size(27, 19);
      this.lbl_D2.TabIndex = 75;
      this.lbl_D2.Text = "D2";
      this.lbl_D2.UseCustomBackColor = true;
      this.lbl_D2.UseCustomForeColor = true;
      #endregion
      #region slot_L1_C
      this.tlp_L1_C.ColumnCount = 2;
      this.tlp_L1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_C.Controls.Add(this.Cb_L1_C, 0, 0);
      this.tlp_L1_C.Controls.Add(this.tlp_L1Color_C, 1, 0);
      this.tlp_L1_C.Dock = DockStyle.Fill;
      this.tlp_L1_C.Location = new System.Drawing.Point(176, 120);
      this.tlp_L1_C.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_L1_C.Name = "tlp_L1_C";
      this.tlp_L1_C.RowCount = 1;
      this.tlp_L1_C.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1_C.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
      this.tlp_L1_C.Size = new System.Drawing.Size(63, 40);
      this.tlp_L1_C.TabIndex = 151;
      /// 
      /// Cb_L1_C
      /// 
      this.Cb_L1_C.Anchor = AnchorStyles.None;
      this.Cb_L1_C.BackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_C.BorderColor = System.Drawing.Color.Brown;
      this.Cb_L1_C.BorderWidth = 3;
      this.Cb_L1_C.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_L1_C.ButtonText = "";
      this.Cb_L1_C.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_L1_C.EndColor = System.Drawing.Color.White;
      this.Cb_L1_C.FlatAppearance.BorderSize = 0;
      this.Cb_L1_C.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_C.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_C.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_L1_C.GradientAngle = 90;
      this.Cb_L1_C.IsChecked = false;
      this.Cb_L1_C.IsEnable = true;
      this.Cb_L1_C.IsReadAccessible = true;
      this.Cb_L1_C.IsVisible = true;
      this.Cb_L1_C.Location = new System.Drawing.Point(7, 12);
      this.Cb_L1_C.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_L1_C.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_L1_C.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_L1_C.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_L1_C.Name = "Cb_L1_C";
      this.Cb_L1_C.ShowButtontext = false;
      this.Cb_L1_C.Size = new System.Drawing.Size(16, 16);
      this.Cb_L1_C.StartColor = System.Drawing.Color.White;
      this.Cb_L1_C.TabIndex = 135;
      this.Cb_L1_C.Text = "SlotC_L1";
      this.Cb_L1_C.TextLocation_X = 4;
      this.Cb_L1_C.TextLocation_Y = 4;
      this.Cb_L1_C.Transparent1 = 250;
      this.Cb_L1_C.Transparent2 = 250;
      this.Cb_L1_C.UseVisualStyleBackColor = false;
      this.Cb_L1_C.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_L1Color_C
      // 
      this.tlp_L1Color_C.Anchor = AnchorStyles.None;
      this.tlp_L1Color_C.BackColor = System.Drawing.Color.Green;
      this.tlp_L1Color_C.ColumnCount = 1;
      this.tlp_L1Color_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_C.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_L1Color_C.Location = new System.Drawing.Point(40, 17);
      this.tlp_L1Color_C.Name = "tlp_L1Color_C";
      this.tlp_L1Color_C.RowCount = 1;
      this.tlp_L1Color_C.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_C.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_L1Color_C.Size = new System.Drawing.Size(14, 6);
      this.tlp_L1Color_C.TabIndex = 130;
      #endregion
      #region slot_S2
      // 
      // lbl_S2
      // 
      this.lbl_S2.Anchor = AnchorStyles.None;
      this.lbl_S2.Enabled = false;
      this.lbl_S2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_S2.Location = new System.Drawing.Point(321, 10);
      this.lbl_S2.Margin = new System.Windows.Forms.Padding(0);
      this.lbl_S2.Name = "lbl_S2";
      this.lbl_S2.Size = new System.Drawing.Size(25, 19);
      this.lbl_S2.TabIndex = 88;
      this.lbl_S2.Text = "S2";
      this.lbl_S2.UseCustomBackColor = true;
      this.lbl_S2.UseCustomForeColor = true;
      #endregion
      #region slot_L1_B
      this.tlp_L1_B.ColumnCount = 2;
      this.tlp_L1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_B.Controls.Add(this.Cb_L1_B, 0, 0);
      this.tlp_L1_B.Controls.Add(this.tlp_L1Color_B, 1, 0);
      this.tlp_L1_B.Dock = DockStyle.Fill;
      this.tlp_L1_B.Location = new System.Drawing.Point(176, 80);
      this.tlp_L1_B.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_L1_B.Name = "tlp_L1_B";
      this.tlp_L1_B.RowCount = 1;
      this.tlp_L1_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1_B.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
      this.tlp_L1_B.Size = new System.Drawing.Size(63, 40);
      this.tlp_L1_B.TabIndex = 150;
      /// 
      /// Cb_L1_B
      /// 
      this.Cb_L1_B.Anchor = AnchorStyles.None;
      this.Cb_L1_B.BackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_B.BorderColor = System.Drawing.Color.Brown;
      this.Cb_L1_B.BorderWidth = 3;
      this.Cb_L1_B.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_L1_B.ButtonText = "";
      this.Cb_L1_B.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_L1_B.EndColor = System.Drawing.Color.White;
      this.Cb_L1_B.FlatAppearance.BorderSize = 0;
      this.Cb_L1_B.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_B.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_B.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_L1_B.GradientAngle = 90;
      this.Cb_L1_B.IsChecked = false;
      this.Cb_L1_B.IsEnable = true;
      this.Cb_L1_B.IsReadAccessible = true;
      this.Cb_L1_B.IsVisible = true;
      this.Cb_L1_B.Location = new System.Drawing.Point(7, 12);
      this.Cb_L1_B.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_L1_B.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_L1_B.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_L1_B.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_L1_B.Name = "Cb_L1_B";
      this.Cb_L1_B.ShowButtontext = false;
      this.Cb_L1_B.Size = new System.Drawing.Size(16, 16);
      this.Cb_L1_B.StartColor = System.Drawing.Color.White;
      this.Cb_L1_B.TabIndex = 135;
      this.Cb_L1_B.Text = "SlotB_L1";
      this.Cb_L1_B.TextLocation_X = 4;
      this.Cb_L1_B.TextLocation_Y = 4;
      this.Cb_L1_B.Transparent1 = 250;
      this.Cb_L1_B.Transparent2 = 250;
      this.Cb_L1_B.UseVisualStyleBackColor = false;
      this.Cb_L1_B.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_L1Color_B
      // 
      this.tlp_L1Color_B.Anchor = AnchorStyles.None;
      this.tlp_L1Color_B.BackColor = System.Drawing.Color.DodgerBlue;
      this.tlp_L1Color_B.ColumnCount = 1;
      this.tlp_L1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_L1Color_B.Location = new System.Drawing.Point(40, 17);
      this.tlp_L1Color_B.Name = "tlp_L1Color_B";
      this.tlp_L1Color_B.RowCount = 1;
      this.tlp_L1Color_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_B.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_L1Color_B.Size = new System.Drawing.Size(14, 6);
      this.tlp_L1Color_B.TabIndex = 130;
      #endregion
      #region slot_B

      // 
      // lbl_slotB
      // 
      this.lbl_slotB.Anchor = AnchorStyles.None;
      this.lbl_slotB.AutoSize = true;
      this.lbl_slotB.Enabled = false;
      this.lbl_slotB.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotB.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotB.Location = new System.Drawing.Point(13, 87);
      this.lbl_slotB.Name = "lbl_slotB";
      this.lbl_slotB.Size = new System.Drawing.Size(24, 25);
      this.lbl_slotB.TabIndex = 90;
      this.lbl_slotB.Text = "B";
      this.lbl_slotB.UseCustomBackColor = true;
      this.lbl_slotB.UseCustomForeColor = true;
      #endregion
      #region slot_L1_A
      this.tlp_L1_A.ColumnCount = 2;
      this.tlp_L1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_L1_A.Controls.Add(this.Cb_L1_A, 0, 0);
      this.tlp_L1_A.Controls.Add(this.tlp_L1Color_A, 1, 0);
      this.tlp_L1_A.Dock = DockStyle.Fill;
      this.tlp_L1_A.Location = new System.Drawing.Point(176, 40);
      this.tlp_L1_A.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_L1_A.Name = "tlp_L1_A";
      this.tlp_L1_A.RowCount = 1;
      this.tlp_L1_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1_A.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
      this.tlp_L1_A.Size = new System.Drawing.Size(63, 40);
      this.tlp_L1_A.TabIndex = 149;
      /// 
      /// Cb_L1_A
      /// 
      this.Cb_L1_A.Anchor = AnchorStyles.None;
      this.Cb_L1_A.BackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_A.BorderColor = System.Drawing.Color.Brown;
      this.Cb_L1_A.BorderWidth = 3;
      this.Cb_L1_A.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_L1_A.ButtonText = "";
      this.Cb_L1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_L1_A.EndColor = System.Drawing.Color.White;
      this.Cb_L1_A.FlatAppearance.BorderSize = 0;
      this.Cb_L1_A.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_A.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_L1_A.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_L1_A.GradientAngle = 90;
      this.Cb_L1_A.IsChecked = false;
      this.Cb_L1_A.IsEnable = true;
      this.Cb_L1_A.IsReadAccessible = true;
      this.Cb_L1_A.IsVisible = true;
      this.Cb_L1_A.Location = new System.Drawing.Point(7, 12);
      this.Cb_L1_A.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_L1_A.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_L1_A.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_L1_A.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_L1_A.Name = "Cb_L1_A";
      this.Cb_L1_A.ShowButtontext = false;
      this.Cb_L1_A.Size = new System.Drawing.Size(16, 16);
      this.Cb_L1_A.StartColor = System.Drawing.Color.White;
      this.Cb_L1_A.TabIndex = 135;
      this.Cb_L1_A.Text = "SlotA_L1";
      this.Cb_L1_A.TextLocation_X = 4;
      this.Cb_L1_A.TextLocation_Y = 4;
      this.Cb_L1_A.Transparent1 = 250;
      this.Cb_L1_A.Transparent2 = 250;
      this.Cb_L1_A.UseVisualStyleBackColor = false;
      this.Cb_L1_A.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_L1Color_A
      // 
      this.tlp_L1Color_A.Anchor = AnchorStyles.None;
      this.tlp_L1Color_A.BackColor = System.Drawing.Color.OliveDrab;
      this.tlp_L1Color_A.ColumnCount = 1;
      this.tlp_L1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_L1Color_A.Location = new System.Drawing.Point(40, 17);
      this.tlp_L1Color_A.Name = "tlp_L1Color_A";
      this.tlp_L1Color_A.RowCount = 1;
      this.tlp_L1Color_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_L1Color_A.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_L1Color_A.Size = new System.Drawing.Size(14, 6);
      this.tlp_L1Color_A.TabIndex = 130;
      #endregion
      #region slot_E
      // 
      // lbl_slotE
      // 
      this.lbl_slotE.Anchor = AnchorStyles.None;
      this.lbl_slotE.AutoSize = true;
      this.lbl_slotE.Enabled = false;
      this.lbl_slotE.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotE.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotE.Location = new System.Drawing.Point(14, 207);
      this.lbl_slotE.Name = "lbl_slotE";
      this.lbl_slotE.Size = new System.Drawing.Size(22, 25);
      this.lbl_slotE.TabIndex = 93;
      this.lbl_slotE.Text = "E";
      this.lbl_slotE.UseCustomBackColor = true;
      this.lbl_slotE.UseCustomForeColor = true;
      #endregion
      #region slot_F
      // 
      // lbl_slotF
      // 
      this.lbl_slotF.Anchor = AnchorStyles.None;
      this.lbl_slotF.AutoSize = true;
      this.lbl_slotF.Enabled = false;
      this.lbl_slotF.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotF.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotF.Location = new System.Drawing.Point(14, 247);
      this.lbl_slotF.Name = "lbl_slotF";
      this.lbl_slotF.Size = new System.Drawing.Size(21, 25);
      this.lbl_slotF.TabIndex = 94;
      this.lbl_slotF.Text = "F";
      this.lbl_slotF.UseCustomBackColor = true;
      this.lbl_slotF.UseCustomForeColor = true;
      #endregion
      #region slot_H
      // 
      // lbl_slotH
      // 
      this.lbl_slotH.Anchor = AnchorStyles.None;
      this.lbl_slotH.AutoSize = true;
      this.lbl_slotH.Enabled = false;
      this.lbl_slotH.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotH.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotH.Location = new System.Drawing.Point(12, 327);
      this.lbl_slotH.Name = "lbl_slotH";
      this.lbl_slotH.Size = new System.Drawing.Size(26, 25);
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
      this.lbl_slotI.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotI.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotI.Location = new System.Drawing.Point(16, 367);
      this.lbl_slotI.Name = "lbl_slotI";
      this.lbl_slotI.Size = new System.Drawing.Size(18, 25);
      this.lbl_slotI.TabIndex = 97;
      this.lbl_slotI.Text = "I";
      this.lbl_slotI.UseCustomBackColor = true;
      this.lbl_slotI.UseCustomForeColor = true;
      #endregion
      #region slot_J

      // 
      // lbl_slotJ
      // 
      this.lbl_slotJ.Anchor = AnchorStyles.None;
      this.lbl_slotJ.AutoSize = true;
      this.lbl_slotJ.Enabled = false;
      this.lbl_slotJ.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotJ.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotJ.Location = new System.Drawing.Point(15, 407);
      this.lbl_slotJ.Name = "lbl_slotJ";
      this.lbl_slotJ.Size = new System.Drawing.Size(20, 25);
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
      this.lbl_slotK.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotK.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotK.Location = new System.Drawing.Point(13, 447);
      this.lbl_slotK.Name = "lbl_slotK";
      this.lbl_slotK.Size = new System.Drawing.Size(24, 25);
      this.lbl_slotK.TabIndex = 99;
      this.lbl_slotK.Text = "K";
      this.lbl_slotK.UseCustomBackColor = true;
      this.lbl_slotK.UseCustomForeColor = true;
      #endregion
      #region slot_D1_A

      this.tlp_D1_A.ColumnCount = 2;
      this.tlp_D1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_D1_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_D1_A.Controls.Add(this.Cb_D1_A, 0, 0);
      this.tlp_D1_A.Controls.Add(this.tlp_D1Color_A, 1, 0);
      this.tlp_D1_A.Dock = DockStyle.Fill;
      this.tlp_D1_A.Location = new System.Drawing.Point(50, 40);
      this.tlp_D1_A.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_D1_A.Name = "tlp_D1_A";
      this.tlp_D1_A.RowCount = 1;
      this.tlp_D1_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_D1_A.Size = new System.Drawing.Size(63, 40);
      this.tlp_D1_A.TabIndex = 148;
      this.Cb_D1_A.Anchor = AnchorStyles.None;
      this.Cb_D1_A.BackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_A.BorderColor = System.Drawing.Color.Brown;
      this.Cb_D1_A.BorderWidth = 3;
      this.Cb_D1_A.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_D1_A.ButtonText = "";
      this.Cb_D1_A.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_D1_A.EndColor = System.Drawing.Color.White;
      this.Cb_D1_A.FlatAppearance.BorderSize = 0;
      this.Cb_D1_A.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_A.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_A.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_D1_A.GradientAngle = 90;
      this.Cb_D1_A.IsChecked = false;
      this.Cb_D1_A.IsEnable = true;
      this.Cb_D1_A.IsReadAccessible = true;
      this.Cb_D1_A.IsVisible = true;
      this.Cb_D1_A.Location = new System.Drawing.Point(7, 12);
      this.Cb_D1_A.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_D1_A.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_D1_A.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_D1_A.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_D1_A.Name = "Cb_D1_A";
      this.Cb_D1_A.ShowButtontext = false;
      this.Cb_D1_A.Size = new System.Drawing.Size(16, 16);
      this.Cb_D1_A.StartColor = System.Drawing.Color.White;
      this.Cb_D1_A.TabIndex = 135;
      this.Cb_D1_A.Text = "SlotA_D1";
      this.Cb_D1_A.TextLocation_X = 4;
      this.Cb_D1_A.TextLocation_Y = 4;
      this.Cb_D1_A.Transparent1 = 250;
      this.Cb_D1_A.Transparent2 = 250;
      this.Cb_D1_A.UseVisualStyleBackColor = false;
      this.Cb_D1_A.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_D1Color_A
      // 
      this.tlp_D1Color_A.Anchor = AnchorStyles.None;
      this.tlp_D1Color_A.BackColor = System.Drawing.Color.SlateGray;
      this.tlp_D1Color_A.ColumnCount = 1;
      this.tlp_D1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_D1Color_A.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_D1Color_A.Location = new System.Drawing.Point(40, 17);
      this.tlp_D1Color_A.Name = "tlp_D1Color_A";
      this.tlp_D1Color_A.RowCount = 1;
      this.tlp_D1Color_A.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_D1Color_A.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_D1Color_A.Size = new System.Drawing.Size(14, 6);
      this.tlp_D1Color_A.TabIndex = 130;
      #endregion
      #region slot_A
      this.lbl_slotA.Anchor = AnchorStyles.None;
      this.lbl_slotA.AutoSize = true;
      this.lbl_slotA.Enabled = false;
      this.lbl_slotA.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotA.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotA.Location = new System.Drawing.Point(12, 47);
      this.lbl_slotA.Name = "lbl_slotA";
      this.lbl_slotA.Size = new System.Drawing.Size(25, 25);
      this.lbl_slotA.TabIndex = 89;
      this.lbl_slotA.Text = "A";
      this.lbl_slotA.UseCustomBackColor = true;
      this.lbl_slotA.UseCustomForeColor = true;
      #endregion
      #region slot_D1_B
      this.tlp_D1_B.ColumnCount = 2;
      this.tlp_D1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_D1_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_D1_B.Controls.Add(this.Cb_D1_B, 0, 0);
      this.tlp_D1_B.Controls.Add(this.tlp_D1Color_B, 1, 0);
      this.tlp_D1_B.Dock = DockStyle.Fill;
      this.tlp_D1_B.Location = new System.Drawing.Point(50, 80);
      this.tlp_D1_B.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_D1_B.Name = "tlp_D1_B";
      this.tlp_D1_B.RowCount = 1;
      this.tlp_D1_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_D1_B.Size = new System.Drawing.Size(63, 40);
      this.tlp_D1_B.TabIndex = 196;
      /// 
      /// Cb_D1_B
      /// 
      this.Cb_D1_B.Anchor = AnchorStyles.None;
      this.Cb_D1_B.BackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_B.BorderColor = System.Drawing.Color.Brown;
      this.Cb_D1_B.BorderWidth = 3;
      this.Cb_D1_B.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_D1_B.ButtonText = "";
      this.Cb_D1_B.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_D1_B.EndColor = System.Drawing.Color.White;
      this.Cb_D1_B.FlatAppearance.BorderSize = 0;
      this.Cb_D1_B.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_B.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_B.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_D1_B.GradientAngle = 90;
      this.Cb_D1_B.IsChecked = false;
      this.Cb_D1_B.IsEnable = true;
      this.Cb_D1_B.IsReadAccessible = true;
      this.Cb_D1_B.IsVisible = true;
      this.Cb_D1_B.Location = new System.Drawing.Point(7, 12);
      this.Cb_D1_B.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_D1_B.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_D1_B.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_D1_B.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_D1_B.Name = "Cb_D1_B";
      this.Cb_D1_B.ShowButtontext = false;
      this.Cb_D1_B.Size = new System.Drawing.Size(16, 16);
      this.Cb_D1_B.StartColor = System.Drawing.Color.White;
      this.Cb_D1_B.TabIndex = 134;
      this.Cb_D1_B.Text = "SlotB_D1";
      this.Cb_D1_B.TextLocation_X = 4;
      this.Cb_D1_B.TextLocation_Y = 4;
      this.Cb_D1_B.Transparent1 = 250;
      this.Cb_D1_B.Transparent2 = 250;
      this.Cb_D1_B.UseVisualStyleBackColor = false;
      this.Cb_D1_B.Click += new System.EventHandler(Cb_SlotX_Click);
      // 
      // tlp_D1Color_B
      // 
      this.tlp_D1Color_B.Anchor = AnchorStyles.None;
      this.tlp_D1Color_B.BackColor = System.Drawing.Color.DarkGoldenrod;
      this.tlp_D1Color_B.ColumnCount = 1;
      this.tlp_D1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlp_D1Color_B.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tlp_D1Color_B.Location = new System.Drawing.Point(40, 17);
      this.tlp_D1Color_B.Name = "tlp_D1Color_B";
      this.tlp_D1Color_B.RowCount = 1;
      this.tlp_D1Color_B.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_D1Color_B.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
      this.tlp_D1Color_B.Size = new System.Drawing.Size(14, 6);
      this.tlp_D1Color_B.TabIndex = 130;
      #endregion
      #region slot_C
      this.lbl_slotC.Anchor = AnchorStyles.None;
      this.lbl_slotC.AutoSize = true;
      this.lbl_slotC.Enabled = false;
      this.lbl_slotC.FontSize = MetroFramework.MetroLabelSize.Tall;
      this.lbl_slotC.FontWeight = MetroFramework.MetroLabelWeight.Bold;
      this.lbl_slotC.Location = new System.Drawing.Point(13, 127);
      this.lbl_slotC.Name = "lbl_slotC";
      this.lbl_slotC.Size = new System.Drawing.Size(23, 25);
      this.lbl_slotC.TabIndex = 91;
      this.lbl_slotC.Text = "C";
      this.lbl_slotC.UseCustomBackColor = true;
      this.lbl_slotC.UseCustomForeColor = true;
      #endregion
      #region slot_D1_C

      this.tlp_D1_C.ColumnCount = 2;
      this.tlp_D1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_D1_C.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlp_D1_C.Controls.Add(this.Cb_D1_C, 0, 0);
      this.tlp_D1_C.Controls.Add(this.tlp_D1Color_C, 1, 0);
      this.tlp_D1_C.Dock = DockStyle.Fill;
      this.tlp_D1_C.Location = new System.Drawing.Point(50, 120);
      this.tlp_D1_C.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_D1_C.Name = "tlp_D1_C";
      this.tlp_D1_C.RowCount = 1;
      this.tlp_D1_C.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlp_D1_C.Size = new System.Drawing.Size(63, 40);
      this.tlp_D1_C.TabIndex = 197;
      /// 
      /// Cb_D1_C
      /// 
      this.Cb_D1_C.Anchor = AnchorStyles.None;
      this.Cb_D1_C.BackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_C.BorderColor = System.Drawing.Color.Brown;
      this.Cb_D1_C.BorderWidth = 3;
      this.Cb_D1_C.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
      this.Cb_D1_C.ButtonText = "";
      this.Cb_D1_C.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Cross;
      this.Cb_D1_C.EndColor = System.Drawing.Color.White;
      this.Cb_D1_C.FlatAppearance.BorderSize = 0;
      this.Cb_D1_C.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_C.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.Cb_D1_C.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Cb_D1_C.GradientAngle = 90;
      this.Cb_D1_C.IsChecked = false;
      this.Cb_D1_C.IsEnable = true;
      this.Cb_D1_C.IsReadAccessible = true;
      this.Cb_D1_C.IsVisible = true;
      this.Cb_D1_C.Location = new System.Drawing.Point(7, 12);
      this.Cb_D1_C.MouseClickColor1 = System.Drawing.Color.Yellow;
      this.Cb_D1_C.MouseClickColor2 = System.Drawing.Color.Red;
      this.Cb_D1_C.MouseHoverColor1 = System.Drawing.Color.Turquoise;
      this.Cb_D1_C.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
      this.Cb_D1_C.Name = "Cb_D1_C";
      this.Cb_D1_C.ShowButtontext = false;
      this.Cb_D1_C.Size = new System.Drawing.Size(16, 16);
      this.Cb_D1_C.StartColor = System.Drawing.Color.White;
      #endregion
      #endregion
    }
    #endregion
  }
}
