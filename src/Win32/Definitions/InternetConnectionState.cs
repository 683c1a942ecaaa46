using System;

namespace Velnovik.Netlicious.Win32.Definitions
{
    /// <summary>
    /// Flags returned by wininet's InternetGetConnectedState.
    /// </summary>
    [Flags]
    internal enum InternetConnectionState : int
    {
        Modem = 0x01,
        Lan = 0x02,
        Proxy = 0x04,
        RasInstalled = 0x10,
        Offline = 0x20,
        Configured = 0x40
    }
}
