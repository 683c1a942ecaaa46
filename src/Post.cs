using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Delicious.Exceptions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Misc;
using Velnovik.Netlicious.Properties;

namespace Velnovik.Netlicious
{
	internal partial class Post : BaseForm
	{
		/// <summary>
		/// Stays IdNull for a new post until Save reads the id from the added row.
		/// </summary>
		private Int32 _PostId = Common.IdNull;
		private DeliciousDataSet.PostRow dataRow;
		private Boolean _IsNewPost;

		// Default constructor to handle creating a new post
		public Post()
		{
			InitNew(null, null);
		}

		// Used from the Bookmarklet to create a new post
		public Post(Uri uri, String description)
		{
			InitNew(uri, description);
		}

		// Used to edit an existing post
		public Post(Int32 postId)
		{
			InitializeComponent();

			if (DesignMode)
			{
				return;
			}

			NetliciousStyleController.SetFormStyles(this);

			_PostId = postId;

			var find = "PostId = " + PostId;
			var row = Program.DataSource.Post.Select(find);
			// PostId is the key, so anything other than exactly one match means the id is not in
			// the local data set.
			if (row.Length != 1)
			{
				throw new ArgumentException("Post was not found in the datasource", "postId");
			}

			dataRow = row[0] as DeliciousDataSet.PostRow;

			Text = String.Format(Resources.Post_EditPost_Caption, dataRow["Description"]);

			DateTime timestamp;
			// Time is stored as text; when it does not parse, the date label stays hidden.
			Boolean parsed = DateTime.TryParse(dataRow["Time"].ToString(), out timestamp);
			if (parsed)
			{
				labelControlPostDate.Visible = true;
				labelControlPostDate.Text =
					String.Format(labelControlPostDate.Text, timestamp.ToShortDateString() + " " + timestamp.ToShortTimeString());
			}

			BindControls();
		}


		private void InitNew(Uri uri, String description)
		{
			InitializeComponent();

			if (DesignMode)
			{
				return;
			}

			NetliciousStyleController.SetFormStyles(this);

			Text = String.Format(Resources.Post_NewPost_Caption, description);
			_IsNewPost = true;
			dataRow = Program.DataSource.Post.NewPostRow();
			dataRow["Description"] = description ?? String.Empty;
			dataRow["Extended"] = String.Empty;
			dataRow["Url"] = uri != null && uri.AbsoluteUri != null ? uri.AbsoluteUri : String.Empty;
			dataRow["Shared"] = true;
			dataRow.EndEdit();
			BindControls();
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// This seems to be the only way I can stop the 3d border around it showing
			comboBoxEditAddTag.Properties.BorderStyle = BorderStyles.NoBorder;

			// fill the autoCompleteTextBoxTags and comboBoxEditAddTag with the same collection
			var autoCompleteCollection = new List<String>();

			foreach (DataRow row in Program.DataSource.Tag.Rows)
			{
				// The pseudo "all tags" row is not a real tag and is left out of both suggestion
				// lists.
				if ((int)row["TagId"] == Common.AllTagId)
				{
					continue;
				}

				autoCompleteCollection.Add(row["Name"].ToString());
			}

			// Associate the same tags with the autoCompletMemoEditTags as autocomplete
			autoCompleteMemoEditTags.AutoCompleteCollection = autoCompleteCollection;

			comboBoxEditAddTag.Properties.Items.AddRange(autoCompleteCollection);

			// Find the recommended and popular tags
			var uriString = dataRow["Url"].ToString();
			string[] recommendedTags, popularTags;
			Utilities.GetTagMetadata(uriString, out recommendedTags, out popularTags);

			// Recommended and popular arrays are assigned crosswise, each to the selector of the
			// other name; swapping them back changes which list appears under which label.
			tagSelectorRecommended.TagCollection = popularTags;
			tagSelectorPopular.TagCollection = recommendedTags;

			// Select all tags currently associated with this new post
			var tags = autoCompleteMemoEditTags.Text.Split(' ');
			foreach (var tag in tags)
			{
				tagSelectorRecommended.UpdateTagSelectedState(tag, true);
				tagSelectorPopular.UpdateTagSelectedState(tag, true);
			}
		}


		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);

