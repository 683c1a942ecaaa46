// Stand-in for DevExpress XtraBars items and links: each link shows its item as one ToolStripItem.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
	[Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
	public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
	[Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4, Glyph = 8 }
	public enum BarStaticItemSize { None, Content, Spring }
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

	internal enum LinkPlace { Menu, Bar, Status }

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
		public BarItem Item { get; private set; }
		public BarItemLink Link { get; private set; }
	}

	public class BarShortcut
	{
		public BarShortcut(Keys key) { Key = key; }
		public Keys Key { get; private set; }

		public override string ToString()
		{
			Keys code = Key & Keys.KeyCode;
			if (code == Keys.None) { return string.Empty; }
			string s = ((Key & Keys.Control) != 0 ? "Ctrl+" : "") + ((Key & Keys.Shift) != 0 ? "Shift+" : "") + ((Key & Keys.Alt) != 0 ? "Alt+" : "");
			return s + (code == Keys.Oemcomma ? "," : code == Keys.Delete ? "Del" : code.ToString());
		}
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false) { }
		public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }

		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item)
		{
			UserDefine = userDefine;
			PaintStyle = paintStyle;
		}

		/// <summary>
		/// This stub ignores visible, mostRecentlyUsed and glyph, unlike DevExpress, which keeps
		/// them on the link info so a link can override its item's visibility and image.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible,
			bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle) : this(userDefine, item, paintStyle)
		{
			Caption = caption;
			BeginGroup = beginGroup;
			Width = width;
		}

		public BarItem Item { get; set; }
		public bool BeginGroup { get; set; }
		public BarLinkUserDefines UserDefine { get; set; }
		public BarItemPaintStyle PaintStyle { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
	}

	public class BarItemLink
	{
		readonly LinkPersistInfo info;

		BarItemLink(LinkPersistInfo info, LinkPlace place)
		{
			this.info = info;
			Place = place;
			Item.Links.Add(this);
			ToolStripItem = Item.CreateToolStripItem(this);
		}

		public BarItem Item { get { return info.Item; } }
		public bool BeginGroup { get { return info.BeginGroup; } }
		public BarItemPaintStyle PaintStyle { get { return (info.UserDefine & BarLinkUserDefines.PaintStyle) != 0 ? info.PaintStyle : BarItemPaintStyle.Standard; } }

		public string Caption
		{
			get { return (info.UserDefine & BarLinkUserDefines.Caption) != 0 && info.Caption != null ? info.Caption : Item.Caption; }
		}

		// An edit that fills its row reports its own Width, so callers that size other links from it stay stable.
		public int Width
		{
			get {
				ToolStripItem ti = ToolStripItem;
				if (!ti.Available) { return 0; }
				BarEditItem edit = Item as BarEditItem;
				if (edit != null && Fills) { return edit.Width; }
				return ti.AutoSize ? ti.GetPreferredSize(Size.Empty).Width : ti.Width;
			}
		}

		internal bool Fills
		{
			get {
				BarStaticItem label = Item as BarStaticItem;
				BarEditItem edit = Item as BarEditItem;
				return label != null ? label.AutoSize == BarStaticItemSize.Spring : edit != null && edit.AutoFillWidth && Place == LinkPlace.Bar;
			}
		}

		internal LinkPlace Place { get; private set; }
		internal ToolStripItem ToolStripItem { get; private set; }
		internal ToolStripSeparator Separator { get; private set; }

		internal void Update()
		{
			Item.UpdateToolStripItem(this);
			if (Separator != null) { Separator.Available = ToolStripItem.Available; }
		}

		internal static readonly List<ToolStripDropDown> OpenMenus = new List<ToolStripDropDown>();

		internal static void Track(ToolStripDropDown menu)
		{
			menu.Opened += delegate { OpenMenus.Add(menu); };
			menu.Closed += delegate { OpenMenus.Remove(menu); };
		}

		internal static List<BarItemLink> Fill(ToolStripItemCollection items, IEnumerable<LinkPersistInfo> infos, LinkPlace place)
		{
			List<BarItemLink> links = new List<BarItemLink>();
			foreach (LinkPersistInfo info in infos) {
				BarItemLink link = new BarItemLink(info, place);
				if (info.BeginGroup && items.Count > 0) {
					link.Separator = new ToolStripSeparator();
					items.Add(link.Separator);
				}
				items.Add(link.ToolStripItem);
				link.Update();
				links.Add(link);
			}
			return links;
		}
	}

	public abstract class BarItem : Component
	{
		readonly List<BarItemLink> links = new List<BarItemLink>();
		string caption = string.Empty, hint;
		bool enabled = true;
		BarItemVisibility visibility;
		Image glyph, largeGlyph;

		public string Name { get; set; }
		public int Id { get; set; }
		/// <summary>
		/// ImageIndex and LargeImageIndex are only stored in this stub and only Glyph and
		/// LargeGlyph are shown, unlike DevExpress, which draws an item's image from the manager's
		/// image lists by these indexes.
		/// </summary>
		public int ImageIndex { get; set; }
		public int LargeImageIndex { get; set; }
		public BarShortcut ItemShortcut { get; set; }
		public BarManager Manager { get; internal set; }
		public List<BarItemLink> Links { get { return links; } }

		public string Caption { get { return caption; } set { Set(ref caption, value ?? string.Empty); } }
		public string Hint { get { return hint; } set { Set(ref hint, value); } }
		public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }
		public BarItemVisibility Visibility { get { return visibility; } set { Set(ref visibility, value); } }
		public Image Glyph { get { return glyph; } set { Set(ref glyph, value); } }
		public Image LargeGlyph { get { return largeGlyph; } set { Set(ref largeGlyph, value); } }

		public event ItemClickEventHandler ItemClick;

		internal bool Shown { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }

		protected void Set<T>(ref T field, T value)
		{
			if (Equals(field, value)) { return; }
			field = value;
			foreach (BarItemLink link in links) { link.Update(); }
		}

		internal virtual void PerformClick(BarItemLink link)
		{
			if (!enabled) { return; }
			RaiseItemClick(link);
		}

		protected void RaiseItemClick(BarItemLink link)
		{
			if (ItemClick != null) { ItemClick(Manager != null ? (object)Manager : this, new ItemClickEventArgs(this, link)); }
		}

		internal virtual ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			ToolStripItem ti;
			if (link.Place == LinkPlace.Menu) {
				ti = new ToolStripMenuItem();
			} else {
				ti = new ToolStripButton();
				ti.ImageScaling = ToolStripItemImageScaling.None;
				ti.AutoToolTip = false;
			}
			ti.Click += delegate { PerformClick(link); };
			return ti;
		}

		internal virtual void UpdateToolStripItem(BarItemLink link)
		{
			ToolStripItem ti = link.ToolStripItem;
			ti.Text = link.Caption;
			ti.Enabled = enabled;
			ti.Available = Shown;
			ti.ToolTipText = link.Place == LinkPlace.Menu ? null : string.IsNullOrEmpty(hint) ? link.Caption.Replace("&", "") : hint;
			ToolStripMenuItem mi = ti as ToolStripMenuItem;
			if (mi != null) {
				mi.Image = glyph ?? largeGlyph;
				mi.ShortcutKeyDisplayString = ItemShortcut != null ? ItemShortcut.ToString() : null;
			} else if (!(ti is ToolStripControlHost)) {
				ti.Image = largeGlyph ?? glyph;
			}
		}
	}
}
