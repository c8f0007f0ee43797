/*
 * Filament-loading step of the service forms: Execute feeds the filament one unit per command, as
 * PauseRejectInject.Execute(false) does, each after the previous one drained, until the user
 * presses "Стоп" (or after 1000 units, or the form closes); then it resets E, switches the heater off and raises
 * eventExtruderIsOff.
 */
using System.Windows.Forms;

namespace BrisaRo.view
{
    public class EjectFilament : ServiceStep
    {
        private bool stop;

        public EjectFilament()
        {
            AddLabel("Вставьте пластик в подающий механизм. Когда из сопла пойдёт пластик, нажмите «Стоп».", 10, 8, 620, 60);
            AddButton("Стоп", 250, 76, 140, (s, e) => stop = true);
        }

        public void Execute()
        {
            stop = false;
            Main.conn.injectManualCommand("G92 E0", true);
            for (int j = 0; j < 1000 && !stop; j++)
            {
                Main.conn.injectManualCommand("G1 E" + j + " F120", true);
                while (Main.conn.injectCommands.Count != 0)
                    Application.DoEvents();
            }
            // Closing the form disposes the step (and stops the loop); it has switched the heaters
            // off itself.
            if (IsDisposed)
                return;
            Main.conn.injectManualCommand("G92 E0", true);
            Finish();
        }

        protected override void Dispose(bool disposing)
        {
            stop = true;
            base.Dispose(disposing);
        }
    }
}
