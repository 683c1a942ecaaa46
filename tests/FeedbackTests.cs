/*
 * Exercises the error and feedback dialog against the fixture service. Sent text must arrive in
 * the service's reports file. A failed send must keep the dialog open and show a notice, closing
 * with unsent text must ask first, and text edited after a failure must be sent as edited. Tests
 * that need a failing send stop the service through UI.Call; each constructor calls
 * service.Restart, so every test begins with the service restarted. The last test calls the report
 * filer directly several times in one session.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Misc;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class FeedbackTests
	{
		private readonly Service service;

		public FeedbackTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void FeedbackTextReachesTheReportAddress()
		{
			using (ErrorDialog dialog = new ErrorDialog()) {
				DialogResult result = Modal.Run(dialog, delegate {
					UI.Get<MemoEdit>(dialog, "memoEditExceptionDetail").Text = "Please add a dark theme.";
					UI.Get<SimpleButton>(dialog, "simpleButtonSendError").PerformClick();
				});
				Assert.Equal(DialogResult.OK, result);
			}
			Assert.Contains("Please add a dark theme.", File.ReadAllText(service.ReportsFile));
		}

		[Fact]
		public void AFailedSendKeepsTheDialogOpenAndClosingWithUnsentTextAsksFirst()
		{
			UI.Call(service, "Stop");
			using (ErrorDialog dialog = new ErrorDialog()) {
				SimpleButton send = UI.Get<SimpleButton>(dialog, "simpleButtonSendError");
				SimpleButton cancel = UI.Get<SimpleButton>(dialog, "simpleButtonDontSend");
				// The three delegates are the steps in order: a send that fails, a close answered
				// No that keeps the dialog, and a close answered Yes, which ends with Cancel as
				// the result.
				DialogResult result = Modal.Run(dialog, delegate {
					UI.Get<MemoEdit>(dialog, "memoEditExceptionDetail").Text = "Hello";
					Assert.Contains("This report was not sent successfully.", Modal.Answer(DialogResult.OK, send.PerformClick));
				}, delegate {
					Assert.Contains("without sending the report?", Modal.Answer(DialogResult.No, cancel.PerformClick));
				}, delegate {
					Modal.Answer(DialogResult.Yes, cancel.PerformClick);
				});
				Assert.Equal(DialogResult.Cancel, result);
			}
		}

		[Fact]
		public void FeedbackEditedAfterAFailedSendIsSentAsEdited()
		{
			UI.Call(service, "Stop");
			using (ErrorDialog dialog = new ErrorDialog()) {
				MemoEdit text = UI.Get<MemoEdit>(dialog, "memoEditExceptionDetail");
				SimpleButton send = UI.Get<SimpleButton>(dialog, "simpleButtonSendError");
				Modal.Run(dialog, delegate {
					text.Text = "Helo";
					Modal.Answer(DialogResult.OK, send.PerformClick);
				}, delegate {
					UI.Call(service, "Start");
					text.Text = "Hello";
					send.PerformClick();
				});
			}
			string report = File.ReadAllText(service.ReportsFile);
			Assert.Contains("Hello", report);
			Assert.DoesNotContain("Helo", report);
		}

		[Fact]
		public void AnErrorReportSendsTheDetailAndTheEnvironment()
		{
			using (ErrorDialog dialog = new ErrorDialog("System.InvalidOperationException: boom", "Netlicious 1.0\nOS: Unix")) {
				Modal.Run(dialog, () => UI.Get<SimpleButton>(dialog, "simpleButtonSendError").PerformClick());
			}
			string report = File.ReadAllText(service.ReportsFile);
			// The report puts the detail first, then a line reading "--- environment", then the
			// environment text, each separated by a newline.
			Assert.Contains("System.InvalidOperationException: boom\n--- environment\nNetlicious 1.0\nOS: Unix", report);
		}

		[Fact]
		public void EachReportOfASessionArrives()
		{
			for (int i = 1; i <= 3; i++) {
				// Each of three sends in one session has to return true, not just the first one.
				Assert.True(Utilities.FileErrorReport("report " + i, "environment"), "report " + i + " was not sent");
			}
		}
	}
}
