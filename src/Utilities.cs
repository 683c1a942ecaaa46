/*
 * Static helpers for a desktop bookmarking client: reading the current page address out of other
 * browsers' window trees, launching URLs, escaping DataTable filter text, reversibly encoding
 * stored credentials, checking a remote XML manifest for a newer version, posting error reports,
 * clipboard and form placement, and suggesting tags. EncodeDeliciousSettings joins username and
 * password with SEP, XORs the result with KEY through EncryptDecryptWithKey and hex-escapes it
 * with ToHex. DecodeUsername and DecodePassword reverse those steps with FromHex and the same XOR.
 * Tag suggestion runs GetTagMetadata, then GetPopularTags against a remote JSON feed, then
 * GetRecommendedTags against the local data set. The fields mutex, _DefaultBrowser and
 * helpFileName are static state filled lazily, and ShowHelp does nothing until HelpIsAvailable has
 * been read at least once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Win32;
using Velnovik.Netlicious.Win32.Definitions;
using Velnovik.Netlicious.Win32.NativeMethods;
using Newtonsoft.Json;

namespace Velnovik.Netlicious
{
    internal static class Utilities
    {
        /// <summary>
        /// Address of the XML version manifest that IsNetliciousUpdateAvailable downloads and
        /// parses.
        /// </summary>
        private const string checkForSoftwareUpdatesUrl = "http://updates.example/software/versions.xml";

        /// <summary>
        /// Holding the Mutex in a static field keeps it reachable for the life of the process once
        /// ThisProcessIsAlreadyRunning has created it.
        /// </summary>
        private static Mutex mutex = null;
        /// <summary>
        /// Cache for the DefaultBrowser property: null means not looked up yet, and an empty string
        /// means looked up with no usable result, which is never retried.
        /// </summary>
        private static string _DefaultBrowser = null;

        #region Constants
        /// <summary>
        /// XOR key shared by encoding and decoding; if it changes, settings encoded under the
        /// previous key no longer decode to the stored username and password.
        /// </summary>
        private const string KEY = "SETTINGS_KEY_PLACEHOLDER";
        /// <summary>
        /// Separator placed between username and password before encoding; the decode methods
        /// require exactly two parts, so a username or password that itself contains this character
        /// cannot be read back.
        /// </summary>
        private const Char SEP = (Char)0x13;
        /// <summary>
        /// Leading separator plus assembly name plus "Help.chm", for example "\AppHelp.chm" for an
        /// assembly named App; it is appended directly to a directory path in HelpIsAvailable.
        /// </summary>
        private static readonly String HelpPath = Path.DirectorySeparatorChar + Assembly.GetExecutingAssembly().GetName().Name + "Help" + ".chm";
        #endregion

        #region Properties
        /// <summary>
        /// True only while both Ctrl and Alt are held at the moment of reading; each flag is masked
        /// separately, so Shift or other modifiers held alongside them do not matter.
        /// </summary>
        public static bool IsEasterEggSet
        {
            get
            {
                Keys modifierKeys = Control.ModifierKeys;
                bool result = (modifierKeys & Keys.Control) == Keys.Control && (modifierKeys & Keys.Alt) == Keys.Alt;
                return result;
            }
        }

        /// <summary>
        /// Uses the cursor position at the time of the call, not the position carried by an event,
        /// so it must run inside the click handler, before the mouse moves. The screen point is
        /// converted to the grid control's client coordinates because the view's hit test expects
        /// client coordinates.
        /// </summary>
        public static bool ClickedInGridRow(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            Point loc = Control.MousePosition;
            Point clientLoc = new Point(loc.X, loc.Y);
            Point pp = (gridView.GridControl as Control).PointToClient(clientLoc);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridView.CalcHitInfo(pp);
            return hitInfo.InRow;
        }

        /// <summary>
        /// Only the boolean result of the native connected-state query is used; the flags it writes
        /// back are discarded.
        /// </summary>
        internal static bool ConnectedToInternet
        {
            get
            {
                InternetConnectionState flags = 0;
                return User32.InternetGetConnectedState(ref flags, 0);
            }
        }

        /// <summary>
        /// Every read creates a new Mutex named after the product and overwrites the static field;
        /// createdNew is false when that name already exists. Read it once at startup, because a
        /// second read in the same process finds the mutex this process created and reports true.
        /// </summary>
        internal static bool ThisProcessIsAlreadyRunning
        {
            get
            {
                bool mutexCreationResult;
                mutex = new Mutex(false, Application.ProductName, out mutexCreationResult);
                return !mutexCreationResult;
            }
        }
        #endregion

        #region GetUrlFromIE
        /// <summary>
        /// Walks child windows by class: IEFrame, WorkerW, ReBarWindow32, ComboBoxEx32, ComboBox,
        /// Edit. The Edit control's text is taken as the URL. The description is the top window
        /// title up to its last '-', trimmed, so "Example Page - Browser" gives "Example Page". The
        /// method returns null and an empty description when any level is missing or the text is
        /// empty.
        /// </summary>
        public static Uri GetUrlFromIE(out string urlDescription)
        {
            urlDescription = string.Empty;
            IntPtr ieMainWin = Bridge.FindTopWindow("IEFrame", null, false);
            string value = Bridge.GetWindowText(ieMainWin.ToInt32());
            IntPtr hwin = User32.FindWindowEx(ieMainWin, IntPtr.Zero, "WorkerW", null);
            string urlTxt = string.Empty;
            if (hwin != IntPtr.Zero)
            {
                hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "ReBarWindow32", null);
                if (hwin != IntPtr.Zero)
                {
                    IntPtr saveHwin = hwin;
                    hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "ComboBoxEx32", null);
                    // When ComboBoxEx32 is not a direct child of the rebar, the search restarts
                    // from the saved rebar handle and looks under an "Address Band Root" child
                    // instead.
                    if (hwin == IntPtr.Zero)
                    {
                        hwin = saveHwin;
                        hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "Address Band Root", null);
                        if (hwin != IntPtr.Zero)
                        {
                            hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "ComboBoxEx32", null); ;
                        }
                    }
                    if (hwin != IntPtr.Zero)
                    {
                        hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "ComboBox", null);
                        if (hwin != IntPtr.Zero)
                        {
                            hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "Edit", null);
                            if (hwin != IntPtr.Zero)
                            {
                                urlTxt = Bridge.GetWindowText(hwin.ToInt32());
                            }
                        }
                    }
                }
            }
            Uri uri = null;
            if (urlTxt.Length > 0)
            {
                // The Uri constructor throws UriFormatException when the address text is not an
                // absolute URI, so a partly typed address surfaces as an exception to the caller.
                uri = new Uri(urlTxt);
                urlDescription = value.Substring(0, value.LastIndexOf('-')).Trim();
            }
            return uri;
        }
        #endregion

        #region GetUrlFromMaxthon
        /// <summary>
        /// Looks for the address box under up to ten ToolbarWindow32 children of the rebar. The
        /// search passes the previous toolbar as the child-after handle, so each pass moves on to
        /// the next sibling. It stops at the first toolbar whose ComboBox/Edit pair holds non-empty
        /// text. The title is split into a description in the same way as in GetUrlFromIE.
        /// </summary>
        public static Uri GetUrlFromMaxthon(out string urlDescription)
        {
            urlDescription = string.Empty;
            IntPtr maxthonMainWin = Bridge.FindTopWindow("IEFrame", null, false);
            string value = Bridge.GetWindowText(maxthonMainWin.ToInt32());
            IntPtr inner1 = User32.FindWindowEx(maxthonMainWin, IntPtr.Zero, "ReBarWindow32", null);
            string urlTxt = string.Empty;
            if (inner1 != IntPtr.Zero)
            {
                IntPtr inner2 = inner1;
                IntPtr last = IntPtr.Zero;
                for (int i = 0; i < 10; ++i)
                {
                    // The loop is capped at ten passes, so an address box that sits under a later
                    // toolbar is not found.
                    inner1 = last = User32.FindWindowEx(inner2, last, "ToolbarWindow32", null);
                    if (inner1 != IntPtr.Zero)
                    {
                        inner1 = User32.FindWindowEx(inner1, IntPtr.Zero, "ComboBox", null);
                        if (inner1 != IntPtr.Zero)
                        {
                            inner1 = User32.FindWindowEx(inner1, IntPtr.Zero, "Edit", null);
                            if (inner1 != IntPtr.Zero)
                            {
                                urlTxt = Bridge.GetWindowText(inner1.ToInt32());
                                if (urlTxt != null && urlTxt.Length > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            Uri uri = null;
            if (urlTxt != null && urlTxt.Length > 0)
            {
                uri = new Uri(urlTxt);
                urlDescription = value.Substring(0, value.LastIndexOf('-')).Trim();
            }
            return uri;
        }
        #endregion

        #region GetUrlFromMaxthon2
        /// <summary>
        /// Matches window names as well as classes: a XTPDockBar named "xtpBarTop", then a
        /// XTPToolBar named "Address Bar", then a RichEdit20W whose text is the URL.
        /// </summary>
        public static Uri GetUrlFromMaxthon2(out string urlDescription)
        {
            urlDescription = string.Empty;
            IntPtr maxthonMainWin = Bridge.FindTopWindow("Maxthon2_Frame", null, false);
            string value = Bridge.GetWindowText(maxthonMainWin.ToInt32());
            IntPtr hwin = User32.FindWindowEx(maxthonMainWin, IntPtr.Zero, "XTPDockBar", "xtpBarTop");
            string urlTxt = string.Empty;
            if (hwin != IntPtr.Zero)
            {
                hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "XTPToolBar", "Address Bar");
                if (hwin != IntPtr.Zero)
                {
                    hwin = User32.FindWindowEx(hwin, IntPtr.Zero, "RichEdit20W", null);
                    if (hwin != IntPtr.Zero)
                    {
                        if (hwin != IntPtr.Zero)
                        {
                            urlTxt = Bridge.GetWindowText(hwin.ToInt32());
                        }
                    }
                }
            }
            Uri uri = null;
            if (urlTxt.Length > 0)
            {
                uri = new Uri(urlTxt);
                urlDescription = value.Substring(0, value.LastIndexOf('-')).Trim();
            }
            return uri;
        }
        #endregion

        #region GetUrlFromFirefox
        public static Uri GetUrlFromFirefox(out string urlDescription)
        {
            urlDescription = null;
            return null;
        }
        #endregion

        #region OpenUrlInExternalBrowser
        /// <summary>
        /// Launches the URL with the registry default browser only when one was found and the URL
        /// starts with "http". Otherwise, and also after a failed launch, it falls back to
        /// Help.ShowHelp, which accepts a URL as well as a help file path.
        /// </summary>
        public static void OpenUrlInExternalBrowser(string url)
        {
            if (DefaultBrowser.Length > 0 && url.StartsWith("http"))
            {
                try
                {
                    // Wrapping the URL in quotes keeps spaces and '&' inside a single argument,
                    // and turning embedded quotes into %22 stops the URL from closing that quoted
                    // argument early.
                    Process.Start(DefaultBrowser, "\"" + url.Replace("\"", "%22") + "\"");
                    return;
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // A failed launch is only logged; execution continues to the Help.ShowHelp
                    // fallback below.
                    Program.Logger.Warn("There was a problem launching the url: " + url, ex);
                }
            }
            Help.ShowHelp(Program.Frame, url);
        }
        #endregion

        #region DefaultBrowser
        /// <summary>
        /// Reads the default value of HKCR\HTTP\shell\open\command, lowercases it and strips
        /// quotes, then cuts everything after the last ".exe" to drop arguments. For example
        /// `"C:\B\b.exe" -- "%1"` becomes `c:\b\b.exe -- %1` and then `c:\b\b.exe`. The result is
        /// cached after the first read.
        /// </summary>
        private static string DefaultBrowser
        {
            get
            {
                if (_DefaultBrowser == null)
                {
                    // Set to empty before the lookup, so a missing key, or an exception that
                    // escapes this getter, leaves an empty value that later reads return without
                    // trying again.
                    _DefaultBrowser = string.Empty;
                    Microsoft.Win32.RegistryKey browserRegistryKey = null;
                    try
                    {
                        browserRegistryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);
                        if (browserRegistryKey != null)
                        {
                            _DefaultBrowser = browserRegistryKey.GetValue(null).ToString().ToLower().Replace("\"", "");
                            if (!_DefaultBrowser.EndsWith("exe"))
                            {
                                _DefaultBrowser = _DefaultBrowser.Substring(0, _DefaultBrowser.LastIndexOf(".exe") + 4);
                            }
                        }
                    }
                    finally
                    {
                        if (browserRegistryKey != null)
                        {
                            browserRegistryKey.Close();
                        }
                    }
                }
                return _DefaultBrowser;
            }
        }
        #endregion

        #region EscapeFilterString
        /// <summary>
        /// Escapes text for a LIKE pattern in a DataColumn expression: brackets, '*' and '%' are
        /// bracket-quoted and single quotes are doubled. For example "50%[a]'s" becomes
        /// "50[%][[]a[]]''s". Surrounding whitespace is trimmed from the result. For '='
        /// comparisons use EscapeSelectString instead, because bracket quoting is literal text
        /// outside LIKE.
        /// </summary>
        public static string EscapeFilterString(string filter)
        {
            // http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconfiltercriteria.asp
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < filter.Length; ++i)
            {
                switch (filter[i])
                {
                    case '[':
                        sb.Append("[[]");
                        break;
                    case ']':
                        sb.Append("[]]");
                        break;
                    case '*':
                        sb.Append("[*]");
                        break;
                    case '%':
                        sb.Append("[%]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(filter[i]);
                        break;
                }
            }
            return sb.ToString().Trim();
        }
        #endregion

        #region EscapeSelectString
        /// <summary>
        /// Only doubles single quotes, so the value can sit inside a quoted literal in
        /// DataTable.Select; "it's" becomes "it''s". The final Trim also removes outer spaces, so a
        /// stored value with leading or trailing spaces will not match.
        /// </summary>
        public static string EscapeSelectString(string select)
        {
            // http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconfiltercriteria.asp
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < select.Length; ++i)
            {
                char c = select[i];
                if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(select[i]);
                }
            }
            return sb.ToString().Trim();
        }
        #endregion

        #region HelpIsAvailable
        /// <summary>
        /// Probes two locations, first the startup directory and then a Help folder two levels
        /// above it. The first path that exists is cached in helpFileName. If neither exists, an
        /// empty string is cached and the disk is never checked again in this process.
        /// </summary>
        public static bool HelpIsAvailable
        {
            get
            {
                if (helpFileName == null)
                {
                    string value = Application.StartupPath + HelpPath;
                    if (File.Exists(value))
                    {
                        helpFileName = value;
                    }
                    else
                    {
                        value = Application.StartupPath + @"\..\..\Help" + HelpPath;
                        if (File.Exists(value))
                        {
                            helpFileName = value;
                        }
                    }
                    if (helpFileName == null)
                    {
                        helpFileName = string.Empty;
                    }
                }
                return helpFileName.Length > 0;
            }
        }

        /// <summary>
        /// Three states: null until HelpIsAvailable has run, an empty string when no help file was
        /// found, and otherwise the full path of the help file.
        /// </summary>
        private static string helpFileName = null;
        #endregion

        #region ShowHelp
        /// <summary>
        /// Silently does nothing unless HelpIsAvailable has already been read and found a file,
        /// because only that getter fills helpFileName.
        /// </summary>
        public static void ShowHelp(Control parent)
        {
            if (helpFileName != null && helpFileName.Length > 0)
            {
                Help.ShowHelpIndex(parent, helpFileName);
            }
        }
        #endregion

        #region DecodeUsername
        /// <summary>
        /// Reverses EncodeDeliciousSettings: hex-unescape, XOR with KEY, then split on SEP. Null
        /// input becomes an empty string in FromHex and yields one part, so the result is empty;
        /// any split other than exactly two parts also gives an empty string.
        /// </summary>
        public static string DecodeUsername(string delicousSettings)
        {
            string val = EncryptDecryptWithKey(FromHex(delicousSettings), KEY);
            Regex reg = new Regex(SEP.ToString());
            string[] regStrings = reg.Split(val);
            if (regStrings.Length == 2)
            {
                return regStrings[0];
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region DecodePassword
        /// <summary>
        /// Same decoding path as DecodeUsername, returning the second part; it yields an empty
        /// string on the same failures.
        /// </summary>
        public static string DecodePassword(string delicousSettings)
        {
            string val = EncryptDecryptWithKey(FromHex(delicousSettings), KEY);
            Regex reg = new Regex(SEP.ToString());
            string[] regStrings = reg.Split(val);
            if (regStrings.Length == 2)
            {
                return regStrings[1];
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region EncodeDeliciousSettings
        /// <summary>
        /// Result is username, SEP and password XORed with KEY, then written as %XX triplets, so
        /// its length is three times the combined length plus three. The XOR output must stay
        /// within 0xFF for each character, or ToHex throws.
        /// </summary>
        public static string EncodeDeliciousSettings(string username, string password)
        {
            string val = EncryptDecryptWithKey(username + SEP + password, KEY);
            return ToHex(val);
        }
        #endregion

        #region IsNetliciousUpdateAvailable
        public static bool IsNetliciousUpdateAvailable(out SoftwareUpdateInfo softwareUpdateInfo)
        {
            softwareUpdateInfo = new SoftwareUpdateInfo();

            HttpWebResponse httpWebResponse = null;
            StreamReader sr = null;

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(checkForSoftwareUpdatesUrl);
                httpWebRequest.Timeout = 20000;
                httpWebRequest.AllowAutoRedirect = false;
                httpWebRequest.UserAgent = "Mozilla/5.0 (Macintosh; U; Intel Mac OS X; en) AppleWebKit/418.8 (KHTML, like Gecko) Safari/419.3";
                // This limit is measured in kilobytes, so response headers larger than 4 KB make
                // GetResponse fail and the method return false.
                httpWebRequest.MaximumResponseHeadersLength = 4;
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Pipelined = false;

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream httpResponseStream = httpWebResponse.GetResponseStream();
                sr = new System.IO.StreamReader(httpResponseStream, Encoding.UTF8);
                string strResult = sr.ReadToEnd();

                XmlDocument netliciousVersionsXmlDocument = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // manifest refers to.
                netliciousVersionsXmlDocument.XmlResolver = null;
                netliciousVersionsXmlDocument.LoadXml(strResult);

                XmlNodeList xmlSoftwareList = netliciousVersionsXmlDocument.GetElementsByTagName("Software");

                XmlNode currentXmlSoftware = null;

                foreach (XmlNode xmlSoftware in xmlSoftwareList)
                {
                    if (xmlSoftware.Attributes["name"] != null && xmlSoftware.Attributes["name"].Value == "Netlicious")
                    {
                        currentXmlSoftware = xmlSoftware;
                        break;
                    }
                }

                if (currentXmlSoftware == null)
                {
                    return false;
                }

                var currentVersion = currentXmlSoftware["CurrentVersion"];
                softwareUpdateInfo.Name = currentVersion.InnerText;

                var fileVersion = currentXmlSoftware["FileVersion"];
                softwareUpdateInfo.Version = fileVersion.InnerText;

                var downloadUrl = currentXmlSoftware["DownloadUrl"];
                softwareUpdateInfo.Url = downloadUrl.InnerText;

            }
            catch
            {
                return false;
            }
            finally
            {
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
            }

            // Runs after the finally block has closed the response and reader; a difference from
            // the running version is treated as an update.
            if (softwareUpdateInfo.Version == Application.ProductVersion)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region CenterChildFormInParent
        /// <summary>
        /// Centers the child over the parent when the parent is visible and its top-left corner is
        /// at non-negative coordinates. For a parent at (100,50) sized 800x600 and a child sized
        /// 400x300, the child goes to (300,200). A hidden parent, or one placed left of or above
        /// the origin, makes the child center on its screen instead.
        /// </summary>
        public static void CenterChildFormInParent(Form childForm, Form parentForm)
        {
            if (childForm == null || parentForm == null) return;

            if (parentForm.Visible && parentForm.Location.X >= 0 && parentForm.Location.Y >= 0)
            {
                // Manual is needed so the form honours the Location set next when it is shown,
                // instead of placing itself by its original StartPosition.
                childForm.StartPosition = FormStartPosition.Manual;
                childForm.Location = new Point(parentForm.Location.X + (parentForm.Width / 2) - (childForm.Width / 2), parentForm.Location.Y + (parentForm.Height / 2) - (childForm.Height / 2));
            }
            else
            {
                CenterFormOnScreen(childForm);
            }
        } 
        #endregion

        #region CenterFormOnScreen
        public static void CenterFormOnScreen(Form form)
        {
            // Screen.GetBounds picks the monitor holding the largest part of the form and returns
            // its full bounds, so the taskbar area is included in the centering.
            Rectangle monitorBounds = Screen.GetBounds(form);
            form.Location = new Point(monitorBounds.X + monitorBounds.Width / 2 - form.Width / 2, monitorBounds.Y + monitorBounds.Height / 2 - form.Height / 2);
        } 
        #endregion

        #region CopyTextToClipboard
        /// <summary>
        /// Null or empty text clears the clipboard instead, because Clipboard.SetText rejects null
        /// and empty strings. An ExternalException, meaning the clipboard could not be opened, is
        /// logged and returns false. Other exceptions propagate to the caller.
        /// </summary>
        public static bool CopyTextToClipboard(string text)
        {
            try
            {
                if (text != null && text.Length > 0)
                {
                    Clipboard.SetText(text);
                }
                else
                {
                    Clipboard.Clear();
                }
            }
            catch (ExternalException)
            {
                // Zero means no window holds the clipboard open, and in that case nothing is
                // logged before returning false.
                IntPtr clipboardOwnerWindowHandle = User32.GetOpenClipboardWindow();
                if (clipboardOwnerWindowHandle != IntPtr.Zero)
                {
                    int clipboardOwnerProcessId;
                    User32.GetWindowThreadProcessId(clipboardOwnerWindowHandle, out clipboardOwnerProcessId);
                    // The owner may have exited, or its modules may be closed to this process.
                    try
                    {
                        Process clipboardOwnerProcess = Process.GetProcessById(clipboardOwnerProcessId);
                        Program.Logger.Warn(string.Format("Unable to copy text to the clipboard. Clipboard was already opened by " +
                             "process {0}.", clipboardOwnerProcess.Modules[0].FileName));
                    }
                    catch (SystemException ownerException)
                    {
                        Program.Logger.Warn("Unable to copy text to the clipboard. Clipboard was already opened by another process.", ownerException);
                    }
                }
                return false;
            }
            return true;
        }
        #endregion

        #region FileErrorReport
        /// <summary>
        /// Hex-escapes both texts into the query string and clips the error part so the URL stays
        /// within about 8190 characters. With a 3000-character environmentHex the limit is
        /// 8190-3000-60 = 5130, and an oversized errorHex is cut to 5130-18 characters plus the
        /// 18-character escaped "[clip]". Every term is a multiple of three, so no %XX triplet is
        /// split. Only a WebException returns false.
        /// </summary>
        public static bool FileErrorReport(string errorDetail, string environmentDetail)
        {

            if (errorDetail == null || errorDetail.Length == 0) errorDetail = "[ Empty Detail ]";
            if (environmentDetail == null || environmentDetail.Length == 0) environmentDetail = "[ Empty Environment Detail ]";

            errorDetail = errorDetail.Trim();
            environmentDetail = environmentDetail.Trim();

            string errorHex = ToHex(errorDetail);
            string environmentHex = ToHex(environmentDetail);

            int maxErrorHexLength = 8190 - environmentHex.Length - 60 /* base URL doesn't take as much space */;

            if (errorHex.Length > maxErrorHexLength)
            {
                string clip = ToHex("[clip]");
                errorHex = errorHex.Substring(0, maxErrorHexLength - clip.Length) + clip;
            }

            string url = "http://updates.example/ErrorReport.php?error=" + errorHex + "&environment=" + environmentHex;

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                // The response body is never read; the request only has to reach the server, and
                // it is closed at once.
                httpWebRequest.Method = "POST";  // don't use HEAD which won't show the log values in access.log
                httpWebRequest.Timeout = 20000;
                httpWebRequest.AllowAutoRedirect = false;
                httpWebRequest.UserAgent = "Netlicious Bug Reporter: " + Application.ProductVersion;
                httpWebRequest.MaximumResponseHeadersLength = 4;
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Pipelined = false;
                httpWebRequest.GetResponse().Close();
            }
            catch (WebException)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region GetMD5Hash
        public static string GetMD5Hash(string inputString)
        {
            // The hash helper returns uppercase hex digits, which are lowercased here to form the
            // hash parameter of the feed request.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(inputString, "MD5").ToLower();
        }
        #endregion

        #region GetTagMetadata
        /// <summary>
        /// Both outputs start as null. popularTags receives up to five tags from the feed, ordered
        /// by count. recommendedTags receives up to five local tags ranked by GetRecommendedTags
        /// from those same five popular tags, so trimming before the call also limits the weighting
        /// input.
        /// </summary>
        public static void GetTagMetadata(string url, out string[] popularTags, out string[] recommendedTags)
        {

            popularTags = recommendedTags = null;

            List<string> popularTagList = GetPopularTags(url);

            if (popularTagList != null)
            {
                if (popularTagList.Count > 5)
                {
                    popularTagList = popularTagList.GetRange(0, 5);
                }
                popularTags = popularTagList.ToArray();

                List<string> recommendedTagList = GetRecommendedTags(popularTagList, Program.DataSource);

                if (recommendedTagList != null)
                {
                    if (recommendedTagList.Count > 5)
                    {
                        recommendedTagList = recommendedTagList.GetRange(0, 5);
                    }
                    recommendedTags = recommendedTagList.ToArray();
                }
            }
        }

        /// <summary>
        /// Requests the JSON feed keyed by the URL's MD5 hash and scans tokens until one whose
        /// value is "top_tags". It then reads tag/count pairs up to the closing object and returns
        /// the tags sorted by count, highest first. Every exception is swallowed, and the list is
        /// only filled after parsing, so any failure returns an empty list, never null.
        /// </summary>
        private static List<string> GetPopularTags(string url)
        {
            List<string> popularTags = new List<string>();

            string md5sum = GetMD5Hash(url);

            string popularURL = "http://badges.del.icio.us/feeds/json/url/data?hash=" + md5sum;

            HttpWebResponse httpWebResponse = null;
            StreamReader sr = null;

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(popularURL);
                httpWebRequest.Timeout = 20000;
                httpWebRequest.AllowAutoRedirect = false;
                httpWebRequest.UserAgent = "Mozilla/5.0 (Macintosh; U; Intel Mac OS X; en) AppleWebKit/418.8 (KHTML, like Gecko) Safari/419.3";
                httpWebRequest.MaximumResponseHeadersLength = 4;
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Pipelined = false;

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream httpResponseStream = httpWebResponse.GetResponseStream();
                sr = new System.IO.StreamReader(httpResponseStream, Encoding.UTF8);
                string strResult = sr.ReadToEnd();
                strResult = strResult.Trim();

                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Columns.Add("tag", typeof(System.String));
                dt.Columns.Add("count", typeof(System.Int64));

                JsonReader jr = new JsonTextReader(new StringReader(strResult));
                while (jr.Read())
                {
                    // Matches any token whose value is "top_tags", whether it is a property name
                    // or a string value; only the first match is processed, because the outer loop
                    // breaks after it.
                    if (jr.Value != null && jr.Value.ToString() == "top_tags")
                    {
                        while (jr.Read())
                        {
                            if (jr.TokenType == JsonToken.EndObject) break;
                            if (jr.Value != null && jr.TokenType == JsonToken.PropertyName)
                            {
                                string tag = jr.Value.ToString();
                                jr.Read();
                                // A non-integer value ends the reading of pairs; the tags
                                // collected up to that point are still sorted and returned.
                                if (jr.TokenType != JsonToken.Integer) break; // Shouldn't happen, but just in case
                                long count;
                                Int64.TryParse(jr.Value.ToString(), out count);
                                dt.Rows.Add(new object[] { tag, count });
                            }
                        }
                        break;
                    }
                }

                System.Data.DataView dv = new System.Data.DataView(dt);
                // Sorting is delegated to a DataView over the temporary table; the order among
                // tags with equal counts is not set by this code.
                dv.Sort = "count desc";

                foreach (System.Data.DataRowView drv in dv)
                {
                    popularTags.Add(drv["tag"].ToString());
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return popularTags;
        }

        /// <summary>
        /// Scores local tags by co-occurrence. First, each post gets a count of how many popular
        /// tags it carries. Then every tag on those posts adds count divided by the number of
        /// popular tags. For popular [a,b], with P1 tagged a,b,c and P2 tagged a,d, the counts are
        /// P1=2 and P2=1, giving a=1.5, b=1, c=1 and d=0.5. The popular tags themselves can appear
        /// in the result.
        /// </summary>
        private static List<string> GetRecommendedTags(List<string> popularTags, DeliciousDataSet ds)
        {
            List<string> recommendedTags = new List<string>();
            Dictionary<int, int> postTagsCache = new Dictionary<int, int>();

            foreach (string tag in popularTags)
            {
                // Stays Common.IdNull unless exactly one Tag row has this name; the following
                // TagPost query then uses that value.
                int tagId = Common.IdNull;
                string filter = "Name = '" + EscapeSelectString(tag) + "'";
                DataRow[] tagDataRows = ds.Tag.Select(filter);
                if (tagDataRows.Length == 1)
                {
                    tagId = (int)tagDataRows[0]["TagId"];
                }
                // Tag ids are integers, so they are inserted into the filter unquoted.
                filter = "TagId = " + tagId;
                DataRow[] tagPostDataRows = ds.TagPost.Select(filter);
                foreach (var tagPostDataRow in tagPostDataRows)
                {
                    int postId = (int)tagPostDataRow["PostId"];
                    if (!postTagsCache.ContainsKey(postId))
                    {
                        postTagsCache.Add(postId, 0);
                    }
                    postTagsCache[postId]++;
                }
            }

            DataTable tagsWeightList = new DataTable();
            tagsWeightList.Columns.Add("tagId", typeof(System.Int32));
            tagsWeightList.Columns.Add("weight", typeof(float));

            foreach (KeyValuePair<int, int> kvp in postTagsCache)
            {
                string filter = "PostId = " + kvp.Key;
                DataRow[] tagPostDataRows = ds.TagPost.Select(filter);

                foreach (DataRow tagPostDataRow in tagPostDataRows)
                {
                    int tagId = (int)tagPostDataRow["TagId"];
                    filter = "tagId = " + tagId;
                    DataRow[] tagRows = tagsWeightList.Select(filter);
                    DataRow tagRow = null;

                    if (tagRows.Length == 1)
                    {
                        tagRow = tagRows[0];
                    }
                    else if (tagRows.Length == 0)
                    {
                        tagRow = tagsWeightList.Rows.Add(new object[] { tagId, 0f });
                    }

                    // Each post contributes the same amount to every tag it carries, so tags that
                    // appear on posts matching many popular tags rise to the top.
                    float weight = (float)kvp.Value / (float)popularTags.Count;
                    tagRow["weight"] = (float)tagRow["weight"] + weight;
                }
            }

            DataView dv = new DataView(tagsWeightList);
            dv.Sort = "weight desc";

            foreach (DataRowView drv in dv)
            {
                string filter2 = "TagId = " + drv["tagId"];
                DataRow[] tagRows = ds.Tag.Select(filter2);
                // Takes the first Tag row for the id, so every TagId referenced from TagPost must
                // exist in the Tag table, or indexing the empty result throws.
                string recommendedTag = tagRows[0]["Name"].ToString();
                recommendedTags.Add(recommendedTag);
            }

            return recommendedTags;
        }
        #endregion

        /// <summary>
        /// XORs each character with the key, cycling through the key; with a key of length 3, index
        /// 4 uses key[1]. Applying it twice with the same key restores the input, which is why one
        /// method both encodes and decodes. The key must be non-empty whenever val is non-empty.
        /// </summary>
        private static string EncryptDecryptWithKey(String val, string key)
        {
            int keyIndex = 0;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < val.Length; ++i)
            {
                sb.Append((Char)(val[i] ^ key[keyIndex++]));
                if (keyIndex >= key.Length)
                {
                    keyIndex = 0;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Null becomes an empty string. Uri.HexUnescape decodes a %XX triplet at the current index
        /// and moves past it, or returns the character as-is and moves one place, so "%41b" becomes
        /// "Ab" and unescaped text passes through.
        /// </summary>
        public static string FromHex(string hex)
        {
            if (hex == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hex.Length; )
            {
                sb.Append(Uri.HexUnescape(hex, ref i));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes every character as an uppercase %XX triplet, so "A" becomes "%41" and the length
        /// triples. Uri.HexEscape throws ArgumentOutOfRangeException for characters above 0xFF, so
        /// callers must pass text limited to that range.
        /// </summary>
        public static string ToHex(string text)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; ++i)
            {
                sb.Append(Uri.HexEscape(text[i]));
            }
            return sb.ToString();
        }
    }
}
