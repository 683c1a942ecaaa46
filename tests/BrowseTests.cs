using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Xunit;

namespace Netlicious.Tests
{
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
				Assert.Equal("     (All)", tags.GetRowCellValue(0, "Name"));
				Assert.Equal("bread", tags.GetRowCellValue(1, "Name"));
				Assert.Equal("My bank", posts.GetRowCellValue(0, "Description"));

				tags.FocusedRowHandle = 1;
				UI.Pump();
				Assert.Equal(1, posts.RowCount);
			}
		}
	}
}
