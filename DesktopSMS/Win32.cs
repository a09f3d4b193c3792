using System;
using System.Runtime.InteropServices;

namespace DesktopSMS
{
    /// <summary>
    /// The console calls of kernel32. Where there is no kernel32 (Mono on Linux) they do nothing
    /// and return false; the program's console output reaches the shell there anyway.
    /// </summary>
    public static class Win32
    {
        [DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
        private static extern bool attachConsole(int dwProcessId);

        [DllImport("kernel32.dll", EntryPoint = "FreeConsole")]
        private static extern bool freeConsole();

        public static bool AttachConsole(int dwProcessId)
        {
            try
            {
                return attachConsole(dwProcessId);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return false;
            }
        }

        public static bool FreeConsole()
        {
            try
            {
                return freeConsole();
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
