/*
 * Stand-in for the program's 3D renderer, which is not rebuilt here. ThreeDView keeps nothing of its
 * own and draws a plain top view on each UpdateChanges: the bed of the printer settings, the outlines
 * of the composer's models (the selected one blue, one outside the print area red), the job view's
 * layer range and Main.Transformation as text. JobPreview keeps the models of the loaded job and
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
            CoolFormPrinterSettings p = Main.printerSettings;
            float scale = (System.Math.Min(Width, Height) - 60) / System.Math.Max(p.PrintAreaWidth, p.PrintAreaDepth);
            // Bed millimetres to pixels, the bed's front edge at the bottom.
            System.Func<float, float> px = x => 20 + (x - p.BedLeft) * scale;
            System.Func<float, float> py = y => 40 + (p.BedFront + p.PrintAreaDepth - y) * scale;
            e.Graphics.DrawRectangle(Pens.Gray, px(p.BedLeft), py(p.BedFront + p.PrintAreaDepth), p.PrintAreaWidth * scale, p.PrintAreaDepth * scale);
            STLComposer composer = Main.main.stlComposer1;
            foreach (STL stl in composer.models)
            {
                Pen pen = stl.outside ? Pens.Red : stl == composer.selected ? Pens.Blue : Pens.Black;
                e.Graphics.DrawRectangle(pen, px(stl.xMin), py(stl.yMax), (stl.xMax - stl.xMin) * scale, (stl.yMax - stl.yMin) * scale);
                e.Graphics.DrawString(stl.name, Font, pen.Brush, px(stl.xMin) + 2, py(stl.yMax) + 2);
            }
            JobVisual job = Main.main.jobVisual;
            e.Graphics.DrawString(job.Text, Font, Brushes.Black, 20, 4);
            e.Graphics.DrawString("Преобразование: " + transformations[Main.Transformation], Font, Brushes.Black, 20, 20);
        }

        /// <summary>
        /// What Main.Transformation 0..4 stands for: nothing, scaling along one axis or along all.
        /// </summary>
        static readonly string[] transformations = { "нет", "масштаб по X", "масштаб по Y", "масштаб по Z", "масштаб по всем осям" };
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
