/*
 * Checks three view settings of the main window: the group of show-all, private-only and
 * public-only buttons, the web preview panel and work-offline mode. Down reads the pressed state
 * of the three filter buttons in a fixed order, so one array comparison shows which single button
 * is down. The preview test saves the stored ShowWebPreview setting and puts it back. It opens two
 * windows, and the second proves that the first one's toggle was remembered. The offline test adds
 * a post on the service before going offline, so the row counts show whether the list came from
 * the cache or the service.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class FrameViewTests
	{
		public FrameViewTests(Service service)
		{
			service.Restart();
		}

		private static bool[] Down(Frame frame)
		{
			return new[] {
				UI.Get<BarLargeButtonItem>(frame, "barLargeButtonItemShowAllPosts").Down,
				UI.Get<BarLargeButtonItem>(frame, "barLargeButtonItemShowOnlyPrivatePosts").Down,
				UI.Get<BarLargeButtonItem>(frame, "barLargeButtonItemShowOnlyPublicPosts").Down };
		}

		[Fact]
		public void ShowAllOnlyPrivateOrOnlyPublicPostsOneAtATime()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				User.Pick(frame, "barLargeButtonItemShowOnlyPrivatePosts");
				// The fixture has two private and five public posts, seven in all.
				Assert.Equal(new[] { false, true, false }, Down(frame));
				Assert.Equal(2, posts.RowCount);
				User.Pick(frame, "barLargeButtonItemShowOnlyPublicPosts");
				Assert.Equal(new[] { false, false, true }, Down(frame));
				Assert.Equal(5, posts.RowCount);
				User.Pick(frame, "barLargeButtonItemShowAllPosts");
				Assert.Equal(new[] { true, false, false }, Down(frame));
				Assert.Equal(7, posts.RowCount);
			}
		}

		[Fact]
		public void WebPreviewShowsThePanelOnTheFocusedPostAndIsRemembered()
		{
			// Put back in finally, because the setting outlives the windows and other tests open
			// frames that read it.
			bool saved = Settings.Default.ShowWebPreview;
			Settings.Default.ShowWebPreview = false;
			try {
				using (Frame frame = UI.OpenFrame()) {
					Control panel = UI.Get<DevExpress.XtraEditors.SplitContainerControl>(frame, "splitContainerControlVertical").Panel2;
					Assert.False(panel.Visible);
					User.Pick(frame, "barLargeButtonItemToggleWebPreview");
					Assert.True(panel.Visible);
					Assert.True(Settings.Default.ShowWebPreview);

					// A post whose URL does not parse is focused like any other.
					GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
					posts.GetDataRow(1)["Url"] = "http://bad host/";
					posts.FocusedRowHandle = 1;
					Assert.Equal("http://bad host/", UI.Get<BarStaticItem>(frame, "barStaticItemUrl").Caption);
				}
				using (Frame frame = UI.OpenFrame()) {
					Control panel = UI.Get<DevExpress.XtraEditors.SplitContainerControl>(frame, "splitContainerControlVertical").Panel2;
					Assert.True(panel.Visible);
					User.Pick(frame, "barLargeButtonItemToggleWebPreview");
					Assert.False(panel.Visible);
					Assert.False(Settings.Default.ShowWebPreview);
				}
			} finally {
				Settings.Default.ShowWebPreview = saved;
			}
		}

		[Fact]
		public void WorkOfflineDisablesTheNetworkButtonsAndReadsTheCache()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				// Added directly on the service, so the frame's list shows it only after a refresh
				// that reaches the service.
				Assert.True(Delicious.Post.Add("http://new.example/", "New", "", "news", "", true, true));

				User.Pick(frame, "barLargeButtonItemWorkOffline");
				// Calling OnIdle directly runs the idle update before the title and the buttons
				// are checked.
				frame.OnIdle(frame, EventArgs.Empty);
				Assert.True(Program.WorkOffline);
				Assert.Equal("Netlicious : demo   (Offline)", frame.Text);
				foreach (string item in new[] { "barLargeButtonItemNewPost", "barLargeButtonItemEditPost", "barLargeButtonItemDeletePost",
					"barLargeButtonItemRefreshData", "barLargeButtonItemNewPostFromIE", "barLargeButtonItemExportXml" }) {
					Assert.False(UI.Get<BarItem>(frame, item).Enabled, item);
				}
				// Offline, a refresh keeps the seven cached posts and does not fetch the one just
				// added.
				UI.Call(frame, "RefreshData", false);
				Assert.Equal(7, posts.RowCount);

				User.Pick(frame, "barLargeButtonItemWorkOffline");
				frame.OnIdle(frame, EventArgs.Empty);
				Assert.False(Program.WorkOffline);
				Assert.Equal("Netlicious : demo", frame.Text);
				Assert.True(UI.Get<BarItem>(frame, "barLargeButtonItemRefreshData").Enabled);
				// Back online, the refresh reaches the service and the list grows to eight.
				UI.Call(frame, "RefreshData", false);
				Assert.Equal(8, posts.RowCount);
			}
		}
	}
}
