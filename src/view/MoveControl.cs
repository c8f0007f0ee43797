/*
 * The manual control panel (Main.printPanel) the service forms borrow, with the delegate and the
 * SwitchButton of its heater switches: homing, jogging X, Y and Z by the chosen step with
 * ArrowButtons, the nozzle and bed heaters switched on and off with their temperatures. Everything
 * goes to the printer through Main.conn. While the panel is shown in a form and the printer is
 * connected, a timer asks for the temperatures (M105) once a second and shows them; the heater
 * switches follow the targets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.model;
using BrisaRo.view.utils;

namespace BrisaRo.view {
    public delegate void SwitchEventHandler(SwitchButton button);
}

namespace BrisaRo.view
{
    public class MoveControl : UserControl
    {
        private ArrowButton[] arrows;
        private ComboBox step;
        private NumericUpDown extruderTemp, bedTemp;
        private SwitchButton extruderSwitch, bedSwitch;
        private Label temps;
        private Timer timer = new Timer();

        public MoveControl()
        {
            BackColor = Color.White;
            Size = new Size(660, 370);
            Dock = DockStyle.Fill;
            Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            string[] homes = { "Домой", "X", "Y", "Z" };
            for (int i = 0; i < homes.Length; i++)
                Add(new Button(), homes[i], 10 + i * 75, 10, 70, 30).Click += home_Click;
            arrows = new ArrowButton[]
            {
                Arrow(ArrowDirection.Up, "Y", 70, 60), Arrow(ArrowDirection.Down, "Y", 70, 160),
                Arrow(ArrowDirection.Left, "X", 20, 110), Arrow(ArrowDirection.Right, "X", 120, 110),
                Arrow(ArrowDirection.Up, "Z", 220, 60), Arrow(ArrowDirection.Down, "Z", 220, 160)
            };
            Add(new Label(), "X / Y", 70, 110, 50, 50).TextAlign = ContentAlignment.MiddleCenter;
            Add(new Label(), "Z", 220, 110, 50, 50).TextAlign = ContentAlignment.MiddleCenter;
            Add(new Label(), "Шаг, мм:", 10, 225, 80, 24);
            step = Add(new ComboBox(), "", 95, 222, 80, 24);
            step.DropDownStyle = ComboBoxStyle.DropDownList;
            step.Items.AddRange(new object[] { "0.1", "1", "10", "50" });
            step.SelectedIndexChanged += step_Changed;
            step.SelectedIndex = 2;
            Add(new Label(), "Сопло, °C:", 350, 60, 90, 24);
            extruderTemp = Temperature(200, 445, 58);
            extruderSwitch = Add(new SwitchButton(), "", 530, 55, 80, 30);
            Add(new Label(), "Стол, °C:", 350, 110, 90, 24);
            bedTemp = Temperature(60, 445, 108);
            bedSwitch = Add(new SwitchButton(), "", 530, 105, 80, 30);
            extruderSwitch.OnChange += new SwitchEventHandler(heater_Change);
            bedSwitch.OnChange += new SwitchEventHandler(heater_Change);
            temps = Add(new Label(), "", 350, 160, 300, 24);
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        private T Add<T>(T c, string text, int x, int y, int width, int height) where T : Control
        {
            if (text.Length > 0)
                c.Text = text;
            c.Location = new Point(x, y);
            c.Size = new Size(width, height);
            Controls.Add(c);
            return c;
        }

        private ArrowButton Arrow(ArrowDirection direction, string axis, int x, int y)
        {
            ArrowButton a = Add(new ArrowButton(), "", x, y, 50, 50);
            a.Direction = direction;
            a.Axis = axis;
            a.ValueChanged += new ArrowValueChanged(jog);
            return a;
        }

        private NumericUpDown Temperature(int value, int x, int y)
        {
            NumericUpDown n = Add(new NumericUpDown(), "", x, y, 70, 24);
            n.Maximum = 300;
            n.Value = value;
            n.ValueChanged += (s, e) =>
            {
                SwitchButton b = n == bedTemp ? bedSwitch : extruderSwitch;
                if (b.On)
                    heater_Change(b);
            };
            return n;
        }

        private void home_Click(object sender, EventArgs e)
        {
            string axis = ((Button)sender).Text;
            Main.conn.injectManualCommand(axis.Length == 1 ? "G28 " + axis : "G28", true);
        }

        private void step_Changed(object sender, EventArgs e)
        {
            float s = float.Parse((string)step.SelectedItem, GCode.format);
            foreach (ArrowButton a in arrows)
                a.Value = (a.Sign * s).ToString(GCode.format);
        }

        /// <summary>
        /// Moves the arrow's axis by value, relative to where it is.
        /// </summary>
        private void jog(ArrowButton sender, string value)
        {
            Main.conn.injectManualCommand("G91", true);
            Main.conn.injectManualCommand("G1 " + sender.Axis + value + (sender.Axis == "Z" ? " F400" : " F6000"), true);
            Main.conn.injectManualCommand("G90", true);
        }

        private void heater_Change(SwitchButton button)
        {
            bool bed = button == bedSwitch;
            decimal t = button.On ? (bed ? bedTemp : extruderTemp).Value : 0;
            Main.conn.injectManualCommand((bed ? "M140 S" : "M104 S") + t, true);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (Parent == null || !Visible || !Main.conn.connected)
                return;
            GCodeAnalyzer a = Main.conn.analyzer;
            temps.Text = string.Format("Сопло {0:F0} / {1:F0} °C, стол {2:F0} / {3:F0} °C", a.activeExtruder.currentTemperature, a.activeExtruder.temperature, a.bedCurrentTemp, a.bedTemp);
            if (Main.conn.injectCommands.Count != 0)
                return;
            // All commands sent are analyzed by now; the switches follow the heaters' targets
            // (a service form switches them off when it closes).
            extruderSwitch.On = a.activeExtruder.temperature > 0;
            bedSwitch.On = a.bedTemp > 0;
            Main.conn.injectManualCommand("M105", true);
        }
    }

    /// <summary>
    /// On/off button of the print panel's heaters: each click flips On, shows "Вкл" (green) or
    /// "Выкл" and raises OnChange.
    /// </summary>
    public class SwitchButton : Button
    {
        public event SwitchEventHandler OnChange;
        private bool on;

        public SwitchButton()
        {
            On = false;
        }

        public bool On
        {
            get { return on; }
            set
            {
                on = value;
                Text = on ? "Вкл" : "Выкл";
                BackColor = on ? Color.LightGreen : SystemColors.Control;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            On = !On;
            if (OnChange != null)
                OnChange(this);
        }
    }
}
