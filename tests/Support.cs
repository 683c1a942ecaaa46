using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
			ProcessStartInfo start = new ProcessStartInfo("mono", string.Format(
				"\"{0}\" --port {1} --user demo --password demo --data \"{2}\" --reports \"{3}\" --versions \"{4}\"",
				Path.Combine(Here, "DeliciousService.exe"), Port, DataFile, ReportsFile,
				Path.Combine(Here, "../../../../stubs/DeliciousService/versions.xml")));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			process = Process.Start(start);
			process.StandardOutput.ReadLine();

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

		/// <summary>
		/// Runs the action while answering the first modal window that another form opens with the
		/// given result; returns that window's text.
		/// </summary>
		public static string Answer(DialogResult result, Action action)
		{
			string seen = null;
			Timer timer = new Timer { Interval = 50 };
			int before = Application.OpenForms.Count;
			timer.Tick += delegate {
				foreach (Form form in Application.OpenForms) {
					if (form.Modal && seen == null) {
						seen = form.Text + "\n" + AllText(form);
						form.DialogResult = result;
						timer.Stop();
						return;
					}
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
}
