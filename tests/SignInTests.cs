/*
 * Walks the login dialog through a refused sign-in and then an accepted one against the restarted
 * service, and checks what ends up in the stored account.
 */
using System;
using System.Reflection;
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
			// With the stored account emptied first, the check after the refused attempt shows
			// that it saved nothing.
			Settings.Default.DeliciousSettings = string.Empty;
			using (Login login = new Login()) {
				DialogResult result = Modal.Run(login, delegate {
					UI.Get<TextEdit>(login, "textEditUserName").Text = "demo";
					UI.Get<TextEdit>(login, "textEditPassword").Text = "wrong";
					string message = Modal.Answer(DialogResult.OK, () => UI.Get<SimpleButton>(login, "simpleButtonLogin").PerformClick());
					Assert.Contains("username or password is not valid", message);
					Assert.Equal(string.Empty, Settings.Default.DeliciousSettings);
				}, delegate {
					// The spaces around the password are dropped: the sign-in succeeds and the
					// decoded password reads demo.
					UI.Get<TextEdit>(login, "textEditPassword").Text = " demo ";
					UI.Get<SimpleButton>(login, "simpleButtonLogin").PerformClick();
				});
				Assert.Equal(DialogResult.OK, result);
			}
			Assert.Equal("demo", Utilities.DecodeUsername(Settings.Default.DeliciousSettings));
			Assert.Equal("demo", Utilities.DecodePassword(Settings.Default.DeliciousSettings));
		}
	}
}
