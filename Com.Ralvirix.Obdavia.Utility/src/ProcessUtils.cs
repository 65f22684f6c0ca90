using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace Com.Ralvirix.Obdavia.Utility
{
    /// <summary>Process helpers.</summary>
    public static class ProcessUtils
    {
        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>Brings the main window of another running instance of this program to the front.</summary>
        public static void ShowPreviousProcess()
        {
            var current = Process.GetCurrentProcess();
            var previous = Process.GetProcessesByName(current.ProcessName)
                .FirstOrDefault(p => p.Id != current.Id && p.MainWindowHandle != IntPtr.Zero);
            if (previous == null)
            {
                return;
            }
            if (IsIconic(previous.MainWindowHandle))
            {
                ShowWindowAsync(previous.MainWindowHandle, SW_RESTORE);
            }
            SetForegroundWindow(previous.MainWindowHandle);
        }
    }
}
