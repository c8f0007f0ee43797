/*
 * Drives the extruder for a filament change by queuing G-code through Main.conn: Execute either
 * retracts the old filament or feeds new filament one unit per command. After each command it
 * spins Application.DoEvents until Main.conn.injectCommands is empty, which lets the button click
 * be handled during the loop. The click sets stop_inject, which ends the feed loop, and raises
 * eventEndOfExecution through Main.main.
 */
using System;
using System.Windows.Forms;

namespace BrisaRo.view
{
    public partial class PauseRejectInject : UserControl
    {
        #region UI

        public event OnTempIsReady eventEndOfExecution = null;

        /// <summary>
        /// Execute clears the flag before feeding, so a click from an earlier run does not stop the
        /// new feed at once.
        /// </summary>
        bool stop_inject = false;
        public PauseRejectInject()
        {
            InitializeComponent();
        }

        public void SetText(string labelText, string buttonText)
        {
            this.label1.Text = labelText;
            this.stop_button.Text = buttonText;
        }

        public void Execute(bool IsRejection)
        {
            if(IsRejection)
            {
                // Z is raised 50 in relative mode, absolute mode returns for the move to X100 Y0,
                // and G92 E0 makes the current extruder position zero so the targets below count
                // from here.
                Main.conn.injectManualCommand("G91", false);       // relative mode
                Main.conn.injectManualCommand("G1 Z50 F400", false);  // подъем по Z
                Main.conn.injectManualCommand("G90", false);       // absolute mode
                Main.conn.injectManualCommand("G1 X100 Y0 F6000", false);
                Main.conn.injectManualCommand("G92 E0", false);
                
                // j runs from 0 to -59, so each command targets one unit further back, 60 commands
                // in all. stop_inject is not checked here, so the full retraction runs even if the
                // button is clicked.
                for (int j = 0; j > -60; j--)
                {
                    Main.conn.injectManualCommand("G1 E" + j.ToString() + " F400", false);

                    while(Main.conn.injectCommands.Count != 0)       // до окончания выполнения команд
                    {
                        Application.DoEvents();
                    }
                }

                Main.conn.injectManualCommand("G92 E0", false);
            }
            else
            {
                stop_inject = false;
                Main.conn.injectManualCommand("G92 E0", false);

                // Feeds up to E999 at F120, one unit per command. The flag is checked only after
                // the queue drains, so a click stops the feed after the current step.
                for (int j = 0; j < 1000; j++)
                {
                    Main.conn.injectManualCommand("G1 E" + j.ToString() + " F120", false);

                    while (Main.conn.injectCommands.Count != 0)       // до окончания выполнения команд
                    {
                        Application.DoEvents();
                    }

                    if (stop_inject)
                        break;
                }
                
                Main.conn.injectManualCommand("G92 E0", false);
            }
        }


        private void EndOfExecution()
        {
            if (eventEndOfExecution != null)
            {
                try
                {
                    // Invoke runs the handlers on the thread that owns Main.main, and any
                    // exception from it or from a handler is discarded.
                    Main.main.Invoke(eventEndOfExecution);
                }
                catch { }
            }
        }

        #endregion

        /// <summary>
        /// The event is raised at once, inside Execute's DoEvents loop, so handlers run before the
        /// final G92 E0 is queued.
        /// </summary>
        private void stop_button_Click(object sender, EventArgs e)
        {
            stop_inject = true;
            EndOfExecution();
        }

    }
}
