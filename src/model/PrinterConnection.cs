/*
 * The link to the printer. Open connects to the profile's port through a PrinterLink: a
 * SerialPort, or the virtual printer for the port name "Virtual Printer". Two background threads
 * then talk to it. The sender writes one line at a time and the next only after the printer's
 * "ok": first the injected (manual) commands, then, unless paused, the lines of the print job.
 * The reader takes each answer line, hands temperatures and positions to the analyzer, raises
 * eventResponse and, on "ok", retires the line in flight. Lines are given to the analyzer when
 * they are sent.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace BrisaRo.model
{
    /// <summary>
    /// A line transport to a printer.
    /// </summary>
    public abstract class PrinterLink
    {
        public abstract void WriteLine(string line);
        /// <summary>
        /// The next answer line, or null when none came within about 100 ms.
        /// </summary>
        public abstract string ReadLine();
        public abstract void Close();
    }

    public class SerialLink : PrinterLink
    {
        private SerialPort sp;

        public SerialLink(string port, int baudRate)
        {
            sp = new SerialPort(port, baudRate);
            sp.NewLine = "\n";
            sp.ReadTimeout = 100;
            sp.WriteTimeout = 2000;
            sp.DtrEnable = true;
            sp.Open();
        }

        public override void WriteLine(string line)
        {
            sp.WriteLine(line);
        }

        public override string ReadLine()
        {
            try
            {
                return sp.ReadLine();
            }
            catch (TimeoutException)
            {
                return null;
            }
        }

        public override void Close()
        {
            sp.Close();
        }
    }

    public class PrinterConnection
    {
        public const string VirtualPort = "Virtual Printer";

        public string printerName = "default";
        public string port = "";
        public int baudRate = 115200;
        public volatile bool connected;
        /// <summary>
        /// While true, no job lines are sent; injected commands still are.
        /// </summary>
        public volatile bool paused;
        /// <summary>
        /// Feed rates (mm/min) the pause dialog uses to return to the paused point.
        /// </summary>
        public float travelFeedRate = 6000;
        public float maxZFeedRate = 400;
        /// <summary>
        /// Injected commands not yet acknowledged, oldest first: the line and its track flag (see
        /// injectManualCommand). The head is removed when the printer answers "ok" to it, on the
        /// reader thread, so the UI may wait for Count to reach 0.
        /// </summary>
        public readonly Queue<Tuple<GCode, bool>> injectCommands = new Queue<Tuple<GCode, bool>>();
        public GCodeAnalyzer analyzer = new GCodeAnalyzer();
        public Garrotro job = new Garrotro();
        /// <summary>
        /// The transport of the last Open (kept after Close, so its state can still be read).
        /// </summary>
        public PrinterLink link;

        /// <summary>
        /// Each answer line of the printer, raised on the reader thread.
        /// </summary>
        public event BrisaRo.view.OnResponse eventResponse;
        /// <summary>
        /// Raised with a message on connect, disconnect and link errors; connected already holds
        /// the new state. May come from the reader thread.
        /// </summary>
        public event OnPrinterConnectionChange eventConnectionChange;

        private readonly object sync = new object();
        private bool waitingOk;
        private bool sentInjected;
        private DateTime sendAfter;

        public bool Open()
        {
            if (connected)
                return true;
            try
            {
                link = port == VirtualPort ? (PrinterLink)new VirtualPrinter() : new SerialLink(port, baudRate);
            }
            catch (Exception ex)
            {
                Report(ex.Message);
                return false;
            }
            lock (sync)
            {
                analyzer = new GCodeAnalyzer();
                waitingOk = false;
                // Opening a serial port resets most boards; nothing is sent until the firmware
                // says "start" or 3 s passed.
                sendAfter = link is SerialLink ? DateTime.Now.AddSeconds(3) : DateTime.MinValue;
                if (job.mode == (int)Garrotro.jobmodes.start_failed)
                    job.mode = (int)Garrotro.jobmodes.no_job;
                connected = true;
            }
            PrinterLink l = link;
            new Thread(() => ReadLoop(l)) { IsBackground = true }.Start();
            new Thread(() => SendLoop(l)) { IsBackground = true }.Start();
            Report("Принтер подключен");
            return true;
        }

        /// <summary>
        /// Disconnects: drops the injected commands not yet acknowledged and cuts off a running job
        /// (its mode becomes no_job).
        /// </summary>
        public void Close()
        {
            lock (sync)
            {
                if (!connected)
                    return;
                connected = false;
                paused = false;
                injectCommands.Clear();
                if (job.mode == (int)Garrotro.jobmodes.printing)
                    job.mode = (int)Garrotro.jobmodes.no_job;
                Monitor.PulseAll(sync);
            }
            try
            {
                link.Close();
            }
            catch
            {
            }
            Report("Принтер отключен");
        }

        /// <summary>
        /// Queues one command to go to the printer before any further job line, even while
        /// paused. The flag is "track": true means the analyzer follows the command as it does a
        /// job line (position, mode, offsets, tool, temperature targets); false means it goes to
        /// the printer only and the analyzer keeps the job's state. The pause code sends its
        /// excursion moves (lift, park, extrude, return) with false, so the analyzer still holds
        /// the point the job was paused at; the service forms, run outside a job, and the
        /// temperature commands send true. Without a connection the command is dropped, so loops
        /// waiting for injectCommands to empty do not hang.
        /// </summary>
        public void injectManualCommand(string command, bool track)
        {
            GCode code = new GCode(command);
            if (code.text.Length == 0)
                return;
            lock (sync)
            {
                if (!connected)
                    return;
                injectCommands.Enqueue(Tuple.Create(code, track));
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// Starts printing lines (a copy is taken). Not connected: job.mode becomes start_failed
        /// and false is returned. A job already printing is left alone and false is returned.
        /// </summary>
        public bool StartJob(List<GCodeShort> lines)
        {
            if (job.mode == (int)Garrotro.jobmodes.printing)
                return false;
            if (!connected)
            {
                job.mode = (int)Garrotro.jobmodes.start_failed;
                return false;
            }
            paused = false;
            job.Start(lines);
            lock (sync)
            {
                Monitor.PulseAll(sync);
            }
            return true;
        }

        private void Report(string msg)
        {
            OnPrinterConnectionChange h = eventConnectionChange;
            if (h != null)
                h(msg);
        }

        private void SendLoop(PrinterLink l)
        {
            string error = null;
            lock (sync)
            {
                while (connected && link == l)
                {
                    GCode code = null;
                    if (!waitingOk && DateTime.Now >= sendAfter)
                    {
                        if (injectCommands.Count > 0)
                        {
                            Tuple<GCode, bool> t = injectCommands.Peek();
                            code = t.Item1;
                            sentInjected = true;
                            if (t.Item2)
                                analyzer.Analyze(code);
                        }
                        else if (!paused && job.mode == (int)Garrotro.jobmodes.printing && (code = job.NextLine()) != null)
                        {
                            sentInjected = false;
                            analyzer.Analyze(code);
                        }
                    }
                    if (code == null)
                    {
                        Monitor.Wait(sync, 100);
                        continue;
                    }
                    waitingOk = true;
                    try
                    {
                        l.WriteLine(code.text);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                        break;
                    }
                }
            }
            if (error != null && connected && link == l)
            {
                Report(error);
                Close();
            }
        }

        private void ReadLoop(PrinterLink l)
        {
            while (connected && link == l)
            {
                string s;
                try
                {
                    s = l.ReadLine();
                }
                catch (Exception ex)
                {
                    if (connected && link == l)
                    {
                        Report(ex.Message);
                        Close();
                    }
                    return;
                }
                if (s == null || (s = s.Trim()).Length == 0)
                    continue;
                lock (sync)
                {
                    analyzer.AnalyzeResponse(s);
                    if (s.StartsWith("start"))
                        sendAfter = DateTime.MinValue;
                }
                BrisaRo.view.OnResponse h = eventResponse;
                if (h != null)
                    h(s);
                if (!s.StartsWith("ok"))
                    continue;
                bool jobLine = false;
                lock (sync)
                {
                    if (!waitingOk || !connected || link != l)
                        continue;
                    waitingOk = false;
                    if (sentInjected)
                        injectCommands.Dequeue();
                    else
                        jobLine = true;
                    Monitor.PulseAll(sync);
                }
                if (jobLine)
                    job.LineDone();
            }
        }
    }
}
