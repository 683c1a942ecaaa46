/* Stand-in for the Windows user32.dll and wininet.dll functions the program calls, for running under Mono. */

#define INTERNET_CONNECTION_LAN 0x02

typedef void *HWND;

/* wininet: this machine counts as connected over a LAN. */
int InternetGetConnectedState(int *flags, int reserved)
{
    if (flags) *flags = INTERNET_CONNECTION_LAN;
    return 1;
}

/* user32: there are no Windows windows here, so look-ups find nothing and window calls fail. */
HWND FindWindow(const char *className, const char *windowName) { return 0; }
HWND FindWindowEx(HWND parent, HWND childAfter, const char *className, const char *windowName) { return 0; }
HWND GetLastActivePopup(HWND window) { return 0; }
HWND GetOpenClipboardWindow(void) { return 0; }
int IsWindowEnabled(HWND window) { return 0; }
int SetForegroundWindow(HWND window) { return 0; }
int IsIconic(HWND window) { return 0; }
int ShowWindow(HWND window, int command) { return 0; }

int GetWindowThreadProcessId(HWND window, int *processId)
{
    if (processId) *processId = 0;
    return 0;
}

/* No window receives messages: nothing is sent and no text comes back. */
long SendMessage(long window, int message, long wParam, void *lParam) { return 0; }

/* Fails and leaves the point as given, so ScrollMessageFilter passes wheel messages on unchanged. */
int GetCursorPos(void *point) { return 0; }
