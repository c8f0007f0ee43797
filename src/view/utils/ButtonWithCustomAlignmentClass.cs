/*
 * Button that paints its image and text as one block: the image first, the text right after it,
 * both centred on the same line, and the block placed inside the padded client area by
 * TextAndImageAlign. Under the block lie the back colour, the background image stretched to the
 * button, and a one-pixel frame in FlatAppearance.BorderColor. A disabled button draws a greyed
 * image and grey text. While Active is true an orange frame marks the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class ButtonWithCustomAlignmentClass : Button
    {
        bool _active = false;

        public ContentAlignment TextAndImageAlign { get; set; } = ContentAlignment.MiddleCenter;

        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The corner of a w by h block placed by align inside c's padded client area.
        /// ContentAlignment values are bit flags: 0x111 are the left ones, 0x444 the right ones,
        /// 0x00F the top row and 0x700 the bottom row.
        /// </summary>
        internal static Point Place(Control c, ContentAlignment align, int w, int h)
        {
            Rectangle r = new Rectangle(c.Padding.Left, c.Padding.Top, c.Width - c.Padding.Horizontal, c.Height - c.Padding.Vertical);
            int x = r.X + (r.Width - w) / 2;
            int y = r.Y + (r.Height - h) / 2;
            if (((int)align & 0x111) != 0)
                x = r.X;
            else if (((int)align & 0x444) != 0)
                x = r.Right - w;
            if (((int)align & 0x00F) != 0)
                y = r.Y;
            else if (((int)align & 0x700) != 0)
                y = r.Bottom - h;
            return new Point(x, y);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            if (BackColor != Color.Transparent)
            {
                using (SolidBrush b = new SolidBrush(BackColor))
                    g.FillRectangle(b, ClientRectangle);
            }
            if (BackgroundImage != null)
                g.DrawImage(BackgroundImage, ClientRectangle);
            if (_active && Enabled)
            {
                using (Pen p = new Pen(Color.FromArgb(251, 178, 12), 3))
                    g.DrawRectangle(p, 1, 1, Width - 3, Height - 3);
            }
            else if (FlatAppearance.BorderSize > 0 && !FlatAppearance.BorderColor.IsEmpty)
            {
                using (Pen p = new Pen(FlatAppearance.BorderColor))
                    g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }

            // The block is the image width plus the text width, as high as the taller of the two.
            Size ts = TextRenderer.MeasureText(g, Text, Font);
            int iw = Image == null ? 0 : Image.Width;
            int ih = Image == null ? 0 : Image.Height;
            int h = Math.Max(ih, ts.Height);
            Point at = Place(this, TextAndImageAlign, iw + ts.Width, h);
            int x = at.X, y = at.Y;
            if (Image != null)
            {
                if (Enabled)
                    g.DrawImage(Image, x, y + (h - ih) / 2, iw, ih);
                else
                    ControlPaint.DrawImageDisabled(g, Image, x, y + (h - ih) / 2, BackColor);
            }
            TextRenderer.DrawText(g, Text, Font, new Point(x + iw, y + (h - ts.Height) / 2),
                Enabled ? ForeColor : SystemColors.GrayText);
        }
    }
}
