/*
 * Dialog for the support parameters. SetParams loads a Support value into the three spinners and
 * the default checkbox, the user edits them, and GetParams reads them back. The OK button closes
 * the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using BrisaRo.view.utils;

namespace BrisaRo.view
{
    /// <summary>
    /// Класс формы настроек поддержки.
    /// </summary>
    public partial class CoolSupportForm : ChildFormClass
    {
        public CoolSupportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Обработка изменения состояния флага настроек поддержки по умолчанию. Если активен, запрещено
        /// редактировать параметры поддержки, в остальных случаях параметры можно редактировать.
        /// </summary>
        /// <param name="sender"> Объект, вызвавший событие. </param>
        /// <param name="e"> Дополнительные параметры события. </param>
        private void is_default_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box locks all three groups and resets the values to 0, 0 and 1.5.
            // Unchecking only unlocks them and keeps the current values.
            groupBox1.Enabled = groupBox2.Enabled = groupBox3.Enabled = !(sender as CheckBox).Checked;
            if ((sender as CheckBox).Checked)
            {
                overhang.Value = 0;
                pattern_angle.Value = 0;
                step.Value = 1.5M;
            }
        }

        /// <summary>
        /// Чтение настроек поддержки.
        /// </summary>
        /// <param name="supp"> Параметры поддержки. </param>
        public void GetParams(out Support supp)
        {
            // Every field of the out value must be set before returning. The casts from decimal to
            // int drop any fraction.
            supp.is_default = is_default.Checked;
            supp.overhang = (int)overhang.Value;
            supp.pattern_angle = (int)pattern_angle.Value;
            supp.support_interval = (float)step.Value;
        }

        /// <summary>
        /// Назначить параметры поддержки.
        /// </summary>
        /// <param name="supp"></param>
        public void SetParams(Support supp)
        {
            overhang.Value = supp.overhang;
            pattern_angle.Value = supp.pattern_angle;
            step.Value = (decimal)supp.support_interval;
            // is_default is set last, so if this changes it to checked, the handler overwrites the
            // values just loaded with the defaults.
            is_default.Checked = supp.is_default;
        }
    }
}
