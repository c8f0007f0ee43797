/*
 * Slicing with one and two nozzles through the dialogs' own OK buttons, Slic3r really run
 * on a small cube, and the plastics dialog; then the rules the slicing rests on: the command line
 * by nozzle and layer row, support and cooling by plastic, start.ini/end.ini, the two-nozzle roles,
 * the refusals, the settings kept in the registry, and that a stopped run loads nothing. The
 * program's folder is the test host's, so the tests first put there what the build ships.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using BrisaRo.model;
using BrisaRo.view;
using Xunit;
using static BrisaRo.Tests.TestHost;

namespace BrisaRo.Tests
{
    /// <summary>
    /// Each test drives the slicing dialogs against the one shared main window and writes the same
    /// files and registry keys, so they depend on TestHost switching off parallel test runs.
    /// </summary>
    public class SlicingTests
    {
        /// <summary>
        /// The folder whose config.ini, start.ini, end.ini and composition.plg the assertions read,
        /// and the working directory that the relative paths on the Slic3r command line resolve
        /// against.
        /// </summary>
        static readonly string prog = Application.StartupPath;
        /// <summary>
        /// Unlike TestHost.Any this leaves out Static, so Set reaches instance fields only.
        /// </summary>
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit builds a new instance for every test, so this setup runs before each one.
        /// </summary>
        public SlicingTests()
        {
            // The build output folder, which holds the shipped slic3r.pl and config.ini.
            string built = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(prog, "Slic3r"));
            Directory.CreateDirectory(Path.Combine(prog, "Temp"));
            // Copies only when the build folder and the program folder differ; when they are the
            // same folder the shipped files are already in place.
            if (Path.GetFullPath(built).TrimEnd('/') != Path.GetFullPath(prog).TrimEnd('/'))
            {
                // Overwrite is on, so a repeated run replaces the copies from the previous run.
                File.Copy(Path.Combine(built, "Slic3r", "slic3r.pl"), Path.Combine(prog, "Slic3r", "slic3r.pl"), true);
                File.Copy(Path.Combine(built, "config.ini"), Path.Combine(prog, "config.ini"), true);
            }
            // The expected command line uses bare names such as "config.ini" and
            // "composition.plg", which only resolve when the working directory is the program
            // folder.
            Directory.SetCurrentDirectory(prog);
            // Passing false means a missing key is not an error; deleting it keeps settings that
            // FormToReg saved in one test from reaching the next.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Renvera 3D\Slicer", false);
            TestHost.Main.GCodeSaved = true;
        }

        static void Set(object o, string name, object value)
        {
            // GetField returns null when no field has that name, so a misspelt name fails here
            // with a NullReferenceException.
            o.GetType().GetField(name, all).SetValue(o, value);
        }

        /// <summary>
        /// Runs act on the first shown form that match accepts, from a timer, for modal dialogs.
        /// </summary>
        internal static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // ShowDialog blocks the test until the dialog closes, so the action has to come from a
            // timer, whose ticks run inside the dialog's own message loop.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // Hidden forms may still be listed in OpenForms, so only visible ones count.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f == null) return;
                // The timer is disposed before act runs, so further ticks cannot run act a second
                // time while it is still working.
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>
        /// What the composer tells of a 20 mm cube at (x, 50) on the bed, printed by nozzle code.
        /// </summary>
        static STLInfo Info(string file, int code = 1, float x = 40)
        {
            // With the default x = 40 the box spans 40 to 60 in X and 50 to 70 in Y, so its centre
            // is 50,60, the --print-center that the one-nozzle command line is expected to end
            // with.
            return new STLInfo { dir = file, xMin = x, yMin = 50, xMax = x + 20, yMax = 70, Width = 20, Depth = 20, ExtruderCode = code };
        }

        /// <summary>
        /// Puts one 20 mm cube for that nozzle in the main window's composer, as opening its STL
        /// does; its sparse infill is wider than the smallest area filled solid.
        /// </summary>
        static void Compose(int extruder)
        {
            // The extruder is set on the model that AddSTL returns, after the model has been
            // added.
            ModelTests.EmptyComposer().AddSTL(ModelTests.Box("slice", 20, 20, 20, false)).extruder = extruder;
        }

        static string[] TreeTexts()
        {
            // The search includes child controls, and [0] takes the first match.
            TreeView tree = (TreeView)TestHost.Main.editor.Controls.Find("ParamsTree", true)[0];
            // The delegate is declared first and assigned on the next line so that the lambda can
            // call itself on each node's children.
            Func<TreeNodeCollection, string[]> texts = null;
            // Depth first: each node's text comes before the texts of its children.
            texts = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(texts(n.Nodes))).ToArray();
            return texts(tree.Nodes);
        }

        /// <summary>
        /// Picks the plastic of that name in the combo box of that name, on the dialog d.
        /// </summary>
        static void Pick(Form d, string box, string name)
        {
            ComboBox b = Get<ComboBox>(d, box);
            // IndexOf gives -1 for a name that is not listed, and SelectedIndex -1 clears the
            // selection instead of throwing.
            b.SelectedIndex = b.Items.IndexOf(name);
        }

        /// <summary>
        /// Presses the dialog's OK, reads the command line it started Slic3r with, then stops the
        /// run with the progress window's cancel button: the window closes and nothing is loaded.
        /// </summary>
        static string StartAndStop(Form d)
        {
            // The dual-nozzle dialog writes into Temp and the single-nozzle dialog into the
            // program folder; the file must not exist after the cancel.
            string output = Path.Combine(prog, d is CoolSTLSlicerDual ? "Temp" : "", "composition.plg");
            Call(d, "buttonOK_Click");
            // The arguments are read right after OK, while the process object still holds them and
            // before the run is cancelled.
            string args = Get<System.Diagnostics.Process>(d, "procConvert").StartInfo.Arguments;
            CoolInfoForm info = Get<CoolInfoForm>(d, "info");
            Call(info, "cancel_button_Click");
            Assert.True(TestHost.WaitFor(() => info.IsDisposed));
            // A condition that never holds just pumps messages for about 300 ms, giving a late
            // finish the chance to load something before the check that nothing was loaded.
            TestHost.WaitFor(() => false, 300);
            Assert.Empty(TestHost.Main.editor.getContentArray());
            Assert.False(File.Exists(output));
            return args;
        }

        /// <summary>
        /// The name may include a subfolder, as in "Temp/config.ini".
        /// </summary>
        static string Ini(string name)
        {
            return File.ReadAllText(Path.Combine(prog, name));
        }

        [Fact]
        public void OneNozzleSlicesTheCompositionIntoTheEditor()
        {
            // Slic3r is really run here, so the test waits up to a minute for the G-code.
            BrisaRo.Main main = TestHost.Main;
            VirtualPrinter printer = PrinterTests.Connect();
            printer.heatRate = 1000;
            Compose(1);
            // The handler is registered before SliceModels, because that call shows the dialog
            // modally and returns only once the dialog has closed.
            WhenShown(f => f is CoolSTLSlicer, d =>
            {
                Pick(d, "filament_Box", "PLA");
                // Ticking start-after-slicing makes the program start the print on the connected
                // virtual printer, which is where the M109 S210 asserted below comes from.
                Get<CoolInfoForm>(d, "info").checkStartBoxAfterSlicing.Checked = true;
                Call(d, "buttonOK_Click");
            });
            main.SliceModels(false);
            // More than 100 lines in the editor is the sign that the sliced G-code was loaded.
            Assert.True(TestHost.WaitFor(() => main.editor.getContentArray().Count > 100, 60000));
            Assert.Equal(main.basicTitle + " - composition", main.Title);
            string[] tree = TreeTexts();
            Assert.Contains("Пластик «PLA»", tree);
            Assert.Contains(tree, s => s.StartsWith("Стоимость пластика «"));
            // The single-nozzle G-code carries "; H1_0.30" within its first five lines.
            Assert.Contains("; H1_0.30", File.ReadLines(Path.Combine(prog, "composition.plg")).Take(5));
            // Pressing OK saved the chosen plastic under the Slicer key, which the constructor
            // cleared before the test.
            Assert.Equal("PLA", Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Renvera 3D\Slicer").GetValue("filament"));
            Assert.True(TestHost.WaitFor(() => PrinterTests.Received(printer).Contains("M109 S210")));
            // Closing the connection keeps later tests from talking to this virtual printer.
            BrisaRo.Main.conn.Close();
        }

        [Fact]
        public void TwoNozzlesSliceTheCompositionIntoTheEditor()
        {
            BrisaRo.Main main = TestHost.Main;
            Compose(1);
            WhenShown(f => f is CoolSTLSlicerDual, d =>
            {
                Pick(d, "filament1_Box", "PLA");
                Pick(d, "filament2_Box", "PLA");
                Get<CheckBox>(d, "infill_2").Checked = true;
                Call(d, "buttonOK_Click");
            });
            // true opens the two-nozzle dialog, whose output goes to Temp.
            main.SliceModels(true);
            Assert.True(TestHost.WaitFor(() => main.editor.getContentArray().Count > 100, 60000));
            string[] gcode = File.ReadAllLines(Path.Combine(prog, "Temp", "composition.plg"));
            // Both nozzle sizes are joined with '&' in the header line.
            Assert.Contains("; H1_0.30&0.30", gcode);
            Assert.Contains("T11 I1 S1 R1 P20", gcode);
            Assert.Contains("Пластик «PLA»", TreeTexts());
        }

        [Fact]
        public void PlasticsAreAddedEditedAndDeletedAndTheSlicerListFollows()
        {
            BrisaRo.Main main = TestHost.Main;
            // With the Filaments key gone, a new FilamentList holds only ABS and PLA, as the next
            // assertion checks.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Renvera 3D\Filaments", false);
            main.filament_list = new FilamentList();
            Assert.Equal(new[] { "ABS", "PLA" }, new FilamentList().Select(f => f.Name));
            CoolSTLSlicer slicer = new CoolSTLSlicer(Path.Combine(prog, "composition.amf"), Info(Path.Combine(prog, "composition.amf")));
            ComboBox box = Get<ComboBox>(slicer, "filament_Box");
            // The first save adds the new plastic, and the second save after the temperature
            // change updates that same entry.
            WhenShown(f => f is CoolFilamentForm, f =>
            {
                Call(f, "new_button_Click");
                Get<TextBox>(f, "name_box").Text = "PETG Синий";
                Get<ComboBox>(f, "type_box").SelectedIndex = (int)FilamentType.ftPCABS;
                Get<NumericUpDown>(f, "price").Value = 2100;
                Call(f, "save_button_Click");
                Get<NumericUpDown>(f, "extr_temp0").Value = 245;
                Call(f, "save_button_Click");
                Call(f, "new_button_Click");
                // A second plastic named PLA is refused, and the error label names the duplicate.
                Get<TextBox>(f, "name_box").Text = "PLA";
                Call(f, "save_button_Click");
                Assert.Equal("Пластик «PLA» уже есть.", Get<Label>(f, "error_label").Text);
                // Selecting PETG Синий before closing is what makes the slicer's box show it
                // afterwards.
                Get<ListBox>(f, "filaments").SelectedItem = "PETG Синий";
                f.Close();
            });
            // This handler opens the plastics dialog modally; the WhenShown actions run inside it.
            Call(slicer, "commonButton2_Click");
            Assert.Equal(new[] { "ABS", "PETG Синий", "PLA" }, box.Items.Cast<string>());
            Assert.Equal("PETG Синий", box.Text);
            Filament kept = new FilamentList().GetFilament("PETG Синий");
            // Boxed values compare by type as well as by value, so 245 must be an int and 2100f a
            // float to match ExtrTemp0 and Price.
            Assert.Equal(new object[] { FilamentType.ftPCABS, 245, 2100f }, new object[] { kept.FType, kept.ExtrTemp0, kept.Price });
            WhenShown(f => f is CoolFilamentForm, f =>
            {
                Call(f, "delete_button_Click");
                f.Close();
            });
            Call(slicer, "commonButton2_Click");
            Assert.Equal(new[] { "ABS", "PLA" }, box.Items.Cast<string>());
            // After the delete, GetFilament still returns an object for that name, with type
            // ftNone.
            Assert.Equal(FilamentType.ftNone, new FilamentList().GetFilament("PETG Синий").FType);
            slicer.Dispose();
        }

        [Fact]
        public void OneNozzleCommandLineFollowsNozzleAndLayerRow()
        {
            string file = Path.Combine(prog, "composition.amf");
            // nozzle, row, then layer, first layer, width, top width, solid layers, infill every, perimeters
            foreach (string c in new[] { "0.15 0 0.05 0.10 0.20 0.20 20 2 5", "0.15 1 0.10 0.15 0.20 0.20 10 1 5", "0.15 2 0.15 0.15 0.27 0.27 7 1 4",
                "0.30 2 0.15 0.15 0.27 0.27 7 1 4", "0.30 3 0.20 0.20 0.36 0.30 5 1 3", "0.30 4 0.25 0.25 0.45 0.30 4 1 2" })
            {
                // v[1] is only cast to the layer row; the other fields go into the expected string
                // by index, so {6} (solid layers) fills both the top and bottom counts. The first
                // row gives nozzle 0.15, first layer 0.10, layer 0.05, widths 0.20, 20 solid
                // layers and infill every 2 layers.
                string[] v = c.Split(' ');
                CoolSTLSlicer d = new CoolSTLSlicer(file, Info(file));
                Get<RadioButton>(d, v[0] == "0.15" ? "nozzle0_15" : "nozzle0_30").Checked = true;
                Set(d, "lprops", new LayerProps { is_default = false, height = (LayerHeight)byte.Parse(v[1]) });
                string args = StartAndStop(d);
                Assert.Contains(string.Format("--load \"config.ini\" --nozzle-diameter {0} --first-layer-height {3} --first-layer-extrusion-width {4} --layer-height {2}" +
                    " --extrusion-width {4} --top-infill-extrusion-width {5} --top-solid-layers {6} --bottom-solid-layers {6} --infill-every-layers {7}", v), args);
                // --perimeters is checked on its own because it does not sit next to the other
                // options in the arguments.
                Assert.Contains(" --perimeters " + v[8] + " ", args);
                Assert.EndsWith(" --print-center 50,60 -o \"composition.plg\" \"composition.amf\"", args);
                d.Dispose();
            }
        }

        [Fact]
        public void OneNozzleSupportCoolingAndStartEndCodeFollowSettingsAndPlastic()
        {
            string file = Path.Combine(prog, "composition.amf");
            CoolSTLSlicer d = new CoolSTLSlicer(file, Info(file));
            Pick(d, "filament_Box", "PLA");
            Get<CheckBox>(d, "support").Checked = Get<CheckBox>(d, "cool").Checked = true;
            Set(d, "support_params", new Support { is_default = false, overhang = 30, pattern_angle = 45, support_interval = 2.5f });
            Get<BrisaRo.view.utils.MyProgressBar>(d, "bed_stop").Value = 0;
            string args = StartAndStop(d);
            // The spacing 2.5f is written with two decimals, as 2.50.
            Assert.Contains(" --support_material --support-material-threshold 30 --support-material-angle 45 --support-material-spacing 2.50", args);
            // PLA runs the fan at 100; ABS in the second run gets 50.
            Assert.Contains(" --cooling --fan_always_on --min-fan-speed 100 --max-fan-speed 100 --bridge-fan-speed 100", args);
            // The bracketed placeholders stay in start.ini as they are, and the only temperature
            // written out is M104 S200.
            Assert.Equal("M107\nM85 S600\nM104 S200\nM190 S[first_layer_bed_temperature]\nM109 S[first_layer_temperature]\nG28\nG90\nG1 X20 Y0 F10000", Ini("start.ini"));
            Assert.Equal("M140 S0\nM104 S0\nG1 X0 Y190 F10000.0\nG91\nG1 Z50 F400\nG90\nM214 X3 Y1 Z3", Ini("end.ini"));

            d = new CoolSTLSlicer(file, Info(file, 1, 0));
            Pick(d, "filament_Box", "ABS");
            Get<CheckBox>(d, "support").Checked = Get<CheckBox>(d, "cool").Checked = true;
            // With default support, --support_material is followed straight by --cooling, with no
            // threshold, angle or spacing options.
            Set(d, "support_params", new Support { is_default = true });
            Get<BrisaRo.view.utils.MyProgressBar>(d, "bed_stop").Value = 5;
            args = StartAndStop(d);
            Assert.Contains(" --support_material --cooling --fan_always_on --min-fan-speed 50 --max-fan-speed 50 --bridge-fan-speed 50", args);
            // Moving the cube to x = 0 moves the print centre to 100,100.
            Assert.Contains(" --print-center 100,100 ", args);
            Assert.Equal("M85 S300\nM104 S0\nG1 X0 Y190 F10000.0\nG91\nG1 Z50 F400\nG90\nM140 S50\nM214 X3 Y1 Z3", Ini("end.ini"));
            d.Dispose();
        }

        [Fact]
        public void TwoNozzleRolesConfigAndStartEndCodeFollowNozzlesAndPlastics()
        {
            BrisaRo.Main main = TestHost.Main;
            main.filament_list = new FilamentList();
            // The added PVA supplies the M190 S45 and the T1 temperature of 195 in the expected
            // start.ini.
            main.filament_list.Add(new Filament { Name = "PVA", FType = FilamentType.ftPVA, ExtrTemp0 = 195, BedTemp0 = 45 });
            string file = Path.Combine(prog, "Temp", "composition.amf");
            CoolSTLSlicerDual d = new CoolSTLSlicerDual(Info(file, 1));
            Pick(d, "filament1_Box", "PLA");
            Pick(d, "filament2_Box", "PVA");
            // Infill and support go to nozzle 2, while perimeters and solid infill stay on nozzle
            // 1.
            Get<CheckBox>(d, "infill_2").Checked = Get<CheckBox>(d, "support_2").Checked = true;
            Get<ComboBox>(d, "bed_stop").SelectedIndex = 3;
            StartAndStop(d);
            string config = Ini("Temp/config.ini");
            foreach (string line in new[] { "infill_extruder = 2", "perimeter_extruder = 1", "solid_infill_extruder = 1", "support_material = 1",
                "support_material_extruder = 2", "nozzle_diameter = 0.30,0.30", "retract_lift = 0.5,0.5", "support_material_contact_distance = 0" })
                Assert.Contains(line + Environment.NewLine, config);
            // The written Temp/config.ini begins with the whole shipped config.ini, followed by
            // the lines checked above.
            Assert.StartsWith(Ini("config.ini"), config);
            Assert.Equal("M107\nM85 S600\nG21\nG90\nM82\nM104 T0 S180\nM104 T1 S150\nM190 S45\nM104 T0 S210\nM104 T1 S195\nM109 T0 S210\nM109 T1 S195\n" +
                "G28\nG90\nT10 I5 S1\nT11 I5 S1\n", Ini("Temp/start.ini"));
            Assert.Equal("T0\nM85 S180\nM104 T0 S0\nM104 T1 S0\nG1 X0 Y190 F10000.0\nG91\nG1 Z50 F400\nG90\nM140 S50\nM214 X3 Y1 Z3", Ini("Temp/end.ini"));
            d.Dispose();

            // With ExtruderCode 2 only nozzle 2 takes part: nozzle_diameter has a single value,
            // and start.ini sets and waits on T1 only.
            d = new CoolSTLSlicerDual(Info(file, 2));
            Pick(d, "filament1_Box", "PLA");
            Pick(d, "filament2_Box", "ABS");
            Get<CheckBox>(d, "infill_2").Checked = true;
            Get<CheckBox>(d, "support_1").Checked = Get<CheckBox>(d, "support_2").Checked = false;
            Get<ComboBox>(d, "bed_stop").SelectedIndex = 0;
            StartAndStop(d);
            config = Ini("Temp/config.ini");
            // The newline in front keeps a key such as "infill_extruder" from matching inside
            // "solid_infill_extruder".
            foreach (string line in new[] { "infill_extruder = 2", "perimeter_extruder = 2", "support_material = 0", "support_material_extruder = 2", "nozzle_diameter = 0.30" })
                Assert.Contains(Environment.NewLine + line + Environment.NewLine, config);
            Assert.Equal("M107\nM85 S600\nG21\nG90\nM82\nM104 T1 S200\nM190 S100\nM109 T1 S240\nG28\nG90\nT11 I5 S1\n", Ini("Temp/start.ini"));
            Assert.StartsWith("T0\nM140 S0\n", Ini("Temp/end.ini"));
            Assert.EndsWith("M140 S50\nM214 X3 Y1 Z3", Ini("Temp/end.ini"));
            d.Dispose();

            // A job on nozzle 2 alone takes its widths and infill count from nozzle 2's type.
            d = new CoolSTLSlicerDual(Info(file, 2));
            Pick(d, "filament1_Box", "PLA");
            Pick(d, "filament2_Box", "PLA");
            Get<RadioButton>(d, "nozzle0_15_1").Checked = Get<RadioButton>(d, "nozzle0_30_2").Checked = true;
            Get<CheckBox>(d, "infill_1").Checked = Get<CheckBox>(d, "support_1").Checked = Get<CheckBox>(d, "support_2").Checked = false;
            Get<CheckBox>(d, "infill_2").Checked = true;
            // With nozzle 2 at 0.30 and layer row 1, the job gets widths of 0.30 and infill every
            // 2 layers, even though nozzle 1 is set to 0.15.
            Get<ComboBox>(d, "layer_height").SelectedIndex = 1;
            StartAndStop(d);
            config = Ini("Temp/config.ini");
            foreach (string line in new[] { "nozzle_diameter = 0.30", "extrusion_width = 0.30", "infill_extrusion_width = 0.30", "infill_every_layers = 2" })
                Assert.Contains(Environment.NewLine + line + Environment.NewLine, config);
            d.Dispose();
        }

        [Fact]
        public void AFailedStartCanBeStartedAgain()
        {
            string script = Path.Combine(prog, "Slic3r", "slic3r.pl");
            string file = Path.Combine(prog, "composition.amf");
            foreach (Form d in new Form[] { new CoolSTLSlicer(file, Info(file)), new CoolSTLSlicerDual(Info(Path.Combine(prog, "Temp", "composition.amf"))) })
            {
                // With the script moved away the start fails, and the message box it shows is
                // closed by the timer.
                File.Move(script, script + ".off");
                WhenShown(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
                try { Call(d, "buttonOK_Click"); }
                finally { File.Move(script + ".off", script); }
                // After the failure procConvert is null, and the same dialog then starts normally.
                Assert.Null(Get<object>(d, "procConvert"));
                Assert.Contains("--load", StartAndStop(d));
                d.Dispose();
            }
        }

        [Fact]
        public void UnknownPlasticAndDissimilarPairStartNothing()
        {
            BrisaRo.Main main = TestHost.Main;
            main.filament_list = new FilamentList();
            // A plastic with only a name has the default type, which the dialog refuses before
            // starting anything.
            main.filament_list.Add(new Filament { Name = "Без типа" });
            string message = null;
            Func<Form, bool> box = f => f.GetType().Name == "MessageBoxForm";
            CoolSTLSlicer single = new CoolSTLSlicer(Path.Combine(prog, "composition.amf"), Info(Path.Combine(prog, "composition.amf")));
            Pick(single, "filament_Box", "Без типа");
            // The message text is read from the box before it is closed.
            WhenShown(box, f => { message = Get<string>(f, "msgbox_text"); f.Close(); });
            Call(single, "buttonOK_Click");
            Assert.Null(Get<object>(single, "procConvert"));
            Assert.Equal("Неизвестный тип пластика. Определите тип пластика в настройках!", message);

            // With ExtruderCode 3 the PLA and ABS pair is refused and no process is made.
            CoolSTLSlicerDual dual = new CoolSTLSlicerDual(Info(Path.Combine(prog, "Temp", "composition.amf"), 3));
            Pick(dual, "filament1_Box", "PLA");
            Pick(dual, "filament2_Box", "ABS");
            WhenShown(box, f => { message = Get<string>(f, "msgbox_text"); f.Close(); });
            Call(dual, "buttonOK_Click");
            Assert.Null(Get<object>(dual, "procConvert"));
            Assert.Equal("Несовместимые пластики для двухцветной печати!", message);
            single.Dispose();
            dual.Dispose();
        }

        [Fact]
        public void SettingsAreKeptInTheRegistryBetweenDialogs()
        {
            string file = Path.Combine(prog, "composition.amf");
            CoolSTLSlicer d = new CoolSTLSlicer(file, Info(file));
            Get<RadioButton>(d, "nozzle0_15").Checked = true;
            Pick(d, "filament_Box", "ABS");
            Get<CheckBox>(d, "support").Checked = true;
            Get<BrisaRo.view.utils.MyProgressBar>(d, "infill").Value = 40;
            Set(d, "lprops", new LayerProps { is_default = false, height = LayerHeight.lh_0_10 });
            Set(d, "support_params", new Support { is_default = false, overhang = 30, pattern_angle = 45, support_interval = 2.5f });
            Set(d, "qual", new Quality { is_default = false, brim = false, perimeters = 1.2f, square = 50, bridge_flowrate = 1.1f });
            // FormToReg writes the dialog's settings to the registry; a dialog built afterwards
            // reads them back in its constructor.
            d.FormToReg();
            CoolSTLSlicer e = new CoolSTLSlicer(file, Info(file));
            foreach (string name in new[] { "lprops", "support_params", "qual" }) Assert.Equal(Get<object>(d, name), Get<object>(e, name));
            Assert.True(Get<RadioButton>(e, "nozzle0_15").Checked);
            Assert.Equal("ABS", Get<ComboBox>(e, "filament_Box").Text);
            Assert.True(Get<CheckBox>(e, "support").Checked);
            Assert.Equal(40, Get<BrisaRo.view.utils.MyProgressBar>(e, "infill").Value);

            string temp = Path.Combine(prog, "Temp", "composition.amf");
            CoolSTLSlicerDual a = new CoolSTLSlicerDual(Info(temp, 2));
            Get<RadioButton>(a, "nozzle0_15_1").Checked = true;
            Pick(a, "filament2_Box", "ABS");
            Get<CheckBox>(a, "infill_1").Checked = Get<CheckBox>(a, "support_1").Checked = Get<CheckBox>(a, "raft").Checked = true;
            Get<ComboBox>(a, "layer_height").SelectedIndex = 1;
            a.FormToReg();
            CoolSTLSlicerDual b = new CoolSTLSlicerDual(Info(temp, 2));
            Assert.True(Get<RadioButton>(b, "nozzle0_15_1").Checked);
            // perimeter_2 is expected to be checked in b even though a never set it.
            foreach (string name in new[] { "infill_1", "support_1", "raft", "perimeter_2" }) Assert.True(Get<CheckBox>(b, name).Checked, name);
            Assert.Equal("ABS", Get<ComboBox>(b, "filament2_Box").Text);
            Assert.Equal(1, Get<ComboBox>(b, "layer_height").SelectedIndex);
            foreach (Form f in new Form[] { d, e, a, b }) f.Dispose();
        }
    }
}
