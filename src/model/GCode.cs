/*
 * One G-code line. The constructor keeps the line's bytes (orig, in GCodeCompressed.enc), strips
 * the comment and reads the command word (G, M or T with its number) and the X Y Z E F S T
 * parameters that GCodeAnalyzer and the virtual printer use. Numbers use GCode.format, the
 * invariant culture, so they are written and read with a point.
 */
using System;
using System.Globalization;

namespace BrisaRo.model
{
    public class GCode
    {
        public static IFormatProvider format = CultureInfo.InvariantCulture;

        public byte[] orig;
        /// <summary>
        /// The line without its ';' comment and outer blanks: what is sent to the printer. Empty
        /// for a blank or comment-only line.
        /// </summary>
        public string text;
        /// <summary>
        /// 'G', 'M' or 'T' of the first command word and its number ("M104 T1 S0" gives 'M' and
        /// 104, with T = 1 as a parameter); '\0' when the line has none.
        /// </summary>
        public char letter;
        public int number;
        /// <summary>
        /// Parameters; null when absent. A letter without a number ("G28 Z") gives 0.
        /// </summary>
        public float? X, Y, Z, E, F, S, T;

        public GCode(string line)
        {
            orig = GCodeCompressed.enc.GetBytes(line);
            int c = line.IndexOf(';');
            text = (c >= 0 ? line.Substring(0, c) : line).Trim();
            string u = text.ToUpperInvariant();
            int i = 0;
            while (i < u.Length)
            {
                char l = u[i++];
                if (l < 'A' || l > 'Z')
                    continue;
                int start = i;
                while (i < u.Length && "0123456789.+-".IndexOf(u[i]) >= 0)
                    i++;
                float v;
                float.TryParse(u.Substring(start, i - start), NumberStyles.Float, format, out v);
                if (letter == '\0' && (l == 'G' || l == 'M' || l == 'T'))
                {
                    letter = l;
                    number = (int)v;
                    continue;
                }
                switch (l)
                {
                    case 'X': X = v; break;
                    case 'Y': Y = v; break;
                    case 'Z': Z = v; break;
                    case 'E': E = v; break;
                    case 'F': F = v; break;
                    case 'S': S = v; break;
                    case 'T': T = v; break;
                }
            }
        }

        public bool Is(char l, int n)
        {
            return letter == l && number == n;
        }
    }
}
