/*
 * Printer profiles through the settings dialog, connecting through the Принтер menu,
 * and printing a loaded job on the virtual printer; then the rules the connection rests on:
 * temperature and position answers, the manual command queue draining, a start without a printer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrisaRo.model;
using BrisaRo.view;
using Microsoft.Win32;
using Xunit;
using static BrisaRo.Tests.TestHost;

namespace BrisaRo.Tests
{
    public class PrinterTests
    {
        /// <summary>
        /// Connects Main.conn to a new virtual printer through the menu's handler.
        /// </summary>
        public static VirtualPrinter Connect()
        {
            BrisaRo.Main main = TestHost.Main;
            BrisaRo.Main.conn.Close();
            BrisaRo.Main.conn.port = PrinterConnection.VirtualPort;
            Call(main, "connect_Click");
            Assert.True(BrisaRo.Main.conn.connected);
            return (VirtualPrinter)BrisaRo.Main.conn.link;
        }

        public static List<string> Received(VirtualPrinter printer)
        {
            // A snapshot copied under the list's own lock, so the test never reads the list while
            // the printer side adds to it.
            lock (printer.received) return printer.received.ToList();
        }

        [Fact]
        public void ProfilesAreAddedSelectedAndKept()
        {
            BrisaRo.Main main = TestHost.Main;
            // Closed first because choosing a profile sets conn.port.
            BrisaRo.Main.conn.Close();
            // The main window keeps the program's key open, so only the profiles' part is cleaned.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Renvera 3D\printer", false);
            main.garrotroKey.DeleteValue("currentPrinter", false);
            using (CoolFormPrinterSettings f = new CoolFormPrinterSettings())
            {
                ComboBox port = (ComboBox)f.Controls.Find("comboPort", true)[0];
                // With the profiles' registry subkey deleted, the printer combo starts empty.
                Assert.Empty(f.comboPrinter.Items);
                f.comboPrinter.Text = "Первый";
                port.Text = "/dev/ttyUSB0";
                // Each OK saves a profile under the combo's text with the typed port; the profile
                // saved last sets the connection's port.
                Call(f, "buttonOK_Click");
                f.comboPrinter.Text = "Второй";
                port.Text = PrinterConnection.VirtualPort;
                Call(f, "buttonOK_Click");
                Assert.Equal(PrinterConnection.VirtualPort, BrisaRo.Main.conn.port);
                // Choosing a profile loads its port into Main.conn and stores its name as
                // currentPrinter under the program's key.
                f.comboPrinter.SelectedIndex = f.comboPrinter.Items.IndexOf("Первый");
                Assert.Equal("/dev/ttyUSB0", BrisaRo.Main.conn.port);
                Assert.Equal("Первый", Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Renvera 3D").GetValue("currentPrinter"));
                // The port list rebuilt on dropdown includes the virtual port.
                Call(f, "comboPort_DropDown");
                Assert.Contains(PrinterConnection.VirtualPort, port.Items.Cast<string>());
                // Deleting a name never saved, or none, removes nothing; deleting a profile does.
                foreach (string name in new[] { "Третий", "", "Второй" })
                {
                    f.comboPrinter.Text = name;
                    // Each delete asks for confirmation; the message box gets Yes, so only the
                    // handler's own checks decide what is removed.
                    SlicingTests.WhenShown(m => m.GetType().Name == "MessageBoxForm", m => m.DialogResult = DialogResult.Yes);
                    Call(f, "buttonDelete_Click");
                }
                Assert.Equal(new[] { "Первый" }, f.comboPrinter.Items.Cast<string>());
                // The deleted profile's registry subkey is gone and the remaining one is still
                // there.
                Assert.Equal(new[] { true, false }, new[] { "Первый", "Второй" }.Select(n => f.printerKey.OpenSubKey(n) != null));
            }
        }

        [Fact]
        public void ConnectFollowsTheMenu()
        {
            BrisaRo.Main main = TestHost.Main;
            Connect();
            ToolStripMenuItem printer = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Принтер");
            // The menu entry's text changes after connecting; WaitFor polls because the change may
            // come later.
            Assert.True(TestHost.WaitFor(() => printer.DropDownItems.Cast<ToolStripItem>().Any(i => i.Text == "Отключить")));
            // The same handler disconnects when a connection is open.
            Call(main, "connect_Click");
            Assert.False(BrisaRo.Main.conn.connected);
        }

        [Fact]
        public void PrintSendsEveryLineInOrder()
        {
            string path = JobFileTests.WriteJob("job_print", 15);
            JobFileTests.Load(path);
            VirtualPrinter printer = Connect();
            // With the job loaded and the printer connected, the editor's button2 must be enabled.
            Assert.True(TestHost.Main.editor.button2.Enabled);
            TestHost.Main.StartPrintJob();
            // Expected lines are each file line's GCode text, leaving out lines whose text is
            // empty.
            List<string> expected = File.ReadAllLines(path).Select(l => new GCode(l).text).Where(t => t.Length > 0).ToList();
            Assert.True(TestHost.WaitFor(() => BrisaRo.Main.conn.job.mode == (int)Garrotro.jobmodes.finished));
            // Only the tail is compared, since the printer may have received lines before the job
            // began.
            Assert.Equal(expected, Received(printer).Skip(Received(printer).Count - expected.Count));
        }

        [Fact]
        public void TemperatureAndPositionAnswersReachTheAnalyzer()
        {
            Connect();
            PrinterConnection conn = BrisaRo.Main.conn;
            ((VirtualPrinter)conn.link).heatRate = 1000;
            conn.injectManualCommand("G28", true);
            conn.injectManualCommand("G1 X12.5 Y7 Z3", false);
            conn.injectManualCommand("M109 S210", true);
            conn.injectManualCommand("M190 S60", true);
            conn.injectManualCommand("M114", true);
            conn.injectManualCommand("M105", true);
            // An empty queue means every injected command has been sent; by then the analyzer
            // holds the G1 position and the M109 and M190 targets.
            Assert.True(TestHost.WaitFor(() => conn.injectCommands.Count == 0));
            Assert.Equal(new[] { 12.5f, 7f, 3f }, new[] { conn.analyzer.x, conn.analyzer.y, conn.analyzer.z });
            Assert.Equal(210f, conn.analyzer.activeExtruder.temperature);
            Assert.Equal(60f, conn.analyzer.bedTemp);
        }

        [Fact]
        public void StartWithoutPrinterFails()
        {
            JobFileTests.Load(JobFileTests.WriteJob("job_nostart", 3));
            // Loading the job comes first; closing the connection afterwards leaves it with no
            // printer.
            BrisaRo.Main.conn.Close();
            TestHost.Main.StartPrintJob();
            // The job goes to start_failed, button2 is disabled, and a manual command is dropped
            // instead of queued.
            Assert.Equal((int)Garrotro.jobmodes.start_failed, BrisaRo.Main.conn.job.mode);
            Assert.False(TestHost.Main.editor.button2.Enabled);
            BrisaRo.Main.conn.injectManualCommand("G28", true);
            Assert.Empty(BrisaRo.Main.conn.injectCommands);
        }
    }
}
