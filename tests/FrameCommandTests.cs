/*
 * Runs the main window's menu commands and checks their effects outside the window: the URLs the
 * service logs as handed to the browser, the clipboard text and the text of message boxes. User
 * holds helpers that act as a person would. Pick finds a bar item's caption in the main menu tree
 * and clicks that entry. DoubleClick and CellPoint hit grid cells. CtrlClickTags and Keys send
 * real input through the xdotool program. Each helper that sends input pumps the message loop
 * afterwards, so the window has handled the input before the test asserts.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class FrameCommandTests
	{
		private readonly Service service;

		public FrameCommandTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void OpenAndDoubleClickSendTheFocusedPostToTheBrowser()
		{
			using (Frame frame = UI.OpenFrame()) {
				User.Pick(frame, "barLargeButtonItemOpenPost");
				// Browsed returns every logged line, not just the first count, so comparing the
				// whole array also proves nothing more was opened.
				Assert.Equal(new[] { "http://bank.example/login" }, User.Browsed(service, 1));

				GridControl grid = UI.Get<GridControl>(frame, "gridControlPosts");
				User.DoubleClick(grid, User.CellPoint(UI.Get<GridView>(frame, "gridViewPosts"), 1));
				// A double-click at 5,2, near the grid's corner, must open nothing. Browsed is
				// asked for three lines, waits out its limit, and getting back only two URLs shows
				// no third was logged.
				User.DoubleClick(grid, new Point(5, 2));
				Assert.Equal(new[] { "http://bank.example/login", "http://tools.ietf.org/html/rfc2616" }, User.Browsed(service, 3));
			}
		}

		[Fact]
		public void CopyUrlPutsTheFocusedPostsUrlOnTheClipboard()
		{
			using (Frame frame = UI.OpenFrame()) {
				Clipboard.SetText("before");
				// Row handle 2 is the third row in the list's order.
				UI.Get<GridView>(frame, "gridViewPosts").FocusedRowHandle = 2;
				User.Pick(frame, "barLargeButtonItemCopyUrl");
				Assert.Equal("http://www.example.com/recipes/bread", Clipboard.GetText());
			}
		}

		[Fact]
		public void GoToTheServiceOpensTheUsersPageOrThatOfTheFocusedTag()
		{
			using (Frame frame = UI.OpenFrame()) {
				User.Pick(frame, "barLargeButtonItemGoToDelicious");
				// With a tag focused, the same command opens the user's page followed by the tag
				// name.
				UI.Get<GridView>(frame, "gridViewTags").FocusedRowHandle = 1;
				User.Pick(frame, "barLargeButtonItemGoToDelicious");
				Assert.Equal(new[] { "http://del.icio.us/demo/", "http://del.icio.us/demo/bread" }, User.Browsed(service, 2));
			}
		}

		[Fact]
		public void AboutShowsTheTitleAndVersion()
		{
			using (Frame frame = UI.OpenFrame()) {
				string about = Modal.Answer(DialogResult.OK, () => User.Pick(frame, "barLargeButtonItemAbout"));
				Assert.StartsWith("About Netlicious 1.0\n", about);
				Assert.Contains("Version 1.0.0.0", about);
			}
		}

		[Fact]
		public void HelpWithoutAHelpFileSaysItIsNotYetAvailable()
		{
			using (Frame frame = UI.OpenFrame()) {
				string message = Modal.Answer(DialogResult.OK, () => User.Pick(frame, "barLargeButtonItemHelp"));
				Assert.Contains("Help is not yet available", message);
			}
		}

		[Fact]
		public void HelpFindsTheHelpFileBesideTheProgram()
		{
			string file = Path.Combine(Application.StartupPath, "NetliciousHelp.chm");
			// The help file's path is cached in this private static field. Clearing it before and
			// after the test forces a fresh lookup, both with the file present and after it has
			// been deleted.
			FieldInfo cached = typeof(Utilities).GetField("helpFileName", BindingFlags.NonPublic | BindingFlags.Static);
			File.WriteAllText(file, "help");
			cached.SetValue(null, null);
			try {
				using (Frame frame = UI.OpenFrame()) {
					// No message text is expected here, so the help opened without showing the
					// not-available notice.
					Assert.Null(Modal.Answer(DialogResult.OK, () => User.Pick(frame, "barLargeButtonItemHelp")));
				}
			} finally {
				File.Delete(file);
				cached.SetValue(null, null);
			}
		}

		[Fact]
		public void DonateOpensTheDonationPage()
		{
			using (Frame frame = UI.OpenFrame()) {
				User.Pick(frame, "barLargeButtonItemDonate");
				// Only the start of the donation address is fixed; the query after it is not
				// checked.
				Assert.StartsWith("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&", User.Browsed(service, 1).Single());
			}
		}
	}

	/// <summary>What a user does in the main window: menu picks, clicks, typing in the search box.</summary>
	internal static class User
	{
		/// <summary>Picks the bar item's entry in the main menu.</summary>
		public static void Pick(Frame frame, string item)
		{
			// The bar item's caption is what links it to the main menu entry of the same text.
			string caption = UI.Get<BarItem>(frame, item).Caption;
			// Entry returns null when no caption matches, and the click then throws
			// NullReferenceException.
			Entry(frame.MainMenuStrip.Items, caption).PerformClick();
			UI.Pump();
		}

		private static ToolStripItem Entry(ToolStripItemCollection items, string caption)
		{
			// The search is depth-first. An entry with sub-items is only searched inside and never
			// matched by its own text, so a submenu title cannot be picked. The first match in
			// menu order wins.
			foreach (ToolStripItem entry in items) {
				ToolStripDropDownItem menu = entry as ToolStripDropDownItem;
				if (menu != null && menu.HasDropDownItems) {
					ToolStripItem found = Entry(menu.DropDownItems, caption);
					if (found != null) { return found; }
				} else if (entry.Text == caption) {
					return entry;
				}
			}
			return null;
		}

		/// <summary>The URLs the browser has been handed, once there are at least the given number (or 5 s passed).</summary>
		public static string[] Browsed(Service service, int count)
		{
			// Polls every 50 ms up to 100 times, about 5 s in all. ReadAllLines throws if the log
			// file does not exist.
			for (int i = 0; i < 100 && File.ReadAllLines(service.BrowserLog).Length < count; i++) {
				Thread.Sleep(50);
			}
			// The extra 300 ms gives an unexpected additional URL time to arrive, so a test
			// expecting exactly count lines can catch it.
			Thread.Sleep(300);
			return File.ReadAllLines(service.BrowserLog);
		}

		/// <summary>A point inside a cell of the row.</summary>
		public static Point CellPoint(GridView view, int row)
		{
			// Scans every 2 pixels down and every 40 across, starting 8 pixels in, and returns the
			// first point whose hit test lands in a cell of the row.
			for (int y = 0; y < view.GridControl.Height; y += 2) {
				for (int x = 8; x < view.GridControl.Width; x += 40) {
					if (view.CalcHitInfo(new Point(x, y)).InRowCell && view.CalcHitInfo(new Point(x, y)).RowHandle == row) {
						return new Point(x, y);
					}
				}
			}
			// A row that is scrolled out of view or filtered away has no cell on screen.
			throw new InvalidOperationException("row " + row + " is not on screen");
		}

		/// <summary>A double-click of the mouse at the point of the grid.</summary>
		public static void DoubleClick(GridControl grid, Point point)
		{
			// The real cursor is moved too, so code that reads Cursor.Position sees the click
			// point.
			Cursor.Position = grid.PointToScreen(point);
			// A click count of 2 marks a double-click. The same arguments serve both raised
			// events.
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 2, point.X, point.Y, 0);
			foreach (string raise in new[] { "OnMouseDown", "OnDoubleClick" }) {
				// OnMouseDown and OnDoubleClick are protected members of Control, so they are
				// invoked through reflection on the grid. The press is raised first, so the grid
				// sees it at the point before the double-click.
				typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
			}
			UI.Pump();
		}

		/// <summary>Clicks the named tags with Ctrl held, on the screen.</summary>
		public static void CtrlClickTags(Frame frame, params string[] names)
		{
			GridView tags = UI.Get<GridView>(frame, "gridViewTags");
			// The frame is moved to the screen corner so its tags are on screen. The stored
			// Location setting is put back in finally.
			Point location = Settings.Default.Location;
			frame.Location = Point.Empty;
			Xdo("windowfocus --sync " + frame.Handle);
			try {
				foreach (string name in names) {
					// First throws if no tag row has that name.
					int row = Enumerable.Range(0, tags.RowCount).First(i => name.Equals(tags.GetRowCellValue(i, "Name")));
					Point point = tags.GridControl.PointToScreen(CellPoint(tags, row));
					// Ctrl goes down only after the first click. So for tags a, b the clicks are a
					// plain click on a and then a Ctrl-click on b, which adds b to the selection.
					Xdo(string.Format("mousemove {0} {1} click 1", point.X, point.Y));
					Xdo("keydown ctrl");
				}
			} finally {
				// Released even when a lookup throws, so Ctrl is never left held down for later
				// tests.
				Xdo("keyup ctrl");
				Settings.Default.Location = location;
			}
		}

		/// <summary>Sends keys to the focused window, as the keyboard does.</summary>
		public static void Keys(Form window, string keys)
		{
			// xdotool types into the focused window, so the window is focused first; --sync waits
			// until it has the focus.
			Xdo("windowfocus --sync " + window.Handle);
			Xdo("key " + keys);
		}

		private static void Xdo(string arguments)
		{
			// Starts xdotool and waits for it to exit. Then ten rounds of pumping with a 20 ms
			// sleep, about 200 ms, give the window time to handle the generated events.
			Process.Start("xdotool", arguments).WaitForExit();
			for (int i = 0; i < 10; i++) {
				UI.Pump();
				Thread.Sleep(20);
			}
		}
	}
}
