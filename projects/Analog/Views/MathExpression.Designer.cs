namespace Analog.Views
{
    partial class MathExpression
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MetroFramework.Controls.MetroTextBox tb_mathexpression;
        public bitmapeditor.CheckBox_ThreeState cb_expression;
        public System.Windows.Forms.TableLayoutPanel tpl_mathexpression;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_mathexpression = new MetroFramework.Controls.MetroTextBox();
            this.cb_expression = new bitmapeditor.CheckBox_ThreeState();
            this.tpl_mathexpression = new System.Windows.Forms.TableLayoutPanel();
            this.tpl_mathexpression.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_mathexpression
            // 
            this.tb_mathexpression.CustomButton.Image = null;
            this.tb_mathexpression.CustomButton.Location = new System.Drawing.Point(670, 1);
            this.tb_mathexpression.CustomButton.Name = "";
            this.tb_mathexpression.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.tb_mathexpression.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tb_mathexpression.CustomButton.TabIndex = 1;
            this.tb_mathexpression.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tb_mathexpression.CustomButton.UseSelectable = true;
            this.tb_mathexpression.CustomButton.Visible = false;
            this.tb_mathexpression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_mathexpression.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tb_mathexpression.Lines = new string[0];
            this.tb_mathexpression.Location = new System.Drawing.Point(32, 3);
            this.tb_mathexpression.MaxLength = 32767;
            this.tb_mathexpression.Multiline = true;
            this.tb_mathexpression.Name = "tb_mathexpression";
            this.tb_mathexpression.PasswordChar = '\0';
            this.tb_mathexpression.ReadOnly = true;
            this.tb_mathexpression.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_mathexpression.SelectedText = "";
            this.tb_mathexpression.SelectionLength = 0;
            this.tb_mathexpression.SelectionStart = 0;
            this.tb_mathexpression.ShortcutsEnabled = false;
            this.tb_mathexpression.Size = new System.Drawing.Size(694, 26);
            this.tb_mathexpression.TabIndex = 31;
            this.tb_mathexpression.UseSelectable = true;
            this.tb_mathexpression.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tb_mathexpression.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // cb_expression
            // 
            this.cb_expression.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_expression.BackColor = System.Drawing.Color.Transparent;
            this.cb_expression.BorderColor = System.Drawing.Color.Brown;
            this.cb_expression.BorderWidth = 3;
            this.cb_expression.ButtonShape = bitmapeditor.CheckBox_ThreeState.ButtonsShapes.Circle;
            this.cb_expression.ButtonText = "";
            this.cb_expression.CheckboxState = bitmapeditor.CheckBox_ThreeState.CheckBox_State.Checked;
            this.cb_expression.EndColor = System.Drawing.Color.White;
            this.cb_expression.FlatAppearance.BorderSize = 0;
            this.cb_expression.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cb_expression.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cb_expression.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_expression.GradientAngle = 90;
            this.cb_expression.IsChecked = false;
            this.cb_expression.IsEnable = true;
            this.cb_expression.IsReadAccessible = true;
            this.cb_expression.IsVisible = true;
            this.cb_expression.Location = new System.Drawing.Point(6, 7);
            this.cb_expression.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.cb_expression.MouseClickColor2 = System.Drawing.Color.Red;
            this.cb_expression.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.cb_expression.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.cb_expression.Name = "cb_expression";
            this.cb_expression.ShowButtontext = false;
            this.cb_expression.Size = new System.Drawing.Size(17, 17);
            this.cb_expression.StartColor = System.Drawing.Color.White;
            this.cb_expression.TabIndex = 32;
            this.cb_expression.Text = "checkBox_ThreeState1";
            this.cb_expression.TextLocation_X = 4;
            this.cb_expression.TextLocation_Y = 4;
            this.cb_expression.Transparent1 = 250;
            this.cb_expression.Transparent2 = 250;
            this.cb_expression.UseVisualStyleBackColor = false;
            // 
            // tpl_mathexpression
            // 
            this.tpl_mathexpression.ColumnCount = 2;
            this.tpl_mathexpression.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tpl_mathexpression.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 96F));
            this.tpl_mathexpression.Controls.Add(this.tb_mathexpression, 1, 0);
            this.tpl_mathexpression.Controls.Add(this.cb_expression, 0, 0);
            this.tpl_mathexpression.Location = new System.Drawing.Point(3, 7);
            this.tpl_mathexpression.Name = "tpl_mathexpression";
            this.tpl_mathexpression.RowCount = 1;
            this.tpl_mathexpression.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpl_mathexpression.Size = new System.Drawing.Size(729, 32);
            this.tpl_mathexpression.TabIndex = 34;
            // 
            // MathExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tpl_mathexpression);
            this.Name = "MathExpression";
            this.Size = new System.Drawing.Size(740, 44);
            this.tpl_mathexpression.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
