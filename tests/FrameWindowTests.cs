/*
 * Tests the main window as a window: closing it with minimize-to-tray on, passing size and
 * location to the next window through settings, dropping internet shortcut files on it, and Exit.
 * Drag builds a file-drop DragEventArgs and calls the named drag handler with the frame as sender.
 * It returns the args so the test can read the Effect the handler set. The size and location test
 * puts the stored values back in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class FrameWindowTests
	{
		public FrameWindowTests(Service service)
		{
			service.Restart();
		}

		[Fact]
		public void WithMinimizeToTrayClosingKeepsTheWindowAndTheTrayMenuBringsItBack()
		{
			using (Frame frame = UI.OpenFrame()) {
				// Set after the window has opened, so the following Close must not dispose it and
				// the form stays in Program.OpenForms.
				Settings.Default.MinimizeToTray = true;
				frame.Close();
				UI.Pump();
				Assert.False(frame.IsDisposed);
				Assert.Contains(frame, Program.OpenForms.Cast<object>());

				// The tray menu's open item must bring the window back, visible and in the normal
				// state.
				UI.Call(frame, "barLargeButtonItemOpenNetlicious_ItemClick", null, null);
				UI.Pump();
				Assert.Equal(FormWindowState.Normal, frame.WindowState);
				Assert.True(frame.Visible);
			}
		}

		[Fact]
		public void SizeAndLocationAreStoredAndTheNextWindowTakesThem()
		{
			Size size = Settings.Default.ClientSize;
			Point location = Settings.Default.Location;
			try {
				using (Frame frame = UI.OpenFrame()) {
					frame.Size = new Size(700, 500);
					frame.Location = new Point(30, 40);
					UI.Pump();
				}
				// The settings are read only after the using block has disposed the first window.
				Assert.Equal(new Size(700, 500), Settings.Default.ClientSize);
				Assert.Equal(new Point(30, 40), Settings.Default.Location);
				using (Frame frame = UI.OpenFrame()) {
					// The bounds combine both settings: location 30,40 and size 700 by 500.
					Assert.Equal(new Rectangle(30, 40, 700, 500), frame.Bounds);
				}
			} finally {
				Settings.Default.ClientSize = size;
				Settings.Default.Location = location;
			}
		}

		[Fact]
		public void DroppedUrlFilesOpenANewPostOrTheEditWindowOfTheirPost()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			// The second name has an upper-case extension, so the shortcut check has to ignore
			// case.
			string added = Path.Combine(folder, "Drop page.url"), known = Path.Combine(folder, "mono.URL");
			File.WriteAllText(added, "[InternetShortcut]\r\nURL=http://drop.example/page\r\n");
			File.WriteAllText(known, "[InternetShortcut]\r\nURL=http://www.mono-project.com/\r\n");
			try {
				using (Frame frame = UI.OpenFrame()) {
					Assert.Equal(DragDropEffects.Copy, Drag(frame, "Frame_DragEnter", added, known).Effect);
					// A file that is not a shortcut is refused, even though it does not exist.
					Assert.Equal(DragDropEffects.None, Drag(frame, "Frame_DragEnter", Path.Combine(folder, "notes.txt")).Effect);
					// Two shortcuts are accepted but eleven are refused, so a drop allows only a
					// limited number of files.
					Assert.Equal(DragDropEffects.None, Drag(frame, "Frame_DragEnter", Enumerable.Repeat(added, 11).ToArray()).Effect);

					// The unknown URL opens a New Post window named after its file, "Drop page"
					// from "Drop page.url". The Mono URL is already a post, so it opens that
					// post's Edit Post window.
					Drag(frame, "Frame_DragDrop", added, known);
					UI.Pump();
					string[] windows = Application.OpenForms.OfType<Post>().Select(post => post.Text).OrderBy(text => text).ToArray();
					Assert.Equal(new[] { "Edit Post: Mono", "New Post: Drop page" }, windows);

					// Offline with no cache there are no posts, and a drop opens nothing.
					Program.DataSource = null;
					Drag(frame, "Frame_DragDrop", added);
					Assert.Equal(2, Application.OpenForms.OfType<Post>().Count());
				}
			} finally {
				// Closed in finally, so Post windows left by a failed assertion do not stay open
				// into later tests.
				foreach (Post post in Application.OpenForms.OfType<Post>().ToArray()) {
					post.Close();
				}
				Directory.Delete(folder, true);
			}
		}

		private static DragEventArgs Drag(Frame frame, string handler, params string[] files)
		{
			// The drop point is 10,10 with no keys held. Copy and Link are the allowed effects,
			// and the effect starts as None until a handler changes it.
			DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 10, 10,
				DragDropEffects.Copy | DragDropEffects.Link, DragDropEffects.None);
			UI.Call(frame, handler, frame, e);
			return e;
		}

		[Fact]
		public void ExitClosesTheWindowEvenWithMinimizeToTray()
		{
			using (Frame frame = UI.OpenFrame()) {
				Settings.Default.MinimizeToTray = true;
				User.Pick(frame, "barLargeButtonItemExit");
				// Exit disposes the window despite the tray setting and removes it from
				// Program.OpenForms.
				Assert.True(frame.IsDisposed);
				Assert.DoesNotContain(frame, Program.OpenForms.Cast<object>());
			}
		}
	}
}
