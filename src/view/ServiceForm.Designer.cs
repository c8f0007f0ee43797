namespace BrisaRo.view {
    partial class ServiceForm {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox test_groupBox;
        private BrisaRo.view.utils.CustomButton inj_button;
        private BrisaRo.view.utils.CustomButton rej_button;
        private BrisaRo.view.utils.CustomButton nozzle_button;
        private BrisaRo.view.utils.CustomButton z_button;
        private BrisaRo.view.utils.CustomButton test_button;
        private BrisaRo.view.utils.CustomButton PO_update_button;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceForm));
            this.test_groupBox = new System.Windows.Forms.GroupBox();
            this.inj_button = new BrisaRo.view.utils.CustomButton();
            this.rej_button = new BrisaRo.view.utils.CustomButton();
            this.nozzle_button = new BrisaRo.view.utils.CustomButton();
            this.z_button = new BrisaRo.view.utils.CustomButton();
            this.test_button = new BrisaRo.view.utils.CustomButton();
            this.PO_update_button = new BrisaRo.view.utils.CustomButton();
            this.SuspendLayout();
            // 
            // test_groupBox
            // 
            this.test_groupBox.AutoSize = true;
            this.test_groupBox.Location = new System.Drawing.Point(18, 186);
            this.test_groupBox.Name = "test_groupBox";
            this.test_groupBox.Size = new System.Drawing.Size(675, 500);
            this.test_groupBox.TabIndex = 5;
            this.test_groupBox.TabStop = false;
            this.test_groupBox.Visible = false;
            // 
            // inj_button
            // 
            this.inj_button.BackColor = System.Drawing.Color.Transparent;
            this.inj_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inj_button.BackgroundImage")));
            this.inj_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.inj_button.FlatAppearance.BorderSize = 0;
            this.inj_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.inj_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.inj_button.ForeColor = System.Drawing.Color.Gray;
            this.inj_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.inj_button.Location = new System.Drawing.Point(18, 29);
            this.inj_button.Name = "inj_button";
            this.inj_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.inj_button.Size = new System.Drawing.Size(108, 133);
            this.inj_button.TabIndex = 11;
            this.inj_button.Tag = "0";
            this.inj_button.Text = "\r\n\r\nЗаправка\r\nпластика";
            this.inj_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.inj_button.UseVisualStyleBackColor = false;
            this.inj_button.Click += new System.EventHandler(this.inj_button_Click);
            // 
            // rej_button
            // 
            this.rej_button.BackColor = System.Drawing.Color.Transparent;
            this.rej_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rej_button.BackgroundImage")));
            this.rej_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rej_button.FlatAppearance.BorderSize = 0;
            this.rej_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rej_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.rej_button.ForeColor = System.Drawing.Color.Gray;
            this.rej_button.Location = new System.Drawing.Point(131, 29);
            this.rej_button.Name = "rej_button";
            this.rej_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.rej_button.Size = new System.Drawing.Size(108, 133);
            this.rej_button.TabIndex = 12;
            this.rej_button.Tag = "1";
            this.rej_button.Text = "\r\n\r\nИзвлечение\r\nпластика";
            this.rej_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rej_button.UseVisualStyleBackColor = false;
            this.rej_button.Click += new System.EventHandler(this.rej_button_Click);
            // 
            // nozzle_button
            // 
            this.nozzle_button.BackColor = System.Drawing.Color.Transparent;
            this.nozzle_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nozzle_button.BackgroundImage")));
            this.nozzle_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.nozzle_button.FlatAppearance.BorderSize = 0;
            this.nozzle_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nozzle_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle_button.ForeColor = System.Drawing.Color.Gray;
            this.nozzle_button.Location = new System.Drawing.Point(244, 29);
            this.nozzle_button.Name = "nozzle_button";
            this.nozzle_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.nozzle_button.Size = new System.Drawing.Size(108, 133);
            this.nozzle_button.TabIndex = 13;
            this.nozzle_button.Tag = "2";
            this.nozzle_button.Text = "\r\n\r\nСервис\r\nсопла";
            this.nozzle_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.nozzle_button.UseVisualStyleBackColor = false;
            this.nozzle_button.Click += new System.EventHandler(this.nozzle_button_Click);
            // 
            // z_button
            // 
            this.z_button.BackColor = System.Drawing.Color.Transparent;
            this.z_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("z_button.BackgroundImage")));
            this.z_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.z_button.FlatAppearance.BorderSize = 0;
            this.z_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.z_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.z_button.ForeColor = System.Drawing.Color.Gray;
            this.z_button.Location = new System.Drawing.Point(357, 29);
            this.z_button.Name = "z_button";
            this.z_button.Padding = new System.Windows.Forms.Padding(0, 17, 0, 0);
            this.z_button.Size = new System.Drawing.Size(108, 133);
            this.z_button.TabIndex = 14;
            this.z_button.Tag = "3";
            this.z_button.Text = "\r\n\r\n\r\nКоррекция\r\nсмещения\r\nоси Z";
            this.z_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.z_button.UseVisualStyleBackColor = false;
            this.z_button.Click += new System.EventHandler(this.z_button_Click);
            // 
            // test_button
            // 
            this.test_button.BackColor = System.Drawing.Color.Transparent;
            this.test_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("test_button.BackgroundImage")));
            this.test_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.test_button.FlatAppearance.BorderSize = 0;
            this.test_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.test_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.test_button.ForeColor = System.Drawing.Color.Gray;
            this.test_button.Location = new System.Drawing.Point(470, 29);
            this.test_button.Name = "test_button";
            this.test_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.test_button.Size = new System.Drawing.Size(108, 133);
            this.test_button.TabIndex = 15;
            this.test_button.Tag = "4";
            this.test_button.Text = "\r\n\r\nРучное\r\nуправление";
            this.test_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.test_button.UseVisualStyleBackColor = false;
            this.test_button.Click += new System.EventHandler(this.test_button_Click);
            // 
            // PO_update_button
            // 
            this.PO_update_button.BackColor = System.Drawing.Color.Transparent;
            this.PO_update_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PO_update_button.BackgroundImage")));
            this.PO_update_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PO_update_button.FlatAppearance.BorderSize = 0;
            this.PO_update_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PO_update_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.PO_update_button.ForeColor = System.Drawing.Color.Gray;
            this.PO_update_button.Location = new System.Drawing.Point(583, 29);
            this.PO_update_button.Name = "PO_update_button";
            this.PO_update_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.PO_update_button.Size = new System.Drawing.Size(108, 133);
            this.PO_update_button.TabIndex = 16;
            this.PO_update_button.Tag = "5";
            this.PO_update_button.Text = "\r\n\r\nОбновление\r\nПО принтера";
            this.PO_update_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.PO_update_button.UseVisualStyleBackColor = false;
            this.PO_update_button.Click += new System.EventHandler(this.PO_update_button_Click);
            // 
            // ServiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(711, 190);
            this.Controls.Add(this.PO_update_button);
            this.Controls.Add(this.test_button);
            this.Controls.Add(this.z_button);
            this.Controls.Add(this.nozzle_button);
            this.Controls.Add(this.rej_button);
            this.Controls.Add(this.inj_button);
            this.Controls.Add(this.test_groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Сервис";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServiceForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
