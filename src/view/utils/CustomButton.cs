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
            Point at = ButtonWithCustomAlignmentClass.Place(this, ImageAlign, img.Width, img.Height);
            pevent.Graphics.DrawImage(img, at.X, at.Y, img.Width, img.Height);
        }
    }
}
