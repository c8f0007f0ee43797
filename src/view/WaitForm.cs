/*
 * A small window without borders that tells the user what the program is busy with, a running
 * marquee bar under the text. Main.wait holds the one instance; the editor shows and hides it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrisaRo.view
{
    public class WaitForm : Form
    {
        private Label text_label = new Label();
        private ProgressBar bar = new ProgressBar();

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 70);
            text_label.SetBounds(10, 10, 300, 20);
            bar.SetBounds(10, 38, 300, 18);
            Controls.Add(text_label);
            Controls.Add(bar);
        }

        public void SetTextAndStart(string text)
        {
            text_label.Text = text;
            bar.Style = ProgressBarStyle.Marquee;
        }

        public void Stop()
        {
            bar.Style = ProgressBarStyle.Blocks;
        }
    }
}
