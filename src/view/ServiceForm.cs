/*
 * Runs the printer service dialog as a small state machine: each top button sets the mode,
 * disables the other heated services and shows a sub-panel in test_groupBox. For filament loading,
 * filament removal, nozzle service and Z correction, the first panel is always the NozzleService
 * control. Its temperature-ready event calls nozzle_tempIsReady, which sends G-code for the
 * current mode and swaps in the follow-up panel. The follow-up panels raise their extruder-off
 * event into ExtruderIsOff, which re-enables the buttons, collapses the form and returns the mode
 * to idle. Manual control borrows the main window's print panel, and closing the form switches
 * heaters off as needed and disposes the sub-panels.
 */
using BrisaRo.view.utils;
using System;
using System.Windows.Forms;


namespace BrisaRo.view {
    //This class implements Service Form
    public partial class ServiceForm : Form {
        //the current mode type
        private enum ServiceMode {
            IsIdle,
            IsNozzleService,
            IsFilamentRejection,
            IsFilamentEjection,
            IsTest,
            IsZaxisCorrection,
            IsPrinterHandling,
            SoftwareUpdate
        }
        // the current mode field
        private ServiceMode mode;
        // set once manual control was opened: its heaters are switched off on close, whatever
        // service followed it
        private bool printerHandled;
        // the nozzle heater and block temperature control and others
        private NozzleService ns;
        //Ощищение сопла от остатков пластика
        private EndNozzleService ens;
        /// <summary>
        /// Z offset panel, shown after heating in Z-correction mode; its extruder-off event ends
        /// the service.
        /// </summary>
        private ZoffsetCorrection zoc;
        /// <summary>
        /// Panel shown after heating when the mode is IsFilamentEjection, which is the inj_button
        /// flow; it ends the service through its extruder-off event.
        /// </summary>
        private EjectFilament ef;
        /// <summary>
        /// Firmware panel; it has no extruder-off subscription, so the update mode never returns to
        /// idle through ExtruderIsOff.
        /// </summary>
        private FirmwareUpdate fu;

