/*
 * xUnit tests of the browsing frame: each test opens a Frame through UI, finds its grid views and
 * tooltip controller by name, and drives them by focusing rows, ctrl-clicking tags, picking
 * toolbar buttons and typing searches. Each test then checks row counts and cell values. xUnit
 * builds a new instance per test, so the constructor restarts the shared Service before every
 * test. The drawing test hooks the custom-draw and preview events and renders the grids to a
 * bitmap so those events fire.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Xunit;

namespace Netlicious.Tests
{
	/// <summary>
	/// Tests in the same xUnit collection never run in parallel, so these tests do not overlap
	/// others that restart the same Service.
	/// </summary>
	[Collection("service")]
	public class BrowseTests
	{
		public BrowseTests(Service service)
		{
			service.Restart();
		}

		[Fact]
		public void SelectingTagsShowsThePostsThatCarryAnyOfThem()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView tags = UI.Get<GridView>(frame, "gridViewTags");
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				Assert.Equal(14, tags.RowCount);
				Assert.Equal(7, posts.RowCount);
				// Row 0 is the padded all-tags row, so the 14 rows are it plus 13 tags, matching
				// the "Tags (13)" header checked below.
				Assert.Equal("     (All)", tags.GetRowCellValue(0, "Name"));
				Assert.Equal("bread", tags.GetRowCellValue(1, "Name"));
				Assert.Equal("My bank", posts.GetRowCellValue(0, "Description"));

				// Focusing bread narrows the posts from 7 to 1 once Pump has run.
				tags.FocusedRowHandle = 1;
				UI.Pump();
				Assert.Equal(1, posts.RowCount);
			}
		}

		[Fact]
		public void SeveralSelectedTagsShowThePostsCarryingAnyOfThemNewestFirst()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				User.CtrlClickTags(frame, "bread", "finance", "xml");
				Assert.Equal(3, posts.RowCount);
				Assert.Equal("My bank", posts.GetRowCellValue(0, "Description"));
				Assert.Equal("Simple bread", posts.GetRowCellValue(1, "Description"));
				Assert.Equal("Extensible Markup Language (XML) 1.0", posts.GetRowCellValue(2, "Description"));
			}
		}

		[Fact]
		public void TheGridsShowTheirCountsTheAllRowAndEachPostsTags()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView tags = UI.Get<GridView>(frame, "gridViewTags");
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				// With row 10 focused, two posts show, which gives the "Posts (2)" header and
				// preview rows 0 and 1.
				tags.FocusedRowHandle = 10;
				UI.Pump();
				Dictionary<string, string> drawn = new Dictionary<string, string>();
				// Handlers write into the dictionary by key, so a repeated paint overwrites the
				// earlier value instead of adding an entry.
				tags.CustomDrawColumnHeader += (sender, e) => drawn["tags"] = e.Info.Caption;
				tags.CustomDrawCell += (sender, e) => { if (e.RowHandle == 0) { drawn["all"] = e.DisplayText; } };
				posts.CustomDrawColumnHeader += (sender, e) => { if (e.Column.FieldName == "Description") { drawn["posts"] = e.Info.Caption; } };
				posts.CalcPreviewText += (sender, e) => drawn["preview" + e.RowHandle] = e.PreviewText;
				Draw(tags.GridControl);
				Draw(posts.GridControl);

				Assert.Equal("Tags (13)", drawn["tags"]);
				Assert.Equal("[All Tags]", drawn["all"]);
				Assert.Equal("Posts (2)", drawn["posts"]);
				Assert.Equal("Tags: http standards programming", drawn["preview0"].TrimEnd());
				Assert.Equal("Tags: xml reference standards", drawn["preview1"].TrimEnd());
			}
		}

		private static void Draw(GridControl grid)
		{
			// DrawToBitmap paints the grid off screen, which raises the hooked draw events; the
			// bitmap is discarded.
			using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height)) {
				grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
			}
		}

		[Fact]
		public void HoveringAPostShowsItsDescriptionUrlAndTags()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				ToolTipController controller = UI.Get<ToolTipController>(frame, "toolTipController");
				// Calls the frame's handler directly with a point in row 1's cell instead of
				// moving the mouse.
				ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(posts.GridControl, User.CellPoint(posts, 1));
				UI.Call(frame, "toolTipController_GetActiveObjectInfo", controller, e);
				Assert.Equal("RFC 2616 - HTTP/1.1\nhttp://tools.ietf.org/html/rfc2616\nTags: http standards programming", e.Info.Text.TrimEnd());

				// At (5, 2), near the grid's top-left corner, the handler leaves Info null, so no
				// tip would show.
				e = new ToolTipControllerGetActiveObjectInfoEventArgs(posts.GridControl, new Point(5, 2));
				UI.Call(frame, "toolTipController_GetActiveObjectInfo", controller, e);
				Assert.Null(e.Info);
			}
		}

		[Fact]
		public void TheListJoinsPrivacySearchAndSelectedTags()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				User.CtrlClickTags(frame, "private", "programming");
				// Filters combine: private or programming gives 4, public-only leaves 2, "runtime"
				// leaves 1, private-only gives 0, and "bank" gives 1.
				Assert.Equal(4, posts.RowCount);
				User.Pick(frame, "barLargeButtonItemShowOnlyPublicPosts");
				Assert.Equal(2, posts.RowCount);
				FrameSearchTests.Type(frame, "runtime");
				Assert.Equal("Mono", posts.GetRowCellValue(0, "Description"));
				Assert.Equal(1, posts.RowCount);
				User.Pick(frame, "barLargeButtonItemShowOnlyPrivatePosts");
				Assert.Equal(0, posts.RowCount);
				FrameSearchTests.Type(frame, "bank");
				Assert.Equal(1, posts.RowCount);
			}
		}
	}
}
