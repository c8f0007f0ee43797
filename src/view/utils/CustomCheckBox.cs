/*
 * Check box of the Cool* dialogs. It adds nothing to CheckBox; the dialogs set font, colours and
 * text in their designer code, and the named type keeps those declarations in one place.
 */
using System.Windows.Forms;

namespace BrisaRo.view.utils
{
    public class CustomCheckBox : CheckBox
    {
    }
}
