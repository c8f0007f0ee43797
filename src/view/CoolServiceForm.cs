/*
 * Runs the printer service dialog: six mode buttons sit in a row, and a shared white panel below
 * them holds a caption and one reusable step control. Loading, unloading, nozzle service and Z
 * correction first show the NozzleService control. When it raises eventTempIsReady,
 * nozzle_tempIsReady reads the current mode, sends G-code through Main.conn and swaps in the next
 * step's control. EjectFilament, EndNozzleService and ZoffsetCorrection report the end through
 * eventExtruderIsOff, which returns the dialog to idle. While a heated step runs, all six buttons
 * are disabled, and inj_button.Enabled doubles as the busy flag that the close check reads.
 */
namespace BrisaRo.view
{
    using BrisaRo.view.utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Inherits main_panel, Caption and the hosting frame from ChildFormClass; this class only sets
    /// main_panel's size and the Caption text.
    /// </summary>
    public class CoolServiceForm : ChildFormClass
    {
        /// <summary>
        /// Single host for whichever step is active; it is cleared and refilled on every mode
        /// change, so it holds at most the caption plus one control.
        /// </summary>
        private Panel panel;
        /// <summary>
        /// Header reused by every step; its text is rewritten each time the panel is refilled.
        /// </summary>
        private Label caption;
        /// <summary>
        /// Row index into filament_rej_temps, taken from CoolABS_PLAForm.GetFilament before
        /// unloading; the table has two rows, so only 0 and 1 are valid.
        /// </summary>
        private int filament_index;
        /// <summary>
        /// Decides what nozzle_tempIsReady does once heating ends; it must be set before ns can
        /// fire.
        /// </summary>
        private ServiceMode mode;
        /// <summary>
        /// Set once manual control was opened: closing then switches its heaters off, whatever
        /// service followed it.
        /// </summary>
        private bool printerHandled;
        /// <summary>
        /// Heat-up step shared by loading, unloading, nozzle service and Z correction; its
        /// eventTempIsReady is the only path into nozzle_tempIsReady.
        /// </summary>
        private NozzleService ns;
        private EndNozzleService ens;
        private ZoffsetCorrection zoc;
        private EjectFilament ef;
        private FirmwareUpdate fu;
        /// <summary>
        /// Temperatures per filament row; unloading sends column 1 as the M104 target, so row 1
        /// gives M104 S130.
        /// </summary>
        private int[,] filament_rej_temps = new int[,] { { 70, 100 }, { 100, 130 } };
        private IContainer components;
        private CustomButton PO_update_button;
        private CustomButton test_button;
        private CustomButton z_button;
        private CustomButton nozzle_button;
        private CustomButton rej_button;
        private CustomButton inj_button;

        /// <summary>
        /// Builds every step control once and keeps it for the dialog's life, so each later run
        /// reuses the same instance and its handlers; they are disposed only on close.
        /// </summary>
        public CoolServiceForm()
        {
            this.InitializeComponent();
            this.zoc = new ZoffsetCorrection();
            this.zoc.eventExtruderIsOff += new OnTempIsReady(this.ExtruderIsOff);
            this.zoc.Dock = DockStyle.Fill;
            this.ef = new EjectFilament();
            this.ef.eventExtruderIsOff += new OnTempIsReady(this.ExtruderIsOff);
            this.ef.Dock = DockStyle.Fill;
            this.ns = new NozzleService();
            this.ns.eventTempIsReady += new OnTempIsReady(this.nozzle_tempIsReady);
            this.ns.Dock = DockStyle.Fill;
            this.ens = new EndNozzleService();
            this.ens.eventExtruderIsOff += new OnTempIsReady(this.ExtruderIsOff);
            this.ens.Dock = DockStyle.Fill;
            this.fu = new FirmwareUpdate();
            this.fu.Dock = DockStyle.Fill;
            this.panel = new Panel();
            this.panel.BackColor = Color.White;
            this.panel.Visible = false;
            base.Controls.Add(this.panel);
            // Index 0 brings the panel in front of the buttons and main_panel in the z-order.
            base.Controls.SetChildIndex(this.panel, 0);
            this.caption = new Label();
            this.caption.BackColor = Color.White;
            this.caption.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.caption.ForeColor = textColor;
            this.caption.AutoSize = false;
            this.caption.Height = 30;
            this.caption.TextAlign = ContentAlignment.MiddleCenter;
            this.caption.Dock = DockStyle.Top;
        }

