/*
 * Collects the settings for a print on one or two nozzles, turns them into slicer options and
 * printer start and end commands, and runs the slicer as a child process. The constructor fills
 * both material lists and restores the last choices from the registry through RegToForm, and
 * closing the form writes them back through FormToReg. The start button checks the materials and
 * appends the lines from the Set* helpers to the contents of config.ini. It writes that text,
 * start.ini and end.ini under Temp, then launches the slicer with these files and a notes string.
 * Slicer output and the exit event arrive on other threads and are forwarded to the main window
 * with Invoke; on a zero exit code the result is loaded there. The checkbox handlers keep the two
 * nozzles' roles complementary and shorten the layer-height list while a 0.15 nozzle has a role.
 */
#region Using directives
using System.Windows.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using BrisaRo.view.utils;
using System.Diagnostics;
using System.Text;
using System.Linq;
using Ionic.Zip;
using BrisaRo.model;

#endregion

namespace BrisaRo.view
{
    /// <summary>
    /// Форма для настройки процесса нарезки
    /// </summary>
    public class CoolSTLSlicerDual : ChildFormClass
    {
        #region Значения по-умолчанию
        // Высота слоя
        public float[] LayersArray = new float[] { 0.05f, 0.1f, 0.15f, 0.20f, 0.25f };
        /// <summary>
        /// Every table here is indexed by layer_height.SelectedIndex. The list is sorted as text,
        /// and "0.05 мм" through "0.25 мм" sort in numeric order, so row 0 is 0.05 and row 4 is
        /// 0.25. In the width and infill tables, column 0 is used when the nozzle0_15 radio button
        /// is checked and column 1 for the 0.30 nozzle. FirstLayersArray gives the first-layer
        /// height for the same row; for example, 0.05 layers start with a 0.1 first layer.
        /// </summary>
        public float[] FirstLayersArray = new float[] { 0.1f, 0.15f, 0.15f, 0.2f, 0.25f };

        // Ширина перемычки и выполнения
        public float[,] LayersWidthArray = new float[,] {
            {0.20f, 0.40f},// 0.05 0.30
            {0.20f, 0.30f},// 0.10 0.30
            {0.27f, 0.27f},// 0.15 0.30 - 0.2   0.45
			{0.36f, 0.36f},// 0.20 0.30 - 0.26  0.45
			{0.45f, 0.45f}};// 0.25 0.30 - 0.3  0.45

        // Ширина выполнения поверхностей
        public float[,] TopWidthArray = new float[,] {
            {0.20f, 0.40f},// 0.05 0.30
            {0.20f, 0.30f},// 0.10 0.30
            {0.27f, 0.27f},// 0.15 0.30 - 0.2   0.45
			{0.30f, 0.30f},// 0.20 0.30 - 0.26  0.45
			{0.3f, 0.3f}
        };// 0.25 0.30 - 0.3  0.45

        // Количество сопел для заливки
        public byte[,] InfillArray = new byte[,] {
            {2, 5}, // 0.05 0.30&0.30
            {1, 2}, // 0.10 0.30&0.30
            {1, 1}, // 0.15 0.30&0.30
			{1, 1}, // 0.20 0.30&0.30 - 0.26   0.45 - 0.26
            {1, 1}}; // 0.25 0.30&0.30 - 0.25  0.45 - 0.26
        #endregion

        #region Представление форм
        /// <summary>
        /// Owns toolTip1, which is created with this container, so Dispose releases it together
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox layer_height_groupBox;
        private System.Windows.Forms.ComboBox layer_height;
        private System.Windows.Forms.Label table_label;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private MyProgressBar quality;
        private CommonButton commonButton3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label solidity;
        private MyProgressBar infill;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox PrintgroupBox;
        private CustomCheckBox cool;
        private CommonButton buttonOK;
        private System.Windows.Forms.Label support_label;
        private System.Windows.Forms.GroupBox groupBox4;
        private MyProgressBar support;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ToolTip toolTip1;
        private CommonButton reset_settings;
        private System.Windows.Forms.Label abs_cool_fail;
        private System.Windows.Forms.Label pla_cool_fail;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox7;
        private CustomCheckBox support_1;
        private CustomCheckBox infill_1;
        private CustomCheckBox perimeter_1;
        private System.Windows.Forms.GroupBox groupBox6;
        private CustomRadioButton nozzle0_30_1;
        private CustomRadioButton nozzle0_15_1;
        private System.Windows.Forms.ComboBox filament1_Box;
        private CommonButton commonButton6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private CustomCheckBox support_2;
        private CustomCheckBox infill_2;
        private CustomCheckBox perimeter_2;
        private System.Windows.Forms.GroupBox groupBox10;
        private CustomRadioButton nozzle0_30_2;
        private CustomRadioButton nozzle0_15_2;
        private System.Windows.Forms.ComboBox filament2_Box;
        private CommonButton commonButton5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Holds eleven entries whose index is a delay in minutes. SetEndGCodeFile turns index n
        /// above zero into n*60, so index 3 gives 180. Index 0 switches the bed off at once. The
        /// index is also stored in the notes as H7.
        /// </summary>
        private System.Windows.Forms.ComboBox bed_stop;
        /// <summary>
        /// When checked, SetSupportExtruder writes three raft layers; otherwise it writes zero,
        /// whatever the support choice.
        /// </summary>
        private CustomCheckBox raft;
        /// <summary>
        /// Holds the fine-tuning values edited in CoolQualityForm, restored and saved in the
        /// registry. SetNozzlesParams and SetSpeedParams read it, and so does SetQualityParams,
        /// which replaces most fields with fixed values while is_default is true.
        /// </summary>
        private Quality qual;
        /// <summary>
        /// Holds the model bounds and ExtruderCode. Codes 1 and 2 tie the model to that nozzle, and
        /// 3 is handled everywhere as the case where both nozzles print the model, which fixes the
        /// perimeter and infill roles in RegToForm.
        /// </summary>
        private STLInfo STL_info;
        /// <summary>
        /// The progress window shown while slicing. Its checkbox decides whether the loaded job
        /// starts printing, and its stop event kills the slicer.
        /// </summary>
        private CoolInfoForm info;
        /// <summary>
        /// Reset at each start and set by OutputDataHandler when the slicer reports a warning.
        /// ConversionExited turns it into LoadGCodeStatus.isSlic3rWarning for the loaded job.
        /// </summary>
        private bool SliceWarning = false;
        /// <summary>
        /// Opened, or created if missing, under the current user's hive in the constructor.
        /// slicerKey holds every value that RegToForm reads and FormToReg writes.
        /// </summary>
        private Microsoft.Win32.RegistryKey garrotroKey;
        private Microsoft.Win32.RegistryKey slicerKey;
        #endregion

        /// <summary>
        /// Конструктор. В качестве входного параметра принимает информацию об STL-файле
        /// </summary>
        /// <param name="stl_info">Информация об STL-файле</param>
        public CoolSTLSlicerDual(STLInfo stl_info)
        {
            // Starts as the model path. buttonOK_Click copies it to slicefile and then points it
            // at the temporary composition file.
            filename = stl_info.dir;
            STL_info = stl_info;
            InitializeComponent();

            // The material lists must be filled before RegToForm runs, because it finds the saved
            // names with IndexOf and falls back to the first item when a name is missing.
            string name;
            // Список пластиков
            foreach (Filament filament in Main.main.filament_list)
            {
                name = filament.Name;
                filament1_Box.Items.Add(name);
                filament2_Box.Items.Add(name);
            }
            // Caps the quality slider at 4, so RegToForm's clamp and SetSpeedParams work in the
            // range of 15 to 80 mm/s.
            quality.Maximum = 4;
            // Загрузка значений
            garrotroKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D");
            slicerKey = garrotroKey.CreateSubKey("Slicer");
            // Restores every control from the registry. This must follow InitializeComponent and
            // the list filling above.
            RegToForm();
            // When Main.main.isHintMode is set, the start button is made active at once.
            if (Main.main.isHintMode)
            {
                buttonOK.Active = true;
            }
            // One info form serves the whole dialog. StopSlicing is attached here once, so the
            // form's stop event can end whichever slicer run is current.
            info = new CoolInfoForm();
            info.eventStopSlicing += StopSlicing;

        }

        #region Функции представления

        /// <summary>
        /// Kills the running slicer, if there is one. The Exited event then runs ConversionExited,
        /// which loads nothing unless the exit code is zero. Exceptions from Kill are ignored, for
        /// example when the process has already ended.
        /// </summary>
        private void StopSlicing()
        {
            if (procConvert == null) return;
            try
            {
                procConvert.Kill();
            }
            catch { }
        }

        /// <summary>
        /// Disposes the designer container, which also frees the tooltip, before the base form's
        /// own disposal, and closes the Slicer key. garrotroKey stays open: under Mono, closing a
        /// key closes every handle to it, the main window's too. The info form goes unless a run
        /// started with it, which closes it when the slicer exits.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                slicerKey.Close();
                if (DialogResult != DialogResult.OK) info.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Изменение процентов заполнения
        /// </summary>
        private void infill_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the percentage label in step with the slider; RegToForm and
            // reset_settings_Click write the same text themselves.
            solidity.Text = string.Format("Процент заполнения ({0}%)", infill.Value);
        }
        #endregion

