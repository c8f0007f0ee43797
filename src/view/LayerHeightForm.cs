/*
 * Lets the user pick a print layer height from five radio buttons, limited by the nozzle flag
 * passed to the constructor. SetParams loads a LayerProps into the controls and GetParams reads
 * them back, while the default checkbox locks the choices and selects the nozzle's default height.
 */
using System;
using System.Windows.Forms;

namespace BrisaRo.view
{
    public partial class LayerHeightForm : Form
    {
        /// <summary>
        /// True narrows the choices to 0.05–0.15 mm and makes 0.15 the default; false allows
        /// 0.15–0.25 mm with 0.25 as the default.
        /// </summary>
        private bool Is_0_15;
        public LayerHeightForm(bool nozzle0_15)
        {
            InitializeComponent();
            Is_0_15 = nozzle0_15;
            if (Is_0_15)
            {
                radioButton4.Enabled = false;
                radioButton5.Enabled = false;
            }
            else
            {
                radioButton1.Enabled = false;
                radioButton2.Enabled = false;
            }
        }
        //returns parameters from controls fields
        public void GetParams(out LayerProps q)
        {
            q.is_default = is_default.Checked;
            // Fallback used when no radio button in the group is checked.
            q.height = LayerHeight.lh_0_25;
            for (int i = 0; i < groupBox2.Controls.Count; i++)
                if (groupBox2.Controls[i] is RadioButton &&
                    (groupBox2.Controls[i] as RadioButton).Checked)
                {
                    // Reads the digit after the 11-character prefix of names like radioButton3 and
                    // subtracts one, so radioButton3 yields 2; the button numbering must follow
                    // the order of LayerHeight's values starting from 0.
                    q.height = (LayerHeight)(Convert.ToInt32(
                        (groupBox2.Controls[i] as RadioButton).Name.Substring(11, 1)) - 1);
                    break;
                }
        }
        //sets controls parameters
        public void SetParams(LayerProps q)
        {
            // is_default is set first because its change handler may check a default button; the
            // switch below then overrides that with q.height.
            is_default.Checked = q.is_default;
            radioButton1.Checked = false;
            radioButton2.Checked = false;
            radioButton3.Checked = false;
            radioButton4.Checked = false;
            radioButton5.Checked = false;
            // Unknown heights fall back to 0.25 mm, matching GetParams' fallback.
            switch (q.height)
            {
                case LayerHeight.lh_0_05:
                    radioButton1.Checked = true;
                    break;
                case LayerHeight.lh_0_10:
                    radioButton2.Checked = true;
                    break;
                case LayerHeight.lh_0_15:
                    radioButton3.Checked = true;
                    break;
                case LayerHeight.lh_0_20:
                    radioButton4.Checked = true;
                    break;
                case LayerHeight.lh_0_25:
                    radioButton5.Checked = true;
                    break;
                default:
                    radioButton5.Checked = true;
                    break;
            }
        }
        //sets the current layer height depending on nozzle diameter
        private void is_default_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking the box unlocks the group but keeps whichever button is already checked.
            groupBox2.Enabled = !is_default.Checked;
            if (is_default.Checked)
            {
                if (Is_0_15)
                    radioButton3.Checked = true;
                else radioButton5.Checked = true;
            }
        }
    }
}
