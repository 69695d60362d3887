namespace Analog.Views
{
    partial class MathOperation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new MetroFramework.Controls.MetroLabel();
            this.label2 = new MetroFramework.Controls.MetroLabel();
            this.label3 = new MetroFramework.Controls.MetroLabel();
            this.label4 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.nud_filtertapFinal = new System.Windows.Forms.NumericUpDown();
            this.cmb_SourceFilterFinal = new MetroFramework.Controls.MetroComboBox();
            this.lbl_FinalFilter = new MetroFramework.Controls.MetroLabel();
            this.toolTipMath = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanel_source = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_RemoveExpression = new System.Windows.Forms.Button();
            this.btn_AddExpression = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.cmb_Opreqn = new MetroFramework.Controls.MetroComboBox();
            this.tbOprEqn = new MetroFramework.Controls.MetroTextBox();
            this.lbl_exponent = new MetroFramework.Controls.MetroLabel();
            this.cb_Polynomial = new MetroFramework.Controls.MetroCheckBox();
            this.flowLayoutPanel_MathOperation = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStripMath = new System.Windows.Forms.ToolStrip();
            this.btn_SaveExprn = new System.Windows.Forms.ToolStripButton();
            this.btn_LoadExprn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_addSource = new System.Windows.Forms.ToolStripButton();
            this.btn_removeSource = new System.Windows.Forms.ToolStripButton();
            this.btn_applyParenthesis = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.nud_filtertapFinal)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.flowLayoutPanel_MathOperation.SuspendLayout();
            this.toolStripMath.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label1.Location = new System.Drawing.Point(33, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 19);
            this.label1.TabIndex = 18;
            this.label1.Text = "Constants";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label2.Location = new System.Drawing.Point(216, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 19);
            this.label2.TabIndex = 19;
            this.label2.Text = "Source";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label3.Location = new System.Drawing.Point(734, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 19);
            this.label3.TabIndex = 20;
            this.label3.Text = "Operation";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.label4.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.label4.Location = new System.Drawing.Point(1, 283);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 25);
            this.label4.TabIndex = 29;
            this.label4.Text = "Output :";
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel1.Location = new System.Drawing.Point(508, 9);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(93, 19);
            this.metroLabel1.TabIndex = 30;
            this.metroLabel1.Text = "Source Filter";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel2.Location = new System.Drawing.Point(652, 9);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(69, 19);
            this.metroLabel2.TabIndex = 35;
            this.metroLabel2.Text = "Filter tap";
            // 
            // nud_filtertapFinal
            // 
            this.nud_filtertapFinal.Location = new System.Drawing.Point(658, 250);
            this.nud_filtertapFinal.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nud_filtertapFinal.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nud_filtertapFinal.Name = "nud_filtertapFinal";
            this.nud_filtertapFinal.Size = new System.Drawing.Size(60, 20);
            this.nud_filtertapFinal.TabIndex = 41;
            this.nud_filtertapFinal.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nud_filtertapFinal.ValueChanged += new System.EventHandler(this.nud_filtertapFinal_ValueChanged);
            // 
            // cmb_SourceFilterFinal
            // 
            this.cmb_SourceFilterFinal.FormattingEnabled = true;
            this.cmb_SourceFilterFinal.ItemHeight = 23;
            this.cmb_SourceFilterFinal.Items.AddRange(new object[] {
            "None",
            "Moving window LPF",
            "Delay"});
            this.cmb_SourceFilterFinal.Location = new System.Drawing.Point(463, 246);
            this.cmb_SourceFilterFinal.Name = "cmb_SourceFilterFinal";
            this.cmb_SourceFilterFinal.Size = new System.Drawing.Size(176, 29);
            this.cmb_SourceFilterFinal.TabIndex = 40;
            this.cmb_SourceFilterFinal.UseSelectable = true;
            this.cmb_SourceFilterFinal.SelectedIndexChanged += new System.EventHandler(this.cmb_SourceFilterFinal_SelectedIndexChanged);
            // 
            // lbl_FinalFilter
            // 
            this.lbl_FinalFilter.AutoSize = true;
            this.lbl_FinalFilter.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_FinalFilter.Location = new System.Drawing.Point(319, 251);
            this.lbl_FinalFilter.Name = "lbl_FinalFilter";
            this.lbl_FinalFilter.Size = new System.Drawing.Size(128, 19);
            this.lbl_FinalFilter.TabIndex = 43;
            this.lbl_FinalFilter.Text = "Output Final Filter";
            // 
            // toolTipMath
            // 
            this.toolTipMath.ShowAlways = true;
            // 
            // flowLayoutPanel_source
            // 
            this.flowLayoutPanel_source.AutoScroll = true;
            this.flowLayoutPanel_source.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_source.Location = new System.Drawing.Point(3, 41);
            this.flowLayoutPanel_source.Name = "flowLayoutPanel_source";
            this.flowLayoutPanel_source.Size = new System.Drawing.Size(844, 202);
            this.flowLayoutPanel_source.TabIndex = 45;
            this.toolTipMath.SetToolTip(this.flowLayoutPanel_source, "Apply the parenthesis in the equation");
            this.flowLayoutPanel_source.WrapContents = false;
            // 
            // btn_RemoveExpression
            // 
            this.btn_RemoveExpression.BackColor = System.Drawing.Color.Transparent;
            this.btn_RemoveExpression.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_RemoveExpression.FlatAppearance.BorderSize = 0;
            this.btn_RemoveExpression.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_RemoveExpression.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_RemoveExpression.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_RemoveExpression.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.subtract;
            this.btn_RemoveExpression.Location = new System.Drawing.Point(792, 272);
            this.btn_RemoveExpression.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
            this.btn_RemoveExpression.Name = "btn_RemoveExpression";
            this.btn_RemoveExpression.Size = new System.Drawing.Size(60, 56);
            this.btn_RemoveExpression.TabIndex = 201;
            this.btn_RemoveExpression.Tag = "Remove Expression";
            this.btn_RemoveExpression.Text = "Remove";
            this.btn_RemoveExpression.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTipMath.SetToolTip(this.btn_RemoveExpression, "Remove the last expression");
            this.btn_RemoveExpression.UseCompatibleTextRendering = true;
            this.btn_RemoveExpression.UseVisualStyleBackColor = true;
            this.btn_RemoveExpression.Click += new System.EventHandler(this.btn_RemoveExpression_Click);
            // 
            // btn_AddExpression
            // 
            this.btn_AddExpression.BackColor = System.Drawing.Color.Transparent;
            this.btn_AddExpression.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_AddExpression.FlatAppearance.BorderSize = 0;
            this.btn_AddExpression.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AddExpression.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btn_AddExpression.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btn_AddExpression.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.add;
            this.btn_AddExpression.Location = new System.Drawing.Point(730, 272);
            this.btn_AddExpression.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
            this.btn_AddExpression.Name = "btn_AddExpression";
            this.btn_AddExpression.Size = new System.Drawing.Size(60, 56);
            this.btn_AddExpression.TabIndex = 200;
            this.btn_AddExpression.Tag = "Add Expression";
            this.btn_AddExpression.Text = "Add";
            this.btn_AddExpression.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTipMath.SetToolTip(this.btn_AddExpression, "Add new expression");
            this.btn_AddExpression.UseCompatibleTextRendering = true;
            this.btn_AddExpression.UseVisualStyleBackColor = true;
            this.btn_AddExpression.Click += new System.EventHandler(this.btn_AddExpression_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cmb_Opreqn);
            this.pnlMain.Controls.Add(this.tbOprEqn);
            this.pnlMain.Controls.Add(this.btn_RemoveExpression);
            this.pnlMain.Controls.Add(this.btn_AddExpression);
            this.pnlMain.Controls.Add(this.flowLayoutPanel_source);
            this.pnlMain.Controls.Add(this.lbl_exponent);
            this.pnlMain.Controls.Add(this.lbl_FinalFilter);
            this.pnlMain.Controls.Add(this.nud_filtertapFinal);
            this.pnlMain.Controls.Add(this.cmb_SourceFilterFinal);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Controls.Add(this.metroLabel2);
            this.pnlMain.Controls.Add(this.metroLabel1);
            this.pnlMain.Controls.Add(this.label4);
            this.pnlMain.Location = new System.Drawing.Point(3, 60);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(850, 336);
            this.pnlMain.TabIndex = 44;
            // 
            // cmb_Opreqn
            // 
            this.cmb_Opreqn.FormattingEnabled = true;
            this.cmb_Opreqn.ItemHeight = 23;
            this.cmb_Opreqn.Location = new System.Drawing.Point(81, 283);
            this.cmb_Opreqn.Name = "cmb_Opreqn";
            this.cmb_Opreqn.Size = new System.Drawing.Size(649, 29);
            this.cmb_Opreqn.TabIndex = 46;
            this.cmb_Opreqn.UseSelectable = true;
            this.cmb_Opreqn.SelectedIndexChanged += new System.EventHandler(this.cmb_Opreqn_SelectedIndexChanged);
            this.cmb_Opreqn.SelectionChangeCommitted += new System.EventHandler(this.cmb_Opreqn_SelectionChangeCommitted);
            // 
            // tbOprEqn
            // 
            this.tbOprEqn.CustomButton.Image = null;
            this.tbOprEqn.CustomButton.Location = new System.Drawing.Point(530, 1);
            this.tbOprEqn.CustomButton.Name = "";
            this.tbOprEqn.CustomButton.Size = new System.Drawing.Size(27, 27);
            this.tbOprEqn.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.tbOprEqn.CustomButton.TabIndex = 1;
            this.tbOprEqn.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.tbOprEqn.CustomButton.UseSelectable = true;
            this.tbOprEqn.CustomButton.Visible = false;
            this.tbOprEqn.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.tbOprEqn.Lines = new string[0];
            this.tbOprEqn.Location = new System.Drawing.Point(81, 283);
            this.tbOprEqn.MaxLength = 32767;
            this.tbOprEqn.Multiline = true;
            this.tbOprEqn.Name = "tbOprEqn";
            this.tbOprEqn.PasswordChar = '\0';
            this.tbOprEqn.ReadOnly = true;
            this.tbOprEqn.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbOprEqn.SelectedText = "";
            this.tbOprEqn.SelectionLength = 0;
            this.tbOprEqn.SelectionStart = 0;
            this.tbOprEqn.ShortcutsEnabled = false;
            this.tbOprEqn.Size = new System.Drawing.Size(558, 29);
            this.tbOprEqn.TabIndex = 28;
            this.tbOprEqn.UseSelectable = true;
            this.tbOprEqn.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.tbOprEqn.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lbl_exponent
            // 
            this.lbl_exponent.AutoSize = true;
            this.lbl_exponent.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.lbl_exponent.Location = new System.Drawing.Point(375, 9);
            this.lbl_exponent.Name = "lbl_exponent";
            this.lbl_exponent.Size = new System.Drawing.Size(71, 19);
            this.lbl_exponent.TabIndex = 44;
            this.lbl_exponent.Text = "Exponent";
            // 
            // cb_Polynomial
            // 
            this.cb_Polynomial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_Polynomial.AutoSize = true;
            this.cb_Polynomial.Enabled = false;
            this.cb_Polynomial.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.cb_Polynomial.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.cb_Polynomial.Location = new System.Drawing.Point(736, 35);
            this.cb_Polynomial.Name = "cb_Polynomial";
            this.cb_Polynomial.Size = new System.Drawing.Size(101, 19);
            this.cb_Polynomial.TabIndex = 45;
            this.cb_Polynomial.Text = "Polynomial";
            this.cb_Polynomial.UseCustomBackColor = true;
            this.cb_Polynomial.UseCustomForeColor = true;
            this.cb_Polynomial.UseSelectable = true;
            this.cb_Polynomial.CheckedChanged += new System.EventHandler(this.cb_Polynomial_CheckedChanged);
            // 
            // flowLayoutPanel_MathOperation
            // 
            this.flowLayoutPanel_MathOperation.Controls.Add(this.toolStripMath);
            this.flowLayoutPanel_MathOperation.Controls.Add(this.cb_Polynomial);
            this.flowLayoutPanel_MathOperation.Controls.Add(this.pnlMain);
            this.flowLayoutPanel_MathOperation.Location = new System.Drawing.Point(7, 51);
            this.flowLayoutPanel_MathOperation.Name = "flowLayoutPanel_MathOperation";
            this.flowLayoutPanel_MathOperation.Size = new System.Drawing.Size(857, 400);
            this.flowLayoutPanel_MathOperation.TabIndex = 45;
            // 
            // toolStripMath
            // 
            this.toolStripMath.AutoSize = false;
            this.toolStripMath.BackColor = System.Drawing.Color.White;
            this.toolStripMath.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMath.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_SaveExprn,
            this.btn_LoadExprn,
            this.toolStripSeparator1,
            this.btn_addSource,
            this.btn_removeSource,
            this.btn_applyParenthesis});
            this.toolStripMath.Location = new System.Drawing.Point(0, 0);
            this.toolStripMath.Name = "toolStripMath";
            this.toolStripMath.Size = new System.Drawing.Size(733, 57);
            this.toolStripMath.TabIndex = 1;
            this.toolStripMath.Text = "toolStripMath";
            // 
            // btn_SaveExprn
            // 
            this.btn_SaveExprn.AutoSize = false;
            this.btn_SaveExprn.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.disk;
            this.btn_SaveExprn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_SaveExprn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_SaveExprn.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            this.btn_SaveExprn.Name = "btn_SaveExprn";
            this.btn_SaveExprn.Size = new System.Drawing.Size(48, 48);
            this.btn_SaveExprn.Text = "Save";
            this.btn_SaveExprn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_SaveExprn.ToolTipText = "Save the Math Expression";
            this.btn_SaveExprn.Click += new System.EventHandler(this.btn_saveExpression_Click);
            // 
            // btn_LoadExprn
            // 
            this.btn_LoadExprn.AutoSize = false;
            this.btn_LoadExprn.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.OpenFromLocal;
            this.btn_LoadExprn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_LoadExprn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_LoadExprn.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btn_LoadExprn.Name = "btn_LoadExprn";
            this.btn_LoadExprn.Size = new System.Drawing.Size(48, 48);
            this.btn_LoadExprn.Text = "Load";
            this.btn_LoadExprn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_LoadExprn.ToolTipText = "Load the Math Expression";
            this.btn_LoadExprn.Click += new System.EventHandler(this.btn_loadExpression_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 57);
            // 
            // btn_addSource
            // 
            this.btn_addSource.AutoSize = false;
            this.btn_addSource.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.add;
            this.btn_addSource.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_addSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_addSource.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btn_addSource.Name = "btn_addSource";
            this.btn_addSource.Size = new System.Drawing.Size(48, 48);
            this.btn_addSource.Text = "Add";
            this.btn_addSource.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_addSource.ToolTipText = "Add the source";
            this.btn_addSource.Click += new System.EventHandler(this.btn_addSource_Click);
            // 
            // btn_removeSource
            // 
            this.btn_removeSource.AutoSize = false;
            this.btn_removeSource.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.subtract;
            this.btn_removeSource.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_removeSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_removeSource.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            this.btn_removeSource.Name = "btn_removeSource";
            this.btn_removeSource.Size = new System.Drawing.Size(48, 48);
            this.btn_removeSource.Text = "Remove";
            this.btn_removeSource.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_removeSource.ToolTipText = "Remove the last source";
            this.btn_removeSource.Click += new System.EventHandler(this.btn_removeSource_Click);
            // 
            // btn_applyParenthesis
            // 
            this.btn_applyParenthesis.AutoSize = false;
            this.btn_applyParenthesis.Image = global::Analog.Views.TemplateViewClass.Properties.Resources.apply;
            this.btn_applyParenthesis.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_applyParenthesis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_applyParenthesis.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            this.btn_applyParenthesis.Name = "btn_applyParenthesis";
            this.btn_applyParenthesis.Size = new System.Drawing.Size(48, 48);
            this.btn_applyParenthesis.Text = "Apply";
            this.btn_applyParenthesis.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_applyParenthesis.ToolTipText = "Apply the parenthesis to the equation";
            this.btn_applyParenthesis.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // MathOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(871, 457);
            this.Controls.Add(this.flowLayoutPanel_MathOperation);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MathOperation";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "MathOperation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MathOperation_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nud_filtertapFinal)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.flowLayoutPanel_MathOperation.ResumeLayout(false);
            this.flowLayoutPanel_MathOperation.PerformLayout();
            this.toolStripMath.ResumeLayout(false);
            this.toolStripMath.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MetroFramework.Controls.MetroLabel label1;
        private MetroFramework.Controls.MetroLabel label2;
        private MetroFramework.Controls.MetroLabel label3;
        private MetroFramework.Controls.MetroLabel label4;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        public System.Windows.Forms.NumericUpDown nud_filtertapFinal;
        public MetroFramework.Controls.MetroComboBox cmb_SourceFilterFinal;
        private MetroFramework.Controls.MetroLabel lbl_FinalFilter;
        private System.Windows.Forms.ToolTip toolTipMath;
        public System.Windows.Forms.Panel pnlMain;
        public MetroFramework.Controls.MetroCheckBox cb_Polynomial;
        private MetroFramework.Controls.MetroLabel lbl_exponent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_source;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_MathOperation;
        public System.Windows.Forms.ToolStrip toolStripMath;
        public System.Windows.Forms.ToolStripButton btn_LoadExprn;
        public System.Windows.Forms.ToolStripButton btn_SaveExprn;
        public System.Windows.Forms.ToolStripButton btn_addSource;
        public System.Windows.Forms.ToolStripButton btn_removeSource;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripButton btn_applyParenthesis;
        private System.Windows.Forms.Button btn_AddExpression;
        private System.Windows.Forms.Button btn_RemoveExpression;
        public MetroFramework.Controls.MetroComboBox cmb_Opreqn;
        public MetroFramework.Controls.MetroTextBox tbOprEqn;
    }
}
