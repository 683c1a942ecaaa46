/*
 * Starts the application and holds its shared state: the logger, the list of open forms, the data
 * set and the main window. Main runs in a fixed order: logging and visual styles, the
 * single-instance check, the global exception hooks, the connectivity check, the account check
 * with an optional sign-in, and then the main window's message loop. Settings are saved when that
 * loop ends. Any unhandled exception, on the UI thread or elsewhere, ends in one error dialog
 * followed by exit.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Misc;
using Velnovik.Netlicious.Properties;

namespace Velnovik.Netlicious
{
	internal static class Program
	{
		internal static readonly ILog Logger = LogManager.GetLogger(typeof(Program));

		/// <summary>
		/// The BaseForms that are open, from their load until they close.
		/// </summary>
		internal static readonly ArrayList OpenForms = ArrayList.Synchronized(new ArrayList());

		internal static DeliciousDataSet DataSource;
		internal static Frame Frame;
		internal static bool ExceptionThrown;
		internal static bool IsExiting;

		internal static bool WorkOffline
		{
			get { return Settings.Default.WorkOffline; }
			set { Settings.Default.WorkOffline = value; }
		}

		[STAThread]
		private static void Main()
		{
			log4net.Config.BasicConfigurator.Configure();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// A second launch hands focus to the first instance's window and quits before any hook
			// or window is set up.
			if (Utilities.ThisProcessIsAlreadyRunning) {
				Win32.Bridge.SetFocusToPreviousInstance(Resources.AppName);
				return;
			}

			// CatchException routes UI-thread exceptions to ThreadException instead of the
			// AppDomain handler, and both paths lead to ShowError.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) {
				ShowError(e.Exception);
			};
			AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e) {
				ShowError(e.ExceptionObject as Exception);
			};

			if (!Utilities.ConnectedToInternet) {
				XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(),
					Resources.Program_NoInternetConnection,
					Resources.Program_NoInternetConnection_Caption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// This writes the user setting, so the offline choice is saved at exit along with
				// the other settings.
				WorkOffline = true;
			}

			Common.LoadUserNamePasswordAndApiUri();
			// Without a valid account the user signs in; a cancelled sign-in opens the cache offline,
			// from where Preferences can set another account or API address.
			if (!WorkOffline && !Common.VerifyConnectionDetails()) {
				using (Login login = new Login()) {
					if (login.ShowDialog() != DialogResult.OK) {
						WorkOffline = true;
					}
				}
			}

			Frame = new Frame();
			// The filter is added before Run so that it sees the main window's messages. It is
			// removed in the finally block even when the loop ends with an exception.
			ScrollMessageFilter scrollMessageFilter = new ScrollMessageFilter(Frame);
			Application.AddMessageFilter(scrollMessageFilter);
			try {
				Application.Run(Frame);
			} finally {
				Application.RemoveMessageFilter(scrollMessageFilter);
				scrollMessageFilter.RemoveFilters();
				IsExiting = true;
				Settings.Default.Save();
			}
		}

		private static void ShowError(Exception exception)
		{
			// Only the first unhandled exception is logged and shown. Later ones, such as those
			// raised while the dialog is open, return here without logging.
			if (ExceptionThrown) { return; }
			ExceptionThrown = true;
			Logger.Fatal("Unhandled exception", exception);

			// Convert.ToString gives an empty string rather than throwing when the AppDomain hook
			// passes a non-Exception object, which arrives here as null.
			using (ErrorDialog errorDialog = new ErrorDialog(Convert.ToString(exception), EnvironmentDetail)) {
				errorDialog.ShowDialog();
			}
			Application.Exit();
		}

		internal static void CheckForSoftwareUpdates(bool showUpdate, bool showNoUpdate)
		{
			SoftwareUpdateInfo softwareUpdateInfo;
			bool updateAvailable = Utilities.IsNetliciousUpdateAvailable(out softwareUpdateInfo);

			// The check time is stored and saved even when no update is found or nothing is shown.
			Settings.Default.LastCheckedForNetliciousUpdates = DateTime.Now;
			Settings.Default.Save();

			// If an update is found but showUpdate is false, nothing is shown at all. showNoUpdate
			// matters only when there is no update.
			if (updateAvailable) {
				if (showUpdate) {
					using (UpdateSoftware updateSoftware = new UpdateSoftware(softwareUpdateInfo)) {
						Utilities.CenterChildFormInParent(updateSoftware, Frame);
						updateSoftware.ShowDialog();
					}
				}
			} else if (showNoUpdate) {
				XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(),
					Resources.Program_NoUpdateAvailable,
					Resources.Program_NoUpdateAvailable_Caption,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		internal static string EnvironmentDetail
		{
			get {
				// The " (Mono)" suffix is added only when the Mono.Runtime type can be loaded.
				return string.Format("{0} {1}\nOS: {2}\nRuntime: {3}{4}", Application.ProductName,
					Application.ProductVersion, Environment.OSVersion, Environment.Version,
					Type.GetType("Mono.Runtime") != null ? " (Mono)" : string.Empty);
			}
		}

		internal static string AssemblyTitle
		{
			get {
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				// Falls back to the product name when the assembly carries no title attribute.
				return attributes.Length > 0 ? ((AssemblyTitleAttribute)attributes[0]).Title : Application.ProductName;
			}
		}
	}
}
