/*
 * Restarts the shared fixture service, then checks that the main window's command for a new post
 * from a browser window shows a message box saying no browser windows were found, answered with
 * OK.
 */
using System.Windows.Forms;
using Velnovik.Netlicious;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class BrowserWindowTests
	{
		public BrowserWindowTests(Service service)
		{
			service.Restart();
		}

		[Fact]
		public void NewPostFromIESaysWhenNoBrowserWindowRuns()
		{
			using (Frame frame = UI.OpenFrame()) {
				string message = Modal.Answer(DialogResult.OK, delegate {
					UI.Call(frame, "barLargeButtonItemNewPostFromIE_ItemClick", null, null);
				});
				Assert.Contains("unable to find any IE windows", message);
			}
		}
	}
}
