using BrisaRo.view.utils;
namespace BrisaRo.view
{
    partial class CoolSupportForm : ChildFormClass
    {
        /// <summary>
        /// Обязательная переменная конструктора.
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {

            this.overhang_label = new System.Windows.Forms.Label();
            this.pattern_label = new System.Windows.Forms.Label();
            this.step_label = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.overhang = new BrisaRo.view.utils.MyNumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pattern_angle = new BrisaRo.view.utils.MyNumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.step = new BrisaRo.view.utils.MyNumericUpDown();
            this.is_default = new BrisaRo.view.utils.CustomCheckBox();
            this.ok_button = new BrisaRo.view.utils.CommonButton();
            this.main_panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.ok_button);
            this.main_panel.Controls.Add(this.is_default);
            this.main_panel.Controls.Add(this.groupBox3);
            this.main_panel.Controls.Add(this.groupBox2);
            this.main_panel.Controls.Add(this.groupBox1);
            this.main_panel.Controls.Add(this.step_label);
            this.main_panel.Controls.Add(this.pattern_label);
            this.main_panel.Controls.Add(this.overhang_label);
            this.main_panel.Size = new System.Drawing.Size(280, 340);
            // 
            // overhang_label
            // 
            this.overhang_label.AutoSize = true;
            this.overhang_label.BackColor = System.Drawing.Color.Transparent;
            this.overhang_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.overhang_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.overhang_label.Location = new System.Drawing.Point(27, 25);
            this.overhang_label.Name = "overhang_label";
            this.overhang_label.Size = new System.Drawing.Size(226, 15);
            this.overhang_label.TabIndex = 0;
            this.overhang_label.Text = "Угол наклона детали для поддержки";
            // 
            // pattern_label
            // 
            this.pattern_label.AutoSize = true;
            this.pattern_label.BackColor = System.Drawing.Color.Transparent;
            this.pattern_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.pattern_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.pattern_label.Location = new System.Drawing.Point(32, 100);
            this.pattern_label.Name = "pattern_label";
            this.pattern_label.Size = new System.Drawing.Size(216, 15);
            this.pattern_label.TabIndex = 1;
            this.pattern_label.Text = "Угол между деталью и поддержкой";
            // 
            // step_label
            // 
            this.step_label.AutoSize = true;
            this.step_label.BackColor = System.Drawing.Color.Transparent;
            this.step_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.step_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.step_label.Location = new System.Drawing.Point(67, 175);
            this.step_label.Name = "step_label";
            this.step_label.Size = new System.Drawing.Size(126, 15);
            this.step_label.TabIndex = 2;
            this.step_label.Text = "Шаг поддержки (мм)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.overhang);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(17, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 43);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // overhang
            // 
            this.overhang.BackColor = System.Drawing.Color.Transparent;
            this.overhang.DecimalPlaces = 0;
            this.overhang.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.overhang.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.overhang.Location = new System.Drawing.Point(93, 12);
            this.overhang.Margin = new System.Windows.Forms.Padding(0);
            this.overhang.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.overhang.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overhang.Name = "overhang";
            this.overhang.Size = new System.Drawing.Size(60, 23);
            this.overhang.TabIndex = 0;
            this.overhang.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.overhang.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pattern_angle);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(17, 115);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(246, 43);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // pattern_angle
            // 
            this.pattern_angle.BackColor = System.Drawing.Color.Transparent;
            this.pattern_angle.DecimalPlaces = 0;
            this.pattern_angle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.pattern_angle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pattern_angle.Location = new System.Drawing.Point(93, 12);
            this.pattern_angle.Margin = new System.Windows.Forms.Padding(0);
            this.pattern_angle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.pattern_angle.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pattern_angle.Name = "pattern_angle";
            this.pattern_angle.Size = new System.Drawing.Size(60, 23);
            this.pattern_angle.TabIndex = 0;
            this.pattern_angle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.pattern_angle.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.step);
            this.groupBox3.Enabled = false;
            this.groupBox3.Location = new System.Drawing.Point(17, 190);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 43);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // step
            // 
            this.step.BackColor = System.Drawing.Color.Transparent;
            this.step.DecimalPlaces = 2;
            this.step.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.step.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.step.Location = new System.Drawing.Point(93, 12);
            this.step.Margin = new System.Windows.Forms.Padding(0);
            this.step.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.step.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.step.Name = "step";
            this.step.Size = new System.Drawing.Size(60, 23);
            this.step.TabIndex = 0;
            this.step.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.step.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // is_default
            // 
            this.is_default.AutoSize = true;
            this.is_default.Checked = true;
            this.is_default.CheckState = System.Windows.Forms.CheckState.Checked;
            this.is_default.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.is_default.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.is_default.Location = new System.Drawing.Point(21, 250);
            this.is_default.Name = "is_default";
            this.is_default.Size = new System.Drawing.Size(174, 19);
            this.is_default.TabIndex = 6;
            this.is_default.Text = "Настройки по умолчанию";
            this.is_default.UseVisualStyleBackColor = true;
            this.is_default.CheckedChanged += new System.EventHandler(this.is_default_CheckedChanged);
            // 
            // ok_button
            // 
            this.ok_button.BackgroundImage = global::BrisaRo.Properties.Resources.Button_centre;
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.ok_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.ok_button.LeftImage = global::BrisaRo.Properties.Resources.Button_left_side;
            this.ok_button.Location = new System.Drawing.Point(88, 285);
            this.ok_button.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.ok_button.Name = "ok_button";
            this.ok_button.RightImage = global::BrisaRo.Properties.Resources.Button_right_side;
            this.ok_button.Size = new System.Drawing.Size(105, 38);
            this.ok_button.TabIndex = 7;
            this.ok_button.Text = "Применить";
            this.ok_button.UseVisualStyleBackColor = false;
            // 
            // CoolSupportForm
            // 
            this.Caption = "Настройка поддержки";
            this.ClientSize = new System.Drawing.Size(290, 387);
            this.Name = "CoolSupportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label step_label;
        private System.Windows.Forms.Label pattern_label;
        private System.Windows.Forms.Label overhang_label;
        private System.Windows.Forms.GroupBox groupBox3;
        private BrisaRo.view.utils.MyNumericUpDown step;
        private System.Windows.Forms.GroupBox groupBox2;
        private BrisaRo.view.utils.MyNumericUpDown pattern_angle;
        private System.Windows.Forms.GroupBox groupBox1;
        private BrisaRo.view.utils.MyNumericUpDown overhang;
        private CustomCheckBox is_default;
        private utils.CommonButton ok_button;
    }
}
