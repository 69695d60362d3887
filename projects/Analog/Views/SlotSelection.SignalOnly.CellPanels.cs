/*
 * Sets layout properties for grid cells; each cell is a two-column panel with a check box on the
 * left and a colored swatch panel on the right.
 */
using MetroFramework.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using RegisterClass;
using M2M2_PPG_SPO2;
using RALDAREN.DataClass;
using RALDAREN.DriverClass;
using RALDAREN.Views;
using Application_Template;
using RALDAREN.CfgFileClass;
using System.Linq.Expressions;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using System.Security.Cryptography;

namespace Analog.Views
{   
    public partial class SlotSelection : MetroForm
    {

        /// <summary>
        /// Only sets properties and wires children. Cells sized 94×50 or 1×50 use 6-pixel swatches;
        /// cells with height 1 use 1-pixel swatches.
        /// </summary>
        void InitializeComponentPart3()
        {


            this.tlp_D1_H.Location = new System.Drawing.Point(75, 250);
            this.tlp_D1_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_H.Name = "tlp_D1_H";
            this.tlp_D1_H.RowCount = 1;
            this.tlp_D1_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_H.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1_H.TabIndex = 202;
            // 
            // tlp_D1Color_H
            // 
            this.tlp_D1Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_H.BackColor = System.Drawing.Color.Black;
            this.tlp_D1Color_H.ColumnCount = 1;
            this.tlp_D1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_H.Location = new System.Drawing.Point(3, 3);
            this.tlp_D1Color_H.Name = "tlp_D1Color_H";
            this.tlp_D1Color_H.RowCount = 1;
            this.tlp_D1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D1Color_H.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1Color_H.TabIndex = 130;
            // 
            // tlp_D1_I
            // 
            this.tlp_D1_I.ColumnCount = 2;
            this.tlp_D1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_I.Controls.Add(this.Cb_D1_I, 0, 0);
            this.tlp_D1_I.Controls.Add(this.tlp_D1Color_I, 1, 0);
            this.tlp_D1_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_I.Location = new System.Drawing.Point(75, 250);
            this.tlp_D1_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_I.Name = "tlp_D1_I";
            this.tlp_D1_I.RowCount = 1;
            this.tlp_D1_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_I.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1_I.TabIndex = 203;
            // 
            // tlp_D1Color_I
            // 
            this.tlp_D1Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_I.BackColor = System.Drawing.Color.MediumVioletRed;
            this.tlp_D1Color_I.ColumnCount = 1;
            this.tlp_D1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_I.Location = new System.Drawing.Point(3, 3);
            this.tlp_D1Color_I.Name = "tlp_D1Color_I";
            this.tlp_D1Color_I.RowCount = 1;
            this.tlp_D1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D1Color_I.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1Color_I.TabIndex = 130;
            // 
            // tlp_D1_J
            // 
            this.tlp_D1_J.ColumnCount = 2;
            this.tlp_D1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_J.Controls.Add(this.Cb_D1_J, 0, 0);
            this.tlp_D1_J.Controls.Add(this.tlp_D1Color_J, 1, 0);
            this.tlp_D1_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_J.Location = new System.Drawing.Point(75, 250);
            this.tlp_D1_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_J.Name = "tlp_D1_J";
            this.tlp_D1_J.RowCount = 1;
            this.tlp_D1_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_J.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1_J.TabIndex = 204;
            // 
            // tlp_D1Color_J
            // 
            this.tlp_D1Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_J.BackColor = System.Drawing.Color.Brown;
            this.tlp_D1Color_J.ColumnCount = 1;
            this.tlp_D1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_J.Location = new System.Drawing.Point(3, 3);
            this.tlp_D1Color_J.Name = "tlp_D1Color_J";
            this.tlp_D1Color_J.RowCount = 1;
            this.tlp_D1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D1Color_J.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1Color_J.TabIndex = 130;
            // 
            // tlp_D1_K
            // 
            this.tlp_D1_K.ColumnCount = 2;
            this.tlp_D1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_K.Controls.Add(this.Cb_D1_K, 0, 0);
            this.tlp_D1_K.Controls.Add(this.tlp_D1Color_K, 1, 0);
            this.tlp_D1_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_K.Location = new System.Drawing.Point(75, 250);
            this.tlp_D1_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_K.Name = "tlp_D1_K";
            this.tlp_D1_K.RowCount = 1;
            this.tlp_D1_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_K.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1_K.TabIndex = 205;
            // 
            // tlp_D1Color_K
            // 
            this.tlp_D1Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_K.BackColor = System.Drawing.Color.Red;
            this.tlp_D1Color_K.ColumnCount = 1;
            this.tlp_D1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_K.Location = new System.Drawing.Point(3, 3);
            this.tlp_D1Color_K.Name = "tlp_D1Color_K";
            this.tlp_D1Color_K.RowCount = 1;
            this.tlp_D1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D1Color_K.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1Color_K.TabIndex = 130;
            // 
            // tlp_D1_L
            // 
            this.tlp_D1_L.ColumnCount = 2;
            this.tlp_D1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D1_L.Controls.Add(this.Cb_D1_L, 0, 0);
            this.tlp_D1_L.Controls.Add(this.tlp_D1Color_L, 1, 0);
            this.tlp_D1_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D1_L.Location = new System.Drawing.Point(75, 250);
            this.tlp_D1_L.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D1_L.Name = "tlp_D1_L";
            this.tlp_D1_L.RowCount = 1;
            this.tlp_D1_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1_L.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1_L.TabIndex = 206;
            // 
            // tlp_D1Color_L
            // 
            this.tlp_D1Color_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D1Color_L.BackColor = System.Drawing.Color.Blue;
            this.tlp_D1Color_L.ColumnCount = 1;
            this.tlp_D1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D1Color_L.Location = new System.Drawing.Point(3, 3);
            this.tlp_D1Color_L.Name = "tlp_D1Color_L";
            this.tlp_D1Color_L.RowCount = 1;
            this.tlp_D1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D1Color_L.Size = new System.Drawing.Size(1, 1);
            this.tlp_D1Color_L.TabIndex = 130;
            // 
            // tlp_S1_A
            // 
            this.tlp_S1_A.ColumnCount = 2;
            this.tlp_S1_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_A.Controls.Add(this.Cb_S1_A, 0, 0);
            this.tlp_S1_A.Controls.Add(this.tlp_S1Color_A, 1, 0);
            this.tlp_S1_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_A.Location = new System.Drawing.Point(75, 50);
            this.tlp_S1_A.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_A.Name = "tlp_S1_A";
            this.tlp_S1_A.RowCount = 1;
            this.tlp_S1_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_A.Size = new System.Drawing.Size(94, 50);
            this.tlp_S1_A.TabIndex = 207;
            // 
            // tlp_S1Color_A
            // 
            this.tlp_S1Color_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_A.BackColor = System.Drawing.Color.Red;
            this.tlp_S1Color_A.ColumnCount = 1;
            this.tlp_S1Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_A.Location = new System.Drawing.Point(63, 22);
            this.tlp_S1Color_A.Name = "tlp_S1Color_A";
            this.tlp_S1Color_A.RowCount = 1;
            this.tlp_S1Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_A.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_A.TabIndex = 130;
            // 
            // tlp_S1_B
            // 
            this.tlp_S1_B.ColumnCount = 2;
            this.tlp_S1_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_B.Controls.Add(this.Cb_S1_B, 0, 0);
            this.tlp_S1_B.Controls.Add(this.tlp_S1Color_B, 1, 0);
            this.tlp_S1_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_B.Location = new System.Drawing.Point(75, 100);
            this.tlp_S1_B.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_B.Name = "tlp_S1_B";
            this.tlp_S1_B.RowCount = 1;
            this.tlp_S1_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_B.Size = new System.Drawing.Size(94, 50);
            this.tlp_S1_B.TabIndex = 208;
            // 
            // tlp_S1Color_B
            // 
            this.tlp_S1Color_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_B.BackColor = System.Drawing.Color.Green;
            this.tlp_S1Color_B.ColumnCount = 1;
            this.tlp_S1Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_B.Location = new System.Drawing.Point(63, 22);
            this.tlp_S1Color_B.Name = "tlp_S1Color_B";
            this.tlp_S1Color_B.RowCount = 1;
            this.tlp_S1Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_B.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_B.TabIndex = 130;
            // 
            // tlp_S1_C
            // 
            this.tlp_S1_C.ColumnCount = 2;
            this.tlp_S1_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_C.Controls.Add(this.Cb_S1_C, 0, 0);
            this.tlp_S1_C.Controls.Add(this.tlp_S1Color_C, 1, 0);
            this.tlp_S1_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_C.Location = new System.Drawing.Point(75, 150);
            this.tlp_S1_C.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_C.Name = "tlp_S1_C";
            this.tlp_S1_C.RowCount = 1;
            this.tlp_S1_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_C.Size = new System.Drawing.Size(94, 50);
            this.tlp_S1_C.TabIndex = 209;
            // 
            // tlp_S1Color_C
            // 
            this.tlp_S1Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_C.BackColor = System.Drawing.Color.Black;
            this.tlp_S1Color_C.ColumnCount = 1;
            this.tlp_S1Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_C.Location = new System.Drawing.Point(63, 22);
            this.tlp_S1Color_C.Name = "tlp_S1Color_C";
            this.tlp_S1Color_C.RowCount = 1;
            this.tlp_S1Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S1Color_C.Size = new System.Drawing.Size(14, 6);
            this.tlp_S1Color_C.TabIndex = 130;
            // 
            // tlp_S1_D
            // 
            this.tlp_S1_D.ColumnCount = 2;
            this.tlp_S1_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_D.Controls.Add(this.Cb_S1_D, 0, 0);
            this.tlp_S1_D.Controls.Add(this.tlp_S1Color_D, 1, 0);
            this.tlp_S1_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_D.Location = new System.Drawing.Point(75, 200);
            this.tlp_S1_D.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_D.Name = "tlp_S1_D";
            this.tlp_S1_D.RowCount = 1;
            this.tlp_S1_D.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_D.Size = new System.Drawing.Size(94, 50);
            this.tlp_S1_D.TabIndex = 210;
            // 
            // tlp_S1Color_D
            // 
            this.tlp_S1Color_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_D.BackColor = System.Drawing.Color.Blue;
            this.tlp_S1Color_D.ColumnCount = 1;
            this.tlp_S1Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_D.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_D.Location = new System.Drawing.Point(63, 22);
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
            this.tlp_S1_E.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_E.Name = "tlp_S1_E";
            this.tlp_S1_E.RowCount = 1;
            this.tlp_S1_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_E.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_E.TabIndex = 211;
            // 
            // tlp_S1Color_E
            // 
            this.tlp_S1Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_E.BackColor = System.Drawing.Color.Black;
            this.tlp_S1Color_E.ColumnCount = 1;
            this.tlp_S1Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_E.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_E.Name = "tlp_S1Color_E";
            this.tlp_S1Color_E.RowCount = 1;
            this.tlp_S1Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_E.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S1_F.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_F.Name = "tlp_S1_F";
            this.tlp_S1_F.RowCount = 1;
            this.tlp_S1_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_F.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_F.TabIndex = 212;
            // 
            // tlp_S1Color_F
            // 
            this.tlp_S1Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_F.BackColor = System.Drawing.Color.Green;
            this.tlp_S1Color_F.ColumnCount = 1;
            this.tlp_S1Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_F.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_F.Name = "tlp_S1Color_F";
            this.tlp_S1Color_F.RowCount = 1;
            this.tlp_S1Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_F.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S1_H.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_H.Name = "tlp_S1_H";
            this.tlp_S1_H.RowCount = 1;
            this.tlp_S1_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_H.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_H.TabIndex = 214;
            // 
            // tlp_S1Color_H
            // 
            this.tlp_S1Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_H.BackColor = System.Drawing.Color.Magenta;
            this.tlp_S1Color_H.ColumnCount = 1;
            this.tlp_S1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_H.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_H.Name = "tlp_S1Color_H";
            this.tlp_S1Color_H.RowCount = 1;
            this.tlp_S1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_H.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_S1_J.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_J.Name = "tlp_S1_J";
            this.tlp_S1_J.RowCount = 1;
            this.tlp_S1_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_J.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_J.TabIndex = 216;
            // 
            // tlp_S1Color_J
            // 
            this.tlp_S1Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_J.BackColor = System.Drawing.Color.DarkTurquoise;
            this.tlp_S1Color_J.ColumnCount = 1;
            this.tlp_S1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_J.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_J.Name = "tlp_S1Color_J";
            this.tlp_S1Color_J.RowCount = 1;
            this.tlp_S1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_J.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_D2_A.Location = new System.Drawing.Point(169, 50);
            this.tlp_D2_A.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_A.Name = "tlp_D2_A";
            this.tlp_D2_A.RowCount = 1;
            this.tlp_D2_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_A.Size = new System.Drawing.Size(1, 50);
            this.tlp_D2_A.TabIndex = 219;
            // 
            // tlp_D2Color_A
            // 
            this.tlp_D2Color_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_A.BackColor = System.Drawing.Color.DodgerBlue;
            this.tlp_D2Color_A.ColumnCount = 1;
            this.tlp_D2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_A.Location = new System.Drawing.Point(3, 22);
            this.tlp_D2Color_A.Name = "tlp_D2Color_A";
            this.tlp_D2Color_A.RowCount = 1;
            this.tlp_D2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_A.Size = new System.Drawing.Size(1, 6);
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
            this.tlp_D2_B.Location = new System.Drawing.Point(169, 100);
            this.tlp_D2_B.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_B.Name = "tlp_D2_B";
            this.tlp_D2_B.RowCount = 1;
            this.tlp_D2_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_B.Size = new System.Drawing.Size(1, 50);
            this.tlp_D2_B.TabIndex = 220;
            // 
            // tlp_D2Color_B
            // 
            this.tlp_D2Color_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_B.BackColor = System.Drawing.Color.Indigo;
            this.tlp_D2Color_B.ColumnCount = 1;
            this.tlp_D2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_B.Location = new System.Drawing.Point(3, 22);
            this.tlp_D2Color_B.Name = "tlp_D2Color_B";
            this.tlp_D2Color_B.RowCount = 1;
            this.tlp_D2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_B.Size = new System.Drawing.Size(1, 6);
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
            this.tlp_D2_C.Location = new System.Drawing.Point(169, 150);
            this.tlp_D2_C.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_C.Name = "tlp_D2_C";
            this.tlp_D2_C.RowCount = 1;
            this.tlp_D2_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_C.Size = new System.Drawing.Size(1, 50);
            this.tlp_D2_C.TabIndex = 221;
            // 
            // tlp_D2Color_C
            // 
            this.tlp_D2Color_C.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_C.BackColor = System.Drawing.Color.DarkSalmon;
            this.tlp_D2Color_C.ColumnCount = 1;
            this.tlp_D2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_C.Location = new System.Drawing.Point(3, 22);
            this.tlp_D2Color_C.Name = "tlp_D2Color_C";
            this.tlp_D2Color_C.RowCount = 1;
            this.tlp_D2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_C.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_D2Color_C.Size = new System.Drawing.Size(1, 6);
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
            this.tlp_D2_E.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_E.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_E.Name = "tlp_D2_E";
            this.tlp_D2_E.RowCount = 1;
            this.tlp_D2_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_E.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_E.TabIndex = 223;
            // 
            // tlp_D2Color_E
            // 
            this.tlp_D2Color_E.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_E.BackColor = System.Drawing.Color.DarkMagenta;
            this.tlp_D2Color_E.ColumnCount = 1;
            this.tlp_D2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_E.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_E.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_E.Name = "tlp_D2Color_E";
            this.tlp_D2Color_E.RowCount = 1;
            this.tlp_D2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_E.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_E.Size = new System.Drawing.Size(1, 1);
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
            this.tlp_D2_F.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_F.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_F.Name = "tlp_D2_F";
            this.tlp_D2_F.RowCount = 1;
            this.tlp_D2_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_F.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_F.TabIndex = 224;
            // 
            // tlp_D2Color_F
            // 
            this.tlp_D2Color_F.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_F.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.tlp_D2Color_F.ColumnCount = 1;
            this.tlp_D2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_F.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_F.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_F.Name = "tlp_D2Color_F";
            this.tlp_D2Color_F.RowCount = 1;
            this.tlp_D2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_F.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_F.Size = new System.Drawing.Size(1, 1);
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
            this.tlp_D2_G.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_G.Name = "tlp_D2_G";
            this.tlp_D2_G.RowCount = 1;
            this.tlp_D2_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_G.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_G.TabIndex = 225;
            // 
            // tlp_D2Color_G
            // 
            this.tlp_D2Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_G.BackColor = System.Drawing.Color.BlueViolet;
            this.tlp_D2Color_G.ColumnCount = 1;
            this.tlp_D2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_G.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_G.Name = "tlp_D2Color_G";
            this.tlp_D2Color_G.RowCount = 1;
            this.tlp_D2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_G.Size = new System.Drawing.Size(1, 1);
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
            this.tlp_S1_G.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_G.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_G.Name = "tlp_S1_G";
            this.tlp_S1_G.RowCount = 1;
            this.tlp_S1_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_G.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_G.TabIndex = 213;
            // 
            // tlp_S1Color_G
            // 
            this.tlp_S1Color_G.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_G.BackColor = System.Drawing.Color.IndianRed;
            this.tlp_S1Color_G.ColumnCount = 1;
            this.tlp_S1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_G.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_G.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_G.Name = "tlp_S1Color_G";
            this.tlp_S1Color_G.RowCount = 1;
            this.tlp_S1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_G.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_G.Size = new System.Drawing.Size(14, 1);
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
            this.tlp_D2_H.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_H.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_H.Name = "tlp_D2_H";
            this.tlp_D2_H.RowCount = 1;
            this.tlp_D2_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_H.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_H.TabIndex = 226;
            // 
            // tlp_D2Color_H
            // 
            this.tlp_D2Color_H.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_H.BackColor = System.Drawing.Color.DarkSlateGray;
            this.tlp_D2Color_H.ColumnCount = 1;
            this.tlp_D2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_H.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_H.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_H.Name = "tlp_D2Color_H";
            this.tlp_D2Color_H.RowCount = 1;
            this.tlp_D2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_H.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_H.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2Color_H.TabIndex = 130;
            // 
            // tlp_S1_I
            // 
            this.tlp_S1_I.ColumnCount = 2;
            this.tlp_S1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_I.Controls.Add(this.Cb_S1_I, 0, 0);
            this.tlp_S1_I.Controls.Add(this.tlp_S1Color_I, 1, 0);
            this.tlp_S1_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_I.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_I.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_I.Name = "tlp_S1_I";
            this.tlp_S1_I.RowCount = 1;
            this.tlp_S1_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_I.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_I.TabIndex = 215;
            // 
            // tlp_S1Color_I
            // 
            this.tlp_S1Color_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_I.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.tlp_S1Color_I.ColumnCount = 1;
            this.tlp_S1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_I.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_I.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_I.Name = "tlp_S1Color_I";
            this.tlp_S1Color_I.RowCount = 1;
            this.tlp_S1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_I.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_I.Size = new System.Drawing.Size(14, 1);
            this.tlp_S1Color_I.TabIndex = 130;
            // 
            // tlp_D2_J
            // 
            this.tlp_D2_J.ColumnCount = 2;
            this.tlp_D2_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_J.Controls.Add(this.Cb_D2_J, 0, 0);
            this.tlp_D2_J.Controls.Add(this.tlp_D2Color_J, 1, 0);
            this.tlp_D2_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_J.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_J.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_J.Name = "tlp_D2_J";
            this.tlp_D2_J.RowCount = 1;
            this.tlp_D2_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_J.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_J.TabIndex = 228;
            // 
            // tlp_D2Color_J
            // 
            this.tlp_D2Color_J.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_J.BackColor = System.Drawing.Color.Gray;
            this.tlp_D2Color_J.ColumnCount = 1;
            this.tlp_D2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_J.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_J.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_J.Name = "tlp_D2Color_J";
            this.tlp_D2Color_J.RowCount = 1;
            this.tlp_D2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_J.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_J.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2Color_J.TabIndex = 130;
            // 
            // tlp_D2_K
            // 
            this.tlp_D2_K.ColumnCount = 2;
            this.tlp_D2_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_K.Controls.Add(this.Cb_D2_K, 0, 0);
            this.tlp_D2_K.Controls.Add(this.tlp_D2Color_K, 1, 0);
            this.tlp_D2_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_K.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_K.Name = "tlp_D2_K";
            this.tlp_D2_K.RowCount = 1;
            this.tlp_D2_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_K.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_K.TabIndex = 229;
            // 
            // tlp_D2Color_K
            // 
            this.tlp_D2Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_K.BackColor = System.Drawing.Color.DarkViolet;
            this.tlp_D2Color_K.ColumnCount = 1;
            this.tlp_D2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_K.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_K.Name = "tlp_D2Color_K";
            this.tlp_D2Color_K.RowCount = 1;
            this.tlp_D2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_K.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2Color_K.TabIndex = 130;
            // 
            // tlp_S1_K
            // 
            this.tlp_S1_K.ColumnCount = 2;
            this.tlp_S1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_K.Controls.Add(this.Cb_S1_K, 0, 0);
            this.tlp_S1_K.Controls.Add(this.tlp_S1Color_K, 1, 0);
            this.tlp_S1_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_K.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_K.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_K.Name = "tlp_S1_K";
            this.tlp_S1_K.RowCount = 1;
            this.tlp_S1_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_K.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_K.TabIndex = 217;
            // 
            // tlp_S1Color_K
            // 
            this.tlp_S1Color_K.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_K.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.tlp_S1Color_K.ColumnCount = 1;
            this.tlp_S1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_K.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_K.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_K.Name = "tlp_S1Color_K";
            this.tlp_S1Color_K.RowCount = 1;
            this.tlp_S1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_K.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_K.Size = new System.Drawing.Size(14, 1);
            this.tlp_S1Color_K.TabIndex = 130;
            // 
            // tlp_D2_L
            // 
            this.tlp_D2_L.ColumnCount = 2;
            this.tlp_D2_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_D2_L.Controls.Add(this.Cb_D2_L, 0, 0);
            this.tlp_D2_L.Controls.Add(this.tlp_D2Color_L, 1, 0);
            this.tlp_D2_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_D2_L.Location = new System.Drawing.Point(169, 250);
            this.tlp_D2_L.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_D2_L.Name = "tlp_D2_L";
            this.tlp_D2_L.RowCount = 1;
            this.tlp_D2_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2_L.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2_L.TabIndex = 230;
            // 
            // tlp_D2Color_L
            // 
            this.tlp_D2Color_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_D2Color_L.BackColor = System.Drawing.Color.DeepPink;
            this.tlp_D2Color_L.ColumnCount = 1;
            this.tlp_D2Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_D2Color_L.Location = new System.Drawing.Point(3, 3);
            this.tlp_D2Color_L.Name = "tlp_D2Color_L";
            this.tlp_D2Color_L.RowCount = 1;
            this.tlp_D2Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_D2Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_D2Color_L.Size = new System.Drawing.Size(1, 1);
            this.tlp_D2Color_L.TabIndex = 130;
            // 
            // tlp_S1_L
            // 
            this.tlp_S1_L.ColumnCount = 2;
            this.tlp_S1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S1_L.Controls.Add(this.Cb_S1_L, 0, 0);
            this.tlp_S1_L.Controls.Add(this.tlp_S1Color_L, 1, 0);
            this.tlp_S1_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S1_L.Location = new System.Drawing.Point(75, 250);
            this.tlp_S1_L.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S1_L.Name = "tlp_S1_L";
            this.tlp_S1_L.RowCount = 1;
            this.tlp_S1_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1_L.Size = new System.Drawing.Size(94, 1);
            this.tlp_S1_L.TabIndex = 218;
            // 
            // tlp_S1Color_L
            // 
            this.tlp_S1Color_L.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S1Color_L.BackColor = System.Drawing.Color.SlateGray;
            this.tlp_S1Color_L.ColumnCount = 1;
            this.tlp_S1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_L.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S1Color_L.Location = new System.Drawing.Point(63, 3);
            this.tlp_S1Color_L.Name = "tlp_S1Color_L";
            this.tlp_S1Color_L.RowCount = 1;
            this.tlp_S1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S1Color_L.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlp_S1Color_L.Size = new System.Drawing.Size(14, 1);
            this.tlp_S1Color_L.TabIndex = 130;
            // 
            // tlp_S2_A
            // 
            this.tlp_S2_A.ColumnCount = 2;
            this.tlp_S2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_A.Controls.Add(this.Cb_S2_A, 0, 0);
            this.tlp_S2_A.Controls.Add(this.tlp_S2Color_A, 1, 0);
            this.tlp_S2_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_A.Location = new System.Drawing.Point(169, 50);
            this.tlp_S2_A.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_A.Name = "tlp_S2_A";
            this.tlp_S2_A.RowCount = 1;
            this.tlp_S2_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_A.Size = new System.Drawing.Size(94, 50);
            this.tlp_S2_A.TabIndex = 231;
            // 
            // tlp_S2Color_A
            // 
            this.tlp_S2Color_A.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_A.BackColor = System.Drawing.Color.LightSalmon;
            this.tlp_S2Color_A.ColumnCount = 1;
            this.tlp_S2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_A.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_A.Location = new System.Drawing.Point(63, 22);
            this.tlp_S2Color_A.Name = "tlp_S2Color_A";
            this.tlp_S2Color_A.RowCount = 1;
            this.tlp_S2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_A.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_A.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_A.TabIndex = 130;
            // 
            // tlp_S2_B
            // 
            this.tlp_S2_B.ColumnCount = 2;
            this.tlp_S2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_B.Controls.Add(this.Cb_S2_B, 0, 0);
            this.tlp_S2_B.Controls.Add(this.tlp_S2Color_B, 1, 0);
            this.tlp_S2_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_S2_B.Location = new System.Drawing.Point(169, 100);
            this.tlp_S2_B.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_S2_B.Name = "tlp_S2_B";
            this.tlp_S2_B.RowCount = 1;
            this.tlp_S2_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2_B.Size = new System.Drawing.Size(94, 50);
            this.tlp_S2_B.TabIndex = 232;
            // 
            // tlp_S2Color_B
            // 
            this.tlp_S2Color_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlp_S2Color_B.BackColor = System.Drawing.Color.YellowGreen;
            this.tlp_S2Color_B.ColumnCount = 1;
            this.tlp_S2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_B.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_S2Color_B.Location = new System.Drawing.Point(63, 22);
            this.tlp_S2Color_B.Name = "tlp_S2Color_B";
            this.tlp_S2Color_B.RowCount = 1;
            this.tlp_S2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_S2Color_B.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tlp_S2Color_B.Size = new System.Drawing.Size(14, 6);
            this.tlp_S2Color_B.TabIndex = 130;
            // 
            // tlp_S2_C
            // 
            this.tlp_S2_C.ColumnCount = 2;
            this.tlp_S2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_S2_C.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        }
    }
}
