// Stand-in for the DevExpress XtraBars item kinds Frame uses: sub menus, buttons, static texts and an editor.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class BarSubItem : BarItem
	{
		readonly List<LinkPersistInfo> linksPersistInfo = new List<LinkPersistInfo>();

		public List<LinkPersistInfo> LinksPersistInfo { get { return linksPersistInfo; } }

		internal override ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			ToolStripDropDownItem ti = link.Place == LinkPlace.Menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			BarItemLink.Fill(ti.DropDownItems, linksPersistInfo, LinkPlace.Menu);
			BarItemLink.Track(ti.DropDown);
			return ti;
		}
	}

	public class BarLargeButtonItem : BarItem
	{
		bool down, showCaptionOnBar = true;

		/// <summary>
		/// Only the Check and CheckDropDown styles change anything in this stub, so a DropDown
		/// style still gives a plain button, unlike DevExpress, which adds a drop-down arrow to it.
		/// </summary>
		public BarButtonStyle ButtonStyle { get; set; }
		public int GroupIndex { get; set; }
		public bool ShowCaptionOnBar { get { return showCaptionOnBar; } set { Set(ref showCaptionOnBar, value); } }

		public bool Down
		{
			get { return down; }
			set {
				if (down == value) { return; }
				Set(ref down, value);
				if (value && GroupIndex != 0 && Manager != null) {
					foreach (BarItem item in Manager.Items) {
						BarLargeButtonItem other = item as BarLargeButtonItem;
						if (other != null && other != this && other.GroupIndex == GroupIndex) { other.Down = false; }
					}
				}
				if (DownChanged != null) { DownChanged(Manager != null ? (object)Manager : this, new ItemClickEventArgs(this, null)); }
			}
		}

		public event ItemClickEventHandler DownChanged;

		internal override void PerformClick(BarItemLink link)
		{
			if (!Enabled) { return; }
			if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) {
				Down = GroupIndex != 0 || !down;
			}
			RaiseItemClick(link);
		}

		internal override void UpdateToolStripItem(BarItemLink link)
		{
			base.UpdateToolStripItem(link);
			ToolStripMenuItem mi = link.ToolStripItem as ToolStripMenuItem;
			if (mi != null) { mi.Checked = down; }
			ToolStripButton b = link.ToolStripItem as ToolStripButton;
			if (b != null) {
				b.Checked = down;
				b.TextImageRelation = TextImageRelation.ImageAboveText;
				bool caption = showCaptionOnBar && link.PaintStyle != BarItemPaintStyle.CaptionInMenu;
				b.DisplayStyle = b.Image == null ? ToolStripItemDisplayStyle.Text : caption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
			}
		}
	}

	public class BarStaticItem : BarItem
	{
		int width = 32;
		BarStaticItemSize autoSize = BarStaticItemSize.Content;
		StringAlignment textAlignment = StringAlignment.Center;
		BorderStyles border = BorderStyles.Default;

		public int Width { get { return width; } set { Set(ref width, value); } }
		public BarStaticItemSize AutoSize { get { return autoSize; } set { Set(ref autoSize, value); } }
		public StringAlignment TextAlignment { get { return textAlignment; } set { Set(ref textAlignment, value); } }
		public BorderStyles Border { get { return border; } set { Set(ref border, value); } }

		internal override ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			return link.Place == LinkPlace.Status ? new ToolStripStatusLabel() : new ToolStripLabel();
		}

		internal override void UpdateToolStripItem(BarItemLink link)
		{
			base.UpdateToolStripItem(link);
			ToolStripLabel label = (ToolStripLabel)link.ToolStripItem;
			label.AutoSize = autoSize == BarStaticItemSize.Content;
			if (autoSize == BarStaticItemSize.None) { label.Width = width; }
			label.TextAlign = textAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
				: textAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
			ToolStripStatusLabel status = label as ToolStripStatusLabel;
			if (status != null) {
				status.BorderSides = border == BorderStyles.NoBorder ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All;
				status.BorderStyle = Border3DStyle.SunkenOuter;
			}
		}
	}

	public class BarEditItem : BarItem
	{
		int width = 100;
		object editValue;
		bool pending;
		BaseEdit editor;

		public RepositoryItem Edit { get; set; }
		public bool AutoFillWidth { get; set; }
		public int Width { get { return width; } set { Set(ref width, value); } }

		// While the user edits, a value set from code waits until the editor loses the focus, as the typed text wins meanwhile.
		public object EditValue
		{
			get { return editor != null ? editor.EditValue : editValue; }
			set {
				editValue = value;
				pending = editor != null && editor.ContainsFocus;
				if (editor != null && !pending) { editor.EditValue = value; }
			}
		}

		internal BaseEdit Editor { get { return editor; } }
		internal int EditorHeight { get; private set; }

		internal override void PerformClick(BarItemLink link)
		{
			if (!Enabled) { return; }
			if (editor != null) { editor.Focus(); }
			RaiseItemClick(link);
		}

		internal override ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			if (editor == null) {
				editor = Edit.CreateEditor();
				EditorHeight = editor.Height;
				editor.EditValue = editValue;
				editor.Leave += delegate {
					if (pending) { pending = false; editor.EditValue = editValue; }
				};
			}
			return new ToolStripControlHost(editor) { AutoSize = false, Width = width };
		}

		internal override void UpdateToolStripItem(BarItemLink link)
		{
			ToolStripItem ti = link.ToolStripItem;
			ti.Enabled = Enabled;
			ti.Available = Shown;
			ti.ToolTipText = Hint;
			if (!link.Fills) { ti.Width = width; }
		}
	}
}
