/*
 * Draws a button either from three images (a left piece, a tiled centre and a right piece) fitted
 * to the control width, or from a single background image laid over a copy of the parent's
 * painting. OnPaint reads the Selected and Pressed flags, which the mouse handlers set, to choose
 * brightened or outlined drawing. One static timer, shared by every instance, ticks every 200 ms.
 * Each button whose Active is true subscribes to it, steps through a colour sequence and repaints,
 * which gives a pulsing frame. The pulse stops once the pointer enters the button.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class CommonButton : Button
    {
        /// <summary>
        /// Runs once for all buttons to prepare the shared hover attributes and start the shared
        /// timer. The static field initializers run before this body, so attributes and frameTimer
        /// already exist here.
        /// </summary>
        static CommonButton()
        {
            // подсветка изображения при наведении указателя мыши
            float[][] matrix = new float[5][];
            matrix[0] = new float[] { 1f, 0f, 0f, 0f, 0f };
            matrix[1] = new float[] { 0f, 1f, 0f, 0f, 0f };
            matrix[2] = new float[] { 0f, 0f, 1f, 0f, 0f };
            matrix[3] = new float[] { 0f, 0f, 0f, 1f, 0f };
            // The identity rows keep each channel, and the last row adds 0.1 to red, green and
            // blue, so a hovered pixel with red 0.5 becomes 0.6, clipped at 1.
            matrix[4] = new float[] { 0.1f, 0.1f, 0.1f, 0f, 1f };
            attributes.SetColorMatrix(new ColorMatrix(matrix));
            // The timer runs for the whole process even when no button is active, and its ticks
            // reach only buttons subscribed through Active.
            frameTimer.Interval = 200;
            frameTimer.Start();
        }

        public CommonButton()
            : base()
        {
            if (this.BackgroundImage != null)
                this.Height = BackgroundImage.Height; // высота кнопки (зависит от высоты фонового рисунка
        }
        public Image LeftImage { get; set; }
        public Image RightImage { get; set; }
        /// <summary>
        /// Hides the base property so that setting an image also resizes the button to the image
        /// height. The value must not be null, because the height is read from the new image right
        /// after assignment.
        /// </summary>
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                base.BackgroundImage = value;
                this.Height = BackgroundImage.Height;
            }
        }
        public Image ClickImage { get; set; }
        /// <summary>
        /// Imitates transparency by clearing the surface and then asking the parent to paint its
        /// background and content into this button's Graphics, shifted by -Location so the part of
        /// the parent behind the button lands at (0,0). Without a parent, only the clear is done.
        /// </summary>
        protected void PaintTransparentBackground(Graphics graphics, Rectangle clipRect)
        {
            graphics.Clear(Color.Transparent);

            if (Parent != null)
            {
                clipRect.Offset(Location);
                PaintEventArgs pe = new PaintEventArgs(graphics, clipRect);
                // Save, with Restore in finally, keeps the shifted transform and smoothing mode
                // from leaking into the drawing that follows, even if the parent's paint throws.
                GraphicsState state = graphics.Save();
                graphics.SmoothingMode = SmoothingMode.HighSpeed;

                try
                {
                    graphics.TranslateTransform(-Location.X, -Location.Y);
                    this.InvokePaintBackground(this.Parent, pe);
                    this.InvokePaint(this.Parent, pe);
                }
                finally
                {
                    graphics.Restore(state);
                    clipRect.Offset(-Location.X, -Location.Y);
                }
            }
        }
        /// <summary>
        /// Shared brightening attributes, used by every instance while the pointer is over it.
        /// </summary>
        static readonly ImageAttributes attributes = new ImageAttributes();

        /// <summary>
        /// Selected tracks hover and Pressed tracks a held mouse button. Only the mouse overrides
        /// below set them, and only OnPaint reads them.
        /// </summary>
        bool Selected = false;
        bool Pressed = false;
        bool _active = false;
        /// <summary>
        /// The change check keeps each button subscribed at most once. Because the handler is
        /// rebuilt from the same instance and method, -= removes the one added by +=. While
        /// subscribed, the static timer holds a reference to the button; Dispose unsubscribes it.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                if (value != _active)
                {
                    _active = value;
                    if (!_active)
                        frameTimer.Tick -= new EventHandler(frameTimer_Tick);
                    else
                        frameTimer.Tick += new EventHandler(frameTimer_Tick);
                }
            }
        }

        /// <summary>
        /// Three RGB colours for the pulse. indexArray plays them as 0,1,2,1, so the colour swings
        /// back and forth instead of jumping from the last colour to the first.
        /// </summary>
        static int[,] frameArray = new int[,] { { 251, 178, 12 }, { 251, 169, 22 }, { 247, 163, 11 } };
        static int[] indexArray = { 0, 1, 2, 1 };

        private void frameTimer_Tick(object sender, EventArgs e)
        {
            if (_active && Enabled)
            {
                // GetUpperBound(0) is 3, so _index runs 0,1,2,3,0, and at 200 ms per tick a full
                // pulse takes 800 ms. Disabled buttons keep their last index and do not repaint.
                if (_index == indexArray.GetUpperBound(0))
                    _index = 0;
                else
                    _index++;
                Invalidate();
            }
        }

        /// <summary>
        /// Position in indexArray, not in frameArray; OnPaint maps it through indexArray to pick a
        /// colour row.
        /// </summary>
        int _index = 0;
        static Timer frameTimer = new Timer();
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Three-image mode needs all three images; otherwise single-image mode is used, or
            // only the base Button painting when there is no background image. The centre spans
            // what the side pieces leave: an 86-pixel-wide button with 10-pixel sides gives a
            // centre starting at x=10 and 66 wide.
            if ((LeftImage != null) && (BackgroundImage != null) && (RightImage != null))
            {
                // новые габариты области отрисовки фонового рисунка
                RectangleF centerRect = new RectangleF(ClientRectangle.Left + LeftImage.Width, ClientRectangle.Top, ClientRectangle.Width - LeftImage.Width - RightImage.Width, BackgroundImage.Height);
                // габариты левой части кнопки
                RectangleF leftRect = new RectangleF(ClientRectangle.Left, ClientRectangle.Top, LeftImage.Width, LeftImage.Height);
                // габариты правой части кнопки
                RectangleF rightRect = new RectangleF(Width - RightImage.Width, ClientRectangle.Top, RightImage.Width, RightImage.Height);
                // When pulsing, the whole client area is filled with the current colour first. The
                // pieces drawn next are shrunk so this colour stays visible as a frame.
                if(_active && Enabled)
                {
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(frameArray[indexArray[_index], 0],frameArray[indexArray[_index], 1], frameArray[indexArray[_index], 2])))
                    {
                        pevent.Graphics.FillRectangle(b, this.ClientRectangle);
                    }
                }
                // рисуем кнопку
                if (Selected) // если указатель мыши над кнопкой
                {
                    // Each brush is built with attributes so the pieces are drawn brightened.
                    // Translating aligns each texture's origin with its rectangle; otherwise the
                    // brush would tile from the control's (0,0) and show a shifted part of the
                    // image.
                    Rectangle r = new Rectangle(0, 0, LeftImage.Width, LeftImage.Height);
                    using (TextureBrush b = new TextureBrush(LeftImage, r, attributes))
                    {
                        b.TranslateTransform(leftRect.X, leftRect.Y);
                        pevent.Graphics.FillRectangle(b, leftRect);
                    }
                    r = new Rectangle(0, 0, RightImage.Width, RightImage.Height);
                    using (TextureBrush b = new TextureBrush(RightImage, r, attributes))
                    {
                        b.TranslateTransform(rightRect.X, rightRect.Y);
                        pevent.Graphics.FillRectangle(b, rightRect);
                    }
                    r = new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height);
                    using (TextureBrush b = new TextureBrush(BackgroundImage, r, attributes))
                    {
                        b.WrapMode = WrapMode.Tile; // вписываем
                        b.TranslateTransform(centerRect.X, centerRect.Y);
                        pevent.Graphics.FillRectangle(b, centerRect);
                    }
                }
                else
                {
                    using (TextureBrush b = new TextureBrush(LeftImage))
                    {
                        if (_active && Enabled)
                        {
                            // The left rectangle (0,0,w,h) becomes x=1.5, y=3, w-3, h-6, and the
                            // offset moves it to x=3. Its inner edge stays at w, while a 3-pixel
                            // band of pulse colour shows on the left, top and bottom. The right
                            // piece mirrors this, and the centre loses 3 pixels at top and bottom,
                            // which completes the frame.
                            leftRect.Inflate(-1.5f, -3);
                            leftRect.Offset(1.5f, 0);
                        }
                        // Translating after the shrink starts the texture at the moved corner, so
                        // the image is cropped at its right and bottom rather than scaled.
                        b.TranslateTransform(leftRect.X, leftRect.Y);
                        pevent.Graphics.FillRectangle(b, leftRect);
                    }
                    using (TextureBrush b = new TextureBrush(RightImage))
                    {
                        if (_active && Enabled)
                        {
                            rightRect.Inflate(-1.5f, -3);
                            rightRect.Offset(-1.5f, 0);
                        }
                        b.TranslateTransform(rightRect.X, rightRect.Y);
                        pevent.Graphics.FillRectangle(b, rightRect);
                    }
                    using (TextureBrush b = new TextureBrush(BackgroundImage))
                    {
                        if (_active && Enabled)
                        {
                            centerRect.Inflate(0,-3);
                        }
                        b.TranslateTransform(centerRect.X, centerRect.Y);
                        pevent.Graphics.FillRectangle(b, centerRect);
                    }
                }
                // Width and height are reduced by one because DrawRectangle covers one pixel
                // beyond the given size, which would push the right and bottom lines outside the
                // client area.
                if (Pressed) // если кнопка нажата
                {
                    using (Pen p = new Pen(Color.DarkGray))
                    {
                        Rectangle r = this.ClientRectangle;
                        r.Width -= 1;
                        r.Height -= 1;
                        pevent.Graphics.DrawRectangle(p, r);
                    }
                }
                // Text is drawn last, centred in the whole client area, so it sits on top of the
                // images and the outline.
                using(SolidBrush b = new SolidBrush(this.ForeColor))
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    pevent.Graphics.DrawString(this.Text,this.Font, b, this.ClientRectangle, sf);
                }
            }
            else if (BackgroundImage != null)
            {
                // The parent's painting goes first, so transparent parts of the image show what
                // lies behind the button.
                PaintTransparentBackground(pevent.Graphics, this.ClientRectangle);

                // The fill and the image cover only the image size at (0,0), not the whole client
                // area. If the button is larger than the image, the rest shows the parent.
                Rectangle rectFill = new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height);
                if (BackColor != Color.Transparent)
                {
                    using (SolidBrush solidBrush = new SolidBrush(BackColor))
                        pevent.Graphics.FillRectangle(solidBrush, rectFill);
                }

                /**** рисуем кнопку ****/
                // если указатель мыши над кнопкой
                if (Selected)
                {
                    using (TextureBrush b = new TextureBrush(BackgroundImage, rectFill, attributes))
                        pevent.Graphics.FillRectangle(b, rectFill);
                }
                else
                {
                    using (TextureBrush b = new TextureBrush(BackgroundImage))
                        pevent.Graphics.FillRectangle(b, rectFill);
                }


                if (Pressed) // если кнопка нажата
                {
                    if (ClickImage == null)
                    {
                        using (Pen p = new Pen(Color.DarkGray))
                        {
                            Rectangle r = this.ClientRectangle;
                            r.Width -= 1;
                            r.Height -= 1;
                            pevent.Graphics.DrawRectangle(p, r);
                        }
                    }
                    else
                    {
                        // With a ClickImage, the pressed state repaints the parent over everything
                        // drawn so far, so only the click image shows, centred. For example, an
                        // 86-wide client and a 60-wide image give x=(86-60)/2=13.
                        PaintTransparentBackground(pevent.Graphics, this.ClientRectangle);
                        using (TextureBrush b = new TextureBrush(this.ClickImage))
                        {
                            Rectangle r = new Rectangle((this.ClientRectangle.Width - this.ClickImage.Width) / 2,
                                (this.ClientRectangle.Height - this.ClickImage.Height) / 2,
                                this.ClickImage.Width, this.ClickImage.Height);
                            // The texture is shifted by the same offset as r, so the image starts
                            // at the rectangle's corner.
                            b.TranslateTransform((this.ClientRectangle.Width - this.ClickImage.Width) / 2, (this.ClientRectangle.Height - this.ClickImage.Height) / 2);
                            pevent.Graphics.FillRectangle(b, r);
                        }
                    }
                }

                using (SolidBrush sb = new SolidBrush(this.ForeColor))
                {
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    pevent.Graphics.DrawString(this.Text, this.Font, sb, this.ClientRectangle, sf);
                }
            }
        }

        /// <summary>
        /// Entering with the pointer ends the pulse for good: Active goes false and the button
        /// leaves the timer until code sets Active again.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            Active = false;
            base.OnMouseEnter(e);
            Selected = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Selected = false;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            Pressed = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Cleared on any mouse up, so the outline disappears even when the press ends outside
            // the button.
            Pressed = false;
            base.OnMouseUp(mevent);
        }

        /// <summary>
        /// Leaves the static timer, which would otherwise keep a disposed button alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Active = false;
            base.Dispose(disposing);
        }
    }
}
