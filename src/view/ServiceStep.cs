/*
 * Base of the service step controls (NozzleService, EndNozzleService, EjectFilament,
 * ZoffsetCorrection, FirmwareUpdate) that the service forms and the pause dialog host: a white
 * UserControl with helpers that place labels and buttons in the style of the other dialogs, and
 * the end of the heated steps: Finish switches the active nozzle's heater off and raises
 * eventExtruderIsOff, which returns the hosting form to idle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.view.utils;

namespace BrisaRo.view
{
    public class ServiceStep : UserControl
    {
        protected static readonly Font font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
        protected static readonly Color textColor = Color.FromArgb(62, 62, 62);

        public event OnTempIsReady eventExtruderIsOff;

        public ServiceStep()
        {
            BackColor = Color.White;
            Size = new Size(640, 84);
        }

        protected Label AddLabel(string text, int x, int y, int width, int height)
        {
            Label l = new Label();
            l.Font = font;
            l.ForeColor = textColor;
            l.Text = text;
            l.Location = new Point(x, y);
            l.Size = new Size(width, height);
            l.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(l);
            return l;
        }

        protected CommonButton AddButton(string text, int x, int y, int width, EventHandler click)
        {
            CommonButton b = new CommonButton();
            b.LeftImage = BrisaRo.Properties.Resources.Button_left_side;
            b.BackgroundImage = BrisaRo.Properties.Resources.Button_centre;
            b.RightImage = BrisaRo.Properties.Resources.Button_right_side;
            b.Font = font;
            b.ForeColor = textColor;
            b.Text = text;
            b.Location = new Point(x, y);
            b.Width = width;
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Switches the active nozzle's heater off and reports the end of the step.
        /// </summary>
        protected void Finish()
        {
            Main.conn.injectManualCommand("M104 S0", true);
            if (eventExtruderIsOff != null)
                eventExtruderIsOff();
        }
    }
}
