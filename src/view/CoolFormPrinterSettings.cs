/*
 * Chooses the active printer profile and its port, storing each profile as a registry subkey with
 * a "port" value and the chosen name in a "currentPrinter" value. The constructor fills the
 * printer list from those subkeys, loads the remembered profile and copies it to the shared
 * connection. load and save move the port between the registry and the form. formToCon pushes the
 * form's values to the connection and raises eventPrinterChanged. Closing only hides the window so
 * the same instance is reused, and each accept path asks the main window to refresh its 3D view
 * and connections. The class also holds print-area bounds and home positions.
 */
namespace BrisaRo.view
{
    using BrisaRo.model;
    using BrisaRo.view.utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using BrisaRo;
    using BrisaRo.Properties;
    using Microsoft.Win32;

    public class CoolFormPrinterSettings : ChildFormClass
    {
        private IContainer components = null;
        private ToolTip OKToolTip;
        private ToolTip DeleteToolTip;
        /// <summary>
        /// Backing delegate for eventPrinterChanged. formToCon invokes it with the current profile
        /// key and whether the printer name changed.
        /// </summary>
        private PrinterChanged printerChangedHandler;
        /// <summary>
        /// Print-area size. Together with BedLeft and BedFront it bounds the box that PointInside
        /// tests.
        /// </summary>
        public float PrintAreaWidth = 200.001f;
        public float PrintAreaDepth = 200.001f;
        public float PrintAreaHeight = 210f;
        /// <summary>
        /// Axis limits. XHomePos and YHomePos return one of these, depending on the home mode.
        /// </summary>
        public float XMin = -15f;
        public float XMax = 200f;
        public float YMin = -2f;
        public float YMax = 200f;
        private RoundButton buttonDelete;
        private RoundButton buttonOK;
        public RegistryKey garrotroKey;
        public RegistryKey printerKey;
        /// <summary>
        /// Registry key of the profile last loaded or saved. It is passed to printer-changed
        /// handlers.
        /// </summary>
        public RegistryKey currentPrinterKey;
        public PrinterConnection con;
        public float BedLeft;
        public float BedFront;
        public bool HasDumpArea;
        public float DumpAreaLeft;
        public float DumpAreaFront;
        public float DumpAreaWidth;
        public float DumpAreaDepth;
        /// <summary>
        /// Home modes: 0 selects the low end and 1 the high end; any other value gives zero (see
        /// the HomePos properties).
        /// </summary>
        private int xhomeMode;
        private int yhomeMode;
        private int zhomeMode;
        private Label labelPrinter;
        private Label labelPort;
        private ComboBox comboPort;
        public ComboBox comboPrinter;

        public CoolFormPrinterSettings()
        {
            this.InitializeComponent();
            this.OKToolTip = new ToolTip();
            this.OKToolTip.SetToolTip(this.buttonOK, "Сохранить свойства принтера");
            this.DeleteToolTip = new ToolTip();
            this.DeleteToolTip.SetToolTip(this.buttonDelete, "Удалить текущий принтер");
            this.garrotroKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D");
            this.printerKey = this.garrotroKey.CreateSubKey("printer");
            this.con = Main.conn;
            // Shows the connection's current values before the remembered profile overwrites them.
            this.conToForm();
            this.comboPrinter.Items.Clear();
            foreach (string name in this.printerKey.GetSubKeyNames())
            {
                this.comboPrinter.Items.Add(name);
            }
            // Falls back to "default" when no profile was remembered; load then creates that
            // subkey if it is missing.
            this.con.printerName = (string)this.garrotroKey.GetValue("currentPrinter", "default");
            this.load(this.con.printerName);
            // No handler can be subscribed while the constructor is still running, so this call
            // only copies the form into the connection.
            this.formToCon();
            // The subscription lasts for the form's lifetime. translate is also called right away
            // so the labels start in the current language.
            Main.main.languageChanged += new languageChangedEvent(this.translate);
            this.translate();
        }

        public void translate()
        {
            this.labelPort.Text = Trans.T("L_PORT");
            this.labelPrinter.Text = Trans.T("L_PRINTER");
            this.Caption = Trans.T("W_PRINTER_SETTINGS");
        }

