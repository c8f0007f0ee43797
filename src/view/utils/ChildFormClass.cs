/*
 * Base form of every Cool* dialog. The form has no system border; instead it paints a caption bar
 * of CaptionHeight pixels with the Caption text and a close cross, and a thin frame around itself.
 * Dragging the caption bar moves the dialog, and clicking the cross closes it the normal way, so
 * FormClosing handlers still run. The constructor creates main_panel at (5, CaptionHeight) and adds
 * it before the subclass's InitializeComponent runs, which then sizes it and fills it. Without a
 * border, Height equals ClientSize.Height, which the subclasses rely on when they resize. The
 * dialogs that build their controls in code take their font, colour, labels and spin boxes from
 * here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class ChildFormClass : Form
    {
        const int CaptionHeight = 42;
        static readonly Font captionFont = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// Font and colour of the texts and fields the dialogs build in code; the colour is also
        /// the caption bar's.
        /// </summary>
        protected static readonly Font font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, 204);
        protected static readonly Color textColor = Color.FromArgb(62, 62, 62);

        /// <summary>
        /// Content area of the dialog; subclasses set its size and add their controls to it.
        /// </summary>
        protected Panel main_panel;
        string caption = "";
        bool dragging = false;
        /// <summary>
        /// Pointer position relative to the form's corner when dragging began, in screen pixels.
        /// </summary>
        Size dragOffset;

        public ChildFormClass()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.main_panel = new Panel();
            this.main_panel.Name = "main_panel";
            this.main_panel.BackColor = Color.White;
            this.main_panel.Location = new Point(5, CaptionHeight);
            this.Controls.Add(this.main_panel);
        }

        /// <summary>
        /// Text drawn in the caption bar; it also becomes the window Text for the task switcher.
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? "";
                this.Text = caption;
                Invalidate(new Rectangle(0, 0, Width, CaptionHeight));
            }
        }

        protected static Label AddLabel(Control parent, string text, int x, int y)
        {
            Label l = new Label { Text = text, Font = font, ForeColor = textColor, AutoSize = true, Location = new Point(x, y) };
            parent.Controls.Add(l);
            return l;
        }

        protected static MyNumericUpDown AddNumber(Control parent, int x, int y, decimal min, decimal max, decimal step, int decimals)
        {
            MyNumericUpDown n = new MyNumericUpDown { Font = font, Location = new Point(x, y), Size = new Size(75, 23), Minimum = min, Maximum = max,
                Increment = step, DecimalPlaces = decimals, TextAlign = HorizontalAlignment.Center };
            parent.Controls.Add(n);
            return n;
        }

        /// <summary>
        /// Shows value in n, held within n's range.
        /// </summary>
        protected static void SetNumber(NumericUpDown n, float value)
        {
            n.Value = Math.Min(n.Maximum, Math.Max(n.Minimum, (decimal)value));
        }

        /// <summary>
        /// Square at the right end of the caption bar that holds the close cross.
        /// </summary>
        Rectangle CloseRect
        {
            get { return new Rectangle(ClientSize.Width - CaptionHeight, 0, CaptionHeight, CaptionHeight); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush b = new SolidBrush(textColor))
                g.FillRectangle(b, 0, 0, ClientSize.Width, CaptionHeight);
            Rectangle textRect = new Rectangle(12, 0, ClientSize.Width - 12 - CaptionHeight, CaptionHeight);
            TextRenderer.DrawText(g, caption, captionFont, textRect, Color.White,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            // The cross is 12 pixels wide, centred in CloseRect.
            Rectangle c = CloseRect;
            int cx = c.X + c.Width / 2, cy = c.Y + c.Height / 2;
            using (Pen p = new Pen(Color.White, 2))
            {
                g.DrawLine(p, cx - 6, cy - 6, cx + 6, cy + 6);
                g.DrawLine(p, cx - 6, cy + 6, cx + 6, cy - 6);
            }
            using (Pen p = new Pen(textColor))
                g.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Y < CaptionHeight && !CloseRect.Contains(e.Location))
            {
                // Screen coordinates keep the drag steady even while the window manager is still
                // moving the window from the previous step.
                dragging = true;
                dragOffset = new Size(Control.MousePosition.X - Location.X, Control.MousePosition.Y - Location.Y);
                Capture = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
                Location = Control.MousePosition - dragOffset;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging)
            {
                dragging = false;
                Capture = false;
            }
            else if (e.Button == MouseButtons.Left && CloseRect.Contains(e.Location))
                Close();
        }
    }
}
