/*
 * Radio button of the slicer dialogs and the job editor. It adds nothing to RadioButton; the
 * callers set font, text and Tag in their designer code.
 */
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class CustomRadioButton : RadioButton
    {
    }
}
