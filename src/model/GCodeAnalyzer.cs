/*
 * Follows the printer's state as the host knows it: position (x, y, z, e are machine positions,
 * the offsets come from G92, so x - xOffset is the position the G-code speaks of), feed rate,
 * absolute or relative mode, the active tool and the temperature targets. Analyze takes each line
 * sent (G0/G1, G28, G90/G91, G92, T<n>, M104/M109/M140/M190); AnalyzeResponse takes each printer
 * answer: temperatures ("T:200.0 /200.0 B:60.0 /60.0") and positions ("X:10.00 Y:20.00 Z:0.30
 * E:5.00", G-code coordinates).
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BrisaRo.model
{
    public class ExtruderState
    {
        public float e;
        public float eOffset;
        /// <summary>
        /// Target temperature (M104/M109, or the target the printer reports); 0 is off.
        /// </summary>
        public float temperature;
        /// <summary>
        /// Measured temperature, from the printer's reports.
        /// </summary>
        public float currentTemperature;
    }

    public class GCodeAnalyzer
    {
        public float x, y, z, xOffset, yOffset, zOffset;
        public float f = 1000;
        public bool relative;
        /// <summary>
        /// Bed target temperature (M140/M190 or reported); bedCurrentTemp is the measured one.
        /// </summary>
        public float bedTemp;
        public float bedCurrentTemp;
        public List<ExtruderState> extruders = new List<ExtruderState>();
        public ExtruderState activeExtruder;

        public GCodeAnalyzer()
        {
            activeExtruder = Extruder(0);
        }

        public ExtruderState Extruder(int n)
        {
            while (extruders.Count <= n)
                extruders.Add(new ExtruderState());
            return extruders[Math.Max(n, 0)];
        }

        public void Analyze(GCode c)
        {
            ExtruderState ex = activeExtruder;
            if (c.letter == 'G')
            {
                switch (c.number)
                {
                    case 0:
                    case 1:
                        if (c.F.HasValue) f = c.F.Value;
                        if (c.X.HasValue) x = relative ? x + c.X.Value : c.X.Value + xOffset;
                        if (c.Y.HasValue) y = relative ? y + c.Y.Value : c.Y.Value + yOffset;
                        if (c.Z.HasValue) z = relative ? z + c.Z.Value : c.Z.Value + zOffset;
                        if (c.E.HasValue) ex.e = relative ? ex.e + c.E.Value : c.E.Value + ex.eOffset;
                        break;
                    case 28:
                        bool all = !c.X.HasValue && !c.Y.HasValue && !c.Z.HasValue;
                        if (all || c.X.HasValue) x = xOffset = 0;
                        if (all || c.Y.HasValue) y = yOffset = 0;
                        if (all || c.Z.HasValue) z = zOffset = 0;
                        break;
                    case 90: relative = false; break;
                    case 91: relative = true; break;
                    case 92:
                        if (c.X.HasValue) xOffset = x - c.X.Value;
                        if (c.Y.HasValue) yOffset = y - c.Y.Value;
                        if (c.Z.HasValue) zOffset = z - c.Z.Value;
                        if (c.E.HasValue) ex.eOffset = ex.e - c.E.Value;
                        break;
                }
            }
            else if (c.letter == 'T')
            {
                activeExtruder = Extruder(c.number);
            }
            else if (c.letter == 'M' && c.S.HasValue)
            {
                if (c.number == 104 || c.number == 109)
                    (c.T.HasValue ? Extruder((int)c.T.Value) : ex).temperature = c.S.Value;
                else if (c.number == 140 || c.number == 190)
                    bedTemp = c.S.Value;
            }
        }

        /// <summary>
        /// Reads the first T:, B: (each with an optional "/target" after it), X:, Y:, Z: and E: of
        /// a printer answer; a line without them changes nothing.
        /// </summary>
        public void AnalyzeResponse(string res)
        {
            string[] w = res.Split(' ');
            string seen = "";
            for (int i = 0; i < w.Length; i++)
            {
                float v, target = 0;
                if (w[i].Length < 3 || w[i][1] != ':' || seen.IndexOf(w[i][0]) >= 0 ||
                    !float.TryParse(w[i].Substring(2), NumberStyles.Float, GCode.format, out v))
                    continue;
                seen += w[i][0];
                bool hasTarget = i + 1 < w.Length && w[i + 1].StartsWith("/") &&
                    float.TryParse(w[i + 1].Substring(1), NumberStyles.Float, GCode.format, out target);
                switch (w[i][0])
                {
                    case 'T':
                        activeExtruder.currentTemperature = v;
                        if (hasTarget) activeExtruder.temperature = target;
                        break;
                    case 'B':
                        bedCurrentTemp = v;
                        if (hasTarget) bedTemp = target;
                        break;
                    case 'X': x = v + xOffset; break;
                    case 'Y': y = v + yOffset; break;
                    case 'Z': z = v + zOffset; break;
                    case 'E': activeExtruder.e = v + activeExtruder.eOffset; break;
                }
            }
        }
    }
}
