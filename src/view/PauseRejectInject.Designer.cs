namespace BrisaRo.view
{
    partial class PauseRejectInject
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.stop_button = new BrisaRo.view.utils.CommonButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(251, 63);
            this.label1.TabIndex = 25;
            this.label1.Text = "Удалите старый пластик и нажмите кнопку \"Далее\".\r\n\r\n";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(376, 84);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            // 
            // stop_button
            // 
            this.stop_button.Active = false;
            this.stop_button.BackgroundImage = global::BrisaRo.Properties.Resources.Button_centre;
            this.stop_button.ClickImage = null;
            this.stop_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.stop_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.stop_button.LeftImage = global::BrisaRo.Properties.Resources.Button_left_side;
            this.stop_button.Location = new System.Drawing.Point(271, 23);
            this.stop_button.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.stop_button.Name = "stop_button";
            this.stop_button.RightImage = global::BrisaRo.Properties.Resources.Button_right_side;
            this.stop_button.Size = new System.Drawing.Size(86, 38);
            this.stop_button.TabIndex = 26;
            this.stop_button.Text = "Далее";
            this.stop_button.UseVisualStyleBackColor = false;
            this.stop_button.Click += new System.EventHandler(this.stop_button_Click);
            // 
            // PauseRejectInject
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.stop_button);
            this.Controls.Add(this.groupBox1);
            this.Name = "PauseRejectInject";
            this.Size = new System.Drawing.Size(376, 84);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private utils.CommonButton stop_button;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
