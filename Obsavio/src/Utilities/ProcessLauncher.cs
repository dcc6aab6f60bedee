/*
 * Builds start info for ObsavioUI.exe under the 32-bit Program Files folder and launches it. A
 * launch either brings the window to the front or blocks until the process exits. The runas
 * variant asks the shell for elevation and passes the given argument string.
 */
using Obsavio.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Obsavio.Utilities
{
    internal class ProcessLauncher
    {
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static ProcessStartInfo BuildPsi()
        {
            var psi = new ProcessStartInfo();

            var loc = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            // On a 32-bit system ProgramFilesX86 resolves to the ordinary Program Files folder.
            var path = Path.Combine(loc, @"Obsavio\ObsavioUI.exe");

            psi.FileName = path;
            psi.UseShellExecute = true;

            return psi;
        }

        public static ProcessStartInfo BuildRunAsPsi(string arg)
        {
            var psi = BuildPsi();
            // The runas verb only takes effect because BuildPsi leaves UseShellExecute set to
            // true.
            psi.Verb = "runas";
            psi.Arguments = arg;

            return psi;
        }

        public static void LaunchProcess(ProcessStartInfo psi)
        {
            using var process = new Process
            {
                StartInfo = psi
            };
            process.Start();

            WindowHelper.BringProcessToFront(process);
        }

        public static void LaunchProcessWait(ProcessStartInfo psi)
        {
            using var process = new Process
            {
                StartInfo = psi
            };
            process.Start();

            // Blocks the calling thread until the launched process ends.
            process.WaitForExit();
        }

        public static void LaunchAdminProcessWait(string arg)
        {
            LaunchProcessWait(BuildRunAsPsi(arg));
        }
    }
}
