/*
 * Against the virtual printer: each step of the service form reaches the printer in
 * order (the heating wait ends when the printer reports the target), and a pause with a filament
 * change resumes with the saved position and temperatures. Then the rules they rest on:
 * CoolPauseInfo.extract, closing a busy form, the Cube form's homing after an unload. Buttons are
 * pressed through their OnClick; modal dialogs and stop buttons inside the steps' loops are
 * pressed from a timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrisaRo.model;
using BrisaRo.view;
using BrisaRo.view.utils;
using Xunit;
using static BrisaRo.Tests.TestHost;

namespace BrisaRo.Tests
{
    public class ServiceTests
    {
        private static VirtualPrinter Connect(float heatRate)
        {
            // A low rate makes heating waits last long enough for the test to act during them; a
            // high one ends them quickly.
            VirtualPrinter vp = PrinterTests.Connect();
            vp.heatRate = heatRate;
            return vp;
        }

        /// <summary>
        /// The lines the printer received from index from on, without the temperature requests.
        /// </summary>
        private static List<string> Sent(VirtualPrinter vp, int from = 0)
        {
            // Temperature requests are left out so the order checks don't depend on how many were
            // polled in between.
            return PrinterTests.Received(vp).Skip(from).Where(l => l != "M105").ToList();
        }

        /// <summary>
        /// Searches each expected line from the index where the previous one was found, so other
        /// lines may come between them; in sent [A, M105, B, A], the lines A, B are found at 0 and
        /// 2.
        /// </summary>
        private static void AssertInOrder(List<string> sent, params string[] lines)
        {
            int i = 0;
            foreach (string l in lines)
            {
                i = sent.IndexOf(l, i);
                Assert.True(i >= 0, "missing, or out of order: " + l);
            }
        }

        private static void Press(Control c)
        {
            // OnClick is protected and is reached by reflection; it raises Click as a real press
            // would.
            typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static void Press(Control parent, string text)
        {
            // Only direct children are searched, by their Text.
            Press(parent.Controls.Cast<Control>().First(c => c.Text == text));
        }

        /// <summary>
        /// Runs act once condition holds, checked by a timer (so also inside dialogs and loops).
        /// </summary>
        private static void When(Func<bool> condition, Action act)
        {
            // A Windows Forms timer ticks on the UI thread, also while a modal dialog or a
            // handler's own message loop runs, and that is how the test reaches inside them.
            Timer t = new Timer();
            t.Interval = 20;
            t.Tick += (s, e) =>
            {
                if (!condition())
                    return;
                // Disposed before act, so it can't tick again while act runs a modal loop of its
                // own.
                t.Dispose();
                act();
            };
            t.Start();
        }

        /// <summary>
        /// Answers the next material dialog: second picks abs, otherwise pla, then presses ok; it
        /// must be armed before the press that opens the dialog.
        /// </summary>
        private static void ChooseInDialog(bool second)
        {
            When(() => Application.OpenForms.OfType<CoolABS_PLAForm>().Any(), () =>
            {
                CoolABS_PLAForm d = Application.OpenForms.OfType<CoolABS_PLAForm>().First();
                Get<RadioButton>(d, second ? "abs" : "pla").Checked = true;
                Press(d.Controls.Find("ok", true)[0]);
            });
        }

        [Fact]
        public void ServiceFormStepsReachThePrinterInOrder()
        {
            // A rate of 200 makes the nozzle wait long enough for several temperature polls.
            VirtualPrinter vp = Connect(200);
            using (CoolServiceForm f = new CoolServiceForm())
            {
                f.Show(TestHost.Main);
                Panel panel = Get<Panel>(f, "panel");
                Button inj = Get<Button>(f, "inj_button");
                NozzleService ns = Get<NozzleService>(f, "ns");
                // Nozzle service: heat with the step's own button, wait, park, clean, heater off.
                Press(Get<Button>(f, "nozzle_button"));
                Press(ns, "Нагреть");
                EndNozzleService ens = Get<EndNozzleService>(f, "ens");
                // The heating step ends when the panel changes to the next step.
                Assert.True(TestHost.WaitFor(() => panel.Controls.Contains(ens)));
                // At least 229 against the 230 target.
                Assert.True(BrisaRo.Main.conn.analyzer.activeExtruder.currentTemperature >= 229);
                // Locked because the printer side fills the list; two or more M105 between M104
                // S230 and G28 Z show the step waited by polling the temperature.
                lock (vp.received)
                    Assert.True(vp.received.SkipWhile(l => l != "M104 S230").TakeWhile(l => l != "G28 Z").Count(l => l == "M105") >= 2);
                Press(ens, "Готово");
                AssertInOrder(Sent(vp), "M104 S230", "G28 Z", "G90", "G21", "G1 Z150 F400", "G1 X100 Y100 F6000", "M104 S0");
                // The buttons are enabled again once the step is done.
                Assert.True(inj.Enabled);
                // Loading: fed until Стоп.
                int mark = vp.received.Count;
                EjectFilament ef = Get<EjectFilament>(f, "ef");
                // The Стоп press is armed before starting, because the feed runs inside the
                // handlers and only the timer can reach it there.
                When(() => Sent(vp, mark).Contains("G1 E3 F120"), () => Press(ef, "Стоп"));
                Press(inj);
                Press(ns, "Нагреть");
                Assert.True(TestHost.WaitFor(() => inj.Enabled));
                // The feed steps E0, E3 and so on, with G92 E0 resetting the extruder before the
                // move and again at the end.
                AssertInOrder(Sent(vp, mark), "M104 S230", "G28 Z", "G92 E0", "G1 Z50 F400", "G1 X150 F6000", "G1 E0 F120", "G1 E3 F120", "G92 E0", "M104 S0");
                // Z correction: down twice, up once, save; the printer keeps the offset and reports it.
                mark = vp.received.Count;
                ZoffsetCorrection zoc = Get<ZoffsetCorrection>(f, "zoc");
                Press(Get<Button>(f, "z_button"));
                Press(ns, "Нагреть");
                // The wait also needs the queue to drain, so the jogs come after the move to X97
                // Y97 Z0.5.
                Assert.True(TestHost.WaitFor(() => panel.Controls.Contains(zoc) && BrisaRo.Main.conn.injectCommands.Count == 0));
                Press(zoc, "Вниз");
                Press(zoc, "Вниз");
                Press(zoc, "Вверх");
                Press(zoc, "Сохранить");
                Assert.True(TestHost.WaitFor(() => BrisaRo.Main.conn.injectCommands.Count == 0));
                // Each jog runs in relative mode between G91 and G90; -0.05 - 0.05 + 0.05 gives
                // -0.05, which M851 sets and M500 stores.
                AssertInOrder(Sent(vp, mark), "M503", "G28 Z", "G1 X97 Y97 F6000", "G1 Z0.5 F400", "G91", "G1 Z-0.05 F100", "G90",
                    "G1 Z-0.05 F100", "G1 Z0.05 F100", "M851 Z-0.05", "M500", "M503", "M104 S0");
                // The label shows the offset read back after the second M503.
                Assert.True(TestHost.WaitFor(() => zoc.Controls.Cast<Control>().Any(c => c.Text == "Смещение оси Z: -0.05 мм")));
                // Unloading ABS (row 1): 130 degrees, then 100 one-unit steps back.
                mark = vp.received.Count;
                // Armed before the press, since the dialog opens modally inside the handler.
                ChooseInDialog(true);
                Press(Get<Button>(f, "rej_button"));
                Press(ns, "Нагреть");
                Assert.True(TestHost.WaitFor(() => inj.Enabled));
                // A 50-unit retraction first, then the positions E0 through E-99, which are the
                // 100 steps.
                AssertInOrder(Sent(vp, mark), "G28 Z", "M104 S130", "G1 E-50 F400", "G1 E0 F400", "G1 E-99 F400", "M104 S0");
                // Manual control: the borrowed print panel jogs and heats.
                mark = vp.received.Count;
                Press(Get<Button>(f, "test_button"));
                // The main window's print panel is moved into the service form's panel.
                Assert.Same(panel, TestHost.Main.printPanel.Parent);
                // The Y+ arrow sends a relative 10 mm move, and the switch sends M104 S200.
                Press(TestHost.Main.printPanel.Controls.OfType<ArrowButton>().First(a => a.Axis == "Y" && a.Sign > 0));
                Press(TestHost.Main.printPanel.Controls.OfType<SwitchButton>().First());
                // Firmware update from the address in the settings (a local file here).
                string fw = Path.Combine(Path.GetTempPath(), "fw-2.1.hex");
                File.WriteAllText(fw, ":10000000AABB\n:00000001FF\n");
                Press(Get<Button>(f, "PO_update_button"));
                FirmwareUpdate fu = Get<FirmwareUpdate>(f, "fu");
                // A file URI, so the download needs no network.
                Get<TextBox>(fu, "address").Text = new Uri(fw).AbsoluteUri;
                Press(fu, "Из интернета");
                Label version = Get<Label>(fu, "version");
                Assert.True(TestHost.WaitFor(() => version.Text == "Версия ПО принтера: fw-2.1"), version.Text);
                // The upload sends the file name with M28, the hex lines, M29, then M997 and M115;
                // the version label changes after the printer answers M115.
                AssertInOrder(Sent(vp, mark), "G91", "G1 Y10 F6000", "G90", "M104 S200", "M28 fw-2.1.hex", ":10000000AABB", ":00000001FF", "M29", "M997", "M115");
                // The address used is stored as firmwareUrl under the program's key.
                Assert.Equal(new Uri(fw).AbsoluteUri, TestHost.Main.garrotroKey.GetValue("firmwareUrl"));
                f.Close();
            }
        }
    
        [Fact]
        public void PauseWithFilamentChangeResumesAtTheSavedPoint()
        {
            VirtualPrinter vp = Connect(1000);
            // The job waits for the bed (M190) after the first extrusion; the printer's saved
            // position at that point is X15 Y20 Z0.3 with E2.
            string[] job = { "M104 S200", "G28", "G90", "G1 X10 Y20 Z0.3 F1200", "G1 X15 E2", "M190 S60", "G1 X30 Y40 E5" };
            Assert.True(BrisaRo.Main.conn.StartJob(job.Select(l => new GCodeShort(l)).ToList()));
            Assert.True(TestHost.WaitFor(() => Sent(vp).Contains("G1 X15 E2")));
            // Slow heating keeps the job inside M190 when the pause is requested.
            vp.heatRate = 20;
            Assert.True(TestHost.WaitFor(() => Sent(vp).Contains("M190 S60")));
            TestHost.Main.Pause();
            // Fast heating again, so M190 ends while the job is paused.
            vp.heatRate = 1000;
            // CoolPauseInfo keeps its instance in a static field named form.
            CoolPauseInfo pause = Get<CoolPauseInfo>(typeof(CoolPauseInfo), "form");
            Assert.True(pause.Visible && BrisaRo.Main.conn.paused);
            // An injected line goes out once the job's M190 is done; the job's next line does not.
            BrisaRo.Main.conn.injectManualCommand("M105", true);
            Assert.True(TestHost.WaitFor(() => BrisaRo.Main.conn.injectCommands.Count == 0));
            // The sender gets time to move on; the job's next line must still be held back.
            System.Threading.Thread.Sleep(300);
            Assert.DoesNotContain("G1 X30 Y40 E5", Sent(vp));
            // Filament change: the old one is pulled back, Далее, the new one is fed until Стоп.
            int mark = vp.received.Count;
            PauseRejectInject pri = Get<PauseRejectInject>(pause, "pri");
            Press(Get<Button>(pause, "fil_change_button"));
            When(() => Sent(vp, mark).Contains("G1 E3 F120"), () => Press(pri, "Стоп"));
            Press(pri, "Далее");
            Assert.True(Get<Button>(pause, "continue_button").Enabled);
            Press(Get<Button>(pause, "continue_button"));
            Assert.True(TestHost.WaitFor(() => BrisaRo.Main.conn.job.mode == (int)Garrotro.jobmodes.finished));
            // The resume order: M114 reads the position, the head parks, the old filament is
            // retracted and the new one fed, the head moves aside, the bed and nozzle reheat to
            // the job's targets, the head returns to X15 Y20 and then Z0.3, G92 E2 restores the
            // extruder, F1200 restores the feed rate, then the held line is sent.
            AssertInOrder(Sent(vp, mark), "M114", "G1 Z50 F400", "G1 X100 Y0 F6000", "G1 E-59 F400", "G1 E0 F120", "G1 E3 F120",
                "G1 X-9.5 Y50 F6000", "M190 S60", "M109 S200", "G1 X15 Y20 F6000", "G1 Z0.3 F400", "G92 E2", "G1 F1200", "G1 X30 Y40 E5");
            Assert.False(pause.Visible);
        }

        [Fact]
        public void ClosingThePauseAfterAServiceResumesAndOffersTheServicesAgain()
        {
            VirtualPrinter vp = Connect(1000);
            // A pause shown with no job running.
            CoolPauseInfo.ShowPause("", TestHost.Main);
            CoolPauseInfo pause = Get<CoolPauseInfo>(typeof(CoolPauseInfo), "form");
            int mark = vp.received.Count;
            PauseRejectInject pri = Get<PauseRejectInject>(pause, "pri");
            Press(Get<Button>(pause, "fil_change_button"));
            When(() => Sent(vp, mark).Contains("G1 E3 F120"), () => Press(pri, "Стоп"));
            Press(pri, "Далее");
            // Closing hides the form while the feed still ends with G92 E0.
            pause.Close();
            Assert.False(pause.Visible);
            Assert.True(TestHost.WaitFor(() => Sent(vp, mark).Contains("G92 E0")));
            CoolPauseInfo.ShowPause("", TestHost.Main);
            // Shown again, the services are offered once more.
            Assert.True(Get<Button>(pause, "fil_change_button").Enabled && Get<Button>(pause, "nozzle_service_button").Enabled);
            Press(Get<Button>(pause, "continue_button"));
            Assert.False(pause.Visible);
        }

        [Fact]
        public void ExtractTakesTheValueAfterAWholeIdent()
        {
            // Only the access to TestHost.Main matters; the result is unused.
            TestHost.Main.GetType();
            using (CoolPauseInfo f = new CoolPauseInfo())
            {
                // extract is private and is called by reflection.
                Func<string, string, string> extract = (s, id) => (string)typeof(CoolPauseInfo).GetMethod("extract", Any).Invoke(f, new object[] { s, id });
                Assert.Equal("10.00", extract("ok X:10.00 Y:20.00", "X:"));
                Assert.Equal("20.00", extract("ok X:10.00 Y:20.00", "Y:"));
                Assert.Equal("5", extract("X:5 E:1", "X:"));
                // A match must begin a whole ident: in "AX:1 X:2" the X: inside AX: is passed over
                // and 2 is taken.
                Assert.Equal("2", extract("AX:1 X:2", "X:"));
                // No value is found, so the result is null, both when X: appears only inside
                // another ident and when it is absent.
                Assert.Null(extract("AX:1", "X:"));
                Assert.Null(extract("ok T:200.0", "X:"));
            }
        }

        [Fact]
        public void ClosingABusyFormAsksAndTurnsTheHeatersOff()
        {
            VirtualPrinter vp = Connect(1000);
            // No using block, because closing with Yes disposes the form, as the last assertion
            // checks.
            CubeCoolServiceForm f = new CubeCoolServiceForm();
            f.Show(TestHost.Main);
            Press(Get<Button>(f, "z_button"));
            // No keeps the form open and sends no heater-off line; Yes closes and disposes it and
            // turns off both tools with M104 T0 S0 and M104 T1 S0.
            foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                When(() => Application.OpenForms.Cast<Form>().Any(o => o.GetType().Name == "MessageBoxForm"), () =>
                {
                    Form box = Application.OpenForms.Cast<Form>().First(o => o.GetType().Name == "MessageBoxForm");
                    box.DialogResult = answer;
                });
                f.Close();
                Assert.Equal(answer == DialogResult.No, f.Visible);
                Assert.True(TestHost.WaitFor(() => Sent(vp).Contains("M104 T1 S0") == (answer == DialogResult.Yes)));
            }
            AssertInOrder(Sent(vp), "M104 T0 S0", "M104 T1 S0");
            Assert.True(f.IsDisposed);
            // Once manual control was open, closing switches the bed off, though another step
            // followed it.
            int mark = vp.received.Count;
            // A second form, whose closing must send M140 S0 because manual control was opened,
            // though the nozzle step followed it.
            ServiceForm s = new ServiceForm();
            s.Show(TestHost.Main);
            Press(Get<Button>(s, "test_button"));
            Press(Get<Button>(s, "nozzle_button"));
            SlicingTests.WhenShown(o => o.GetType().Name == "MessageBoxForm", o => o.DialogResult = DialogResult.Yes);
            s.Close();
            Assert.True(TestHost.WaitFor(() => Sent(vp, mark).Contains("M140 S0")));
        }

        [Fact]
        public void CubeLoadSkipsHomingOnlyAfterAnUnloadOfTheSameTool()
        {
            VirtualPrinter vp = Connect(1000);
            using (CubeCoolServiceForm f = new CubeCoolServiceForm())
            {
                f.Show(TestHost.Main);
                Button inj = Get<Button>(f, "inj_button");
                // Two rounds: each unloads after choosing abs, then loads with the same choice or
                // with the other one.
                foreach (bool sameTool in new[] { true, false })
                {
                    ChooseInDialog(true);
                    Press(Get<Button>(f, "rej_button"));
                    Assert.True(TestHost.WaitFor(() => inj.Enabled && Sent(vp).Contains("G1 E-99 F400")));
                    int mark = vp.received.Count;
                    ChooseInDialog(sameTool);
                    // On this form the feed is stopped once it reaches G1 E2 F120.
                    When(() => Sent(vp, mark).Contains("G1 E2 F120"), () => Press(Get<EjectFilament>(f, "ef"), "Стоп"));
                    Press(inj);
                    Assert.True(TestHost.WaitFor(() => inj.Enabled));
                    // Homing and the T0 selection are skipped only when the load follows an unload
                    // with the same choice.
                    Assert.Equal(!sameTool, Sent(vp, mark).Contains("G28 Z"));
                    Assert.Equal(!sameTool, Sent(vp, mark).Contains("T0"));
                    // Cleared under the lock, so the next round's checks see only its own lines.
                    lock (vp.received)
                        vp.received.Clear();
                }
                f.Close();
            }
        }
    }
}
