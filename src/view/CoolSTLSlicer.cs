/*
 * Collects print settings in a dialog, saves them under a per-user registry key and turns them
 * into a command line for an external slicer process. The constructor fills the plastic list, then
 * RegToForm restores the last choices, and FormToReg writes them back whenever the form closes.
 * Support, quality and layer settings are edited in sub-dialogs and held in three fields that feed
 * both the command line and a notes block embedded in the output. buttonOK_Click writes start.ini
 * and end.ini, starts the slicer and closes the dialog. The slicer's output lines and its exit
 * arrive on background threads and are marshalled onto Main.main, which loads the result only when
 * the exit code is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using BrisaRo.model;
using BrisaRo.view.utils;

namespace BrisaRo.view
{   
    /// <summary>
    /// The form owns at most one slicer process at a time through procConvert, and one progress
    /// window through info.
    /// </summary>
    public class CoolSTLSlicer : ChildFormClass
    {
        /// <summary>
        /// Matches the signature of Main.main.LoadGCodeInThread, so ConversionExited can run that
        /// method on the UI thread through Invoke.
        /// </summary>
        public delegate void LoadGCodeInThreadDelegate(string file, bool need_start_print, LoadGCodeStatus warning);
        /// <summary>
        /// All per-layer tables are indexed the same way: the row is the byte value of
        /// lprops.height, and the column is 0 when the 0.15 nozzle is selected and 1 otherwise.
        /// This table gives the layer height; row 3 gives 0.20 for either nozzle.
        /// </summary>
        public float[,] LayersArray =       {{ 0.05f ,0.05f },
                                             { 0.10f, 0.10f },
                                             { 0.15f, 0.15f },
                                             { 0.20f, 0.20f },
                                             { 0.25f, 0.25f }};
        /// <summary>
        /// Gives the first-layer height for the same row and column. Rows 0 and 1 give a thicker
        /// first layer than the layer height, e.g. row 0 uses 0.10 against 0.05.
        /// </summary>
        public float[,] FirstLayersArray =  {{ 0.10f ,0.10f },
                                             { 0.15f, 0.15f },
                                             { 0.15f, 0.15f },
                                             { 0.20f, 0.20f },
                                             { 0.25f, 0.25f }};
        /// <summary>
        /// Gives the extrusion width used for the first layer, for ordinary lines and as the
        /// divisor of the perimeter count. Row 0 with the 0.30 nozzle gives 0.40, twice the 0.15
        /// nozzle's 0.20.
        /// </summary>
        public float[,] LayersWidthArray =  {{ 0.20f ,0.40f },
                                             { 0.20f, 0.30f },
                                             { 0.27f, 0.27f },
                                             { 0.36f, 0.36f },
                                             { 0.45f, 0.45f }};
        /// <summary>
        /// Gives the top-infill width, which stays at 0.30 from row 3 on while LayersWidthArray
        /// keeps growing.
        /// </summary>
        public float[,] TopWidthArray =   {{ 0.20f ,0.40f },
                                           { 0.20f, 0.30f },
                                           { 0.27f, 0.27f },
                                           { 0.30f, 0.30f },
                                           { 0.30f, 0.30f }};
        /// <summary>
        /// Gives how many layers of sparse infill are combined into one pass. Row 0 gives 2 for the
        /// 0.15 nozzle and 5 for the other nozzle; rows 2 to 4 give 1.
        /// </summary>
        public byte[,] InfillArray =      {{ 2 ,5 },
                                           { 1, 2 },
                                           { 1, 1 },
                                           { 1, 1 },
                                           { 1, 1 }};
        /// <summary>
        /// These three settings groups are exchanged with the sub-dialogs through SetParams and
        /// GetParams. Their is_default flags decide whether custom values reach the slicer and
        /// whether the matching gear button is drawn red.
        /// </summary>
        private Support support_params;
        private Quality qual;
        private LayerProps lprops;
        private STLInfo STL_info;
        /// <summary>
        /// Its stop event calls StopSlicing, and its start-after-slicing checkbox is read when the
        /// result is loaded.
        /// </summary>
        private CoolInfoForm info;
        /// <summary>
        /// OutputDataHandler sets this when slicer output mentions a warning or an overlapping
        /// model. It is reset at the start of each run and passed on as LoadGCodeStatus.
        /// </summary>
        private bool SliceWarning;
        /// <summary>
        /// The parent key sits under the current user's hive. Its Slicer subkey holds every value
        /// FormToReg writes and RegToForm reads.
        /// </summary>
        private RegistryKey garrotroKey, slicerKey;
        /// <summary>
        /// Non-null only between starting a run and handling its exit, so buttonOK_Click refuses a
        /// second run while it is set.
        /// </summary>
        private Process procConvert = null;
        /// <summary>
        /// Holds the input path; buttonOK_Click replaces it with composition.amf once a run starts,
        /// after copying it into slicefile.
        /// </summary>
        private string filename;
        /// <summary>
        /// Captured before filename is overwritten; ConversionExited derives the path of the loaded
        /// result from it with StlToGCode.
        /// </summary>
        private string slicefile;

        /// <summary>
        /// The plastic list must be filled before RegToForm runs, because RegToForm selects the
        /// stored plastic by its name in that list. CreateSubKey opens the keys when they already
        /// exist and creates them otherwise.
        /// </summary>
        public CoolSTLSlicer(string file, STLInfo stl_info)
        {
            filename = file;
            STL_info = stl_info;
            InitializeComponent();
            foreach (Filament f in Main.main.filament_list)
            {
                filament_Box.Items.Add(f.Name);
            }
            // Caps the speed slider at index 4, the same limit RegToForm clamps a stored value to.
            quality.Maximum = 4;

            garrotroKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D");
            slicerKey = garrotroKey.CreateSubKey("Slicer");
            RegToForm();
            if (Main.main.isHintMode)
            {
                buttonOK.Active = true;
            }
            // Created once per dialog; its stop event lets the user kill a running slicer.
            info = new CoolInfoForm();
            info.eventStopSlicing += new CoolInfoForm.OnStopSlicing(StopSlicing);
            
        }
        /// <summary>
        /// Called from the progress window's stop button. Kill throws when the process has already
        /// exited, and that exception is ignored. A killed process still ends in ConversionExited,
        /// since exit events were enabled before it started.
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
        /// Opens the layer-height editor for the current nozzle and copies its values back only on
        /// OK. Afterwards the gear button turns red whenever the layer settings are no longer the
        /// defaults.
        /// </summary>
        private void commonButton1_Click(object sender, EventArgs e)
        {
            LayerHeightForm f = new LayerHeightForm(nozzle0_15.Checked);
            f.SetParams(lprops);
            if (f.ShowDialog() == DialogResult.OK)
            {
                f.GetParams(out lprops);
            }
            f.Dispose();
            if (!lprops.is_default) commonButton1.BackColor = System.Drawing.Color.Red;
            else commonButton1.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Keeps the infill caption in step with the slider; RegToForm and reset_settings set the
        /// same text directly.
        /// </summary>
        private void infill_ValueChanged(object sender, EventArgs e)
        {
            solidity.Text = string.Format("Процент заполнения ({0}%)", infill.Value);
        }

        /// <summary>
        /// Rebuilds the list from Main.main.filament_list after the plastic editor closes, because
        /// plastics may have been added, renamed or removed there. If the editor returns an empty
        /// or unchanged name, the old selection is kept when it still exists; otherwise the first
        /// item is chosen. For example, with old name "A", an empty return and "A" deleted, index 0
        /// is selected.
        /// </summary>
        private void commonButton2_Click(object sender, EventArgs e)
        {
            CoolFilamentForm filamentForm = new CoolFilamentForm();
            filamentForm.SetCurrentFilament(filament_Box.Text);
            filamentForm.ShowDialog();

            string NewCurrentFilament = filamentForm.GetCurrentFilamentName();
            string OldCurrentFilament = filament_Box.Text;
            filamentForm.Dispose();
            filament_Box.Items.Clear();
            foreach (Filament tmp in Main.main.filament_list) filament_Box.Items.Add(tmp.Name);

            if (OldCurrentFilament == NewCurrentFilament || NewCurrentFilament == string.Empty)
            {
                if ((OldCurrentFilament == "" && filament_Box.Items.Count > 0) || (filament_Box.Items.IndexOf(OldCurrentFilament) < 0 && filament_Box.Items.Count > 0))
                {
                    filament_Box.SelectedIndex = 0;
                }
                else
                {
                    filament_Box.SelectedIndex = filament_Box.Items.IndexOf(OldCurrentFilament);
                }
            }
            else
            {
                // A returned name missing from the rebuilt list gives IndexOf -1, which clears the
                // selection.
                filament_Box.SelectedIndex = filament_Box.Items.IndexOf(NewCurrentFilament);
            }
        }
        /// <summary>
        /// Persists every setting under the Slicer key. RegistryKey.SetValue stores int values as
        /// DWORD and everything else as a string via ToString. Booleans therefore become "True" or
        /// "False", and floats are formatted with Main.main.provider so RegToForm can parse them
        /// back with the same provider.
        /// </summary>
        public void FormToReg()
        {
            slicerKey.SetValue("nozzle_type", nozzle0_15.Checked);
            slicerKey.SetValue("filament", filament_Box.Text);
            slicerKey.SetValue("print_quality", quality.Value);
            slicerKey.SetValue("infill", infill.Value);
            slicerKey.SetValue("bed_stop", bed_stop.Value);

            slicerKey.SetValue("support", support.Checked);
            slicerKey.SetValue("cool", cool.Checked);

            slicerKey.SetValue("layer_is_default", lprops.is_default);
            // The enum is stored as an int so RegToForm can cast the DWORD back with (int).
            slicerKey.SetValue("layer_height", (int)lprops.height);

            slicerKey.SetValue("support_is_default", support_params.is_default);
            slicerKey.SetValue("support_step", support_params.support_interval.ToString("F", Main.main.provider));
            slicerKey.SetValue("support_overhang", support_params.overhang);
            slicerKey.SetValue("support_pattern_angle", support_params.pattern_angle);

            slicerKey.SetValue("qual_is_default", qual.is_default);
            slicerKey.SetValue("qual_brim", qual.brim);
            slicerKey.SetValue("qual_gap_filling", qual.gap_filling);
            slicerKey.SetValue("qual_perimeters", qual.perimeters.ToString("F", Main.main.provider));
            slicerKey.SetValue("qual_square", qual.square);
            slicerKey.SetValue("qual_auto_perims", qual.auto_perimeters);
            slicerKey.SetValue("qual_bridge_flow", qual.bridge_flowrate.ToString("F", Main.main.provider));
        }
        /// <summary>
        /// Restores the form from the registry, using defaults for missing values; reset_settings
        /// applies most of the same defaults. Order matters here. Setting the nozzle and the
        /// plastic fires handlers that overwrite lprops.height and cool, so both are read
        /// afterwards and the stored values win.
        /// </summary>
        public void RegToForm()
        {
            support_params.is_default = Convert.ToBoolean(slicerKey.GetValue("support_is_default", "true"));
            if (!support_params.is_default && commonButton4.Enabled) commonButton4.BackColor = System.Drawing.Color.Red;

            // The (int) casts need these values stored as DWORD, which FormToReg ensures by
            // writing ints. Values stored as strings go through Convert instead.
            support_params.overhang = (int)slicerKey.GetValue("support_overhang", 0);
            support_params.pattern_angle = (int)slicerKey.GetValue("support_pattern_angle", 0);
            // A missing value yields the float default directly, while a stored one is a string in
            // Main.main.provider's format; Convert.ToSingle accepts both.
            support_params.support_interval = Convert.ToSingle(slicerKey.GetValue("support_step", 1.5f), Main.main.provider);

            // Raises nozzle0_15_CheckedChanged, which may change lprops.height; the stored height
            // read below replaces that.
            nozzle0_15.Checked = Convert.ToBoolean(slicerKey.GetValue("nozzle_type", "false"));
            string tmp = (string)slicerKey.GetValue("filament", "");
            // Selects the stored plastic by name, or the first item when the name is missing or
            // gone, provided the list has any items. Each selection raises
            // filament_Box_SelectedIndexChanged, which sets cool from the plastic type before the
            // stored cool value is applied below.
            if (tmp != "")
            {
                if (filament_Box.Items.IndexOf(tmp) < 0)
                {
                    if (filament_Box.Items.Count > 0) filament_Box.SelectedIndex = 0;
                }
                else
                {
                    filament_Box.SelectedIndex = filament_Box.Items.IndexOf(tmp);
                }
            }
            else if (filament_Box.Items.Count > 0) filament_Box.SelectedIndex = 0;

            // Clamps to the slider maximum, so a stored 5 becomes 4.
            int t = (int)slicerKey.GetValue("print_quality", 2);
            quality.Value = t > quality.Maximum ? quality.Maximum : t;
            
            infill.Value = (int)slicerKey.GetValue("infill", 20);
            solidity.Text = string.Format("Процент заполнения ({0}%)", infill.Value);

            bed_stop.Value = (int)slicerKey.GetValue("bed_stop", 0);
            // Called directly so the label text matches the value even when setting Value did not
            // raise the event.
            bed_stop_ValueChanged(null, null);

            support.Checked = Convert.ToBoolean(slicerKey.GetValue("support", "false"));
            cool.Checked = Convert.ToBoolean(slicerKey.GetValue("cool", "false"));

            lprops.is_default = Convert.ToBoolean(slicerKey.GetValue("layer_is_default", "true"));
            // The default row depends on the nozzle: lh_0_15 for the 0.15 nozzle, lh_0_20 otherwise.
            if (nozzle0_15.Checked)
                lprops.height = (LayerHeight)(int)slicerKey.GetValue("layer_height", (int)LayerHeight.lh_0_15);
            else
                lprops.height = (LayerHeight)(int)slicerKey.GetValue("layer_height", (int)LayerHeight.lh_0_20);
            // A stored lh_0_30 is read back as lh_0_25, so the form never starts with lh_0_30.
            if (lprops.height == LayerHeight.lh_0_30) lprops.height = LayerHeight.lh_0_25;
            if (!lprops.is_default) commonButton1.BackColor = System.Drawing.Color.Red;

            qual.is_default = Convert.ToBoolean(slicerKey.GetValue("qual_is_default", "true"));
            if (!qual.is_default) commonButton3.BackColor = System.Drawing.Color.Red;
            qual.brim = Convert.ToBoolean(slicerKey.GetValue("qual_brim", "true"));
            qual.gap_filling = Convert.ToBoolean(slicerKey.GetValue("qual_gap_filling", "true"));
            qual.auto_perimeters = Convert.ToBoolean(slicerKey.GetValue("qual_auto_perims", "true"));
            qual.bridge_flowrate = Convert.ToSingle(slicerKey.GetValue("qual_bridge_flow", 1.5f), Main.main.provider);
            qual.perimeters = Convert.ToSingle(slicerKey.GetValue("qual_perimeters", 1f), Main.main.provider);
            qual.square = ((int)slicerKey.GetValue("qual_square", 70));
        }

        /// <summary>
        /// Saving on every close keeps the settings whether the dialog is dismissed or closed by
        /// starting a run.
        /// </summary>
        private void CoolSTLSlicer_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormToReg();
        }
        /// <summary>
        /// Replaces the text after the last dot with plg, or appends ".plg" when there is no dot or
        /// the only dot is the first character. For example, "part.stl" gives "part.plg" and "part"
        /// gives "part.plg".
        /// </summary>
        public string StlToGCode(string stl)
        {
            int dotPosition = stl.LastIndexOf('.');
            if (dotPosition > 0) stl = stl.Substring(0, dotPosition);
            return stl + ".plg";
        }
        /// <summary>
        /// Target of the InfoSend delegate, run on the UI thread through Main.main.Invoke.
        /// </summary>
        public void ShowInfo(string str)
        {
            info.ShowInfoLabel(str);
        }
        /// <summary>
        /// Target of the InfoDispose delegate; it ends the progress window after a run.
        /// </summary>
        public void CloseInfoForm()
        {
            info.Dispose();
        }
        

        /// <summary>
        /// Raised on a background thread when the slicer exits. ExitCode is read before Close
        /// because Close releases the process information, and clearing procConvert allows the next
        /// run. Only exit code 0 loads the result, through Invoke onto Main.main since this is not
        /// the UI thread. The progress window is closed in both cases, and any exception is
        /// discarded.
        /// </summary>
        private void ConversionExited(object sender, EventArgs e)
        {
            if (procConvert == null) return;
            try
            {
                // Waits until the output handlers have seen the last line, so SliceWarning is
                // complete.
                procConvert.WaitForExit();
                int c = procConvert.ExitCode;
                procConvert.Close(); procConvert = null;
                if (c == 0)
                {
                    // Passes the output path derived from slicefile, the progress window's
                    // start-after-slicing choice, and whether any warning was seen during this
                    // run.
                    Main.main.Invoke(new LoadGCodeInThreadDelegate(Main.main.LoadGCodeInThread), StlToGCode(slicefile), info.checkStartBoxAfterSlicing.Checked, SliceWarning ? LoadGCodeStatus.isSlic3rWarning : LoadGCodeStatus.isOk);
                }
                Main.main.Invoke(new InfoDispose(CloseInfoForm));
            }
            catch { }
        }

        /// <summary>
        /// Text that already starts and ends with a double quote is returned untouched. Otherwise
        /// inner quotes are escaped with a backslash and the whole text is wrapped, e.g. a"b
        /// becomes "a\"b".
        /// </summary>
        public string wrapQuotes(string text)
        {
            if (text.StartsWith("\"") && text.EndsWith("\""))
                return text;          
            return "\"" + text.Replace("\"", "\\\"") + "\"";
        }
        /// <summary>
        /// Used with Main.main.Invoke to run CloseInfoForm and ShowInfo on the UI thread.
        /// </summary>
        public delegate void InfoDispose();
        public delegate void InfoSend(string str);
        /// <summary>
        /// Receives standard output and standard error lines on background threads. Empty lines are
        /// skipped, including the null that marks end of stream. Other lines are shown with a tag
        /// and scanned for warning text, which sets SliceWarning for this run.
        /// </summary>
        private void OutputDataHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                Main.main.Invoke(new InfoSend(ShowInfo), "<Slic3r> " + outLine.Data);
                if (outLine.Data.Contains("Warning") || outLine.Data.Contains("The model has overlapping"))
                    SliceWarning = true;
            }
        }
       
        /// <summary>
        /// Offers to save an unsaved job, validates the plastic, and computes the print centre. It
        /// then builds the argument string and notes block, writes start.ini and end.ini, starts
        /// the slicer and closes the dialog with OK while the slicer keeps running. Any exception
        /// while preparing or starting shows its message, releases the process and hides the
        /// progress window, which a later start shows again.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!Main.main.GCodeSaved && Main.main.editor.getContentArray().Count > 0)
            {
                // Marked saved before the question is asked, so answering No does not bring the
                // question back on the next run.
                Main.main.GCodeSaved = true;
                if (MessageBox.Show("У Вас есть несохранённое задание. Сохранить его?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The suggested file name is the window title with the basicTitle and " - "
                    // prefix removed, e.g. "Base - job1" gives "job1".
                    Main.main.saveJobDialog.FileName = Main.main.Title.Remove(0, (Main.main.basicTitle + " - ").Length);
                    if (Main.main.saveJobDialog.ShowDialog() == DialogResult.OK)
                        using (FileWriteForm fileWriteForm = new FileWriteForm(Main.main.saveJobDialog.FileName, Main.main.applIndex))
                        {
                            fileWriteForm.ShowDialog();
                        }
                }
            }
            // Runs before the checks below, so the editor is already empty if one of them returns.
            Main.main.editor.ClearLines();
            bool no_skirt = false;
            // A plastic of type ftNone stops the run before the progress window or any process
            // exists.
            Filament filament = Main.main.filament_list.GetFilament(filament_Box.Text);
            if (filament.FType == FilamentType.ftNone)
            {
                MessageBox.Show("Неизвестный тип пластика. Определите тип пластика в настройках!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            // Default centre, used whenever the model is not wholly inside the print area.
            float center_x = 100f, center_y = 100f;
            SliceWarning = false;
            if (filament_Box.Text == "")
            {
                MessageBox.Show("Вы не выбрали тип используемого пластика!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            // Only one run at a time; ConversionExited or the catch below resets procConvert.
            if (procConvert != null)
            {
                MessageBox.Show("Продолжается генерация предыдущего задания!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            info.Start(Main.main);
            CoolFormPrinterSettings currentPrinterSettings = Main.printerSettings;
            info.ShowInfoLabel("Анализ STL-файла ...");
            try
            {
                // The model keeps its own position only when its bounding box lies strictly inside
                // the bed rectangle from the printer settings. The centre is then the middle of
                // that box, e.g. xMin 30 and Width 40 give 50.
                if (STL_info.xMin > currentPrinterSettings.BedLeft &&
                    STL_info.yMin > currentPrinterSettings.BedFront &&
                    STL_info.xMax < currentPrinterSettings.BedLeft + currentPrinterSettings.PrintAreaWidth &&
                    STL_info.yMax < currentPrinterSettings.BedFront + currentPrinterSettings.PrintAreaDepth)
                {
                    center_x = STL_info.xMin + STL_info.Width / 2;
                    center_y = STL_info.yMin + STL_info.Depth / 2;
                }       
                // A width or depth of 194 or more sets no_skirt, which later adds --skirts 0.
                if (Math.Abs(STL_info.Width) >= 194 || Math.Abs(STL_info.Depth) >= 194)
                {
                    no_skirt = true;
                }
            }
            catch
            {
                // Any failure reading the model bounds hides the progress window, kept for the next
                // start, and abandons the run without a message.
                info.Hide(); return;
            }
            info.ShowInfoLabel("Начали генерацию задания ...");
            string config_name = "config.ini";
            procConvert = new Process();
            try
            {
                string _exec = "slic3r.exe";
                this.slicefile = this.filename;
                // On Unix the script form of the slicer is started from the same folder.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    _exec = "slic3r.pl";
                // Deletes any existing result named after the current input before a new one is
                // produced.
                if (File.Exists(StlToGCode(filename)))
                    File.Delete(StlToGCode(filename));
                // Exit events must be enabled before Start for Exited to reach ConversionExited.
                procConvert.EnableRaisingEvents = true;
                procConvert.Exited += new EventHandler(ConversionExited);
                procConvert.StartInfo.FileName = "Slic3r" + Path.DirectorySeparatorChar + _exec;
                // From here the slicer reads composition.amf and writes composition.plg, both
                // relative to the working directory set below.
                filename = "composition.amf";
                StringBuilder sb = new StringBuilder();
                // Collects lines of the form Hkey_value, one per setting, which go into the output
                // through --notes. The builder is reused afterwards for the start and end code.
                StringBuilder slicer_notes = new StringBuilder();

                sb.Append("--load ");
                sb.Append(wrapQuotes(config_name));

                if (nozzle0_15.Checked)
                {
                    sb.Append(" --nozzle-diameter 0.15");
                    slicer_notes.Append("H1_0.15\n");
                }
                else
                {
                    sb.Append(" --nozzle-diameter 0.30");
                    slicer_notes.Append("H1_0.30\n");
                }
                // layer and is030 pick the row and column of every table. For example, the 0.30
                // nozzle with row 3 gives layer 0.20, first layer 0.20, width 0.36, top width 0.30
                // and infill on every layer.
                int layer = (byte)lprops.height; int is030 = Convert.ToByte(!nozzle0_15.Checked);
                slicer_notes.Append(string.Format("H11_{0}\n", LayersArray[layer, is030].ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H12_{0}\n", LayersWidthArray[layer, is030].ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H13_{0}\n", FirstLayersArray[layer, is030].ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H14_{0}\n", LayersWidthArray[layer, is030].ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H15_{0}\n", lprops.is_default));

                sb.Append(string.Format(" --first-layer-height {0}", FirstLayersArray[layer, is030].ToString("F", Main.main.provider)));
                sb.Append(string.Format(" --first-layer-extrusion-width {0}", LayersWidthArray[layer, is030].ToString("F", Main.main.provider)));
                sb.Append(string.Format(" --layer-height {0}", LayersArray[layer, is030].ToString("F", Main.main.provider)));
                sb.Append(string.Format(" --extrusion-width {0}", LayersWidthArray[layer, is030].ToString("F", Main.main.provider)));
                sb.Append(string.Format(" --top-infill-extrusion-width {0}", TopWidthArray[layer, is030].ToString("F", Main.main.provider)));
                // The number of solid layers is qual.perimeters divided by the layer height,
                // rounded. With perimeters 1 and layer 0.20 that gives 5; with layer 0.05 it gives
                // 20.
                sb.Append(string.Format(" --top-solid-layers {0}", Math.Round((double)(qual.perimeters / LayersArray[layer, is030]))));
                sb.Append(string.Format(" --bottom-solid-layers {0}", Math.Round((double)(qual.perimeters / LayersArray[layer, is030]))));
                sb.Append(string.Format(" --infill-every-layers {0}",InfillArray[layer, is030]));

                // Custom support values reach the slicer only when the support settings are not
                // the defaults. The notes below record them whenever support is on.
                if (support.Checked)
                {
                    sb.Append(" --support_material");
                    if (!support_params.is_default)
                    {
                        sb.Append(string.Format(" --support-material-threshold {0}", support_params.overhang));
                        sb.Append(string.Format(" --support-material-angle {0}", support_params.pattern_angle));
                        sb.Append(string.Format(" --support-material-spacing {0}", support_params.support_interval.ToString("F", Main.main.provider)));
                    }
                }
                slicer_notes.Append(string.Format("H5_{0}\n", support.Checked));
                if (support.Checked)
                {
                    slicer_notes.Append(string.Format("H51_{0}\n", support_params.is_default));
                    slicer_notes.Append(string.Format("H52_{0}\n", support_params.overhang));
                    slicer_notes.Append(string.Format("H53_{0}\n", support_params.pattern_angle));
                    slicer_notes.Append(string.Format("H54_{0}\n", support_params.support_interval.ToString("F", Main.main.provider)));
                }
                // ABS gets 50 for all three fan speeds and PLA gets 100. ftNone gets 15 as the
                // minimum and 100 for the others. Any other type adds no fan speed options.
                if (cool.Checked)
                {
                    sb.Append(" --cooling");
                    sb.Append(" --fan_always_on");
                    switch (filament.FType)
                    {
                        case FilamentType.ftABS:
                            sb.Append(string.Format(" --min-fan-speed {0}", 50));
                            sb.Append(string.Format(" --max-fan-speed {0}", 50));
                            sb.Append(string.Format(" --bridge-fan-speed {0}", 50));
                            break;
                        case FilamentType.ftPLA:
                            sb.Append(string.Format(" --min-fan-speed {0}", 100));
                            sb.Append(string.Format(" --max-fan-speed {0}", 100));
                            sb.Append(string.Format(" --bridge-fan-speed {0}", 100));
                            break;
                        case FilamentType.ftNone:
                            sb.Append(string.Format(" --min-fan-speed {0}", 15));
                            sb.Append(string.Format(" --max-fan-speed {0}", 100));
                            sb.Append(string.Format(" --bridge-fan-speed {0}", 100));
                            break;
                        default:
                            break;
                    }
                }
                slicer_notes.Append(string.Format("H6_{0}\n", cool.Checked));

                // The int is formatted with "F", so 20 is written with two decimals in
                // Main.main.provider's format. Full infill switches the pattern to rectilinear,
                // and anything lower uses honeycomb.
                sb.Append(string.Format(" --fill-density {0}", infill.Value.ToString("F", Main.main.provider)));
                if (infill.Value == 100)
                {
                    sb.Append(" --fill-pattern rectilinear");
                }
                else
                {
                    sb.Append(" --fill-pattern honeycomb");
                }
                slicer_notes.Append(string.Format("H4_{0}\n", infill.Value));
                // Speed follows the slider index: 15, 30, 45, 60, 80 or 100, with 45 for anything
                // else. quality_ValueChanged shows the same numbers in the tooltip, so the two
                // switches must change together. Both variables always end up equal.
                int iPrintSpeed = 1; int iTopSolidInfillSpeed = 1;
                switch (quality.Value)
                {
                    case 0:
                        iPrintSpeed = 15;
                        iTopSolidInfillSpeed = 15;
                        break;
                    case 1:
                        iPrintSpeed = 30;
                        iTopSolidInfillSpeed = 30;
                        break;
                    case 2:
                        iPrintSpeed = 45;
                        iTopSolidInfillSpeed = 45;
                        break;
                    case 3:
                        iPrintSpeed = 60;
                        iTopSolidInfillSpeed = 60;
                        break;
                    case 4:
                        iPrintSpeed = 80;
                        iTopSolidInfillSpeed = 80;
                        break;
                    case 5:
                        iPrintSpeed = 100;
                        iTopSolidInfillSpeed = 100;
                        break;
                    default:
                        iPrintSpeed = 45;
                        iTopSolidInfillSpeed = 45;
                        break;
                }
                sb.Append(string.Format(" --perimeter-speed {0}", iPrintSpeed));
                sb.Append(string.Format(" --small-perimeter-speed {0}", iPrintSpeed));
                sb.Append(string.Format(" --external-perimeter-speed {0}", iPrintSpeed));
                sb.Append(string.Format(" --infill-speed {0}", iPrintSpeed));
                sb.Append(string.Format(" --solid-infill-speed {0}", iPrintSpeed));
                sb.Append(string.Format(" --top-solid-infill-speed {0}", iTopSolidInfillSpeed));
                sb.Append(string.Format(" --support-material-speed {0}", iPrintSpeed));
                sb.Append(string.Format(" --bridge-speed {0}", iPrintSpeed));
                // With gap filling off, the gap-fill speed is passed as 0.
                if (qual.gap_filling) sb.Append(string.Format(" --gap-fill-speed {0}", iPrintSpeed));
                else sb.Append(string.Format(" --gap-fill-speed {0}", 0));
                slicer_notes.Append(string.Format("H3_{0}\n", iPrintSpeed));

                Encoding win1251 = Encoding.GetEncoding(1251);
                // The plastic name is encoded as Windows-1251 bytes and then as Base64. That
                // yields only letters, digits, +, / and =, so the name cannot break the quoted
                // notes argument.
                slicer_notes.Append("H2_" + Convert.ToBase64String(win1251.GetBytes(filament_Box.Text)) + "\n");

                // The perimeter count is qual.perimeters over the line width plus 0.11, rounded.
                // For example, 1 / 0.36 + 0.11 = 2.89 gives 3, and 1 / 0.20 + 0.11 = 5.11 gives 5.
                sb.Append(string.Format(" --perimeters {0}", Math.Round((double)(0.11f + qual.perimeters / LayersWidthArray[layer, is030]))));

                // Default quality settings add only --extra-perimeters. Custom settings may turn
                // off the brim or add extra perimeters, and always pass the solid-infill area and
                // the bridge flow ratio.
                if (!qual.is_default)
                {
                    if (!qual.brim) sb.Append(" --brim-width 0");
                    if (qual.auto_perimeters) sb.Append(" --extra-perimeters");
                    sb.Append(string.Format(" --solid-infill-below-area {0}", qual.square));
                    sb.Append(string.Format(" --bridge-flow-ratio {0}", qual.bridge_flowrate.ToString("F", Main.main.provider)));
                }
                else
                {
                    sb.Append(" --extra-perimeters");
                }
                if (no_skirt)
                {
                    sb.Append(" --skirts 0");  //явный запрет юбок
                }
                slicer_notes.Append(string.Format("H31_{0}\n", qual.is_default));
                slicer_notes.Append(string.Format("H32_{0}\n", qual.perimeters.ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H33_{0}\n", qual.auto_perimeters));
                slicer_notes.Append(string.Format("H34_{0}\n", qual.square));
                slicer_notes.Append(string.Format("H35_{0}\n", qual.bridge_flowrate.ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H36_{0}\n", qual.brim));
                slicer_notes.Append(string.Format("H37_{0}\n", qual.gap_filling));

                // Temperatures, flow, price and type come from the selected plastic and are
                // recorded in the notes. All of them except price and type are also passed to the
                // slicer.
                sb.Append(string.Format(" --temperature {0}", filament.ExtrTemp1));
                slicer_notes.Append(string.Format("H23_{0}\n", filament.ExtrTemp1));

                sb.Append(string.Format(" --first-layer-temperature {0}", filament.ExtrTemp0));
                slicer_notes.Append(string.Format("H22_{0}\n", filament.ExtrTemp0));
                
                sb.Append(string.Format(" --bed-temperature {0}", filament.BedTemp1));
                slicer_notes.Append(string.Format("H25_{0}\n", filament.BedTemp1));

                sb.Append(string.Format(" --first-layer-bed-temperature {0}", filament.BedTemp0));
                slicer_notes.Append(string.Format("H24_{0}\n", filament.BedTemp0));

                sb.Append(string.Format(" --extrusion-multiplier {0}", filament.FlowRate.ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H21_{0}\n", filament.FlowRate.ToString("F", Main.main.provider)));

                slicer_notes.Append(string.Format("H26_{0}\n", filament.Price.ToString("F", Main.main.provider)));
                slicer_notes.Append(string.Format("H27_{0}\n", ((int)filament.FType).ToString()));
                slicer_notes.Append(string.Format("H7_{0}\n", bed_stop.Value));

                // The whole notes block, newlines included, becomes one quoted argument.
                sb.Append(" --notes "+wrapQuotes(slicer_notes.ToString()));
                #region Стартугольник

                // Setting Length to 0 empties the builder for reuse. The bracketed names are left
                // for the slicer to replace with the temperatures passed above. The file goes to
                // the start-up folder, which is also the slicer's working directory, so the
                // relative name start.ini resolves to it.
                slicer_notes.Length = 0;
                slicer_notes.Append("M107\n");
                slicer_notes.Append("M85 S600\n");
                slicer_notes.Append("M104 S200\n");
                slicer_notes.Append("M190 S[first_layer_bed_temperature]\n");
                slicer_notes.Append("M109 S[first_layer_temperature]\n");
                slicer_notes.Append("G28\n");
                slicer_notes.Append("G90\n");
                slicer_notes.Append("G1 X20 Y0 F10000");
                File.WriteAllText(Application.StartupPath + Path.DirectorySeparatorChar + "start.ini", slicer_notes.ToString());
                sb.Append(" --start-gcode " + wrapQuotes("start.ini"));
                #endregion
                #region Заключение
                slicer_notes.Length = 0;
                
                // The end code begins with one of two lines chosen by bed_stop. A value of 0
                // writes M140 S0; any other value writes M85 with the delay in seconds, so 5
                // minutes gives S300.
                if (bed_stop.Value == 0)
                {
                    slicer_notes.Append("M140 S0\n");
                }
                else
                {
                    slicer_notes.Append(string.Format("M85 S{0}\n", bed_stop.Value * 60));
                }
                slicer_notes.Append("M104 S0\n");
                slicer_notes.Append("G1 X0 Y190 F10000.0\n");
                slicer_notes.Append("G91\n");
                slicer_notes.Append("G1 Z50 F400\n");
                slicer_notes.Append("G90\n");

                // ABS adds one more bed command before the final line.
                if (filament.FType == FilamentType.ftABS)
                    slicer_notes.Append("M140 S50\n");
                slicer_notes.Append("M214 X3 Y1 Z3");

                File.WriteAllText(Application.StartupPath + Path.DirectorySeparatorChar + "end.ini", slicer_notes.ToString());
                sb.Append(" --end-gcode " + wrapQuotes("end.ini"));
                #endregion
                // The centre is written as whole numbers with GCode.format, e.g. 100,100 for the
                // default.
                sb.Append(" --print-center ");
                sb.Append(center_x.ToString("0", GCode.format));
                sb.Append(",");
                sb.Append(center_y.ToString("0", GCode.format));
                sb.Append(" -o ");
                // The output path and then the input path are the final arguments, both quoted.
                sb.Append(wrapQuotes(StlToGCode(filename)));
                sb.Append(" ");
                sb.Append(wrapQuotes(filename));
                procConvert.StartInfo.Arguments = sb.ToString();
                // Shell execution must be off for redirection to work; both redirected streams
                // feed OutputDataHandler.
                procConvert.StartInfo.UseShellExecute = false;
                procConvert.StartInfo.WorkingDirectory = Application.StartupPath;
                procConvert.StartInfo.RedirectStandardOutput = true; //Перенос данных выходного потока консольного приложения
                procConvert.OutputDataReceived += new DataReceivedEventHandler(OutputDataHandler);
                procConvert.StartInfo.RedirectStandardError = true;
                procConvert.ErrorDataReceived += new DataReceivedEventHandler(OutputDataHandler);
                procConvert.Start(); //Запускаем Slic3r
                // Asynchronous reading can only begin after Start has created the process streams.
                procConvert.BeginOutputReadLine();
                procConvert.BeginErrorReadLine();
                // Setting DialogResult closes the modal dialog, which runs FormToReg through
                // FormClosing. The slicer keeps running and reports through the progress window.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Covers failures in writing start.ini or end.ini and in starting the process.
                // procConvert is cleared so a later click can start again.
                MessageBox.Show(ex.Message);
                procConvert.Close(); procConvert = null;
                info.Hide();
            }
        }

        /// <summary>
        /// The support gear button is usable only while support is ticked. It is red only when it
        /// is usable and holds custom values.
        /// </summary>
        private void support_CheckedChanged(object sender, EventArgs e)
        {
            commonButton4.Enabled = (sender as CheckBox).Checked;
            if (!support_params.is_default && commonButton4.Enabled) commonButton4.BackColor = System.Drawing.Color.Red;
            else commonButton4.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Works like commonButton1_Click, but for the support settings; values are copied back
        /// only on OK.
        /// </summary>
        private void commonButton4_Click(object sender, EventArgs e)
        {
            CoolSupportForm f = new CoolSupportForm();
            f.SetParams(support_params);
            if (f.ShowDialog() == DialogResult.OK)
            {
                f.GetParams(out support_params);
            }
            f.Dispose();
            if (!support_params.is_default) commonButton4.BackColor = System.Drawing.Color.Red;
            else commonButton4.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// The quality editor receives the line width for the current row and nozzle, the same
        /// value the perimeter count is divided by.
        /// </summary>
        private void commonButton3_Click(object sender, EventArgs e)
        {
            int layer = (byte)lprops.height;
            int is030 = Convert.ToByte(!nozzle0_15.Checked);
            CoolQualityForm f = new CoolQualityForm(LayersWidthArray[layer, is030]);
            f.SetParams(qual);
            if (f.ShowDialog() == DialogResult.OK)
            {
                f.GetParams(ref qual);
            }
            f.Dispose();
            if (!qual.is_default) commonButton3.BackColor = System.Drawing.Color.Red;
            else commonButton3.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Fires for nozzle0_15 both when it becomes checked and when the other nozzle takes over.
        /// Choosing 0.15 turns default heights, or custom ones above lh_0_15, into lh_0_15.
        /// Choosing the other nozzle turns default heights into lh_0_20 and custom ones below
        /// lh_0_15 into lh_0_15. Other custom heights are kept.
        /// </summary>
        private void nozzle0_15_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                if (lprops.is_default || (!lprops.is_default && lprops.height > LayerHeight.lh_0_15))
                    lprops.height = LayerHeight.lh_0_15;
            }
            else
            {
                if (lprops.is_default || (!lprops.is_default && lprops.height < LayerHeight.lh_0_15))
                {
                    if (lprops.is_default) lprops.height = LayerHeight.lh_0_20;
                    else lprops.height = LayerHeight.lh_0_15;
                }
            }
        }

        /// <summary>
        /// Builds the tooltip speed from the slider index; an index outside 0 to 5 leaves the
        /// number empty.
        /// </summary>
        private void quality_ValueChanged(object sender, EventArgs e)
        {
            string str = string.Empty;
            switch (quality.Value)
            {
                case 0: str = "15"; break;
                case 1: str = "30"; break;
                case 2: str = "45"; break;
                case 3: str = "60"; break;
                case 4: str = "80"; break;
                case 5: str = "100"; break;
                default:
                    break;
            }
            quality.ToolTipHint = "Скорость " + str + " мм/сек";
        }

        /// <summary>
        /// Shows the bed-heater delay in minutes, choosing the Russian word form by count: 1, 2 to
        /// 4, and 5 to 10 each use a different form. Values outside 0 to 10 leave only the prefix.
        /// </summary>
        private void bed_stop_ValueChanged(object sender, EventArgs e)
        {
            string str = "Время отключения подогрева стола ";
            switch (bed_stop.Value)
            {
                case 0: str += "(сразу)"; break;
                case 1: str += "(через 1 минуту)"; break;
                case 2:
                case 3:
                case 4: str += string.Format("(через {0} минуты)", bed_stop.Value); break;
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10: str += string.Format("(через {0} минут)", bed_stop.Value); break;
                default:
                    break;
            }
            bed_stop_label.Text = str;
        }

        /// <summary>
        /// Choosing a plastic turns cooling on for PLA and off for every other type, then
        /// recomputes the warning labels. Setting cool also raises cool_CheckedChanged, which
        /// repeats the same label computation.
        /// </summary>
        private void filament_Box_SelectedIndexChanged(object sender, EventArgs e)
        {
            Filament filament = Main.main.filament_list.GetFilament(filament_Box.Text);
            cool.Checked = filament.FType == FilamentType.ftPLA;
            abs_cool_fail.Visible = cool.Checked && filament.FType == FilamentType.ftABS;
            pla_cool_fail.Visible = !cool.Checked && filament.FType == FilamentType.ftPLA;
        }

        /// <summary>
        /// Warns when the cooling choice goes against the plastic: cooling with ABS shows
        /// abs_cool_fail, and no cooling with PLA shows pla_cool_fail.
        /// </summary>
        private void cool_CheckedChanged(object sender, EventArgs e)
        {
            Filament filament = Main.main.filament_list.GetFilament(filament_Box.Text);
            abs_cool_fail.Visible = cool.Checked && filament.FType == FilamentType.ftABS;
            pla_cool_fail.Visible = !cool.Checked && filament.FType == FilamentType.ftPLA;
        }

        /// <summary>
        /// Restores defaults only in the form and the three parameter fields; nothing reaches the
        /// registry until the form closes. Checking nozzle0_30 may fire nozzle0_15_CheckedChanged,
        /// so lprops.height is set afterwards.
        /// </summary>
        private void reset_settings_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы уверены, что хотите вернуться к настройкам по умолчанию?", "Сброс настроек", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                support_params.is_default = true;
                lprops.is_default = true;
                qual.is_default = true;
                commonButton3.BackColor = commonButton1.BackColor = commonButton4.BackColor = System.Drawing.Color.Transparent;
                
                support_params.overhang = 0;
                support_params.pattern_angle = 0;
                support_params.support_interval = 1.5f;
                
                nozzle0_30.Checked = true;
                
                quality.Value = 2;
                infill.Value = 20;
                solidity.Text = string.Format("Процент заполнения ({0}%)", 20);

                bed_stop.Value = 0;
                bed_stop_ValueChanged(null, null);

                support.Checked = false;
                cool.Checked = false;
                lprops.height = LayerHeight.lh_0_20;
                qual.brim = true;
                qual.gap_filling = true;
                qual.auto_perimeters = true;
                qual.bridge_flowrate = 1.5f;
                qual.perimeters = 1f;
                qual.square = 70;
            }
        }

        /// <summary>
        /// Disposes the designer components, including the tooltip, before the base form, and closes
        /// the Slicer key. garrotroKey stays open: under Mono, closing a key closes every handle
        /// to it, the main window's too. The progress window goes unless a run started with it,
        /// which closes it when the slicer exits.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The slider ranges set here (quality 0 to 4, infill 0 to 100, bed_stop 0
        /// to 10) bound the values the handlers and tables above receive.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.commonButton1 = new BrisaRo.view.utils.CommonButton();
            this.label1 = new System.Windows.Forms.Label();
            this.nozzle0_30 = new BrisaRo.view.utils.CustomRadioButton();
            this.nozzle0_15 = new BrisaRo.view.utils.CustomRadioButton();
            this.filament_groupBox = new System.Windows.Forms.GroupBox();
            this.filament_Box = new System.Windows.Forms.ComboBox();
            this.commonButton2 = new BrisaRo.view.utils.CommonButton();
            this.label2 = new System.Windows.Forms.Label();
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
            this.pla_cool_fail = new System.Windows.Forms.Label();
            this.abs_cool_fail = new System.Windows.Forms.Label();
            this.commonButton4 = new BrisaRo.view.utils.CommonButton();
            this.cool = new BrisaRo.view.utils.CustomCheckBox();
            this.support = new BrisaRo.view.utils.CustomCheckBox();
            this.buttonOK = new BrisaRo.view.utils.CommonButton();
            this.bed_stop_label = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.bed_stop = new BrisaRo.view.utils.MyProgressBar();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.reset_settings = new BrisaRo.view.utils.CommonButton();
            this.main_panel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.filament_groupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.PrintgroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.reset_settings);
            this.main_panel.Controls.Add(this.bed_stop_label);
            this.main_panel.Controls.Add(this.groupBox4);
            this.main_panel.Controls.Add(this.buttonOK);
            this.main_panel.Controls.Add(this.PrintgroupBox);
            this.main_panel.Controls.Add(this.label7);
            this.main_panel.Controls.Add(this.solidity);
            this.main_panel.Controls.Add(this.groupBox2);
            this.main_panel.Controls.Add(this.groupBox1);
            this.main_panel.Controls.Add(this.table_label);
            this.main_panel.Controls.Add(this.filament_groupBox);
            this.main_panel.Controls.Add(this.groupBox3);
            this.main_panel.Size = new System.Drawing.Size(400, 627);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.commonButton1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.nozzle0_30);
            this.groupBox3.Controls.Add(this.nozzle0_15);
            this.groupBox3.Location = new System.Drawing.Point(15, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox3.Size = new System.Drawing.Size(370, 50);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // commonButton1
            // 
            this.commonButton1.Active = false;
            this.commonButton1.BackgroundImage = global::BrisaRo.Properties.Resources.shesterenka_button;
            this.commonButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.commonButton1.ClickImage = null;
            this.commonButton1.Cursor = System.Windows.Forms.Cursors.Default;
            this.commonButton1.LeftImage = null;
            this.commonButton1.Location = new System.Drawing.Point(342, 21);
            this.commonButton1.Name = "commonButton1";
            this.commonButton1.RightImage = null;
            this.commonButton1.Size = new System.Drawing.Size(15, 14);
            this.commonButton1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.commonButton1, "Тонкая настройка высоты слоя");
            this.commonButton1.UseVisualStyleBackColor = false;
            this.commonButton1.Click += new System.EventHandler(this.commonButton1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Help;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label1.Location = new System.Drawing.Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Выбор сопла";
            // 
            // nozzle0_30
            // 
            this.nozzle0_30.AutoSize = true;
            this.nozzle0_30.Checked = true;
            this.nozzle0_30.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle0_30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle0_30.Location = new System.Drawing.Point(234, 18);
            this.nozzle0_30.Name = "nozzle0_30";
            this.nozzle0_30.Size = new System.Drawing.Size(45, 20);
            this.nozzle0_30.TabIndex = 1;
            this.nozzle0_30.TabStop = true;
            this.nozzle0_30.Text = "SR";
            this.nozzle0_30.UseVisualStyleBackColor = true;
            // 
            // nozzle0_15
            // 
            this.nozzle0_15.AutoSize = true;
            this.nozzle0_15.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle0_15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle0_15.Location = new System.Drawing.Point(120, 18);
            this.nozzle0_15.Name = "nozzle0_15";
            this.nozzle0_15.Size = new System.Drawing.Size(46, 20);
            this.nozzle0_15.TabIndex = 0;
            this.nozzle0_15.Text = "HR";
            this.nozzle0_15.UseVisualStyleBackColor = true;
            this.nozzle0_15.CheckedChanged += new System.EventHandler(this.nozzle0_15_CheckedChanged);
            // 
            // filament_groupBox
            // 
            this.filament_groupBox.Controls.Add(this.filament_Box);
            this.filament_groupBox.Controls.Add(this.commonButton2);
            this.filament_groupBox.Controls.Add(this.label2);
            this.filament_groupBox.Location = new System.Drawing.Point(15, 75);
            this.filament_groupBox.Name = "filament_groupBox";
            this.filament_groupBox.Padding = new System.Windows.Forms.Padding(0);
            this.filament_groupBox.Size = new System.Drawing.Size(370, 65);
            this.filament_groupBox.TabIndex = 1;
            this.filament_groupBox.TabStop = false;
            // 
            // filament_Box
            // 
            this.filament_Box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filament_Box.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.filament_Box.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.filament_Box.FormattingEnabled = true;
            this.filament_Box.Location = new System.Drawing.Point(121, 25);
            this.filament_Box.Name = "filament_Box";
            this.filament_Box.Size = new System.Drawing.Size(204, 23);
            this.filament_Box.Sorted = true;
            this.filament_Box.TabIndex = 0;
            this.filament_Box.SelectedIndexChanged += new System.EventHandler(this.filament_Box_SelectedIndexChanged);
            // 
            // commonButton2
            // 
            this.commonButton2.Active = false;
            this.commonButton2.BackgroundImage = global::BrisaRo.Properties.Resources.shesterenka_button;
            this.commonButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.commonButton2.ClickImage = null;
            this.commonButton2.Cursor = System.Windows.Forms.Cursors.Default;
            this.commonButton2.LeftImage = null;
            this.commonButton2.Location = new System.Drawing.Point(342, 29);
            this.commonButton2.Name = "commonButton2";
            this.commonButton2.RightImage = null;
            this.commonButton2.Size = new System.Drawing.Size(15, 14);
            this.commonButton2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.commonButton2, "Вызов редактора пластиков");
            this.commonButton2.UseVisualStyleBackColor = false;
            this.commonButton2.Click += new System.EventHandler(this.commonButton2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Help;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label2.Location = new System.Drawing.Point(13, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Выбор пластика";
            // 
            // table_label
            // 
            this.table_label.AutoSize = true;
            this.table_label.BackColor = System.Drawing.Color.White;
            this.table_label.Cursor = System.Windows.Forms.Cursors.Help;
            this.table_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.table_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.table_label.Location = new System.Drawing.Point(148, 154);
            this.table_label.Name = "table_label";
            this.table_label.Size = new System.Drawing.Size(104, 15);
            this.table_label.TabIndex = 17;
            this.table_label.Text = "Качество печати";
            this.table_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.quality);
            this.groupBox1.Controls.Add(this.commonButton3);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(15, 168);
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
            this.groupBox2.Controls.Add(this.infill);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(15, 262);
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
            this.solidity.BackColor = System.Drawing.Color.White;
            this.solidity.Cursor = System.Windows.Forms.Cursors.Help;
            this.solidity.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.solidity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.solidity.Location = new System.Drawing.Point(15, 248);
            this.solidity.Name = "solidity";
            this.solidity.Size = new System.Drawing.Size(370, 15);
            this.solidity.TabIndex = 20;
            this.solidity.Text = "Процент заполнения 20%";
            this.solidity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Cursor = System.Windows.Forms.Cursors.Help;
            this.label7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label7.Location = new System.Drawing.Point(105, 436);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(191, 15);
            this.label7.TabIndex = 21;
            this.label7.Text = "Дополнительные опции печати";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrintgroupBox
            // 
            this.PrintgroupBox.Controls.Add(this.pla_cool_fail);
            this.PrintgroupBox.Controls.Add(this.abs_cool_fail);
            this.PrintgroupBox.Controls.Add(this.commonButton4);
            this.PrintgroupBox.Controls.Add(this.cool);
            this.PrintgroupBox.Controls.Add(this.support);
            this.PrintgroupBox.Location = new System.Drawing.Point(15, 450);
            this.PrintgroupBox.Name = "PrintgroupBox";
            this.PrintgroupBox.Padding = new System.Windows.Forms.Padding(0);
            this.PrintgroupBox.Size = new System.Drawing.Size(370, 100);
            this.PrintgroupBox.TabIndex = 5;
            this.PrintgroupBox.TabStop = false;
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
            // commonButton4
            // 
            this.commonButton4.Active = false;
            this.commonButton4.BackgroundImage = global::BrisaRo.Properties.Resources.shesterenka_button;
            this.commonButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.commonButton4.ClickImage = null;
            this.commonButton4.Cursor = System.Windows.Forms.Cursors.Default;
            this.commonButton4.Enabled = false;
            this.commonButton4.LeftImage = null;
            this.commonButton4.Location = new System.Drawing.Point(342, 24);
            this.commonButton4.Name = "commonButton4";
            this.commonButton4.RightImage = null;
            this.commonButton4.Size = new System.Drawing.Size(15, 14);
            this.commonButton4.TabIndex = 1;
            this.toolTip1.SetToolTip(this.commonButton4, "Тонкая настройка параметров поддержки");
            this.commonButton4.UseVisualStyleBackColor = false;
            this.commonButton4.Click += new System.EventHandler(this.commonButton4_Click);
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
            // support
            // 
            this.support.AutoSize = true;
            this.support.Cursor = System.Windows.Forms.Cursors.Default;
            this.support.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.support.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.support.Location = new System.Drawing.Point(16, 24);
            this.support.Name = "support";
            this.support.Size = new System.Drawing.Size(177, 19);
            this.support.TabIndex = 0;
            this.support.Text = "Использовать поддержку";
            this.support.UseVisualStyleBackColor = true;
            this.support.CheckedChanged += new System.EventHandler(this.support_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Active = false;
            this.buttonOK.BackgroundImage = global::BrisaRo.Properties.Resources.Button_centre;
            this.buttonOK.ClickImage = null;
            this.buttonOK.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.buttonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.buttonOK.LeftImage = global::BrisaRo.Properties.Resources.Button_left_side;
            this.buttonOK.Location = new System.Drawing.Point(104, 569);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.RightImage = global::BrisaRo.Properties.Resources.Button_right_side;
            this.buttonOK.Size = new System.Drawing.Size(192, 38);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "Запустить подготовку";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // bed_stop_label
            // 
            this.bed_stop_label.BackColor = System.Drawing.Color.White;
            this.bed_stop_label.Cursor = System.Windows.Forms.Cursors.Help;
            this.bed_stop_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.bed_stop_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.bed_stop_label.Location = new System.Drawing.Point(15, 342);
            this.bed_stop_label.Name = "bed_stop_label";
            this.bed_stop_label.Size = new System.Drawing.Size(370, 15);
            this.bed_stop_label.TabIndex = 23;
            this.bed_stop_label.Text = "Время отключения подогрева стола (сразу)";
            this.bed_stop_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bed_stop);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new System.Drawing.Point(15, 356);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox4.Size = new System.Drawing.Size(370, 67);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            // 
            // bed_stop
            // 
            this.bed_stop.BackColor = System.Drawing.Color.Transparent;
            this.bed_stop.BarImage = global::BrisaRo.Properties.Resources.scroll;
            this.bed_stop.Location = new System.Drawing.Point(114, 28);
            this.bed_stop.Margin = new System.Windows.Forms.Padding(0);
            this.bed_stop.Maximum = 10;
            this.bed_stop.Name = "bed_stop";
            this.bed_stop.ShowToolTip = false;
            this.bed_stop.Size = new System.Drawing.Size(142, 18);
            this.bed_stop.TabIndex = 0;
            this.bed_stop.ToolTipHint = "";
            this.bed_stop.Value = 0;
            this.bed_stop.ValueChanged += new System.EventHandler(this.bed_stop_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.label9.Location = new System.Drawing.Point(66, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 15);
            this.label9.TabIndex = 4;
            this.label9.Text = "сразу";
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
            this.label10.Text = "10 минут";
            // 
            // reset_settings
            // 
            this.reset_settings.Active = false;
            this.reset_settings.BackgroundImage = global::BrisaRo.Properties.Resources.Index_sbros;
            this.reset_settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.reset_settings.ClickImage = null;
            this.reset_settings.Cursor = System.Windows.Forms.Cursors.Default;
            this.reset_settings.LeftImage = null;
            this.reset_settings.Location = new System.Drawing.Point(31, 572);
            this.reset_settings.Name = "reset_settings";
            this.reset_settings.RightImage = null;
            this.reset_settings.Size = new System.Drawing.Size(33, 33);
            this.reset_settings.TabIndex = 6;
            this.toolTip1.SetToolTip(this.reset_settings, "Сброс к настройкам по умолчанию");
            this.reset_settings.UseVisualStyleBackColor = false;
            this.reset_settings.Click += new System.EventHandler(this.reset_settings_Click);
            // 
            // CoolSTLSlicer
            // 
            this.Caption = "Подготовка задания";
            this.ClientSize = new System.Drawing.Size(410, 674);
            this.Name = "CoolSTLSlicer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolSTLSlicer_FormClosing);
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.filament_groupBox.ResumeLayout(false);
            this.filament_groupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.PrintgroupBox.ResumeLayout(false);
            this.PrintgroupBox.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns toolTip1, so Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox3;
        private BrisaRo.view.utils.CustomRadioButton nozzle0_30;
        private BrisaRo.view.utils.CustomRadioButton nozzle0_15;
        private System.Windows.Forms.Label label1;
        private BrisaRo.view.utils.CommonButton commonButton1;
        private System.Windows.Forms.GroupBox filament_groupBox;
        private BrisaRo.view.utils.CommonButton commonButton2;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The list is sorted, so indexes follow sorted order rather than filament_list order;
        /// selection is therefore always made by name through IndexOf.
        /// </summary>
        private System.Windows.Forms.ComboBox filament_Box;
        private System.Windows.Forms.Label table_label;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The index selects both the print speed in buttonOK_Click and the tooltip text in
        /// quality_ValueChanged.
        /// </summary>
        private BrisaRo.view.utils.MyProgressBar quality;
        private BrisaRo.view.utils.CommonButton commonButton3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label solidity;
        /// <summary>
        /// Percentage passed as --fill-density; the value 100 also selects the rectilinear pattern.
        /// </summary>
        private BrisaRo.view.utils.MyProgressBar infill;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox PrintgroupBox;
        private BrisaRo.view.utils.CommonButton commonButton4;
        private BrisaRo.view.utils.CustomCheckBox cool;
        private BrisaRo.view.utils.CustomCheckBox support;
        private BrisaRo.view.utils.CommonButton buttonOK;
        private System.Windows.Forms.Label bed_stop_label;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Delay in minutes before the bed heater is switched off; 0 writes an immediate off
        /// command into end.ini.
        /// </summary>
        private BrisaRo.view.utils.MyProgressBar bed_stop;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// abs_cool_fail and pla_cool_fail sit at the same position; cool_CheckedChanged makes at
        /// most one of them visible.
        /// </summary>
        private System.Windows.Forms.Label abs_cool_fail;
        private BrisaRo.view.utils.CommonButton reset_settings;
        private System.Windows.Forms.Label pla_cool_fail;
    }
}
