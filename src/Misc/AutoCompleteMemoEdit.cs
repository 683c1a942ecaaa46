using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Velnovik.Netlicious.Misc {
	
	/// <summary>
	/// A memo edit with auto-completion and a word-wrap function.
	/// </summary>
	internal class AutoCompleteMemoEdit : XtraUserControl {
		/// <summary>
		/// This must not be null, since memoEdit_EditValueChanged calls FindAll on it.
		/// </summary>
		private List<String> _AutoCompleteCollection = new List<String>();
		private bool blockAutoCompletePopup = false;
		/// <summary>
		/// This backing delegate lets the hiding EditValueChanged event be raised from the inner
		/// memo's changes in OnEditValueChanged.
		/// </summary>
		private EventHandler EditValueChanged_ = null;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public AutoCompleteMemoEdit() {
			InitializeComponent();

			// The host's look is copied only once, at construction.
			memoEdit.LookAndFeel.Assign(this.LookAndFeel);
			listBoxControl.LookAndFeel.Assign(this.LookAndFeel);
			popupContainerControl.LookAndFeel.Assign(this.LookAndFeel);
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the collection of items in the AutoCompleteMemoEdit.
		/// </summary>
		[Category("Data"), 
		Description("Gets or sets the collection of items in the AutoCompleteMemoEdit")]
		public List<String> AutoCompleteCollection {
			get { return _AutoCompleteCollection; }
			set { _AutoCompleteCollection = value; }
		}

		/// <summary>
		/// Gets or sets the edit value sent to the inner MemoEdit control.
		/// </summary>
		public object EditValue {
			get { return memoEdit.EditValue; }
			set { memoEdit.EditValue = value; }
		}

		/// <summary>
		/// Gets or sets the text value sent to the inner MemoEdit control.
		/// </summary>
		public new string Text {
			get { return memoEdit.Text; }
			set { memoEdit.Text = value; }
		}

		/// <summary>
		/// Occurs when the <see cref="EditValue"/> has changed.
		/// </summary>
		public new event EventHandler EditValueChanged {
			add {
				EditValueChanged_ += value;
			}
			remove {
				EditValueChanged_ -= value;
			}
		}

		#endregion

		#region Control events

		/// <summary>
		/// Called when the popup has changed it's visibility.
		/// </summary>
		private void popupContainerControl_VisibleChanged(object sender, EventArgs e) {
			//If the popup is not visible, we want the Enter key to reach the parent control;
			//while it is visible, the MemoEdit takes it to accept a suggestion.
			popupContainerControl.BringToFront();
			// BringToFront keeps the popup above its sibling controls in whichever parent holds
			// it.
			memoEdit.Properties.AcceptsReturn = popupContainerControl.Visible;
		}

		/// <summary>
		/// Called when a key has been pressed when the MemoEdit has focus. Processed
		/// interaction within the control only (if the popup window is visible, and
		/// which item in the list is highlighted).
		/// </summary>
		private void memoEdit_KeyDown(object sender, KeyEventArgs e) {
			switch(e.KeyCode) {
				case Keys.Return:
				case Keys.Tab:
					// Only a suggestion the popup shows is taken; a hidden popup's list is stale.
					if (popupContainerControl.Visible && listBoxControl.SelectedValue != null) {
						//Replace current word to reflect chosen AutoComplete item.
						this.ReplaceCurrentWord(listBoxControl.SelectedValue.ToString());
						//Move the SelectionStart to the end of the MemoEdit content:
						memoEdit.SelectionStart = memoEdit.Text.Length;
						memoEdit.SelectionLength = 0;
					}
					popupContainerControl.Hide();
					// Return and Tab are consumed here in every case, so neither inserts a
					// character; accepting also moves the caret to the end and closes the popup.
					e.SuppressKeyPress = e.Handled = true;
					break;
				case Keys.Down:
					if (listBoxControl.SelectedIndex < listBoxControl.Items.Count - 1) {
						++listBoxControl.SelectedIndex;
						e.SuppressKeyPress = e.Handled = true;
					}
					break;
				case Keys.Up:
					// Up and Down are consumed only when they move the selection; otherwise the
					// memo handles them.
					if (listBoxControl.SelectedIndex > 0) {
						--listBoxControl.SelectedIndex;
						e.SuppressKeyPress = e.Handled = true;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Called when the <see cref="EditValue"/> has changed.
		/// </summary>
		private void OnEditValueChanged() {
			if (EditValueChanged_ != null) EditValueChanged_(this, new EventArgs());
		}

		/// <summary>
		/// Called when <see cref="EditValue"/> has changed.
		/// Automatically shows and hides the suggestions popup.
		/// </summary>
		private void memoEdit_EditValueChanged(object sender, EventArgs e) {
			// Text set by AddWordToList returns here, so it neither opens the popup nor raises
			// EditValueChanged to subscribers.
			if (blockAutoCompletePopup) return;
			List<string> StringsThatMatchInput = AutoCompleteCollection.FindAll(MatchesInput);
			listBoxControl.Items.Clear();
			if (StringsThatMatchInput.Count > 0) {
				listBoxControl.Items.AddRange(StringsThatMatchInput.ToArray());
				listBoxControl.SelectedIndex = 0;
				if (!popupContainerControl.Visible) {
					// The popup moves onto the form so it can draw outside this control's bounds.
					// This happens only while it is unparented or still inside this control.
					if (popupContainerControl.Parent == null || 
						popupContainerControl.Parent == this) {

						Form form = this.FindForm();
						popupContainerControl.Parent = form;
						listBoxControl.LookAndFeel.UseDefaultLookAndFeel = false;
						listBoxControl.LookAndFeel.UseWindowsXPTheme = true;
					}
					// The location is set before AutoSizePopup, which measures the height left
					// below the popup's Top.
					popupContainerControl.Location = TextInputPoint();
					popupContainerControl.Show();
				}
				AutoSizePopup();
			} else popupContainerControl.Hide();
			
			OnEditValueChanged();
		}

		/// <summary>
		/// Moves the popup display alongside the text caret.
		/// </summary>
		internal void UpdatePopupPosition() {
			this.popupContainerControl.Location = this.TextInputPoint();
		}

		/// <summary>
		/// Calculate the size of the popup based on the item content within.
		/// </summary>
		private void AutoSizePopup() {
			int availableHeight = popupContainerControl.Parent.ClientSize.Height - popupContainerControl.Top;
			int autoWidth = 0, autoHeight = 0;
			using(Graphics g = listBoxControl.CreateGraphics()) {
				foreach(string item in listBoxControl.Items) {
					int itemWidth = Convert.ToInt32(Math.Ceiling(g.MeasureString(item, listBoxControl.Font).Width));
					int itemHeight = Convert.ToInt32(Math.Ceiling(g.MeasureString(item, listBoxControl.Font).Height));
					if(autoWidth < itemWidth) autoWidth = itemWidth;
					if(autoHeight < itemHeight) autoHeight = itemHeight;
				}
			}

			autoWidth += 20;
			autoHeight += 3;

			// Example: four items 13px tall give 4 * (13 + 3) = 64px, capped at the parent's
			// height below the popup. The width is the widest item plus 20px.
			int actualHeight = (listBoxControl.Items.Count) * autoHeight;
			popupContainerControl.Height = actualHeight < availableHeight ? actualHeight : availableHeight;

			popupContainerControl.Width = autoWidth;
		}

		/// <summary>
		/// Determines whether a target tag is already used in a text string.
		/// </summary>
		/// <param name="tag">A string containing the target tag.</param>
		/// <returns><code>true</code> if the tag already in use; otherwise <code>false</code>.</returns>
		private bool PostHasTag(string tag) {
			// This is an exact, case-sensitive match on space-separated words. Having typed "net"
			// in full hides the suggestion "net", while "Ne" still offers both "net" and "News".
			List<string> FoundTags = new List<string>(memoEdit.Text.Split(' '));
			return FoundTags.Contains(tag);
		}

		/// <summary>
		/// Is current word part of te autoCompleteCollection, starts the same and isn't already in use for this post?
		/// </summary>
		/// <param name="s">The words to evaluate.</param>
		/// <returns><code>true</code> if match is found; otherwise <code>false</code>.</returns>
		private bool MatchesInput(string s) {
			// Empty text gives no matches, so clearing the box closes the popup. This guard also
			// meets GetCurrentWord's need for non-empty text.
			if (memoEdit.Text.Length > 0) {
				string currentWord = GetCurrentWord();
				if (s.ToLower().StartsWith(currentWord.ToLower())) {
					if (!this.PostHasTag(s)) return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Determines the currently highlited unit of text using the current selection index, 
		/// delimited by the spaces that surround it.
		/// </summary>
		/// <returns>A string of the current unit of text.</returns>
		private string GetCurrentWord() {
			//Start at the character right before the caret position.
			int startingPos = memoEdit.SelectionStart == 0 ? 0 : memoEdit.SelectionStart - 1;
			String memoString = memoEdit.Text;
			// If the start lands past the last character, as after trailing whitespace, the end
			// loop never runs and the whole text is returned.
			String returnCurrentWord = memoString;
				
			#region Find Start
			//Loop from the current editing position towards the start of the MemoEdit string, 
			//searching for the first space or linebreak character:
			for (int i = startingPos; i >= 0; i--) {
				char c = memoString[i];
				if (Regex.IsMatch(c.ToString(), @"\s", RegexOptions.IgnoreCase)) {
					startingPos = i + 1;
					break;
				}
				if (i == 0) {
					startingPos = 0;
					break;
				}
			}
			#endregion

			#region Find End
			int endingPos = startingPos;
			//Searching stage two: Now step from the starting position towards the end of the MemoEdit
			//string, consisting of all character thats available:
			int pLength = 1;
			// Example: in "foo bar" with the start at 4, the loop reaches the last index 6 with
			// pLength 3 and returns "bar".
			for (; endingPos < memoEdit.Text.Length; endingPos++, pLength++) {
				//First loop will halt when hitting the first space or line break character found with the
				//group right before the end of the string:
				if (endingPos != memoEdit.Text.Length - 1) {
					if (!Regex.IsMatch(memoString[endingPos].ToString(), @"\s", RegexOptions.IgnoreCase))
						continue;
				}
				//When first space or linebreak (or end of string) is found (the first iteration),
				//stored it and return it:
				returnCurrentWord = memoString.Substring(startingPos, pLength);
				break;
			}
			#endregion

			return returnCurrentWord;
		}

		/// <summary>
		/// Replaces the currently highlighted unit of text using the current selection index. The
		/// unit of text address is evaluated on the delimiters that surround it (currently spaces).
		/// </summary>
		/// <param name="newWord">The new unit of text to replace the old one with.</param>
		private void ReplaceCurrentWord(string newWord) {
			int startingPos = memoEdit.SelectionStart == 0 ? 0 : memoEdit.SelectionStart - 1;
			String memoString = memoEdit.Text;

			#region Find Start
			//Loop from the current editing position towards the start of the MemoEdit string, 
			//searching for the first space or linebreak character:
			for (int i = startingPos; i >= 0; i--) {
				char c = memoString[i];
				if (Regex.IsMatch(c.ToString(), @"\s", RegexOptions.IgnoreCase)) {
					startingPos = i + 1;
					break;
				}
				if (i == 0) {
					startingPos = 0;
					break;
				}
			}
			#endregion

			#region Find End
			int endingPos = startingPos;
			//Searching stage two: Now step from the starting position towards the end of the MemoEdit
			//string, consisting of all character thats available:
			int pLength = 1;
			for (; endingPos < memoEdit.Text.Length; endingPos++, pLength++) {
				//First loop will halt when hitting the first space or line break character found with the
				//group right before the end of the string:
				if (endingPos != memoEdit.Text.Length - 1) {
					if (!Regex.IsMatch(memoString[endingPos].ToString(), @"\s", RegexOptions.IgnoreCase))
						continue;
				}
				//When first space or linebreak (or end of string) is found (the first iteration),
				//replace the word found:
				memoEdit.Text = memoString.Remove(startingPos, pLength);
				memoEdit.Text = memoEdit.Text.Insert(startingPos, newWord);
				break;
			}
			#endregion
		}

		/// <summary>
		/// Obtains the caret display position for placing the popup.
		/// </summary>
		/// <returns>Xy coordinates for the popup.</returns>
		private Point TextInputPoint() {
			foreach (Control c in memoEdit.Controls) { 
				TextBox R; 
				R = c as TextBox; 
				if (R != null) {
					// The point comes from the character before the caret, dropped 15px below the
					// line. When the popup lives on the form, it is converted through screen
					// coordinates into the client space of the popup's Parent.
					Point NewInput1 = R.GetPositionFromCharIndex(memoEdit.SelectionStart - 1);
					NewInput1.Y += 15;
					if (popupContainerControl.Parent == this) return NewInput1;
					else return popupContainerControl.Parent.PointToClient(R.PointToScreen(NewInput1));
				}
			} 
			
			// This fallback is used if the memo has no inner TextBox child.
			return new Point(0,0);
		}
		#endregion

		private void memoEdit_ParentChanged(object sender, EventArgs e) {
			BaseForm form = this.FindForm() as BaseForm;
			if (form == null) return;
			// The popup is moved onto the form again whenever the memo is attached to a new parent
			// under a BaseForm.
			popupContainerControl.Parent = form;
			listBoxControl.LookAndFeel.UseDefaultLookAndFeel = false;
			listBoxControl.LookAndFeel.UseWindowsXPTheme = true;
		}

		private void memoEdit_Leave(object sender, EventArgs e) {
			// Clicking the list moves focus out of the memo; the popup stays open then, so the
			// click can reach listBoxControl_Click.
			if (!popupContainerControl.Focused && !listBoxControl.Focused) 
				popupContainerControl.Hide();
		}

		private void listBoxControl_Click(object sender, EventArgs e) {
			//Replace current word to reflect chosen AutoComplete item.
			if (listBoxControl.SelectedValue != null) {
				this.ReplaceCurrentWord(listBoxControl.SelectedValue.ToString());
			}
			popupContainerControl.Hide();
			memoEdit.Focus();
			//Move the SelectionStart to the end of the MemoEdit content:
			memoEdit.SelectionStart = memoEdit.Text.Length;
			memoEdit.SelectionLength = 0;
		}

		public void AddWordToList(string word) {
			word = word.Trim();
			if (word.Length == 0) return;

			// The flag surrounds the Text assignment so that memoEdit_EditValueChanged skips this
			// change.
			blockAutoCompletePopup = true;
			memoEdit.Text = memoEdit.Text.Trim();
			memoEdit.Text += memoEdit.Text.Length > 0 ? " " + word : word;
			blockAutoCompletePopup = false;
		}

		public void RemoveWordFromList(string word) {
			word = word.Trim();
			if (word.Length == 0) return;

			List<string> FoundTags = new List<string>(memoEdit.Text.Split(' '));
			// Every exact occurrence is removed. The rest is rebuilt with single spaces and a
			// trailing space, e.g. "a b a c" minus "a" gives "b c ".
			FoundTags.RemoveAll(delegate (string wordToMatch) { return (wordToMatch == word); });
			string tempFinal = string.Empty;
			foreach (string t in FoundTags) {
				if (t.Trim().Length > 0) { tempFinal += t.Trim() + " "; }
			}
			memoEdit.Text = tempFinal;
			memoEdit.SelectionStart = memoEdit.Text.Length;
			memoEdit.SelectionLength = 0;
		}

		#region Control Designer
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
			this.listBoxControl = new DevExpress.XtraEditors.ListBoxControl();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
			this.popupContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControl)).BeginInit();
			this.SuspendLayout();
			// 
			// memoEdit
			// 
			this.memoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memoEdit.Location = new System.Drawing.Point(0, 0);
			this.memoEdit.Name = "memoEdit";
			this.memoEdit.Properties.AcceptsTab = true;
			this.memoEdit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.memoEdit.Properties.LookAndFeel.UseWindowsXPTheme = true;
			this.memoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEdit.Size = new System.Drawing.Size(150, 150);
			this.memoEdit.TabIndex = 0;
			this.memoEdit.Leave += new System.EventHandler(this.memoEdit_Leave);
			this.memoEdit.EditValueChanged += new System.EventHandler(this.memoEdit_EditValueChanged);
			this.memoEdit.ParentChanged += new System.EventHandler(this.memoEdit_ParentChanged);
			this.memoEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.memoEdit_KeyDown);
			// 
			// popupContainerControl
			// 
			this.popupContainerControl.Controls.Add(this.listBoxControl);
			this.popupContainerControl.Location = new System.Drawing.Point(20, 52);
			this.popupContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.popupContainerControl.LookAndFeel.UseWindowsXPTheme = true;
			this.popupContainerControl.Name = "popupContainerControl";
			this.popupContainerControl.Size = new System.Drawing.Size(90, 70);
			this.popupContainerControl.TabIndex = 1;
			this.popupContainerControl.Text = "popupContainerControl1";
			this.popupContainerControl.VisibleChanged += new System.EventHandler(this.popupContainerControl_VisibleChanged);
			// 
			// listBoxControl
			// 
			this.listBoxControl.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
			this.listBoxControl.Appearance.Options.UseForeColor = true;
			this.listBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxControl.Location = new System.Drawing.Point(0, 0);
			this.listBoxControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.listBoxControl.LookAndFeel.UseWindowsXPTheme = true;
			this.listBoxControl.Name = "listBoxControl";
			this.listBoxControl.Size = new System.Drawing.Size(90, 70);
			this.listBoxControl.TabIndex = 0;
			this.listBoxControl.Click += new System.EventHandler(this.listBoxControl_Click);
			// 
			// AutoCompleteMemoEdit
			// 
			this.Controls.Add(this.popupContainerControl);
			this.Controls.Add(this.memoEdit);
			this.Name = "AutoCompleteMemoEdit";
			((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
			this.popupContainerControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listBoxControl)).EndInit();
			this.ResumeLayout(false);

		}
		private MemoEdit memoEdit;
		private PopupContainerControl popupContainerControl;
		private ListBoxControl listBoxControl;
		#endregion
	}
}
