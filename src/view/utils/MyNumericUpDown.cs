/*
 * Spin box of the scale and support dialogs and the job editor. The callers' designer code gives
 * it a transparent back colour, which a spin box's edit field cannot show: it keeps its own colour
 * then. Range, increment and decimal places come from that code too.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class MyNumericUpDown : NumericUpDown
    {
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (value != Color.Transparent) base.BackColor = value;
            }
        }
    }
}
