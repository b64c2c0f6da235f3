namespace EvnoMex
{
    partial class FormModify_XSections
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModify_XSections));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_FileOut = new System.Windows.Forms.OpenFileDialog();
            this.dataGridView_XS = new System.Windows.Forms.DataGridView();
            this.XOrig = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZOrig = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.XMod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZMod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_Note = new System.Windows.Forms.Label();
            this.tabControl_XS = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button_Recalculate = new System.Windows.Forms.Button();
            this.groupBox_TrapezoidShape = new System.Windows.Forms.GroupBox();
            this.numericUpDown_Xoffset = new System.Windows.Forms.NumericUpDown();
            this.label_Xoffset = new System.Windows.Forms.Label();
            this.numericUpDown_BotZ = new System.Windows.Forms.NumericUpDown();
            this.label_BotZ = new System.Windows.Forms.Label();
            this.numericUpDown_SideSlope = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_BotWidth = new System.Windows.Forms.NumericUpDown();
            this.label_SideSlope = new System.Windows.Forms.Label();
            this.label_BotWidth = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.PlotBox = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_XS)).BeginInit();
            this.tabControl_XS.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_TrapezoidShape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Xoffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BotZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SideSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BotWidth)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PlotBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(507, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.licenseToolStripMenuItem.Text = "About";
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 384);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(507, 22);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // openFileDialog_FileOut
            // 
            this.openFileDialog_FileOut.CheckFileExists = false;
            this.openFileDialog_FileOut.DefaultExt = "*.csv";
            this.openFileDialog_FileOut.FileName = "*.csv";
            this.openFileDialog_FileOut.Filter = "csv files|*.csv";
            this.openFileDialog_FileOut.Title = "csv file to create";
            // 
            // dataGridView_XS
            // 
            this.dataGridView_XS.AllowUserToAddRows = false;
            this.dataGridView_XS.AllowUserToDeleteRows = false;
            this.dataGridView_XS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_XS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_XS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XOrig,
            this.ZOrig,
            this.XMod,
            this.ZMod});
            this.dataGridView_XS.Location = new System.Drawing.Point(6, 6);
            this.dataGridView_XS.Name = "dataGridView_XS";
            this.dataGridView_XS.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView_XS.Size = new System.Drawing.Size(267, 301);
            this.dataGridView_XS.TabIndex = 3;
            this.dataGridView_XS.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_XS_ColumnHeaderMouseClick);
            this.dataGridView_XS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_XS_KeyDown);
            // 
            // XOrig
            // 
            this.XOrig.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.XOrig.HeaderText = "X orig";
            this.XOrig.Name = "XOrig";
            this.XOrig.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.XOrig.Width = 40;
            // 
            // ZOrig
            // 
            this.ZOrig.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ZOrig.HeaderText = "Z orig";
            this.ZOrig.Name = "ZOrig";
            this.ZOrig.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ZOrig.Width = 40;
            // 
            // XMod
            // 
            this.XMod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.XMod.HeaderText = "X mod";
            this.XMod.Name = "XMod";
            this.XMod.ReadOnly = true;
            this.XMod.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.XMod.Width = 43;
            // 
            // ZMod
            // 
            this.ZMod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ZMod.HeaderText = "Z mod";
            this.ZMod.Name = "ZMod";
            this.ZMod.ReadOnly = true;
            this.ZMod.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ZMod.Width = 43;
            // 
            // label_Note
            // 
            this.label_Note.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_Note.AutoSize = true;
            this.label_Note.Location = new System.Drawing.Point(13, 310);
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size(296, 13);
            this.label_Note.TabIndex = 95;
            this.label_Note.Text = "Note: edit original x-section cells or use Ctrl-V to paste values.";
            // 
            // tabControl_XS
            // 
            this.tabControl_XS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_XS.Controls.Add(this.tabPage1);
            this.tabControl_XS.Controls.Add(this.tabPage3);
            this.tabControl_XS.Location = new System.Drawing.Point(12, 27);
            this.tabControl_XS.Name = "tabControl_XS";
            this.tabControl_XS.SelectedIndex = 0;
            this.tabControl_XS.Size = new System.Drawing.Size(483, 354);
            this.tabControl_XS.TabIndex = 55;
            this.tabControl_XS.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button_Recalculate);
            this.tabPage1.Controls.Add(this.groupBox_TrapezoidShape);
            this.tabPage1.Controls.Add(this.label_Note);
            this.tabPage1.Controls.Add(this.dataGridView_XS);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(475, 328);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Profiles";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button_Recalculate
            // 
            this.button_Recalculate.Location = new System.Drawing.Point(355, 288);
            this.button_Recalculate.Name = "button_Recalculate";
            this.button_Recalculate.Size = new System.Drawing.Size(114, 34);
            this.button_Recalculate.TabIndex = 97;
            this.button_Recalculate.Text = "Recalculate";
            this.button_Recalculate.UseVisualStyleBackColor = true;
            this.button_Recalculate.Click += new System.EventHandler(this.button_Recalculate_Click);
            // 
            // groupBox_TrapezoidShape
            // 
            this.groupBox_TrapezoidShape.Controls.Add(this.numericUpDown_Xoffset);
            this.groupBox_TrapezoidShape.Controls.Add(this.label_Xoffset);
            this.groupBox_TrapezoidShape.Controls.Add(this.numericUpDown_BotZ);
            this.groupBox_TrapezoidShape.Controls.Add(this.label_BotZ);
            this.groupBox_TrapezoidShape.Controls.Add(this.numericUpDown_SideSlope);
            this.groupBox_TrapezoidShape.Controls.Add(this.numericUpDown_BotWidth);
            this.groupBox_TrapezoidShape.Controls.Add(this.label_SideSlope);
            this.groupBox_TrapezoidShape.Controls.Add(this.label_BotWidth);
            this.groupBox_TrapezoidShape.Location = new System.Drawing.Point(279, 6);
            this.groupBox_TrapezoidShape.Name = "groupBox_TrapezoidShape";
            this.groupBox_TrapezoidShape.Size = new System.Drawing.Size(190, 132);
            this.groupBox_TrapezoidShape.TabIndex = 96;
            this.groupBox_TrapezoidShape.TabStop = false;
            this.groupBox_TrapezoidShape.Text = "Minimum trapezoidal shape";
            // 
            // numericUpDown_Xoffset
            // 
            this.numericUpDown_Xoffset.DecimalPlaces = 3;
            this.numericUpDown_Xoffset.Location = new System.Drawing.Point(92, 103);
            this.numericUpDown_Xoffset.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDown_Xoffset.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericUpDown_Xoffset.Name = "numericUpDown_Xoffset";
            this.numericUpDown_Xoffset.Size = new System.Drawing.Size(92, 20);
            this.numericUpDown_Xoffset.TabIndex = 104;
            this.numericUpDown_Xoffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_Xoffset
            // 
            this.label_Xoffset.AutoSize = true;
            this.label_Xoffset.Location = new System.Drawing.Point(6, 108);
            this.label_Xoffset.Name = "label_Xoffset";
            this.label_Xoffset.Size = new System.Drawing.Size(46, 13);
            this.label_Xoffset.Size = new System.Drawing.Size(46, 13);
            this.label_Xoffset.TabIndex = 103;
            this.label_Xoffset.Text = "X offset:";
            // 
            // numericUpDown_BotZ
            // 
            this.numericUpDown_BotZ.DecimalPlaces = 3;
            this.numericUpDown_BotZ.Location = new System.Drawing.Point(92, 25);
            this.numericUpDown_BotZ.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDown_BotZ.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericUpDown_BotZ.Name = "numericUpDown_BotZ";
            this.numericUpDown_BotZ.Size = new System.Drawing.Size(92, 20);
            this.numericUpDown_BotZ.TabIndex = 102;
            this.numericUpDown_BotZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_BotZ
            // 
            this.label_BotZ.AutoSize = true;
            this.label_BotZ.Location = new System.Drawing.Point(6, 30);
            this.label_BotZ.Name = "label_BotZ";
            this.label_BotZ.Size = new System.Drawing.Size(53, 13);
            this.label_BotZ.TabIndex = 101;
            this.label_BotZ.Text = "Bottom Z:";
            // 
            // numericUpDown_SideSlope
            // 
            this.numericUpDown_SideSlope.DecimalPlaces = 3;
            this.numericUpDown_SideSlope.Location = new System.Drawing.Point(92, 77);
            this.numericUpDown_SideSlope.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDown_SideSlope.Name = "numericUpDown_SideSlope";
            this.numericUpDown_SideSlope.Size = new System.Drawing.Size(92, 20);
            this.numericUpDown_SideSlope.TabIndex = 100;
            this.numericUpDown_SideSlope.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_SideSlope.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            // 
            // numericUpDown_BotWidth
            // 
            this.numericUpDown_BotWidth.DecimalPlaces = 3;
            this.numericUpDown_BotWidth.Location = new System.Drawing.Point(92, 51);
            this.numericUpDown_BotWidth.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDown_BotWidth.Name = "numericUpDown_BotWidth";
            this.numericUpDown_BotWidth.Size = new System.Drawing.Size(92, 20);
            this.numericUpDown_BotWidth.TabIndex = 99;
            this.numericUpDown_BotWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_BotWidth.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label_SideSlope
            // 
            this.label_SideSlope.AutoSize = true;
            this.label_SideSlope.Location = new System.Drawing.Point(6, 82);
            this.label_SideSlope.Name = "label_SideSlope";
            this.label_SideSlope.Size = new System.Drawing.Size(80, 13);
            this.label_SideSlope.TabIndex = 0;
            this.label_SideSlope.Text = "Side slope H:V:";
            // 
            // label_BotWidth
            // 
            this.label_BotWidth.AutoSize = true;
            this.label_BotWidth.Location = new System.Drawing.Point(6, 56);
            this.label_BotWidth.Name = "label_BotWidth";
            this.label_BotWidth.Size = new System.Drawing.Size(71, 13);
            this.label_BotWidth.TabIndex = 0;
            this.label_BotWidth.Text = "Bottom width:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.PlotBox);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(475, 328);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Plots";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // PlotBox
            // 
            this.PlotBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PlotBox.Location = new System.Drawing.Point(3, 3);
            this.PlotBox.Name = "PlotBox";
            this.PlotBox.Size = new System.Drawing.Size(469, 325);
            this.PlotBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PlotBox.TabIndex = 14;
            this.PlotBox.TabStop = false;
            // 
            // FormModify_XSections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 406);
            this.Controls.Add(this.tabControl_XS);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(523, 445);
            this.MinimumSize = new System.Drawing.Size(523, 445);
            this.Name = "FormModify_XSections";
            this.Text = "Modify irregular x-sections by using a minimum trapezoidal shape";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormModify_XSections_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_XS)).EndInit();
            this.tabControl_XS.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox_TrapezoidShape.ResumeLayout(false);
            this.groupBox_TrapezoidShape.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Xoffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BotZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SideSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BotWidth)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PlotBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileOut;
        private System.Windows.Forms.DataGridView dataGridView_XS;
        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.TabControl tabControl_XS;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.PictureBox PlotBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn XOrig;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZOrig;
        private System.Windows.Forms.DataGridViewTextBoxColumn XMod;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZMod;
        private System.Windows.Forms.Button button_Recalculate;
        private System.Windows.Forms.GroupBox groupBox_TrapezoidShape;
        private System.Windows.Forms.NumericUpDown numericUpDown_SideSlope;
        private System.Windows.Forms.NumericUpDown numericUpDown_BotWidth;
        private System.Windows.Forms.Label label_SideSlope;
        private System.Windows.Forms.Label label_BotWidth;
        private System.Windows.Forms.NumericUpDown numericUpDown_BotZ;
        private System.Windows.Forms.Label label_BotZ;
        private System.Windows.Forms.NumericUpDown numericUpDown_Xoffset;
        private System.Windows.Forms.Label label_Xoffset;
    }
}