        /// <summary>
        /// A disabled inj_button means a heated step is running, so the user must confirm;
        /// answering No cancels the close and leaves the printer untouched.
        /// </summary>
        private void CoolServiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.inj_button.Enabled && (MessageBox.Show("Вы действительно хотите выйти из режима сервиса?", "Выход из режима сервиса", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
            {
                e.Cancel = true;
            }
            else
            {
                if (!this.inj_button.Enabled)
                {
                    // M104 with S0 sets the target of extruders T0 and T1 to zero, switching both
                    // hotends off.
                    Main.conn.injectManualCommand("M104 T0 S0", true);
                    Main.conn.injectManualCommand("M104 T1 S0", true);
                }
                if (this.printerHandled)
                {
                    Main.conn.injectManualCommand("M104 T0 S0", true);
                    Main.conn.injectManualCommand("M104 T1 S0", true);
                    // Manual control may have heated the bed as well, so M140 S0 switches it off
                    // too.
                    Main.conn.injectManualCommand("M140 S0", true);
                    // Detaches the print panel borrowed from Main.main so it is not disposed along
                    // with this form's child controls.
                    this.panel.Controls.Clear();
                }
                // The step controls may not be in the panel at this point, so each is disposed
                // explicitly.
                this.ns.Dispose();
                this.ens.Dispose();
                this.zoc.Dispose();
                this.ef.Dispose();
                this.fu.Dispose();
            }
        }

        private void CoolServiceForm_Resize(object sender, EventArgs e)
        {
            // Centres the dialog over the main window. Every mode change sets base.Height, which
            // fires this handler and recentres the dialog. For example, a main window at X 100 and
            // 1000 wide with a 700-wide dialog gives X 100 + 150 = 250.
            base.Location = new Point(Main.main.Location.X + ((Main.main.Width - base.Width) / 2), Main.main.Location.Y + ((Main.main.Height - base.Height) / 2));
            this.main_panel.Refresh();
        }

        /// <summary>
        /// Completion handler for ef, ens and zoc, and also called directly after unloading. It
        /// empties and hides the panel, restores the idle height 218 given as ClientSize in
        /// InitializeComponent, re-enables all six buttons and clears their highlight.
        /// </summary>
        private void ExtruderIsOff()
        {
            this.panel.Controls.Clear();
            this.panel.Visible = false;
            base.Height = 218;
            this.inj_button.Enabled = true;
            this.rej_button.Enabled = true;
            this.nozzle_button.Enabled = true;
            this.z_button.Enabled = true;
            this.test_button.Enabled = true;
            this.PO_update_button.Enabled = true;
            this.SetButtonOff();
            this.mode = ServiceMode.IsIdle;
        }

        /// <summary>
        /// Starts loading by showing only the heat-up control ns; the feeding itself begins in
        /// nozzle_tempIsReady under IsFilamentEjection.
        /// </summary>
        private void inj_button_Click(object sender, EventArgs e)
        {
            this.mode = ServiceMode.IsFilamentEjection;
            this.SetButtonClicked(this.inj_button);
            this.panel.Controls.Clear();
            // Top 200 places the panel just under the button row, which spans 62 to 195 (62 plus
            // 133). A form height of 332 leaves 18 pixels below the panel's bottom at 314, and
            // every heated step keeps that margin.
            this.panel.Left = 16;
            this.panel.Top = 200;
            this.panel.Height = 114;
            this.panel.Width = 675;
            this.panel.Visible = true;
            base.Height = 332;
            // Disabling every button locks the mode until eventExtruderIsOff arrives and marks the
            // dialog busy for the close check.
            this.inj_button.Enabled = false;
            this.rej_button.Enabled = false;
            this.nozzle_button.Enabled = false;
            this.z_button.Enabled = false;
            this.test_button.Enabled = false;
            this.PO_update_button.Enabled = false;
            this.caption.Text = "Заправка пластика";
            this.panel.Controls.Add(this.caption);
            this.panel.Controls.Add(this.ns);
            this.panel.Controls.SetChildIndex(this.caption, 0);
            // Setting ns to index 0 last puts it in front of the caption. WinForms docks from back
            // to front, so the Top-docked caption takes its 30 pixels first and the Fill control
            // gets the rest.
            this.panel.Controls.SetChildIndex(this.ns, 0);
        }

        /// <summary>
        /// Nozzle service starts with the same heat-up control; the head move and EndNozzleService
        /// follow in nozzle_tempIsReady.
        /// </summary>
        private void nozzle_button_Click(object sender, EventArgs e)
        {
            this.mode = ServiceMode.IsNozzleService;
            this.SetButtonClicked(this.nozzle_button);
            this.panel.Controls.Clear();
            this.panel.Left = 16;
            this.panel.Top = 200;
            this.panel.Height = 114;
            this.panel.Width = 675;
            this.panel.Visible = true;
            base.Height = 332;
            this.inj_button.Enabled = false;
            this.rej_button.Enabled = false;
            this.nozzle_button.Enabled = false;
            this.z_button.Enabled = false;
            this.test_button.Enabled = false;
            this.PO_update_button.Enabled = false;
            this.caption.Text = "Сервис сопла";
            this.panel.Controls.Add(this.caption);
            this.panel.Controls.Add(this.ns);
            this.panel.Controls.SetChildIndex(this.caption, 0);
            this.panel.Controls.SetChildIndex(this.ns, 0);
        }

        /// <summary>
        /// Runs when ns reports the nozzle is hot and branches on mode. Each branch that moves the
        /// head first homes Z (G28 Z) and selects absolute millimetre coordinates (G90, G21).
        /// Branches that swap in a further control leave the end to that control's
        /// eventExtruderIsOff; unloading finishes here.
        /// </summary>
        private void nozzle_tempIsReady()
        {
            switch (this.mode)
            {
                case ServiceMode.IsFilamentEjection:
                    Main.conn.injectManualCommand("G28 Z", true);
                    Main.conn.injectManualCommand("G90", true);
                    Main.conn.injectManualCommand("G21", true);
                    // G92 E0 zeroes the extruder position so later E values count from here.
                    Main.conn.injectManualCommand("G92 E0", true);
                    Main.conn.injectManualCommand("G1 Z50 F400", true);
                    Main.conn.injectManualCommand("G1 X150 F6000", true);
                    this.panel.Controls.Clear();
                    this.caption.Text = "Заправка пластика";
                    // The loading control needs more room: the panel is 155 high and ends at 355,
                    // and the form is 373.
                    this.panel.Height = 155;
                    base.Height = 373;
                    this.panel.Controls.Add(this.caption);
                    this.panel.Controls.Add(this.ef);
                    this.panel.Controls.SetChildIndex(this.caption, 0);
                    this.panel.Controls.SetChildIndex(this.ef, 0);
                    // Execute is called only after ef is in the panel; ef signals the end through
                    // eventExtruderIsOff.
                    this.ef.Execute();
                    break;

                case ServiceMode.IsFilamentRejection:
                    Main.conn.injectManualCommand("G28 Z", true);
                    Main.conn.injectManualCommand("G90", true);
                    Main.conn.injectManualCommand("G21", true);
                    Main.conn.injectManualCommand("G92 E0", true);
                    Main.conn.injectManualCommand("G1 Z50 F400", true);
                    Main.conn.injectManualCommand("G1 X150 F6000", true);
                    // M85 S600 sets the firmware's inactivity shutdown timer to 600 seconds.
                    Main.conn.injectManualCommand("M85 S600", true);
                    Main.conn.injectManualCommand("M104 S" + this.filament_rej_temps[this.filament_index, 1].ToString(), true);
                    Main.conn.injectManualCommand("G92 E0", true);
                    // After the reset, an absolute move to E -50 retracts 50 mm at 400 mm/min.
                    Main.conn.injectManualCommand("G1 E-50 F400", true);
                    Main.conn.injectManualCommand("M214 X1 Y5 Z1", true);
                    // Resets E again so the loop below counts from zero.
                    Main.conn.injectManualCommand("G92 E0", true);
                    // Sends 100 absolute moves, E0, E-1 … E-99. The first causes no motion, so the
                    // loop retracts a further 99 mm in 1 mm steps.
                    for (int k = 0; k > -100 && !this.IsDisposed; k--)
                    {
                        Main.conn.injectManualCommand("G1 E" + k.ToString() + " F400", true);
                        // Each step waits until Main.conn.injectCommands is empty, pumping the
                        // message loop with DoEvents meanwhile, so a move is queued only after the
                        // previous one has drained.
                        while (Main.conn.injectCommands.Count != 0)
                        {
                            Application.DoEvents();
                        }
                    }
                    // No step control ends this branch, so the hotend is switched off and idle is
                    // restored directly.
                    Main.conn.injectManualCommand("M104 S0", true);
                    if (!this.IsDisposed) this.ExtruderIsOff();
                    break;

                // IsTest has no follow-up action.
                case ServiceMode.IsTest:
                    break;

                case ServiceMode.IsZaxisCorrection:
                    this.panel.Controls.Clear();
                    this.caption.Text = "Коррекция смещения оси Z";
                    this.panel.Height = 210;
                    base.Height = 428;
                    this.panel.Controls.Add(this.caption);
                    this.panel.Controls.Add(this.zoc);
                    this.panel.Controls.SetChildIndex(this.caption, 0);
                    this.panel.Controls.SetChildIndex(this.zoc, 0);
                    // The moves that place the head at X97 Y97, Z 0.5 are queued only after
                    // zoc.Execute returns.
                    this.zoc.Execute();
                    Main.conn.injectManualCommand("G28 Z", true);
                    Main.conn.injectManualCommand("G90", true);
                    Main.conn.injectManualCommand("G21", true);
                    Main.conn.injectManualCommand("G1 X97 Y97 F6000", true);
                    Main.conn.injectManualCommand("G1 Z0.5 F400", true);
                    break;

                case ServiceMode.IsNozzleService:
                    Main.conn.injectManualCommand("G28 Z", true);
                    Main.conn.injectManualCommand("G90", true);
                    Main.conn.injectManualCommand("G21", true);
                    // Lifts Z to 150 mm and moves the head to X100 Y100 before EndNozzleService is
                    // shown; this branch sends no E reset.
                    Main.conn.injectManualCommand("G1 Z150 F400", true);
                    Main.conn.injectManualCommand("G1 X100 Y100 F6000", true);
                    this.panel.Controls.Clear();
                    this.caption.Text = "Сервис сопла";
                    this.panel.Height = 135;
                    base.Height = 353;
                    this.panel.Controls.Add(this.caption);
                    this.panel.Controls.Add(this.ens);
                    this.panel.Controls.SetChildIndex(this.caption, 0);
                    this.panel.Controls.SetChildIndex(this.ens, 0);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Firmware update leaves all buttons enabled, so another mode can still be chosen and
        /// closing asks for no confirmation. The panel stays hidden while its contents are swapped
        /// and is shown at the end.
        /// </summary>
        private void PO_update_button_Click(object sender, EventArgs e)
        {
            this.mode = ServiceMode.SoftwareUpdate;
            this.SetButtonClicked(this.PO_update_button);
            this.panel.Visible = false;
            this.panel.Controls.Clear();
            this.panel.Left = 16;
            this.panel.Top = 200;
            this.panel.Height = 149;
            this.panel.Width = 675;
            base.Height = 373;
            this.caption.Text = "Обновление ПО принтера";
            this.panel.Controls.Add(this.caption);
            this.panel.Controls.Add(this.fu);
            this.panel.Controls.SetChildIndex(this.caption, 0);
            this.panel.Controls.SetChildIndex(this.fu, 0);
            this.panel.Visible = true;
        }

        /// <summary>
        /// Asks which filament is loaded before changing anything; cancelling disposes the dialog
        /// and returns with mode and buttons unchanged.
        /// </summary>
        private void rej_button_Click(object sender, EventArgs e)
        {
            CoolABS_PLAForm form = new CoolABS_PLAForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // filament_index must be 0 or 1; any other value makes the array lookup in
                // nozzle_tempIsReady throw.
                this.filament_index = form.GetFilament();
                form.Dispose();
            }
            else
            {
                form.Dispose();
                return;
            }
            this.mode = ServiceMode.IsFilamentRejection;
            this.SetButtonClicked(this.rej_button);
            this.panel.Controls.Clear();
            this.panel.Left = 16;
            this.panel.Top = 200;
            this.panel.Height = 114;
            this.panel.Width = 675;
            this.panel.Visible = true;
            base.Height = 332;
            this.inj_button.Enabled = false;
            this.rej_button.Enabled = false;
            this.nozzle_button.Enabled = false;
            this.z_button.Enabled = false;
            this.test_button.Enabled = false;
            this.PO_update_button.Enabled = false;
            this.caption.Text = "Извлечение пластика";
            this.panel.Controls.Add(this.caption);
            this.panel.Controls.Add(this.ns);
            this.panel.Controls.SetChildIndex(this.caption, 0);
            this.panel.Controls.SetChildIndex(this.ns, 0);
        }

        /// <summary>
        /// Highlights one button and clears the rest, touching only the form's direct children that
        /// are CustomButton; Invalidate forces a repaint so the Clicked state shows.
        /// </summary>
        private void SetButtonClicked(CustomButton btn)
        {
            foreach (Control control in base.Controls)
            {
                if (control is CustomButton)
                {
                    CustomButton button = control as CustomButton;
                    if (btn == button)
                    {
                        button.Clicked = true;
                    }
                    else
                    {
                        button.Clicked = false;
                    }
                    button.Invalidate();
                }
            }
        }

        /// <summary>
        /// Clears the highlight on every CustomButton of the form once a step has finished.
        /// </summary>
        private void SetButtonOff()
        {
            foreach (Control control in base.Controls)
            {
                if (control is CustomButton)
                {
                    CustomButton button = control as CustomButton;
                    button.Clicked = false;
                    button.Invalidate();
                }
            }
        }

        /// <summary>
        /// Manual control hosts Main.main.printPanel in a larger panel, 501 high from Top 200, in a
        /// 706-high form. Adding it here moves it under this panel, since a control has one parent.
        /// Buttons stay enabled, and FormClosing switches heaters and bed off through the
        /// printerHandled check.
        /// </summary>
        private void test_button_Click(object sender, EventArgs e)
        {
            this.mode = ServiceMode.IsPrinterHandling;
            this.printerHandled = true;
            this.SetButtonClicked(this.test_button);
            this.panel.Visible = false;
            this.panel.Controls.Clear();
            this.panel.Left = 5;
            this.panel.Top = 200;
            this.panel.Height = 501;
            this.panel.Width = 697;
            base.Height = 706;
            this.panel.Controls.Add(Main.main.printPanel);
            this.panel.Visible = true;
        }

        /// <summary>
        /// Z correction also begins with ns; the zoc control and the positioning moves come from
        /// nozzle_tempIsReady.
        /// </summary>
        private void z_button_Click(object sender, EventArgs e)
        {
            this.mode = ServiceMode.IsZaxisCorrection;
            this.SetButtonClicked(this.z_button);
            this.panel.Controls.Clear();
            this.panel.Left = 16;
            this.panel.Top = 200;
            this.panel.Height = 114;
            this.panel.Width = 675;
            this.panel.Visible = true;
            base.Height = 332;
            this.inj_button.Enabled = false;
            this.rej_button.Enabled = false;
            this.nozzle_button.Enabled = false;
            this.z_button.Enabled = false;
            this.test_button.Enabled = false;
            this.PO_update_button.Enabled = false;
            this.caption.Text = "Коррекция смещения оси Z";
            this.panel.Controls.Add(this.caption);
            this.panel.Controls.Add(this.ns);
            this.panel.Controls.SetChildIndex(this.caption, 0);
            this.panel.Controls.SetChildIndex(this.ns, 0);
        }

        /// <summary>
        /// Releases the designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the six mode buttons, left to right at y 62: loading, unloading, nozzle, Z,
        /// manual control and update, tagged "0" to "5". Each SetChildIndex(…, 0) moves a control
        /// to the front, so main_panel ends up behind all the buttons. The idle client height 218
        /// set here is the one ExtruderIsOff restores.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(CoolServiceForm));
            this.PO_update_button = new CustomButton();
            this.test_button = new CustomButton();
            this.z_button = new CustomButton();
            this.nozzle_button = new CustomButton();
            this.rej_button = new CustomButton();
            this.inj_button = new CustomButton();
            base.SuspendLayout();
            base.main_panel.Size = new Size(697, 171);
            this.PO_update_button.BackColor = Color.Transparent;
            this.PO_update_button.BackgroundImage = (Image)manager.GetObject("PO_update_button.BackgroundImage");
            this.PO_update_button.BackgroundImageLayout = ImageLayout.Center;
            this.PO_update_button.FlatAppearance.BorderSize = 0;
            this.PO_update_button.FlatStyle = FlatStyle.Flat;
            this.PO_update_button.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.PO_update_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.PO_update_button.ImageAlign = ContentAlignment.TopCenter;
            this.PO_update_button.Location = new Point(582, 62);
            this.PO_update_button.Name = "PO_update_button";
            this.PO_update_button.NormalImage = Properties.Resources.Obnovlenie_PO_OFF;
            this.PO_update_button.Padding = new Padding(0, 20, 0, 24);
            this.PO_update_button.SelectedImage = Properties.Resources.Obnovlenie_PO_ON;
            this.PO_update_button.Size = new Size(108, 133);
            this.PO_update_button.TabIndex = 22;
            this.PO_update_button.Tag = "5";
            this.PO_update_button.Text = "\r\n\r\nОбновление\r\nПО принтера";
            this.PO_update_button.TextAlign = ContentAlignment.BottomCenter;
            this.PO_update_button.TextImageRelation = TextImageRelation.ImageAboveText;
            this.PO_update_button.UseVisualStyleBackColor = false;
            this.PO_update_button.Click += new EventHandler(this.PO_update_button_Click);
            this.test_button.BackColor = Color.Transparent;
            this.test_button.BackgroundImage = (Image)manager.GetObject("test_button.BackgroundImage");
            this.test_button.BackgroundImageLayout = ImageLayout.Center;
            this.test_button.FlatAppearance.BorderSize = 0;
            this.test_button.FlatStyle = FlatStyle.Flat;
            this.test_button.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.test_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.test_button.ImageAlign = ContentAlignment.TopCenter;
            this.test_button.Location = new Point(469, 62);
            this.test_button.Name = "test_button";
            this.test_button.NormalImage = Properties.Resources.Ruchnoe_upravlenie_OFF;
            this.test_button.Padding = new Padding(0, 20, 0, 24);
            this.test_button.SelectedImage = Properties.Resources.Ruchnoe_upravlenie_ON;
            this.test_button.Size = new Size(108, 133);
            this.test_button.TabIndex = 21;
            this.test_button.Tag = "4";
            this.test_button.Text = "\r\n\r\nРучное\r\nуправление";
            this.test_button.TextAlign = ContentAlignment.BottomCenter;
            this.test_button.TextImageRelation = TextImageRelation.ImageAboveText;
            this.test_button.UseVisualStyleBackColor = false;
            this.test_button.Click += new EventHandler(this.test_button_Click);
            this.z_button.BackColor = Color.Transparent;
            this.z_button.BackgroundImage = (Image)manager.GetObject("z_button.BackgroundImage");
            this.z_button.BackgroundImageLayout = ImageLayout.Center;
            this.z_button.FlatAppearance.BorderSize = 0;
            this.z_button.FlatStyle = FlatStyle.Flat;
            this.z_button.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.z_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.z_button.ImageAlign = ContentAlignment.TopCenter;
            this.z_button.Location = new Point(356, 62);
            this.z_button.Name = "z_button";
            this.z_button.NormalImage = Properties.Resources.korekciya_osi_Z_OFF;
            this.z_button.Padding = new Padding(0, 17, 0, 8);
            this.z_button.SelectedImage = Properties.Resources.korekciya_osi_Z_ON;
            this.z_button.Size = new Size(108, 133);
            this.z_button.TabIndex = 20;
            this.z_button.Tag = "3";
            this.z_button.Text = "\r\n\r\n\r\nКоррекция\r\nсмещения\r\nоси Z";
            this.z_button.TextAlign = ContentAlignment.BottomCenter;
            this.z_button.TextImageRelation = TextImageRelation.ImageAboveText;
            this.z_button.UseVisualStyleBackColor = false;
            this.z_button.Click += new EventHandler(this.z_button_Click);
            this.nozzle_button.BackColor = Color.Transparent;
            this.nozzle_button.BackgroundImage = (Image)manager.GetObject("nozzle_button.BackgroundImage");
            this.nozzle_button.BackgroundImageLayout = ImageLayout.Center;
            this.nozzle_button.FlatAppearance.BorderSize = 0;
            this.nozzle_button.FlatStyle = FlatStyle.Flat;
            this.nozzle_button.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.nozzle_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.nozzle_button.ImageAlign = ContentAlignment.TopCenter;
            this.nozzle_button.Location = new Point(243, 62);
            this.nozzle_button.Name = "nozzle_button";
            this.nozzle_button.NormalImage = Properties.Resources.servis_sopla_OFF;
            this.nozzle_button.Padding = new Padding(0, 20, 0, 24);
            this.nozzle_button.SelectedImage = Properties.Resources.servis_sopla_ON;
            this.nozzle_button.Size = new Size(108, 133);
            this.nozzle_button.TabIndex = 19;
            this.nozzle_button.Tag = "2";
            this.nozzle_button.Text = "\r\n\r\nСервис\r\nсопла";
            this.nozzle_button.TextAlign = ContentAlignment.BottomCenter;
            this.nozzle_button.TextImageRelation = TextImageRelation.ImageAboveText;
            this.nozzle_button.UseVisualStyleBackColor = false;
            this.nozzle_button.Click += new EventHandler(this.nozzle_button_Click);
            this.rej_button.BackColor = Color.Transparent;
            this.rej_button.BackgroundImage = (Image)manager.GetObject("rej_button.BackgroundImage");
            this.rej_button.BackgroundImageLayout = ImageLayout.Center;
            this.rej_button.FlatAppearance.BorderSize = 0;
            this.rej_button.FlatStyle = FlatStyle.Flat;
            this.rej_button.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.rej_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.rej_button.ImageAlign = ContentAlignment.TopCenter;
            this.rej_button.Location = new Point(130, 62);
            this.rej_button.Name = "rej_button";
            this.rej_button.NormalImage = Properties.Resources.Izvlechenie_plastika_OFF;
            this.rej_button.Padding = new Padding(0, 20, 0, 24);
            this.rej_button.SelectedImage = Properties.Resources.Izvlechenie_plastika_ON;
            this.rej_button.Size = new Size(108, 133);
            this.rej_button.TabIndex = 18;
            this.rej_button.Tag = "1";
            this.rej_button.Text = "\r\n\r\nИзвлечение\r\nпластика";
            this.rej_button.TextAlign = ContentAlignment.BottomCenter;
            this.rej_button.TextImageRelation = TextImageRelation.ImageAboveText;
            this.rej_button.UseVisualStyleBackColor = false;
            this.rej_button.Click += new EventHandler(this.rej_button_Click);
            this.inj_button.BackColor = Color.Transparent;
            this.inj_button.BackgroundImage = (Image)manager.GetObject("inj_button.BackgroundImage");
            this.inj_button.BackgroundImageLayout = ImageLayout.Center;
            this.inj_button.FlatAppearance.BorderSize = 0;
            this.inj_button.FlatStyle = FlatStyle.Flat;
            this.inj_button.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 204);
            this.inj_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.inj_button.ImageAlign = ContentAlignment.TopCenter;
            this.inj_button.Location = new Point(17, 62);
            this.inj_button.Name = "inj_button";
            this.inj_button.NormalImage = Properties.Resources.Zapravka_plastika_OFF;
            this.inj_button.Padding = new Padding(0, 20, 0, 24);
            this.inj_button.SelectedImage = Properties.Resources.Zapravka_plastika_ON;
            this.inj_button.Size = new Size(108, 133);
            this.inj_button.TabIndex = 17;
            this.inj_button.Tag = "0";
            this.inj_button.Text = "\r\n\r\nЗаправка\r\nпластика";
            this.inj_button.TextAlign = ContentAlignment.BottomCenter;
            this.inj_button.TextImageRelation = TextImageRelation.ImageAboveText;
            this.inj_button.UseVisualStyleBackColor = false;
            this.inj_button.Click += new EventHandler(this.inj_button_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            base.Caption = "Сервис";
            base.ClientSize = new Size(707, 218);
            base.Controls.Add(this.PO_update_button);
            base.Controls.Add(this.test_button);
            base.Controls.Add(this.z_button);
            base.Controls.Add(this.nozzle_button);
            base.Controls.Add(this.rej_button);
            base.Controls.Add(this.inj_button);
            base.Name = "CoolServiceForm";
            base.FormClosing += new FormClosingEventHandler(this.CoolServiceForm_FormClosing);
            base.Resize += new EventHandler(this.CoolServiceForm_Resize);
            base.Controls.SetChildIndex(base.main_panel, 0);
            base.Controls.SetChildIndex(this.inj_button, 0);
            base.Controls.SetChildIndex(this.rej_button, 0);
            base.Controls.SetChildIndex(this.nozzle_button, 0);
            base.Controls.SetChildIndex(this.z_button, 0);
            base.Controls.SetChildIndex(this.test_button, 0);
            base.Controls.SetChildIndex(this.PO_update_button, 0);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// IsIdle is the value after construction and after each finished step; nozzle_tempIsReady
        /// is the only reader of the mode.
        /// </summary>
        private enum ServiceMode
        {
            IsIdle,
            IsNozzleService,
            IsFilamentRejection,
            IsFilamentEjection,
            IsTest,
            IsZaxisCorrection,
            IsPrinterHandling,
            SoftwareUpdate
        }
    }
}