			// Grids are refreshed only after a successful save, which is the only path that sets
			// OK.
			if (DialogResult == DialogResult.OK)
			{
				Program.Frame.RefreshDataGrids();
			}
			else if (dataRow.RowState != DataRowState.Detached)
			{
				// Without a successful save the edits that the bound fields wrote into the row are
				// thrown away, and a new row that a failed save added is taken out again.
				dataRow.RejectChanges();
			}
		}


		private void BindControls()
		{
			textEditUrl.DataBindings.Add("EditValue", dataRow, "Url");
			textEditDescription.DataBindings.Add("EditValue", dataRow, "Description");
			memoEditExtended.DataBindings.Add("EditValue", dataRow, "Extended");
			// The check box has ValueChecked = false and ValueUnchecked = true, so ticking
			// "private" stores Shared = false and a new post starts unticked because Shared is
			// preset to true.
			checkEditPrivate.DataBindings.Add("EditValue", dataRow, "Shared");

			if (!IsNewPost)
			{
				autoCompleteMemoEditTags.EditValue = Common.GetPostTags(PostId);
			}
		}


		private void simpleButtonSave_Click(object sender, EventArgs e)
		{
			if (Program.WorkOffline)
			{
				XtraMessageBox.Show(
					NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					Resources.Post_WorkingOffline,
					Resources.Post_WorkingOffline_Caption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}

			// automatically have Url as the description
			var description = dataRow["Description"].ToString().Trim();
			// A blank or whitespace-only description is replaced by the URL, so a saved post never
			// has an empty title.
			if (description.Length == 0)
			{
				dataRow["Description"] = dataRow["Url"];
			}

			// EndEdit commits the bound control values into the row before Time, PostId and tags
			// are read from it.
			dataRow.EndEdit();

			if (IsNewPost)
			{
				// Round-trip "o" format of UTC time, e.g. 2009-03-05T14:07:00.0000000Z.
				dataRow["Time"] = string.Format("{0:o}", DateTime.Now.ToUniversalTime());
				try
				{
					Program.DataSource.Post.AddPostRow(dataRow);
				}
				catch (ArgumentException ex)
				{
					Program.Logger.Warn(ex);

					// An earlier Save that failed to upload has added the row already; it is still
					// pending as an addition, so SaveData sends it once.
				}
			}

			// Must run after AddPostRow so a new row has its PostId before tags are written
			// against it.
			_PostId = (Int32)dataRow["PostId"];

			// Tags are stored locally before the upload, so they stay in the data set even if
			// SaveData then fails and the dialog stays open.
			Common.UpdatePostTags(PostId, autoCompleteMemoEditTags.Text);

			try
			{
				DeliciousData.SaveData(Program.DataSource);
			}
			catch (DeliciousTimeoutException)
			{
				XtraMessageBox.Show(
					NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					Resources.Frame_DeliciousNotResponding,
					Resources.Frame_DeliciousNotResponding_Caption,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return;
			}
			catch (DeliciousException)
			{
				XtraMessageBox.Show(
					NetliciousStyleController.GetMessageBoxLookAndFeel(this),
					Resources.Program_CantConnect,
					Resources.Program_CantConnect_Caption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}

			DialogResult = DialogResult.OK;

			Close();
		}

		public Boolean IsNewPost
		{
			get { return _IsNewPost; }
		}

		public Int32 PostId
		{
			get { return _PostId; }
		}

		private void autoCompleteMemoEditTags_EditValueChanged(object sender, EventArgs e)
		{
			var currentWords = new List<string>(autoCompleteMemoEditTags.Text.Split(' '));

			foreach (var word in currentWords)
			{
				//ensure that all words in the text box are highlighted
				tagSelectorPopular.UpdateTagSelectedState(word, true);
				tagSelectorRecommended.UpdateTagSelectedState(word, true);
			}

			// ensure all non-highlighted words are actually removed
			foreach (var tag in tagSelectorPopular.TagCollection)
			{
				// Contains is case-sensitive, so a selector tag differing only in case from a
				// typed word is unselected.
				if (!currentWords.Contains(tag))
				{
					tagSelectorPopular.UpdateTagSelectedState(tag, false);
				}
			}

			foreach (var tag in tagSelectorRecommended.TagCollection)
			{
				if (!currentWords.Contains(tag))
				{
					tagSelectorRecommended.UpdateTagSelectedState(tag, false);
				}
			}
		}

		private void comboBoxEditAddTag_SelectedValueChanged(object sender, EventArgs e)
		{
			var selectedTag = comboBoxEditAddTag.Text;

			var words = new List<string>(autoCompleteMemoEditTags.Text.Split(' '));
			if (!words.Contains(selectedTag))
			{
				// Appends with a leading space even when the box is empty, giving text like "
				// foo"; the empty first word is harmless to the split checks.
				autoCompleteMemoEditTags.Text += " " + selectedTag;
			}
		}

		private void textEditUrl_Leave(object sender, EventArgs e)
		{
			var url = textEditUrl.Text.Trim();

			// if the url doesn't contain :// we assume http
			if (url.Length == 0)
			{
				return;
			}

			string newUri;
			if (url.IndexOf("://") >= 0)
			{
				newUri = url;
			}
			else
			{
				newUri = "http://" + url;
			}

			textEditUrl.EditValue = newUri;
		}

		private void textEditUrl_Validated(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}

			string uri = textEditUrl.Text.Trim();
			if (uri.Length == 0)
			{
				errorProvider.SetError(textEditUrl, Resources.Post_NoUrlError);
				return;
			}

			errorProvider.Clear();
		}

		private void textEditUrl_EditValueChanged(object sender, EventArgs e)
		{
			var uri = textEditUrl.Text.Trim();
			// Save is enabled only while the URL has non-whitespace text, matching the error shown
			// on validation.
			simpleButtonSave.Enabled = uri.Length > 0;
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void Post_SizeChanged(object sender, EventArgs e)
		{
			autoCompleteMemoEditTags.UpdatePopupPosition();
		}

		private void tagSelector_SelectedTagsChanged(object sender, SelectedTagsChangedEventArgs e)
		{
			var selector = sender as TagSelector;
			if (selector == null)
			{
				return;
			}

			// update the state of popup box
			if (e.Selected)
			{
				autoCompleteMemoEditTags.AddWordToList(e.Tag);
			}
			else
			{
				autoCompleteMemoEditTags.RemoveWordFromList(e.Tag);
			}

			// autoselect the item in the other tag selector
			if (selector.Equals(tagSelectorPopular))
			{
				tagSelectorRecommended.UpdateTagSelectedState(e.Tag, e.Selected);
				return;
			}

			if (selector.Equals(tagSelectorRecommended))
			{
				tagSelectorPopular.UpdateTagSelectedState(e.Tag, e.Selected);
			}
		}
	}
}