         //The class constructor
        public ServiceForm() {
            InitializeComponent();
            //the other controls initializing
            zoc = new ZoffsetCorrection();
            // Every panel is created once, fills the group box (whose height each button handler
            // sets) and is reused each time its service runs.
            zoc.eventExtruderIsOff += new OnTempIsReady(ExtruderIsOff);
            zoc.Dock = DockStyle.Fill;
            ef = new EjectFilament();
            ef.eventExtruderIsOff += new OnTempIsReady(ExtruderIsOff);
            ef.Dock = DockStyle.Fill;
            ns = new NozzleService();
            // Only NozzleService reports readiness to nozzle_tempIsReady; the other panels report
            // completion to ExtruderIsOff.
            ns.eventTempIsReady += new OnTempIsReady(nozzle_tempIsReady);
            ns.Dock = DockStyle.Fill;
            ens = new EndNozzleService();
            ens.eventExtruderIsOff += new OnTempIsReady(ExtruderIsOff);
            ens.Dock = DockStyle.Fill;
            fu = new FirmwareUpdate();
            fu.Dock = DockStyle.Fill;
        }
        //clears the panel, enables the buttons and sets mode to Idle
        private void ExtruderIsOff() {
            // Removes whichever panel is shown without disposing it, so the same instance can be
            // shown again later.
            test_groupBox.Controls.Clear();
            test_groupBox.Visible = false;
            // 218 is the collapsed height with only the button row visible; the click handlers
            // grow it to 338 or 631.
            this.Height = 218;
            inj_button.Enabled = true;
            rej_button.Enabled = true;
            nozzle_button.Enabled = true;
            z_button.Enabled = true;
            test_button.Enabled = true;
            PO_update_button.Enabled = true;
            // Clears the pressed look from every service button, since no service is active now.
            SetButtonOff();
            test_groupBox.Text = "";
            // Back to idle, so a late temperature-ready event falls into the default case and
            // sends nothing.
            mode = ServiceMode.IsIdle;
        }
        // makes depending on current mode (after nozzle control finishes)
        private void nozzle_tempIsReady() {
            // Runs when the nozzle panel reports the target temperature; the branch depends on
            // which button started the service. Apart from filament removal, the code here queues
            // its commands and switches panels without waiting for the moves to finish.
            switch (mode) {
                case ServiceMode.IsNozzleService:
                    // G28 homes, and G90 with G21 select absolute millimetre coordinates, so the
                    // following moves go to fixed positions rather than offsets.
                    Main.conn.injectManualCommand("G28", true); //home
                    Main.conn.injectManualCommand("G90", true); //abc
                    Main.conn.injectManualCommand("G21", true);
                    Main.conn.injectManualCommand("G1 Z150 F400", true); //move platform to the bottom
                    Main.conn.injectManualCommand("G1 X100 Y100 F6000", true); //move print head to the center
                    test_groupBox.Controls.Clear();
                    // Hands over to the cleaning panel; its extruder-off event later resets the
                    // form.
                    test_groupBox.Controls.Add(ens);
                    break;
                case ServiceMode.IsFilamentRejection:
                    Main.conn.injectManualCommand("G28", true); //home
                    Main.conn.injectManualCommand("G90", true); //abc
                    Main.conn.injectManualCommand("G21", true);
                    // G92 E0 declares the current extruder position as zero, so the E-100
                    // retraction below is measured from here.
                    Main.conn.injectManualCommand("G92 E0", true);
                    Main.conn.injectManualCommand("G1 Z50 F400", true); //move platform to the top
                    Main.conn.injectManualCommand("G1 X150 F6000", true); //centering
                    Main.conn.injectManualCommand("G92 E0", true);
                    Main.conn.injectManualCommand("G1 E-100 F3000", true);
                    // M104 S0 sets the hotend target to zero before the slow retraction starts.
                    Main.conn.injectManualCommand("M104 S0", true);
                    Main.conn.injectManualCommand("M214 X1 Y5 Z1", true);
                    // Zeroes E again so the loop's targets start from the position reached after
                    // the fast retraction.
                    Main.conn.injectManualCommand("G92 E0", true);
                    //retracting the filament step by step, waiting for each command
                    for (int i = 0; i > -100 && !IsDisposed; i--) {
                        // Each pass moves the extruder to E = i, one unit further back: i = 0
                        // sends G1 E0 F400, i = -1 sends G1 E-1 F400, and the last pass sends G1
                        // E-99 F400, giving 100 single-unit moves.
                        Main.conn.injectManualCommand("G1 E" + i.ToString() + " F400", true);
                        // Blocks until the injected command queue is empty, pumping window
                        // messages with DoEvents so the form keeps repainting; the next step is
                        // sent only after this one has left the queue.
                        while (Main.conn.injectCommands.Count != 0)
                            Application.DoEvents();
                    }
                    // This mode has no follow-up panel, so the service is ended here directly,
                    // unless the form was closed during the loop.
                    if (!IsDisposed) ExtruderIsOff();
                    break;
                case ServiceMode.IsFilamentEjection:
                    Main.conn.injectManualCommand("G28", true); //home
                    Main.conn.injectManualCommand("G90", true); //abc
                    Main.conn.injectManualCommand("G21", true);
                    Main.conn.injectManualCommand("G92 E0", true);
                    Main.conn.injectManualCommand("G1 Z50 F400", true);
                    Main.conn.injectManualCommand("G1 X150 F6000", true); //centering
                    // Shows the loading panel and starts it; its extruder-off event ends the
                    // service.
                    test_groupBox.Controls.Clear();
                    test_groupBox.Controls.Add(ef);
                    ef.Execute();
                    break;
                case ServiceMode.IsTest:
                    //nothing to do here
                    break;
                case ServiceMode.IsZaxisCorrection:
                    // zoc is shown and started before the homing and the move to X97 Y97 Z0.5 are
                    // queued, so its panel is already visible while the head travels.
                    test_groupBox.Controls.Clear();
                    test_groupBox.Controls.Add(zoc);
                    zoc.Execute();
                    Main.conn.injectManualCommand("G28", true); //home
                    Main.conn.injectManualCommand("G90", true); //abc
                    Main.conn.injectManualCommand("G21", true);
                    Main.conn.injectManualCommand("G1 X97 Y97 F6000", true);
                    Main.conn.injectManualCommand("G1 Z0.5 F400", true);
                    break;
                case ServiceMode.IsPrinterHandling:
                    break;
                default:
                    break;
            }
        }
        //clicked nozzle service button execute here
        private void nozzle_button_Click(object sender, EventArgs e) {
            // Each of the four heated services starts the same way: mode first, so
            // nozzle_tempIsReady knows which branch to take, then the NozzleService panel to heat
            // up.
            mode = ServiceMode.IsNozzleService;
            SetButtonClicked(nozzle_button);
            test_groupBox.Height = 108;
            test_groupBox.Controls.Clear();
            test_groupBox.Visible = true;
            // 338 fits the 108-pixel group box under the button row.
            this.Height = 338;
            // The service buttons stay disabled until ExtruderIsOff re-enables them, so only one
            // service runs at a time; FormClosing reads inj_button's state to tell whether a
            // service is running.
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;
            test_groupBox.Text = nozzle_button.Text;
            //Object NOzzle serves
            test_groupBox.Controls.Add(ns);
        }
        //On the service form closing
        private void ServiceForm_FormClosing(object sender, FormClosingEventArgs e) {
            // A disabled inj_button means a heated service is in progress, so closing asks for
            // confirmation; answering Yes switches the hotend off with M104 S0 before the form
            // closes.
            if (!inj_button.Enabled) {
                if (MessageBox.Show("Вы действительно хотите выйти из режима сервиса?",
                    "Выход из режима сервиса",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.No) {
                    e.Cancel = true;
                    return;
                } else
                    Main.conn.injectManualCommand("M104 S0", true);
            }
            // Manual control leaves the buttons enabled, so it is handled separately: once it was
            // opened, the hotend and heated bed targets are both set to zero.
            if (printerHandled) {
                //turning off heaters and clearing panel
                Main.conn.injectManualCommand("M104 S0", true);
                Main.conn.injectManualCommand("M140 S0", true);
                // Detaches the main window's print panel so it no longer belongs to this form's
                // control tree.
                test_groupBox.Controls.Clear();
            }
            // The sub-panels are disposed by hand because at most one of them sits in the form's
            // control tree at any time.
            ns.Dispose();
            ens.Dispose();
            zoc.Dispose();
            ef.Dispose();
            fu.Dispose();
        }
        //clicked filament rejection button executes here
        private void rej_button_Click(object sender, EventArgs e) {
            // Same start as the other heated services; the removal itself runs inside
            // nozzle_tempIsReady once heating is done.
            mode = ServiceMode.IsFilamentRejection;
            SetButtonClicked(rej_button);
            test_groupBox.Height = 108;
            test_groupBox.Controls.Clear();
            test_groupBox.Visible = true;
            this.Height = 338;
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;
            test_groupBox.Text = rej_button.Text;
            test_groupBox.Controls.Add(ns);
        }
        //clicked zoffset correction button executes here
        private void z_button_Click(object sender, EventArgs e) {
            // After heating, nozzle_tempIsReady shows the offset panel and moves the nozzle to
            // Z0.5 over X97 Y97.
            mode = ServiceMode.IsZaxisCorrection;
            SetButtonClicked(z_button);
            test_groupBox.Height = 108;
            test_groupBox.Controls.Clear();
            test_groupBox.Visible = true;
            this.Height = 338;
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;
            test_groupBox.Text = z_button.Text;
            test_groupBox.Controls.Add(ns);
        }
        //clicked plastic injection button executes here
        private void inj_button_Click(object sender, EventArgs e) {
            // inj_button sets IsFilamentEjection; after heating, nozzle_tempIsReady opens the ef
            // panel and calls its Execute.
            mode = ServiceMode.IsFilamentEjection;
            SetButtonClicked(inj_button);
            test_groupBox.Height = 108;
            test_groupBox.Controls.Clear();
            test_groupBox.Visible = true;
            this.Height = 338;
            inj_button.Enabled = false;
            rej_button.Enabled = false;
            nozzle_button.Enabled = false;
            z_button.Enabled = false;
            test_button.Enabled = false;
            PO_update_button.Enabled = false;
            test_groupBox.Text = inj_button.Text;
            test_groupBox.Controls.Add(ns);
        }
        //clicked manual control button executes here
        private void test_button_Click(object sender, EventArgs e) {
            // Manual control neither disables the other buttons nor heats first, so it never goes
            // through nozzle_tempIsReady.
            mode = ServiceMode.IsPrinterHandling;
            printerHandled = true;
            SetButtonClicked(test_button);
            // The larger 405-pixel group box and 631-pixel form make room for the print panel.
            test_groupBox.Height = 405;
            test_groupBox.Controls.Clear();
            test_groupBox.Visible = true;
            this.Height = 631;
            test_groupBox.Text = test_button.Text;
            //Fill the controls with existing simple print/control panel of BrisaRo
            test_groupBox.Controls.Add(Main.main.printPanel);
        }
        //clicked update software button executes here
        private void PO_update_button_Click(object sender, EventArgs e) {
            // Firmware update also leaves the buttons enabled and shows its panel straight away.
            mode = ServiceMode.SoftwareUpdate;
            SetButtonClicked(PO_update_button);
            test_groupBox.Height = 108;
            test_groupBox.Controls.Clear();
            test_groupBox.Visible = true;
            this.Height = 338;
            test_groupBox.Text = PO_update_button.Text;
            test_groupBox.Controls.Add(fu);
        }
        //set's (search through all the service buttons)
        //and sets all buttons Clicked property to false
        private void SetButtonOff() {
            CustomButton cb;
            // Only direct children of the form are scanned; the service buttons live there, so
            // panels inside test_groupBox are not touched.
            foreach (Control c in Controls) {
                if (c is CustomButton) {
                    cb = (c as CustomButton);
                    cb.Clicked = false;
                    // Invalidate forces a repaint so the changed Clicked state shows at once.
                    cb.Invalidate();
                }
            }
        }
        //prevents from pressing more than one button
        //and gets through all service buttons
        //then sets them "Clicked" property to false, but the only one
        private void SetButtonClicked(CustomButton btn) {
            CustomButton cb;
            // A single pass marks btn as pressed and every other service button as released, so
            // exactly one looks active.
            foreach (Control c in Controls) {
                if (c is CustomButton) {
                    cb = (c as CustomButton);
                    if (btn == cb)
                        cb.Clicked = true;
                    else
                        cb.Clicked = false;
                    cb.Invalidate();
                }
            }
        }
    }
}
