/*
 * Button that paints its image and text as one block: the image first, the text right after it,
 * both centred on the same line, and the block placed inside the padded client area by
 * TextAndImageAlign. Under the block lie the back colour, the background image stretched to the
 * button, and a one-pixel frame in FlatAppearance.BorderColor. A disabled button draws a greyed
 * image and grey text. Active works as in CommonButton: a shared 200 ms timer steps a frame of
 * three orange tones while Active is true, and the pointer entering the button ends the pulse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class ButtonWithCustomAlignmentClass : Button
    {
        static int[,] frameArray = new int[,] { { 251, 178, 12 }, { 251, 169, 22 }, { 247, 163, 11 } };
        static int[] indexArray = { 0, 1, 2, 1 };
        static Timer frameTimer = new Timer();

        static ButtonWithCustomAlignmentClass()
        {
            frameTimer.Interval = 200;
            frameTimer.Start();
        }

        bool _active = false;
        int _index = 0;

        public ContentAlignment TextAndImageAlign { get; set; } = ContentAlignment.MiddleCenter;

        /// <summary>
        /// Subscribes to the shared timer while true; the change check keeps it to one
        /// subscription per button.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                if (value != _active)
                {
                    _active = value;
                    if (_active)
                        frameTimer.Tick += new EventHandler(frameTimer_Tick);
                    else
                        frameTimer.Tick -= new EventHandler(frameTimer_Tick);
                    Invalidate();
                }
            }
        }

        private void frameTimer_Tick(object sender, EventArgs e)
        {
            if (Enabled)
            {
                _index = (_index + 1) % indexArray.Length;
                Invalidate();
            }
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
                int i = indexArray[_index];
                using (Pen p = new Pen(Color.FromArgb(frameArray[i, 0], frameArray[i, 1], frameArray[i, 2]), 3))
                    g.DrawRectangle(p, 1, 1, Width - 3, Height - 3);
            }
            else if (FlatAppearance.BorderSize > 0 && !FlatAppearance.BorderColor.IsEmpty)
            {
                using (Pen p = new Pen(FlatAppearance.BorderColor))
                    g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }

            // The block is the image width plus the text width, as high as the taller of the two.
            // ContentAlignment values are bit flags: 0x111 are the left ones, 0x444 the right
            // ones, 0x00F the top row and 0x700 the bottom row.
            Size ts = TextRenderer.MeasureText(g, Text, Font);
            int iw = Image == null ? 0 : Image.Width;
            int ih = Image == null ? 0 : Image.Height;
            int w = iw + ts.Width, h = Math.Max(ih, ts.Height);
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            int x = r.X + (r.Width - w) / 2;
            int y = r.Y + (r.Height - h) / 2;
            if (((int)TextAndImageAlign & 0x111) != 0)
                x = r.X;
            else if (((int)TextAndImageAlign & 0x444) != 0)
                x = r.Right - w;
            if (((int)TextAndImageAlign & 0x00F) != 0)
                y = r.Y;
            else if (((int)TextAndImageAlign & 0x700) != 0)
                y = r.Bottom - h;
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

        protected override void OnMouseEnter(EventArgs e)
        {
            Active = false;
            base.OnMouseEnter(e);
        }
    }
}
