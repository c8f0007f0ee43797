using System;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.Properties;

namespace BrisaRo.view
{
    public partial class CoolInfoForm :  BrisaRo.view.utils.ChildFormClass
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Label info_label;
        private BrisaRo.view.utils.CommonButton stop_button;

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
            this.checkStartBoxAfterSlicing = new BrisaRo.view.utils.CustomCheckBox();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.info_label = new System.Windows.Forms.Label();
            this.stop_button = new BrisaRo.view.utils.CommonButton();
            this.main_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.stop_button);
            this.main_panel.Controls.Add(this.checkStartBoxAfterSlicing);
            this.main_panel.Controls.Add(this.progress);
            this.main_panel.Controls.Add(this.info_label);
            this.main_panel.Size = new System.Drawing.Size(619, 125);
            this.main_panel.TabIndex = 0;
            // 
            // checkStartBoxAfterSlicing
            // 
            this.checkStartBoxAfterSlicing.AutoSize = true;
            this.checkStartBoxAfterSlicing.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.checkStartBoxAfterSlicing.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.checkStartBoxAfterSlicing.Location = new System.Drawing.Point(27, 95);
            this.checkStartBoxAfterSlicing.Name = "checkStartBoxAfterSlicing";
            this.checkStartBoxAfterSlicing.Size = new System.Drawing.Size(349, 19);
            this.checkStartBoxAfterSlicing.TabIndex = 1;
            this.checkStartBoxAfterSlicing.Text = "Начать печать модели сразу после подготовки задания";
            this.checkStartBoxAfterSlicing.UseVisualStyleBackColor = true;
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(27, 55);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(568, 23);
            this.progress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progress.TabIndex = 2;
            // 
            // info_label
            // 
            this.info_label.BackColor = System.Drawing.Color.Transparent;
            this.info_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.info_label.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.info_label.Location = new System.Drawing.Point(24, 27);
            this.info_label.Name = "info_label";
            this.info_label.Size = new System.Drawing.Size(571, 23);
            this.info_label.TabIndex = 3;
            this.info_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // stop_button
            // 
            this.stop_button.BackgroundImage = BrisaRo.Properties.Resources.Button_centre;
            this.stop_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.stop_button.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.stop_button.LeftImage = BrisaRo.Properties.Resources.Button_left_side;
            this.stop_button.Location = new System.Drawing.Point(509, 84);
            this.stop_button.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.stop_button.Name = "stop_button";
            this.stop_button.RightImage = BrisaRo.Properties.Resources.Button_right_side;
            this.stop_button.Size = new System.Drawing.Size(86, 38);
            this.stop_button.TabIndex = 0;
            this.stop_button.Text = "Отмена";
            this.stop_button.UseVisualStyleBackColor = false;
            this.stop_button.Click += new System.EventHandler(this.cancel_button_Click);
            // 
            // CoolInfoForm
            // 
            this.Caption = "Идет подготовка задания";
            this.ClientSize = new System.Drawing.Size(629, 209);
            this.Name = "CoolInfoForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Paint += new PaintEventHandler(CoolInfoForm_Paint);
            this.VisibleChanged += new EventHandler(CoolInfoForm_VisibleChanged);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolInfoForm_FormClosing);
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
