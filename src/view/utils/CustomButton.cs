/*
 * Image tab button of the service forms. The base Button paints the background image and the
 * text; this class then draws NormalImage, or SelectedImage while Clicked is true, placed by
 * ImageAlign inside the padded client area. The image is laid over the text area rather than
 * beside it, so the callers' texts start with blank lines that leave room for it. The forms set
 * Clicked and then call Invalidate to repaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class CustomButton : Button
    {
        public Image NormalImage { get; set; }
        public Image SelectedImage { get; set; }
        public bool Clicked { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Image img = Clicked ? SelectedImage : NormalImage;
            if (img == null)
                return;
            // ContentAlignment values are bit flags: 0x111 are the left ones, 0x444 the right
            // ones, 0x00F the top row and 0x700 the bottom row.
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            int x = r.X + (r.Width - img.Width) / 2;
            int y = r.Y + (r.Height - img.Height) / 2;
            if (((int)ImageAlign & 0x111) != 0)
                x = r.X;
            else if (((int)ImageAlign & 0x444) != 0)
                x = r.Right - img.Width;
            if (((int)ImageAlign & 0x00F) != 0)
                y = r.Y;
            else if (((int)ImageAlign & 0x700) != 0)
                y = r.Bottom - img.Height;
            pevent.Graphics.DrawImage(img, x, y, img.Width, img.Height);
        }
    }
}
