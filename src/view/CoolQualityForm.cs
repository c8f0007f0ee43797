/*
 * Dialog for the slicer's fine quality settings (the Quality struct): wall thickness, solid infill
 * below an area, bridge flow, brim, gap filling and extra perimeters. The constructor gets the
 * perimeter line width, so the dialog shows how many perimeters the wall thickness gives (the
 * slicers round thickness / width + 0.11). SetParams loads a Quality into the controls and
 * GetParams reads them back; the default checkbox locks the values and resets them to the defaults
 * the slicer dialogs use. The OK button closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.view.utils;

namespace BrisaRo.view
{
    public class CoolQualityForm : ChildFormClass
    {
        private float perimeterWidth;
        private CustomCheckBox is_default, brim, gap_filling, auto_perimeters;
        private MyNumericUpDown perimeters, square, bridge_flowrate;
        private Label perimeters_count;
        private Panel values_panel;
        private CommonButton ok_button;

        public CoolQualityForm(float perimeterWidth)
        {
            this.perimeterWidth = perimeterWidth;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            main_panel.SuspendLayout();
            values_panel = new Panel { Location = new Point(0, 50), Size = new Size(380, 215) };
            AddLabel(values_panel, "Толщина стенок, мм", 20, 5);
            perimeters = AddNumber(values_panel, 280, 2, 0.1m, 5, 0.05m, 2);
            perimeters.ValueChanged += (s, e) => ShowPerimetersCount();
            perimeters_count = AddLabel(values_panel, "", 20, 27);
            perimeters_count.ForeColor = Color.Gray;
            AddLabel(values_panel, "Сплошное заполнение площадей до, мм²", 20, 57);
            square = AddNumber(values_panel, 280, 54, 0, 1000, 10, 0);
            AddLabel(values_panel, "Поток на мостах", 20, 92);
            bridge_flowrate = AddNumber(values_panel, 280, 89, 0.5m, 3, 0.05m, 2);
            brim = AddCheck(values_panel, "Кайма вокруг детали", 20, 125);
            gap_filling = AddCheck(values_panel, "Заполнять промежутки", 20, 152);
            auto_perimeters = AddCheck(values_panel, "Добавлять периметры при необходимости", 20, 179);
            is_default = AddCheck(main_panel, "Настройки по умолчанию", 20, 15);
            is_default.CheckedChanged += new EventHandler(is_default_CheckedChanged);
            ok_button = new CommonButton();
            ok_button.BackgroundImage = global::BrisaRo.Properties.Resources.Button_centre;
            ok_button.LeftImage = global::BrisaRo.Properties.Resources.Button_left_side;
            ok_button.RightImage = global::BrisaRo.Properties.Resources.Button_right_side;
            ok_button.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            ok_button.ForeColor = textColor;
            ok_button.Location = new Point(137, 275);
            ok_button.Size = new Size(105, 38);
            ok_button.Text = "Применить";
            ok_button.DialogResult = DialogResult.OK;
            main_panel.Controls.Add(values_panel);
            main_panel.Controls.Add(ok_button);
            main_panel.Size = new Size(380, 330);
            Caption = "Качество печати";
            ClientSize = new Size(390, 377);
            StartPosition = FormStartPosition.CenterParent;
            main_panel.ResumeLayout(false);
        }

        private static CustomCheckBox AddCheck(Control parent, string text, int x, int y)
        {
            CustomCheckBox c = new CustomCheckBox { Text = text, Font = font, ForeColor = textColor, AutoSize = true, Location = new Point(x, y) };
            parent.Controls.Add(c);
            return c;
        }

        private void ShowPerimetersCount()
        {
            perimeters_count.Text = string.Format("периметров по {0:0.00} мм: {1}", perimeterWidth,
                Math.Round((double)(0.11f + (float)perimeters.Value / perimeterWidth)));
        }

        /// <summary>
        /// Checking the box locks the values and resets them to the defaults; unchecking only
        /// unlocks them.
        /// </summary>
        private void is_default_CheckedChanged(object sender, EventArgs e)
        {
            values_panel.Enabled = !is_default.Checked;
            if (is_default.Checked)
            {
                perimeters.Value = 1;
                square.Value = 70;
                bridge_flowrate.Value = 1.5m;
                brim.Checked = gap_filling.Checked = auto_perimeters.Checked = true;
            }
        }

        public void SetParams(Quality q)
        {
            SetNumber(perimeters, q.perimeters);
            SetNumber(square, q.square);
            SetNumber(bridge_flowrate, q.bridge_flowrate);
            brim.Checked = q.brim;
            gap_filling.Checked = q.gap_filling;
            auto_perimeters.Checked = q.auto_perimeters;
            // Set last: checking it replaces the values just loaded with the defaults.
            is_default.Checked = q.is_default;
            is_default_CheckedChanged(null, null);
            ShowPerimetersCount();
        }

        public void GetParams(ref Quality q)
        {
            q.is_default = is_default.Checked;
            q.perimeters = (float)perimeters.Value;
            q.square = (int)square.Value;
            q.bridge_flowrate = (float)bridge_flowrate.Value;
            q.brim = brim.Checked;
            q.gap_filling = gap_filling.Checked;
            q.auto_perimeters = auto_perimeters.Checked;
        }
    }
}