        public void save(string printername)
        {
            // An empty name is ignored, so no unnamed subkey is ever written.
            if (printername.Length != 0)
            {
                // CreateSubKey opens the profile or creates it, so saving under a new name adds a
                // profile.
                RegistryKey key = this.printerKey.CreateSubKey(printername);
                this.currentPrinterKey = key;
                key.SetValue("port", this.comboPort.Text);
            }
        }

        public void load(string printername)
        {
            if (printername.Length != 0)
            {
                this.comboPrinter.Text = printername;
                // Because the key is opened with CreateSubKey, loading an unknown name creates an
                // empty profile.
                RegistryKey key = this.printerKey.CreateSubKey(printername);
                this.currentPrinterKey = key;
                // When no port is stored, the port text currently in the form is kept.
                this.comboPort.Text = (string)key.GetValue("port", this.comboPort.Text);
            }
        }

        public bool PointInside(float x, float y, float z)
        {
            // Bounds are inclusive, and z may go down to -0.001 to absorb rounding at the bed.
            // Example: BedLeft 0 with width 200.001 accepts x from 0 to 200.001.
            return ((((z >= -0.001) && (z <= this.PrintAreaHeight)) && ((x >= this.BedLeft) && (x <= (this.BedLeft + this.PrintAreaWidth)))) && ((y >= this.BedFront) && (y <= (this.BedFront + this.PrintAreaDepth))));
        }

        public void formToCon()
        {
            // Compares before overwriting. A connection name "A" with form text "B" gives true;
            // the same name gives false.
            bool printerChanged = !this.con.printerName.Equals(this.comboPrinter.Text);
            this.con.printerName = this.comboPrinter.Text;
            this.con.port = this.comboPort.Text;
            if (this.printerChangedHandler != null)
            {
                this.printerChangedHandler(this.currentPrinterKey, printerChanged);
            }
        }

        public void conToForm()
        {
            this.comboPrinter.Text = this.con.printerName;
            this.comboPort.Text = this.con.port;
        }

