using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class SignInTests
	{
		public SignInTests(Service service)
		{
			service.Restart();
		}

		[Fact]
		public void WrongPasswordIsRefusedAndTheRightOneClosesWithTheAccountStoredEncoded()
		{
			Settings.Default.DeliciousSettings = string.Empty;
			using (Login login = new Login()) {
				DialogResult result = Modal.Run(login, delegate {
					UI.Get<TextEdit>(login, "textEditUserName").Text = "demo";
					UI.Get<TextEdit>(login, "textEditPassword").Text = "wrong";
					string message = Modal.Answer(DialogResult.OK, () => UI.Get<SimpleButton>(login, "simpleButtonLogin").PerformClick());
					Assert.Contains("username or password is not valid", message);
					Assert.Equal(string.Empty, Settings.Default.DeliciousSettings);
				}, delegate {
					UI.Get<TextEdit>(login, "textEditPassword").Text = " demo ";
					UI.Get<SimpleButton>(login, "simpleButtonLogin").PerformClick();
				});
				Assert.Equal(DialogResult.OK, result);
			}
			Assert.Equal("demo", Utilities.DecodeUsername(Settings.Default.DeliciousSettings));
			Assert.Equal("demo", Utilities.DecodePassword(Settings.Default.DeliciousSettings));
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
		/// Like UI.Answer, but answers the newest modal window, also one above an open dialog;
		/// DialogResult.None presses Enter in it.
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
