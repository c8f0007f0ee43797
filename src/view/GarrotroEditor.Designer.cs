namespace BrisaRo.view
{
    partial class GarrotroEditor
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GarrotroEditor));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Деталь:");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Сопло");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Пластик");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Качество печати");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Заполнение детали");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Время отключения подогрева стола");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Поддержка");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Охлаждение");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Статистика задания");
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.viz_label = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioShowLayerRange = new BrisaRo.view.utils.CustomRadioButton();
            this.radioShowSingleLayer = new BrisaRo.view.utils.CustomRadioButton();
            this.radioShowAll = new BrisaRo.view.utils.CustomRadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.sliderShowMaxLayer = new BrisaRo.view.utils.MyProgressBar();
            this.numericShowMaxLayer = new BrisaRo.view.utils.MyNumericUpDown();
            this.sliderShowFirstLayer = new BrisaRo.view.utils.MyProgressBar();
            this.numericShowMinLayer = new BrisaRo.view.utils.MyNumericUpDown();
            this.ParamsTree = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.button2 = new BrisaRo.view.utils.ButtonWithCustomAlignmentClass();
            this.button1 = new BrisaRo.view.utils.ButtonWithCustomAlignmentClass();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.viz_label);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.ParamsTree);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(372, 558);
            this.panel1.TabIndex = 0;
            // 
            // viz_label
            // 
            this.viz_label.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.viz_label.AutoSize = true;
            this.viz_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.viz_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.viz_label.Location = new System.Drawing.Point(131, 396);
            this.viz_label.Name = "viz_label";
            this.viz_label.Size = new System.Drawing.Size(108, 16);
            this.viz_label.TabIndex = 5;
            this.viz_label.Text = "Визуализация";
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.Controls.Add(this.radioShowLayerRange);
            this.panel3.Controls.Add(this.radioShowSingleLayer);
            this.panel3.Controls.Add(this.radioShowAll);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.panel3.Location = new System.Drawing.Point(0, 417);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(372, 71);
            this.panel3.TabIndex = 6;
            // 
            // radioShowLayerRange
            // 
            this.radioShowLayerRange.AutoSize = true;
            this.radioShowLayerRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.radioShowLayerRange.Location = new System.Drawing.Point(15, 49);
            this.radioShowLayerRange.Name = "radioShowLayerRange";
            this.radioShowLayerRange.Size = new System.Drawing.Size(124, 19);
            this.radioShowLayerRange.TabIndex = 9;
            this.radioShowLayerRange.Tag = "2";
            this.radioShowLayerRange.Text = "Show layer range";
            this.radioShowLayerRange.UseVisualStyleBackColor = false;
            this.radioShowLayerRange.Click += new System.EventHandler(this.radioShowMode_Click);
            // 
            // radioShowSingleLayer
            // 
            this.radioShowSingleLayer.AutoSize = true;
            this.radioShowSingleLayer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.radioShowSingleLayer.Location = new System.Drawing.Point(15, 26);
            this.radioShowSingleLayer.Name = "radioShowSingleLayer";
            this.radioShowSingleLayer.Size = new System.Drawing.Size(125, 19);
            this.radioShowSingleLayer.TabIndex = 8;
            this.radioShowSingleLayer.Tag = "1";
            this.radioShowSingleLayer.Text = "Show single layer";
            this.radioShowSingleLayer.UseVisualStyleBackColor = false;
            this.radioShowSingleLayer.Click += new System.EventHandler(this.radioShowMode_Click);
            // 
            // radioShowAll
            // 
            this.radioShowAll.AutoSize = true;
            this.radioShowAll.Checked = true;
            this.radioShowAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.radioShowAll.Location = new System.Drawing.Point(15, 3);
            this.radioShowAll.Name = "radioShowAll";
            this.radioShowAll.Size = new System.Drawing.Size(144, 19);
            this.radioShowAll.TabIndex = 7;
            this.radioShowAll.TabStop = true;
            this.radioShowAll.Tag = "0";
            this.radioShowAll.Text = "Show complete code";
            this.radioShowAll.UseVisualStyleBackColor = false;
            this.radioShowAll.Click += new System.EventHandler(this.radioShowMode_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.panel4.Location = new System.Drawing.Point(0, 488);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(372, 70);
            this.panel4.TabIndex = 10;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.22222F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.77778F));
            this.tableLayoutPanel1.Controls.Add(this.sliderShowMaxLayer, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericShowMaxLayer, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.sliderShowFirstLayer, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericShowMinLayer, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(372, 70);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // sliderShowMaxLayer
            // 
            this.sliderShowMaxLayer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.sliderShowMaxLayer.BackColor = System.Drawing.Color.White;
            this.sliderShowMaxLayer.BarImage = BrisaRo.Properties.Resources.slidebar;
            this.sliderShowMaxLayer.Location = new System.Drawing.Point(84, 43);
            this.sliderShowMaxLayer.Margin = new System.Windows.Forms.Padding(0);
            this.sliderShowMaxLayer.Maximum = 100;
            this.sliderShowMaxLayer.Name = "sliderShowMaxLayer";
            this.sliderShowMaxLayer.ShowToolTip = false;
            this.sliderShowMaxLayer.Size = new System.Drawing.Size(286, 18);
            this.sliderShowMaxLayer.TabIndex = 14;
            this.sliderShowMaxLayer.ToolTipHint = "";
            this.sliderShowMaxLayer.Value = 0;
            this.sliderShowMaxLayer.ValueChanged += new System.EventHandler(this.sliderShowMaxLayer_ValueChanged);
            // 
            // numericShowMaxLayer
            // 
            this.numericShowMaxLayer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.numericShowMaxLayer.BackColor = System.Drawing.Color.White;
            this.numericShowMaxLayer.DecimalPlaces = 0;
            this.numericShowMaxLayer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericShowMaxLayer.Location = new System.Drawing.Point(15, 35);
            this.numericShowMaxLayer.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.numericShowMaxLayer.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericShowMaxLayer.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericShowMaxLayer.Name = "numericShowMaxLayer";
            this.numericShowMaxLayer.Size = new System.Drawing.Size(60, 35);
            this.numericShowMaxLayer.TabIndex = 12;
            this.numericShowMaxLayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericShowMaxLayer.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericShowMaxLayer.ValueChanged += new System.EventHandler(this.numericShowMaxLayer_ValueChanged);
            // 
            // sliderShowFirstLayer
            // 
            this.sliderShowFirstLayer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.sliderShowFirstLayer.BackColor = System.Drawing.Color.White;
            this.sliderShowFirstLayer.BarImage = BrisaRo.Properties.Resources.slidebar;
            this.sliderShowFirstLayer.Location = new System.Drawing.Point(84, 11);
            this.sliderShowFirstLayer.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.sliderShowFirstLayer.Maximum = 100;
            this.sliderShowFirstLayer.Name = "sliderShowFirstLayer";
            this.sliderShowFirstLayer.ShowToolTip = false;
            this.sliderShowFirstLayer.Size = new System.Drawing.Size(286, 18);
            this.sliderShowFirstLayer.TabIndex = 13;
            this.sliderShowFirstLayer.ToolTipHint = "";
            this.sliderShowFirstLayer.Value = 0;
            this.sliderShowFirstLayer.ValueChanged += new System.EventHandler(this.sliderShowFirstLayer_ValueChanged);
            // 
            // numericShowMinLayer
            // 
            this.numericShowMinLayer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.numericShowMinLayer.BackColor = System.Drawing.Color.White;
            this.numericShowMinLayer.DecimalPlaces = 0;
            this.numericShowMinLayer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.numericShowMinLayer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericShowMinLayer.Location = new System.Drawing.Point(15, 5);
            this.numericShowMinLayer.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.numericShowMinLayer.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericShowMinLayer.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericShowMinLayer.Name = "numericShowMinLayer";
            this.numericShowMinLayer.Size = new System.Drawing.Size(60, 30);
            this.numericShowMinLayer.TabIndex = 11;
            this.numericShowMinLayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericShowMinLayer.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericShowMinLayer.ValueChanged += new System.EventHandler(this.numericShowMinLayer_ValueChanged);
            // 
            // ParamsTree
            // 
            this.ParamsTree.AllowDrop = true;
            this.ParamsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamsTree.BackColor = System.Drawing.Color.White;
            this.ParamsTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ParamsTree.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.ParamsTree.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.ParamsTree.Indent = 15;
            this.ParamsTree.Location = new System.Drawing.Point(13, 88);
            this.ParamsTree.Name = "ParamsTree";
            treeNode1.Name = "Node1";
            treeNode1.Text = "Деталь:";
            treeNode2.Name = "Node0";
            treeNode2.Text = "Сопло";
            treeNode3.Name = "Node1";
            treeNode3.Text = "Пластик";
            treeNode4.Name = "Node2";
            treeNode4.Text = "Качество печати";
            treeNode5.Name = "Node3";
            treeNode5.Text = "Заполнение детали";
            treeNode6.Name = "Node1";
            treeNode6.Text = "Время отключения подогрева стола";
            treeNode7.Name = "Node4";
            treeNode7.Text = "Поддержка";
            treeNode8.Name = "Node5";
            treeNode8.Text = "Охлаждение";
            treeNode9.Name = "Node22";
            treeNode9.Text = "Статистика задания";
            this.ParamsTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9});
            this.ParamsTree.ShowLines = false;
            this.ParamsTree.ShowRootLines = false;
            this.ParamsTree.Size = new System.Drawing.Size(346, 299);
            this.ParamsTree.TabIndex = 4;
            this.ParamsTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.ParamsTree_DrawNode);
            this.ParamsTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.ParamsTree_DragDrop);
            this.ParamsTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.ParamsTree_DragEnter);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackgroundImage = BrisaRo.Properties.Resources.Stl_objects;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(13, 57);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(346, 37);
            this.panel2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Сведения о задании";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.button2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.button1, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(13, 13);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(346, 44);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Active = false;
            this.button2.BackgroundImage = BrisaRo.Properties.Resources.verhnie_normal;
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.Enabled = false;
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.button2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.button2.Image = BrisaRo.Properties.Resources.play_zadanie;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button2.Location = new System.Drawing.Point(173, 0);
            this.button2.Margin = new System.Windows.Forms.Padding(0);
            this.button2.Name = "button2";
            this.button2.Padding = new System.Windows.Forms.Padding(15, 10, 0, 0);
            this.button2.Size = new System.Drawing.Size(173, 44);
            this.button2.TabIndex = 2;
            this.button2.Text = " Запустить задание";
            this.button2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button2.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button2.EnabledChanged += new System.EventHandler(this.button1_EnabledChanged);
            this.button2.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
            // 
            // button1
            // 
            this.button1.Active = false;
            this.button1.BackgroundImage = BrisaRo.Properties.Resources.verhnie_normal;
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Enabled = false;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.button1.Image = BrisaRo.Properties.Resources.save1;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Padding = new System.Windows.Forms.Padding(15, 10, 0, 0);
            this.button1.Size = new System.Drawing.Size(173, 44);
            this.button1.TabIndex = 1;
            this.button1.Text = " Сохранить задание";
            this.button1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.Click += new System.EventHandler(this.toolSave_Click);
            this.button1.EnabledChanged += new System.EventHandler(this.button1_EnabledChanged);
            this.button1.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
            // 
            // GarrotroEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(150, 140);
            this.Name = "GarrotroEditor";
            this.Size = new System.Drawing.Size(372, 558);
            this.Load += new System.EventHandler(this.GarrotroEditor_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TreeView ParamsTree;
        private System.Windows.Forms.Panel panel3;
        private BrisaRo.view.utils.CustomRadioButton radioShowLayerRange;
        private BrisaRo.view.utils.CustomRadioButton radioShowSingleLayer;
        private BrisaRo.view.utils.CustomRadioButton radioShowAll;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label viz_label;
        private BrisaRo.view.utils.MyProgressBar sliderShowFirstLayer;
        private BrisaRo.view.utils.MyProgressBar sliderShowMaxLayer;
        private BrisaRo.view.utils.MyNumericUpDown numericShowMinLayer;
        private BrisaRo.view.utils.MyNumericUpDown numericShowMaxLayer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        public BrisaRo.view.utils.ButtonWithCustomAlignmentClass button1;
    }
}
