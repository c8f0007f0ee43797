/*
 * Shows a non-modal progress dialog owned by the form passed to Start, recentred over that owner
 * whenever it becomes visible. Callers update the status text through ShowInfoLabel. Pressing the
 * cancel button or closing the form runs every eventStopSlicing handler on Main.main's thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.Properties;
using System.Drawing.Drawing2D;
using BrisaRo.view.utils;

namespace BrisaRo.view
{
    public partial class CoolInfoForm : ChildFormClass
    {
        public delegate void OnStopSlicing();
        /// <summary>
        /// Backing delegate for eventStopSlicing; the add and remove accessors change it under a
        /// lock on this form.
        /// </summary>
        private OnStopSlicing stopSlicing;

        public event OnStopSlicing eventStopSlicing
        {
            add { lock (this) { stopSlicing += value; } }
            remove { lock (this) { stopSlicing -= value; } }
        }

        public CoolInfoForm()
        {
            InitializeComponent();
        }

        public void Start(Form f)
        {
            Show(f);
        }
        public void ShowInfoLabel(string str)
        {
            info_label.Text = str;
        }
        void CoolInfoForm_Paint(object sender, PaintEventArgs e)
        {
            this.BringToFront();
        }


        void CoolInfoForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.Owner != null)
            {
                // Example: owner at X=100 and 800 wide, this form 629 wide gives X = 100 + 400 -
                // 314 = 186.
                this.Location = new Point(this.Owner.Location.X + this.Owner.Width/2-this.Width/2, this.Owner.Location.Y + this.Owner.Height/2-this.Height/2);
            }
        }

        private void cancel_button_Click(object sender, EventArgs e)
        {
            if (stopSlicing != null)
            {
                try
                {
                    // Invoke runs the handlers synchronously on Main.main's UI thread; any
                    // exception they throw is discarded.
                    Main.main.Invoke(stopSlicing);
                }catch{}
            }
        }

        private void CoolInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (stopSlicing != null)
            {
                try
                {
                    Main.main.Invoke(stopSlicing);
                }
                catch { }
            }
        }


        public CustomCheckBox checkStartBoxAfterSlicing;

    }
}
