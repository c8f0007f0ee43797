/*
 * The print job behind PrinterConnection.job. Start keeps the job's non-empty lines as
 * GCodeCompressed; the connection takes them one by one with NextLine (decoded only then) and
 * reports each acknowledged one with LineDone, which ends the job as finished after the last
 * one. mode holds a jobmodes value as int.
 */
using System.Collections.Generic;

namespace BrisaRo.model
{
    public class Garrotro
    {
        /// <summary>
        /// no_job: nothing started, or the job was cut off by a disconnect; printing: lines are
        /// being sent; finished: the printer acknowledged every line; start_failed: a start was
        /// asked while not connected (the editor keeps its start button off until the next connect).
        /// </summary>
        public enum jobmodes { no_job, printing, finished, start_failed }

        public volatile int mode = (int)jobmodes.no_job;
        /// <summary>
        /// Always false: this host streams every job over the link and never prints from the
        /// printer's SD card (the pause dialog sends M24 only for SD prints).
        /// </summary>
        public bool isSDprint;
        private List<GCodeCompressed> lines = new List<GCodeCompressed>();
        private int next;
        private int done;

        /// <summary>
        /// Takes the job's lines; blank and comment-only lines are left out. Sets mode to
        /// printing, or finished at once when nothing is left to send.
        /// </summary>
        public void Start(List<GCodeShort> source)
        {
            List<GCodeCompressed> l = new List<GCodeCompressed>(source.Count);
            foreach (GCodeShort s in source)
            {
                GCode c = new GCode(GCodeCompressed.enc.GetString(s.text));
                if (c.text.Length > 0)
                    l.Add(new GCodeCompressed(c));
            }
            lines = l;
            next = done = 0;
            mode = (int)(l.Count > 0 ? jobmodes.printing : jobmodes.finished);
        }

        /// <summary>
        /// The next line to send, decoded, or null when every line was sent.
        /// </summary>
        public GCode NextLine()
        {
            return next < lines.Count ? lines[next++].getCode() : null;
        }

        public void LineDone()
        {
            done++;
            if (done >= lines.Count)
                mode = (int)jobmodes.finished;
        }
    }
}
