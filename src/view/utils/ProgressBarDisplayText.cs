/*
 * Defines whether the progress control labels itself with a percentage or with custom text.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrisaRo.view.utils {
    /// <summary>
    /// Types of labels that are displayed in the progress control
    /// </summary>
    public enum ProgressBarDisplayText {
        Percentage,
        CustomText
    }
}
