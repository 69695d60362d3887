namespace Analog.Views
{
    partial class RegisterBitmap
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbBitMapField = new System.Windows.Forms.GroupBox();
            this.tbl_bitmapfield = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_bitMapField0 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField1 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField2 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField3 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField4 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField5 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField6 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField7 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField8 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField9 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField10 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField11 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField12 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField13 = new MetroFramework.Controls.MetroLabel();
            this.lbl_bitMapField14 = new MetroFramework.Controls.MetroLabel();
            this.bitMapFieldBit7 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit6 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit5 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit4 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit3 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit2 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit1 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit0 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit15 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit14 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit13 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit12 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit11 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit10 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit9 = new bitmapeditor.BitMapFieldBit();
            this.bitMapFieldBit8 = new bitmapeditor.BitMapFieldBit();
            this.lbl_bitMapField15 = new MetroFramework.Controls.MetroLabel();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.mgvRegEdit = new MetroFramework.Controls.MetroGrid();
            this.btnRegTogg = new MetroFramework.Controls.MetroButton();
            this.btn_Defaultdcfg = new MetroFramework.Controls.MetroButton();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.SamplesB = new System.Windows.Forms.Label();
            this.SamplesA = new System.Windows.Forms.Label();
            this.PacketsA = new System.Windows.Forms.Label();
            this.PacketsB = new System.Windows.Forms.Label();
            this.Timeinsec = new System.Windows.Forms.Label();
            this.gbBitMapField.SuspendLayout();
            this.tbl_bitmapfield.SuspendLayout();
            this.metroPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mgvRegEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gbBitMapField
            // 
            this.gbBitMapField.Controls.Add(this.tbl_bitmapfield);
            this.gbBitMapField.Location = new System.Drawing.Point(23, 173);
            this.gbBitMapField.Name = "gbBitMapField";
            this.gbBitMapField.Size = new System.Drawing.Size(328, 133);
            this.gbBitMapField.TabIndex = 165;
            this.gbBitMapField.TabStop = false;
            this.gbBitMapField.Text = "Field Bitmap View";
            // 
            // tbl_bitmapfield
            // 
            this.tbl_bitmapfield.ColumnCount = 8;
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField0, 7, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField1, 6, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField2, 5, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField3, 4, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField4, 3, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField5, 2, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField6, 1, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField7, 0, 2);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField8, 7, 0);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField9, 6, 0);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField10, 5, 0);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField11, 4, 0);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField12, 3, 0);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField13, 2, 0);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField14, 1, 0);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit7, 0, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit6, 1, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit5, 2, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit4, 3, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit3, 4, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit2, 5, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit1, 6, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit0, 7, 3);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit15, 0, 1);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit14, 1, 1);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit13, 2, 1);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit12, 3, 1);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit11, 4, 1);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit10, 5, 1);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit9, 6, 1);
            this.tbl_bitmapfield.Controls.Add(this.bitMapFieldBit8, 7, 1);
            this.tbl_bitmapfield.Controls.Add(this.lbl_bitMapField15, 0, 0);
            this.tbl_bitmapfield.Location = new System.Drawing.Point(3, 16);
            this.tbl_bitmapfield.Name = "tbl_bitmapfield";
            this.tbl_bitmapfield.RowCount = 4;
            this.tbl_bitmapfield.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl_bitmapfield.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tbl_bitmapfield.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl_bitmapfield.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tbl_bitmapfield.Size = new System.Drawing.Size(319, 111);
            this.tbl_bitmapfield.TabIndex = 0;
            // 
            // lbl_bitMapField0
            // 
            this.lbl_bitMapField0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField0.AutoSize = true;
            this.lbl_bitMapField0.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField0.Location = new System.Drawing.Point(289, 58);
            this.lbl_bitMapField0.Name = "lbl_bitMapField0";
            this.lbl_bitMapField0.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField0.TabIndex = 31;
            this.lbl_bitMapField0.Text = "0";
            // 
            // lbl_bitMapField1
            // 
            this.lbl_bitMapField1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField1.AutoSize = true;
            this.lbl_bitMapField1.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField1.Location = new System.Drawing.Point(248, 58);
            this.lbl_bitMapField1.Name = "lbl_bitMapField1";
            this.lbl_bitMapField1.Size = new System.Drawing.Size(11, 15);
            this.lbl_bitMapField1.TabIndex = 30;
            this.lbl_bitMapField1.Text = "1";
            // 
            // lbl_bitMapField2
            // 
            this.lbl_bitMapField2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField2.AutoSize = true;
            this.lbl_bitMapField2.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField2.Location = new System.Drawing.Point(208, 58);
            this.lbl_bitMapField2.Name = "lbl_bitMapField2";
            this.lbl_bitMapField2.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField2.TabIndex = 29;
            this.lbl_bitMapField2.Text = "2";
            // 
            // lbl_bitMapField3
            // 
            this.lbl_bitMapField3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField3.AutoSize = true;
            this.lbl_bitMapField3.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField3.Location = new System.Drawing.Point(169, 58);
            this.lbl_bitMapField3.Name = "lbl_bitMapField3";
            this.lbl_bitMapField3.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField3.TabIndex = 28;
            this.lbl_bitMapField3.Text = "3";
            // 
            // lbl_bitMapField4
            // 
            this.lbl_bitMapField4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField4.AutoSize = true;
            this.lbl_bitMapField4.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField4.Location = new System.Drawing.Point(130, 58);
            this.lbl_bitMapField4.Name = "lbl_bitMapField4";
            this.lbl_bitMapField4.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField4.TabIndex = 27;
            this.lbl_bitMapField4.Text = "4";
            // 
            // lbl_bitMapField5
            // 
            this.lbl_bitMapField5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField5.AutoSize = true;
            this.lbl_bitMapField5.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField5.Location = new System.Drawing.Point(91, 58);
            this.lbl_bitMapField5.Name = "lbl_bitMapField5";
            this.lbl_bitMapField5.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField5.TabIndex = 26;
            this.lbl_bitMapField5.Text = "5";
            // 
            // lbl_bitMapField6
            // 
            this.lbl_bitMapField6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField6.AutoSize = true;
            this.lbl_bitMapField6.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField6.Location = new System.Drawing.Point(52, 58);
            this.lbl_bitMapField6.Name = "lbl_bitMapField6";
            this.lbl_bitMapField6.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField6.TabIndex = 25;
            this.lbl_bitMapField6.Text = "6";
            // 
            // lbl_bitMapField7
            // 
            this.lbl_bitMapField7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField7.AutoSize = true;
            this.lbl_bitMapField7.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField7.Location = new System.Drawing.Point(13, 58);
            this.lbl_bitMapField7.Name = "lbl_bitMapField7";
            this.lbl_bitMapField7.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField7.TabIndex = 24;
            this.lbl_bitMapField7.Text = "7";
            // 
            // lbl_bitMapField8
            // 
            this.lbl_bitMapField8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField8.AutoSize = true;
            this.lbl_bitMapField8.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField8.Location = new System.Drawing.Point(289, 3);
            this.lbl_bitMapField8.Name = "lbl_bitMapField8";
            this.lbl_bitMapField8.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField8.TabIndex = 23;
            this.lbl_bitMapField8.Text = "8";
            // 
            // lbl_bitMapField9
            // 
            this.lbl_bitMapField9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField9.AutoSize = true;
            this.lbl_bitMapField9.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField9.Location = new System.Drawing.Point(247, 3);
            this.lbl_bitMapField9.Name = "lbl_bitMapField9";
            this.lbl_bitMapField9.Size = new System.Drawing.Size(13, 15);
            this.lbl_bitMapField9.TabIndex = 22;
            this.lbl_bitMapField9.Text = "9";
            // 
            // lbl_bitMapField10
            // 
            this.lbl_bitMapField10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField10.AutoSize = true;
            this.lbl_bitMapField10.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField10.Location = new System.Drawing.Point(206, 3);
            this.lbl_bitMapField10.Name = "lbl_bitMapField10";
            this.lbl_bitMapField10.Size = new System.Drawing.Size(17, 15);
            this.lbl_bitMapField10.TabIndex = 21;
            this.lbl_bitMapField10.Text = "10";
            // 
            // lbl_bitMapField11
            // 
            this.lbl_bitMapField11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField11.AutoSize = true;
            this.lbl_bitMapField11.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField11.Location = new System.Drawing.Point(168, 3);
            this.lbl_bitMapField11.Name = "lbl_bitMapField11";
            this.lbl_bitMapField11.Size = new System.Drawing.Size(15, 15);
            this.lbl_bitMapField11.TabIndex = 20;
            this.lbl_bitMapField11.Text = "11";
            // 
            // lbl_bitMapField12
            // 
            this.lbl_bitMapField12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField12.AutoSize = true;
            this.lbl_bitMapField12.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField12.Location = new System.Drawing.Point(128, 3);
            this.lbl_bitMapField12.Name = "lbl_bitMapField12";
            this.lbl_bitMapField12.Size = new System.Drawing.Size(17, 15);
            this.lbl_bitMapField12.TabIndex = 19;
            this.lbl_bitMapField12.Text = "12";
            // 
            // lbl_bitMapField13
            // 
            this.lbl_bitMapField13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField13.AutoSize = true;
            this.lbl_bitMapField13.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField13.Location = new System.Drawing.Point(89, 3);
            this.lbl_bitMapField13.Name = "lbl_bitMapField13";
            this.lbl_bitMapField13.Size = new System.Drawing.Size(17, 15);
            this.lbl_bitMapField13.TabIndex = 18;
            this.lbl_bitMapField13.Text = "13";
            // 
            // lbl_bitMapField14
            // 
            this.lbl_bitMapField14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField14.AutoSize = true;
            this.lbl_bitMapField14.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField14.Location = new System.Drawing.Point(50, 3);
            this.lbl_bitMapField14.Name = "lbl_bitMapField14";
            this.lbl_bitMapField14.Size = new System.Drawing.Size(17, 15);
            this.lbl_bitMapField14.TabIndex = 17;
            this.lbl_bitMapField14.Text = "14";
            // 
            // bitMapFieldBit14
            // 
            this.bitMapFieldBit14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit14.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit14.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit14.BorderWidth = 3;
            this.bitMapFieldBit14.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit14.ButtonText = "";
            this.bitMapFieldBit14.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit14.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit14.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit14.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit14.GradientAngle = 90;
            this.bitMapFieldBit14.IsChecked = false;
            this.bitMapFieldBit14.IsReadAccessible = true;
            this.bitMapFieldBit14.IsVisible = true;
            this.bitMapFieldBit14.Location = new System.Drawing.Point(47, 27);
            this.bitMapFieldBit14.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit14.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit14.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit14.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit14.Name = "bitMapFieldBit14";
            this.bitMapFieldBit14.ShowButtontext = false;
            this.bitMapFieldBit14.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit14.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit14.TabIndex = 1;
            this.bitMapFieldBit14.Text = "bitMapFieldBit2";
            this.bitMapFieldBit14.TextLocation_X = 6;
            this.bitMapFieldBit14.TextLocation_Y = 12;
            this.bitMapFieldBit14.Transparent1 = 250;
            this.bitMapFieldBit14.Transparent2 = 250;
            this.bitMapFieldBit14.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit13
            // 
            this.bitMapFieldBit13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit13.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit13.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit13.BorderWidth = 3;
            this.bitMapFieldBit13.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit13.ButtonText = "";
            this.bitMapFieldBit13.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit13.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit13.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit13.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit13.GradientAngle = 90;
            this.bitMapFieldBit13.IsChecked = false;
            this.bitMapFieldBit13.IsReadAccessible = true;
            this.bitMapFieldBit13.IsVisible = true;
            this.bitMapFieldBit13.Location = new System.Drawing.Point(86, 27);
            this.bitMapFieldBit13.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit13.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit13.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit13.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit13.Name = "bitMapFieldBit13";
            this.bitMapFieldBit13.ShowButtontext = false;
            this.bitMapFieldBit13.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit13.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit13.TabIndex = 2;
            this.bitMapFieldBit13.Text = "bitMapFieldBit3";
            this.bitMapFieldBit13.TextLocation_X = 6;
            this.bitMapFieldBit13.TextLocation_Y = 12;
            this.bitMapFieldBit13.Transparent1 = 250;
            this.bitMapFieldBit13.Transparent2 = 250;
            this.bitMapFieldBit13.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit12
            // 
            this.bitMapFieldBit12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit12.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit12.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit12.BorderWidth = 3;
            this.bitMapFieldBit12.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit12.ButtonText = "";
            this.bitMapFieldBit12.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit12.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit12.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit12.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit12.GradientAngle = 90;
            this.bitMapFieldBit12.IsChecked = false;
            this.bitMapFieldBit12.IsReadAccessible = true;
            this.bitMapFieldBit12.IsVisible = true;
            this.bitMapFieldBit12.Location = new System.Drawing.Point(125, 27);
            this.bitMapFieldBit12.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit12.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit12.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit12.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit12.Name = "bitMapFieldBit12";
            this.bitMapFieldBit12.ShowButtontext = false;
            this.bitMapFieldBit12.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit12.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit12.TabIndex = 3;
            this.bitMapFieldBit12.Text = "bitMapFieldBit4";
            this.bitMapFieldBit12.TextLocation_X = 6;
            this.bitMapFieldBit12.TextLocation_Y = 12;
            this.bitMapFieldBit12.Transparent1 = 250;
            this.bitMapFieldBit12.Transparent2 = 250;
            this.bitMapFieldBit12.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit11
            // 
            this.bitMapFieldBit11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit11.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit11.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit11.BorderWidth = 3;
            this.bitMapFieldBit11.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit11.ButtonText = "";
            this.bitMapFieldBit11.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit11.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit11.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit11.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit11.GradientAngle = 90;
            this.bitMapFieldBit11.IsChecked = false;
            this.bitMapFieldBit11.IsReadAccessible = true;
            this.bitMapFieldBit11.IsVisible = true;
            this.bitMapFieldBit11.Location = new System.Drawing.Point(164, 27);
            this.bitMapFieldBit11.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit11.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit11.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit11.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit11.Name = "bitMapFieldBit11";
            this.bitMapFieldBit11.ShowButtontext = false;
            this.bitMapFieldBit11.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit11.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit11.TabIndex = 4;
            this.bitMapFieldBit11.Text = "bitMapFieldBit5";
            this.bitMapFieldBit11.TextLocation_X = 6;
            this.bitMapFieldBit11.TextLocation_Y = 12;
            this.bitMapFieldBit11.Transparent1 = 250;
            this.bitMapFieldBit11.Transparent2 = 250;
            this.bitMapFieldBit11.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit10
            // 
            this.bitMapFieldBit10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit10.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit10.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit10.BorderWidth = 3;
            this.bitMapFieldBit10.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit10.ButtonText = "";
            this.bitMapFieldBit10.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit10.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit10.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit10.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit10.GradientAngle = 90;
            this.bitMapFieldBit10.IsChecked = false;
            this.bitMapFieldBit10.IsReadAccessible = true;
            this.bitMapFieldBit10.IsVisible = true;
            this.bitMapFieldBit10.Location = new System.Drawing.Point(203, 27);
            this.bitMapFieldBit10.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit10.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit10.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit10.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit10.Name = "bitMapFieldBit10";
            this.bitMapFieldBit10.ShowButtontext = false;
            this.bitMapFieldBit10.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit10.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit10.TabIndex = 5;
            this.bitMapFieldBit10.Text = "bitMapFieldBit6";
            this.bitMapFieldBit10.TextLocation_X = 6;
            this.bitMapFieldBit10.TextLocation_Y = 12;
            this.bitMapFieldBit10.Transparent1 = 250;
            this.bitMapFieldBit10.Transparent2 = 250;
            this.bitMapFieldBit10.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit9
            // 
            this.bitMapFieldBit9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit9.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit9.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit9.BorderWidth = 3;
            this.bitMapFieldBit9.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit9.ButtonText = "";
            this.bitMapFieldBit9.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit9.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit9.GradientAngle = 90;
            this.bitMapFieldBit9.IsChecked = false;
            this.bitMapFieldBit9.IsReadAccessible = true;
            this.bitMapFieldBit9.IsVisible = true;
            this.bitMapFieldBit9.Location = new System.Drawing.Point(242, 27);
            this.bitMapFieldBit9.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit9.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit9.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit9.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit9.Name = "bitMapFieldBit9";
            this.bitMapFieldBit9.ShowButtontext = false;
            this.bitMapFieldBit9.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit9.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit9.TabIndex = 6;
            this.bitMapFieldBit9.Text = "bitMapFieldBit7";
            this.bitMapFieldBit9.TextLocation_X = 6;
            this.bitMapFieldBit9.TextLocation_Y = 12;
            this.bitMapFieldBit9.Transparent1 = 250;
            this.bitMapFieldBit9.Transparent2 = 250;
            this.bitMapFieldBit9.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit8
            // 
            this.bitMapFieldBit8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit8.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit8.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit8.BorderWidth = 3;
            this.bitMapFieldBit8.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit8.ButtonText = "";
            this.bitMapFieldBit8.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit8.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit8.GradientAngle = 90;
            this.bitMapFieldBit8.IsChecked = false;
            this.bitMapFieldBit8.IsReadAccessible = true;
            this.bitMapFieldBit8.IsVisible = true;
            this.bitMapFieldBit8.Location = new System.Drawing.Point(285, 27);
            this.bitMapFieldBit8.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit8.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit8.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit8.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit8.Name = "bitMapFieldBit8";
            this.bitMapFieldBit8.ShowButtontext = false;
            this.bitMapFieldBit8.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit8.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit8.TabIndex = 7;
            this.bitMapFieldBit8.Text = "bitMapFieldBit8";
            this.bitMapFieldBit8.TextLocation_X = 6;
            this.bitMapFieldBit8.TextLocation_Y = 12;
            this.bitMapFieldBit8.Transparent1 = 250;
            this.bitMapFieldBit8.Transparent2 = 250;
            this.bitMapFieldBit8.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit7
            // 
            this.bitMapFieldBit7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit7.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit7.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit7.BorderWidth = 3;
            this.bitMapFieldBit7.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit7.ButtonText = "";
            this.bitMapFieldBit7.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit7.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit7.GradientAngle = 90;
            this.bitMapFieldBit7.IsChecked = false;
            this.bitMapFieldBit7.IsReadAccessible = true;
            this.bitMapFieldBit7.IsVisible = true;
            this.bitMapFieldBit7.Location = new System.Drawing.Point(8, 83);
            this.bitMapFieldBit7.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit7.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit7.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit7.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit7.Name = "bitMapFieldBit7";
            this.bitMapFieldBit7.ShowButtontext = false;
            this.bitMapFieldBit7.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit7.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit7.TabIndex = 8;
            this.bitMapFieldBit7.Text = "bitMapFieldBit9";
            this.bitMapFieldBit7.TextLocation_X = 6;
            this.bitMapFieldBit7.TextLocation_Y = 12;
            this.bitMapFieldBit7.Transparent1 = 250;
            this.bitMapFieldBit7.Transparent2 = 250;
            this.bitMapFieldBit7.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit6
            // 
            this.bitMapFieldBit6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit6.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit6.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit6.BorderWidth = 3;
            this.bitMapFieldBit6.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit6.ButtonText = "";
            this.bitMapFieldBit6.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit6.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit6.GradientAngle = 90;
            this.bitMapFieldBit6.IsChecked = false;
            this.bitMapFieldBit6.IsReadAccessible = true;
            this.bitMapFieldBit6.IsVisible = true;
            this.bitMapFieldBit6.Location = new System.Drawing.Point(47, 83);
            this.bitMapFieldBit6.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit6.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit6.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit6.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit6.Name = "bitMapFieldBit6";
            this.bitMapFieldBit6.ShowButtontext = false;
            this.bitMapFieldBit6.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit6.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit6.TabIndex = 9;
            this.bitMapFieldBit6.Text = "bitMapFieldBit10";
            this.bitMapFieldBit6.TextLocation_X = 6;
            this.bitMapFieldBit6.TextLocation_Y = 12;
            this.bitMapFieldBit6.Transparent1 = 250;
            this.bitMapFieldBit6.Transparent2 = 250;
            this.bitMapFieldBit6.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit5
            // 
            this.bitMapFieldBit5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit5.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit5.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit5.BorderWidth = 3;
            this.bitMapFieldBit5.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit5.ButtonText = "";
            this.bitMapFieldBit5.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit5.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit5.GradientAngle = 90;
            this.bitMapFieldBit5.IsChecked = false;
            this.bitMapFieldBit5.IsReadAccessible = true;
            this.bitMapFieldBit5.IsVisible = true;
            this.bitMapFieldBit5.Location = new System.Drawing.Point(86, 83);
            this.bitMapFieldBit5.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit5.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit5.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit5.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit5.Name = "bitMapFieldBit5";
            this.bitMapFieldBit5.ShowButtontext = false;
            this.bitMapFieldBit5.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit5.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit5.TabIndex = 10;
            this.bitMapFieldBit5.Text = "bitMapFieldBit11";
            this.bitMapFieldBit5.TextLocation_X = 6;
            this.bitMapFieldBit5.TextLocation_Y = 12;
            this.bitMapFieldBit5.Transparent1 = 250;
            this.bitMapFieldBit5.Transparent2 = 250;
            this.bitMapFieldBit5.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit4
            // 
            this.bitMapFieldBit4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit4.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit4.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit4.BorderWidth = 3;
            this.bitMapFieldBit4.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit4.ButtonText = "";
            this.bitMapFieldBit4.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit4.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit4.GradientAngle = 90;
            this.bitMapFieldBit4.IsChecked = false;
            this.bitMapFieldBit4.IsReadAccessible = true;
            this.bitMapFieldBit4.IsVisible = true;
            this.bitMapFieldBit4.Location = new System.Drawing.Point(125, 83);
            this.bitMapFieldBit4.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit4.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit4.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit4.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit4.Name = "bitMapFieldBit4";
            this.bitMapFieldBit4.ShowButtontext = false;
            this.bitMapFieldBit4.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit4.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit4.TabIndex = 11;
            this.bitMapFieldBit4.Text = "bitMapFieldBit12";
            this.bitMapFieldBit4.TextLocation_X = 6;
            this.bitMapFieldBit4.TextLocation_Y = 12;
            this.bitMapFieldBit4.Transparent1 = 250;
            this.bitMapFieldBit4.Transparent2 = 250;
            this.bitMapFieldBit4.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit3
            // 
            this.bitMapFieldBit3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit3.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit3.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit3.BorderWidth = 3;
            this.bitMapFieldBit3.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit3.ButtonText = "";
            this.bitMapFieldBit3.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit3.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit3.GradientAngle = 90;
            this.bitMapFieldBit3.IsChecked = false;
            this.bitMapFieldBit3.IsReadAccessible = true;
            this.bitMapFieldBit3.IsVisible = true;
            this.bitMapFieldBit3.Location = new System.Drawing.Point(164, 83);
            this.bitMapFieldBit3.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit3.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit3.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit3.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit3.Name = "bitMapFieldBit3";
            this.bitMapFieldBit3.ShowButtontext = false;
            this.bitMapFieldBit3.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit3.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit3.TabIndex = 12;
            this.bitMapFieldBit3.Text = "bitMapFieldBit13";
            this.bitMapFieldBit3.TextLocation_X = 6;
            this.bitMapFieldBit3.TextLocation_Y = 12;
            this.bitMapFieldBit3.Transparent1 = 250;
            this.bitMapFieldBit3.Transparent2 = 250;
            this.bitMapFieldBit3.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit2
            // 
            this.bitMapFieldBit2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit2.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit2.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit2.BorderWidth = 3;
            this.bitMapFieldBit2.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit2.ButtonText = "";
            this.bitMapFieldBit2.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit2.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit2.GradientAngle = 90;
            this.bitMapFieldBit2.IsChecked = false;
            this.bitMapFieldBit2.IsReadAccessible = true;
            this.bitMapFieldBit2.IsVisible = true;
            this.bitMapFieldBit2.Location = new System.Drawing.Point(203, 83);
            this.bitMapFieldBit2.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit2.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit2.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit2.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit2.Name = "bitMapFieldBit2";
            this.bitMapFieldBit2.ShowButtontext = false;
            this.bitMapFieldBit2.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit2.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit2.TabIndex = 13;
            this.bitMapFieldBit2.Text = "bitMapFieldBit14";
            this.bitMapFieldBit2.TextLocation_X = 6;
            this.bitMapFieldBit2.TextLocation_Y = 12;
            this.bitMapFieldBit2.Transparent1 = 250;
            this.bitMapFieldBit2.Transparent2 = 250;
            this.bitMapFieldBit2.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit1
            // 
            this.bitMapFieldBit1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit1.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit1.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit1.BorderWidth = 3;
            this.bitMapFieldBit1.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit1.ButtonText = "";
            this.bitMapFieldBit1.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit1.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit1.GradientAngle = 90;
            this.bitMapFieldBit1.IsChecked = false;
            this.bitMapFieldBit1.IsReadAccessible = true;
            this.bitMapFieldBit1.IsVisible = true;
            this.bitMapFieldBit1.Location = new System.Drawing.Point(242, 83);
            this.bitMapFieldBit1.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit1.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit1.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit1.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit1.Name = "bitMapFieldBit1";
            this.bitMapFieldBit1.ShowButtontext = false;
            this.bitMapFieldBit1.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit1.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit1.TabIndex = 14;
            this.bitMapFieldBit1.Text = "bitMapFieldBit15";
            this.bitMapFieldBit1.TextLocation_X = 6;
            this.bitMapFieldBit1.TextLocation_Y = 12;
            this.bitMapFieldBit1.Transparent1 = 250;
            this.bitMapFieldBit1.Transparent2 = 250;
            this.bitMapFieldBit1.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit0
            // 
            this.bitMapFieldBit0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit0.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit0.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit0.BorderWidth = 3;
            this.bitMapFieldBit0.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit0.ButtonText = "";
            this.bitMapFieldBit0.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit0.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit0.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit0.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit0.GradientAngle = 90;
            this.bitMapFieldBit0.IsChecked = false;
            this.bitMapFieldBit0.IsReadAccessible = true;
            this.bitMapFieldBit0.IsVisible = true;
            this.bitMapFieldBit0.Location = new System.Drawing.Point(285, 83);
            this.bitMapFieldBit0.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit0.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit0.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit0.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit0.Name = "bitMapFieldBit0";
            this.bitMapFieldBit0.ShowButtontext = false;
            this.bitMapFieldBit0.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit0.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit0.TabIndex = 15;
            this.bitMapFieldBit0.Text = "bitMapFieldBit16";
            this.bitMapFieldBit0.TextLocation_X = 6;
            this.bitMapFieldBit0.TextLocation_Y = 12;
            this.bitMapFieldBit0.Transparent1 = 250;
            this.bitMapFieldBit0.Transparent2 = 250;
            this.bitMapFieldBit0.UseVisualStyleBackColor = false;
            // 
            // bitMapFieldBit15
            // 
            this.bitMapFieldBit15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bitMapFieldBit15.BackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit15.BorderColor = System.Drawing.Color.Brown;
            this.bitMapFieldBit15.BorderWidth = 3;
            this.bitMapFieldBit15.ButtonShape = bitmapeditor.BitMapFieldBit.ButtonsShapes.Rect;
            this.bitMapFieldBit15.ButtonText = "";
            this.bitMapFieldBit15.EndColor = System.Drawing.Color.White;
            this.bitMapFieldBit15.FlatAppearance.BorderSize = 0;
            this.bitMapFieldBit15.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit15.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bitMapFieldBit15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bitMapFieldBit15.GradientAngle = 90;
            this.bitMapFieldBit15.IsChecked = false;
            this.bitMapFieldBit15.IsReadAccessible = true;
            this.bitMapFieldBit15.IsVisible = true;
            this.bitMapFieldBit15.Location = new System.Drawing.Point(8, 27);
            this.bitMapFieldBit15.MouseClickColor1 = System.Drawing.Color.Yellow;
            this.bitMapFieldBit15.MouseClickColor2 = System.Drawing.Color.Red;
            this.bitMapFieldBit15.MouseHoverColor1 = System.Drawing.Color.Turquoise;
            this.bitMapFieldBit15.MouseHoverColor2 = System.Drawing.Color.DarkSlateGray;
            this.bitMapFieldBit15.Name = "bitMapFieldBit15";
            this.bitMapFieldBit15.ShowButtontext = false;
            this.bitMapFieldBit15.Size = new System.Drawing.Size(22, 22);
            this.bitMapFieldBit15.StartColor = System.Drawing.Color.White;
            this.bitMapFieldBit15.TabIndex = 0;
            this.bitMapFieldBit15.Text = "bitMapFieldBit1";
            this.bitMapFieldBit15.TextLocation_X = 6;
            this.bitMapFieldBit15.TextLocation_Y = 12;
            this.bitMapFieldBit15.Transparent1 = 250;
            this.bitMapFieldBit15.Transparent2 = 250;
            this.bitMapFieldBit15.UseVisualStyleBackColor = false;
            // 
            // lbl_bitMapField15
            // 
            this.lbl_bitMapField15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_bitMapField15.AutoSize = true;
            this.lbl_bitMapField15.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbl_bitMapField15.Location = new System.Drawing.Point(11, 3);
            this.lbl_bitMapField15.Name = "lbl_bitMapField15";
            this.lbl_bitMapField15.Size = new System.Drawing.Size(17, 15);
            this.lbl_bitMapField15.TabIndex = 16;
            this.lbl_bitMapField15.Text = "15";
            // 
            // metroPanel1
            // 
            this.metroPanel1.Controls.Add(this.mgvRegEdit);
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(24, 64);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(306, 96);
            this.metroPanel1.TabIndex = 164;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // mgvRegEdit
            // 
            this.mgvRegEdit.AllowUserToAddRows = false;
            this.mgvRegEdit.AllowUserToOrderColumns = true;
            this.mgvRegEdit.AllowUserToResizeRows = false;
            this.mgvRegEdit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mgvRegEdit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.mgvRegEdit.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mgvRegEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mgvRegEdit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.mgvRegEdit.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mgvRegEdit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mgvRegEdit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mgvRegEdit.DefaultCellStyle = dataGridViewCellStyle2;
            this.mgvRegEdit.EnableHeadersVisualStyles = false;
            this.mgvRegEdit.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.mgvRegEdit.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mgvRegEdit.Location = new System.Drawing.Point(1, 3);
            this.mgvRegEdit.Name = "mgvRegEdit";
            this.mgvRegEdit.ReadOnly = true;
            this.mgvRegEdit.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mgvRegEdit.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.mgvRegEdit.RowHeadersVisible = false;
            this.mgvRegEdit.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.mgvRegEdit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mgvRegEdit.Size = new System.Drawing.Size(302, 90);
            this.mgvRegEdit.TabIndex = 2;
            // 
            // btnRegTogg
            // 
            this.btnRegTogg.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btnRegTogg.Location = new System.Drawing.Point(352, 64);
            this.btnRegTogg.Name = "btnRegTogg";
            this.btnRegTogg.Size = new System.Drawing.Size(94, 30);
            this.btnRegTogg.TabIndex = 144;
            this.btnRegTogg.Text = "Reg.Toggle(A)";
            this.btnRegTogg.UseCustomBackColor = true;
            this.btnRegTogg.UseCustomForeColor = true;
            this.btnRegTogg.UseSelectable = true;
            this.btnRegTogg.Visible = false;
            // 
            // btn_Defaultdcfg
            // 
            this.btn_Defaultdcfg.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.btn_Defaultdcfg.Location = new System.Drawing.Point(352, 99);
            this.btn_Defaultdcfg.Name = "btn_Defaultdcfg";
            this.btn_Defaultdcfg.Size = new System.Drawing.Size(94, 26);
            this.btn_Defaultdcfg.TabIndex = 147;
            this.btn_Defaultdcfg.Text = "Default DCFG";
            this.btn_Defaultdcfg.UseCustomBackColor = true;
            this.btn_Defaultdcfg.UseCustomForeColor = true;
            this.btn_Defaultdcfg.UseSelectable = true;
            this.btn_Defaultdcfg.Visible = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(360, 174);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(105, 15);
            this.label46.TabIndex = 177;
            this.label46.Text = "Slot B Samples";
            this.label46.Visible = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(361, 142);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(104, 15);
            this.label45.TabIndex = 176;
            this.label45.Text = "Slot A Samples";
            this.label45.Visible = false;
            // 
            // SamplesB
            // 
            this.SamplesB.AutoSize = true;
            this.SamplesB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SamplesB.Location = new System.Drawing.Point(480, 174);
            this.SamplesB.Name = "SamplesB";
            this.SamplesB.Size = new System.Drawing.Size(17, 15);
            this.SamplesB.TabIndex = 175;
            this.SamplesB.Text = "--";
            this.SamplesB.Visible = false;
            // 
            // SamplesA
            // 
            this.SamplesA.AutoSize = true;
            this.SamplesA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SamplesA.Location = new System.Drawing.Point(480, 142);
            this.SamplesA.Name = "SamplesA";
            this.SamplesA.Size = new System.Drawing.Size(17, 15);
            this.SamplesA.TabIndex = 173;
            this.SamplesA.Text = "--";
            this.SamplesA.Visible = false;
            // 
            // PacketsA
            // 
            this.PacketsA.AutoSize = true;
            this.PacketsA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PacketsA.Location = new System.Drawing.Point(446, 206);
            this.PacketsA.Name = "PacketsA";
            this.PacketsA.Size = new System.Drawing.Size(17, 15);
            this.PacketsA.TabIndex = 172;
            this.PacketsA.Text = "--";
            this.PacketsA.Visible = false;
            // 
            // PacketsB
            // 
            this.PacketsB.AutoSize = true;
            this.PacketsB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PacketsB.Location = new System.Drawing.Point(446, 235);
            this.PacketsB.Name = "PacketsB";
            this.PacketsB.Size = new System.Drawing.Size(17, 15);
            this.PacketsB.TabIndex = 174;
            this.PacketsB.Text = "--";
            this.PacketsB.Visible = false;
            // 
            // Timeinsec
            // 
            this.Timeinsec.AutoSize = true;
            this.Timeinsec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Timeinsec.Location = new System.Drawing.Point(446, 269);
            this.Timeinsec.Name = "Timeinsec";
            this.Timeinsec.Size = new System.Drawing.Size(17, 15);
            this.Timeinsec.TabIndex = 171;
            this.Timeinsec.Text = "--";
            this.Timeinsec.Visible = false;
            // 
            // RegisterBitmap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 332);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.SamplesB);
            this.Controls.Add(this.btn_Defaultdcfg);
            this.Controls.Add(this.btnRegTogg);
            this.Controls.Add(this.SamplesA);
            this.Controls.Add(this.PacketsA);
            this.Controls.Add(this.PacketsB);
            this.Controls.Add(this.Timeinsec);
            this.Controls.Add(this.gbBitMapField);
            this.Controls.Add(this.metroPanel1);
            this.Name = "RegisterBitmap";
            this.Text = "RegisterBitmap";
            this.gbBitMapField.ResumeLayout(false);
            this.tbl_bitmapfield.ResumeLayout(false);
            this.tbl_bitmapfield.PerformLayout();
            this.metroPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mgvRegEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion        
        private System.Windows.Forms.GroupBox gbBitMapField;
        private System.Windows.Forms.TableLayoutPanel tbl_bitmapfield;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField0;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField1;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField2;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField3;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField4;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField5;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField6;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField7;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField8;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField9;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField10;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField11;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField12;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField13;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField14;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit7;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit6;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit5;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit4;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit3;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit2;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit1;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit0;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit15;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit14;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit13;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit12;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit11;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit10;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit9;
        private bitmapeditor.BitMapFieldBit bitMapFieldBit8;
        private MetroFramework.Controls.MetroLabel lbl_bitMapField15;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private MetroFramework.Controls.MetroGrid mgvRegEdit;
        public MetroFramework.Controls.MetroButton btnRegTogg;
        private MetroFramework.Controls.MetroButton btn_Defaultdcfg;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label SamplesB;
        private System.Windows.Forms.Label SamplesA;
        private System.Windows.Forms.Label PacketsA;
        private System.Windows.Forms.Label PacketsB;
        private System.Windows.Forms.Label Timeinsec;
    }
}
