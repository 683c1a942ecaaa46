/*
 * Declares, through P/Invoke, the Win32 window, message and connection functions the program
 * calls, together with the constants it passes to them. CharSet.Auto on the string-taking
 * functions selects the Unicode entry points on current Windows. InternetGetConnectedState is
 * imported from wininet.dll, not user32.dll.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Velnovik.Netlicious.Win32.Definitions;

namespace Velnovik.Netlicious.Win32.NativeMethods
{
    internal static class User32
    {
        /// <summary>
        /// SW_RESTORE tells ShowWindow to restore a minimized window, which is the state IsIconic
        /// reports.
        /// </summary>
        internal const int SW_RESTORE = 9;
        internal const int WM_GETTEXT = 0x000D;
        internal const int WM_GETTEXTLENGTH = 0x000E;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetLastActivePopup(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool IsWindowEnabled(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// With WM_GETTEXT, the StringBuilder must already have capacity for the text plus its
        /// terminator. WM_GETTEXTLENGTH gives that length without the terminator.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int SendMessage(int hWnd, int Msg, int wParam, StringBuilder lParam);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetOpenClipboardWindow();

        [DllImport("user32.dll")]
        internal static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("wininet.dll")]
        internal static extern bool InternetGetConnectedState(ref InternetConnectionState flags, int reserved);
    }
}
