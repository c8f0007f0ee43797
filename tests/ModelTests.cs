/*
 * STL files opened through the main window land side by side on the bed, and
 * CoolScaleForm's handlers scale a model and re-place the models. Then the rules they rest on:
 * Land and Center, the mark of a model outside the print area, and the AMF file with every
 * model's triangles and nozzle.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BrisaRo.model;
using BrisaRo.view;
using BrisaRo.view.utils;
using Xunit;
using static BrisaRo.Tests.TestHost;

namespace BrisaRo.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Writes a box of sx by sy by sz with its low corner at x, y, z as a binary STL (whose
        /// header starts with "solid", as some writers do) or an ASCII one, and returns the path.
        /// </summary>
        internal static string Box(string name, float sx, float sy, float sz, bool binary, float x = 0, float y = 0, float z = 0)
        {
            // Twelve triangles, three corner indices each, over the box's eight corners; a corner
            // index picks its offsets by bits: bit 2 for x, bit 1 for y, bit 0 for z.
            int[] t = { 0, 1, 3, 0, 3, 2, 4, 6, 7, 4, 7, 5, 0, 4, 5, 0, 5, 1, 2, 3, 7, 2, 7, 6, 0, 2, 6, 0, 6, 4, 1, 5, 7, 1, 7, 3 };
            // For example, corner 5 (binary 101) gives x + sx, y, z + sz, and corner 2 (binary
            // 010) gives x, y + sy, z.
            Func<int, float[]> v = i => new float[] { x + (i >> 2) * sx, y + (i >> 1 & 1) * sy, z + (i & 1) * sz };
            string path = Path.Combine(Path.GetTempPath(), "brisaro_" + name + ".stl");
            if (binary)
            {
                using (BinaryWriter w = new BinaryWriter(File.Create(path)))
                {
                    // Binary STL layout: an 80-byte header, a 32-bit triangle count (12 here),
                    // then for each triangle a 12-byte normal, nine floats and a 2-byte attribute
                    // count.
                    w.Write(Encoding.ASCII.GetBytes("solid binary".PadRight(80)));
                    w.Write(12u);
                    for (int i = 0; i < 36; i += 3)
                    {
                        // The normal is left as zeros; the tests check only coordinates.
                        w.Write(new byte[12]);
                        foreach (float c in v(t[i]).Concat(v(t[i + 1])).Concat(v(t[i + 2]))) w.Write(c);
                        w.Write((ushort)0);
                    }
                }
                return path;
            }
            StringBuilder s = new StringBuilder("solid " + name + "\n");
            for (int i = 0; i < 36; i += 3)
            {
                s.Append(" facet normal 0 0 0\n  outer loop\n");
                for (int k = 0; k < 3; k++)
                    s.Append(string.Format(CultureInfo.InvariantCulture, "   vertex {0} {1} {2}\n", v(t[i + k])[0], v(t[i + k])[1], v(t[i + k])[2]));
                s.Append("  endloop\n endfacet\n");
            }
            File.WriteAllText(path, s.Append("endsolid\n").ToString());
            return path;
        }

        /// <summary>
        /// Reuses the composer inside the shared main window and empties its list and selection, so
        /// each test starts with no models left by another.
        /// </summary>
        internal static STLComposer EmptyComposer()
        {
            STLComposer c = TestHost.Main.stlComposer1;
            c.models.Clear();
            c.objectSelected(null);
            return c;
        }

        /// <summary>
        /// Bed rules on a 200 by 200 area: every model sits on z = 0 inside the area and is not
        /// marked outside, and the first two models are apart along X or along Y; it needs at least
        /// two models.
        /// </summary>
        private static void AssertOnBedApart(STLComposer c)
        {
            foreach (STL m in c.models)
            {
                Assert.False(m.outside);
                Assert.Equal(0, m.zMin, 3);
                Assert.True(m.xMin >= 0 && m.yMin >= 0 && m.xMax <= 200 && m.yMax <= 200);
            }
            STL a = c.models[0], b = c.models[1];
            Assert.True(a.xMax <= b.xMin || b.xMax <= a.xMin || a.yMax <= b.yMin || b.yMax <= a.yMin);
        }

        /// <summary>
        /// Sizes come from the model's bounds, so they already include its scale.
        /// </summary>
        private static void AssertSize(STL m, float x, float y, float z)
        {
            Assert.Equal(x, m.xMax - m.xMin, 3);
            Assert.Equal(y, m.yMax - m.yMin, 3);
            Assert.Equal(z, m.zMax - m.zMin, 3);
        }

        [Fact]
        public void OpenedModelsLandSideBySideOnTheBed()
        {
            STLComposer c = EmptyComposer();
            // The boxes start off the bed, one at x -50 and y 300 and lifted 5, the other sunk to
            // z -7; loading must land them and set them apart.
            TestHost.Main.LoadGCodeOrSTL(Box("bin", 30, 20, 10, true, -50, 300, 5));
            TestHost.Main.LoadGCodeOrSTL(Box("ascii", 40, 30, 15, false, 10, 10, -7));
            // Read before the restore below, because loading added the last file's name to the
            // title.
            string title = TestHost.Main.Title;
            // The start test expects the bare title of the shared window.
            TestHost.Main.Text = TestHost.Main.basicTitle;
            Assert.Equal(2, c.models.Count);
            AssertSize(c.models[0], 30, 20, 10);
            AssertSize(c.models[1], 40, 30, 15);
            AssertOnBedApart(c);
            // The model loaded last becomes the selected one.
            Assert.Same(c.models[1], c.selected);
            Assert.EndsWith(" - brisaro_ascii", title);
        }

        [Fact]
        public void ScalingByTwoDoublesSizesAndReplacesModels()
        {
            STLComposer c = EmptyComposer();
            STL a = c.AddSTL(Box("a", 30, 20, 10, true));
            c.AddSTL(Box("b", 60, 50, 40, false));
            using (CoolScaleForm f = new CoolScaleForm(a, c.models.Count))
            {
                f.SetScaleValues();
                Assert.Equal(4, BrisaRo.Main.Transformation);
                // With the proportional box checked, an X factor of 2 scales every axis: 30x20x10
                // becomes 60x40x20, z_val follows to 2 and depth_val shows 20 times 2, which is
                // 40; the models are placed again.
                Get<MyNumericUpDown>(f, "x_val").Value = 2;
                AssertSize(a, 60, 40, 20);
                Assert.Equal(2m, Get<MyNumericUpDown>(f, "z_val").Value);
                Assert.Equal(40m, Get<MyNumericUpDown>(f, "depth_val").Value);
                AssertOnBedApart(c);
                // Not proportional: a depth in millimetres sets only the Y factor.
                Get<CustomCheckBox>(f, "customCheckBox1").Checked = false;
                // A depth of 30 over the unscaled 20 gives a Y factor of 1.5; X and Z keep factor
                // 2, so the size becomes 60x30x20.
                Get<MyNumericUpDown>(f, "depth_val").Value = 30;
                Assert.Equal(1.5f, a.Scale.y, 3);
                Assert.Equal(1.5m, Get<MyNumericUpDown>(f, "y_val").Value);
                AssertSize(a, 60, 30, 20);
                AssertOnBedApart(c);
            }
            // A size past its box's 1000 mm shows as 1000; the model takes its real size.
            STL wide = EmptyComposer().AddSTL(Box("wide", 300, 20, 10, true));
            using (CoolScaleForm f = new CoolScaleForm(wide, 1))
            {
                f.SetScaleValues();
                // Factor 4 on 300x20x10 gives 1200x80x40.
                Get<MyNumericUpDown>(f, "x_val").Value = 4;
                AssertSize(wide, 1200, 80, 40);
                Assert.Equal(1000m, Get<MyNumericUpDown>(f, "width_val").Value);
            }
        }

        [Fact]
        public void ModelIsLandedAndCentred()
        {
            // AddSTL places a new model: the box given at 3, 4, 5 ends centred on 100, 100 and
            // landed on z = 0.
            STL m = EmptyComposer().AddSTL(Box("one", 20, 10, 6, true, 3, 4, 5));
            Assert.Equal(100, (m.xMin + m.xMax) / 2, 2);
            Assert.Equal(100, (m.yMin + m.yMax) / 2, 2);
            Assert.Equal(0, m.zMin, 3);
            // Scale and Position are set directly; Land then drops zMin to 0 despite Position.z
            // 12, and Center moves the footprint's middle to 50, 60, while the Z factor of 3 makes
            // the height 6 times 3, which is 18.
            m.Scale.z = 3;
            m.Position.z = 12;
            m.Land();
            m.Center(50, 60);
            Assert.Equal(0, m.zMin, 3);
            Assert.Equal(50, (m.xMin + m.xMax) / 2, 3);
            Assert.Equal(60, (m.yMin + m.yMax) / 2, 3);
            AssertSize(m, 20, 10, 18);
        }

        [Fact]
        public void ModelOutsideThePrintAreaIsMarked()
        {
            STLComposer c = EmptyComposer();
            // A box 250 mm high is marked outside even when it is the only model.
            Assert.True(c.AddSTL(Box("tall", 20, 20, 250, true)).outside);
            c.models.Clear();
            // Two 150 by 150 footprints can't sit apart on a 200 by 200 bed, so exactly one is
            // marked.
            c.AddSTL(Box("big1", 150, 150, 10, true));
            STL b = c.AddSTL(Box("big2", 150, 150, 10, false));
            Assert.Equal(1, c.models.Count(m => m.outside));
            // At 0.2 the second footprint is 30 by 30, and Autoposition can place both apart.
            b.Scale.x = b.Scale.y = 0.2f;
            c.Autoposition();
            AssertOnBedApart(c);
            string bad = Path.Combine(Path.GetTempPath(), "brisaro_bad.stl");
            // An ASCII STL with no facets: AddSTL throws InvalidDataException and the list keeps
            // its two models.
            File.WriteAllText(bad, "solid nothing\nendsolid\n");
            Assert.Throws<InvalidDataException>(() => c.AddSTL(bad));
            Assert.Equal(2, c.models.Count);
        }

        [Fact]
        public void AmfHoldsEveryModelsTrianglesWithItsNozzle()
        {
            STLComposer c = EmptyComposer();
            STL a = c.AddSTL(Box("n1", 10, 10, 10, true));
            STL b = c.AddSTL(Box("n2", 20, 10, 10, false));
            // Before a nozzle is chosen, GetInfo reports extruder code 1.
            Assert.Equal(1, c.GetInfo("x.amf").ExtruderCode);
            Get<ComboBox>(c, "nozzle").SelectedIndex = 1;
            string path = Path.Combine(Path.GetTempPath(), "brisaro_composition.amf");
            c.SaveAMF(path);
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNodeList objects = doc.SelectNodes("/amf/object");
            Assert.Equal(2, objects.Count);
            for (int i = 0; i < 2; i++)
            {
                // With nozzle index 1, the first object's slic3r.extruder metadata holds 1 and the
                // second's holds 2.
                Assert.Equal((i + 1).ToString(), objects[i].SelectSingleNode("metadata[@type='slic3r.extruder']").InnerText);
                // Twelve triangles per box, and the vertex x range equals the model's bounds, so
                // the file holds coordinates after placement.
                Assert.Equal(12, objects[i].SelectNodes("mesh/volume/triangle").Count);
                float[] xs = objects[i].SelectNodes("mesh/vertices/vertex/coordinates/x").Cast<XmlNode>().Select(n => float.Parse(n.InnerText, CultureInfo.InvariantCulture)).ToArray();
                Assert.Equal(c.models[i].xMin, xs.Min(), 3);
                Assert.Equal(c.models[i].xMax, xs.Max(), 3);
            }
            // GetInfo on the saved file reports ExtruderCode 3, keeps the path in dir, and Width
            // spans from the lowest xMin to the highest xMax of the two models.
            STLInfo info = c.GetInfo(path);
            Assert.Equal(3, info.ExtruderCode);
            Assert.Equal(path, info.dir);
            Assert.Equal(Math.Max(a.xMax, b.xMax) - Math.Min(a.xMin, b.xMin), info.Width, 3);
        }
    }
}
