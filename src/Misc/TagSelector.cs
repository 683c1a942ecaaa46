/*
 * Shows one clickable label per string in TagCollection, laid out left to right and wrapped to the
 * control's width. A tag's selected state is held only in its label's background colour. A click
 * toggles that colour and raises SelectedTagsChanged with the tag text and its new state.
 * UpdateTagSelectedState changes the colours from outside without raising the event. Assigning a
 * different array rebuilds every label and raises the event with empty arguments.
 * SelectedTagsChangedEventArgs carries the tag and flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Velnovik.Netlicious.Misc
{
    internal class TagSelector : XtraUserControl
    {
        /// <summary>
        /// Compared by reference in the TagCollection setter, not by contents.
        /// </summary>
        private string[] _TagCollection;

        private System.ComponentModel.IContainer components;
        private LabelControl labelControl1;

        /// <summary>
        /// Event raised when one or more tags' selected state changes.
        /// </summary>
        public event EventHandler<SelectedTagsChangedEventArgs> SelectedTagsChanged;

        public TagSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by every tag label, including the sample label from InitializeComponent.
        /// </summary>
        private void labelControl_Click(object sender, EventArgs e)
        {
            LabelControl labelControl = sender as LabelControl;
            if (labelControl == null)
                return;

            bool selected;
            // Work out if we are selecting or deselecting the tag.
            if (labelControl.Appearance.BackColor == SystemColors.Highlight)
            {
                // Highlight means selected, so a highlighted label goes back to normal colours and
                // the event reports false. New labels from UpdateDisplayedTags start without
                // Highlight, so their first click selects them.
                labelControl.Appearance.BackColor = SystemColors.Control;
                labelControl.Appearance.ForeColor = SystemColors.ControlText;
                selected = false;
            }
            else
            {
                labelControl.Appearance.BackColor = SystemColors.Highlight;
                labelControl.Appearance.ForeColor = SystemColors.HighlightText;
                selected = true;
            }

            // Listeners identify the tag only by its text, so two labels with equal text cannot be
            // told apart.
            OnSelectedTagsChanged(labelControl.Text, selected);
        }

        /// <summary>
        /// Updates the selected state of the specified tag in the user interface.
        /// </summary>
        /// <param name="tag">The tag whose state is to change.</param>
        /// <param name="selected">The new state of the tag.</param>
        public void UpdateTagSelectedState(string tag, bool selected)
        {
            // Every label whose text exactly equals tag is updated, in a case-sensitive
            // comparison. An unknown tag changes nothing, and no event is raised.
            foreach (Control control in Controls)
            {
                LabelControl labelControl = control as LabelControl;
                if (labelControl == null)
                    continue;

                if (labelControl.Text != tag)
                    continue;

                if (selected)
                {
                    labelControl.Appearance.BackColor = SystemColors.Highlight;
                    labelControl.Appearance.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    labelControl.Appearance.BackColor = SystemColors.Control;
                    labelControl.Appearance.ForeColor = SystemColors.ControlText;
                }
            }
        }

        /// <summary>
        /// Listeners receive an empty Tag and Selected false, which is how a whole-collection
        /// replacement reaches them.
        /// </summary>
        private void OnSelectedTagsChanged()
        {
            if (SelectedTagsChanged != null)
                SelectedTagsChanged(this, new SelectedTagsChangedEventArgs());
        }

        private void OnSelectedTagsChanged(string tag, bool selected)
        {
            if (SelectedTagsChanged != null)
                SelectedTagsChanged(this, new SelectedTagsChangedEventArgs(tag, selected));
        }

        private void UpdateDisplayedTags()
        {
            // Clear all existing labels.
            List<LabelControl> labelControls = new List<LabelControl>();
            // Labels are gathered into a list first because removing them from Controls while
            // enumerating Controls would change the collection being iterated.
            foreach (Control control in Controls)
            {
                LabelControl labelControl = control as LabelControl;
                if (labelControl != null)
                    labelControls.Add(labelControl);
            }
            foreach (LabelControl labelControl in labelControls)
            {
                // This also removes and disposes the sample label added in InitializeComponent.
                Controls.Remove(labelControl);
                labelControl.Dispose();
            }

            // A null collection leaves the control with no labels.
            if (TagCollection == null)
                return;

            // Now add new labels.
            int paddingBetweenLabels = 5;
            int labelLeft = 0;
            int labelTop = 0;
            foreach (string tag in TagCollection)
            {
                LabelControl labelControl = new LabelControl();
                labelControl.Text = tag;
                labelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
                labelControl.Click += labelControl_Click;
                Controls.Add(labelControl);

                // A label starts a new row when it would pass the right edge, unless it is first
                // in its row. For example, with Width 294, labelLeft 250 and a label 60 wide, 310
                // > 294, so it moves to left 0. A label wider than the control still gets a row of
                // its own instead of an empty row.
                if (labelLeft > 0 && labelLeft + labelControl.Width > Width)
                {
                    labelLeft = 0;
                    // The row step uses the height of the label that wraps plus the 5-pixel
                    // padding.
                    labelTop += labelControl.Height + paddingBetweenLabels;
                }

                labelControl.Location = new Point(labelLeft, labelTop);
                labelLeft += labelControl.Width + paddingBetweenLabels;
            }
        }

        public string[] TagCollection
        {
            get { return _TagCollection; }
            set
            {
                // Reassigning the same array after editing its items does nothing; a new array is
                // needed to refresh the labels.
                if (value == _TagCollection)
                    return;

                _TagCollection = value;

                UpdateDisplayedTags();

                // Raised after the labels are rebuilt, so handlers see the new set.
                OnSelectedTagsChanged();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelControl1 = new LabelControl();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Appearance.BackColor = SystemColors.Highlight;
            labelControl1.Appearance.ForeColor = SystemColors.HighlightText;
            labelControl1.Appearance.Options.UseBackColor = true;
            labelControl1.Appearance.Options.UseForeColor = true;
            labelControl1.Location = new Point(0, 3);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(62, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "development";
            labelControl1.Click += new EventHandler(labelControl_Click);
            // 
            // TagSelector
            // 
            Appearance.BackColor = SystemColors.Control;
            Appearance.Options.UseBackColor = true;
            Controls.Add(labelControl1);
            Name = "TagSelector";
            Size = new Size(294, 21);
            ResumeLayout(false);
            PerformLayout();
        }
    }

    internal class SelectedTagsChangedEventArgs : EventArgs
    {
        private readonly string _Tag;
        private readonly bool _Selected;

        /// <summary>
        /// Used for collection resets: empty tag and not selected.
        /// </summary>
        public SelectedTagsChangedEventArgs()
        {
            _Tag = string.Empty;
            _Selected = false;
        }

        public SelectedTagsChangedEventArgs(string tag, bool selected)
        {
            _Tag = tag;
            _Selected = selected;
        }

        public string Tag
        {
            get { return _Tag; }
        }

        public bool Selected
        {
            get { return _Selected; }
        }
    }
}
