/*
 * Runs the main window of a bookmark client: a tag grid, a post grid and an optional web preview,
 * all fed from the shared Program.DataSource. RefreshData loads that data set from the cache or
 * the service and rebinds both grids; ApplyRowFilter then narrows the posts through
 * DefaultView.RowFilter, and LoadSelectedPost shows the focused post's URL in the preview and the
 * status bar. Tag selection, the visibility buttons and the search box all lead back into
 * ApplyRowFilter, so the filter is rebuilt from scratch on each change. Two timers drive
 * background data refreshes and update checks. Closing can instead minimize the window to the
 * tray, from which the notify icon restores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;
using System.Web;
using System.Text;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DevExpress.XtraTab;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using Delicious.Exceptions;
using Velnovik.Netlicious.Misc;
using Velnovik.Netlicious.Foundry;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors.Controls;
using Exception = System.Exception;

namespace Velnovik.Netlicious
{
	internal sealed partial class Frame : BaseForm
	{
		#region constructor / destructor / dispose

		public Frame() // constructor
		{
			InitializeComponent();

			// The designer can construct the form, and the style and settings calls below are
			// skipped in that case.
			if (DesignMode) { return; }

			NetliciousStyleController.SetFormStyles(this);
			NetliciousStyleController.ApplyLookAndFeel(barAndDockingController, this);

			// Going through the property sets the toggle button, the preview pane and the saved
			// setting together.
			WebPreviewVisibile = Properties.Settings.Default.ShowWebPreview;
			gridViewPosts.OptionsView.ShowPreview = true;

			// Keeps the status bar URL text starting at the left edge of the posts pane;
			// gridControlTags_Resize keeps this width in step.
			barStaticItemUrlSpacer.Width = gridControlTags.Width;

			// The designer leaves the Shared column without a field name, so this call is what
			// binds it.
			SetFieldNames();

			// Replaces the inactive caption colour set by the designer with normal text colour.
			repositoryItemButtonEditSearch.Appearance.ForeColor = SystemColors.WindowText;

			// This item stays in the menus but is never shown.
			barLargeButtonItemNewPostFromFirefox.Visibility = BarItemVisibility.Never;
		} // constructor

		#endregion constructor / destructor / dispose

		/// <summary>
		/// Set only by the Exit command, so OnClosing can tell a real exit from a click on the
		/// window's close box.
		/// </summary>
		private bool userClickedExit   = false;
		/// <summary>
		/// Mouse button recorded on the tray icon's MouseDown; the click and MouseUp handlers read
		/// it instead of their own event arguments.
		/// </summary>
		private MouseButtons pressedButton;

		protected override void OnClosing(CancelEventArgs e)
		{
			// A real exit, a crash or a program-wide shutdown lets the close go ahead unchanged.
			if (userClickedExit || Program.ExceptionThrown || Program.IsExiting) {
				// user clicked on Exit menu item, or forced exit
				base.OnClosing(e);
				return; }
			// otherwise just minimize to the tray
			e.Cancel = Properties.Settings.Default.MinimizeToTray;
			// The window is minimized whether or not the close was cancelled; with MinimizeToTray
			// set, Frame_SizeChanged then removes it from the taskbar.
			this.WindowState = FormWindowState.Minimized;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadSavedSizeAndLocation();
			// On startup the cached copy wins and the service is only called when no cache exists.
			RefreshData(true);
			
			barLargeButtonItemWorkOffline.Down = Program.WorkOffline;

			// Sorting tag names ascending here, after the data is bound, puts the list in name
			// order.
			gridColumnTagName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			AdjustSearchBoxSize();
		}

		/// <summary>
		/// Runs on each idle pass, so command state and the title always follow the current offline
		/// flag without explicit updates elsewhere.
		/// </summary>
		internal override void OnIdle(object sender, EventArgs e)
		{
			// update controls
			base.OnIdle(sender, e);
			// Every command that needs the service, including XML export, is disabled while
			// offline.
			barLargeButtonItemDeletePost.Enabled =
			barLargeButtonItemEditPost.Enabled =
            barLargeButtonItemNewPost.Enabled =
            barLargeButtonItemRefreshData.Enabled = 
            barLargeButtonItemNewPostFromFirefox.Enabled =
            barLargeButtonItemNewPostFromIE.Enabled = 
            barLargeButtonItemExportXml.Enabled = !Program.WorkOffline;

			string newTitle = Properties.Resources.AppName;
			
			// The user name and offline marker are only appended once a user name is known;
			// otherwise the title is the bare app name.
			if (Common.UserName.Length > 0) { 
				newTitle += " : " + Common.UserName + (Program.WorkOffline ? "   (Offline)" : string.Empty);
			}

			this.Text = newTitle;

			barLargeButtonItemWorkOffline.Down = Program.WorkOffline;
		}

		private void MakeVisible()
		{
			// Restores the last non-minimized state recorded by Frame_SizeChanged, which starts as
			// Maximized.
			this.WindowState = previouslyViewedWindowState;
			// Setting TopMost briefly and clearing it again pulls the window in front of other
			// applications without leaving it pinned on top.
			this.TopMost     = true;

			this.BringToFront();
			this.Activate();

			this.TopMost     = false;
		}

		private void SetFieldNames()
		{
			gridColumnTagId.FieldName = "TagId";
			gridColumnTagName.FieldName = "Name";

			gridColumnPostId.FieldName = "PostId";
			gridColumnPostShared.FieldName = "Shared";
			gridColumnPostDescription.FieldName = "Description";
			gridColumnPostExtended.FieldName = "Extended";
			gridColumnPostUrl.FieldName = "Url";
			gridColumnPostHash.FieldName = "Hash";
			gridColumnPostTime.FieldName = "Time";
		}

		/// <summary>
		/// Refresh del.icio.us data.
		/// </summary>
		/// <param name="preferCache">True = if cached version of data is at hand, don't download</param>
		private void RefreshData(bool preferCache)
		{
			// During a crash or shutdown the data and grids are left as they are.
			if (Program.ExceptionThrown || Program.IsExiting ) { return; }

			try {
				// Offline uses the cache only, so DataSource can become null when no cache exists.
				if (Program.WorkOffline) {
					Program.DataSource = DeliciousData.GetDataFromCache();
				} else if (preferCache) {
					Program.DataSource = DeliciousData.GetDataFromCache();
					if (Program.DataSource == null) { 
						Program.DataSource = DeliciousData.GetData();
						// The refresh time is stamped only after a download, never after a cache
						// read, so the manual-refresh guard and the timer measure time since the
						// last real fetch.
						lastDeliciousDataRefreshTime = DateTime.Now; }
				} else {
					Program.DataSource = DeliciousData.GetData();
					lastDeliciousDataRefreshTime = DateTime.Now;
				}
			} catch (DeliciousTimeoutException exception) {
				// On a timeout or a general service error the failed GetData never assigns, so the
				// previously loaded data stays on screen.
				XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					Properties.Resources.Frame_DeliciousNotResponding,
					Properties.Resources.Frame_DeliciousNotResponding_Caption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				if (Utilities.IsEasterEggSet) {
					XtraMessageBox.Show(exception.ToString());
				}
			} catch (DeliciousNotAuthorizedException exception) {
				XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					Properties.Resources.Login_InvalidUsernamePassword,
					Properties.Resources.Login_InvalidUsernamePassword_Caption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				if (Utilities.IsEasterEggSet) {
					XtraMessageBox.Show(exception.ToString());
				}

				// Bad credentials clear the data, which leaves the grids bound to the old tables
				// but makes ApplyRowFilter return early.
				Program.DataSource = null;
			} catch (DeliciousException exception) {
				XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					Properties.Resources.Program_CantConnect,
					Properties.Resources.Program_CantConnect_Caption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				if (Utilities.IsEasterEggSet) {
					XtraMessageBox.Show(exception.ToString());
				}
			} catch (Exception ) {
				// Any other exception propagates to the caller; timerRefresh_Tick swallows it, the
				// menu handlers do not.
				throw;
			}

			// The filter is applied before the grids are rebound so the new tables already carry
			// the current view filter.
			ApplyRowFilter();

			if (Program.DataSource != null) {
				gridControlTags.DataSource = Program.DataSource.Tag;
				gridControlPosts.DataSource = Program.DataSource.Post;
			}

			LoadSelectedPost(false);
		}

		/// <summary>
		/// Re-reads the grids from the existing data set and reapplies the filter, without fetching
		/// anything.
		/// </summary>
		internal void RefreshDataGrids()
		{
			this.gridViewTags.RefreshData();
			this.gridViewPosts.RefreshData();
			ApplyRowFilter();
			LoadSelectedPost(false);
		}

		#region Tags / Posts

		/// <summary>
		/// Starts ten years back so the first refresh click and the first timer tick both pass
		/// their elapsed-time checks.
		/// </summary>
		private DateTime lastDeliciousDataRefreshTime = DateTime.Now.AddYears(-10);
		/// <summary>
		/// Trimmed text of the search box, captured in EditValueChanging and read by
		/// ApplyRowFilter.
		/// </summary>
		private string searchValue = string.Empty;

		/// <summary>
		/// Visibility of the preview pane; setting it also syncs the toggle button, resizes the
		/// posts pane and saves the choice to user settings.
		/// </summary>
		private bool WebPreviewVisibile
		{
			get { return this.splitContainerControlVertical.Panel2.Visible; }
			set
			{
				barLargeButtonItemToggleWebPreview.Down = value;

				if (value) {
					// show 'em
					splitContainerControlVertical.Panel2.Visible = true;
					// Undocking the posts pane lets the split container size it again next to the
					// browser.
					splitContainerControlVertical.Panel1.Dock = DockStyle.None;
					// Loading the focused post on show fills a preview that was not updated while
					// it was hidden.
					LoadSelectedPost(false);
				} else {
					// hide 'em
					splitContainerControlVertical.Panel2.Visible = false;
					// With the preview hidden, the posts pane fills the whole right side.
					splitContainerControlVertical.Panel1.Dock = DockStyle.Fill;
				}

				Properties.Settings.Default.ShowWebPreview = value;
				Properties.Settings.Default.Save();
			}
		}

		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl+F is reported as handled here, before the base class processes it.
			if (keyData == (Keys.Control | Keys.F)) {
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void LoadSavedSizeAndLocation()
		{
			// A saved position outside the current working area, for example after a monitor
			// change, is replaced by a centred one.
			Rectangle screen = Screen.GetWorkingArea(this);

			Point location = Properties.Settings.Default.Location;
			if (location.X < screen.Left || location.X > screen.Right) {
				// Example: working area 1920 wide, window 800 wide, saved X of -500 gives X = 960
				// - 400 = 560.
				location.X = (screen.Width) / 2 - this.Width / 2; }

			if (location.Y < screen.Top || location.Y > screen.Bottom) {
				location.Y = (screen.Height) / 2 - this.Height / 2; }

			this.Location = location;

			Size size = Properties.Settings.Default.ClientSize;
            // The saved size is applied as is, with no bounds check.
            this.Size = size;
		}

		/// <summary>
		/// The glyph button clears the search; clearing the active editor raises the value change
		/// events, which rebuild the filter.
		/// </summary>
		private void repositoryItemButtonEditSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			DevExpress.XtraEditors.TextEdit editor =
				this.barManager.ActiveEditor as DevExpress.XtraEditors.TextEdit;

			editor.EditValue = null;
			editor.SelectionStart = 0;
		}

		private void repositoryItemButtonEditSearch_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Null becomes an empty string, so ApplyRowFilter only has to test the length.
			this.searchValue = (e.NewValue == null ? string.Empty : e.NewValue.ToString().Trim());
		}

		private void repositoryItemButtonEditSearch_EditValueChanged(object sender, EventArgs e)
		{
			// Writes the trimmed value back to the bar item, with an empty search stored as null.
			barEditItemSearch.EditValue = (this.searchValue.Length == 0 ? null : this.searchValue);
			ApplyRowFilter();
		}

		private void gridViewPosts_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			LoadSelectedPost(false);
		}

		private void gridControlPosts_DoubleClick(object sender, EventArgs e)
		{
			// A double-click on a header or empty space does nothing; only a row opens the post
			// externally.
			if (!Utilities.ClickedInGridRow(gridViewPosts)) { return; }
			LoadSelectedPost(true);
		}

		/// <summary>
		/// Both focus and selection changes on the tag grid rebuild the filter, since either can
		/// change the selected rows.
		/// </summary>
		private void gridViewTags_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ApplyRowFilter();
		}

		private void gridViewTags_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			ApplyRowFilter();
		}

		/// <summary>
		/// Builds one DataView row filter from three ANDed parts: the visibility buttons, each
		/// search word, and the selected tags. Example: private-only, search "net", tag selected
		/// with posts 2 and 3 gives "Shared = False AND (1 &lt;&gt; 1 OR PostId = … OR Description
		/// LIKE 'net*' OR Description LIKE '* net*' …) AND (1 &lt;&gt; 1 OR PostId = 2 OR PostId =
		/// 3)".
		/// </summary>
		private void ApplyRowFilter()
		{
			if (Program.IsExiting || Program.ExceptionThrown || Program.DataSource == null) {
				return; }

			// add formatting for the row filter
			StringBuilder rowFilterBuilder = new StringBuilder();

			if (barLargeButtonItemShowOnlyPrivatePosts.Down) {
				// Concatenating the boolean yields "Shared = False"; the third branch uses an
				// always-true clause so the following AND parts have something to join to.
				rowFilterBuilder.Append("Shared = " + false);
			} else if (barLargeButtonItemShowOnlyPublicPosts.Down){
				rowFilterBuilder.Append("Shared = " + true);
			} else {
				rowFilterBuilder.Append("1 = 1");
			}


            // add whatever's in the Search box
			string filterValue = searchValue;
			// Each space-separated word adds its own AND group, so a post must match every word.
			if (filterValue != null && filterValue.Length > 0) { 

				filterValue = Utilities.EscapeFilterString(filterValue);

				char[] searchValueSeparators = " ".ToCharArray();
				string[] filterValuePieces = filterValue.Trim().Split(searchValueSeparators);
				foreach (string filterValueUnit in filterValuePieces) {
					if (filterValueUnit.Length != 0) {
						rowFilterBuilder.Append(" AND (");

						// filter on tags
						rowFilterBuilder.Append("1 <> 1");
						// A word matches tags whose names start with it; the posts of those tags
						// then match through the tag-post link table.
						DataRow[] tagRows = Program.DataSource.Tag.Select("Name LIKE '" + filterValueUnit + "*'");
						// Common.IdNull seeds the IN list so it is never empty when no tag name
						// matches.
						string tagFilter = "TagId IN (" + Common.IdNull;
						foreach (DataRow tagRow in tagRows) {
							tagFilter += ", " + tagRow["TagId"];
						}
						tagFilter += ")";

						DataRow[] tagPostRows = Program.DataSource.TagPost.Select(tagFilter);

						foreach (DataRow tagPostRow in tagPostRows) {
							rowFilterBuilder.Append(" OR PostId = " + tagPostRow["PostId"]);
						}
				
						// filter on everything else
						foreach (DataColumn dataColumn in Program.DataSource.Post.Columns) {
							if (dataColumn.DataType == typeof(string)) {
								rowFilterBuilder.Append(" OR " + dataColumn.ColumnName + " LIKE '" + filterValueUnit + "*'");
								// The two LIKE patterns match the word at the start of a string
								// column's value or at the start of any later space-separated word
								// in it.
								rowFilterBuilder.Append(" OR " + dataColumn.ColumnName + " LIKE '* " + filterValueUnit + "*'");
							}
						}
						rowFilterBuilder.Append(")");
					}
				}
			}

			// add formatting for the row filter
			rowFilterBuilder.Append(" AND (");
			// With no tag row selected, this group stays always false and every post is filtered
			// out.
			rowFilterBuilder.Append("1 <> 1");

			int[] selectedRows = gridViewTags.GetSelectedRows();
			foreach (int rowHandle in selectedRows) {
				int selectedTagId = Common.AllTagId;
				// A row handle that is no longer valid counts as the all-tags row, which lets
				// every post through.
				if (gridViewTags.IsValidRowHandle(rowHandle)) {
					selectedTagId = (int)gridViewTags.GetRowCellValue(rowHandle, gridColumnTagId);
				}

				if (selectedTagId == Common.AllTagId) {
					rowFilterBuilder.Append(" OR 1 = 1");
				} else {

					string filterValueForTagId = "TagId = " + selectedTagId;

					// Each selected tag adds its posts as PostId alternatives; selecting several
					// tags shows posts carrying any of them.
					if (Program.DataSource.TagPost != null) {
						DataRow[] tagPostRows = Program.DataSource.TagPost.Select(filterValueForTagId);
						foreach (DataRow tagPostRow in tagPostRows) {
							rowFilterBuilder.Append(" OR PostId = " + tagPostRow["PostId"]);
						}
					}
				}
			}

			rowFilterBuilder.Append(")");

			// now from that format, get a string and filter the posts for that.
			try {
				// A filter the DataView rejects is logged and the previous filter remains in
				// effect.
				Program.DataSource.Post.DefaultView.RowFilter = rowFilterBuilder.ToString();
			} catch (Exception exception) {
				Program.Logger.Fatal("Caught and ignored:\n" + exception);
			}

			// Refiltering can move the focused row, so the preview and status bar are updated to
			// match.
			LoadSelectedPost(false);
		}

		private void LoadSelectedPost(bool openExternal)
		{
			string url = string.Empty;
			// int.MinValue is the grid's invalid row handle, used when no post row is focused; the
			// URL then stays empty.
			if (gridViewPosts.FocusedRowHandle != int.MinValue) {
				url = gridViewPosts.GetRowCellValue(gridViewPosts.FocusedRowHandle, gridColumnPostUrl).ToString();
			}

			// With no URL, the preview keeps its last page and only the status bar is cleared.
			if (url.Length > 0) {
				if (WebPreviewVisibile) {
					try {
						// A COM failure from the browser control, or a URL that does not parse, is
						// logged and replaced by a blank page, so that a bad URL does not break row
						// navigation.
						webBrowser.Url = new Uri(url);
					} catch (Exception exception) when (exception is COMException || exception is UriFormatException) {
						Program.Logger.Error(exception);
						webBrowser.Url = new Uri("about:blank");
					}
				}

				// if user wants to open the URL externally, do it regardless of web preview flag
				if (openExternal) { 
					Utilities.OpenUrlInExternalBrowser(url);
				}
			}

			barStaticItemUrl.Caption = url;
		}

		private void gridControlTags_Resize(object sender, EventArgs e)
		{
			barStaticItemUrlSpacer.Width = this.gridControlTags.Width;
		}

		private void gridViewTags_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Only the name column of the all-tags row is relabelled; its stored name is left
			// untouched.
			if (e.Column == gridColumnTagName) {
				// show [All Tags] for the "all tags" row
				int currentTagId = (int)gridViewTags.GetRowCellValue(e.RowHandle, gridColumnTagId);
				if (currentTagId == Common.AllTagId) {
					e.DisplayText = Properties.Resources.Frame_AllTags;
				}
			}
		}

		private void gridViewPosts_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// The column's full date-time text is parsed back and shown as a long date without the
			// time; empty cells are skipped.
			if (e.Column == gridColumnPostTime && e.DisplayText.Length > 0) {
				string newStringVal = DateTime.Parse(e.DisplayText).ToLongDateString();
				e.DisplayText = newStringVal;
			}
		}

		private void barLargeButtonItemNewPost_ItemClick(object sender, ItemClickEventArgs e)
		{
			Post post = new Post();
			post.Show();
		}

		private void barLargeButtonItemNewPostFromFirefox_ItemClick(object sender, ItemClickEventArgs e)
		{
			string description;
			Uri url = Utilities.GetUrlFromFirefox(out description);

			// A null URL means the helper found no matching browser window.
			if (url != null) {
				Post post = new Post(url, description);
				post.Show();
			} else {
				XtraMessageBox.Show(
					NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					"Sorry, Netlicious was unable to find any Firefox windows.");
			}
		}

		private void barLargeButtonItemNewPostFromIE_ItemClick(object sender, ItemClickEventArgs e)
		{
			string description;
			Uri url = Utilities.GetUrlFromIE(out description);
			// The helpers are tried in turn and the first URL found wins, with its description
			// from the same call.
			if (url == null) {
				url = Utilities.GetUrlFromMaxthon(out description);
			}
			if (url == null) {
				url = Utilities.GetUrlFromMaxthon2(out description);
			}

			if (url != null) {
				Post post = new Post(url, description);
				post.Show();
			} else {
				XtraMessageBox.Show(
					NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					"Sorry, Netlicious was unable to find any IE windows.");
			}
		}
		
		private void barLargeButtonItemOpenPost_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Nothing is opened when no post row is focused.
			if (gridViewPosts.FocusedRowHandle == int.MinValue) { return; }

			LoadSelectedPost(true);
		}

		private void barLargeButtonItemGoToDelicious_ItemClick(object sender, ItemClickEventArgs e)
		{
			string tagName = string.Empty;
			// With no focused tag or the all-tags row focused, the tag part stays empty and the
			// link leads to the user's own page.
			if (gridViewTags.FocusedRowHandle != int.MinValue) {
				int tagId = Common.AllTagId;
				tagId = (int)gridViewTags.GetRowCellValue(gridViewTags.FocusedRowHandle, gridColumnTagId);
				if (tagId != Common.AllTagId) {
					tagName = gridViewTags.GetRowCellValue(gridViewTags.FocusedRowHandle, gridColumnTagName).ToString();
				}
			}

			string url = Common.DeliciousUrl.AbsoluteUri;

			// The tag name is URL-encoded so spaces and symbols survive in the path.
			url += Common.UserName + "/" + HttpUtility.UrlEncode(tagName);
			Utilities.OpenUrlInExternalBrowser(url);
		}

		private void barLargeButtonItemExportHtml_ItemClick(object sender, ItemClickEventArgs e)
		{
			string username = Properties.Settings.Default.DeliciousSettings;
			// The account name is decoded from the stored settings value and used in the dialog
			// title and the default file name.
			username = Utilities.DecodeUsername(username);

			this.saveFileDialog.Title = "Save " + username + "'s del.icio.us data as HTML page";
			this.saveFileDialog.DefaultExt = "html";
			this.saveFileDialog.Filter = "HTML Files|*.html|All Files|*.*";
			this.saveFileDialog.FileName = username + ".html";
			this.saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			// Any result other than Cancel writes the file; closing the writer also closes the
			// stream from OpenFile.
			if (this.saveFileDialog.ShowDialog() != DialogResult.Cancel) {
				Stream exportFile = this.saveFileDialog.OpenFile();
				if (exportFile != null) {
					StreamWriter writer = new StreamWriter(exportFile);
					try {
						// The HTML is built from the in-memory data set, so it also works while
						// offline.
						string exportedHtml = Export.AsHtml(username, Program.DataSource);
						writer.WriteLine(exportedHtml);
						writer.Flush();
					} finally {
						writer.Close();
					}
				}
			}
		}

		private void barLargeButtonItemExportXml_ItemClick(object sender, ItemClickEventArgs e)
		{
			string username = Properties.Settings.Default.DeliciousSettings;
			username = Utilities.DecodeUsername(username);

			this.saveFileDialog.Title = "Save " + username + "'s del.icio.us data as XML data";
			this.saveFileDialog.DefaultExt = "xml";
			this.saveFileDialog.Filter = "XML Files|*.xml|All Files|*.*";
			this.saveFileDialog.FileName = username + ".xml";
			this.saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			if (this.saveFileDialog.ShowDialog() != DialogResult.Cancel) {
				Stream exportFile = this.saveFileDialog.OpenFile();
				if (exportFile != null) {
					StreamWriter writer = new StreamWriter(exportFile);
					try {
						// The XML comes from the service library call rather than from the local
						// data set; OnIdle disables this command while offline.
						string rawXml = Delicious.Post.GetRawXml();
						writer.WriteLine(rawXml);
						writer.Flush();
					} finally {
						writer.Close();
					}
				}
			}
		}

		private void barLargeButtonItemWorkOffline_ItemClick(object sender, ItemClickEventArgs e)
		{
			// By the time ItemClick fires the check button has already toggled, so Down is the new
			// state; going online without a connection is forced back to offline.
			if (!barLargeButtonItemWorkOffline.Down && !Utilities.ConnectedToInternet) {
				barLargeButtonItemWorkOffline.Down = true;
				XtraMessageBox.Show(
					NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					Properties.Resources.Program_NoInternetConnection, 
					Properties.Resources.Program_NoInternetConnection_Caption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			} 
			// Program.WorkOffline is the flag OnIdle, RefreshData and the other commands read.
			Program.WorkOffline = barLargeButtonItemWorkOffline.Down;
		}

		private void barLargeButtonItemExit_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Marks the close as a real exit so OnClosing does not turn it into a minimize.
			userClickedExit = true;
			Close();
		}

		private void barLargeButtonItemCopyUrl_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (gridViewPosts.FocusedRowHandle == int.MinValue) { return; }
			string url = gridViewPosts.GetRowCellValue(gridViewPosts.FocusedRowHandle, gridColumnPostUrl).ToString();
			Utilities.CopyTextToClipboard(url);
		}

		private void barLargeButtonItemEditPost_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (gridViewPosts.FocusedRowHandle == int.MinValue) { return; }
			int postId = (int)gridViewPosts.GetRowCellValue(gridViewPosts.FocusedRowHandle, gridColumnPostId);

			Post existingPostForm = null;
			// The shared open-forms list is scanned under its lock; if an edit form for the same
			// post is already open it is brought forward instead of opening a second one.
			lock (Program.OpenForms.SyncRoot) {
				foreach (BaseForm currentForm in Program.OpenForms) {
					existingPostForm = currentForm as Post;
					if (existingPostForm != null && existingPostForm.PostId == postId) {
						existingPostForm.BringToFront();
						break;
					}
					// Resetting inside the loop makes sure only a form with a matching PostId
					// survives the loop.
					existingPostForm = null;
				}
			}

			if (existingPostForm == null) {
				existingPostForm = new Post(postId);
				Utilities.CenterChildFormInParent(existingPostForm, this);
				existingPostForm.Show();
			}
		}

		private void barLargeButtonItemDeletePost_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (gridViewPosts.FocusedRowHandle == int.MinValue) { return; }
			DataRow dataRow = gridViewPosts.GetDataRow(gridViewPosts.FocusedRowHandle);

			// The default button is the second one (No), so pressing Enter does not delete.
			DialogResult okToDelete = XtraMessageBox.Show(
				NetliciousStyleController.GetMessageBoxLookAndFeel(this),
				string.Format(Properties.Resources.Frame_DeletePost, dataRow["Description"]),
				Properties.Resources.Frame_DeletePost_Caption, 
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);

			if (okToDelete == DialogResult.Yes) {
				// The row is marked deleted, the data set is saved through DeliciousData, and the
				// grid reloads from its source.
				dataRow.Delete();
				DeliciousData.SaveData(Program.DataSource);
				gridControlPosts.RefreshDataSource();
				LoadSelectedPost(false);
			}
		}

		private void barLargeButtonItemEditTag_ItemClick(object sender, ItemClickEventArgs e) 
		{
			int tagId = (int)gridViewTags.GetRowCellValue(gridViewTags.FocusedRowHandle, "TagId");

			string tagNameCurrent = string.Empty;
			if (tagId != Common.AllTagId) {
				tagNameCurrent = gridViewTags.GetRowCellValue(gridViewTags.FocusedRowHandle, "Name").ToString();
			}

			// The dialog gets the focused tag's name, or an empty name for the all-tags row; an OK
			// result triggers a full download.
			using (Tag tagForm = new Tag(tagNameCurrent)) {
				Utilities.CenterChildFormInParent(tagForm, this);
				if (tagForm.ShowDialog(this) == DialogResult.OK) {
					RefreshData(false);
				}
			}
		}

		private void barLargeButtonItemPreferences_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (Preferences preferences = new Preferences()) {
				Utilities.CenterChildFormInParent(preferences, this);
				DialogResult result = preferences.ShowDialog();

				// Any result but Cancel reloads data from the service and re-syncs the
				// auto-refresh timer with the possibly changed setting.
				if (result != DialogResult.Cancel) { 
					RefreshData(false);
					timerRefreshDeliciousData.Enabled = Properties.Settings.Default.AutoRefreshDeliciousDataEnabled;
                }
			}
		}

		/// <summary>
		/// Shared by the three visibility buttons; they sit in one check group, so one DownChanged
		/// is enough to rebuild the filter.
		/// </summary>
		private void barLargeButtonItemFilterPosts_DownChanged(object sender, ItemClickEventArgs e)
		{
			ApplyRowFilter();
		}

		private void barLargeButtonItemToggleWebPreview_ItemClick(object sender, ItemClickEventArgs e)
		{
			WebPreviewVisibile = barLargeButtonItemToggleWebPreview.Down;
		}

		private void barLargeButtonItemRefreshData_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Refresh requests within five seconds of the last download are ignored, which also
			// covers a held F5 key.
			if (lastDeliciousDataRefreshTime < DateTime.Now.AddSeconds(-5)) { 
				RefreshData(false); }
		}

		#endregion Tags / Posts


		private void barLargeButtonItemHelp_ItemClick(object sender, ItemClickEventArgs e)
		{
            if (Utilities.HelpIsAvailable) {
                Utilities.ShowHelp(sender as Control);
            } else {
                XtraMessageBox.Show(
                    NetliciousStyleController.GetMessageBoxLookAndFeel(this),
                    "Help is not yet available for Netlicious.", 
                    "Not Available", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

        private void barButtonItemDonate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a fixed donation page in the external browser.
            Utilities.OpenUrlInExternalBrowser("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=donations%40mail%2eexample&item_name=Support%20Netlicious%20Development&no_shipping=0&no_note=1&tax=0&currency_code=USD&lc=US&bn=PP%2dDonationsBF&charset=UTF%2d8");
        }

		private void barLargeButtonItemSubmitFeedback_ItemClick(object sender, ItemClickEventArgs e)
		{
			// show submit-report dialog box
			using (ErrorDialog errorDialog = new ErrorDialog()) {
				Utilities.CenterChildFormInParent(errorDialog, this);
				// Anything but Cancel is followed by an update check.
				if (errorDialog.ShowDialog() != DialogResult.Cancel) { 
					Program.CheckForSoftwareUpdates(true, false);
				}
			}
		}

		private void barLargeButtonItemCheckForUdates_ItemClick(object sender, ItemClickEventArgs e)
		{
			Program.CheckForSoftwareUpdates(true, true);
		}

		private void barLargeButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e)
		{
			// show About box
			using (AboutBox aboutBox = new AboutBox()) {
				Utilities.CenterChildFormInParent(aboutBox, this);
				aboutBox.ShowDialog(this);
			}
		}

		private void barLargeButtonItemOpenNetlicious_ItemClick(object sender, ItemClickEventArgs e)
		{
			MakeVisible();
		}

		private void Frame_DragDrop(object sender, DragEventArgs e)
		{
			Dictionary<string, string> urlsToLoad = new Dictionary<string, string>();

			// from IE
			try {
				// Text data is read as the URL and file-description streams; the first 512 bytes
				// of each are read, and each string runs up to the first zero byte.
				if (e.Data.GetDataPresent(DataFormats.Text)) {
					Stream urlInfoStream         = (Stream)e.Data.GetData("UniformResourceLocator");
					Stream fileGroupDescriptor = (Stream)e.Data.GetData("FileGroupDescriptor");
			
					byte[] urlBytes = new byte[512];
					urlInfoStream.Read(urlBytes, 0, 512);
					urlInfoStream.Close();
			
					StringBuilder urlStringBuilder = new StringBuilder();
					for (int i = 0; urlBytes[i] != 0; i++) {
						urlStringBuilder.Append((char)urlBytes[i]);
					}
			
					string urlString = urlStringBuilder.ToString();
			
					byte[] descBytes = new byte[512];
					fileGroupDescriptor.Read(descBytes, 0, 512);
					fileGroupDescriptor.Close();
			
					StringBuilder descStringBuilder = new StringBuilder();
					// The description text starts at byte offset 76 of the descriptor block.
					for (int i = 76; descBytes[i] != 0; i++) {
						descStringBuilder.Append((char)descBytes[i]);
					}
			
					string descriptionString = descStringBuilder.ToString();
					// The text after the last dot is dropped; with no dot, Substring gets -1 and
					// throws, the catch below swallows it and nothing from this drop is added.
					descriptionString = descriptionString.Substring(0, descriptionString.LastIndexOf("."));
					urlsToLoad.Add(urlString, descriptionString);
				} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
					// from FireFox
					string[] urlFiles = e.Data.GetData(DataFormats.FileDrop) as string[];
					if (urlFiles != null && urlFiles.Length > 0) {
						foreach (string currentFile in urlFiles) {
							// Only files whose names end in "url", in any letter case, are read;
							// the first line starting with "URL=" supplies the address and the
							// file name supplies the description.
							if (currentFile.EndsWith("url", true, System.Globalization.CultureInfo.InvariantCulture)) {
								string urlString = string.Empty;
								string[] currentLines = File.ReadAllLines(currentFile);
								foreach (string line in currentLines) {
									if (line.StartsWith("URL=")) {
										urlString = line.Substring(4);
										break;
									}
								}
								string descriptionString = Path.GetFileNameWithoutExtension(currentFile);
								// Dictionary.Add throws on a repeated URL; the catch stops parsing
								// there but keeps the entries already added.
								urlsToLoad.Add(urlString, descriptionString);
							}
						}
					}
				}
			} catch {
				// an exception is pretty much unavoidable
				// in some cases the read fails, or descBytes[] doesn't match
				// desired bytes, etc. still doesn't hurt to try parsing
			}

			// Without any data, offline and with no cache, there are no posts to add to or edit.
			if (Program.DataSource == null) { return; }

			// now try to load each URL
			foreach (var keyValuePair in urlsToLoad) {
				// An exact URL string match with an existing post opens that post for editing;
				// otherwise a new post form is started with the dropped description.
				string urlString = keyValuePair.Key;
				string descriptionString = keyValuePair.Value;

				Post formOfExistingPost = null;

				// if this post exists, then edit existing
				foreach (DataRow row in Program.DataSource.Post.Rows) {
					string currentUrl = row["Url"].ToString();
					if (currentUrl == urlString) {
						int existingPostId = (int)row["PostId"];
						formOfExistingPost = new Post(existingPostId);
						break;
					}
				}

				// otherwise start a new post
				if (formOfExistingPost == null) { 
					formOfExistingPost = new Post(new Uri(urlString), descriptionString);
				}
				formOfExistingPost.Show();
			}
		}

		private void Frame_DragEnter(object sender, DragEventArgs e)
		{
			// Text is accepted as it is; a file drop is accepted only for 1 to 10 files with at
			// least one ending in "url".
			if (e.Data.GetDataPresent(DataFormats.Text)) {
				e.Effect = DragDropEffects.Copy;
			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				string[] urlFiles = e.Data.GetData(DataFormats.FileDrop) as string[];
				if (urlFiles != null && urlFiles.Length > 0 && urlFiles.Length <= 10) {
					foreach (string currentFile in urlFiles) {
						if (currentFile.EndsWith("url", true, System.Globalization.CultureInfo.InvariantCulture)) {
							e.Effect = DragDropEffects.Copy;
							return;
						}
					}
				}
				e.Effect = DragDropEffects.None;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
		}

		private void gridViewPosts_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			if (e.Column == gridColumnPostDescription) {
				// The header caption shows the number of rows currently in the filtered view.
				e.Info.Caption = string.Format(Properties.Resources.Frame_PostHeader, gridViewPosts.RowCount);
			}
		}

		private void gridViewTags_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			if (e.Column == gridColumnTagName) {
				// One is subtracted so the all-tags row is not counted.
				e.Info.Caption = string.Format(Properties.Resources.Frame_TagHeader, gridViewTags.RowCount - 1);
			}
		}

		/// <summary>
		/// Last non-minimized window state, restored by MakeVisible when the window is brought back
		/// from the tray.
		/// </summary>
		private FormWindowState previouslyViewedWindowState = FormWindowState.Maximized;
		private void Frame_SizeChanged(object sender, EventArgs e)
		{
			AdjustSearchBoxSize();

			// When minimized with MinimizeToTray set, the window leaves the taskbar and is reached
			// through the tray icon.
			if (this.WindowState == FormWindowState.Minimized) {
				if (Properties.Settings.Default.MinimizeToTray) {
					// hide from taskbar
					this.ShowInTaskbar = false; 
				}
			} else {
				// Size is saved only in the Normal state, so maximizing does not overwrite the
				// restored size.
				if (this.WindowState == FormWindowState.Normal) {
					Properties.Settings.Default.ClientSize = this.Size;
				}
				if (previouslyViewedWindowState != this.WindowState) { 
					previouslyViewedWindowState = this.WindowState; 
				}
				// make sure main form is visible as part of taskbar
				ShowInTaskbar = true;
			}
		}

		private void Frame_LocationChanged(object sender, EventArgs e)
		{
			// As with size, only Normal-state positions are saved and later checked by
			// LoadSavedSizeAndLocation.
			if (this.WindowState == FormWindowState.Normal) {
				Properties.Settings.Default.Location = this.Location;
			}
		}


		/// <summary>
		/// Gives the spacer in front of the search box whatever width remains. Example: form width
		/// 1200, other button bar links 500 wide, plus the 300 reserve, gives 1200 - 800 = 400; a
		/// narrow form clamps it to 0.
		/// </summary>
		private void AdjustSearchBoxSize()
		{
			int fixedWidth = 300;
			foreach (BarItemLink barItemLink in this.barButtonBar.ItemLinks) {
				// The spacer's own link is left out, so its current width does not feed into its
				// next width.
				if (!barStaticItemTopSpacer.Links.Contains(barItemLink)) {
					fixedWidth += barItemLink.Width;
				}
			}
			int allowableSearchBoxWidth = this.Width - fixedWidth;
			if (allowableSearchBoxWidth < 0) { allowableSearchBoxWidth = 0; }
			barStaticItemTopSpacer.Width = allowableSearchBoxWidth;
		}

		private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			ToolTipControlInfo info = null;

			// Get the view at the current position. 
			if (e.SelectedControl == this.gridControlPosts) {
				try {
					GridView view = this.gridControlPosts.GetViewAt(e.ControlMousePosition) as GridView;
					// The early return still runs the finally block, so e.Info is set to null and
					// no tooltip shows.
					if (view == null) { return; }

					GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);

					if (hi != null && hi.InRowCell && hi.RowHandle != int.MinValue) {
						DataRow dataRow = view.GetDataRow(hi.RowHandle);

						if (dataRow != null) {
							int postId = (int)dataRow["PostId"];
							string postDescription = dataRow["Description"].ToString();
							string postUrl = dataRow["Url"].ToString();

							string tagsForPost = DeliciousData.GetTagsForPost(postId);

							string text = string.Format("{0}\n{1}\nTags: {2}", postDescription, postUrl, tagsForPost);

							// Keying the tooltip on row handle and column makes it update when the
							// mouse moves to another cell.
							info = new ToolTipControlInfo(new CellToolTipInfo(hi.RowHandle, hi.Column, "cell"), text);
						}
					}
				} finally {
					e.Info = info;
				} 
			}
		}

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // The period setting is in hours with a decimal fraction; 1.5 becomes 1 hour and 0.5 ×
            // 60 = 30 minutes. The timer ticks every five minutes and fetches only when that span
            // has passed since the last download.
            decimal refreshTime = Properties.Settings.Default.AutoRefreshDeliciousDataPeriod;
            TimeSpan refreshSpan = new TimeSpan((int)refreshTime, (int)((decimal)60 * (refreshTime - (int)refreshTime)), 0);
            TimeSpan since = DateTime.Now - lastDeliciousDataRefreshTime;
            if (since > refreshSpan) { 
                try {
                    // Exceptions are dropped here so a failing background refresh does not stop
                    // the timer or surface an error.
                    RefreshData(false);
                } catch (Exception) { 
                }
            }
        }

        private void timerCheckForNetliciousUpdates_Tick(object sender, EventArgs e)
        {
            try {
                UpdateNetliciousFrequency updateFrequency = (UpdateNetliciousFrequency)Properties.Settings.Default.CheckForNetliciousUpdates;
                TimeSpan updateFrequencySpan = new TimeSpan();
                // Never skips the check; Daily, Weekly and Monthly map to 1, 7 and 30 days; any
                // other value leaves a zero span, so a check runs on every ten-minute tick.
                if (updateFrequency == UpdateNetliciousFrequency.Never) { return; }
                if (updateFrequency == UpdateNetliciousFrequency.Daily) { updateFrequencySpan = new TimeSpan((int)1, 0, 0, 0); } else if (updateFrequency == UpdateNetliciousFrequency.Weekly) { updateFrequencySpan = new TimeSpan((int)7, 0, 0, 0); } else if (updateFrequency == UpdateNetliciousFrequency.Monthly) { updateFrequencySpan = new TimeSpan((int)30, 0, 0, 0); }

                // The last-check time is read from settings on each tick.
                DateTime lastCheckedForUpdates = Properties.Settings.Default.LastCheckedForNetliciousUpdates;
                TimeSpan sinceLastCheck = DateTime.Now - lastCheckedForUpdates;

                if (sinceLastCheck > updateFrequencySpan) {
                    // do the deed ...
                    Program.CheckForSoftwareUpdates(true, false);
                }
            } catch (Exception exception) {
                // Any failure, such as a setting value that does not cast, is logged and the tick
                // ends.
                Program.Logger.Fatal("failed silently:\n" + exception);
            }

        }

		private void gridControlPosts_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) {
				GridHitInfo gridHitInfo = gridViewPosts.CalcHitInfo(e.Location);
				// Right-clicking a row focuses it first, so the menu commands act on the row under
				// the mouse; clicks outside rows show no menu.
				if (gridHitInfo.InRow) {
					this.gridViewPosts.FocusedRowHandle = gridHitInfo.RowHandle;
					popupMenuPosts.ShowPopup(Control.MousePosition); 
				}
			}
		}

		private void gridControlTags_MouseUp(object sender, MouseEventArgs e)
        {
			if (e.Button == MouseButtons.Right) {
				GridHitInfo gridHitInfo = gridViewTags.CalcHitInfo(e.Location);
				if (gridHitInfo.InRow) {
					this.gridViewTags.FocusedRowHandle = gridHitInfo.RowHandle;
					popupMenuTags.ShowPopup(Control.MousePosition);
				}
			}
		}

		private void gridViewPosts_CalcPreviewText(object sender, CalcPreviewTextEventArgs e)
		{
			GridView gridView = (GridView)sender;
			// The one-line preview under each post shows its tags, using the PostId of the data
			// row.
			DataRow dataRow = gridView.GetDataRow(e.RowHandle);
			if (dataRow != null) {
				int postId = (int)dataRow["PostId"];
				string tagsForPost = DeliciousData.GetTagsForPost(postId);

				e.PreviewText = string.Format("Tags: {0}", tagsForPost);
			}
		}

		private void repositoryItemButtonEditSearch_KeyDown(object sender, KeyEventArgs e)
		{
			ButtonEdit buttonEdit = sender as ButtonEdit;
			if (buttonEdit == null) { return; }

			// Enter in the search box opens the focused post externally.
			if (e.KeyCode == Keys.Return) {
				this.LoadSelectedPost(true);
				e.Handled = true;
			}

			// Ctrl+Up and Ctrl+Down step the focused post within 0 to RowCount - 1 while typing
			// focus stays in the search box.
			if (e.Control) {
				switch (e.KeyCode) {
					case Keys.Down:
						if (gridViewPosts.FocusedRowHandle < this.gridViewPosts.RowCount - 1) {
							this.gridViewPosts.FocusedRowHandle++;
						}
						e.Handled = true; 
						break;
					case Keys.Up:
						if (gridViewPosts.FocusedRowHandle > 0) {
							this.gridViewPosts.FocusedRowHandle--;
						}
						e.Handled = true; 
						break;
				}
			}
        }

		private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			// Both single and double left clicks restore the window; the button comes from
			// MouseDown.
			if (pressedButton == MouseButtons.Left) { 
				MakeVisible();
			}
		}

		private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (pressedButton == MouseButtons.Left) { 
				MakeVisible();
			}
		}

		private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
		{
			pressedButton = e.Button;
		}

		private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
		{
			// A right button release shows the tray menu at the cursor; any exception from showing
			// it is ignored.
			if (pressedButton == MouseButtons.Right) {
				try {
					popupMenuNotifyIcon.ShowPopup(Control.MousePosition);
				} catch (Exception) {
				}
			}
        }

    } // Frame

}
