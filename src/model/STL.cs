/*
 * A model read from an STL file, binary or ASCII. It keeps the file's triangles as read and shows
 * them through a per-axis scale (Scale) and a move (Position): a vertex v lies at v * Scale +
 * Position. The bounds xMin..zMax are those of the placed model. Land sets its lowest point on the
 * bed (z 0), Center puts the middle of its footprint on a point; extruder is the nozzle (1 or 2)
 * that prints it and outside is set by the composer when it leaves the print area.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace BrisaRo.model
{
    public class Coord3D
    {
        public float x, y, z;

        public Coord3D(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class STL : ThreeDModel
    {
        public string name;
        /// <summary>
        /// Vertex coordinates as read, x, y, z of each triangle's three corners in turn.
        /// </summary>
        public float[] points;
        public Coord3D Scale = new Coord3D(1, 1, 1);
        public Coord3D Position = new Coord3D(0, 0, 0);
        public int extruder = 1;
        public bool outside;
        /// <summary>
        /// Smallest and largest x, y, z of points.
        /// </summary>
        private float[] min = { float.MaxValue, float.MaxValue, float.MaxValue };
        private float[] max = { float.MinValue, float.MinValue, float.MinValue };

        /// <summary>
        /// Reads the file; throws InvalidDataException when it holds no triangle.
        /// </summary>
        public STL(string file)
        {
            name = Path.GetFileNameWithoutExtension(file);
            byte[] data = File.ReadAllBytes(file);
            // A binary file is an 80-byte header, a triangle count and 50 bytes per triangle; its
            // header may start with "solid" too, so the size decides.
            if (data.Length >= 84 && data.Length == 84 + 50L * BitConverter.ToUInt32(data, 80))
            {
                points = new float[(data.Length - 84) / 50 * 9];
                for (int t = 0; t < points.Length / 9; t++)
                    for (int i = 0; i < 9; i++)
                        points[t * 9 + i] = BitConverter.ToSingle(data, 84 + t * 50 + 12 + i * 4);
            }
            else
            {
                List<float> list = new List<float>();
                string[] words = Encoding.ASCII.GetString(data).Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i + 3 < words.Length; i++)
                    if (words[i] == "vertex")
                        for (int k = 1; k <= 3; k++)
                            list.Add(float.Parse(words[i + k], CultureInfo.InvariantCulture));
                points = list.ToArray();
            }
            if (points.Length == 0 || points.Length % 9 != 0)
                throw new InvalidDataException("Файл не содержит треугольников STL: " + file);
            for (int i = 0; i < points.Length; i++)
            {
                min[i % 3] = Math.Min(min[i % 3], points[i]);
                max[i % 3] = Math.Max(max[i % 3], points[i]);
            }
        }

        public float xMin { get { return min[0] * Scale.x + Position.x; } }
        public float yMin { get { return min[1] * Scale.y + Position.y; } }
        public float zMin { get { return min[2] * Scale.z + Position.z; } }
        public float xMax { get { return max[0] * Scale.x + Position.x; } }
        public float yMax { get { return max[1] * Scale.y + Position.y; } }
        public float zMax { get { return max[2] * Scale.z + Position.z; } }

        /// <summary>
        /// Coordinate i of points (0 x, 1 y, 2 z by i modulo 3) as placed.
        /// </summary>
        public float Placed(int i)
        {
            switch (i % 3)
            {
                case 0: return points[i] * Scale.x + Position.x;
                case 1: return points[i] * Scale.y + Position.y;
                default: return points[i] * Scale.z + Position.z;
            }
        }

        public void Land()
        {
            Position.z -= zMin;
        }

        public void Center(float x, float y)
        {
            Position.x += x - (xMin + xMax) / 2;
            Position.y += y - (yMin + yMax) / 2;
        }

        public override string ToString()
        {
            return name + " (сопло " + extruder + (outside ? ", вне области печати)" : ")");
        }
    }
}
