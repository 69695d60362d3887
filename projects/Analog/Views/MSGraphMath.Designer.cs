namespace Analog.Views
{
    partial class MSGraphMath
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
            this.components = new System.ComponentModel.Container();
            this.zedGraph_MSMath = new ZedGraph.ZedGraphControl();
            this.tpl_MSGraph = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel_expression = new System.Windows.Forms.FlowLayoutPanel();
            this.tpl_MSGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // zedGraph_MSMath
            // 
            this.zedGraph_MSMath.CapacitanceValue = new decimal(new int[] {
            470,
            0,
            0,
            0});
            this.zedGraph_MSMath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph_MSMath.IsAutoScaleEnabled = true;
            this.zedGraph_MSMath.IsCapacitanceEnabled = true;
            this.zedGraph_MSMath.IsCapacitanceValueChanged = false;
            this.zedGraph_MSMath.IsCapOptionEnabled = false;
            this.zedGraph_MSMath.IsCTRUnitEnabled = false;
            this.zedGraph_MSMath.IsExportToClipBoard = false;
            this.zedGraph_MSMath.IsLineMedium = true;
            this.zedGraph_MSMath.IsLineThick = false;
            this.zedGraph_MSMath.IsLineThin = false;
            this.zedGraph_MSMath.IsLineWidthCheckedChanged = false;
            this.zedGraph_MSMath.IsLineWidthEnabled = true;
            this.zedGraph_MSMath.IsManualScaleEnabled = false;
            this.zedGraph_MSMath.IsMoreOptionEnabled = false;
            this.zedGraph_MSMath.IsOffsetCheckedChanged = false;
            this.zedGraph_MSMath.IsOffsetEnabled = true;
            this.zedGraph_MSMath.IsQoffset = false;
            this.zedGraph_MSMath.IsSampleCountChanged = false;
            this.zedGraph_MSMath.IsSampleCountEnabled = true;
            this.zedGraph_MSMath.IsScaleAuto = false;
            this.zedGraph_MSMath.IsScaleManual = false;
            this.zedGraph_MSMath.IsScaleSamples = true;
            this.zedGraph_MSMath.IsScaleSeconds = false;
            this.zedGraph_MSMath.IsStatsOffset = false;
            this.zedGraph_MSMath.IsStatsOffsetEnabled = true;
            this.zedGraph_MSMath.IsUnitCount = true;
            this.zedGraph_MSMath.IsUnitCTR = false;
            this.zedGraph_MSMath.IsUnitEnabled = false;
            this.zedGraph_MSMath.IsUnitPTR = false;
            this.zedGraph_MSMath.IsUnituV = false;
            this.zedGraph_MSMath.IsuVUnitEnabled = true;
            this.zedGraph_MSMath.IsXAxisEnabled = false;
            this.zedGraph_MSMath.IsYAxisEnabled = true;
            this.zedGraph_MSMath.Location = new System.Drawing.Point(3, 3);
            this.zedGraph_MSMath.Name = "zedGraph_MSMath";
            this.zedGraph_MSMath.SampleCountValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_MSMath.ScaleMaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zedGraph_MSMath.ScaleMinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.zedGraph_MSMath.ScrollGrace = 0D;
            this.zedGraph_MSMath.ScrollMaxX = 0D;
            this.zedGraph_MSMath.ScrollMaxY = 0D;
            this.zedGraph_MSMath.ScrollMaxY2 = 0D;
            this.zedGraph_MSMath.ScrollMinX = 0D;
            this.zedGraph_MSMath.ScrollMinY = 0D;
            this.zedGraph_MSMath.ScrollMinY2 = 0D;
            this.zedGraph_MSMath.showOffset = false;
            this.zedGraph_MSMath.showUnit = false;
            this.zedGraph_MSMath.Size = new System.Drawing.Size(819, 462);
            this.zedGraph_MSMath.TabIndex = 0;
            this.zedGraph_MSMath.ContextMenuSampleCount += new ZedGraph.ZedGraphControl.ContextMenuSampleCountEventHandler(this.zedGraph_ADPD_ContextMenuSampleCount);
            // 
            // tpl_MSGraph
            // 
            this.tpl_MSGraph.ColumnCount = 1;
            this.tpl_MSGraph.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpl_MSGraph.Controls.Add(this.zedGraph_MSMath, 0, 0);
            this.tpl_MSGraph.Controls.Add(this.flowLayoutPanel_expression, 0, 1);
            this.tpl_MSGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpl_MSGraph.Location = new System.Drawing.Point(20, 60);
            this.tpl_MSGraph.Name = "tpl_MSGraph";
            this.tpl_MSGraph.RowCount = 2;
            this.tpl_MSGraph.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tpl_MSGraph.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tpl_MSGraph.Size = new System.Drawing.Size(825, 520);
            this.tpl_MSGraph.TabIndex = 1;
            // 
            // flowLayoutPanel_expression
            // 
            this.flowLayoutPanel_expression.AutoScroll = true;
            this.flowLayoutPanel_expression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_expression.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_expression.Location = new System.Drawing.Point(3, 471);
            this.flowLayoutPanel_expression.Name = "flowLayoutPanel_expression";
            this.flowLayoutPanel_expression.Size = new System.Drawing.Size(819, 46);
            this.flowLayoutPanel_expression.TabIndex = 1;
            this.flowLayoutPanel_expression.WrapContents = false;
            // 
            // MSGraphMath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(865, 600);
            this.Controls.Add(this.tpl_MSGraph);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(865, 600);
            this.Name = "MSGraphMath";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.Text = "MultiSlot Math Operation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MSGraphMath_FormClosing);
            this.SizeChanged += new System.EventHandler(this.MSGraphMath_SizeChanged);
            this.tpl_MSGraph.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZedGraph.ZedGraphControl zedGraph_MSMath;
        private System.Windows.Forms.TableLayoutPanel tpl_MSGraph;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_expression;
    }
}
