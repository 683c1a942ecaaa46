/*
 * Wraps User32 calls to bring an existing top-level window to the front, restoring it if
 * minimized, and reads a window's caption by first asking its length and then filling a buffer of
 * that size.
 */
using System;
using System.Text;
using Velnovik.Netlicious.Win32.NativeMethods;

namespace Velnovik.Netlicious.Win32
{
    static class Bridge
    {
        internal static void SetFocusToPreviousInstance(string windowCaption)
        {
            IntPtr TopWin = User32.FindWindow(null, windowCaption);
            // If the window found by caption has an enabled popup that was last active, that popup
            // takes focus instead.
            IntPtr LastWin = User32.GetLastActivePopup(TopWin);
            if (User32.IsWindowEnabled(LastWin))
                TopWin = LastWin;

            User32.SetForegroundWindow(TopWin);
            // A minimized window would stay minimized after SetForegroundWindow, so it is restored
            // as well.
            if (User32.IsIconic(TopWin))
                User32.ShowWindow(TopWin, User32.SW_RESTORE);
        }

        internal static IntPtr FindTopWindow(string sClass, string sName, bool iSetFocus)
        {
            IntPtr hWnd = User32.FindWindow(sClass, sName);
            // Focus is set only when a window was found and its handle is positive.
            if (hWnd.ToInt32() > 0)
            {
                if (iSetFocus)
                    User32.SetForegroundWindow(hWnd);
            }
            return hWnd;
        }

        internal static string GetWindowText(int hWnd)
        {
            StringBuilder title = new StringBuilder(0);
            int titleSize = User32.SendMessage(hWnd, User32.WM_GETTEXTLENGTH, 0, title);
            if (titleSize > 0)
            {
                // One extra character is needed because the buffer size passed to WM_GETTEXT must
                // include the terminating null.
                title = new StringBuilder(titleSize + 1);
                User32.SendMessage(hWnd, User32.WM_GETTEXT, title.Capacity, title);
            }
            return title.ToString();
        }
    }
}