        private void CoolFormPrinterSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is intercepted; other close reasons let the form close
            // normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Stores the connection's printer, the one last applied, then load reverts the
                // form to it, which drops any edits that were not applied.
                this.garrotroKey.SetValue("currentPrinter", this.con.printerName);
                this.load(this.con.printerName);
                this.Hide();
                Main.main.Update3D();
                Main.main.UpdateConnections();
                // Cancelling keeps the instance alive so it can be shown again.
                e.Cancel = true;
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            string text = this.comboPrinter.Text;
            if (text.Length != 0)
            {
                this.save(this.comboPrinter.Text);
                // A new name is added to the list and selected. Setting SelectedIndex raises
                // comboPrinter_SelectedIndexChanged, which loads the profile, pushes it to the
                // connection and stores it as current.
                if (this.comboPrinter.Items.IndexOf(text) < 0)
                {
                    this.comboPrinter.Items.Add(text);
                    this.comboPrinter.SelectedIndex = this.comboPrinter.Items.IndexOf(text);
                }
                Main.main.Update3D();
                Main.main.UpdateConnections();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default answer.
            if (MessageBox.Show(Trans.T1("L_REALLY_DELETE_PRINTER", this.comboPrinter.Text), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                string item = this.comboPrinter.Text;
                // Removes the profile's subkey and everything beneath it; a name that was never
                // saved, or none, has nothing to remove.
                if (item.Length != 0) this.printerKey.DeleteSubKeyTree(item, false);
                this.comboPrinter.Items.Remove(item);
                this.comboPrinter.Text = "";
                // When profiles remain, the first one is selected and made active; otherwise the
                // form stays empty and the connection is left unchanged.
                if (this.comboPrinter.Items.Count > 0)
                {
                    this.comboPrinter.SelectedIndex = 0;
                    this.load(this.comboPrinter.Text);
                    this.formToCon();
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Applies first so that a new name exists in the registry and the list before
            // formToCon reports it.
            this.buttonApply_Click(null, null);
            this.formToCon();
            this.Hide();
            Main.main.Update3D();
            Main.main.UpdateConnections();
        }

        private void comboPort_DropDown(object sender, EventArgs e)
        {
            string text = this.comboPort.Text;
            // The list is rebuilt on every open, so ports attached since the last open appear.
            this.comboPort.Items.Clear();
            this.comboPort.Items.Add("Virtual Printer");
            // Under Mono on Unix, devices are listed as /dev/tty* files instead of through
            // SerialPort.
            if (Main.IsMono && (Environment.OSVersion.Platform == PlatformID.Unix))
            {
                foreach (FileInfo tty in new DirectoryInfo("/dev").GetFiles("tty*"))
                {
                    this.comboPort.Items.Add(tty.FullName);
                }
            }
            else
            {
                foreach (string port in SerialPort.GetPortNames())
                {
                    this.comboPort.Items.Add(port);
                }
            }
            // Reselects the previous port. A name missing from the new list gives index -1,
            // leaving no item selected.
            this.comboPort.SelectedIndex = this.comboPort.Items.IndexOf(text);
        }

        private void comboPrinter_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox box = sender as ComboBox;
            // Selected entries are drawn on dark grey; all other entries are drawn on the window
            // colour.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.DarkGray), e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds);
            }
            e.Graphics.DrawString(box.Items[e.Index].ToString(), e.Font, new SolidBrush(box.ForeColor), new Point(e.Bounds.X, e.Bounds.Y));
        }

        private void comboPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no list item is selected, and nothing is loaded in that case.
            if (this.comboPrinter.SelectedIndex >= 0)
            {
                this.load(this.comboPrinter.Text);
                this.formToCon();
                // Storing the choice here keeps it across restarts even without pressing OK.
                this.garrotroKey.SetValue("currentPrinter", this.comboPrinter.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonDelete = new RoundButton();
            this.buttonOK = new RoundButton();
            this.labelPrinter = new Label();
            this.labelPort = new Label();
            this.comboPort = new ComboBox();
            this.comboPrinter = new ComboBox();
            this.main_panel.SuspendLayout();
            base.SuspendLayout();
            this.main_panel.Controls.Add(this.buttonDelete);
            this.main_panel.Controls.Add(this.buttonOK);
            this.main_panel.Controls.Add(this.labelPrinter);
            this.main_panel.Controls.Add(this.labelPort);
            this.main_panel.Controls.Add(this.comboPort);
            this.main_panel.Controls.Add(this.comboPrinter);
            this.main_panel.Size = new System.Drawing.Size(446, 127);
            this.buttonDelete.BackColor = Color.Transparent;
            this.buttonDelete.BackgroundImage = BrisaRo.Properties.Resources.button_2;
            this.buttonDelete.BackgroundImageLayout = ImageLayout.None;
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            this.buttonDelete.FlatStyle = FlatStyle.Flat;
            this.buttonDelete.Location = new System.Drawing.Point(369, 36);
            this.buttonDelete.Margin = new Padding(0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(38, 37);
            this.buttonDelete.TabIndex = 22;
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.buttonOK.BackColor = Color.Transparent;
            this.buttonOK.BackgroundImage = BrisaRo.Properties.Resources.button_1;
            this.buttonOK.BackgroundImageLayout = ImageLayout.None;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatStyle = FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(329, 36);
            this.buttonOK.Margin = new Padding(0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(38, 37);
            this.buttonOK.TabIndex = 21;
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.labelPrinter.AutoSize = true;
            this.labelPrinter.BackColor = Color.Transparent;
            this.labelPrinter.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.labelPrinter.ForeColor = Color.FromArgb(62, 62, 62);
            this.labelPrinter.Location = new System.Drawing.Point(40, 46);
            this.labelPrinter.Name = "labelPrinter";
            this.labelPrinter.Size = new System.Drawing.Size(72, 16);
            this.labelPrinter.TabIndex = 24;
            this.labelPrinter.Text = "Принтер:";
            this.labelPort.AutoSize = true;
            this.labelPort.BackColor = Color.Transparent;
            this.labelPort.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.labelPort.ForeColor = Color.FromArgb(62, 62, 62);
            this.labelPort.Location = new System.Drawing.Point(40, 94);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(46, 16);
            this.labelPort.TabIndex = 25;
            this.labelPort.Text = "Порт:";
            this.comboPort.BackColor = Color.White;
            this.comboPort.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 204);
            this.comboPort.ForeColor = Color.FromArgb(62, 62, 62);
            this.comboPort.FormattingEnabled = true;
            this.comboPort.Location = new System.Drawing.Point(112, 91);
            this.comboPort.Name = "comboPort";
            this.comboPort.Size = new System.Drawing.Size(201, 23);
            this.comboPort.TabIndex = 23;
            this.comboPort.DrawItem += new DrawItemEventHandler(this.comboPrinter_DrawItem);
            this.comboPort.DropDown += new EventHandler(this.comboPort_DropDown);
            this.comboPrinter.BackColor = Color.White;
            this.comboPrinter.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 204);
            this.comboPrinter.ForeColor = Color.FromArgb(62, 62, 62);
            this.comboPrinter.FormattingEnabled = true;
            this.comboPrinter.Location = new System.Drawing.Point(113, 43);
            this.comboPrinter.Name = "comboPrinter";
            this.comboPrinter.Size = new System.Drawing.Size(201, 23);
            this.comboPrinter.TabIndex = 20;
            this.comboPrinter.DrawItem += new DrawItemEventHandler(this.comboPrinter_DrawItem);
            this.comboPrinter.SelectedIndexChanged += new EventHandler(this.comboPrinter_SelectedIndexChanged);
            base.ClientSize = new System.Drawing.Size(456, 211);
            base.Name = "CoolFormPrinterSettings";
            base.StartPosition = FormStartPosition.CenterParent;
            base.TopMost = true;
            base.Shown += new EventHandler(this.CoolFormPrinterSettings_Shown);
            base.VisibleChanged += new EventHandler(this.CoolFormPrinterSettings_VisibleChanged);
            base.FormClosing += new FormClosingEventHandler(this.CoolFormPrinterSettings_FormClosing);
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            base.ResumeLayout(false);
        }

        private void CoolFormPrinterSettings_Shown(object sender, EventArgs e)
        {
            // Builds the same port list as comboPort_DropDown, but does not reselect a port.
            this.comboPort.Items.Clear();
            this.comboPort.Items.Add("Virtual Printer");
            if (Main.IsMono && (Environment.OSVersion.Platform == PlatformID.Unix))
            {
                foreach (FileInfo tty in new DirectoryInfo("/dev").GetFiles("tty*"))
                {
                    this.comboPort.Items.Add(tty.FullName);
                }
            }
            else
            {
                foreach (string port in SerialPort.GetPortNames())
                {
                    this.comboPort.Items.Add(port);
                }
            }
        }

        private void CoolFormPrinterSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (base.Visible && (base.Owner != null))
            {
                // Centres the form on its owner. Example: owner at X 100 with width 800 and a form
                // width of 400 gives 100 + 400 - 200 = 300.
                base.Location = new Point((base.Owner.Location.X + (base.Owner.Width / 2)) - (base.Width / 2), (base.Owner.Location.Y + (base.Owner.Height / 2)) - (base.Height / 2));
            }
        }

        public event PrinterChanged eventPrinterChanged
        {
            // Both accessors lock on the form instance, so concurrent subscribe and unsubscribe
            // calls are serialised.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.printerChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.printerChangedHandler -= value;
            }
        }

        public float XHomePos
        {
            get
            {
                // Mode 0 gives XMin and mode 1 gives XMax; 2 and any other value give 0.
                switch (this.xhomeMode)
                {
                    case 0:
                        return this.XMin;

                    case 1:
                        return this.XMax;

                    case 2:
                        return 0f;
                }
                return 0f;
            }
        }

        public float YHomePos
        {
            get
            {
                // Same mapping as X: 0 gives YMin, 1 gives YMax, anything else gives 0.
                switch (this.yhomeMode)
                {
                    case 0:
                        return this.YMin;

                    case 1:
                        return this.YMax;

                    case 2:
                        return 0f;
                }
                return 0f;
            }
        }

        public float ZHomePos
        {
            get
            {
                // Z homes to 0 in mode 0 and to the top of the print area in mode 1; other modes
                // give 0.
                switch (this.zhomeMode)
                {
                    case 0:
                        return 0f;

                    case 1:
                        return this.PrintAreaHeight;

                    case 2:
                        return 0f;
                }
                return 0f;
            }
        }
    }
}
