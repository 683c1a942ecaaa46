/*
 * Checks the software-update check against the version feed that the test service serves. A newer
 * version opens the update dialog showing both versions and the download link, and a feed that
 * cannot be read gives the latest-version message.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class UpdateTests
	{
		private const string Download = "http://updates.example/software/Netlicious-1.1.zip";
		private readonly Service service;

		public UpdateTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void ANewerVersionOpensTheUpdateDialogWithBothVersionsAndTheDownloadLink()
		{
			// Starting from the earliest possible last-check time lets the assertion after the
			// dialog show that the check stamped the current time.
			Settings.Default.LastCheckedForNetliciousUpdates = DateTime.MinValue;
			Modal.While(() => Program.CheckForSoftwareUpdates(true, true), delegate {
				UpdateSoftware dialog = (UpdateSoftware)Modal.Top();
				Assert.Equal("Your version: Netlicious 1.0", UI.Get<LabelControl>(dialog, "labelControlCurrentVersion").Text);
				Assert.Equal("New version: Netlicious 1.1", UI.Get<LabelControl>(dialog, "labelControlNewVersion").Text);
				HyperLinkEdit link = UI.Get<HyperLinkEdit>(dialog, "hyperLinkEditDownloadUrl");
				Assert.Equal(Download, link.Text);
				// Invokes the link handler directly, which launches the browser helper set up by
				// the service fixture. The test then reads the opened address back from
				// BrowserLog.
				UI.Call(dialog, "hyperLinkEditDownloadUrl_OpenLink", link, new OpenLinkEventArgs(link.EditValue));
			});
			Assert.True(DateTime.Now - Settings.Default.LastCheckedForNetliciousUpdates < TimeSpan.FromMinutes(1));
			// The browser runs as a separate process, so the log is polled up to 50 times at 100
			// ms, about five seconds, before the exact comparison.
			for (int i = 0; i < 50 && !File.ReadAllText(service.BrowserLog).Contains(Download); i++) {
				Thread.Sleep(100);
			}
			Assert.Equal(Download, File.ReadAllText(service.BrowserLog).Trim());
		}

		[Fact]
		public void WhenTheFeedCannotBeReadItSaysThisIsTheLatestVersion()
		{
			// Stop is private and is reached by reflection; with the service down the feed cannot
			// be fetched.
			UI.Call(service, "Stop");
			string message = Modal.Answer(DialogResult.OK, () => Program.CheckForSoftwareUpdates(true, true));
			Assert.Contains("You are running the latest version of Netlicious.", message);
		}
	}
}
