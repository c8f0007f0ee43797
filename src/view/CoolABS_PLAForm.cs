/*
 * Small dialog the service forms show before a filament step: the user picks one of two entries,
 * PLA or ABS, and presses OK. GetFilament returns 0 for the first, 1 for the second; CoolServiceForm
 * reads it as the row of its unload temperatures, CubeCoolServiceForm as the tool number. Closing
 * by the cross cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.view.utils;

namespace BrisaRo.view
{
    public class CoolABS_PLAForm : ChildFormClass
    {
        private RadioButton pla;
        private RadioButton abs;

        public CoolABS_PLAForm()
        {
            Caption = "Выбор пластика";
            ClientSize = new Size(300, 170);
            StartPosition = FormStartPosition.CenterParent;
            main_panel.Size = new Size(290, 123);
            Font font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            pla = new RadioButton();
            pla.Text = "PLA";
            pla.Font = font;
            pla.Location = new Point(40, 10);
            pla.Checked = true;
            abs = new RadioButton();
            abs.Text = "ABS";
            abs.Font = font;
            abs.Location = new Point(40, 40);
            CommonButton ok = new CommonButton();
            ok.LeftImage = BrisaRo.Properties.Resources.Button_left_side;
            ok.BackgroundImage = BrisaRo.Properties.Resources.Button_centre;
            ok.RightImage = BrisaRo.Properties.Resources.Button_right_side;
            ok.Font = font;
            ok.Text = "OK";
            ok.Name = "ok";
            ok.Location = new Point(95, 78);
            ok.Width = 100;
            ok.Click += new EventHandler((s, e) => DialogResult = DialogResult.OK);
            main_panel.Controls.AddRange(new Control[] { pla, abs, ok });
        }

        public int GetFilament()
        {
            return abs.Checked ? 1 : 0;
        }
    }
}
