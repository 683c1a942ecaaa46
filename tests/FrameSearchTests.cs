/*
 * Tests the search box in the main window's button bar, which filters the posts grid by the text
 * typed into it. Box finds the box by walking the control tree depth-first. Type sets the box's
 * inner TextBox text with the box focused, then pumps messages so the grid has been filtered
 * before any row count is read. The tests pin down the word rules: each word must start a tag or a
 * word of the post, every word must match, extra spaces are ignored and filter characters match
 * only themselves.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class FrameSearchTests
	{
		private readonly Service service;

		public FrameSearchTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		/// <summary>The search box in the button bar.</summary>
		internal static ButtonEdit Box(Control control)
		{
			foreach (Control child in control.Controls) {
				// Each child's whole subtree is searched before the next child, and the first
				// ButtonEdit met is taken as the search box.
				ButtonEdit box = child as ButtonEdit ?? Box(child);
				if (box != null) { return box; }
			}
			return null;
		}

		/// <summary>Puts the text into the search box as typing does, and leaves the box focused.</summary>
		internal static void Type(Frame frame, string text)
		{
			// Single throws unless the box holds exactly one TextBox.
			TextBox inner = Box(frame).Controls.OfType<TextBox>().Single();
			inner.Focus();
			inner.Text = text;
			UI.Pump();
		}

		[Fact]
		public void EachWordMustStartATagOrAWordOfAPost()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				// "prog" starts the programming tag. "ogram" appears only inside words, so it
				// matches nothing.
				Type(frame, "prog");
				Assert.Equal(2, posts.RowCount);
				Type(frame, "ogram");
				Assert.Equal(0, posts.RowCount);
				Type(frame, "recipe");
				Assert.Equal("Simple bread", posts.GetRowCellValue(0, "Description"));
				Assert.Equal(1, posts.RowCount);
				// Extra spaces are ignored and both words must match: "prog" and "runtime"
				// together leave only the Mono post.
				Type(frame, "  prog   runtime ");
				Assert.Equal("Mono", posts.GetRowCellValue(0, "Description"));
				Assert.Equal(1, posts.RowCount);
			}
		}

		[Fact]
		public void FilterCharactersInTheSearchAreTakenLiterally()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				// Quotes, brackets and wildcard characters no post contains; each must be matched
				// as plain text and find nothing.
				foreach (string word in new[] { "'", "[", "]", "*", "%", "\"" }) {
					Type(frame, word);
					Assert.Equal(0, posts.RowCount);
				}
				Type(frame, "(xml)");
				Assert.Equal(1, posts.RowCount);
			}
		}

		[Fact]
		public void TheBoxsButtonClearsTheSearch()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				Type(frame, "bread");
				Assert.Equal(1, posts.RowCount);

				// The clear button is the single Button inside the single Panel of the box.
				Box(frame).Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single().PerformClick();
				UI.Pump();
				Assert.Equal(7, posts.RowCount);
				Assert.Null(UI.Get<BarEditItem>(frame, "barEditItemSearch").EditValue);
			}
		}

		[Fact]
		public void EnterOpensTheFocusedPost()
		{
			using (Frame frame = UI.OpenFrame()) {
				Type(frame, "prog");
				// Return is a real key press that goes through the focused search box; with "prog"
				// typed it opens the focused row, the RFC post.
				User.Keys(frame, "Return");
				Assert.Equal(new[] { "http://tools.ietf.org/html/rfc2616" }, User.Browsed(service, 1));
			}
		}

		[Fact]
		public void CtrlUpAndDownMoveTheSelectionWithinThePosts()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				BarStaticItem url = UI.Get<BarStaticItem>(frame, "barStaticItemUrl");
				Type(frame, "standards");
				// With two matches, Ctrl+Down moves from row 0 to row 1 and then stops at the last
				// row. The box keeps its text, so the keys move the grid focus without editing the
				// search.
				User.Keys(frame, "ctrl+Down");
				Assert.Equal(1, posts.FocusedRowHandle);
				Assert.Equal("http://www.w3.org/TR/xml/", url.Caption);
				User.Keys(frame, "ctrl+Down");
				Assert.Equal(1, posts.FocusedRowHandle);
				User.Keys(frame, "ctrl+Up ctrl+Up");
				Assert.Equal(0, posts.FocusedRowHandle);
				Assert.Equal("http://tools.ietf.org/html/rfc2616", url.Caption);
				Assert.Equal("standards", Box(frame).EditValue);
			}
		}

		[Fact]
		public void WithNoPostShownNothingIsOpenedOrCopied()
		{
			using (Frame frame = UI.OpenFrame()) {
				Clipboard.SetText("before");
				Type(frame, "zzz");
				// With no post shown the URL caption is empty, and Return, Open and Copy URL must
				// each do nothing.
				Assert.Equal(string.Empty, UI.Get<BarStaticItem>(frame, "barStaticItemUrl").Caption);
				User.Keys(frame, "Return");
				User.Pick(frame, "barLargeButtonItemOpenPost");
				User.Pick(frame, "barLargeButtonItemCopyUrl");
				// Asked for zero lines, Browsed stops polling at once and returns after its 300 ms
				// wait, so an empty result shows nothing was logged.
				Assert.Empty(User.Browsed(service, 0));
				Assert.Equal("before", Clipboard.GetText());
			}
		}
	}
}
