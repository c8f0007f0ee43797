/*
 * Declares the callback signature that hands a SwitchButton to its handlers.
 */
namespace BrisaRo.view {
    public delegate void SwitchEventHandler(SwitchButton button);
}

namespace BrisaRo.view
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// On/off button of the print panel's heaters: each click flips On, shows "Вкл" (green) or
    /// "Выкл" and raises OnChange.
    /// </summary>
    public class SwitchButton : Button
    {
        public event SwitchEventHandler OnChange;
        private bool on;

        public SwitchButton()
        {
            On = false;
        }

        public bool On
        {
            get { return on; }
            set
            {
                on = value;
                Text = on ? "Вкл" : "Выкл";
                BackColor = on ? Color.LightGreen : SystemColors.Control;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            On = !On;
            if (OnChange != null)
                OnChange(this);
        }
    }
}
