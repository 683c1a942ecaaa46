using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	/// <summary>
	/// The service stand-in with a fresh copy of the sample posts, and the program pointed at it as a
	/// signed-in user (account demo / demo), with the tag feed and update site reached through it.
	/// </summary>
	public sealed class Service : IDisposable
	{
		public readonly int Port;
		public readonly string DataFile = Path.GetTempFileName();
		public readonly string ReportsFile = Path.GetTempFileName();
		public readonly string BrowserLog = Path.GetTempFileName();
		private Process process;

		public Service()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Environment.SetEnvironmentVariable("BROWSER_LOG", BrowserLog);
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.GetFullPath(Path.Combine(Here, "../../../../stubs/browser")));
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port + "/");
			Restart();
		}

		public string ApiUri { get { return "http://127.0.0.1:" + Port + "/v1/"; } }

		private static string Here { get { return Path.GetDirectoryName(typeof(Service).Assembly.Location); } }

		/// <summary>Starts the service anew on the sample posts and signs the program in.</summary>
		public void Restart()
		{
			Stop();
			File.Copy(Path.Combine(Here, "../../../../stubs/DeliciousService/sample-posts.xml"), DataFile, true);
			File.WriteAllText(ReportsFile, string.Empty);
			File.WriteAllText(BrowserLog, string.Empty);
			Start();

			Program.WorkOffline = false;
			Program.DataSource = null;
			Settings.Default.DeliciousApi = ApiUri;
			Settings.Default.DeliciousSettings = Utilities.EncodeDeliciousSettings("demo", "demo");
			Settings.Default.LastUpdatedTime = DateTime.MinValue;
			Settings.Default.MinimizeToTray = false;
			Common.ApiUri = ApiUri;
			Common.UserName = "demo";
			Common.Password = "demo";
			DeliciousData.ClearDataCache();
		}

		/// <summary>Starts the service on its data file as it is.</summary>
		private void Start()
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", string.Format(
				"\"{0}\" --port {1} --user demo --password demo --data \"{2}\" --reports \"{3}\" --versions \"{4}\"",
				Path.Combine(Here, "DeliciousService.exe"), Port, DataFile, ReportsFile,
				Path.Combine(Here, "../../../../stubs/DeliciousService/versions.xml")));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			process = Process.Start(start);
			process.StandardOutput.ReadLine();
		}

		/// <summary>The service's posts/all reply.</summary>
		public string PostsXml()
		{
			using (WebClient client = new WebClient()) {
				client.Proxy = null;
				client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("demo:demo"));
				return client.DownloadString(ApiUri + "posts/all");
			}
		}

		private void Stop()
		{
			if (process != null && !process.HasExited) {
				process.Kill();
				process.WaitForExit();
			}
		}

		public void Dispose()
		{
			Stop();
		}
	}

	[CollectionDefinition("service")]
	public class ServiceCollection : ICollectionFixture<Service> { }

	internal static class UI
	{
		public static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		/// <summary>Runs the pending window messages, as the message loop would.</summary>
		public static void Pump()
		{
			for (int i = 0; i < 5; i++) {
				Application.DoEvents();
			}
		}

		/// <summary>Opens the main window on the service's data, as Program.Main does.</summary>
		public static Frame OpenFrame()
		{
			Frame frame = new Frame();
			Program.Frame = frame;
			frame.Show();
			Pump();
			return frame;
		}

		/// <summary>The texts of a window: its controls', and the strings that Mono's message box draws.</summary>
		internal static string AllText(Control control)
		{
			StringBuilder text = new StringBuilder();
			foreach (FieldInfo field in control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)) {
				if (field.FieldType == typeof(string)) {
					text.Append(field.GetValue(control)).Append('\n');
				}
			}
			foreach (Control child in control.Controls) {
				text.Append(child.Text).Append('\n').Append(AllText(child));
			}
			return text.ToString();
		}
	}

	/// <summary>Shows a form modally, as the program's ShowDialog calls do, and acts in it once it is up.</summary>
	internal static class Modal
	{
		public static DialogResult Run(Form form, params Action[] steps)
		{
			DialogResult result = DialogResult.None;
			While(() => result = form.ShowDialog(), steps);
			return result;
		}

		/// <summary>
		/// Runs open, which shows a modal window; runs each step in its own turn of that window's message
		/// loop, then closes whatever modal window is still up. Fails if the window closed before the last step.
		/// </summary>
		public static void While(Action open, params Action[] steps)
		{
			Exception failure = null;
			int done = 0, closing = 0;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				Form top = Top();
				if (top == null) { return; }
				timer.Stop();
				if (done < steps.Length && failure == null) {
					try {
						steps[done++]();
					} catch (Exception e) {
						failure = e;
					}
				} else if (closing++ < 20) {
					top.DialogResult = top is BaseForm ? DialogResult.Abort : DialogResult.Yes;
				} else {
					top.Hide();
				}
				timer.Start();
			};
			timer.Start();
			try {
				open();
			} finally {
				timer.Dispose();
			}
			if (failure != null) { ExceptionDispatchInfo.Capture(failure).Throw(); }
			Assert.True(done == steps.Length, "The window closed before step " + (done + 1));
		}

		/// <summary>
		/// Runs the action while answering the newest modal window that it opens, also one above an
		/// open dialog, with the given result (DialogResult.None presses Enter in it); returns that
		/// window's texts.
		/// </summary>
		public static string Answer(DialogResult result, Action action)
		{
			Form outer = Top();
			string seen = null;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				Form modal = Top();
				if (modal == null || modal == outer) { return; }
				timer.Stop();
				seen = modal.Text + "\n" + UI.AllText(modal);
				if (result == DialogResult.None) {
					typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(modal, new object[] { Keys.Enter });
				} else {
					modal.DialogResult = result;
				}
			};
			timer.Start();
			try {
				action();
			} finally {
				timer.Dispose();
			}
			return seen;
		}

		public static Form Top()
		{
			Form top = null;
			foreach (Form form in Application.OpenForms) {
				if (form.Modal && form.Visible) { top = form; }
			}
			return top;
		}
	}
}
