/*
 * Runs the printer's service window: six buttons each pick a service step, and each step puts a
 * caption label and one child control into a shared panel, then grows the form to fit it. Filament
 * loading, unloading, nozzle service and Z correction disable every button until a child control
 * raises eventExtruderIsOff, which returns the form to idle through ExtruderIsOff. The nozzle
 * heater control ns is shared by three steps, and its ready event is sent to nozzle_tempIsReady,
 * which uses mode to choose the G-code sequence that follows. Closing during a locked step asks
 * first and then switches the heaters off.
 */
#region Using directives

using BrisaRo.model;
using BrisaRo.view.utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace BrisaRo.view
{
    public class CubeCoolServiceForm : ChildFormClass
    {
        private System.ComponentModel.IContainer components;
        private BrisaRo.view.utils.CustomButton PO_update_button;
        private BrisaRo.view.utils.CustomButton test_button;
        private BrisaRo.view.utils.CustomButton z_button;
        private BrisaRo.view.utils.CustomButton nozzle_button;
        private BrisaRo.view.utils.CustomButton rej_button;
        private BrisaRo.view.utils.CustomButton inj_button;

        /// <summary>
        /// Set by each click handler and read by nozzle_tempIsReady; ExtruderIsOff puts it back to
        /// IsIdle.
        /// </summary>
        private ServiceMode mode;
        /// <summary>
        /// Set once manual control was opened: closing then switches its heaters off, whatever
        /// service followed it.
        /// </summary>
        private bool printerHandled;

        /// <summary>
        /// Created once in the constructor and reused on every click; each step moves one of these
        /// controls into panel and removes the previous one. The closing handler disposes all of
        /// them.
        /// </summary>
        private NozzleService ns;
        private EndNozzleService ens;
        private ZoffsetCorrection zoc;
        private EjectFilament ef;
        private FirmwareUpdate fu;
        private int[,] filament_rej_temps = new int[,] { { 70, 100 }, { 100, 130 } };
        private int[] filament_rej_speeds = new int[] { 1000, 200 };
        private Panel panel;
        private Label caption;
        /// <summary>
        /// Tool number from the filament dialog, sent to the printer as T{n}; old_filament_index
        /// keeps the value from before the last dialog so loading can tell whether the tool
        /// changed.
        /// </summary>
        private int filament_index;
        private int old_filament_index;
        private enum ServiceMode
        {
            IsIdle, IsNozzleService, IsFilamentRejection, IsFilamentEjection, IsTest, IsZaxisCorrection, IsPrinterHandling, SoftwareUpdate
        }
        /// <summary>
        /// Set only after unloading finishes. The load-filament click does not clear it, so a load
        /// that directly follows an unload can skip homing; the nozzle, Z and manual buttons clear
        /// it.
        /// </summary>
        private bool IsPlasticChange = false;

        #region Win Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubeCoolServiceForm));
            this.PO_update_button = new BrisaRo.view.utils.CustomButton();
            this.test_button = new BrisaRo.view.utils.CustomButton();
            this.z_button = new BrisaRo.view.utils.CustomButton();
            this.nozzle_button = new BrisaRo.view.utils.CustomButton();
            this.rej_button = new BrisaRo.view.utils.CustomButton();
            this.inj_button = new BrisaRo.view.utils.CustomButton();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Size = new System.Drawing.Size(697, 171);
            // 
            // PO_update_button
            // 
            this.PO_update_button.BackColor = System.Drawing.Color.Transparent;
            this.PO_update_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PO_update_button.BackgroundImage")));
            this.PO_update_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PO_update_button.FlatAppearance.BorderSize = 0;
            this.PO_update_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PO_update_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.PO_update_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.PO_update_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.PO_update_button.Location = new System.Drawing.Point(582, 62);
            this.PO_update_button.Name = "PO_update_button";
            this.PO_update_button.NormalImage = global::BrisaRo.Properties.Resources.Obnovlenie_PO_OFF;
            this.PO_update_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.PO_update_button.SelectedImage = global::BrisaRo.Properties.Resources.Obnovlenie_PO_ON;
            this.PO_update_button.Size = new System.Drawing.Size(108, 133);
            this.PO_update_button.TabIndex = 22;
            this.PO_update_button.Tag = "5";
            this.PO_update_button.Text = "\r\n\r\nОбновление\r\nПО принтера";
            this.PO_update_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.PO_update_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.PO_update_button.UseVisualStyleBackColor = false;
            this.PO_update_button.Click += new System.EventHandler(this.PO_update_button_Click);
            // 
            // test_button
            // 
            this.test_button.BackColor = System.Drawing.Color.Transparent;
            this.test_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("test_button.BackgroundImage")));
            this.test_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.test_button.FlatAppearance.BorderSize = 0;
            this.test_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.test_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.test_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.test_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.test_button.Location = new System.Drawing.Point(469, 62);
            this.test_button.Name = "test_button";
            this.test_button.NormalImage = global::BrisaRo.Properties.Resources.Ruchnoe_upravlenie_OFF;
            this.test_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.test_button.SelectedImage = global::BrisaRo.Properties.Resources.Ruchnoe_upravlenie_ON;
            this.test_button.Size = new System.Drawing.Size(108, 133);
            this.test_button.TabIndex = 21;
            this.test_button.Tag = "4";
            this.test_button.Text = "\r\n\r\nРучное\r\nуправление";
            this.test_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.test_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.test_button.UseVisualStyleBackColor = false;
            this.test_button.Click += new System.EventHandler(this.test_button_Click);
            // 
            // z_button
            // 
            this.z_button.BackColor = System.Drawing.Color.Transparent;
            this.z_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("z_button.BackgroundImage")));
            this.z_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.z_button.FlatAppearance.BorderSize = 0;
            this.z_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.z_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.z_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.z_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.z_button.Location = new System.Drawing.Point(356, 62);
            this.z_button.Name = "z_button";
            this.z_button.NormalImage = global::BrisaRo.Properties.Resources.korekciya_osi_Z_OFF;
            this.z_button.Padding = new System.Windows.Forms.Padding(0, 17, 0, 8);
            this.z_button.SelectedImage = global::BrisaRo.Properties.Resources.korekciya_osi_Z_ON;
            this.z_button.Size = new System.Drawing.Size(108, 133);
            this.z_button.TabIndex = 20;
            this.z_button.Tag = "3";
            this.z_button.Text = "\r\n\r\n\r\nКоррекция\r\nсмещения\r\nоси Z";
            this.z_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.z_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.z_button.UseVisualStyleBackColor = false;
            this.z_button.Click += new System.EventHandler(this.z_button_Click);
            // 
            // nozzle_button
            // 
            this.nozzle_button.BackColor = System.Drawing.Color.Transparent;
            this.nozzle_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nozzle_button.BackgroundImage")));
            this.nozzle_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.nozzle_button.FlatAppearance.BorderSize = 0;
            this.nozzle_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nozzle_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.nozzle_button.Location = new System.Drawing.Point(243, 62);
            this.nozzle_button.Name = "nozzle_button";
            this.nozzle_button.NormalImage = global::BrisaRo.Properties.Resources.servis_sopla_OFF;
            this.nozzle_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.nozzle_button.SelectedImage = global::BrisaRo.Properties.Resources.servis_sopla_ON;
            this.nozzle_button.Size = new System.Drawing.Size(108, 133);
            this.nozzle_button.TabIndex = 19;
            this.nozzle_button.Tag = "2";
            this.nozzle_button.Text = "\r\n\r\nСервис\r\nсопла";
            this.nozzle_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.nozzle_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.nozzle_button.UseVisualStyleBackColor = false;
            this.nozzle_button.Click += new System.EventHandler(this.nozzle_button_Click);
            // 
            // rej_button
            // 
            this.rej_button.BackColor = System.Drawing.Color.Transparent;
            this.rej_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rej_button.BackgroundImage")));
            this.rej_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rej_button.FlatAppearance.BorderSize = 0;
            this.rej_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rej_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.rej_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.rej_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rej_button.Location = new System.Drawing.Point(130, 62);
            this.rej_button.Name = "rej_button";
            this.rej_button.NormalImage = global::BrisaRo.Properties.Resources.Izvlechenie_plastika_OFF;
            this.rej_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.rej_button.SelectedImage = global::BrisaRo.Properties.Resources.Izvlechenie_plastika_ON;
            this.rej_button.Size = new System.Drawing.Size(108, 133);
            this.rej_button.TabIndex = 18;
            this.rej_button.Tag = "1";
            this.rej_button.Text = "\r\n\r\nИзвлечение\r\nпластика";
            this.rej_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rej_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rej_button.UseVisualStyleBackColor = false;
            this.rej_button.Click += new System.EventHandler(this.rej_button_Click);
            // 
            // inj_button
            // 
            this.inj_button.BackColor = System.Drawing.Color.Transparent;
            this.inj_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inj_button.BackgroundImage")));
            this.inj_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.inj_button.FlatAppearance.BorderSize = 0;
            this.inj_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.inj_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.inj_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.inj_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.inj_button.Location = new System.Drawing.Point(17, 62);
            this.inj_button.Name = "inj_button";
            this.inj_button.NormalImage = global::BrisaRo.Properties.Resources.Zapravka_plastika_OFF;
            this.inj_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.inj_button.SelectedImage = global::BrisaRo.Properties.Resources.Zapravka_plastika_ON;
            this.inj_button.Size = new System.Drawing.Size(108, 133);
            this.inj_button.TabIndex = 17;
            this.inj_button.Tag = "0";
            this.inj_button.Text = "\r\n\r\nЗаправка\r\nпластика";
            this.inj_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.inj_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.inj_button.UseVisualStyleBackColor = false;
            this.inj_button.Click += new System.EventHandler(this.inj_button_Click);
            // 
            // CoolServiceForm
            // 
            this.Caption = "Сервис";
            this.ClientSize = new System.Drawing.Size(707, 218);
            this.Controls.Add(this.PO_update_button);
            this.Controls.Add(this.test_button);
            this.Controls.Add(this.z_button);
            this.Controls.Add(this.nozzle_button);
            this.Controls.Add(this.rej_button);
            this.Controls.Add(this.inj_button);
            this.Name = "CubeCoolServiceForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolServiceForm_FormClosing);
            this.Resize += new System.EventHandler(this.CoolServiceForm_Resize);
            this.Controls.SetChildIndex(this.main_panel, 0);
            this.Controls.SetChildIndex(this.inj_button, 0);
            this.Controls.SetChildIndex(this.rej_button, 0);
            this.Controls.SetChildIndex(this.nozzle_button, 0);
            this.Controls.SetChildIndex(this.z_button, 0);
            this.Controls.SetChildIndex(this.test_button, 0);
            this.Controls.SetChildIndex(this.PO_update_button, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        /// <summary>
        /// Only zoc, ef and ens report the end of a step through eventExtruderIsOff, while ns
        /// reports the target temperature through eventTempIsReady; fu has no subscription, so the
        /// update step never locks the buttons.
        /// </summary>
        public CubeCoolServiceForm() : base()
        {
            InitializeComponent();

            zoc = new ZoffsetCorrection();
            zoc.eventExtruderIsOff += ExtruderIsOff;
            zoc.Dock = DockStyle.Fill;
            ef = new EjectFilament();
            ef.eventExtruderIsOff += ExtruderIsOff;
            ef.Dock = DockStyle.Fill;
            ns = new NozzleService();
            ns.eventTempIsReady += nozzle_tempIsReady;
            ns.Dock = DockStyle.Fill;
            ens = new EndNozzleService();
            ens.eventExtruderIsOff += ExtruderIsOff;
            ens.Dock = DockStyle.Fill;
            fu = new FirmwareUpdate();
            fu.Dock = DockStyle.Fill;

            // Starts hidden and sits at the front of the form's z-order, so when a step shows it,
            // it covers the button area below.
            panel = new Panel();
            panel.BackColor = Color.White;
            panel.Visible = false;
            Controls.Add(panel);
            Controls.SetChildIndex(panel, 0);

            caption = new Label();
            caption.BackColor = Color.White;
            caption.Font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            caption.ForeColor = textColor;
            caption.AutoSize = false;
            caption.Height = 30;
            caption.TextAlign = ContentAlignment.MiddleCenter;
            // Docked to the top and added to the panel before each child, which is then moved in
            // front; WinForms docks controls from the back of the z-order, so the caption takes
            // the top strip and the Fill child gets the rest.
            caption.Dock = DockStyle.Top;

        }

        /// <summary>
        /// Idle state: empties and hides the panel, restores the base height of 218 and re-enables
        /// all six buttons. The buttons being enabled again is also what stops the closing handler
        /// from asking for confirmation.
        /// </summary>
        private void ExtruderIsOff()
        {
            panel.Controls.Clear();
            panel.Visible = false;
            Height = 218;

            inj_button.Enabled = true;
            rej_button.Enabled = true;
            nozzle_button.Enabled = true;
            z_button.Enabled = true;
            test_button.Enabled = true;
            PO_update_button.Enabled = true;

            SetButtonOff();
            mode = ServiceMode.IsIdle;
        }

        /*---------  Функции работы с кнопками  ---------*/
        private void SetButtonOff()
        {
            // Walks only the form's direct children, so controls inside panel are not touched.
            foreach (Control b in Controls)
            {
                if (b is CustomButton)
                {
                    CustomButton btn = b as CustomButton;
                    btn.Clicked = false;
                    btn.Invalidate();
                }
            }
        }

        /// <summary>
        /// Marks exactly one button and clears the rest; Invalidate makes each button redraw so it
        /// shows its selected or normal image.
        /// </summary>
        private void SetButtonClicked(CustomButton btn)
        {
            foreach (Control b in Controls)
            {
                if (b is CustomButton)
                {
                    CustomButton cb = b as CustomButton;
                    if (btn == cb) { cb.Clicked = true; }
                    else { cb.Clicked = false; }
                    cb.Invalidate();
                }
            }
        }

        /// <summary>
        /// Runs when ns reports that the heater reached its target; what happens next depends on
        /// which button started the heating.
        /// </summary>
        private void nozzle_tempIsReady()
        {
            switch (mode)
            {
                case ServiceMode.IsFilamentRejection:
                    {
                        // Homes Z, switches to absolute millimetre coordinates, selects the chosen
                        // tool, zeroes the extruder, lifts Z to 30 and parks the head at X100 Y0.
                        Main.conn.injectManualCommand("G28 Z", true);
                        Main.conn.injectManualCommand("G90", true);
                        Main.conn.injectManualCommand("G21", true);
                        Main.conn.injectManualCommand(String.Format("T{0}", filament_index), true);
                        Main.conn.injectManualCommand("G92 E0", true);
                        Main.conn.injectManualCommand("G1 Z30 F400", true);
                        Main.conn.injectManualCommand("G1 X100 Y0 F6000", true);
                        Main.conn.injectManualCommand("M85 S600", true);             // Автоотключение при простое
                        // The target temperature for this tool is changed to 130 here, after the
                        // heater has already reached the 100 asked for by the unload click.
                        Main.conn.injectManualCommand(String.Format("M104 T{0} S130", filament_index), true);
                        Main.conn.injectManualCommand("G92 E0", true);
                        Main.conn.injectManualCommand("G1 E-20 F200", true);
                        Main.conn.injectManualCommand("M214 X1 Y5 Z1", true);
                        Main.conn.injectManualCommand("G92 E0", true);
                        // Sends 100 moves that pull the filament back one step at a time, from "G1
                        // E0 F400" to "G1 E-99 F400". After each move it waits until
                        // injectCommands is empty, calling DoEvents so the window stays
                        // responsive.
                        for (var i = 0; i > -100 && !IsDisposed; i--)
                        {
                            Main.conn.injectManualCommand("G1 E" + i.ToString() + " F400", true);
                            while (Main.conn.injectCommands.Count != 0) { Application.DoEvents(); }
                        }
                        // No tool number is given, so this turns off the heater of the tool
                        // selected earlier.
                        Main.conn.injectManualCommand("M104 S0", true);

                        // No child control ends the unload step, so the form returns to idle
                        // itself; the flag is set afterwards because ExtruderIsOff does not touch
                        // it.
                        if (!IsDisposed) ExtruderIsOff();
                        IsPlasticChange = true;
                        break;
                    }
                case ServiceMode.IsFilamentEjection:
                    {
                        // Homing and parking are skipped only when the last finished step was an
                        // unload of the same tool. For example, unloading T1 and then loading T1
                        // skips them, while loading T0 after that unload homes and parks again.
                        if ((!IsPlasticChange) || (old_filament_index != filament_index))
                        {
                            Main.conn.injectManualCommand("G28 Z", true);
                            Main.conn.injectManualCommand("G90", true);
                            Main.conn.injectManualCommand("G21", true);
                            Main.conn.injectManualCommand(String.Format("T{0}", filament_index), true);
                            Main.conn.injectManualCommand("G92 E0", true);
                            Main.conn.injectManualCommand("G1 Z30 F400", true);
                            Main.conn.injectManualCommand("G1 X100 Y0 F6000", true);
                        }

                        // Swaps ns for ef and makes the form taller for it; ef.Execute starts the
                        // load, and ef's eventExtruderIsOff later unlocks the buttons.
                        panel.Controls.Clear();

                        caption.Text = "Заправка пластика";
                        panel.Height = 155;
                        Height = 373;

                        panel.Controls.Add(caption);
                        panel.Controls.Add(ef);
                        panel.Controls.SetChildIndex(caption, 0);
                        panel.Controls.SetChildIndex(ef, 0);

                        ef.Execute();
                        IsPlasticChange = false;
                        break;
                    }
                case ServiceMode.IsNozzleService:
                    {
                        // Lifts Z to 150 rather than 30 to leave room under the nozzle. ens is
                        // only shown here, not started; its eventExtruderIsOff ends the step.
                        Main.conn.injectManualCommand("G28 Z", true);
                        Main.conn.injectManualCommand("G90", true);
                        Main.conn.injectManualCommand("G21", true);
                        Main.conn.injectManualCommand(String.Format("T{0}", filament_index), true);
                        Main.conn.injectManualCommand("G1 Z150 F400", true);
                        Main.conn.injectManualCommand("G1 X100 Y0 F6000", true);

                        panel.Controls.Clear();

                        caption.Text = "Сервис сопла";
                        panel.Height = 135;
                        Height = 353;

                        panel.Controls.Add(caption);
                        panel.Controls.Add(ens);
                        panel.Controls.SetChildIndex(caption, 0);
                        panel.Controls.SetChildIndex(ens, 0);

                        break;
                    }
                // Ignores the temperature event in modes that do not heat through ns.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Lets other parts of the program open the firmware update step directly; the handler
        /// ignores sender and e, so nulls are passed. The highlight is set after the handler has
        /// put fu into the panel.
        /// </summary>
        public void Start_PO_Update()
        {
            PO_update_button_Click(null, null);
            fu.InternetButtonHighlight = true;
        }

        /// <summary>
        /// Leaves all buttons enabled, so the user can switch to another step and closing does not
        /// ask for confirmation. The panel stays hidden while it is rebuilt and is shown at the
        /// end.
        /// </summary>
        private void PO_update_button_Click(object sender, EventArgs e)
        {
            mode = ServiceMode.SoftwareUpdate;

            SetButtonClicked(PO_update_button);

            panel.Visible = false;
            panel.Controls.Clear();
            panel.Left = 16;
            panel.Top = 200;
            panel.Height = 149;
            panel.Width = 675;

            Height = 373;

            caption.Text = "Обновление ПО принтера";

            panel.Controls.Add(caption);
            panel.Controls.Add(fu);
            panel.Controls.SetChildIndex(caption, 0);
            panel.Controls.SetChildIndex(fu, 0);

            panel.Visible = true;
        }

        /// <summary>
        /// Fires on every height change a step makes and centres the form over Main.main; for
        /// example, a main window 1000 wide and a form 707 wide give a left offset of (1000 - 707)
        /// / 2 = 146.
        /// </summary>
        private void CoolServiceForm_Resize(object sender, EventArgs e)
        {
            this.Location = new Point(Main.main.Location.X + (Main.main.Width - this.Width) / 2, Main.main.Location.Y + (Main.main.Height - this.Height) / 2);
            this.main_panel.Refresh();
            
        }

        /// <summary>
        /// Hosts Main.main.printPanel, a panel owned elsewhere, with no caption. The buttons stay
        /// enabled, and the heaters and bed are switched off on close.
        /// </summary>
        private void test_button_Click(object sender, EventArgs e)
        {
            IsPlasticChange = false;
            mode = ServiceMode.IsPrinterHandling;
            printerHandled = true;
            SetButtonClicked(test_button);

            panel.Visible = false;
            panel.Controls.Clear();
            panel.Left = 5;
            panel.Top = 200;
            panel.Height = 501;
            panel.Width = 697;

            Height = 706;

            panel.Controls.Add(Main.main.printPanel);
            panel.Visible = true;
        }

        /// <summary>
        /// Needs no filament choice. The first size settings are replaced a few lines below by a
        /// height of 210 and a form height of 428, and the buttons stay disabled until zoc raises
        /// eventExtruderIsOff.
        /// </summary>
        private void z_button_Click(object sender, EventArgs e)
        {
            IsPlasticChange = false;
            mode = ServiceMode.IsZaxisCorrection;
            SetButtonClicked(z_button);

            panel.Controls.Clear();
            panel.Left = 16;
            panel.Top = 200;
            panel.Height = 114;
            panel.Width = 675;
            panel.Visible = true;

            this.Height = 332;
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;

            panel.Controls.Clear();

            caption.Text = "Коррекция смещения оси Z";
            panel.Height = 210;
            Height = 428;

            panel.Controls.Add(caption);
            panel.Controls.Add(zoc);
            panel.Controls.SetChildIndex(caption, 0);
            panel.Controls.SetChildIndex(zoc, 0);
            zoc.Execute();
        }

        /// <summary>
        /// The filament dialog runs first; cancelling it returns before mode, the panel or the
        /// buttons change, and the dialog is disposed on both paths.
        /// </summary>
        private void nozzle_button_Click(object sender, EventArgs e)
        {
            old_filament_index = filament_index;
            CoolABS_PLAForm cab = new CoolABS_PLAForm();
            if (cab.ShowDialog() == DialogResult.OK) 
            {
                filament_index = cab.GetFilament();
                cab.Dispose();
            }
            else { cab.Dispose(); return;}

            IsPlasticChange = false;
            mode = ServiceMode.IsNozzleService;           
            SetButtonClicked(nozzle_button);
        
            panel.Controls.Clear();
            panel.Left = 16;
            panel.Top = 200;
            panel.Height = 114;
            panel.Width = 675;
            panel.Visible = true;

            this.Height = 332;
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;

            caption.Text = "Сервис сопла";
            panel.Controls.Add(caption);
            panel.Controls.Add(ns);
            panel.Controls.SetChildIndex(caption, 0);
            panel.Controls.SetChildIndex(ns, 0);
            // Heats to 230 for the chosen tool; when the temperature is reached,
            // nozzle_tempIsReady swaps ns for ens.
            ns.Execute(230, true, filament_index);
        }

        /// <summary>
        /// Leaves IsPlasticChange unchanged and heats only to 100 before the unload sequence in
        /// nozzle_tempIsReady runs.
        /// </summary>
        private void rej_button_Click(object sender, EventArgs e)
        {
            old_filament_index = filament_index;
            CoolABS_PLAForm cab = new CoolABS_PLAForm();
            if (cab.ShowDialog() == DialogResult.OK)
            {
                filament_index = cab.GetFilament();
                cab.Dispose();
            }
            else { cab.Dispose(); return; }


            mode = ServiceMode.IsFilamentRejection;
            SetButtonClicked(rej_button);

            panel.Controls.Clear();
            panel.Left = 16;
            panel.Top = 200;
            panel.Height = 114;
            panel.Width = 675;
            panel.Visible = true;

            this.Height = 332;
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;

            caption.Text = "Извлечение пластика";
           

            panel.Controls.Add(caption);
            panel.Controls.Add(ns);
            panel.Controls.SetChildIndex(caption, 0);
            panel.Controls.SetChildIndex(ns, 0);
            ns.Execute(100, true, filament_index);

        }

        /// <summary>
        /// Leaves IsPlasticChange unchanged so that a flag set by an earlier unload is still there
        /// when nozzle_tempIsReady decides whether to home.
        /// </summary>
        private void inj_button_Click(object sender, EventArgs e)
        {
            old_filament_index = filament_index;
            CoolABS_PLAForm cab = new CoolABS_PLAForm();
            if (cab.ShowDialog() == DialogResult.OK)
            {
                filament_index = cab.GetFilament();
                cab.Dispose();
            }
            else { cab.Dispose(); return; }


            mode = ServiceMode.IsFilamentEjection;
            SetButtonClicked(inj_button);

            panel.Controls.Clear();
            panel.Left = 16;
            panel.Top = 200;
            panel.Height = 114;
            panel.Width = 675;
            panel.Visible = true;

            this.Height = 332;
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;

            caption.Text = "Заправка пластика";            

            panel.Controls.Add(caption);
            panel.Controls.Add(ns);
            panel.Controls.SetChildIndex(caption, 0);
            panel.Controls.SetChildIndex(ns, 0);

            ns.Execute(230, true, filament_index);
        }

        /// <summary>
        /// inj_button being disabled means a locking step is running. Answering No cancels the
        /// close; Yes switches off the heaters of both tools, T0 and T1.
        /// </summary>
        private void CoolServiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!inj_button.Enabled)
            {
                if (MessageBox.Show("Вы действительно хотите выйти из режима сервиса?", "Выход из режима сервиса", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    Main.conn.injectManualCommand("M104 T0 S0", true);
                    Main.conn.injectManualCommand("M104 T1 S0", true);
                }
            }

            // закрытие формы в режиме ручного управления принтером
            if (printerHandled)
            {
                Main.conn.injectManualCommand("M104 T0 S0", true);
                Main.conn.injectManualCommand("M104 T1 S0", true);
                Main.conn.injectManualCommand("M140 S0", true);
                // Removes printPanel from this form so it is not disposed with the form, because
                // it belongs to Main.main.
                panel.Controls.Clear();
            }
            // The child controls are disposed explicitly because at most one of them is inside
            // panel when the form closes, and the others would not be disposed with the form.
            ns.Dispose();
            ens.Dispose();
            zoc.Dispose();
            ef.Dispose();
            fu.Dispose();
        }
    }
}
