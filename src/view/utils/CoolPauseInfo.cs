/*
 * Keeps one pause window for the whole program. ShowPause copies the printer's position, feed
 * rate, coordinate mode and temperatures from the connection's analyzer into static fields, starts
 * listening to printer responses and shows the window. Each service button sets a mode, asks the
 * printer for its position, enlarges the window and hosts a NozzleService or PauseRejectInject
 * control in an extra panel. Both controls report back through nozzle_tempIsReady, which steps the
 * mode until it is idle again. Continuing, by the button or by closing the window, sends the
 * G-code that reheats and returns to the saved point, unhooks the response listener, clears the
 * paused flag and hides the window.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using BrisaRo.model;

namespace BrisaRo.view.utils
{
    public partial class CoolPauseInfo : ChildFormClass
    {
        /// <summary>
        /// Only IsIdle, IsNozzleService, IsFilamentRejection and IsFilamentEjection are set or
        /// tested in this class, and nozzle_tempIsReady chooses its steps by the current value.
        /// </summary>
        private enum ServiceMode { IsIdle, IsNozzleService, IsFilamentRejection, IsFilamentEjection, IsTest, IsZaxisCorrection, IsPrinterHandling, SoftwareUpdate }

        /// <summary>
        /// The single instance is created on the first ShowPause and reused after that, because a
        /// close by the user only hides it.
        /// </summary>
        static CoolPauseInfo form = null;

        private ServiceMode mode;
        private NozzleService ns;
        private PauseRejectInject pri;
        private Panel panel;
        /// <summary>
        /// True while the operator has used no service action, and then continue_print only resumes
        /// an SD print. Each service button sets it to false, and ShowPause sets it back to true.
        /// </summary>
        private bool pause_only = true;

        /// <summary>
        /// Saved print state, static so ShowPause can fill it before an instance exists. x, y, z
        /// and e are the position minus the analyzer's offsets, and analyzeEvent may overwrite them
        /// with values the printer reports.
        /// </summary>
        private static float x;
        private static float y;
        private static float z;
        private static float e;
        private static float f;
        private static float extr_temp;
        private static float bed_temp;
        private static bool relative;

        public CoolPauseInfo()
        {
            InitializeComponent();
            translate();
            Main.main.languageChanged += new languageChangedEvent(translate);

            // Both service controls signal completion to the same handler, nozzle_tempIsReady,
            // which tells them apart by the current mode.
            ns = new NozzleService();
            ns.eventTempIsReady += new OnTempIsReady(nozzle_tempIsReady);
            ns.Dock = DockStyle.Fill;

            pri = new PauseRejectInject();
            pri.eventEndOfExecution += new OnTempIsReady(nozzle_tempIsReady);
            pri.Dock = DockStyle.Fill;

            // The blank host panel starts hidden and is put at child index 0, the front of the
            // z-order, so it covers the other controls when it is shown.
            panel = new Panel();
            panel.BackColor = System.Drawing.Color.White;
            panel.Visible = false;
            this.Controls.Add(panel);
            this.Controls.SetChildIndex(panel, 0);
        }

        public static void ShowPause(string info, Form frm)
        {
            if (form == null)
            {
                form = new CoolPauseInfo();
            }
            // Resetting this means a plain pause resumes with M24 only until a service button is
            // pressed.
            form.pause_only = true;
            // While paused, position values in printer responses update x, y, z and e; both resume
            // paths unsubscribe this handler. A repeated call removes the earlier subscription
            // first, so the handler is held once.
            Main.conn.eventResponse -= new OnResponse(form.analyzeEvent);
            Main.conn.eventResponse += new OnResponse(form.analyzeEvent);
            GCodeAnalyzer analyzer = Main.conn.analyzer;
            x = analyzer.x - analyzer.xOffset;
            y = analyzer.y - analyzer.yOffset;
            z = analyzer.z - analyzer.zOffset;
            e = analyzer.activeExtruder.e - analyzer.activeExtruder.eOffset;
            f = analyzer.f;
            relative = analyzer.relative;
            extr_temp = analyzer.activeExtruder.temperature;
            bed_temp = analyzer.bedTemp;
            // 189 is the collapsed height without the service panel; the service buttons raise it
            // to 260.
            form.Height = 189;
            form.label1.Visible = true;
            // The window is shown with an owner only when hidden, so a repeated call refreshes the
            // saved state without opening it again.
            if (!form.Visible)
                form.Show(frm);
        }

        public void translate()
        {
            Caption               = Trans.T("W_PRINT_PAUSED");
            continue_button.Text  = Trans.T("B_CONTINUE_PRINTING");
        }

        /// <summary>
        /// Runs when the hosted control finishes. A filament change takes two rounds: after the old
        /// filament is removed (IsFilamentRejection), the control is run again with the insert
        /// prompt and the mode becomes IsFilamentEjection. The next completion parks the carriage,
        /// hides the panel and leaves only Continue enabled. Nozzle service finishes in one round
        /// with the same cleanup, and other modes do nothing.
        /// </summary>
        private void nozzle_tempIsReady()
        {
            switch (mode)
            {
                case ServiceMode.IsFilamentEjection:
                    Main.conn.injectManualCommand("G1 X-9.5 Y50 F6000", false);  //перемещение каретки в положение ожидания
                    panel.Controls.Clear();
                    panel.Visible = false;
                    this.Height = 189;
                    fil_change_button.Enabled = false;
                    continue_button.Enabled = true;
                    nozzle_service_button.Enabled = false;
                    mode = ServiceMode.IsIdle;
                    break;
                case ServiceMode.IsFilamentRejection:
                    mode = ServiceMode.IsFilamentEjection;
                    pri.SetText("Вставьте новый пластик, дождитесь появления пластика и нажмите кнопку \"Стоп\".", "Стоп");
                    pri.Execute(false);
                    break;
                case ServiceMode.IsNozzleService:
                    // G91 makes Z50 a move of 50 from the current height, and G90 puts absolute
                    // mode back before the park move.
                    Main.conn.injectManualCommand("G91", false);   //переключиться в относительные координаты
                    Main.conn.injectManualCommand("G1 Z50 F400", false);  // поднять стол
                    Main.conn.injectManualCommand("G90", false);   // переключиться в абсолютные координаты
                    Main.conn.injectManualCommand("G1 X-9.5 Y50 F6000", false);  //перемещение каретки в положение ожидания
                    panel.Controls.Clear();
                    panel.Visible = false;
                    this.Height = 189;
                    fil_change_button.Enabled = false;
                    continue_button.Enabled = true;
                    nozzle_service_button.Enabled = false;
                    mode = ServiceMode.IsIdle;
                    break;
            }
        }

        /// <summary>
        /// With pause_only set, only an SD print is restarted with M24. After a service action, it
        /// first sets the inactivity timeout back to 600 and waits for each saved temperature,
        /// treating anything below 20 as off. For example, bed_temp 0 sends M140 S0, and extr_temp
        /// 210 sends M109 S210, which blocks until that temperature is reached.
        /// </summary>
        private void continue_print()
        {
            GCodeAnalyzer analyzer = Main.conn.analyzer;
            PrinterConnection conn = Main.conn;

            if (!pause_only)
            {
                conn.injectManualCommand("M85 S600", true);  //включить бездействие hotend-a

                if (bed_temp < 20)
                {
                    conn.injectManualCommand("M140 S0", true);  //выключить нагрев стола
                }
                else
                {
                    conn.injectManualCommand("M190 S" + bed_temp.ToString(GCode.format), true);  //включить нагрев стола и ждать до заданной температуры
                }
                if (extr_temp < 20)
                {
                    conn.injectManualCommand("M104 S0", true);  //выключить нагрев hotend-a
                }
                else
                {
                    conn.injectManualCommand("M109 S" + extr_temp.ToString(GCode.format), true);  //нагреть задданый hotend и ждать его нагрева
                }

                conn.injectManualCommand("G91", false);       //переключиться в относительные координаты
                conn.injectManualCommand("G1 Z-49 F400", false);    // перемещение по Z -49
                conn.injectManualCommand("G90", false);       //переключиться в альсолютные координаты
                // E is reset to 0 before G1 E15, so the 15 is measured from here and not from the
                // saved e.
                conn.injectManualCommand("G92 E0", false);  // обнулить шаги экструдера
                conn.injectManualCommand("G1 E15 F400", false);     // выдавить на стол пластик

                conn.injectManualCommand("G1 X-9.5 Y6 F6000", false);
                conn.injectManualCommand("G90", false);       //переключиться в альсолютные координаты

                // XY is restored before Z, each at its own feed rate from the connection. G92 then
                // sets the extruder counter back to the saved e, so later absolute E values in the
                // job carry on from it.
                conn.injectManualCommand("G1 X" + x.ToString(GCode.format) + " Y" + y.ToString(GCode.format) + " F" +
                                    conn.travelFeedRate.ToString(GCode.format), false);   //вернуться в точку останова в плоскости XY
                conn.injectManualCommand("G1 Z" + z.ToString(GCode.format) + " F" + conn.maxZFeedRate.ToString(GCode.format), false);   // вернуться в точку останова по оси Z
                conn.injectManualCommand("G92 E" + e.ToString(GCode.format), false);    // восстановить абсолютный пробег по экструдеру
                // Compares the analyzer's current mode with the one saved in ShowPause and sends
                // G91 or G90 only when they differ.
                if (analyzer.relative != relative)
                {
                    conn.injectManualCommand(relative ? "G91" : "G90", false);	// переключиться в старый режим координат
                }
                // Restores the feed rate saved at pause, so the next move without F uses it.
                conn.injectManualCommand("G1 F" + f.ToString(GCode.format), false);              // установить скорость перемещения
                if (Main.conn.job.isSDprint)
                    conn.injectManualCommand("M24", true);
            }
            else
            {
                if (conn.job.isSDprint)
                    conn.injectManualCommand("M24", true);
            }
        }

        /// <summary>
        /// Re-enables all three buttons for the next pause before resuming. Unsubscribing with a
        /// new delegate removes the one added in ShowPause, because delegates to the same method
        /// and target compare equal.
        /// </summary>
        private void buttonContinuePrinting_Click(object sender, EventArgs e)
        {
            fil_change_button.Enabled = true;
            continue_button.Enabled = true;
            nozzle_service_button.Enabled = true;

            continue_print();

            Main.conn.eventResponse -= new OnResponse(form.analyzeEvent);
            Main.conn.paused = false;
            this.Hide();
        }

        private void CoolPauseInfo_VisibleChanged(object sender, EventArgs e)
        {
            // Centers the window on its owner each time it becomes visible.
            if (Visible && Owner != null)
                Location = new System.Drawing.Point(Owner.Location.X + Owner.Width / 2 - this.Width / 2, Owner.Location.Y + Owner.Height / 2 - this.Height / 2);
        }

        private void CoolPauseInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user becomes a resume and is cancelled, so the single instance stays
            // alive but hidden; like Continue, it enables the buttons for the next pause. Other
            // close reasons, such as an application exit, dispose the nozzle service control.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                fil_change_button.Enabled = true;
                continue_button.Enabled = true;
                nozzle_service_button.Enabled = true;
                continue_print();
                Main.conn.eventResponse -= new OnResponse(form.analyzeEvent);
                Main.conn.paused = false;
                this.Hide();
                e.Cancel = true;
            }
            else
            {
                ns.Dispose();
            }
        }

        private void nozzle_service_button_Click(object sender, EventArgs e)
        {
            mode = ServiceMode.IsNozzleService;
            pause_only = false;
            // The reply to M114 reaches analyzeEvent and replaces x, y, z and e. M85 S1800
            // lengthens the inactivity timeout while the operator works.
            Main.conn.injectManualCommand("M114", true);  //запросить где мы находимся, чтоб запомнить
            Main.conn.injectManualCommand("M85 S1800", true);  //отключить защиту hotend-a

            // The panel geometry and the form height 260 go together, so the panel sits below the
            // buttons inside the enlarged window. All buttons stay disabled until
            // nozzle_tempIsReady enables Continue.
            panel.Controls.Clear();
            panel.Left = 16;
            panel.Top = 161;
            panel.Height = 84;
            panel.Width = 376;
            panel.Visible = true;

            this.Height = 260;
            fil_change_button.Enabled = false;
            continue_button.Enabled = false;
            nozzle_service_button.Enabled = false;

            panel.Controls.Add(ns);
            panel.Controls.SetChildIndex(ns, 0);
            // The nozzle is heated to at least 230: a saved 210 becomes 230, and a saved 245 stays
            // 245.
            if (extr_temp <= 230)
            {
                ns.Execute(230, false, -1);
            }
            else
            {
                ns.Execute((int)extr_temp, false, -1);
            }
        }

        private void CoolPauseInfo_Resize(object sender, EventArgs e)
        {
            // Centers the window on the main window after every size change, including the
            // switches between heights 189 and 260.
            Location = new System.Drawing.Point(Main.main.Location.X + (Main.main.Width - this.Width) / 2, Main.main.Location.Y + (Main.main.Height - this.Height) / 2);
            main_panel.Refresh();
        }

        /// <summary>
        /// Each of X:, Y:, Z: and E: found in a response updates its saved coordinate, and absent
        /// ones keep their value. When a token is present but not a number, float.TryParse writes 0
        /// into the field.
        /// </summary>
        private void analyzeEvent(string res)
        {
            string a = extract(res, "X:");
            if (a != null)
                float.TryParse(a, NumberStyles.Float, GCode.format, out x);
            a = extract(res, "Y:");
            if (a != null)
                float.TryParse(a, NumberStyles.Float, GCode.format, out y);
            a = extract(res, "Z:");
            if (a != null)
                float.TryParse(a, NumberStyles.Float, GCode.format, out z);
            a = extract(res, "E:");
            if (a != null)
                float.TryParse(a, NumberStyles.Float, GCode.format, out e);
        }

        /// <summary>
        /// Returns the text after ident up to the next space or the end of the string, or null if
        /// ident is not found. A match counts only at index 0 or right after a space. For example,
        /// in "ok X:10.00 Y:20.00" with "X:", the match at 3 gives the value "10.00". In "AX:1
        /// X:2", the match after 'A' is skipped, giving "2".
        /// </summary>
        private string extract(string source, string ident)
        {
            int startPos = 0;
            do
            {
                // startPos is 0 only on the first pass, because a match at 0 ends the loop. So the
                // first search starts at 0, and later ones start just past the rejected match.
                startPos = source.IndexOf(ident, startPos == 0 ? startPos : startPos + 1);
                if (startPos < 0)
                    return null;
            } while (startPos > 0 && source[startPos - 1] != ' ');
            int valuestart = startPos + ident.Length;
            int valueend = valuestart;
            while (valueend < source.Length && source[valueend] != ' ') valueend++;
            return source.Substring(valuestart, valueend - valuestart);
        }

        /// <summary>
        /// Same setup as nozzle service, but it hosts PauseRejectInject with the
        /// remove-old-filament prompt. Execute(true) is the first of two rounds; nozzle_tempIsReady
        /// continues with Execute(false).
        /// </summary>
        private void fil_change_button_Click(object sender, EventArgs e)
        {
            mode = ServiceMode.IsFilamentRejection;
            pause_only = false;
            Main.conn.injectManualCommand("M114", true);  //запросить где мы находимся, чтоб запомнить
            Main.conn.injectManualCommand("M85 S1800", true);  //отключить защиту hotend-a

            panel.Controls.Clear();
            panel.Left = 16;
            panel.Top = 161;
            panel.Height = 84;
            panel.Width = 376;
            panel.Visible = true;

            this.Height = 260;
            fil_change_button.Enabled = false;
            continue_button.Enabled = false;
            nozzle_service_button.Enabled = false;

            pri.SetText("Удалите старый пластик и нажмите кнопку \"Далее\".", "Далее");
            panel.Controls.Add(pri);
            panel.Controls.SetChildIndex(pri, 0);
            pri.Execute(true);
        }

    }
}
