/*
 * Checks how a refresh of the main window's data handles a refused account, an unreachable service
 * and a second click that comes too soon after the last download. Each test opens the main window
 * on the restarted service and answers any message box with OK, keeping its text.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Foundry;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class RefreshErrorTests
	{
		private readonly Service service;

		public RefreshErrorTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void NotAuthorizedGivesItsMessageAndDropsTheData()
		{
			using (Frame frame = UI.OpenFrame()) {
				// Only the in-memory password changes, so the next request is refused while the
				// stored account stays demo/demo.
				Common.Password = "changed-elsewhere";
				string message = Modal.Answer(DialogResult.OK, () => UI.Call(frame, "RefreshData", false));
				Assert.Contains("The username or password is not valid", message);
				Assert.Null(Program.DataSource);
			}
		}

		[Fact]
		public void CantConnectGivesItsMessageAndKeepsTheList()
		{
			using (Frame frame = UI.OpenFrame()) {
				// Stop is private on Service, so it is called by reflection.
				UI.Call(service, "Stop");
				string message = Modal.Answer(DialogResult.OK, () => UI.Call(frame, "RefreshData", false));
				Assert.Contains("cannot connect to the bookmark service", message);
				Assert.Equal(7, UI.Get<GridView>(frame, "gridViewPosts").RowCount);
			}
		}

		[Fact]
		public void ARefreshClickWithinFiveSecondsOfTheLastDownloadIsIgnored()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				Assert.True(Delicious.Post.Add("http://new.example/", "New", "", "news", "", true, true));

				UI.Call(frame, "barLargeButtonItemRefreshData_ItemClick", null, null);
				Assert.Equal(7, posts.RowCount);

				// Setting the private last-refresh time six seconds back puts the click outside
				// the five-second window, so the new post is downloaded and the count goes from 7
				// to 8.
				typeof(Frame).GetField("lastDeliciousDataRefreshTime", BindingFlags.Instance | BindingFlags.NonPublic)
					.SetValue(frame, DateTime.Now.AddSeconds(-6));
				UI.Call(frame, "barLargeButtonItemRefreshData_ItemClick", null, null);
				Assert.Equal(8, posts.RowCount);
			}
		}
	}
}
