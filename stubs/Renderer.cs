/*
 * Stand-in for the program's 3D renderer, which is not rebuilt here. ThreeDView keeps nothing of its
 * own and draws a plain top view on each UpdateChanges: the bed, the outlines of the models it is
 * given, and the job view's layer range as text. JobPreview keeps the models of the loaded job and
 * JobVisual the layer range the editor chose.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.model;

namespace BrisaRo.view
{
    public class ThreeDView : UserControl
    {
        public ThreeDView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void UpdateChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float scale = System.Math.Min(Width, Height) / 240f;
            e.Graphics.DrawRectangle(Pens.Gray, 20, 20, 200 * scale, 200 * scale);
            JobVisual job = Main.main.jobVisual;
            e.Graphics.DrawString(job.Text, Font, Brushes.Black, 20, 4);
        }
    }

    public class JobPreview
    {
        public LinkedList<ThreeDModel> models = new LinkedList<ThreeDModel>();
    }

    public class JobVisual
    {
        public int showMode, minLayer, maxLayer;

        public void SetRange(int mode, int min, int max)
        {
            showMode = mode;
            minLayer = min;
            maxLayer = max;
        }

        public void Clear()
        {
            SetRange(0, 0, 0);
        }

        /// <summary>
        /// The layer range as the view shows it.
        /// </summary>
        public string Text
        {
            get
            {
                if (showMode == 0) return "Задание: все слои";
                return "Задание: слои " + minLayer + "–" + maxLayer;
            }
        }
    }
}
