/*
 * Stand-in for the printer hardware (a device cannot be part of the program): the virtual printer
 * behind the port name "Virtual Printer". It answers like a RepRap firmware, computing every
 * answer from the lines it was sent: "ok" to each line (also to commands it does not know, such
 * as M500, M117); G0/G1, G28, G90/G91 and G92 move its position, which M114 reports as
 * "ok X:.. Y:.. Z:.. E:.." in G-code coordinates; M104/M140 set temperature targets, M109/M190
 * set them and wait: until the target is reached (heating waits only) it answers
 * "T:<cur> /<target> B:<cur> /<target>" lines every half second and "ok" at the end; M105
 * answers "ok T:<cur> /<target> B:<cur> /<target>" for the active tool. Temperatures move toward
 * their targets (room temperature 20 when off) at heatRate degrees per second. M851 Z<v> sets its
 * Z probe offset, which M503 reports ("echo:  M851 Z<v>", then "ok"). Firmware: the lines between
 * "M28 <name>" and M29 are taken as an upload, M997 installs it and from then on M115 reports the
 * upload's name (without extension) as FIRMWARE_VERSION (at first 1.0). Every received line is kept
 * in order in received.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace BrisaRo.model
{
    public class VirtualPrinter : PrinterLink
    {
        public const float Room = 20;

        /// <summary>
        /// Every line received, in order (lock it while the link is in use).
        /// </summary>
        public readonly List<string> received = new List<string>();
        public float heatRate = 20;

        private BlockingCollection<string> input = new BlockingCollection<string>();
        private Stopwatch clock = Stopwatch.StartNew();
        private double lastUpdate;
        // Index 0..3: tools; 4: bed.
        private float[] cur = { Room, Room, Room, Room, Room };
        private float[] target = new float[5];
        private int tool;
        private int waitFor = -1;
        private float x, y, z, e, ox, oy, oz, oe;
        private bool relative;
        private float probeOffset;
        private string version = "1.0", upload, uploaded;
        private int uploadLines;
        // Answer lines still to come after a multi-line answer's first.
        private Queue<string> pending = new Queue<string>();

        public override void WriteLine(string line)
        {
            lock (received)
            {
                received.Add(line);
            }
            input.Add(line);
        }

        /// <summary>
        /// Runs on the reader's thread: each call executes the next received line and returns its
        /// answer, or continues an M109/M190 wait.
        /// </summary>
        public override string ReadLine()
        {
            if (pending.Count > 0)
                return pending.Dequeue();
            if (waitFor >= 0)
            {
                Thread.Sleep(500);
                Update();
                if (cur[waitFor] < target[waitFor] - 1)
                    return Temps();
                waitFor = -1;
                return "ok";
            }
            string line;
            if (!input.TryTake(out line, 100))
                return null;
            GCode c = new GCode(line);
            if (upload != null && !c.Is('M', 29))
            {
                uploadLines++;
                return "ok";
            }
            return Execute(c);
        }

        public override void Close()
        {
            input.CompleteAdding();
        }

        private string Execute(GCode c)
        {
            Update();
            int heater = c.T.HasValue ? Math.Min(Math.Max((int)c.T.Value, 0), 3) : tool;
            if (c.letter == 'T')
                tool = Math.Min(Math.Max(c.number, 0), 3);
            else if (c.letter == 'G' && (c.number == 0 || c.number == 1))
            {
                if (c.X.HasValue) x = relative ? x + c.X.Value : c.X.Value + ox;
                if (c.Y.HasValue) y = relative ? y + c.Y.Value : c.Y.Value + oy;
                if (c.Z.HasValue) z = relative ? z + c.Z.Value : c.Z.Value + oz;
                if (c.E.HasValue) e = relative ? e + c.E.Value : c.E.Value + oe;
            }
            else if (c.Is('G', 28))
            {
                bool all = !c.X.HasValue && !c.Y.HasValue && !c.Z.HasValue;
                if (all || c.X.HasValue) x = ox = 0;
                if (all || c.Y.HasValue) y = oy = 0;
                if (all || c.Z.HasValue) z = oz = 0;
            }
            else if (c.Is('G', 90) || c.Is('G', 91))
                relative = c.number == 91;
            else if (c.Is('G', 92))
            {
                if (c.X.HasValue) ox = x - c.X.Value;
                if (c.Y.HasValue) oy = y - c.Y.Value;
                if (c.Z.HasValue) oz = z - c.Z.Value;
                if (c.E.HasValue) oe = e - c.E.Value;
            }
            else if (c.Is('M', 104) || c.Is('M', 109))
            {
                if (c.S.HasValue) target[heater] = c.S.Value;
                if (c.number == 109 && cur[heater] < target[heater] - 1) waitFor = heater;
            }
            else if (c.Is('M', 140) || c.Is('M', 190))
            {
                if (c.S.HasValue) target[4] = c.S.Value;
                if (c.number == 190 && cur[4] < target[4] - 1) waitFor = 4;
            }
            else if (c.Is('M', 851) && c.Z.HasValue)
                probeOffset = c.Z.Value;
            else if (c.Is('M', 503))
                return Then("ok", string.Format(GCode.format, "echo:  M851 Z{0:F2}", probeOffset));
            else if (c.Is('M', 28))
            {
                upload = c.text.Substring(3).Trim();
                uploadLines = 0;
            }
            else if (c.Is('M', 29))
            {
                uploaded = uploadLines > 0 ? upload : null;
                upload = null;
            }
            else if (c.Is('M', 997) && uploaded != null)
                version = System.IO.Path.GetFileNameWithoutExtension(uploaded);
            else if (c.Is('M', 115))
                return Then("ok", "FIRMWARE_NAME:VirtualPrinter FIRMWARE_VERSION:" + version);
            else if (c.Is('M', 105))
                return "ok " + Temps();
            else if (c.Is('M', 114))
                return string.Format(GCode.format, "ok X:{0:F2} Y:{1:F2} Z:{2:F2} E:{3:F2}", x - ox, y - oy, z - oz, e - oe);
            return waitFor >= 0 ? Temps() : "ok";
        }

        private string Then(string next, string first)
        {
            pending.Enqueue(next);
            return first;
        }

        private string Temps()
        {
            return string.Format(GCode.format, "T:{0:F1} /{1:F1} B:{2:F1} /{3:F1}", cur[tool], target[tool], cur[4], target[4]);
        }

        private void Update()
        {
            double now = clock.Elapsed.TotalSeconds;
            float step = (float)(now - lastUpdate) * heatRate;
            lastUpdate = now;
            for (int i = 0; i < cur.Length; i++)
            {
                float goal = Math.Max(target[i], Room);
                cur[i] = cur[i] < goal ? Math.Min(goal, cur[i] + step) : Math.Max(goal, cur[i] - step);
            }
        }
    }
}
