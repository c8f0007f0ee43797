/*
 * Declares the callback that passes the changed ArrowButton and its new string value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrisaRo.view.utils {
    public delegate void ArrowValueChanged(ArrowButton sender, string value);
}

namespace BrisaRo.view.utils
{
    /// <summary>
    /// Jog button of the print panel: draws a triangle pointing in Direction and, on each click,
    /// raises ValueChanged with Value, the signed distance it moves its Axis by ("-10"). Up and
    /// Right move towards plus, Down and Left towards minus.
    /// </summary>
    public class ArrowButton : Button
    {
        public event ArrowValueChanged ValueChanged;
        public ArrowDirection Direction { get; set; }
        public string Axis { get; set; }
        public string Value { get; set; }

        public int Sign
        {
            get { return Direction == ArrowDirection.Up || Direction == ArrowDirection.Right ? 1 : -1; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ValueChanged != null)
                ValueChanged(this, Value);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int cx = Width / 2, cy = Height / 2, r = Math.Min(Width, Height) / 4;
            Point[] p;
            if (Direction == ArrowDirection.Up)
                p = new[] { new Point(cx, cy - r), new Point(cx - r, cy + r), new Point(cx + r, cy + r) };
            else if (Direction == ArrowDirection.Down)
                p = new[] { new Point(cx, cy + r), new Point(cx - r, cy - r), new Point(cx + r, cy - r) };
            else if (Direction == ArrowDirection.Left)
                p = new[] { new Point(cx - r, cy), new Point(cx + r, cy - r), new Point(cx + r, cy + r) };
            else
                p = new[] { new Point(cx + r, cy), new Point(cx - r, cy - r), new Point(cx - r, cy + r) };
            using (SolidBrush b = new SolidBrush(Enabled ? Color.FromArgb(62, 62, 62) : Color.Gray))
                pevent.Graphics.FillPolygon(b, p);
        }
    }
}
