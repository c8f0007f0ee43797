/*
 * The main window. It creates the program's parts once, at start, and keeps them in the fields the
 * dialogs read through Main.main and the statics: the printer connection and its settings, the
 * wait form, the plastics, the print panel, the job editor docked at the left, the model composer
 * at the right and the 3D view stand-in between them. Its menu opens each job: loading and saving
 * job files, scaling and slicing the models, the printer's settings, connection, pause and
 * service, the language and the hint mode. Job files are read off the UI thread and handed back
 * through SetContentThreadCallback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using BrisaRo.model;
using BrisaRo.view;
using BrisaRo.view.utils;

namespace BrisaRo
{
    public class Main : Form
    {
        public static Main main;
        public static PrinterConnection conn;
        public static WaitForm wait;
        public static CoolFormPrinterSettings printerSettings;
        public static bool IsMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// The transformation CoolScaleForm last chose (0..4); the 3D view shows it.
        /// </summary>
        public static int Transformation = 0;
        public event languageChangedEvent languageChanged;
        public IFormatProvider provider = CultureInfo.InvariantCulture;
        public GarrotroEditor editor;
        /// <summary>
        /// The manual control panel the service forms borrow.
        /// </summary>
        public MoveControl printPanel = new MoveControl();
        private Form serviceForm;
        public ThreeDView threedview;
        public STLComposer stlComposer1;
        public JobPreview jobPreview = new JobPreview();
        public JobVisual jobVisual = new JobVisual();
        public SaveFileDialog saveJobDialog = new SaveFileDialog();
        public FilamentList filament_list;
        public bool GCodeSaved = false;
        /// <summary>
        /// Handed on to FileWriteForm; the program gives it no further meaning.
        /// </summary>
        public int applIndex = 0;
        public string basicTitle = "BrisaRo";
        public RegistryKey garrotroKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D");
        private ToolStripMenuItem hintModeItem;
        private ToolStripMenuItem connectItem;

        public Main()
        {
            main = this;
            conn = new PrinterConnection();
            wait = new WaitForm();
            printerSettings = new CoolFormPrinterSettings();
            filament_list = new FilamentList();
            Text = basicTitle;
            Width = 1000;
            Height = 700;
            saveJobDialog.Filter = "G-code (*.gcode)|*.gcode|Все файлы (*.*)|*.*";
            saveJobDialog.DefaultExt = "gcode";
            threedview = new ThreeDView();
            threedview.Dock = DockStyle.Fill;
            Controls.Add(threedview);
            stlComposer1 = new STLComposer();
            stlComposer1.Dock = DockStyle.Right;
            stlComposer1.Width = 220;
            Controls.Add(stlComposer1);
            editor = new GarrotroEditor();
            editor.Dock = DockStyle.Left;
            editor.Width = 372;
            editor.contentChangedEvent += new ContentChangedEvent(editor_ContentChanged);
            Controls.Add(editor);
            printerSettings.eventPrinterChanged += new PrinterChanged(printerSettings_PrinterChanged);
            conn.eventConnectionChange += (msg) => BeginInvoke(new MethodInvoker(UpdateConnections));
            FormClosed += (s, e) => conn.Close();
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("Файл");
            file.DropDownItems.Add("Открыть…", null, openFile_Click);
            file.DropDownItems.Add("Сохранить задание…", null, (s, e) => editor.button1.PerformClick());
            file.DropDownItems.Add("Выход", null, (s, e) => Close());
            ToolStripMenuItem printer = new ToolStripMenuItem("Принтер");
            printer.DropDownItems.Add("Настройки принтера…", null, (s, e) => printerSettings.Show(this));
            connectItem = new ToolStripMenuItem("Подключить", null, connect_Click);
            printer.DropDownItems.Add(connectItem);
            ToolStripItem pause = printer.DropDownItems.Add("Пауза", null, (s, e) => Pause());
            printer.DropDownOpening += (s, e) => pause.Enabled = conn.job.mode == (int)Garrotro.jobmodes.printing && !conn.paused;
            printer.DropDownItems.Add("Сервис…", null, (s, e) => ShowService(() => new CoolServiceForm()));
            printer.DropDownItems.Add("Сервис Cube…", null, (s, e) => ShowService(() => new CubeCoolServiceForm()));
            printer.DropDownItems.Add("Сервис (простой)…", null, (s, e) => ShowService(() => new ServiceForm()));
            ToolStripMenuItem modelMenu = new ToolStripMenuItem("Модель");
            modelMenu.DropDownItems.Add("Масштаб…", null, scale_Click);
            modelMenu.DropDownItems.Add("Нарезать…", null, (s, e) => SliceModels(false));
            modelMenu.DropDownItems.Add("Нарезать для двух сопел…", null, (s, e) => SliceModels(true));
            ToolStripMenuItem view = new ToolStripMenuItem("Вид");
            view.DropDownItems.Add("Русский", null, (s, e) => SetLanguage("ru"));
            view.DropDownItems.Add("English", null, (s, e) => SetLanguage("en"));
            hintModeItem = new ToolStripMenuItem("Режим подсказок", null, (s, e) => isHintMode = !isHintMode);
            hintModeItem.Checked = isHintMode;
            view.DropDownItems.Add(hintModeItem);
            menu.Items.AddRange(new ToolStripItem[] { file, modelMenu, printer, view });
            MainMenuStrip = menu;
            Controls.Add(menu);
        }

        /// <summary>
        /// The window title, basicTitle followed by " - " and the loaded job's name.
        /// </summary>
        public string Title
        {
            get { return Text; }
        }

        /// <summary>
        /// Hint mode, kept in the registry under the program's key.
        /// </summary>
        public bool isHintMode
        {
            get { return (int)garrotroKey.GetValue("lohMode", 0) != 0; }
            set
            {
                garrotroKey.SetValue("lohMode", value ? 1 : 0);
                hintModeItem.Checked = value;
            }
        }

        public void SetLanguage(string language)
        {
            Trans.language = language;
            if (languageChanged != null) languageChanged();
        }

        private void openFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Задания и модели (*.gcode;*.plg;*.g;*.gco;*.stl)|*.gcode;*.plg;*.g;*.gco;*.stl|G-code (*.gcode;*.plg;*.g;*.gco)|*.gcode;*.plg;*.g;*.gco|Модели STL (*.stl)|*.stl";
                if (d.ShowDialog() == DialogResult.OK) LoadGCodeOrSTL(d.FileName);
            }
        }

        public void LoadGCodeOrSTL(string file)
        {
            string lf = file.ToLower();
            if (lf.EndsWith(".gcode") || lf.EndsWith(".plg") || lf.EndsWith(".g") || lf.EndsWith(".gco"))
                LoadGCodeInThread(file, false, LoadGCodeStatus.isOk);
            else if (lf.EndsWith(".stl"))
            {
                try
                {
                    stlComposer1.AddSTL(file);
                    Text = basicTitle + " - " + Path.GetFileNameWithoutExtension(file);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Не удалось прочитать модель: " + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void scale_Click(object sender, EventArgs e)
        {
            if (stlComposer1.selected == null)
            {
                MessageBox.Show("Сначала откройте модель (Файл → Открыть).", "Масштаб", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (CoolScaleForm f = new CoolScaleForm(stlComposer1.selected, stlComposer1.models.Count))
            {
                f.SetScaleValues();
                f.ShowDialog(this);
            }
            Transformation = 0;
            threedview.UpdateChanges();
        }

        /// <summary>
        /// Reads the job's lines off the UI thread, every line kept, while the wait form shows, and
        /// hands them to SetContent on the UI thread.
        /// </summary>
        public void LoadGCodeInThread(string file, bool need_start_print, LoadGCodeStatus warning)
        {
            editor.ShowMess("Загрузка задания…");
            Thread t = new Thread(() =>
            {
                List<GCodeShort> lines = new List<GCodeShort>();
                LoadGCodeStatus status = warning;
                try
                {
                    foreach (string line in File.ReadLines(file, GCodeCompressed.enc))
                        lines.Add(new GCodeShort(line));
                }
                catch (OutOfMemoryException)
                {
                    lines = null;
                    status = LoadGCodeStatus.isOutOfMemory;
                }
                BeginInvoke(new SetContentThreadCallback((l, p, w) => SetContent(file, l, p, w)), lines, need_start_print, status);
            });
            t.IsBackground = true;
            t.Start();
        }

        private void SetContent(string file, List<GCodeShort> lines, bool need_print, LoadGCodeStatus warning)
        {
            editor.CloseWaitForm();
            if (warning == LoadGCodeStatus.isOutOfMemory)
            {
                MessageBox.Show("Недостаточно памяти для загрузки задания.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (warning == LoadGCodeStatus.isSlic3rWarning)
                MessageBox.Show("Slic3r сообщил о предупреждениях при нарезке модели. Проверьте задание перед печатью.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Text = basicTitle + " - " + Path.GetFileNameWithoutExtension(file);
            GCodeSaved = false;
            editor.SetLines(lines);
            editor.MaxLayer = CountLayers(lines);
            if (need_print) StartPrintJob();
        }

        /// <summary>
        /// Counts the layers of a job: each move to a Z above every earlier one starts a layer.
        /// </summary>
        public static int CountLayers(List<GCodeShort> lines)
        {
            int layers = 0;
            float top = float.MinValue;
            foreach (GCodeShort line in lines)
            {
                GCode code = new GCode(GCodeCompressed.enc.GetString(line.text));
                if ((code.Is('G', 0) || code.Is('G', 1)) && code.Z > top)
                {
                    top = code.Z.Value;
                    layers++;
                }
            }
            return layers;
        }

        private void editor_ContentChanged()
        {
            jobVisual.SetRange(editor.ShowMode, editor.ShowMinLayer, editor.ShowMaxLayer);
            threedview.UpdateChanges();
        }

        /// <summary>
        /// Pauses a running print: the connection stops sending job lines and the pause dialog
        /// saves the position and temperatures; its Continue (or close) lets the job go on.
        /// </summary>
        public void Pause()
        {
            if (conn.job.mode != (int)Garrotro.jobmodes.printing || conn.paused)
                return;
            conn.paused = true;
            CoolPauseInfo.ShowPause(Trans.T("W_PRINT_PAUSED"), this);
        }

        /// <summary>
        /// Shows a service form beside the main window; only one is open at a time.
        /// </summary>
        private void ShowService(Func<Form> create)
        {
            if (serviceForm == null || serviceForm.IsDisposed)
            {
                serviceForm = create();
                serviceForm.Show(this);
            }
            serviceForm.Activate();
        }

        /// <summary>
        /// Prints the editor's job; a start that cannot begin turns the start button off.
        /// </summary>
        public void StartPrintJob()
        {
            conn.StartJob(editor.getContentArray());
            editor.SetButtonState(conn.connected);
        }

        private void connect_Click(object sender, EventArgs e)
        {
            if (conn.connected)
                conn.Close();
            else if (!conn.Open())
                MessageBox.Show("Не удалось подключиться к принтеру через порт «" + conn.port + "».", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Another printer profile disconnects the printer of the old one.
        /// </summary>
        private void printerSettings_PrinterChanged(RegistryKey printerKey, bool printerChanged)
        {
            if (printerChanged) conn.Close();
        }

        public void Update3D()
        {
            threedview.UpdateChanges();
        }

        /// <summary>
        /// Makes the menu and the editor's start button follow the connection.
        /// </summary>
        public void UpdateConnections()
        {
            connectItem.Text = conn.connected ? "Отключить" : "Подключить";
            editor.SetButtonState(conn.connected);
        }

        /// <summary>
        /// Модель → Нарезать (one nozzle) or Нарезать для двух сопел (dual): the composer writes its
        /// models to the composition file the dialog slices, composition.amf in the program's
        /// folder for one nozzle and Temp/composition.amf for two. The dialog runs Slic3r and the
        /// result comes back through LoadGCodeInThread.
        /// </summary>
        public void SliceModels(bool dual)
        {
            string file = Path.Combine(Application.StartupPath, dual ? Path.Combine("Temp", "composition.amf") : "composition.amf");
            STLInfo info = stlComposer1.GetInfo(file);
            if (info == null)
            {
                MessageBox.Show("Сначала откройте модель (Файл → Открыть).", "Нарезка", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            stlComposer1.SaveAMF(file);
            // The dialogs start Slic3r/slic3r.pl by a path relative to the program's folder, which
            // Mono looks up from the current folder.
            Directory.SetCurrentDirectory(Application.StartupPath);
            using (Form f = dual ? (Form)new CoolSTLSlicerDual(info) : new CoolSTLSlicer(file, info))
                f.ShowDialog(this);
        }
    }
}
