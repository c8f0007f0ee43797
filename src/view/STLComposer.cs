/*
 * The composer: the list of loaded models at the side of the main window, with the selected
 * model's sizes and its nozzle (1 or 2, chosen by the user). AddSTL reads a file, lands the model
 * and centres it when it is the only one, else places all models with Autoposition: rectangles
 * (PackerRect) packed in rows from the bed's front left corner, the group then centred on the bed.
 * updateSTLState marks a model that leaves the print area. SaveAMF writes all models as one AMF
 * file for the slicer, each object with its nozzle, and GetInfo describes them to the slicer
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BrisaRo.model;

namespace BrisaRo.view
{
    public class STLComposer : UserControl
    {
        /// <summary>
        /// Millimetres kept free between auto-placed models.
        /// </summary>
        const int Gap = 10;
        public List<STL> models = new List<STL>();
        public STL selected;
        private ListBox list = new ListBox();
        private Label dimensions = new Label();
        private ComboBox nozzle = new ComboBox();
        /// <summary>
        /// Set while the composer itself fills the list and the nozzle box, so their change events
        /// are not taken for the user's choice.
        /// </summary>
        private bool updating;

        public STLComposer()
        {
            Label title = new Label();
            title.Text = "Модели";
            title.Dock = DockStyle.Top;
            list.Dock = DockStyle.Fill;
            list.SelectedIndexChanged += (s, e) =>
            {
                if (!updating) objectSelected(list.SelectedItem as STL);
            };
            dimensions.Dock = DockStyle.Bottom;
            dimensions.Height = 52;
            nozzle.Dock = DockStyle.Bottom;
            nozzle.DropDownStyle = ComboBoxStyle.DropDownList;
            nozzle.Items.AddRange(new object[] { "Сопло 1", "Сопло 2" });
            nozzle.SelectedIndexChanged += nozzle_SelectedIndexChanged;
            Controls.Add(list);
            Controls.Add(dimensions);
            Controls.Add(nozzle);
            Controls.Add(title);
        }

        /// <summary>
        /// Reads the file (throws on a file that is no STL) and adds the model, selected.
        /// </summary>
        public STL AddSTL(string file)
        {
            STL stl = new STL(file);
            stl.Land();
            models.Add(stl);
            if (models.Count == 1)
            {
                CoolFormPrinterSettings p = Main.printerSettings;
                stl.Center(p.BedLeft + p.PrintAreaWidth / 2f, p.BedFront + p.PrintAreaDepth / 2f);
                updateSTLState(stl);
            }
            else
            {
                Autoposition();
            }
            objectSelected(stl);
            return stl;
        }

        /// <summary>
        /// The onObjectSelected handler: the list's choice becomes the selected model.
        /// </summary>
        public void objectSelected(ThreeDModel selModel)
        {
            selected = selModel as STL;
            updating = true;
            list.SelectedItem = selected;
            nozzle.SelectedIndex = selected == null ? -1 : selected.extruder - 1;
            updating = false;
            UpdateSTLDimensions();
            Main.main.threedview.UpdateChanges();
        }

        private void nozzle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating || selected == null) return;
            selected.extruder = nozzle.SelectedIndex + 1;
            ShowModels();
        }

        private void ShowModels()
        {
            updating = true;
            list.Items.Clear();
            foreach (STL stl in models) list.Items.Add(stl);
            list.SelectedItem = selected;
            updating = false;
        }

        public void Autoposition()
        {
            CoolFormPrinterSettings p = Main.printerSettings;
            // Each rectangle holds a model and half the gap around it, so the bed's rectangle is
            // widened by that half gap on every side.
            PackerRect bed = new PackerRect((int)p.BedLeft - Gap / 2, (int)p.BedFront - Gap / 2, (int)p.PrintAreaWidth + Gap, (int)p.PrintAreaDepth + Gap, null);
            List<PackerRect> rects = new List<PackerRect>();
            foreach (STL stl in models)
                rects.Add(new PackerRect(0, 0, (int)Math.Ceiling(stl.xMax - stl.xMin) + Gap, (int)Math.Ceiling(stl.yMax - stl.yMin) + Gap, stl));
            rects.Sort((a, b) => PackerRect.greater(a, b) ? -1 : PackerRect.greater(b, a) ? 1 : 0);
            List<PackerPos> spots = new List<PackerPos>();
            spots.Add(new PackerPos(bed.x, bed.y));
            List<PackerRect> placed = new List<PackerRect>();
            int right = bed.x, back = bed.y, beyond = bed.x + bed.w;
            foreach (PackerRect r in rects)
            {
                spots.Sort((a, b) => a.y != b.y ? a.y.CompareTo(b.y) : a.x.CompareTo(b.x));
                PackerPos spot = spots.Find(s =>
                {
                    PackerRect t = new PackerRect(s.x, s.y, r.w, r.h, null);
                    return bed.containsRect(t) && !placed.Exists(q => q.intersects(t));
                });
                if (spot == null)
                {
                    // No room left: the model goes beyond the bed's right edge, where
                    // updateSTLState marks it.
                    r.x = beyond;
                    r.y = bed.y;
                    beyond += r.w;
                    continue;
                }
                r.x = spot.x;
                r.y = spot.y;
                placed.Add(r);
                spots.RemoveAll(s => s.isEqual(spot));
                spots.Add(new PackerPos(r.x + r.w, r.y));
                spots.Add(new PackerPos(r.x, r.y + r.h));
                right = Math.Max(right, r.x + r.w);
                back = Math.Max(back, r.y + r.h);
            }
            float dx = (bed.x + bed.w - right) / 2f, dy = (bed.y + bed.h - back) / 2f;
            foreach (PackerRect r in rects)
            {
                bool inGroup = placed.Contains(r);
                ((STL)r.obj).Center(r.x + r.w / 2f + (inGroup ? dx : 0), r.y + r.h / 2f + (inGroup ? dy : 0));
            }
            foreach (STL stl in models) stl.outside = !Inside(stl);
            ShowModels();
        }

        /// <summary>
        /// A model is inside when its bounding box is: the print area is a box too.
        /// </summary>
        private static bool Inside(STL stl)
        {
            CoolFormPrinterSettings p = Main.printerSettings;
            return p.PointInside(stl.xMin, stl.yMin, stl.zMin) && p.PointInside(stl.xMax, stl.yMax, stl.zMax);
        }

        public void updateSTLState(STL stl)
        {
            stl.outside = !Inside(stl);
            ShowModels();
        }

        public void UpdateSTLDimensions()
        {
            if (selected == null)
            {
                dimensions.Text = "";
                return;
            }
            dimensions.Text = string.Format(CultureInfo.InvariantCulture, "Ширина: {0:F2} мм\nГлубина: {1:F2} мм\nВысота: {2:F2} мм",
                selected.xMax - selected.xMin, selected.yMax - selected.yMin, selected.zMax - selected.zMin);
        }

        /// <summary>
        /// Writes every model, placed, as an AMF object whose slic3r.extruder metadata names its
        /// nozzle (Slic3r takes it as the object's extruder) when the models use both nozzles. On
        /// one nozzle it is left out: it would also take the object's infill and support from the
        /// nozzles the two-nozzle slicer dialog gives them.
        /// </summary>
        public void SaveAMF(string path)
        {
            int code = 0;
            foreach (STL m in models) code |= m.extruder;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(path, settings))
            {
                w.WriteStartElement("amf");
                w.WriteAttributeString("unit", "millimeter");
                for (int o = 0; o < models.Count; o++)
                {
                    STL stl = models[o];
                    w.WriteStartElement("object");
                    w.WriteAttributeString("id", o.ToString());
                    Metadata(w, "name", stl.name);
                    if (code == 3) Metadata(w, "slic3r.extruder", stl.extruder.ToString());
                    w.WriteStartElement("mesh");
                    w.WriteStartElement("vertices");
                    for (int i = 0; i < stl.points.Length; i += 3)
                    {
                        w.WriteStartElement("vertex");
                        w.WriteStartElement("coordinates");
                        for (int k = 0; k < 3; k++)
                            w.WriteElementString("xyz".Substring(k, 1), stl.Placed(i + k).ToString("R", CultureInfo.InvariantCulture));
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteStartElement("volume");
                    for (int v = 0; v < stl.points.Length / 3; v += 3)
                    {
                        w.WriteStartElement("triangle");
                        for (int k = 0; k < 3; k++)
                            w.WriteElementString("v" + (k + 1), (v + k).ToString());
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        private static void Metadata(XmlWriter w, string type, string value)
        {
            w.WriteStartElement("metadata");
            w.WriteAttributeString("type", type);
            w.WriteString(value);
            w.WriteEndElement();
        }

        /// <summary>
        /// The models' joint bounds and nozzles, for the composition written to dir; null when no
        /// model is loaded.
        /// </summary>
        public STLInfo GetInfo(string dir)
        {
            if (models.Count == 0) return null;
            STLInfo info = new STLInfo();
            info.dir = dir;
            info.xMin = info.yMin = float.MaxValue;
            info.xMax = info.yMax = float.MinValue;
            foreach (STL stl in models)
            {
                info.xMin = Math.Min(info.xMin, stl.xMin);
                info.yMin = Math.Min(info.yMin, stl.yMin);
                info.xMax = Math.Max(info.xMax, stl.xMax);
                info.yMax = Math.Max(info.yMax, stl.yMax);
                // Nozzle 1 and 2 are the bits 1 and 2, so both together give 3.
                info.ExtruderCode |= stl.extruder;
            }
            info.Width = info.xMax - info.xMin;
            info.Depth = info.yMax - info.yMin;
            return info;
        }
    }
}
