/*
 * Z-offset correction step of the service forms. Execute resets the step and reads the printer's
 * Z probe offset (M503 answers "M851 Z<offset>"); the hosting form then sends the nozzle to Z 0.5.
 * "Вверх" and "Вниз" move the nozzle by 0.05 mm and change the offset by the same amount, so the
 * saved offset puts the printer's Z 0.5 at the height the user set. "Сохранить" sends it (M851 Z),
 * stores it in the printer (M500), reads it back (M503), switches the heater off and raises
 * eventExtruderIsOff.
 */
using System;
using BrisaRo.model;

namespace BrisaRo.view
{
    public class ZoffsetCorrection : ServiceStep
    {
        const float Step = 0.05f;
        private float offset;
        private System.Windows.Forms.Label offsetLabel;

        public ZoffsetCorrection()
        {
            AddLabel("Сопло опускается на высоту 0,5 мм. Подложите под него лист бумаги и кнопками «Вверх» и «Вниз» опустите сопло до лёгкого касания бумаги, затем нажмите «Сохранить».", 10, 4, 620, 64);
            offsetLabel = AddLabel("", 10, 72, 400, 26);
            AddButton("Вверх", 10, 110, 120, (s, e) => Move(Step));
            AddButton("Вниз", 140, 110, 120, (s, e) => Move(-Step));
            AddButton("Сохранить", 480, 110, 140, save_Click);
            Main.conn.eventResponse += new OnResponse(response);
        }

        public void Execute()
        {
            SetOffset(0);
            Main.conn.injectManualCommand("M503", true);
        }

        private void SetOffset(float value)
        {
            offset = (float)Math.Round(value, 2);
            offsetLabel.Text = "Смещение оси Z: " + offset.ToString("F2", GCode.format) + " мм";
        }

        private void Move(float dz)
        {
            SetOffset(offset + dz);
            Main.conn.injectManualCommand("G91", true);
            Main.conn.injectManualCommand("G1 Z" + dz.ToString(GCode.format) + " F100", true);
            Main.conn.injectManualCommand("G90", true);
        }

        private void save_Click(object sender, EventArgs e)
        {
            Main.conn.injectManualCommand("M851 Z" + offset.ToString("F2", GCode.format), true);
            Main.conn.injectManualCommand("M500", true);
            Main.conn.injectManualCommand("M503", true);
            Finish();
        }

        /// <summary>
        /// Takes the offset from the printer's "M851 Z<offset>" report (on the reader thread).
        /// </summary>
        private void response(string res)
        {
            int i = res.IndexOf("M851 Z");
            float v;
            if (i >= 0 && IsHandleCreated && float.TryParse(res.Substring(i + 6), System.Globalization.NumberStyles.Float, GCode.format, out v))
                BeginInvoke(new Action(() => SetOffset(v)));
        }

        protected override void Dispose(bool disposing)
        {
            Main.conn.eventResponse -= new OnResponse(response);
            base.Dispose(disposing);
        }
    }
}
