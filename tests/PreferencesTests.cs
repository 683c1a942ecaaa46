/*
 * Drives the preferences dialog, both from the main window and on its own, against the local
 * bookmark service that each test restarts. Each test checks what a save or a cancel leaves in the
 * settings, the registry and the program's online state. Dialogs are opened with Modal.Run or
 * Modal.While and acted on step by step, message boxes are answered with Modal.Answer, and the
 * asserts run once the dialog has closed.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Microsoft.Win32;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class PreferencesTests
	{
		/// <summary>
		/// The per-user startup list in the registry of the account running the tests.
		/// </summary>
		private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
		private readonly Service service;

		public PreferencesTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void AChangedAccountIsCheckedARefusedOneSavesNothingAGoodOneIsSavedAndGoesOnline()
		{
			// An old password and offline mode let both a refused save and an accepted save be
			// told apart from the starting state.
			Settings.Default.DeliciousSettings = Utilities.EncodeDeliciousSettings("demo", "old");
			Program.WorkOffline = true;
			using (Frame frame = UI.OpenFrame()) {
				Preferences preferences = null;
				Modal.While(() => UI.Call(frame, "barLargeButtonItemPreferences_ItemClick", null, null), delegate {
					preferences = (Preferences)Modal.Top();
					Assert.Equal("old", UI.Get<TextEdit>(preferences, "textEditPassword").Text);
					UI.Get<TextEdit>(preferences, "textEditPassword").Text = "bad";
					// The service refuses the changed password, so the box is answered with OK and
					// the dialog stays open for the second step.
					Assert.Contains("seems to be invalid", Modal.Answer(DialogResult.OK, () => Click(preferences, "simpleButtonSave")));
					Assert.Equal("old", Utilities.DecodePassword(Settings.Default.DeliciousSettings));
					Assert.True(Program.WorkOffline);
				}, delegate {
					// Saving the right password should bring the program online and load the seven
					// sample posts into the grid.
					UI.Get<TextEdit>(preferences, "textEditPassword").Text = "demo";
					Click(preferences, "simpleButtonSave");
				});
				Assert.Equal("demo", Utilities.DecodePassword(Settings.Default.DeliciousSettings));
				Assert.False(Program.WorkOffline);
				Assert.Equal(7, UI.Get<GridView>(frame, "gridViewPosts").RowCount);
			}
		}

		[Fact]
		public void RunAtLoginWritesAndRemovesTheRunKeyValue()
		{
			using (Preferences preferences = new Preferences()) {
				Modal.Run(preferences, delegate {
					UI.Get<CheckEdit>(preferences, "checkEditAutoRun").Checked = true;
					Click(preferences, "simpleButtonSave");
				});
			}
			Assert.Equal(Application.ExecutablePath, Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Netlicious"));

			using (Preferences preferences = new Preferences()) {
				Modal.Run(preferences, delegate {
					CheckEdit autoRun = UI.Get<CheckEdit>(preferences, "checkEditAutoRun");
					// A fresh dialog shows the box ticked again, so the first save was read back.
					Assert.True(autoRun.Checked);
					autoRun.Checked = false;
					Click(preferences, "simpleButtonSave");
				});
			}
			Assert.Null(Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Netlicious"));
		}

		[Fact]
		public void CancelDiscardsTheEdits()
		{
			bool autoRefresh = Settings.Default.AutoRefreshDeliciousDataEnabled;
			Settings.Default.Save();
			using (Preferences preferences = new Preferences()) {
				DialogResult result = Modal.Run(preferences, delegate {
					UI.Get<CheckEdit>(preferences, "checkEditAutoRefreshDeliciousData").Checked = !autoRefresh;
					// The check box writes through to the setting at once, so Cancel has to undo
					// an edit that was already applied.
					Assert.Equal(!autoRefresh, Settings.Default.AutoRefreshDeliciousDataEnabled);
					Click(preferences, "simpleButtonCancel");
				});
				Assert.Equal(DialogResult.Cancel, result);
			}
			Assert.Equal(autoRefresh, Settings.Default.AutoRefreshDeliciousDataEnabled);
		}

		[Fact]
		public void TheApiAddressMustNotBeEmptyHasADefaultAndIsCheckedWhenChanged()
		{
			try {
				using (Preferences preferences = new Preferences()) {
					Modal.Run(preferences, delegate {
						XtraTabControl tabs = UI.Get<XtraTabControl>(preferences, "xtraTabControl");
						tabs.SelectedTabPage = UI.Get<XtraTabPage>(preferences, "xtraTabPageAdvanced");
						TextEdit api = UI.Get<TextEdit>(preferences, "textEditApiUri");
						ErrorProvider error = UI.Get<ErrorProvider>(preferences, "errorProvider");
						api.Focus();
						api.Text = "";
						// Moving focus off the emptied box runs its validation, which puts the
						// message on the error provider.
						UI.Get<SimpleButton>(preferences, "simpleButtonUseDefaultUri").Focus();
						Assert.Equal("Please enter an address.", error.GetError(api));

						Click(preferences, "simpleButtonUseDefaultUri");
						Assert.Equal("https://api.del.icio.us/v1/", api.Text);
						Assert.Equal("", error.GetError(api));

						api.Text = "http://127.0.0.1:9/nothing/";
						// A failed address check refuses the save, so Common.ApiUri keeps the
						// service's address afterwards.
						Assert.Contains("seems to be invalid", Modal.Answer(DialogResult.OK, () => Click(preferences, "simpleButtonSave")));
					});
				}
				Assert.Equal(service.ApiUri, Common.ApiUri);
			} finally {
				// Runs even on failure, because later tests share Settings.Default.
				Settings.Default.DeliciousApi = service.ApiUri;
			}
		}

		private static void Click(Form form, string button)
		{
			UI.Get<SimpleButton>(form, button).PerformClick();
		}
	}
}
