/*
 * Dialog for the plastics of Main.main.filament_list. The list on the left holds their names;
 * choosing one shows its fields on the right: name, type, nozzle and bed temperatures for the first
 * and the other layers, flow rate, price per kilogram and pressure compensation. "Новый" clears the
 * choice for a new plastic, "Сохранить" stores the fields into the chosen plastic (or adds the new
 * one), "Удалить" removes the chosen one; each change is saved at once. The slicer dialogs open it
 * on their plastic (SetCurrentFilament) and take the plastic chosen last (GetCurrentFilamentName).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.model;
using BrisaRo.view.utils;

namespace BrisaRo.view
{
    public class CoolFilamentForm : ChildFormClass
    {
        private ListBox filaments;
        private TextBox name_box;
        private ComboBox type_box;
        private MyNumericUpDown extr_temp0, extr_temp1, bed_temp0, bed_temp1, flow_rate, price, pressure;
        private Label error_label;

        public CoolFilamentForm()
        {
            InitializeComponent();
            FillList();
            if (filaments.Items.Count > 0) filaments.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            main_panel.SuspendLayout();
            filaments = new ListBox { Font = font, ForeColor = textColor, Location = new Point(15, 15), Size = new Size(180, 290) };
            filaments.SelectedIndexChanged += new EventHandler(filaments_SelectedIndexChanged);
            main_panel.Controls.Add(filaments);
            AddLabel(main_panel, "Название", 215, 18);
            name_box = new TextBox { Font = font, Location = new Point(480, 15), Size = new Size(165, 23) };
            AddLabel(main_panel, "Тип пластика", 215, 51);
            type_box = new ComboBox { Font = font, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(480, 48), Size = new Size(165, 23) };
            type_box.Items.AddRange(Filament.FilamentName);
            main_panel.Controls.AddRange(new Control[] { name_box, type_box });
            AddLabel(main_panel, "Сопло, °C: первый слой / далее", 215, 84);
            extr_temp0 = AddNumber(main_panel, 480, 81, 0, 400, 1, 0);
            extr_temp1 = AddNumber(main_panel, 570, 81, 0, 400, 1, 0);
            AddLabel(main_panel, "Стол, °C: первый слой / далее", 215, 117);
            bed_temp0 = AddNumber(main_panel, 480, 114, 0, 150, 1, 0);
            bed_temp1 = AddNumber(main_panel, 570, 114, 0, 150, 1, 0);
            AddLabel(main_panel, "Коэффициент подачи", 215, 150);
            flow_rate = AddNumber(main_panel, 480, 147, 0.1m, 5, 0.01m, 2);
            AddLabel(main_panel, "Цена за кг, руб.", 215, 183);
            price = AddNumber(main_panel, 480, 180, 0, 1000000, 10, 0);
            AddLabel(main_panel, "Компенсация давления, мм", 215, 216);
            pressure = AddNumber(main_panel, 480, 213, 0, 10, 0.1m, 2);
            error_label = AddLabel(main_panel, "", 215, 245);
            error_label.ForeColor = Color.Red;
            AddButton("Новый", 215, new_button_Click);
            AddButton("Сохранить", 325, save_button_Click);
            AddButton("Удалить", 435, delete_button_Click);
            AddButton("Готово", 545, (s, e) => { DialogResult = DialogResult.OK; });
            main_panel.Size = new Size(665, 320);
            Caption = "Пластики";
            ClientSize = new Size(675, 367);
            StartPosition = FormStartPosition.CenterParent;
            main_panel.ResumeLayout(false);
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            CommonButton b = new CommonButton();
            b.BackgroundImage = global::BrisaRo.Properties.Resources.Button_centre;
            b.LeftImage = global::BrisaRo.Properties.Resources.Button_left_side;
            b.RightImage = global::BrisaRo.Properties.Resources.Button_right_side;
            b.Font = font;
            b.ForeColor = textColor;
            b.Location = new Point(x, 272);
            b.Size = new Size(100, 38);
            b.Text = text;
            b.Click += click;
            main_panel.Controls.Add(b);
        }

        private void FillList()
        {
            filaments.Items.Clear();
            foreach (Filament f in Main.main.filament_list) filaments.Items.Add(f.Name);
        }

        /// <summary>
        /// Chooses the plastic of that name; the first one when the list does not hold it.
        /// </summary>
        public void SetCurrentFilament(string name)
        {
            int i = filaments.Items.IndexOf(name);
            if (i >= 0 || filaments.Items.Count == 0) filaments.SelectedIndex = i;
            else filaments.SelectedIndex = 0;
        }

        /// <summary>
        /// The plastic chosen last, or "" when none is chosen.
        /// </summary>
        public string GetCurrentFilamentName()
        {
            return filaments.SelectedIndex < 0 ? string.Empty : (string)filaments.SelectedItem;
        }

        private void filaments_SelectedIndexChanged(object sender, EventArgs e)
        {
            error_label.Text = "";
            if (filaments.SelectedIndex < 0) return;
            Filament f = Main.main.filament_list.GetFilament((string)filaments.SelectedItem);
            name_box.Text = f.Name;
            type_box.SelectedIndex = (int)f.FType;
            SetNumber(extr_temp0, f.ExtrTemp0);
            SetNumber(extr_temp1, f.ExtrTemp1);
            SetNumber(bed_temp0, f.BedTemp0);
            SetNumber(bed_temp1, f.BedTemp1);
            SetNumber(flow_rate, f.FlowRate);
            SetNumber(price, f.Price);
            SetNumber(pressure, f.PressureCompensation);
        }

        /// <summary>
        /// Leaves the fields as they are for the new plastic to start from, with an empty name.
        /// </summary>
        private void new_button_Click(object sender, EventArgs e)
        {
            filaments.ClearSelected();
            name_box.Text = "";
            error_label.Text = "Введите название нового пластика и сохраните его.";
            name_box.Focus();
        }

        /// <summary>
        /// Stores the fields into the chosen plastic, or adds a new one when none is chosen. A name
        /// must be given and may not be another plastic's; a plastic without a type is kept, but
        /// the slicer dialogs refuse it.
        /// </summary>
        private void save_button_Click(object sender, EventArgs e)
        {
            string name = name_box.Text.Trim();
            string old = GetCurrentFilamentName();
            FilamentList list = Main.main.filament_list;
            if (name == "")
            {
                error_label.Text = "Введите название пластика.";
                return;
            }
            if (name != old && filaments.Items.IndexOf(name) >= 0)
            {
                error_label.Text = "Пластик «" + name + "» уже есть.";
                return;
            }
            Filament f = old == "" ? new Filament() : list.GetFilament(old);
            f.Name = name;
            f.FType = (FilamentType)type_box.SelectedIndex;
            f.ExtrTemp0 = (int)extr_temp0.Value;
            f.ExtrTemp1 = (int)extr_temp1.Value;
            f.BedTemp0 = (int)bed_temp0.Value;
            f.BedTemp1 = (int)bed_temp1.Value;
            f.FlowRate = (float)flow_rate.Value;
            f.Price = (float)price.Value;
            f.PressureCompensation = (float)pressure.Value;
            if (old == "") list.Add(f);
            list.Save();
            FillList();
            filaments.SelectedIndex = filaments.Items.IndexOf(name);
        }

        private void delete_button_Click(object sender, EventArgs e)
        {
            if (filaments.SelectedIndex < 0) return;
            Main.main.filament_list.Remove(Main.main.filament_list.GetFilament(GetCurrentFilamentName()));
            Main.main.filament_list.Save();
            FillList();
            if (filaments.Items.Count > 0) filaments.SelectedIndex = 0;
        }
    }
}
