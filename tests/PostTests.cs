/*
 * Tests the Post window for new and edited posts, from the main window's handlers through to the
 * posts held by the fixture service. Open calls a handler, pumps messages and returns the one
 * visible Post window. Save focuses the Save button before clicking it, so the last field's edit
 * ends first. ServicePosts parses the service's post XML so tests can read a saved post's
 * attributes. Dispose closes any Post window a test left open, so that in the next test Open's
 * Single finds exactly one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Misc;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class PostTests : IDisposable
	{
		private readonly Service service;

		public PostTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		/// <summary>Closes the Post windows left open, which also takes them out of Program.OpenForms.</summary>
		public void Dispose()
		{
			foreach (Post post in OpenPosts()) {
				post.Close();
			}
		}

		[Fact]
		public void NewPostCompletesTheUrlUsesItAsDescriptionAndIsUploadedAndListed()
		{
			using (Frame frame = UI.OpenFrame()) {
				Post post = Open(frame, "barLargeButtonItemNewPost_ItemClick");
				TextEdit url = UI.Get<TextEdit>(post, "textEditUrl");
				Type(url, "example.org/new");
				AutoCompleteMemoEdit tags = UI.Get<AutoCompleteMemoEdit>(post, "autoCompleteMemoEditTags");
				tags.Focus();
				Assert.Equal("http://example.org/new", url.Text);
				// No description is typed, so the saved description is the completed URL itself.
				tags.Text = "news reading";
				CheckEdit isPrivate = UI.Get<CheckEdit>(post, "checkEditPrivate");
				isPrivate.Focus();
				// Private is checked, so the service stores shared as "no".
				isPrivate.Checked = true;
				Save(post);
				XElement saved = ServicePost("http://example.org/new");
				Assert.Equal("http://example.org/new", (string)saved.Attribute("description"));
				Assert.Equal("news reading", (string)saved.Attribute("tag"));
				Assert.Equal("no", (string)saved.Attribute("shared"));
				// The seven fixture posts plus the new one.
				Assert.Equal(8, UI.Get<GridView>(frame, "gridViewPosts").RowCount);
			}
		}

		[Fact]
		public void ASaveRetriedAfterTheServiceWasUnreachableUploadsTheNewPostOnce()
		{
			using (Frame frame = UI.OpenFrame()) {
				Post post = Open(frame, "barLargeButtonItemNewPost_ItemClick");
				Type(UI.Get<TextEdit>(post, "textEditUrl"), "retry.example/page");
				UI.Get<AutoCompleteMemoEdit>(post, "autoCompleteMemoEditTags").Text = "later";
				UI.Call(service, "Stop");
				// With the service stopped, the save shows a message and the window stays open;
				// answering OK returns to it.
				string message = Modal.Answer(DialogResult.OK, () => Save(post));
				Assert.Contains("cannot connect to the bookmark service", message);
				Assert.True(post.Visible);

				UI.Call(service, "Start");
				// The same window is saved again once the service is running. Single over all
				// service posts then shows the post was uploaded exactly once.
				Save(post);
				Assert.False(post.Visible);
				XElement saved = ServicePosts().Single(p => (string)p.Attribute("href") == "http://retry.example/page");
				Assert.Equal("later", (string)saved.Attribute("tag"));
				Assert.Equal(8, UI.Get<GridView>(frame, "gridViewPosts").RowCount);
			}
		}

		[Fact]
		public void ACancelledEditIsThrownAwayAndNotSentWithTheNextSave()
		{
			using (Frame frame = UI.OpenFrame()) {
				Focus(frame, "Folksonomy - Wikipedia");
				Post post = Open(frame, "barLargeButtonItemEditPost_ItemClick");
				// The description is changed and the URL cleared before Cancel is focused and
				// clicked.
				Type(UI.Get<TextEdit>(post, "textEditDescription"), "Cancelled");
				Type(UI.Get<TextEdit>(post, "textEditUrl"), "");
				UI.Get<SimpleButton>(post, "simpleButtonCancel").Focus();
				UI.Get<SimpleButton>(post, "simpleButtonCancel").PerformClick();

				Focus(frame, "Simple bread");
				// Saving a different, unchanged post must not carry the cancelled changes to the
				// first post: its description stays and the service still has seven posts.
				Save(Open(frame, "barLargeButtonItemEditPost_ItemClick"));
				Assert.Equal("Folksonomy - Wikipedia", (string)ServicePost("http://en.wikipedia.org/wiki/Folksonomy").Attribute("description"));
				Assert.Equal(7, ServicePosts().Count());
				// Focus throws if no listed post has this description, so this last step checks
				// that the list still shows the old description as well.
				Focus(frame, "Folksonomy - Wikipedia");
			}
		}

		[Fact]
		public void TagCompletionTakesOnlyAShownSuggestion()
		{
			using (Frame frame = UI.OpenFrame()) {
				Post post = Open(frame, "barLargeButtonItemNewPost_ItemClick");
				AutoCompleteMemoEdit tags = UI.Get<AutoCompleteMemoEdit>(post, "autoCompleteMemoEditTags");
				// The memo inside the tag editor is found by its field name.
				MemoEdit memo = UI.Get<MemoEdit>(tags, "memoEdit");
				memo.Focus();
				// Typing p, r, o as separate keys opens the suggestion popup, and moving the focus
				// away hides it again.
				User.Keys(post, "p r o");
				Assert.True(UI.Get<Control>(tags, "popupContainerControl").Visible);
				UI.Get<TextEdit>(post, "textEditDescription").Focus();
				Assert.False(UI.Get<Control>(tags, "popupContainerControl").Visible);
				memo.Focus();
				// Once the popup has closed, Tab must not take a suggestion, so the text stays
				// "pro" as typed.
				User.Keys(post, "Tab");
				Assert.Equal("pro", tags.Text);
			}

			// Hosted in a panel of a plain form, the popup opens on that form below the panel's corner.
			using (Form form = new Form()) {
				// A panel at 100,80 on a plain form, with one suggestion that starts with "pro".
				Panel panel = new Panel { Location = new Point(100, 80), Size = new Size(300, 200) };
				AutoCompleteMemoEdit tags = new AutoCompleteMemoEdit { Dock = DockStyle.Fill };
				tags.AutoCompleteCollection = new List<string> { "programming" };
				panel.Controls.Add(tags);
				form.Controls.Add(panel);
				form.Show();
				tags.Focus();
				User.Keys(form, "p r o");
				Control popup = UI.Get<Control>(tags, "popupContainerControl");
				// The popup is placed on the form itself rather than inside the panel, with its
				// corner at or beyond the panel's corner.
				Assert.Same(form, popup.Parent);
				Assert.True(popup.Left >= panel.Left && popup.Top >= panel.Top, popup.Location.ToString());
			}
		}

		[Fact]
		public void AnEmptyUrlDisablesSaveAndShowsTheError()
		{
			using (Frame frame = UI.OpenFrame()) {
				Post post = Open(frame, "barLargeButtonItemNewPost_ItemClick");
				TextEdit url = UI.Get<TextEdit>(post, "textEditUrl");
				SimpleButton save = UI.Get<SimpleButton>(post, "simpleButtonSave");
				Type(url, "example.org");
				Assert.True(save.Enabled);
				// A single space counts as empty, so Save turns off as soon as the text changes,
				// before the focus leaves.
				url.Text = " ";
				Assert.False(save.Enabled);
				UI.Get<TextEdit>(post, "textEditDescription").Focus();
				// The error text is checked only after the focus has left the field.
				Assert.Equal("Please enter an address.", UI.Get<ErrorProvider>(post, "errorProvider").GetError(url));
			}
		}

		[Fact]
		public void SaveIsRefusedWhileOffline()
		{
			using (Frame frame = UI.OpenFrame()) {
				Post post = Open(frame, "barLargeButtonItemNewPost_ItemClick");
				UI.Get<TextEdit>(post, "textEditUrl").Text = "http://example.org/offline";
				// Set directly and reset in finally, because WorkOffline is program-wide and later
				// tests expect to be online.
				Program.WorkOffline = true;
				try {
					string message = Modal.Answer(DialogResult.OK, () => UI.Get<SimpleButton>(post, "simpleButtonSave").PerformClick());
					Assert.Contains("You are working offline", message);
				} finally {
					Program.WorkOffline = false;
				}
				Assert.True(post.Visible);
				Assert.DoesNotContain("example.org/offline", service.PostsXml());
			}
		}

		[Fact]
		public void EditShowsThePostAndSavingAChangedUrlReplacesTheOldOneOnTheService()
		{
			using (Frame frame = UI.OpenFrame()) {
				Focus(frame, "Mono");
				Post post = Open(frame, "barLargeButtonItemEditPost_ItemClick");
				TextEdit url = UI.Get<TextEdit>(post, "textEditUrl");
				Assert.Equal("http://www.mono-project.com/", url.Text);
				Assert.Equal("Mono", UI.Get<TextEdit>(post, "textEditDescription").Text);
				Assert.Equal("Open source .NET runtime", UI.Get<MemoEdit>(post, "memoEditExtended").Text);
				Assert.Equal("dotnet mono programming", UI.Get<AutoCompleteMemoEdit>(post, "autoCompleteMemoEditTags").Text);
				Assert.Contains("2009", UI.Get<LabelControl>(post, "labelControlPostDate").Text);

				Type(url, "http://www.mono-project.com/docs/");
				Type(UI.Get<TextEdit>(post, "textEditDescription"), "Mono docs");
				Save(post);
				// A changed URL replaces the post: the old address is gone from the service, the
				// new one carries the new description and the old tags, and the list still holds
				// seven posts.
				Assert.Null(ServicePost("http://www.mono-project.com/"));
				XElement saved = ServicePost("http://www.mono-project.com/docs/");
				Assert.Equal("Mono docs", (string)saved.Attribute("description"));
				Assert.Equal("dotnet mono programming", (string)saved.Attribute("tag"));
				Assert.Equal(7, UI.Get<GridView>(frame, "gridViewPosts").RowCount);
			}
		}

		[Fact]
		public void ASecondEditOfThePostBringsItsOpenWindowForward()
		{
			using (Frame frame = UI.OpenFrame()) {
				Focus(frame, "Mono");
				Open(frame, "barLargeButtonItemEditPost_ItemClick");
				// A second edit of the same focused post must not open another window; one visible
				// Post window afterwards shows the first one was reused.
				UI.Call(frame, "barLargeButtonItemEditPost_ItemClick", null, null);
				UI.Pump();
				Assert.Single(OpenPosts());
			}
		}

		[Fact]
		public void DeleteAsksWithNoAsDefaultAndYesDeletesOnTheServiceAndFromTheList()
		{
			using (Frame frame = UI.OpenFrame()) {
				GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
				Focus(frame, "Payroll");
				// The first answer, None, must leave the post both on the service and in the list;
				// only the later Yes answer deletes it.
				string question = Modal.Answer(DialogResult.None, () => UI.Call(frame, "barLargeButtonItemDeletePost_ItemClick", null, null));
				Assert.Contains("Are you sure you want to delete the post \"Payroll\"?", question);
				Assert.NotNull(ServicePost("http://intranet.example/payroll"));
				Assert.Equal(7, posts.RowCount);

				Modal.Answer(DialogResult.Yes, () => UI.Call(frame, "barLargeButtonItemDeletePost_ItemClick", null, null));
				Assert.Null(ServicePost("http://intranet.example/payroll"));
				Assert.Equal(6, posts.RowCount);
			}
		}

		private static void Type(Control field, string text)
		{
			field.Focus();
			// Focused first, so whatever takes the focus next ends this field's edit.
			field.Text = text;
		}

		/// <summary>Clicks Save, which takes the focus first and so ends the edit of the last field.</summary>
		private static void Save(Post post)
		{
			SimpleButton save = UI.Get<SimpleButton>(post, "simpleButtonSave");
			save.Focus();
			save.PerformClick();
		}

		private XElement ServicePost(string url)
		{
			// Returns null when no post has that href, which the delete and URL-change tests rely
			// on.
			return ServicePosts().FirstOrDefault(p => (string)p.Attribute("href") == url);
		}

		private IEnumerable<XElement> ServicePosts()
		{
			// Each post element under the root is one post on the service; tests read href,
			// description, tag and shared as its attributes.
			return XDocument.Parse(service.PostsXml()).Root.Elements("post");
		}

		internal static void Focus(Frame frame, string description)
		{
			GridView posts = UI.Get<GridView>(frame, "gridViewPosts");
			// First throws when no row has the description, so each call also asserts that the
			// post is listed.
			posts.FocusedRowHandle = Enumerable.Range(0, posts.RowCount).First(i => (string)posts.GetRowCellValue(i, "Description") == description);
			UI.Pump();
		}

		/// <summary>Clicks a Frame item that opens a Post window and returns that window.</summary>
		internal static Post Open(Frame frame, string handler)
		{
			UI.Call(frame, handler, null, null);
			UI.Pump();
			// Single requires exactly one visible Post window; OpenPosts leaves out hidden ones.
			return OpenPosts().Single();
		}

		private static List<Post> OpenPosts()
		{
			// Only visible windows count, so a Post window that is hidden after a save is left
			// out.
			return Application.OpenForms.OfType<Post>().Where(p => p.Visible).ToList();
		}
	}
}
