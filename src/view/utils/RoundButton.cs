/*
 * Button shaped as the ellipse inscribed in its bounds. Each resize sets a matching Region, so
 * the corners outside the circle neither paint nor take clicks; the round image on the button
 * shows without a square frame.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class RoundButton : Button
    {
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(0, 0, Width, Height);
                Region = new System.Drawing.Region(path);
            }
        }
    }
}
