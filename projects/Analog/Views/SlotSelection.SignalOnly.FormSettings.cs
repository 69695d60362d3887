/*
 * Finishes designer setup: styles slot checkboxes that share one click handler, fixes form chrome,
 * then resumes suspended layouts.
 */
using bitmapeditor;
using System;
using System.Windows.Forms;

namespace Analog.Views
{
    // Summary:
    //     Represents a metroform
    public partial class SlotSelection : MetroFramework.Forms.MetroForm
    {


        #region Initialize the component

        /// <summary>
        /// Only tlpSlotSelection gets an explicit PerformLayout; every other ResumeLayout(false)
        /// call skips an immediate relayout.
        /// </summary>
        private void InitializeComponentPart7()
        {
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
            this.Cb_S2_C.Location = new System.Drawing.Point(15, 17);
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
            this.Cb_S2_D.Location = new System.Drawing.Point(15, 17);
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
            this.Cb_D2_D.Location = new System.Drawing.Point(3, 17);
            this.Cb_D2_D.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_D.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_D.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_D.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_D.Name = "Cb_D2_D";
            this.Cb_D2_D.ShowButtontext = false;
            this.Cb_D2_D.Size = new System.Drawing.Size(1, 16);
            this.Cb_D2_D.StartColor = System.Drawing.Color.White;
            this.Cb_D2_D.TabIndex = 134;
            this.Cb_D2_D.Text = "SlotD_D2";
            this.Cb_D2_D.TextLocation_X = 0;
            this.Cb_D2_D.TextLocation_Y = 4;
            this.Cb_D2_D.Transparent1 = 250;
            this.Cb_D2_D.Transparent2 = 250;
            this.Cb_D2_D.UseVisualStyleBackColor = false;
            this.Cb_D2_D.Click += new System.EventHandler(this.Cb_SlotX_Click);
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
            this.Cb_S2_E.Location = new System.Drawing.Point(15, 3);
            this.Cb_S2_E.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_E.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_E.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_E.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_E.Name = "Cb_S2_E";
            this.Cb_S2_E.ShowButtontext = false;
            this.Cb_S2_E.Size = new System.Drawing.Size(16, 1);
            this.Cb_S2_E.StartColor = System.Drawing.Color.White;
            this.Cb_S2_E.TabIndex = 134;
            this.Cb_S2_E.Text = "SlotE_S2";
            this.Cb_S2_E.TextLocation_X = 4;
            this.Cb_S2_E.TextLocation_Y = 0;
            this.Cb_S2_E.Transparent1 = 250;
            this.Cb_S2_E.Transparent2 = 250;
            this.Cb_S2_E.UseVisualStyleBackColor = false;
            this.Cb_S2_E.Click += new System.EventHandler(this.Cb_SlotX_Click);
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
            this.Cb_S2_F.Location = new System.Drawing.Point(15, 3);
            this.Cb_S2_F.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_F.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_F.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_F.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_F.Name = "Cb_S2_F";
            this.Cb_S2_F.ShowButtontext = false;
            this.Cb_S2_F.Size = new System.Drawing.Size(16, 1);
            this.Cb_S2_F.StartColor = System.Drawing.Color.White;
            this.Cb_S2_F.TabIndex = 134;
            this.Cb_S2_F.Text = "SlotF_S2";
            this.Cb_S2_F.TextLocation_X = 4;
            this.Cb_S2_F.TextLocation_Y = 0;
            this.Cb_S2_F.Transparent1 = 250;
            this.Cb_S2_F.Transparent2 = 250;
            this.Cb_S2_F.UseVisualStyleBackColor = false;
            this.Cb_S2_F.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_S2_G
            // 
            this.Cb_S2_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_G.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_G.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_G.BorderWidth = 3;
            this.Cb_S2_G.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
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
            this.Cb_S2_G.Location = new System.Drawing.Point(15, 3);
            this.Cb_S2_G.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_G.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_G.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_G.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_G.Name = "Cb_S2_G";
            this.Cb_S2_G.ShowButtontext = false;
            this.Cb_S2_G.Size = new System.Drawing.Size(16, 1);
            this.Cb_S2_G.StartColor = System.Drawing.Color.White;
            this.Cb_S2_G.TabIndex = 134;
            this.Cb_S2_G.Text = "SlotG_S2";
            this.Cb_S2_G.TextLocation_X = 4;
            this.Cb_S2_G.TextLocation_Y = 0;
            this.Cb_S2_G.Transparent1 = 250;
            this.Cb_S2_G.Transparent2 = 250;
            this.Cb_S2_G.UseVisualStyleBackColor = false;
            this.Cb_S2_G.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_S2_H
            // 
            this.Cb_S2_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_H.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_H.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_H.BorderWidth = 3;
            this.Cb_S2_H.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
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
            this.Cb_S2_H.Location = new System.Drawing.Point(15, 3);
            this.Cb_S2_H.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_H.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_H.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_H.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_H.Name = "Cb_S2_H";
            this.Cb_S2_H.ShowButtontext = false;
            this.Cb_S2_H.Size = new System.Drawing.Size(16, 1);
            this.Cb_S2_H.StartColor = System.Drawing.Color.White;
            this.Cb_S2_H.TabIndex = 134;
            this.Cb_S2_H.Text = "SlotH_S2";
            this.Cb_S2_H.TextLocation_X = 4;
            this.Cb_S2_H.TextLocation_Y = 0;
            this.Cb_S2_H.Transparent1 = 250;
            this.Cb_S2_H.Transparent2 = 250;
            this.Cb_S2_H.UseVisualStyleBackColor = false;
            this.Cb_S2_H.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_S2_I
            // 
            this.Cb_S2_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_I.BorderWidth = 3;
            this.Cb_S2_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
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
            this.Cb_S2_I.Location = new System.Drawing.Point(15, 3);
            this.Cb_S2_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_I.Name = "Cb_S2_I";
            this.Cb_S2_I.ShowButtontext = false;
            this.Cb_S2_I.Size = new System.Drawing.Size(16, 1);
            this.Cb_S2_I.StartColor = System.Drawing.Color.White;
            this.Cb_S2_I.TabIndex = 134;
            this.Cb_S2_I.Text = "SlotI_S2";
            this.Cb_S2_I.TextLocation_X = 4;
            this.Cb_S2_I.TextLocation_Y = 0;
            this.Cb_S2_I.Transparent1 = 250;
            this.Cb_S2_I.Transparent2 = 250;
            this.Cb_S2_I.UseVisualStyleBackColor = false;
            this.Cb_S2_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_D2_I
            // 
            this.Cb_D2_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_D2_I.BackColor = System.Drawing.Color.Transparent;
            this.Cb_D2_I.BorderColor = System.Drawing.Color.Brown;
            this.Cb_D2_I.BorderWidth = 3;
            this.Cb_D2_I.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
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
            this.Cb_D2_I.Location = new System.Drawing.Point(3, 3);
            this.Cb_D2_I.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_D2_I.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_D2_I.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_D2_I.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_D2_I.Name = "Cb_D2_I";
            this.Cb_D2_I.ShowButtontext = false;
            this.Cb_D2_I.Size = new System.Drawing.Size(1, 1);
            this.Cb_D2_I.StartColor = System.Drawing.Color.White;
            this.Cb_D2_I.TabIndex = 134;
            this.Cb_D2_I.Text = "SlotI_D2";
            this.Cb_D2_I.TextLocation_X = 0;
            this.Cb_D2_I.TextLocation_Y = 0;
            this.Cb_D2_I.Transparent1 = 250;
            this.Cb_D2_I.Transparent2 = 250;
            this.Cb_D2_I.UseVisualStyleBackColor = false;
            this.Cb_D2_I.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_S2_J
            // 
            this.Cb_S2_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_J.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_J.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_J.BorderWidth = 3;
            this.Cb_S2_J.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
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
            this.Cb_S2_J.Location = new System.Drawing.Point(15, 3);
            this.Cb_S2_J.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_J.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_J.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_J.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_J.Name = "Cb_S2_J";
            this.Cb_S2_J.ShowButtontext = false;
            this.Cb_S2_J.Size = new System.Drawing.Size(16, 1);
            this.Cb_S2_J.StartColor = System.Drawing.Color.White;
            this.Cb_S2_J.TabIndex = 134;
            this.Cb_S2_J.Text = "SlotJ_S2";
            this.Cb_S2_J.TextLocation_X = 4;
            this.Cb_S2_J.TextLocation_Y = 0;
            this.Cb_S2_J.Transparent1 = 250;
            this.Cb_S2_J.Transparent2 = 250;
            this.Cb_S2_J.UseVisualStyleBackColor = false;
            this.Cb_S2_J.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // Cb_S2_K
            // 
            this.Cb_S2_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Cb_S2_K.BackColor = System.Drawing.Color.Transparent;
            this.Cb_S2_K.BorderColor = System.Drawing.Color.Brown;
            this.Cb_S2_K.BorderWidth = 3;
            this.Cb_S2_K.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Square;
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
            this.Cb_S2_K.Location = new System.Drawing.Point(15, 3);
            this.Cb_S2_K.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.Cb_S2_K.MouseClickColor2 = System.Drawing.Color.Red;
            this.Cb_S2_K.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.Cb_S2_K.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.Cb_S2_K.Name = "Cb_S2_K";
            this.Cb_S2_K.ShowButtontext = false;
            this.Cb_S2_K.Size = new System.Drawing.Size(16, 1);
            this.Cb_S2_K.StartColor = System.Drawing.Color.White;
            this.Cb_S2_K.TabIndex = 134;
            this.Cb_S2_K.Text = "SlotK_S2";
            this.Cb_S2_K.TextLocation_X = 4;
            this.Cb_S2_K.TextLocation_Y = 0;
            this.Cb_S2_K.Transparent1 = 250;
            this.Cb_S2_K.Transparent2 = 250;
            this.Cb_S2_K.UseVisualStyleBackColor = false;
            this.Cb_S2_K.Click += new System.EventHandler(this.Cb_SlotX_Click);
            // 
            // SlotSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(305, 330);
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
        #endregion
    }
}
