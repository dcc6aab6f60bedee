/*
 * Brings a launched process's main window forward through User32, restoring it first if it is
 * minimized. It also releases a foreground lock set with LockSetForegroundWindow. The
 * foregroundLocked flag gates that release, and a DelayedAction fallback that calls the same
 * release is cancelled when it runs.
 */
using Obsavio.Logging;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Obsavio.Utilities
{
    internal static class WindowHelper
    {
        private static bool foregroundLocked = false;

        private const int SW_RESTORE = 9;
        private const uint LSFW_LOCK = 1;
        private const uint LSFW_UNLOCK = 2;

        private static readonly DelayedAction unlockForegroundFallback = new(ReleaseForegroundLock);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr handle);

        [DllImport("User32.dll")]
        private static extern bool ShowWindow(IntPtr handle, int nCmdShow);

        [DllImport("User32.dll")]
        private static extern bool IsIconic(IntPtr handle);

        [DllImport("User32.dll")]
        private static extern bool LockSetForegroundWindow(uint uLockCode);

        public static void BringProcessToFront(Process process, bool lockForeground = false)
        {
            IntPtr handle = process.MainWindowHandle;
            // IsIconic reports a minimized window; SW_RESTORE returns it to its previous size
            // before the focus call.
            if (IsIconic(handle))
            {
                ShowWindow(handle, SW_RESTORE);
            }

            SetForegroundWindow(handle);
        }

        public static void ReleaseForegroundLock()
        {
            if(foregroundLocked)
            {
                // Cancels the scheduled fallback, since the lock is being released now.
                unlockForegroundFallback.Cancel();
                LockSetForegroundWindow(LSFW_UNLOCK);
                foregroundLocked = false;
            }
        }
    }
}
