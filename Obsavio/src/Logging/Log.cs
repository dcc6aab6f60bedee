/*
 * Log.GetLogger gives each class its own Logger over a log4net logger, and every message gets
 * LogPrefix in front. Each level is compiled in only under certain symbols. Fatal, Error and Warn
 * need HEAVYLOGS or LIGHTLOGS and are written on a thread-pool thread. Info and Debug need
 * HEAVYLOGS and write on the caller's thread. Diagnostic errors need DIAGNOSTICLOGS and go to a
 * file under the roaming application-data folder. Bluetooth diagnostics stay in a static in-memory
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using log4net;

namespace Obsavio.Logging
{
    internal static class Log
    {       
        internal static Logger GetLogger(Type type) { return new Logger(type); }
    }

    public class Logger
    {
        public string LogPrefix { get; set; }
        private readonly ILog log;
        /// <summary>
        /// All Logger instances share this path: DiagnosticWrite appends to it and
        /// ClearDiagnosticLogs truncates it.
        /// </summary>
        private static readonly string DIAGNOSTICS_FILE = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                                       "Obsavio", "logs", "Diagnostics.log");
        /// <summary>
        /// Static, so every Logger feeds and clears the same buffer.
        /// </summary>
        private static List<string> bluetoothDiagnostics = new List<string>();

        public Logger(Type type)
        {
            this.LogPrefix = "";
            this.log = log4net.LogManager.GetLogger(type);
        }
        
        /// <summary>
        /// Any exception from the console or the file append is swallowed, so a diagnostic call
        /// never throws into its caller. A "(Skipped logging)" marker is tried instead, and a
        /// failure of that is ignored too.
        /// </summary>
        private void DiagnosticWrite(string message)
        {
            try
            {
                Console.WriteLine(message);
                File.AppendAllText(DIAGNOSTICS_FILE, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss,fff} - {message}\n");
            }
            catch (Exception) 
            {
                try
                {
                    Console.WriteLine("(Skipped logging)");
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// The Conditional attribute removes calls entirely unless DIAGNOSTICLOGS is defined where
        /// the call is compiled. The work item reads LogPrefix when it runs, not when it is queued.
        /// Queued entries may also land in a different order than they were logged.
        /// </summary>
        [Conditional("DIAGNOSTICLOGS")]
        public void DiagnosticError(string message)
        {
            ThreadPool.QueueUserWorkItem(task =>
            {
                DiagnosticWrite("ERROR - " + this.LogPrefix + message);
            });
        }

        public static string GetDiagnosticLogs()
        {
            return string.Empty;
        }

        public static void ClearDiagnosticLogs() { File.WriteAllText(DIAGNOSTICS_FILE, string.Empty); }

        [Conditional("DIAGNOSTICLOGS")]
        public static void BluetoothDiagnosticInfo(string message)
        {
            bluetoothDiagnostics.Add($"{DateTime.Now:yyyy-MM-dd HH:mm:ss,fff} - {message}\n");
            // Drops the oldest entries so only the newest 100 remain; the 101st add removes index
            // 0.
            while (bluetoothDiagnostics.Count > 100) { bluetoothDiagnostics.RemoveAt(0); }
        }

        public static string GetBluetoothDiagnostics()
        {
            return string.Empty;
        }

        public static void ClearBluetoothDiagnosticLogs() { bluetoothDiagnostics.Clear(); }

        /// <summary>
        /// Several Conditional attributes combine as OR, so defining either symbol keeps the call.
        /// </summary>
        [Conditional("HEAVYLOGS"), Conditional("LIGHTLOGS")]
        public void Fatal(string message)
        {
            ThreadPool.QueueUserWorkItem(task =>
            {
                this.log.Fatal(this.LogPrefix + message);
            });
        }

        [Conditional("HEAVYLOGS"), Conditional("LIGHTLOGS")]
        public void Error(string message)
        {
            ThreadPool.QueueUserWorkItem(task =>
            {
                this.log.Error(this.LogPrefix + message);
            });
        }

        [Conditional("HEAVYLOGS"), Conditional("LIGHTLOGS")]
        public void Warn(string message)
        {
            ThreadPool.QueueUserWorkItem(task =>
            {
                this.log.Warn(this.LogPrefix + message);
            });
        }

        /// <summary>
        /// Unlike the levels above, this writes synchronously on the calling thread.
        /// </summary>
        [Conditional("HEAVYLOGS")]
        public void Info(string message) { this.log.Info(this.LogPrefix + message); }

        [Conditional("HEAVYLOGS")]
        public void Debug(string message) { this.log.Debug(this.LogPrefix + message); }
    }
}