        /// <summary>
        /// Builds and lays out all controls and binds their events. The layer-height and material
        /// lists are sorted. The infill slider runs from 0 to 100 and starts at 20. The quality and
        /// support sliders run from 0 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layer_height_groupBox = new System.Windows.Forms.GroupBox();
            this.layer_height = new System.Windows.Forms.ComboBox();
            this.table_label = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.quality = new BrisaRo.view.utils.MyProgressBar();
            this.commonButton3 = new BrisaRo.view.utils.CommonButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.infill = new BrisaRo.view.utils.MyProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.solidity = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.PrintgroupBox = new System.Windows.Forms.GroupBox();
            this.raft = new BrisaRo.view.utils.CustomCheckBox();
            this.bed_stop = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.pla_cool_fail = new System.Windows.Forms.Label();
            this.abs_cool_fail = new System.Windows.Forms.Label();
            this.cool = new BrisaRo.view.utils.CustomCheckBox();
            this.buttonOK = new BrisaRo.view.utils.CommonButton();
            this.support_label = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.support = new BrisaRo.view.utils.MyProgressBar();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.reset_settings = new BrisaRo.view.utils.CommonButton();
            this.commonButton6 = new BrisaRo.view.utils.CommonButton();
            this.commonButton5 = new BrisaRo.view.utils.CommonButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.support_1 = new BrisaRo.view.utils.CustomCheckBox();
            this.infill_1 = new BrisaRo.view.utils.CustomCheckBox();
            this.perimeter_1 = new BrisaRo.view.utils.CustomCheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.nozzle0_30_1 = new BrisaRo.view.utils.CustomRadioButton();
            this.nozzle0_15_1 = new BrisaRo.view.utils.CustomRadioButton();
            this.filament1_Box = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.support_2 = new BrisaRo.view.utils.CustomCheckBox();
            this.infill_2 = new BrisaRo.view.utils.CustomCheckBox();
            this.perimeter_2 = new BrisaRo.view.utils.CustomCheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.nozzle0_30_2 = new BrisaRo.view.utils.CustomRadioButton();
            this.nozzle0_15_2 = new BrisaRo.view.utils.CustomRadioButton();
            this.filament2_Box = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.main_panel.SuspendLayout();
            this.layer_height_groupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.PrintgroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.label1);
            this.main_panel.Controls.Add(this.groupBox8);
            this.main_panel.Controls.Add(this.label11);
            this.main_panel.Controls.Add(this.groupBox5);
            this.main_panel.Controls.Add(this.label12);
            this.main_panel.Controls.Add(this.reset_settings);
            this.main_panel.Controls.Add(this.support_label);
            this.main_panel.Controls.Add(this.groupBox4);
            this.main_panel.Controls.Add(this.buttonOK);
            this.main_panel.Controls.Add(this.PrintgroupBox);
            this.main_panel.Controls.Add(this.label7);
            this.main_panel.Controls.Add(this.solidity);
            this.main_panel.Controls.Add(this.groupBox2);
            this.main_panel.Controls.Add(this.groupBox1);
            this.main_panel.Controls.Add(this.table_label);
            this.main_panel.Controls.Add(this.layer_height_groupBox);
            this.main_panel.Size = new System.Drawing.Size(785, 521);
            // 
            // layer_height_groupBox
            // 
            this.layer_height_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.layer_height_groupBox.BackColor = System.Drawing.Color.Transparent;
            this.layer_height_groupBox.Controls.Add(this.layer_height);
            this.layer_height_groupBox.Location = new System.Drawing.Point(400, 34);
            this.layer_height_groupBox.Name = "layer_height_groupBox";
            this.layer_height_groupBox.Padding = new System.Windows.Forms.Padding(0);
            this.layer_height_groupBox.Size = new System.Drawing.Size(370, 65);
            this.layer_height_groupBox.TabIndex = 1;
            this.layer_height_groupBox.TabStop = false;
            // 
            // layer_height
            // 
            this.layer_height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layer_height.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.layer_height.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.layer_height.FormattingEnabled = true;
            this.layer_height.Items.AddRange(new object[] {
            "0.05 мм",
            "0.10 мм",
            "0.15 мм",
            "0.20 мм",
            "0.25 мм"});
            this.layer_height.Location = new System.Drawing.Point(83, 25);
            this.layer_height.Name = "layer_height";
            this.layer_height.Size = new System.Drawing.Size(204, 23);
            this.layer_height.Sorted = true;
            this.layer_height.TabIndex = 0;
            // 
            // table_label
            // 
            this.table_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.table_label.AutoSize = true;
            this.table_label.BackColor = System.Drawing.Color.White;
            this.table_label.Cursor = System.Windows.Forms.Cursors.Help;
            this.table_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.table_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.table_label.Location = new System.Drawing.Point(533, 112);
            this.table_label.Name = "table_label";
            this.table_label.Size = new System.Drawing.Size(104, 15);
            this.table_label.TabIndex = 17;
            this.table_label.Text = "Качество печати";
            this.table_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.quality);
            this.groupBox1.Controls.Add(this.commonButton3);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(400, 126);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(370, 67);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // quality
            // 
            this.quality.BackColor = System.Drawing.Color.Transparent;
            this.quality.BarImage = global::BrisaRo.Properties.Resources.scroll;
            this.quality.Location = new System.Drawing.Point(114, 29);
            this.quality.Margin = new System.Windows.Forms.Padding(0);
            this.quality.Maximum = 4;
            this.quality.Name = "quality";
            this.quality.ShowToolTip = true;
            this.quality.Size = new System.Drawing.Size(142, 18);
            this.quality.TabIndex = 0;
            this.quality.ToolTipHint = "";
            this.quality.Value = 0;
            this.quality.ValueChanged += new System.EventHandler(this.quality_ValueChanged);
            // 
            // commonButton3
            // 
            this.commonButton3.Active = false;
            this.commonButton3.BackgroundImage = global::BrisaRo.Properties.Resources.shesterenka_button;
            this.commonButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.commonButton3.ClickImage = null;
            this.commonButton3.Cursor = System.Windows.Forms.Cursors.Default;
            this.commonButton3.LeftImage = null;
            this.commonButton3.Location = new System.Drawing.Point(342, 29);
            this.commonButton3.Name = "commonButton3";
            this.commonButton3.RightImage = null;
            this.commonButton3.Size = new System.Drawing.Size(15, 14);
            this.commonButton3.TabIndex = 1;
            this.toolTip1.SetToolTip(this.commonButton3, "Тонкая настройка параметров качества печати");
            this.commonButton3.UseVisualStyleBackColor = false;
            this.commonButton3.Click += new System.EventHandler(this.commonButton3_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label3.Location = new System.Drawing.Point(24, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 15);
            this.label3.TabIndex = 1;
            this.label3.Text = "Качественно";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label4.Location = new System.Drawing.Point(262, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Быстро";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.infill);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(400, 220);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox2.Size = new System.Drawing.Size(370, 67);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // infill
            // 
            this.infill.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infill.BackColor = System.Drawing.Color.White;
            this.infill.BarImage = global::BrisaRo.Properties.Resources.slidebar;
            this.infill.Location = new System.Drawing.Point(36, 28);
            this.infill.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.infill.Maximum = 100;
            this.infill.Name = "infill";
            this.infill.ShowToolTip = false;
            this.infill.Size = new System.Drawing.Size(286, 18);
            this.infill.TabIndex = 0;
            this.infill.ToolTipHint = "";
            this.infill.Value = 20;
            this.infill.ValueChanged += new System.EventHandler(this.infill_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label5.Location = new System.Drawing.Point(12, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "0%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label6.Location = new System.Drawing.Point(322, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 15);
            this.label6.TabIndex = 5;
            this.label6.Text = "100%";
            // 
            // solidity
            // 
            this.solidity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.solidity.BackColor = System.Drawing.Color.White;
            this.solidity.Cursor = System.Windows.Forms.Cursors.Help;
            this.solidity.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.solidity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.solidity.Location = new System.Drawing.Point(400, 206);
            this.solidity.Name = "solidity";
            this.solidity.Size = new System.Drawing.Size(370, 15);
            this.solidity.TabIndex = 20;
            this.solidity.Text = "Процент заполнения 20%";
            this.solidity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Cursor = System.Windows.Forms.Cursors.Help;
            this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label7.Location = new System.Drawing.Point(490, 394);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(191, 15);
            this.label7.TabIndex = 21;
            this.label7.Text = "Дополнительные опции печати";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrintgroupBox
            // 
            this.PrintgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PrintgroupBox.Controls.Add(this.raft);
            this.PrintgroupBox.Controls.Add(this.bed_stop);
            this.PrintgroupBox.Controls.Add(this.label17);
            this.PrintgroupBox.Controls.Add(this.pla_cool_fail);
            this.PrintgroupBox.Controls.Add(this.abs_cool_fail);
            this.PrintgroupBox.Controls.Add(this.cool);
            this.PrintgroupBox.Location = new System.Drawing.Point(400, 408);
            this.PrintgroupBox.Name = "PrintgroupBox";
            this.PrintgroupBox.Padding = new System.Windows.Forms.Padding(0);
            this.PrintgroupBox.Size = new System.Drawing.Size(370, 100);
            this.PrintgroupBox.TabIndex = 5;
            this.PrintgroupBox.TabStop = false;
            // 
            // raft
            // 
            this.raft.AutoSize = true;
            this.raft.Cursor = System.Windows.Forms.Cursors.Default;
            this.raft.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.raft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.raft.Location = new System.Drawing.Point(239, 62);
            this.raft.Name = "raft";
            this.raft.Size = new System.Drawing.Size(121, 19);
            this.raft.TabIndex = 27;
            this.raft.Text = "Подложка (Raft)";
            this.raft.UseVisualStyleBackColor = true;
            // 
            // bed_stop
            // 
            this.bed_stop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bed_stop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.bed_stop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.bed_stop.FormattingEnabled = true;
            this.bed_stop.Items.AddRange(new object[] {
            "сразу",
            "1 минута",
            "2 минуты",
            "3 минуты",
            "4 минуты",
            "5 минут",
            "6 минут",
            "7 минут",
            "8 минут",
            "9 минут",
            "10 минут"});
            this.bed_stop.Location = new System.Drawing.Point(240, 24);
            this.bed_stop.Name = "bed_stop";
            this.bed_stop.Size = new System.Drawing.Size(114, 23);
            this.bed_stop.TabIndex = 26;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.White;
            this.label17.Cursor = System.Windows.Forms.Cursors.Help;
            this.label17.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label17.Location = new System.Drawing.Point(16, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(223, 15);
            this.label17.TabIndex = 25;
            this.label17.Text = "Время отключения подогрева стола:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pla_cool_fail
            // 
            this.pla_cool_fail.BackColor = System.Drawing.Color.White;
            this.pla_cool_fail.Cursor = System.Windows.Forms.Cursors.Default;
            this.pla_cool_fail.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.pla_cool_fail.ForeColor = System.Drawing.Color.Red;
            this.pla_cool_fail.Location = new System.Drawing.Point(206, 61);
            this.pla_cool_fail.Name = "pla_cool_fail";
            this.pla_cool_fail.Size = new System.Drawing.Size(158, 32);
            this.pla_cool_fail.TabIndex = 24;
            this.pla_cool_fail.Text = "Деталь может получиться деформированной!\r\n";
            this.pla_cool_fail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pla_cool_fail.Visible = false;
            // 
            // abs_cool_fail
            // 
            this.abs_cool_fail.BackColor = System.Drawing.Color.White;
            this.abs_cool_fail.Cursor = System.Windows.Forms.Cursors.Default;
            this.abs_cool_fail.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.abs_cool_fail.ForeColor = System.Drawing.Color.Red;
            this.abs_cool_fail.Location = new System.Drawing.Point(206, 61);
            this.abs_cool_fail.Name = "abs_cool_fail";
            this.abs_cool_fail.Size = new System.Drawing.Size(158, 32);
            this.abs_cool_fail.TabIndex = 22;
            this.abs_cool_fail.Text = "Деталь может получиться непрочной!";
            this.abs_cool_fail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.abs_cool_fail.Visible = false;
            // 
            // cool
            // 
            this.cool.AutoSize = true;
            this.cool.Cursor = System.Windows.Forms.Cursors.Default;
            this.cool.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.cool.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.cool.Location = new System.Drawing.Point(16, 62);
            this.cool.Name = "cool";
            this.cool.Size = new System.Drawing.Size(186, 19);
            this.cool.TabIndex = 2;
            this.cool.Text = "Использовать охлаждение";
            this.cool.UseVisualStyleBackColor = true;
            this.cool.CheckedChanged += new System.EventHandler(this.cool_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Active = false;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackgroundImage = global::BrisaRo.Properties.Resources.Button_centre;
            this.buttonOK.ClickImage = null;
            this.buttonOK.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.buttonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.buttonOK.LeftImage = global::BrisaRo.Properties.Resources.Button_left_side;
            this.buttonOK.Location = new System.Drawing.Point(144, 461);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.RightImage = global::BrisaRo.Properties.Resources.Button_right_side;
            this.buttonOK.Size = new System.Drawing.Size(192, 38);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "Запустить подготовку";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // support_label
            // 
            this.support_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.support_label.BackColor = System.Drawing.Color.White;
            this.support_label.Cursor = System.Windows.Forms.Cursors.Help;
            this.support_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.support_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.support_label.Location = new System.Drawing.Point(400, 300);
            this.support_label.Name = "support_label";
            this.support_label.Size = new System.Drawing.Size(370, 15);
            this.support_label.TabIndex = 23;
            this.support_label.Text = "Поддержка";
            this.support_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.support);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new System.Drawing.Point(400, 314);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox4.Size = new System.Drawing.Size(370, 67);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            // 
            // support
            // 
            this.support.BackColor = System.Drawing.Color.Transparent;
            this.support.BarImage = global::BrisaRo.Properties.Resources.scroll;
            this.support.Location = new System.Drawing.Point(114, 28);
            this.support.Margin = new System.Windows.Forms.Padding(0);
            this.support.Maximum = 4;
            this.support.Name = "support";
            this.support.ShowToolTip = false;
            this.support.Size = new System.Drawing.Size(142, 18);
            this.support.TabIndex = 0;
            this.support.ToolTipHint = "";
            this.support.Value = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label9.Location = new System.Drawing.Point(60, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 15);
            this.label9.TabIndex = 4;
            this.label9.Text = "слабая";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label10.Location = new System.Drawing.Point(261, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 15);
            this.label10.TabIndex = 5;
            this.label10.Text = "сильная";
            // 
            // reset_settings
            // 
            this.reset_settings.Active = false;
            this.reset_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reset_settings.BackgroundImage = global::BrisaRo.Properties.Resources.Index_sbros;
            this.reset_settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.reset_settings.ClickImage = null;
            this.reset_settings.Cursor = System.Windows.Forms.Cursors.Default;
            this.reset_settings.LeftImage = null;
            this.reset_settings.Location = new System.Drawing.Point(71, 464);
            this.reset_settings.Name = "reset_settings";
            this.reset_settings.RightImage = null;
            this.reset_settings.Size = new System.Drawing.Size(33, 33);
            this.reset_settings.TabIndex = 6;
            this.toolTip1.SetToolTip(this.reset_settings, "Сброс к настройкам по умолчанию");
            this.reset_settings.UseVisualStyleBackColor = false;
            this.reset_settings.Click += new System.EventHandler(this.reset_settings_Click);
            // 
            // commonButton6
            // 
            this.commonButton6.Active = false;
            this.commonButton6.BackgroundImage = global::BrisaRo.Properties.Resources.shesterenka_button;
            this.commonButton6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.commonButton6.ClickImage = null;
            this.commonButton6.Cursor = System.Windows.Forms.Cursors.Default;
            this.commonButton6.LeftImage = null;
            this.commonButton6.Location = new System.Drawing.Point(342, 29);
            this.commonButton6.Name = "commonButton6";
            this.commonButton6.RightImage = null;
            this.commonButton6.Size = new System.Drawing.Size(15, 14);
            this.commonButton6.TabIndex = 5;
            this.commonButton6.Tag = "1";
            this.toolTip1.SetToolTip(this.commonButton6, "Вызов редактора пластиков");
            this.commonButton6.UseVisualStyleBackColor = false;
            this.commonButton6.Click += new System.EventHandler(this.filament_editor_Click);
            // 
            // commonButton5
            // 
            this.commonButton5.Active = false;
            this.commonButton5.BackgroundImage = global::BrisaRo.Properties.Resources.shesterenka_button;
            this.commonButton5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.commonButton5.ClickImage = null;
            this.commonButton5.Cursor = System.Windows.Forms.Cursors.Default;
            this.commonButton5.LeftImage = null;
            this.commonButton5.Location = new System.Drawing.Point(342, 29);
            this.commonButton5.Name = "commonButton5";
            this.commonButton5.RightImage = null;
            this.commonButton5.Size = new System.Drawing.Size(15, 14);
            this.commonButton5.TabIndex = 5;
            this.commonButton5.Tag = "2";
            this.toolTip1.SetToolTip(this.commonButton5, "Вызов редактора пластиков");
            this.commonButton5.UseVisualStyleBackColor = false;
            this.commonButton5.Click += new System.EventHandler(this.filament_editor_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Controls.Add(this.groupBox6);
            this.groupBox5.Controls.Add(this.filament1_Box);
            this.groupBox5.Controls.Add(this.commonButton6);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Location = new System.Drawing.Point(15, 34);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox5.Size = new System.Drawing.Size(370, 190);
            this.groupBox5.TabIndex = 24;
            this.groupBox5.TabStop = false;
            // 
            // label15
            // 
            this.label15.Cursor = System.Windows.Forms.Cursors.Help;
            this.label15.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label15.Location = new System.Drawing.Point(139, 72);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(219, 15);
            this.label15.TabIndex = 12;
            this.label15.Text = "Функция сопла";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Cursor = System.Windows.Forms.Cursors.Help;
            this.label16.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label16.Location = new System.Drawing.Point(12, 72);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(116, 15);
            this.label16.TabIndex = 11;
            this.label16.Text = "Тип сопла";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.support_1);
            this.groupBox7.Controls.Add(this.infill_1);
            this.groupBox7.Controls.Add(this.perimeter_1);
            this.groupBox7.Location = new System.Drawing.Point(139, 86);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox7.Size = new System.Drawing.Size(219, 88);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            // 
            // support_1
            // 
            this.support_1.AutoSize = true;
            this.support_1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.support_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.support_1.Location = new System.Drawing.Point(67, 60);
            this.support_1.Name = "support_1";
            this.support_1.Size = new System.Drawing.Size(92, 19);
            this.support_1.TabIndex = 2;
            this.support_1.Text = "поддержка";
            this.support_1.UseVisualStyleBackColor = true;
            this.support_1.CheckedChanged += new System.EventHandler(this.support_1_CheckedChanged);
            // 
            // infill_1
            // 
            this.infill_1.AutoSize = true;
            this.infill_1.Checked = true;
            this.infill_1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.infill_1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infill_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.infill_1.Location = new System.Drawing.Point(67, 37);
            this.infill_1.Name = "infill_1";
            this.infill_1.Size = new System.Drawing.Size(74, 19);
            this.infill_1.TabIndex = 1;
            this.infill_1.Text = "заливка";
            this.infill_1.UseVisualStyleBackColor = true;
            this.infill_1.CheckedChanged += new System.EventHandler(this.infill_1_CheckedChanged);
            // 
            // perimeter_1
            // 
            this.perimeter_1.AutoSize = true;
            this.perimeter_1.Checked = true;
            this.perimeter_1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perimeter_1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimeter_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.perimeter_1.Location = new System.Drawing.Point(67, 14);
            this.perimeter_1.Name = "perimeter_1";
            this.perimeter_1.Size = new System.Drawing.Size(81, 19);
            this.perimeter_1.TabIndex = 0;
            this.perimeter_1.Text = "периметр";
            this.perimeter_1.UseVisualStyleBackColor = true;
            this.perimeter_1.CheckedChanged += new System.EventHandler(this.perimeter_1_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.nozzle0_30_1);
            this.groupBox6.Controls.Add(this.nozzle0_15_1);
            this.groupBox6.Location = new System.Drawing.Point(12, 86);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox6.Size = new System.Drawing.Size(116, 88);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            // 
            // nozzle0_30_1
            // 
            this.nozzle0_30_1.AutoSize = true;
            this.nozzle0_30_1.Checked = true;
            this.nozzle0_30_1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle0_30_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle0_30_1.Location = new System.Drawing.Point(36, 24);
            this.nozzle0_30_1.Name = "nozzle0_30_1";
            this.nozzle0_30_1.Size = new System.Drawing.Size(45, 20);
            this.nozzle0_30_1.TabIndex = 1;
            this.nozzle0_30_1.TabStop = true;
            this.nozzle0_30_1.Text = "SR";
            this.nozzle0_30_1.UseVisualStyleBackColor = true;
            // 
            // nozzle0_15_1
            // 
            this.nozzle0_15_1.AutoSize = true;
            this.nozzle0_15_1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle0_15_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle0_15_1.Location = new System.Drawing.Point(36, 50);
            this.nozzle0_15_1.Name = "nozzle0_15_1";
            this.nozzle0_15_1.Size = new System.Drawing.Size(46, 20);
            this.nozzle0_15_1.TabIndex = 0;
            this.nozzle0_15_1.Text = "HR";
            this.nozzle0_15_1.UseVisualStyleBackColor = true;
            this.nozzle0_15_1.CheckedChanged += new System.EventHandler(this.nozzle0_15_1_CheckedChanged);
            // 
            // filament1_Box
            // 
            this.filament1_Box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filament1_Box.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.filament1_Box.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.filament1_Box.FormattingEnabled = true;
            this.filament1_Box.Location = new System.Drawing.Point(121, 25);
            this.filament1_Box.Name = "filament1_Box";
            this.filament1_Box.Size = new System.Drawing.Size(204, 23);
            this.filament1_Box.Sorted = true;
            this.filament1_Box.TabIndex = 4;
            this.filament1_Box.SelectedIndexChanged += new System.EventHandler(this.filament_Box_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Cursor = System.Windows.Forms.Cursors.Help;
            this.label13.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label13.Location = new System.Drawing.Point(13, 28);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 15);
            this.label13.TabIndex = 6;
            this.label13.Text = "Выбор пластика";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Cursor = System.Windows.Forms.Cursors.Help;
            this.label12.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label12.Location = new System.Drawing.Point(15, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(370, 15);
            this.label12.TabIndex = 25;
            this.label12.Text = "Сопло 1";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.Color.Transparent;
            this.groupBox8.Controls.Add(this.label14);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Controls.Add(this.groupBox9);
            this.groupBox8.Controls.Add(this.groupBox10);
            this.groupBox8.Controls.Add(this.filament2_Box);
            this.groupBox8.Controls.Add(this.commonButton5);
            this.groupBox8.Controls.Add(this.label8);
            this.groupBox8.Location = new System.Drawing.Point(15, 251);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox8.Size = new System.Drawing.Size(370, 190);
            this.groupBox8.TabIndex = 26;
            this.groupBox8.TabStop = false;
            // 
            // label14
            // 
            this.label14.Cursor = System.Windows.Forms.Cursors.Help;
            this.label14.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label14.Location = new System.Drawing.Point(139, 72);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(219, 15);
            this.label14.TabIndex = 10;
            this.label14.Text = "Функция сопла";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Cursor = System.Windows.Forms.Cursors.Help;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label2.Location = new System.Drawing.Point(12, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "Тип сопла";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox9.BackColor = System.Drawing.Color.Transparent;
            this.groupBox9.Controls.Add(this.support_2);
            this.groupBox9.Controls.Add(this.infill_2);
            this.groupBox9.Controls.Add(this.perimeter_2);
            this.groupBox9.Location = new System.Drawing.Point(139, 86);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox9.Size = new System.Drawing.Size(219, 88);
            this.groupBox9.TabIndex = 8;
            this.groupBox9.TabStop = false;
            // 
            // support_2
            // 
            this.support_2.AutoSize = true;
            this.support_2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.support_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.support_2.Location = new System.Drawing.Point(67, 60);
            this.support_2.Name = "support_2";
            this.support_2.Size = new System.Drawing.Size(92, 19);
            this.support_2.TabIndex = 2;
            this.support_2.Text = "поддержка";
            this.support_2.UseVisualStyleBackColor = true;
            this.support_2.CheckedChanged += new System.EventHandler(this.support_2_CheckedChanged);
            // 
            // infill_2
            // 
            this.infill_2.AutoSize = true;
            this.infill_2.Checked = true;
            this.infill_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.infill_2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infill_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.infill_2.Location = new System.Drawing.Point(67, 37);
            this.infill_2.Name = "infill_2";
            this.infill_2.Size = new System.Drawing.Size(74, 19);
            this.infill_2.TabIndex = 1;
            this.infill_2.Text = "заливка";
            this.infill_2.UseVisualStyleBackColor = true;
            this.infill_2.CheckedChanged += new System.EventHandler(this.infill_2_CheckedChanged);
            // 
            // perimeter_2
            // 
            this.perimeter_2.AutoSize = true;
            this.perimeter_2.Checked = true;
            this.perimeter_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perimeter_2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimeter_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.perimeter_2.Location = new System.Drawing.Point(67, 14);
            this.perimeter_2.Name = "perimeter_2";
            this.perimeter_2.Size = new System.Drawing.Size(81, 19);
            this.perimeter_2.TabIndex = 0;
            this.perimeter_2.Text = "периметр";
            this.perimeter_2.UseVisualStyleBackColor = true;
            this.perimeter_2.CheckedChanged += new System.EventHandler(this.perimeter_2_CheckedChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox10.BackColor = System.Drawing.Color.Transparent;
            this.groupBox10.Controls.Add(this.nozzle0_30_2);
            this.groupBox10.Controls.Add(this.nozzle0_15_2);
            this.groupBox10.Location = new System.Drawing.Point(12, 86);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox10.Size = new System.Drawing.Size(116, 88);
            this.groupBox10.TabIndex = 7;
            this.groupBox10.TabStop = false;
            // 
            // nozzle0_30_2
            // 
            this.nozzle0_30_2.AutoSize = true;
            this.nozzle0_30_2.Checked = true;
            this.nozzle0_30_2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle0_30_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle0_30_2.Location = new System.Drawing.Point(36, 24);
            this.nozzle0_30_2.Name = "nozzle0_30_2";
            this.nozzle0_30_2.Size = new System.Drawing.Size(45, 20);
            this.nozzle0_30_2.TabIndex = 1;
            this.nozzle0_30_2.TabStop = true;
            this.nozzle0_30_2.Text = "SR";
            this.nozzle0_30_2.UseVisualStyleBackColor = true;
            // 
            // nozzle0_15_2
            // 
            this.nozzle0_15_2.AutoSize = true;
            this.nozzle0_15_2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle0_15_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle0_15_2.Location = new System.Drawing.Point(36, 50);
            this.nozzle0_15_2.Name = "nozzle0_15_2";
            this.nozzle0_15_2.Size = new System.Drawing.Size(46, 20);
            this.nozzle0_15_2.TabIndex = 0;
            this.nozzle0_15_2.Text = "HR";
            this.nozzle0_15_2.UseVisualStyleBackColor = true;
            this.nozzle0_15_2.CheckedChanged += new System.EventHandler(this.nozzle0_15_2_CheckedChanged);
            // 
            // filament2_Box
            // 
            this.filament2_Box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filament2_Box.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.filament2_Box.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.filament2_Box.FormattingEnabled = true;
            this.filament2_Box.Location = new System.Drawing.Point(121, 25);
            this.filament2_Box.Name = "filament2_Box";
            this.filament2_Box.Size = new System.Drawing.Size(204, 23);
            this.filament2_Box.Sorted = true;
            this.filament2_Box.TabIndex = 4;
            this.filament2_Box.SelectedIndexChanged += new System.EventHandler(this.filament_Box_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Help;
            this.label8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label8.Location = new System.Drawing.Point(13, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 15);
            this.label8.TabIndex = 6;
            this.label8.Text = "Выбор пластика";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Cursor = System.Windows.Forms.Cursors.Help;
            this.label11.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label11.Location = new System.Drawing.Point(15, 237);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(370, 15);
            this.label11.TabIndex = 27;
            this.label11.Text = "Сопло 2";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Help;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label1.Location = new System.Drawing.Point(400, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(370, 15);
            this.label1.TabIndex = 28;
            this.label1.Text = "Высота слоя";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CoolSTLSlicerDual
            // 
            this.Caption = "Подготовка задания";
            this.ClientSize = new System.Drawing.Size(795, 568);
            this.Name = "CoolSTLSlicerDual";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolSTLSlicerDual_FormClosing);
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            this.layer_height_groupBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.PrintgroupBox.ResumeLayout(false);
            this.PrintgroupBox.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Saves every choice to the registry whenever the form closes, whether or not slicing was
        /// started.
        /// </summary>
        private void CoolSTLSlicerDual_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormToReg();
        }

        /// <summary>
        /// Заменяем расширение
        /// </summary>
        /// <param name="stl">Имя входного файла</param>
        /// <returns>Имя выходного файла</returns>
        public string StlToGCode(string stl)
        {
            // Cuts at the last dot only when the dot is past the first character, then appends
            // .plg. So "part.stl" gives "part.plg", "part" gives "part.plg", and ".stl" gives
            // ".stl.plg".
            int pos = stl.LastIndexOf('.');
            if (pos > 0)
                stl = stl.Substring(0, pos);
            stl = stl + ".plg";
            return stl;
        }

        /// <summary>
        /// Matches Main.main.LoadGCodeInThread, so ConversionExited can call it on the main
        /// window's thread through Invoke.
        /// </summary>
        public delegate void LoadGCodeInThreadDelegate(string file, bool need_start_print, LoadGCodeStatus warning);

        /// <summary>
        /// Delegate for calling CloseInfoForm through Invoke from the slicer's exit thread.
        /// </summary>
        public delegate void InfoDispose();
        public void CloseInfoForm()
        {
            info.Dispose();
        }

        /// <summary>
        /// Delegate for calling ShowInfo through Invoke from the threads that read the slicer's
        /// output.
        /// </summary>
        public delegate void InfoSend(string str);
        public void ShowInfo(string str)
        {
            info.ShowInfoLabel(str);
        }

        /// <summary>
        /// Runs on a thread-pool thread when the slicer exits, because no synchronizing object is
        /// set on the Process. It reads ExitCode before Close frees the process, then clears
        /// procConvert so a new start is allowed. Only exit code 0 loads the output: the name is
        /// rebuilt from slicefile, the start-print choice comes from the info form, and
        /// SliceWarning picks the status. Loading and closing the info form both go through
        /// Main.main.Invoke. Any exception is swallowed.
        /// </summary>
        private void ConversionExited(object sender, EventArgs e)
        {
            if (procConvert == null) return;
            try
            {
                // Waits until the output handlers have seen the last line, so SliceWarning is
                // complete.
                procConvert.WaitForExit();
                int exitCode = procConvert.ExitCode;
                procConvert.Close();
                procConvert = null;

                // LOAD GCODE

                if (exitCode == 0)
                {
                    Main.main.Invoke(new LoadGCodeInThreadDelegate(Main.main.LoadGCodeInThread), new object[] { StlToGCode(slicefile), info.checkStartBoxAfterSlicing.Checked, SliceWarning ? LoadGCodeStatus.isSlic3rWarning : LoadGCodeStatus.isOk });
                }
                Main.main.Invoke(new InfoDispose(CloseInfoForm));
            }
            catch { }
        }

        /// <summary>
        /// Set from the start of a run until the process exits or fails to start. buttonOK_Click
        /// refuses a second start while it is set.
        /// </summary>
        private Process procConvert = null;
        private string filename;
        /// <summary>
        /// Keeps the value filename had before buttonOK_Click pointed filename at the temporary
        /// composition file. ConversionExited derives the name of the job to load from it.
        /// </summary>
        private string slicefile;
        /// <summary>
        /// Restored from the registry with 255 as the default, so a missing value never equals a
        /// real ExtruderCode. When it equals the current code, RegToForm reuses old_infill_1 and
        /// old_infill_2.
        /// </summary>
        private int old_extruder_code;
        private bool old_infill_1;
        private bool old_infill_2;

        /// <summary>
        /// Leaves text that already starts and ends with a double quote unchanged. Otherwise it
        /// escapes inner quotes with a backslash and wraps the result, so say "hi" becomes "say
        /// \"hi\"". The multi-line notes string is passed to the slicer this way.
        /// </summary>
        public string wrapQuotes(string text)
        {
            if (text.StartsWith("\"") && text.EndsWith("\"")) return text;
            return "\"" + text.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Serves both stdout and stderr, on the process's reader threads, so each line reaches the
        /// info form through Invoke with the "&lt;Slic3r&gt; " prefix. Null data marks the end of a
        /// stream, and it and empty lines are skipped. A line containing "Warning" or the overlap
        /// message sets SliceWarning, which stays set until the next start.
        /// </summary>
        private void OutputDataHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (!string.IsNullOrEmpty(outLine.Data))
            {
                Main.main.Invoke(new InfoSend(ShowInfo), "<Slic3r> " + outLine.Data);
                if (outLine.Data.Contains("Warning") || outLine.Data.Contains("The model has overlapping"))
                    SliceWarning = true;
            }
        }

        /// <summary>
        /// Returns the perimeter width that CoolQualityForm is given. The first switch maps the
        /// nozzle setup to slicer_index, and the second reads LayersWidthArray in the selected
        /// layer row. The same mapping drives SetNozzlesParams.
        /// </summary>
        private float GetPerimWidth(int extruders_index)
        {
            // Определение ширины экструзии для печати по периметрам
            int layer = layer_height.SelectedIndex;
            int slicer_index = -1;

            switch (extruders_index)
            {
                // Convert.ToByte of the negated radio state gives 0 for the 0.15 nozzle and 1 for
                // the 0.30 nozzle.
                case 1: slicer_index = Convert.ToByte(!nozzle0_15_1.Checked); break;
                case 2: slicer_index = Convert.ToByte(!nozzle0_15_2.Checked); break;
                // With both nozzles, a pair of 0.15 nozzles gives 0 and a pair of 0.30 nozzles
                // gives 1. A mixed pair gives 2 or 3 only for a model on both nozzles; otherwise
                // it stays -1.
                case 3:
                    if (nozzle0_15_1.Checked)
                    {
                        if (nozzle0_15_2.Checked) slicer_index = 0;
                        else
                        {
                            if (STL_info.ExtruderCode == 3) slicer_index = 2;
                        }
                    }
                    else
                    {
                        if (nozzle0_15_2.Checked)
                        {
                            if (STL_info.ExtruderCode == 3) slicer_index = 3;
                        }
                        else slicer_index = 1;
                    } break;
            }

            float perimeter = 0;

            switch (slicer_index)
            {
                // For a mixed pair on a model tied to one nozzle, the width follows that nozzle's
                // type. Any other ExtruderCode leaves the result at 0.
                case -1:
                    {
                        if (STL_info.ExtruderCode == 1) // цвет 1-го сопла
                        {
                            if (nozzle0_15_1.Checked)
                            {
                                perimeter = LayersWidthArray[layer, 0];
                            }
                            else
                            {
                                perimeter = LayersWidthArray[layer, 1];
                            }
                        }
                        if (STL_info.ExtruderCode == 2) // цвет 2-го сопла
                        {
                            if (nozzle0_15_2.Checked)
                            {
                                perimeter = LayersWidthArray[layer, 0];
                            }
                            else
                            {
                                perimeter = LayersWidthArray[layer, 1];
                            }
                        }
                    } break;
                // Takes the column of the printing nozzle's type, which slicer_index names.
                case 0:
                case 1:
                    {
                        if (slicer_index == 0)
                        {
                            perimeter = LayersWidthArray[layer, 0];
                        }
                        else
                        {
                            perimeter = LayersWidthArray[layer, 1];
                        }
                    } break;
                // A mixed pair on a model on both nozzles uses the 0.30 column; for example, the
                // 0.20 row gives 0.36.
                case 2:
                case 3:
                    {
                        perimeter = LayersWidthArray[layer, 1];
                    } break;

            }
            return perimeter;

        }

        /// <summary>
        /// Appends nozzle diameters, layer heights, every extrusion width, solid-layer and
        /// perimeter counts and infill_every_layers to config, and entries H1 and H11 to H14 to
        /// notes_sb. extruders_index is nozzle_value from buttonOK_Click: 1 or 2 for a single
        /// nozzle, and 3 for both, which writes comma-separated diameters in nozzle order.
        /// slicer_index is chosen as in GetPerimWidth and decides which table columns feed the
        /// widths.
        /// </summary>
        private void SetNozzlesParams(ref StringBuilder config, ref StringBuilder notes_sb, int extruders_index)
        {
            // Определение ширины экструзии для печати по периметрам
            int layer = layer_height.SelectedIndex;
            int slicer_index = -1;
            float first_layer_width = 0, extrusion_width = 0, infill_width = 0, perimeter_width = 0, external_perimeter_width = 0, solid_infill_width = 0;
            float top_infill_width = 0;
            float support_width = 0;
            int num_infill = 0;

            switch (extruders_index)
            {
                case 1:
                    {
                        slicer_index = Convert.ToByte(!nozzle0_15_1.Checked);
                        if (nozzle0_15_1.Checked)
                        {
                            config.AppendLine("nozzle_diameter = 0.15");
                            // Single-nozzle notes use the H1 prefix for either nozzle; only the
                            // diameter tells them apart.
                            notes_sb.Append("H1_0.15\n");
                        }
                        else
                        {
                            config.AppendLine("nozzle_diameter = 0.30");
                            notes_sb.Append("H1_0.30\n");
                        }
                    } break;
                case 2:
                    {
                        slicer_index = Convert.ToByte(!nozzle0_15_2.Checked);
                        if (nozzle0_15_2.Checked)
                        {
                            config.AppendLine("nozzle_diameter = 0.15");
                            notes_sb.Append("H1_0.15\n");
                        }
                        else
                        {
                            config.AppendLine("nozzle_diameter = 0.30");
                            notes_sb.Append("H1_0.30\n");
                        }
                    } break;
                // For two nozzles, each branch writes the diameters and the notes as first,second,
                // e.g. "0.15,0.30" and "H1_0.15&0.30".
                case 3:
                    {
                        if (nozzle0_15_1.Checked)
                        {
                            if (nozzle0_15_2.Checked)
                            {
                                slicer_index = 0;
                                config.AppendLine("nozzle_diameter = 0.15,0.15");
                                notes_sb.Append("H1_0.15&0.15\n");
                            }
                            else
                            {
                                if (STL_info.ExtruderCode == 3) slicer_index = 2;
                                config.AppendLine("nozzle_diameter = 0.15,0.30");
                                notes_sb.Append("H1_0.15&0.30\n");
                            }
                        }
                        else
                        {
                            if (nozzle0_15_2.Checked)
                            {
                                if (STL_info.ExtruderCode == 3) slicer_index = 3;
                                config.AppendLine("nozzle_diameter = 0.30,0.15");
                                notes_sb.Append("H1_0.30&0.15\n");
                            }
                            else
                            {
                                slicer_index = 1;
                                config.AppendLine("nozzle_diameter = 0.30,0.30");
                                notes_sb.Append("H1_0.30&0.30\n");
                            }
                        } break;
                    }
            }

            switch (slicer_index)
            {
                // Handles a mixed pair for a model on one nozzle. Perimeter, solid and top widths
                // follow the model's nozzle. The infill and support widths follow the nozzle that
                // holds that role. While the other nozzle prints perimeters, the fixed 0.27 or
                // 0.45 width for that nozzle's type replaces the table value. The nozzle 2 block
                // runs last, so it wins if both boxes are checked.
                case -1:
                    {
                        if (STL_info.ExtruderCode == 1) // цвет 1-го сопла
                        {
                            float perim = nozzle0_15_1.Checked ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];
                            solid_infill_width = external_perimeter_width = first_layer_width = extrusion_width = perimeter_width = perim;
                            top_infill_width = nozzle0_15_1.Checked ? TopWidthArray[layer, 0] : TopWidthArray[layer, 1];
                        }
                        if (STL_info.ExtruderCode == 2) // цвет 2-го сопла
                        {
                            float perim = nozzle0_15_2.Checked ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];
                            solid_infill_width = external_perimeter_width = first_layer_width = extrusion_width = perimeter_width = perim;
                            top_infill_width = nozzle0_15_2.Checked ? TopWidthArray[layer, 0] : TopWidthArray[layer, 1];
                        }

                        // Заливка
                        if (infill_1.Checked) // заливка сопла 1
                        {
                            if (perimeter_2.Checked)
                                infill_width
                                    = nozzle0_15_1.Checked ? 0.27f : 0.45f;
                            else
                                infill_width
                                    = nozzle0_15_1.Checked ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];

                            // The infill layer count follows the infill nozzle's type. In the 0.05
                            // row that is 2 for a 0.15 nozzle and 5 for a 0.30 nozzle.
                            num_infill
                                = nozzle0_15_1.Checked ? InfillArray[layer, 0] : InfillArray[layer, 1];
                        }
                        if (infill_2.Checked) // заливка сопла 2
                        {
                            if (perimeter_1.Checked)
                                infill_width
                                    = nozzle0_15_2.Checked ? 0.27f : 0.45f;
                            else
                                infill_width
                                    = nozzle0_15_2.Checked ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];

                            num_infill
                                = nozzle0_15_2.Checked ? InfillArray[layer, 0] : InfillArray[layer, 1];
                        }

                        // Поддержка
                        if (support_1.Checked) // поддержка сопла 1
                        {
                            if (perimeter_2.Checked)
                                support_width = nozzle0_15_1.Checked ? 0.27f : 0.45f;
                            else
                                support_width = nozzle0_15_1.Checked ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];
                        }
                        if (support_2.Checked) // поддержка сопла 2
                        {
                            if (perimeter_1.Checked)
                                support_width = nozzle0_15_2.Checked ? 0.27f : 0.45f;
                            else
                                support_width = nozzle0_15_2.Checked ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];
                        }
                    } break;
                // Handles equal types, or a single nozzle. Every width comes from the column of the
                // printing nozzle's type, which slicer_index names. For a model on one nozzle,
                // infill and support switch to the fixed 0.27 or 0.45 width when a nozzle prints
                // perimeters without also holding that role. A model on both nozzles uses the table
                // width.
                case 0:
                case 1:
                    {
                        float perim = slicer_index == 0 ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];
                        solid_infill_width = external_perimeter_width = first_layer_width = extrusion_width = perimeter_width = perim;

                        top_infill_width = slicer_index == 0 ? TopWidthArray[layer, 0] : TopWidthArray[layer, 1];

                        // Заливка
                        if (STL_info.ExtruderCode != 3)
                        {
                            if ((perimeter_1.Checked && !infill_1.Checked) || (perimeter_2.Checked && !infill_2.Checked))
                                infill_width
                                    = slicer_index == 0 ? 0.27f : 0.45f;
                            else
                                infill_width
                                    = slicer_index == 0 ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];
                        }
                        else
                        {
                            if (slicer_index == 1)
                                infill_width = LayersWidthArray[layer, 1];
                            else
                                infill_width = LayersWidthArray[layer, 0];
                        }

                        // Поддержка
                        if (STL_info.ExtruderCode != 3)
                        {
                            if ((perimeter_1.Checked && !support_1.Checked) || (perimeter_2.Checked && !support_2.Checked))
                                support_width = slicer_index == 0 ? 0.27f : 0.45f;
                            else
                                support_width = slicer_index == 0 ? LayersWidthArray[layer, 0] : LayersWidthArray[layer, 1];
                        }
                        else
                        {
                            if (slicer_index == 0)
                                support_width = LayersWidthArray[layer, 0];
                            else
                                support_width = LayersWidthArray[layer, 1];
                        }

                        // Количество сопел в заливке
                        if (slicer_index == 1)
                            num_infill = InfillArray[layer, 1];
                        else
                            num_infill = InfillArray[layer, 0];
                    } break;
                // Handles a mixed pair on a model on both nozzles: every width, the top width and
                // the infill count come from the 0.30 column. For example, the 0.15 row gives 0.27
                // everywhere and an infill count of 1.
                case 2:
                case 3:
                    {
                        first_layer_width = extrusion_width = perimeter_width = external_perimeter_width = solid_infill_width = LayersWidthArray[layer, 1];
                        top_infill_width = TopWidthArray[layer, 1];
                        infill_width = LayersWidthArray[layer, 1];
                        support_width = LayersWidthArray[layer, 1];
                        num_infill = InfillArray[layer, 1];
                    } break;

            }

            // "F" gives two decimals, and Main.main.provider sets the separator, so the 0.05 row
            // is written as 0.05 with that provider's separator.
            notes_sb.Append(string.Format("H11_{0}\n", LayersArray[layer].ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("layer_height = {0}", LayersArray[layer].ToString("F", Main.main.provider)));

            notes_sb.Append(string.Format("H12_{0}\n", extrusion_width.ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("extrusion_width = {0}", extrusion_width.ToString("F", Main.main.provider)));

            notes_sb.Append(string.Format("H13_{0}\n", FirstLayersArray[layer].ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("first_layer_height = {0}", FirstLayersArray[layer].ToString("F", Main.main.provider)));

            notes_sb.Append(string.Format("H14_{0}\n", first_layer_width.ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("first_layer_extrusion_width = {0}", first_layer_width.ToString("F", Main.main.provider)));

            config.AppendLine(string.Format("perimeter_extrusion_width = {0}", perimeter_width.ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("external_perimeter_extrusion_width = {0}", external_perimeter_width.ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("infill_extrusion_width = {0}", infill_width.ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("solid_infill_extrusion_width = {0}", solid_infill_width.ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("top_infill_extrusion_width = {0}", top_infill_width.ToString("F", Main.main.provider)));
            config.AppendLine(string.Format("support_material_extrusion_width = {0}", support_width.ToString("F", Main.main.provider)));
            // The solid-layer count is qual.perimeters divided by the layer height, rounded. A
            // value of 1.0 at 0.20 layers gives 5 top and 5 bottom layers.
            config.AppendLine(string.Format("top_solid_layers = {0}", Math.Round(qual.perimeters / LayersArray[layer])));
            config.AppendLine(string.Format("bottom_solid_layers = {0}", Math.Round(qual.perimeters / LayersArray[layer])));
            // The perimeter count is qual.perimeters divided by the perimeter width plus 0.11,
            // rounded. 1.0/0.36+0.11≈2.89 gives 3, 1.0/0.27+0.11≈3.81 gives 4, and
            // 1.0/0.45+0.11≈2.33 gives 2.
            config.AppendLine(string.Format("perimeters = {0}", Math.Round(0.11f + qual.perimeters / perimeter_width)));
            config.AppendLine(string.Format("infill_every_layers = {0}", num_infill));

        }

        /// <summary>
        /// index is the infill bitmask, with bit 0 for the first nozzle and bit 1 for the second.
        /// The slicer numbers extruders from 1, so masks 1 and 2 map directly, and 3, where both
        /// boxes are checked, is written as extruder 1.
        /// </summary>
        private void SetInfillExtruder(ref StringBuilder config, int index)
        {
            if (index == 3) config.AppendLine("infill_extruder = 1");
            else config.AppendLine(string.Format("infill_extruder = {0}", index));
        }

        /// <summary>
        /// Uses the same bitmask rule as SetInfillExtruder. Solid infill is tied to the perimeter
        /// nozzle, so mask 3 sends both to extruder 1.
        /// </summary>
        private void SetPerimeterExtruder(ref StringBuilder config, int index)
        {
            if (index == 3)
            {
                config.AppendLine("perimeter_extruder = 1");
                config.AppendLine("solid_infill_extruder = 1");
            }
            else
            {
                config.AppendLine(string.Format("perimeter_extruder = {0}", index));
                config.AppendLine(string.Format("solid_infill_extruder = {0}", index));
            }
        }

        /// <summary>
        /// Writes the raft setting first, whatever the support choice. index is the support
        /// bitmask. 0 turns support off and still names an extruder for it: the model's nozzle for
        /// ExtruderCode 1 or 2, and extruder 1 otherwise. A nonzero mask turns support on with the
        /// chosen extruder. The checkbox handlers keep both bits from being set together.
        /// </summary>
        private void SetSupportExtruder(ref StringBuilder config, ref StringBuilder notes_sb, int index)
        {
            if (raft.Checked) config.AppendLine("raft_layers = 3");
            else config.AppendLine("raft_layers = 0");

            if (index == 0)
            {
                notes_sb.Append(string.Format("H5_{0}\n", false));
                config.AppendLine("support_material = 0");
                int support_index;
                switch (STL_info.ExtruderCode)
                {
                    case 1: support_index = 1; break;
                    case 2: support_index = 2; break;
                    default: support_index = 1; break;
                }
                config.AppendLine("disable_fan_first_layers = 1");
                config.AppendLine(string.Format("support_material_interface_extruder = {0}", support_index));
                config.AppendLine(string.Format("support_material_extruder = {0}", support_index));
            }
            else
            {
                notes_sb.Append(string.Format("H5_{0}\n", true));
                config.AppendLine("support_material = 1");
                float support_distance = 1.5f;

                int support_threshold = 0;

                // Maps the support slider to spacing and overhang threshold. For example, value 3
                // gives spacing 1.5 and threshold 60. A value outside 0 to 4 keeps the initial 1.5
                // and 0.
                switch (support.Value)
                {
                    case 0: support_distance = 4f; support_threshold = 0; break;
                    case 1: support_distance = 3f; support_threshold = 0; break;
                    case 2: support_distance = 2f; support_threshold = 45; break;
                    case 3: support_distance = 1.5f; support_threshold = 60; break;
                    case 4: support_distance = 1f; support_threshold = 90; break;
                }

                config.AppendLine(string.Format("support_material_threshold = {0}", support_threshold));
                config.AppendLine(string.Format("support_material_spacing = {0}", support_distance.ToString("F", Main.main.provider)));
                // With support on, the fan stays off for the first four layers instead of one.
                config.AppendLine("disable_fan_first_layers = 4");
                config.AppendLine(string.Format("support_material_interface_extruder = {0}", index));
                config.AppendLine(string.Format("support_material_extruder = {0}", index));
            }
        }

        /// <summary>
        /// Turns the quality slider into one print speed for most moves, a top-surface speed and a
        /// first-layer speed. The values match the tooltip text in quality_ValueChanged. From value
        /// 2 up the first layer is slower, so value 3 gives 60 everywhere and 30 on the first
        /// layer. An unknown value falls back to the value-2 speeds.
        /// </summary>
        private void SetSpeedParams(ref StringBuilder config, ref StringBuilder notes_sb)
        {

            int slow; int slow_layer;
            int speed;
            switch (quality.Value)
            {
                case 0: speed = 15; slow = 15; slow_layer = 15; break;
                case 1: speed = 30; slow = 30; slow_layer = 30; break;
                case 2: speed = 45; slow = 45; slow_layer = 30; break;
                case 3: speed = 60; slow = 60; slow_layer = 30; break;
                case 4: speed = 80; slow = 80; slow_layer = 40; break;
                case 5: speed = 100; slow = 100; slow_layer = 50; break;
                default: speed = 45; slow = 45; slow_layer = 30; break;
            }

            config.AppendLine(string.Format("first_layer_speed = {0}", slow_layer));
            config.AppendLine(string.Format("perimeter_speed = {0}", speed));
            config.AppendLine(string.Format("small_perimeter_speed = {0}", speed));
            config.AppendLine(string.Format("external_perimeter_speed = {0}", speed));
            config.AppendLine(string.Format("infill_speed = {0}", speed));
            config.AppendLine(string.Format("solid_infill_speed = {0}", speed));
            config.AppendLine(string.Format("top_solid_infill_speed = {0}", slow));
            config.AppendLine(string.Format("support_material_speed = {0}", speed));
            config.AppendLine(string.Format("bridge_speed = {0}", speed));
            // A gap-fill speed of 0 is written when gap filling is off in the fine-tuning values.
            if (qual.gap_filling)
                config.AppendLine(string.Format("gap_fill_speed = {0}", speed));
            else
                config.AppendLine(string.Format("gap_fill_speed = {0}", 0));
            notes_sb.Append(string.Format("H3_{0}\n", speed));
        }

        /// <summary>
        /// Writes the slider percentage as fill_density with "F" and a percent sign, which Slic3r
        /// needs in a config file, so 20 becomes 20.00%. A full 100 switches the pattern to
        /// rectilinear; any lower value uses honeycomb. The plain integer goes to the notes as H4.
        /// </summary>
        private void SetInfillParams(ref StringBuilder config, ref StringBuilder notes_sb)
        {
            config.AppendLine(string.Format("fill_density = {0}%", infill.Value.ToString("F", Main.main.provider)));
            if (infill.Value == 100)
                config.AppendLine("fill_pattern = rectilinear");
            else
                config.AppendLine("fill_pattern = honeycomb");
            notes_sb.Append(string.Format("H4_{0}\n", infill.Value));
        }

        /// <summary>
        /// With cooling off it only disables the fan. With cooling on it picks one material family
        /// to set fan speeds. For a two-nozzle job that is the filament of the nozzle printing
        /// perimeters; otherwise it is the given nozzle's filament. The H6 note records the
        /// checkbox in both cases.
        /// </summary>
        private void SetCoolParams(ref StringBuilder config, ref StringBuilder notes_sb, int extruder_index, Filament f1, Filament f2)
        {
            if (cool.Checked)
            {
                config.AppendLine("cooling = 1");
                config.AppendLine("fan_always_on = 1");

                FilamentType filament = FilamentType.ftNone;

                switch (extruder_index)
                {
                    case 3:
                        {
                            if (perimeter_1.Checked) // Если периметры по сопле 1, то ориентируюсь на параметры обдува пластика сопла 1
                            {
                                // The checks run in this order, so a type listed in several friend
                                // groups ends up Elastic before PLA before ABS.
                                if (Filament.ABS_friends.Contains(f1.FType))
                                    filament = FilamentType.ftABS;
                                if (Filament.PLA_friends.Contains(f1.FType))
                                    filament = FilamentType.ftPLA;
                                if (Filament.Elastic_friends.Contains(f1.FType))
                                    filament = FilamentType.ftElastic;
                            }
                            else // Иначе сопло 2
                            {
                                if (Filament.ABS_friends.Contains(f2.FType))
                                    filament = FilamentType.ftABS;
                                if (Filament.PLA_friends.Contains(f2.FType))
                                    filament = FilamentType.ftPLA;
                                if (Filament.Elastic_friends.Contains(f2.FType))
                                    filament = FilamentType.ftElastic;
                            }
                        }
                        break;
                    case 1:
                        if (Filament.ABS_friends.Contains(f1.FType))
                            filament = FilamentType.ftABS;
                        if (Filament.PLA_friends.Contains(f1.FType))
                            filament = FilamentType.ftPLA;
                        if (Filament.Elastic_friends.Contains(f1.FType))
                            filament = FilamentType.ftElastic;
                        break;
                    case 2:
                        if (Filament.ABS_friends.Contains(f2.FType))
                            filament = FilamentType.ftABS;
                        if (Filament.PLA_friends.Contains(f2.FType))
                            filament = FilamentType.ftPLA;
                        if (Filament.Elastic_friends.Contains(f2.FType))
                            filament = FilamentType.ftElastic;
                        break;
                }

                // ABS gets a fixed 50 fan speed and PLA or elastic a fixed 100. A type in none of
                // the groups gets a range of 15 to 100 with bridges at 100.
                switch (filament)
                {
                    case FilamentType.ftABS:
                        {
                            config.AppendLine(string.Format("min_fan_speed = {0}", 50));
                            config.AppendLine(string.Format("max_fan_speed = {0}", 50));
                            config.AppendLine(string.Format("bridge_fan_speed = {0}", 50));
                        } break;
                    case FilamentType.ftPLA:
                    case FilamentType.ftElastic:
                        {
                            config.AppendLine(string.Format("min_fan_speed = {0}", 100));
                            config.AppendLine(string.Format("max_fan_speed = {0}", 100));
                            config.AppendLine(string.Format("bridge_fan_speed = {0}", 100));
                        } break;
                    case FilamentType.ftNone:
                        {
                            config.AppendLine(string.Format("min_fan_speed = {0}", 15));
                            config.AppendLine(string.Format("max_fan_speed = {0}", 100));
                            config.AppendLine(string.Format("bridge_fan_speed = {0}", 100));
                        } break;
                }
            }
            else
            {
                config.AppendLine("cooling = 0");
                config.AppendLine("fan_always_on = 0");
            }
            notes_sb.Append(string.Format("H6_{0}\n", cool.Checked));
        }

        /// <summary>
        /// When is_default is set, fixed brim, extra-perimeter, solid-area and bridge-flow values
        /// are written. These equal the defaults that RegToForm and reset_settings_Click give qual.
        /// no_skirt comes from the model-size test in buttonOK_Click. The notes record every qual
        /// field either way, so the job keeps the user's fine-tuning even when it was not applied.
        /// </summary>
        private void SetQualityParams(ref StringBuilder config, ref StringBuilder notes_sb, bool no_skirt)
        {
            if (!qual.is_default)
            {
                if (!qual.brim) config.AppendLine("brim_width = 0");
                else config.AppendLine("brim_width = 2.5");

                if (qual.auto_perimeters) config.AppendLine("extra_perimeters = 1");
                else config.AppendLine("extra_perimeters = 0");

                config.AppendLine(string.Format("solid_infill_below_area = {0}", qual.square));
                config.AppendLine(string.Format("bridge_flow_ratio = {0}", qual.bridge_flowrate.ToString("F", Main.main.provider)));
            }
            else
            {
                config.AppendLine("brim_width = 2.5");
                config.AppendLine("extra_perimeters = 1");
                config.AppendLine("solid_infill_below_area = 70");
                config.AppendLine("bridge_flow_ratio = 1.5");
            }

            if (no_skirt) config.AppendLine("skirts = 0");
            notes_sb.Append(string.Format("H31_{0}\n", qual.is_default));
            notes_sb.Append(string.Format("H32_{0}\n", qual.perimeters.ToString("F", Main.main.provider)));
            notes_sb.Append(string.Format("H33_{0}\n", qual.auto_perimeters));
            notes_sb.Append(string.Format("H34_{0}\n", qual.square));
            notes_sb.Append(string.Format("H35_{0}\n", qual.bridge_flowrate.ToString("F", Main.main.provider)));
            notes_sb.Append(string.Format("H36_{0}\n", qual.brim));
            notes_sb.Append(string.Format("H37_{0}\n", qual.gap_filling));

        }

        private void SetFilamentsParams(ref StringBuilder config, ref StringBuilder notes_sb, int extruder_index, Filament f1, Filament f2)
        {
            // Filament names are converted to code page 1251 bytes and then to Base64, so the
            // notes carry only Base64 characters and no line break or "&" from a name breaks an
            // entry. For example, "PLA" becomes "UExB".
            Encoding enc = Encoding.GetEncoding(1251);
            switch (extruder_index)
            {
                case 1:
                    {
                        // For a single nozzle, only that nozzle's filament sets temperatures, bed
                        // temperatures and the flow multiplier, each mirrored into an H2x note.
                        notes_sb.Append("H2_" + Convert.ToBase64String(enc.GetBytes(f1.Name)) + "\n");
                        config.AppendLine(string.Format("temperature = {0}", f1.ExtrTemp1));
                        notes_sb.Append(string.Format("H23_{0}\n", f1.ExtrTemp1));
                        config.AppendLine(string.Format("first_layer_temperature = {0}", f1.ExtrTemp0));
                        notes_sb.Append(string.Format("H22_{0}\n", f1.ExtrTemp0));
                        config.AppendLine(string.Format("bed_temperature = {0}", f1.BedTemp1));
                        notes_sb.Append(string.Format("H25_{0}\n", f1.BedTemp1));
                        config.AppendLine(string.Format("first_layer_bed_temperature = {0}", f1.BedTemp0));
                        notes_sb.Append(string.Format("H24_{0}\n", f1.BedTemp0));
                        config.AppendLine(string.Format("extrusion_multiplier = {0}", f1.FlowRate.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H21_{0}\n", f1.FlowRate.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H26_{0}\n", f1.Price.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H27_{0}\n", ((int)f1.FType).ToString()));
                    }
                    break;
                case 2:
                    {
                        notes_sb.Append("H2_" + Convert.ToBase64String(enc.GetBytes(f2.Name)) + "\n");
                        config.AppendLine(string.Format("temperature = {0}", f2.ExtrTemp1));
                        notes_sb.Append(string.Format("H23_{0}\n", f2.ExtrTemp1));
                        config.AppendLine(string.Format("first_layer_temperature = {0}", f2.ExtrTemp0));
                        notes_sb.Append(string.Format("H22_{0}\n", f2.ExtrTemp0));
                        config.AppendLine(string.Format("bed_temperature = {0}", f2.BedTemp1));
                        notes_sb.Append(string.Format("H25_{0}\n", f2.BedTemp1));
                        config.AppendLine(string.Format("first_layer_bed_temperature = {0}", f2.BedTemp0));
                        notes_sb.Append(string.Format("H24_{0}\n", f2.BedTemp0));
                        config.AppendLine(string.Format("extrusion_multiplier = {0}", f2.FlowRate.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H21_{0}\n", f2.FlowRate.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H26_{0}\n", f2.Price.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H27_{0}\n", ((int)f2.FType).ToString()));
                    }
                    break;
                case 3:
                    {
                        notes_sb.Append("H2_" + Convert.ToBase64String(enc.GetBytes(f1.Name)) + "&" +
                            Convert.ToBase64String(enc.GetBytes(f2.Name)) + "\n");
                        // For two nozzles, each value is written as a first,second pair in the
                        // config and as first&second in the notes. The bed temperatures are also
                        // written as pairs.
                        config.AppendLine(string.Format("temperature = {0},{1}", f1.ExtrTemp1, f2.ExtrTemp1));
                        notes_sb.Append(string.Format("H23_{0}&{1}\n", f1.ExtrTemp1, f2.ExtrTemp1));
                        config.AppendLine(string.Format("first_layer_temperature = {0},{1}", f1.ExtrTemp0, f2.ExtrTemp0));
                        notes_sb.Append(string.Format("H22_{0}&{1}\n", f1.ExtrTemp0, f2.ExtrTemp0));
                        config.AppendLine(string.Format("bed_temperature = {0},{1}", f1.BedTemp1, f2.BedTemp1));
                        notes_sb.Append(string.Format("H25_{0}&{1}\n", f1.BedTemp1, f2.BedTemp1));
                        config.AppendLine(string.Format("first_layer_bed_temperature = {0},{1}", f1.BedTemp0, f2.BedTemp0));
                        notes_sb.Append(string.Format("H24_{0}&{1}\n", f1.BedTemp0, f2.BedTemp0));
                        config.AppendLine(string.Format("extrusion_multiplier = {0},{1}",
                            f1.FlowRate.ToString("F", Main.main.provider), f2.FlowRate.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H21_{0}&{1}\n",
                            f1.FlowRate.ToString("F", Main.main.provider), f2.FlowRate.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H26_{0}&{1}\n",
                            f1.Price.ToString("F", Main.main.provider), f2.Price.ToString("F", Main.main.provider)));
                        notes_sb.Append(string.Format("H27_{0}&{1}\n",
                            ((int)f1.FType).ToString(), ((int)f2.FType).ToString()));
                    }
                    break;
            }
            // Written for every nozzle count. The slicer fills in [next_extruder] at each tool
            // change, and the rest of the command goes to the printer unchanged.
            config.AppendLine("toolchange_gcode = T1[next_extruder] I1 S1 R1 P20");
            // Pressure compensation is written for both filaments even when only one nozzle
            // prints.
            config.AppendLine(string.Format("retract_restart_extra_toolchange = {0},{1}",
                            f1.PressureCompensation.ToString("F", Main.main.provider), f2.PressureCompensation.ToString("F", Main.main.provider)));
            // The bed-stop index goes to the notes here, although SetEndGCodeFile acts on it.
            notes_sb.Append(string.Format("H7_{0}\n", bed_stop.SelectedIndex));
        }

        /// <summary>
        /// Builds the printer's start sequence: fan off (M107), millimetres (G21), absolute
        /// positioning (G90) and absolute extrusion (M82). Then comes a quick preheat by material
        /// type, a wait for the bed (M190) and the extruders (M109) at first-layer temperatures,
        /// homing (G28), and one tool command per nozzle in use. It is written to
        /// StartupPath/Temp/start.ini, the file the slicer gets as a relative path from that
        /// working directory.
        /// </summary>
        private void SetStartGCodeFile(int extruder_index, Filament f1, Filament f2)
        {
            StringBuilder start = new StringBuilder();
            start.Append("M107\n");
            start.Append("M85 S600\n");
            start.Append("G21\n");
            start.Append("G90\n");
            start.Append("M82\n");

            // The preheat temperature is set without waiting (M104) and depends only on the
            // material type. Types not listed keep 150.
            int temp1 = 150, temp2 = 150;
            switch (f1.FType)
            {
                case FilamentType.ftABS: temp1 = 200; break;
                case FilamentType.ftPLA: temp1 = 180; break;
                case FilamentType.ftHIPS: temp1 = 200; break;
                case FilamentType.ftPCABS: temp1 = 200; break;
                case FilamentType.ftPVA: temp1 = 150; break;
                case FilamentType.ftElastic: temp1 = 200; break;
            }
            switch (f2.FType)
            {
                case FilamentType.ftABS: temp2 = 200; break;
                case FilamentType.ftPLA: temp2 = 180; break;
                case FilamentType.ftHIPS: temp2 = 200; break;
                case FilamentType.ftPCABS: temp2 = 200; break;
                case FilamentType.ftPVA: temp2 = 150; break;
                case FilamentType.ftElastic: temp2 = 200; break;
            }

            switch (extruder_index)
            {
                case 1: start.Append(string.Format("M104 T0 S{0}\n", temp1)); break;
                case 2: start.Append(string.Format("M104 T1 S{0}\n", temp2)); break;
                case 3:
                    start.Append(string.Format("M104 T0 S{0}\n", temp1));
                    start.Append(string.Format("M104 T1 S{0}\n", temp2)); break;
            }

            // M190 and M109 block until the temperatures are reached, so the print does not start
            // cold.
            switch (extruder_index)
            {
                case 1:
                    {
                        start.Append(string.Format("M190 S{0}\n", f1.BedTemp0));
                        start.Append(string.Format("M109 T0 S{0}\n", f1.ExtrTemp0));
                    } break;

                case 2:
                    {
                        start.Append(string.Format("M190 S{0}\n", f2.BedTemp0));
                        start.Append(string.Format("M109 T1 S{0}\n", f2.ExtrTemp0));
                    } break;

                case 3:
                    {
                        // In a two-nozzle job, the bed temperature comes from the filament of the
                        // nozzle that prints support; with no support nozzle it comes from the
                        // first filament.
                        if (support_1.Checked)
                            start.Append(string.Format("M190 S{0}\n", f1.BedTemp0));
                        else if (support_2.Checked)
                            start.Append(string.Format("M190 S{0}\n", f2.BedTemp0));
                        else start.Append(string.Format("M190 S{0}\n", f1.BedTemp0));


                        start.Append(string.Format("M104 T0 S{0}\n", f1.ExtrTemp0));
                        start.Append(string.Format("M104 T1 S{0}\n", f2.ExtrTemp0));
                        start.Append(string.Format("M109 T0 S{0}\n", f1.ExtrTemp0));
                        start.Append(string.Format("M109 T1 S{0}\n", f2.ExtrTemp0));
                    } break;
            }
            start.Append("G28\n");
            start.Append("G90\n");

            // Issues one tool command per nozzle in use, passed through exactly as written.
            switch (extruder_index)
            {
                case 1: start.Append("T10 I5 S1\n"); break;
                case 2: start.Append("T11 I5 S1\n"); break;
                case 3:
                    start.Append("T10 I5 S1\n");
                    start.Append("T11 I5 S1\n"); break;
            }

            File.WriteAllText(Application.StartupPath + Path.DirectorySeparatorChar + "Temp" + Path.DirectorySeparatorChar + "start.ini", start.ToString());
        }

        /// <summary>
        /// Builds the end sequence. It selects T0, handles the bed by the bed_stop index, turns
        /// both nozzles off, moves to X0 Y190, and raises Z by 50 in relative mode before returning
        /// to absolute mode. The sequence ends with printer-specific commands and is written to
        /// StartupPath/Temp/end.ini.
        /// </summary>
        private void SetEndGCodeFile(int extruder_index, Filament f1, Filament f2)
        {
            StringBuilder end = new StringBuilder();

            end.Append("T0\n");
            // Index 0 sets the bed to 0 at once. Index n writes M85 with n*60, so index 5 gives
            // S300.
            if (bed_stop.SelectedIndex == 0) end.Append("M140 S0\n");
            else end.Append(string.Format("M85 S{0}\n", bed_stop.SelectedIndex * 60));
            end.Append("M104 T0 S0\n");
            end.Append("M104 T1 S0\n");

            end.Append("G1 X0 Y190 F10000.0\n");
            end.Append("G91\n");
            end.Append("G1 Z50 F400\n");
            end.Append("G90\n");

            // If any filament in use is ABS or PVA, the bed is set to 50 after the move.
            switch (extruder_index)
            {
                case 1:
                    {
                        if (f1.FType == FilamentType.ftABS || f1.FType == FilamentType.ftPVA)
                            end.Append("M140 S50\n");
                    } break;
                case 2:
                    {
                        if (f2.FType == FilamentType.ftABS || f2.FType == FilamentType.ftPVA)
                            end.Append("M140 S50\n");
                    } break;
                case 3:
                    {
                        if (f1.FType == FilamentType.ftABS || f1.FType == FilamentType.ftPVA ||
                            f2.FType == FilamentType.ftABS || f2.FType == FilamentType.ftPVA)
                            end.Append("M140 S50\n");
                    } break;
            }

            end.Append("M214 X3 Y1 Z3");

            File.WriteAllText(Application.StartupPath + Path.DirectorySeparatorChar + "Temp" + Path.DirectorySeparatorChar + "end.ini", end.ToString());
        }
        #region Конвертация



        /// <summary>
        /// Запуск конвертации
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Если есть несохранённое задание, предложить сохранить его
            if (!Main.main.GCodeSaved && Main.main.editor.getContentArray().Count > 0)
            {
                // The job is marked saved before the question, so it is not asked again even when
                // the answer is No.
                Main.main.GCodeSaved = true;
                if (MessageBox.Show("У Вас есть несохранённое задание. Сохранить его?",
                    "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Suggests the file name from the window title with the basic title and " - "
                    // removed.
                    Main.main.saveJobDialog.FileName = Main.main.Title.Remove(0, (Main.main.basicTitle + " - ").Length);

                    if (Main.main.saveJobDialog.ShowDialog() == DialogResult.OK)
                    {
                        using (FileWriteForm form = new FileWriteForm(Main.main.saveJobDialog.FileName, Main.main.applIndex))
                        {
                            form.ShowDialog();
                        }
                    }
                }
            }

            // The editor is cleared before any of the checks below, so a return from one of them
            // still leaves it empty.
            Main.main.editor.ClearLines();

            bool no_skirt = false;
            // Both nozzles need a material of known type, even when only one of them prints.
            Filament currFilament1 = Main.main.filament_list.GetFilament(filament1_Box.Text);

            if (currFilament1.FType == FilamentType.ftNone)
            {
                MessageBox.Show("Неизвестный тип пластика. Определите тип пластика в настройках!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Filament currFilament2 = Main.main.filament_list.GetFilament(filament2_Box.Text);

            if (currFilament2.FType == FilamentType.ftNone)
            {
                MessageBox.Show("Неизвестный тип пластика. Определите тип пластика в настройках!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This index looks only at infill and is used just for the compatibility check below.
            // nozzle_value, computed later, also counts support.
            int extruders_index = 3;

            switch (STL_info.ExtruderCode)
            {
                case 1: if (!infill_2.Checked) extruders_index = 1; break;
                case 2: if (!infill_1.Checked) extruders_index = 2; break;
            }

            // When both nozzles print, Filament.IsSimilar must accept the pair.
            if (extruders_index == 3 && !Filament.IsSimilar(currFilament1, currFilament2))
            {
                MessageBox.Show("Несовместимые пластики для двухцветной печати!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 100,100 is the print centre used unless the model already fits on the bed.
            float moveToX = 100.0f, moveToY = 100.0f;
            SliceWarning = false;

            if (filament1_Box.Text == "" || filament2_Box.Text == "")
            {
                MessageBox.Show("Вы не выбрали тип используемого пластика!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only one slicer run may exist at a time. procConvert is cleared in ConversionExited
            // or in the catch below.
            if (procConvert != null)
            {
                MessageBox.Show("Продолжается генерация предыдущего задания!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            info.Start(Main.main);

            CoolFormPrinterSettings pSettings = Main.printerSettings;

            info.ShowInfoLabel("Анализ STL-файла ...");

            try
            {
                // A model whose bounds lie strictly inside the print area is centred on its own
                // midpoint, so it stays where it was placed. For example, xMin 20 and Width 40
                // give X 40.
                if (STL_info.xMin > pSettings.BedLeft &&
                    STL_info.yMin > pSettings.BedFront &&
                    STL_info.xMax < pSettings.BedLeft + pSettings.PrintAreaWidth &&
                    STL_info.yMax < pSettings.BedFront + pSettings.PrintAreaDepth)
                {
                    moveToX = STL_info.xMin + STL_info.Width / 2;
                    moveToY = STL_info.yMin + STL_info.Depth / 2;
                }

                // A model 194 or more wide or deep is passed on as no_skirt to SetQualityParams,
                // which then writes "skirts = 0".
                if (Math.Abs(STL_info.Width) >= 194 || Math.Abs(STL_info.Depth) >= 194)
                {
                    no_skirt = true;
                }
            }
            catch
            {
                // On an error reading the bounds, the info form is hidden for the next start and
                // nothing is started.
                info.Hide(); return;
            }

            info.ShowInfoLabel("Начали генерацию задания ...");

            procConvert = new Process();
            try
            {
                // The slicer binary's name depends on the platform and is looked up in the Slic3r
                // folder relative to the working directory set below.
                string slic3r_name = "slic3r.exe";
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    slic3r_name = "slic3r.pl";

                // The model path is saved before filename is reassigned. A leftover output for the
                // model name is deleted, so a stale file cannot be mistaken for a new result.
                slicefile = filename;

                if (File.Exists(StlToGCode(filename)))
                    File.Delete(StlToGCode(filename));

                // Инициализация параметров создания
                StringBuilder config_string = null;

                // StartupPath/config.ini supplies the base settings. Every Set* call appends to
                // this builder, and the result goes to Temp/config.ini.
                if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "config.ini"))
                {
                    config_string = new StringBuilder(File.ReadAllText(Application.StartupPath + Path.DirectorySeparatorChar + "config.ini"));
                }

                // Without EnableRaisingEvents the Exited event never fires, and ConversionExited
                // would never load the job or clear procConvert.
                procConvert.EnableRaisingEvents = true;
                procConvert.Exited += new EventHandler(ConversionExited);
                procConvert.StartInfo.FileName = "Slic3r" + Path.DirectorySeparatorChar + slic3r_name;
                // From here on, filename names the temporary composition file. It is the slicer's
                // input, and through StlToGCode it also names the output, Temp/composition.plg.
                filename = @"Temp" + Path.DirectorySeparatorChar + "composition.amf";
                StringBuilder sb = new StringBuilder();
                StringBuilder notes_sb = new StringBuilder();

                sb.Append("--load ");
                sb.Append(wrapQuotes(@"Temp" + Path.DirectorySeparatorChar + "config.ini"));
                // Each pair of checkboxes becomes a bitmask. Only infill_1 checked gives 1, only
                // infill_2 gives 2, and both give 3.
                int infill_index = Convert.ToByte(infill_1.Checked) | (Convert.ToByte(infill_2.Checked) << 1);
                int perimeter_index = Convert.ToByte(perimeter_1.Checked) | (Convert.ToByte(perimeter_2.Checked) << 1);
                int support_index = Convert.ToByte(support_1.Checked) | (Convert.ToByte(support_2.Checked) << 1);
                SetInfillExtruder(ref config_string, infill_index);
                SetPerimeterExtruder(ref config_string, perimeter_index);
                SetSupportExtruder(ref config_string, ref notes_sb, support_index);

                // A model on one nozzle becomes a single-nozzle job only when the other nozzle has
                // neither infill nor support. For example, ExtruderCode 1 with support_2 checked
                // gives 3.
                int nozzle_value = 3;
                switch (STL_info.ExtruderCode)
                {
                    case 1: if (!support_2.Checked && !infill_2.Checked) nozzle_value = 1; break;
                    case 2: if (!support_1.Checked && !infill_1.Checked) nozzle_value = 2; break;
                }

                SetNozzlesParams(ref config_string, ref notes_sb, nozzle_value);

                // Two-nozzle jobs add retract lift on both nozzles. If either filament is soluble,
                // support touches the part with no gap.
                if (nozzle_value == 3)
                {
                    config_string.AppendLine("retract_lift = 0.5,0.5");
                    if (Filament.IsSoluble(currFilament1) || Filament.IsSoluble(currFilament2))
                        config_string.AppendLine("support_material_contact_distance = 0");
                }
                // The order of these calls only sets the order of lines in the config and notes.
                // Every call must finish before the config file is written below.
                SetInfillParams(ref config_string, ref notes_sb);
                SetCoolParams(ref config_string, ref notes_sb, nozzle_value, currFilament1, currFilament2);
                SetSpeedParams(ref config_string, ref notes_sb);
                SetQualityParams(ref config_string, ref notes_sb, no_skirt);
                SetFilamentsParams(ref config_string, ref notes_sb, nozzle_value, currFilament1, currFilament2);

                // настройки качества
                sb.Append(" --notes " + wrapQuotes(notes_sb.ToString()));

                SetStartGCodeFile(nozzle_value, currFilament1, currFilament2);
                sb.Append(" --start-gcode " + wrapQuotes(@"Temp" + Path.DirectorySeparatorChar + "start.ini"));

                SetEndGCodeFile(nozzle_value, currFilament1, currFilament2);
                sb.Append(" --end-gcode " + wrapQuotes(@"Temp" + Path.DirectorySeparatorChar + "end.ini"));

                // The centre is formatted with "0" and GCode.format, so fractions are rounded to
                // whole millimetres; 40.6 becomes 41.
                sb.Append(" --print-center ");
                // Координаты стола
                sb.Append(moveToX.ToString("0", GCode.format));
                sb.Append(",");
                sb.Append(moveToY.ToString("0", GCode.format));

                sb.Append(" -o ");
                sb.Append(wrapQuotes(StlToGCode(filename)));
                sb.Append(" ");
                sb.Append(wrapQuotes(filename));

                // The config is written only after all helpers have appended to it. It goes to the
                // same Temp/config.ini that --load names relative to the working directory.
                File.WriteAllText(Application.StartupPath + Path.DirectorySeparatorChar + "Temp" + Path.DirectorySeparatorChar + "config.ini", config_string.ToString());

                procConvert.StartInfo.Arguments = sb.ToString();
                // Redirecting output requires UseShellExecute to be false. The working directory
                // makes the relative Temp and Slic3r paths resolve under StartupPath.
                procConvert.StartInfo.UseShellExecute = false;
                procConvert.StartInfo.WorkingDirectory = Application.StartupPath;
                procConvert.StartInfo.RedirectStandardOutput = true;
                procConvert.OutputDataReceived += new DataReceivedEventHandler(OutputDataHandler);
                procConvert.StartInfo.RedirectStandardError = true;
                procConvert.ErrorDataReceived += new DataReceivedEventHandler(OutputDataHandler);
                procConvert.Start();
                // Asynchronous reading can only begin after Start. It feeds OutputDataHandler line
                // by line for both streams.
                procConvert.BeginOutputReadLine();
                procConvert.BeginErrorReadLine();

                // The dialog reports OK as soon as the slicer has started; the job itself is
                // loaded later by ConversionExited.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A failed start shows the message, releases the process, hides the info form and
                // clears procConvert so another attempt is allowed.
                MessageBox.Show(ex.Message);
                procConvert.Close();
                procConvert = null;
                info.Hide();
            }
        }
        #endregion
        #region Функции представления

        /// <summary>
        /// Uses the same rule as nozzle_value in buttonOK_Click to choose the nozzle setup, so the
        /// form sees the perimeter width that slicing will use. The fine-tuning values are copied
        /// back only on OK. The button turns red while they differ from the defaults.
        /// </summary>
        private void commonButton3_Click(object sender, EventArgs e)
        {
            int extruders_index = 3;

            switch (STL_info.ExtruderCode)
            {
                case 1: if (!support_2.Checked && !infill_2.Checked) extruders_index = 1; break;
                case 2: if (!support_1.Checked && !infill_1.Checked) extruders_index = 2; break;
            }


            CoolQualityForm form = new CoolQualityForm(GetPerimWidth(extruders_index));
            form.SetParams(qual);

            if (form.ShowDialog() == DialogResult.OK)
                form.GetParams(ref qual);

            form.Dispose();

            if (!qual.is_default)
                commonButton3.BackColor = Color.Red;
            else commonButton3.BackColor = Color.White;

        }

        /// <summary>
        /// Shows the speed in the slider's tooltip. The numbers must stay equal to the cases in
        /// SetSpeedParams.
        /// </summary>
        private void quality_ValueChanged(object sender, EventArgs e)
        {
            string speed = string.Empty;
            switch (quality.Value)
            {
                case 0: speed = "15"; break;
                case 1: speed = "30"; break;
                case 2: speed = "45"; break;
                case 3: speed = "60"; break;
                case 4: speed = "80"; break;
                case 5: speed = "100"; break;
            }
            quality.ToolTipHint = "Скорость " + speed + " мм/сек";
        }

        // Открыть редактор пластика
        private void filament_editor_Click(object sender, EventArgs e)
        {
            // Редактирование пластика сопла 1 или 2
            CommonButton btn = sender as CommonButton;
            // The button's Tag, "1" or "2", picks the material list that the editor opens on.
            int nozzle_m = 0;
            int.TryParse((string)btn.Tag, out nozzle_m);

            ComboBox filament_box = null;
            switch (nozzle_m)
            {
                case 1: filament_box = filament1_Box; break;
                case 2: filament_box = filament2_Box; break;
            }

            CoolFilamentForm editor = new CoolFilamentForm();
            editor.SetCurrentFilament(filament_box.Text);
            editor.ShowDialog();
            string name = editor.GetCurrentFilamentName();
            string old_name = filament_box.Text;
            editor.Dispose();

            // The editor may add, rename or remove materials, so both lists are rebuilt from the
            // shared list. The previous texts are then put back.
            string filament1 = filament1_Box.Text, filament2 = filament2_Box.Text;
            filament1_Box.Items.Clear(); filament2_Box.Items.Clear();

            foreach (Filament filament in Main.main.filament_list)
            {
                filament1_Box.Items.Add(filament.Name);
                filament2_Box.Items.Add(filament.Name);
            }

            filament1_Box.Text = filament1; filament2_Box.Text = filament2;

            // When the editor returns the old name or nothing, the old choice is kept. If that
            // name is gone or empty, the first item is selected. Otherwise the name returned by
            // the editor is selected.
            if (old_name == name || name == string.Empty)
            {
                if (old_name == "" && filament_box.Items.Count > 0 ||
                    filament_box.Items.IndexOf(old_name) < 0 && filament_box.Items.Count > 0)
                    filament_box.SelectedIndex = 0;
                else
                    filament_box.SelectedIndex = filament_box.Items.IndexOf(old_name);
            }
            else
                filament_box.SelectedIndex = filament_box.Items.IndexOf(name);
        }
        #endregion

        private void filament_Box_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        

        private void cool_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region Configurations
        /// <summary>
        /// Integers go to the registry as DWORD values, which RegToForm reads back with (int)
        /// casts. Booleans are stored through their text, "True" or "False", which
        /// Convert.ToBoolean parses.
        /// </summary>
        public void FormToReg()
        {
            slicerKey.SetValue("old_extruder_code", STL_info.ExtruderCode);
            slicerKey.SetValue("old_infill_1", infill_1.Checked);
            slicerKey.SetValue("old_infill_2", infill_2.Checked);
            slicerKey.SetValue("nozzle_type_1", nozzle0_15_1.Checked);
            slicerKey.SetValue("nozzle_type_2", nozzle0_15_2.Checked);
            slicerKey.SetValue("filament_1", filament1_Box.Text);
            slicerKey.SetValue("filament_2", filament2_Box.Text);
            slicerKey.SetValue("layer_height_dual", layer_height.SelectedIndex);
            slicerKey.SetValue("print_quality", quality.Value);
            slicerKey.SetValue("infill", infill.Value);
            slicerKey.SetValue("bed_stop", bed_stop.SelectedIndex);
            // Support is saved as a bitmask, with bit 0 for nozzle 1 and bit 2's place for nozzle
            // 2, so both boxes together would give 3.
            slicerKey.SetValue("support_dual", Convert.ToByte(support_1.Checked) | (Convert.ToByte(support_2.Checked) << 1));
            slicerKey.SetValue("support_type_dual", support.Value);
            slicerKey.SetValue("cool", cool.Checked);
            slicerKey.SetValue("raft", raft.Checked);

            // Тонкие настройки
            slicerKey.SetValue("qual_is_default", qual.is_default);
            slicerKey.SetValue("qual_brim", qual.brim);
            slicerKey.SetValue("qual_gap_filling", qual.gap_filling);
            // Floats are stored as text formatted with Main.main.provider, and RegToForm parses
            // them with the same provider.
            slicerKey.SetValue("qual_perimeters", qual.perimeters.ToString("F", Main.main.provider));
            slicerKey.SetValue("qual_square", qual.square);
            slicerKey.SetValue("qual_auto_perims", qual.auto_perimeters);
            slicerKey.SetValue("qual_bridge_flow", qual.bridge_flowrate.ToString("F", Main.main.provider));

        }

        /// <summary>
        /// Restores the controls in an order that matters. Support, nozzle types and materials come
        /// first. Then the nozzle roles are forced by the model's ExtruderCode. The layer list is
        /// built last, once it is known whether a 0.15 nozzle has a role. Setting checkboxes here
        /// fires their handlers, which already adjust the layer list.
        /// </summary>
        public void RegToForm()
        {
            // The defaults used on first run are support strength 2, no support nozzle, and 0.30
            // nozzles.
            support.Value = (int)slicerKey.GetValue("support_type_dual", 2);
            int support_dual = (int)slicerKey.GetValue("support_dual", 0);
            if ((support_dual & 1) == 1) support_1.Checked = true;
            if ((support_dual & 2) == 2) support_2.Checked = true;

            nozzle0_15_1.Checked = Convert.ToBoolean(slicerKey.GetValue("nozzle_type_1", "false"));
            nozzle0_15_2.Checked = Convert.ToBoolean(slicerKey.GetValue("nozzle_type_2", "false"));
            old_extruder_code = (int)slicerKey.GetValue("old_extruder_code", 255);
            old_infill_1 = Convert.ToBoolean(slicerKey.GetValue("old_infill_1", "false"));
            old_infill_2 = Convert.ToBoolean(slicerKey.GetValue("old_infill_2", "false"));

            // A saved material that is no longer listed falls back to the first item. An empty
            // list leaves nothing selected.
            string filament1 = (string)slicerKey.GetValue("filament_1", "");
            if (filament1 != "")
            {
                if (filament1_Box.Items.IndexOf(filament1) < 0)
                {
                    if (filament1_Box.Items.Count > 0) filament1_Box.SelectedIndex = 0;
                }
                else
                    filament1_Box.SelectedIndex = filament1_Box.Items.IndexOf(filament1);
            }
            else if (filament1_Box.Items.Count > 0) filament1_Box.SelectedIndex = 0;

            string filament2 = (string)slicerKey.GetValue("filament_2", "");
            if (filament2 != "")
            {
                if (filament2_Box.Items.IndexOf(filament2) < 0)
                {
                    if (filament2_Box.Items.Count > 0) filament2_Box.SelectedIndex = 0;
                }
                else
                    filament2_Box.SelectedIndex = filament2_Box.Items.IndexOf(filament2);
            }
            else if (filament2_Box.Items.Count > 0) filament2_Box.SelectedIndex = 0;

            // A stored quality above the slider's maximum is clamped, so 5 becomes 4.
            int pq = (int)slicerKey.GetValue("print_quality", 2);
            this.quality.Value = pq > quality.Maximum ? quality.Maximum : pq;
            infill.Value = (int)slicerKey.GetValue("infill", 20);
            solidity.Text = string.Format("Процент заполнения ({0}%)", infill.Value);
            bed_stop.SelectedIndex = (int)slicerKey.GetValue("bed_stop", 0);

            cool.Checked = Convert.ToBoolean(slicerKey.GetValue("cool", "false"));
            raft.Checked = Convert.ToBoolean(slicerKey.GetValue("raft", "false"));

            // A model on one nozzle locks perimeters to that nozzle and lets the user choose
            // infill. The previous infill choice is reused only when the saved code matches;
            // otherwise infill defaults to the model's nozzle. Code 3 locks every role.
            switch (STL_info.ExtruderCode)
            {
                case 1:
                    perimeter_1.Enabled = false;
                    perimeter_2.Enabled = false;
                    perimeter_1.Checked = true;
                    perimeter_2.Checked = false;
                    infill_1.Enabled = true; infill_2.Enabled = true;
                    if (old_extruder_code == STL_info.ExtruderCode)
                    {
                        infill_1.Checked = old_infill_1;
                        infill_2.Checked = old_infill_2;
                    }
                    else
                    {
                        infill_1.Checked = true; infill_2.Checked = false;
                    }
                    break;
                case 2:
                    perimeter_1.Enabled = false;
                    perimeter_2.Enabled = false;
                    perimeter_1.Checked = false;
                    perimeter_2.Checked = true;
                    infill_1.Enabled = true; infill_2.Enabled = true;
                    if (old_extruder_code == STL_info.ExtruderCode)
                    {
                        infill_1.Checked = old_infill_1;
                        infill_2.Checked = old_infill_2;
                    }
                    else
                    {
                        infill_1.Checked = false; infill_2.Checked = true;
                    }
                    break;
                case 3:
                    {
                        perimeter_1.Enabled = perimeter_2.Enabled = false;
                        perimeter_1.Checked = perimeter_2.Checked = true;
                        infill_1.Enabled = infill_2.Enabled = false;
                        infill_1.Checked = infill_2.Checked = true;
                    } break;
            }

            // Выполнение настроек сопел высотой слоя
            if ((nozzle0_15_1.Checked && (perimeter_1.Checked || infill_1.Checked || support_1.Checked)) ||
                (nozzle0_15_2.Checked && (perimeter_2.Checked || infill_2.Checked || support_2.Checked)))
            {
                // When either 0.15 nozzle has any role, the list holds only 0.05 to 0.15 and a
                // saved index above 2 is clamped to 2. Otherwise all five heights are offered,
                // with 0.20 as the first-run default.
                this.layer_height.Items.Clear();
                this.layer_height.Items.Add("0.05 мм");
                this.layer_height.Items.Add("0.10 мм");
                this.layer_height.Items.Add("0.15 мм");
                int layer_index = (int)slicerKey.GetValue("layer_height_dual", 2);
                this.layer_height.SelectedIndex = layer_index > 2 ? 2 : layer_index;
            }
            else
            {
                this.layer_height.Items.Clear();
                this.layer_height.Items.Add("0.05 мм");
                this.layer_height.Items.Add("0.10 мм");
                this.layer_height.Items.Add("0.15 мм");
                this.layer_height.Items.Add("0.20 мм");
                this.layer_height.Items.Add("0.25 мм");
                this.layer_height.SelectedIndex = (int)slicerKey.GetValue("layer_height_dual", 3);
            }

            // Дополнительные возможности

            qual.is_default = Convert.ToBoolean(slicerKey.GetValue("qual_is_default", "true"));
            // The fine-tuning button turns red at once when saved values differ from the defaults.
            if (!qual.is_default) commonButton3.BackColor = Color.Red;

            qual.brim = Convert.ToBoolean(slicerKey.GetValue("qual_brim", "true"));
            qual.gap_filling = Convert.ToBoolean(slicerKey.GetValue("qual_gap_filling", "true"));
            qual.auto_perimeters = Convert.ToBoolean(slicerKey.GetValue("qual_auto_perims", "true"));
            // The floats are read with Main.main.provider, matching the way FormToReg wrote them.
            // The defaults of 1.5 and 1 match the ones used by reset_settings_Click.
            qual.bridge_flowrate = Convert.ToSingle(slicerKey.GetValue("qual_bridge_flow", 1.5f), Main.main.provider);
            qual.perimeters = Convert.ToSingle(slicerKey.GetValue("qual_perimeters", 1f), Main.main.provider);
            qual.square = (int)slicerKey.GetValue("qual_square", 70);
        }
        #endregion

        /// <summary>
        /// After a confirmation, resets every slider, checkbox and fine-tuning value to the
        /// defaults used on first run. It leaves the material choices and the perimeter and infill
        /// roles unchanged.
        /// </summary>
        private void reset_settings_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы уверены, что хотите вернуться к настройкам по умолчанию?",
                            "Сброс настроек", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.qual.is_default = true;
                this.commonButton3.BackColor = Color.Transparent;
                // Checking the 0.30 radio buttons unchecks the 0.15 ones, whose handlers adjust
                // the layer list before the height is chosen below.
                nozzle0_30_1.Checked = true;
                nozzle0_30_2.Checked = true;
                quality.Value = 2;
                infill.Value = 20;
                solidity.Text = string.Format("Процент заполнения ({0}%)", 20);
                support.Value = 2;
                bed_stop.SelectedIndex = 0;
                support_1.Checked = false;
                support_2.Checked = false;
                cool.Checked = false;
                raft.Checked = false;
                // Shows 0.15 when a 0.15 nozzle is still selected and 0.20 otherwise, the same
                // defaults as RegToForm.
                if (nozzle0_15_1.Checked || nozzle0_15_2.Checked)
                    layer_height.SelectedIndex = 2;
                else
                    layer_height.SelectedIndex = 3;
                qual.brim = true;
                qual.gap_filling = true;
                qual.auto_perimeters = true;
                qual.bridge_flowrate = 1.5f;
                qual.perimeters = 1;
                qual.square = 70;
            }
        }

        /// <summary>
        /// Support can sit on one nozzle at most: checking one box clears the other. The layer list
        /// is then checked again for both nozzles.
        /// </summary>
        private void support_1_CheckedChanged(object sender, EventArgs e)
        {
            if (support_1.Checked) support_2.Checked = false;
            nozzle0_15_1_CheckedChanged(null, null);
            nozzle0_15_2_CheckedChanged(null, null);
        }

        private void support_2_CheckedChanged(object sender, EventArgs e)
        {
            if (support_2.Checked) support_1.Checked = false;
            nozzle0_15_1_CheckedChanged(null, null);
            nozzle0_15_2_CheckedChanged(null, null);
        }

        /// <summary>
        /// Perimeters belong to exactly one nozzle. Changing one box sets the other to the
        /// opposite. That handler then assigns an unchanged value, so the chain stops after one
        /// step.
        /// </summary>
        private void perimeter_1_CheckedChanged(object sender, EventArgs e)
        {
            perimeter_2.Checked = !perimeter_1.Checked;
            nozzle0_15_1_CheckedChanged(null, null);
            nozzle0_15_2_CheckedChanged(null, null);
        }

        private void perimeter_2_CheckedChanged(object sender, EventArgs e)
        {
            perimeter_1.Checked = !perimeter_2.Checked;
            nozzle0_15_1_CheckedChanged(null, null);
            nozzle0_15_2_CheckedChanged(null, null);
        }

        /// <summary>
        /// Infill is kept on exactly one nozzle, with the same one-step chain as the perimeter
        /// boxes. The layer list is rechecked because the nozzle roles changed.
        /// </summary>
        private void infill_1_CheckedChanged(object sender, EventArgs e)
        {
            infill_2.Checked = !infill_1.Checked;
            nozzle0_15_1_CheckedChanged(null, null);
            nozzle0_15_2_CheckedChanged(null, null);
        }

        private void infill_2_CheckedChanged(object sender, EventArgs e)
        {
            infill_1.Checked = !infill_2.Checked;
            nozzle0_15_1_CheckedChanged(null, null);
            nozzle0_15_2_CheckedChanged(null, null);
        }

        /// <summary>
        /// Also called with null arguments from the role handlers. The check applies only while
        /// nozzle 1 has a role. A 0.15 nozzle cuts the list to three heights, clamping a higher
        /// index to 2; for example, 0.25 becomes 0.15. A 0.30 nozzle restores all five heights and
        /// keeps the index, unless nozzle 2 is a 0.15 nozzle with a role.
        /// </summary>
        private void nozzle0_15_1_CheckedChanged(object sender, EventArgs e)
        {
            if (perimeter_1.Checked || infill_1.Checked || support_1.Checked)
            {
                if (this.nozzle0_15_1.Checked)
                {
                    // The item count marks which list is shown, so an unchanged list keeps the
                    // user's selection.
                    if (this.layer_height.Items.Count != 3)
                    {
                        int index = layer_height.SelectedIndex;
                        // 0.05 0.10 0.15 0.20 0.25
                        this.layer_height.Items.Clear();
                        this.layer_height.Items.Add("0.05 мм");
                        this.layer_height.Items.Add("0.10 мм");
                        this.layer_height.Items.Add("0.15 мм");
                        if (index > 2) layer_height.SelectedIndex = 2;
                        else layer_height.SelectedIndex = index;
                    }
                }
                else
                {
                    if (!nozzle0_15_2.Checked || (!perimeter_2.Checked && !infill_2.Checked && !support_2.Checked))
                        if (this.layer_height.Items.Count != 5)
                        {
                            int index = layer_height.SelectedIndex;
                            // 0.05 0.10 0.15 0.20 0.25
                            this.layer_height.Items.Clear();
                            this.layer_height.Items.Add("0.05 мм");
                            this.layer_height.Items.Add("0.10 мм");
                            this.layer_height.Items.Add("0.15 мм");
                            this.layer_height.Items.Add("0.20 мм");
                            this.layer_height.Items.Add("0.25 мм");
                            this.layer_height.SelectedIndex = index;
                        }
                }
            }
        }

        /// <summary>
        /// Mirrors the nozzle 1 handler for nozzle 2. All five heights return only when nozzle 1 is
        /// not a 0.15 nozzle with a role.
        /// </summary>
        private void nozzle0_15_2_CheckedChanged(object sender, EventArgs e)
        {
            if (perimeter_2.Checked || infill_2.Checked || support_2.Checked)
            {
                if (this.nozzle0_15_2.Checked)
                {
                    if (this.layer_height.Items.Count != 3)
                    {
                        int index = layer_height.SelectedIndex;
                        // 0.05 0.10 0.15 0.20 0.25
                        this.layer_height.Items.Clear();
                        this.layer_height.Items.Add("0.05 мм");
                        this.layer_height.Items.Add("0.10 мм");
                        this.layer_height.Items.Add("0.15 мм");
                        if (index > 2) layer_height.SelectedIndex = 2;
                        else layer_height.SelectedIndex = index;
                    }
                }
                else
                {
                    if (!nozzle0_15_1.Checked || (!perimeter_1.Checked && !infill_1.Checked && !support_1.Checked))
                        if (this.layer_height.Items.Count != 5)
                        {
                            int index = layer_height.SelectedIndex;
                            // 0.05 0.10 0.15 0.20 0.25
                            this.layer_height.Items.Clear();
                            this.layer_height.Items.Add("0.05 мм");
                            this.layer_height.Items.Add("0.10 мм");
                            this.layer_height.Items.Add("0.15 мм");
                            this.layer_height.Items.Add("0.20 мм");
                            this.layer_height.Items.Add("0.25 мм");
                            this.layer_height.SelectedIndex = index;
                        }
                }
            }
        }
    }
}
