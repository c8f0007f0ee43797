/*
 * Heat-up step of the service forms and the pause dialog: heats a nozzle and raises
 * eventTempIsReady once the temperature the printer reports reaches the target. The hosting form
 * starts it with Execute, or the user does with the step's own temperature box (230 by default)
 * and its "Нагреть" button. While heating, a timer asks the printer for its temperatures (M105)
 * whenever the injected commands have drained, so each reading it checks comes from a reply to a
 * request sent after the heating command.
 */
using System;
using System.Windows.Forms;

namespace BrisaRo.view
{
    public class NozzleService : ServiceStep
    {
        public event OnTempIsReady eventTempIsReady;

        private NumericUpDown box;
        private Label status;
        private Timer timer = new Timer();
        private int target;
        private bool track;
        private bool asked;

        public NozzleService()
        {
            AddLabel("Температура сопла, °C:", 10, 8, 175, 30);
            box = new NumericUpDown();
            box.Font = font;
            box.Location = new System.Drawing.Point(185, 11);
            box.Width = 65;
            box.Maximum = 300;
            box.Value = 230;
            Controls.Add(box);
            AddButton("Нагреть", 260, 4, 105, (s, e) => Execute((int)box.Value, true, -1));
            status = AddLabel("", 10, 44, 360, 30);
            timer.Interval = 500;
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Heats extruder (-1: the active one; otherwise it is selected first) to temperature.
        /// track is handed on to injectManualCommand: true for the service forms, run outside a
        /// job, so the host follows the tool and target; false for the pause dialog, whose host
        /// state must stay the paused job's.
        /// </summary>
        public void Execute(int temperature, bool track, int extruder)
        {
            box.Value = Math.Min(temperature, (int)box.Maximum);
            target = temperature;
            this.track = track;
            asked = false;
            if (extruder >= 0)
                Main.conn.injectManualCommand("T" + extruder, track);
            Main.conn.injectManualCommand("M104 S" + temperature, track);
            status.Text = Main.conn.connected ? "Нагрев сопла до " + target + " °C…" : "Принтер не подключен";
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (Main.conn.injectCommands.Count != 0)
                return;
            if (asked)
            {
                float t = Main.conn.analyzer.activeExtruder.currentTemperature;
                status.Text = string.Format("Нагрев сопла: {0:F0} из {1} °C", t, target);
                if (t >= target - 1)
                {
                    timer.Stop();
                    status.Text = "Сопло нагрето до " + target + " °C";
                    if (eventTempIsReady != null)
                        eventTempIsReady();
                    return;
                }
            }
            Main.conn.injectManualCommand("M105", track);
            asked = Main.conn.connected;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
