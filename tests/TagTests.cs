/*
 * Renames a tag through the tag dialog opened from the main window, then checks the result both on
 * the service and in the tag grid. Modal.While drives the dialog in two steps: first with no new
 * name, then with one.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class TagTests
	{
		private readonly Service service;

		public TagTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void RenameTagWantsANewNameThenRenamesOnTheServiceAndReloads()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView tags = UI.Get<GridView>(frame, "gridViewTags");
				// IndexOf gives -1 if no row is named bread.
				tags.FocusedRowHandle = Names(tags).IndexOf("bread");
				Modal.While(() => UI.Call(frame, "barLargeButtonItemEditTag_ItemClick", null, null), delegate {
					Tag dialog = (Tag)Modal.Top();
					Assert.Equal("bread", UI.Get<ComboBoxEdit>(dialog, "comboBoxEditOldTag").Text);
					Assert.False(UI.Get<SimpleButton>(dialog, "simpleButtonSave").Enabled);
					// The Save button is disabled while the new name is empty, so its handler is
					// called directly to reach the empty-name message.
					string message = Modal.Answer(DialogResult.OK, () => UI.Call(dialog, "simpleButtonSave_Click", null, null));
					Assert.Contains("Please enter the new tag name.", message);
				}, delegate {
					Tag dialog = (Tag)Modal.Top();
					UI.Get<TextEdit>(dialog, "textEditNewTags").Text = "baking";
					UI.Get<SimpleButton>(dialog, "simpleButtonSave").PerformClick();
				});
				// The rename reached the service's stored posts, and the grid was reloaded with
				// it.
				Assert.Contains("tag=\"cooking baking\"", service.PostsXml());
				Assert.Contains("baking", Names(tags));
				Assert.DoesNotContain("bread", Names(tags));
			}
		}

		private static System.Collections.Generic.List<string> Names(GridView tags)
		{
			// Reads the Name cell of rows 0 to RowCount-1, in grid order.
			return Enumerable.Range(0, tags.RowCount).Select(i => (string)tags.GetRowCellValue(i, "Name")).ToList();
		}
	}
}
