// Stand-in for DevExpress XtraBars bars and popup menus, shown as ToolStrips and ContextMenuStrips.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; }
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
		public bool DrawDragBorder { get; set; }
		public bool UseWholeRow { get; set; }
	}

	public class Bar
	{
		readonly List<LinkPersistInfo> linksPersistInfo = new List<LinkPersistInfo>();
		readonly List<BarItemLink> itemLinks = new List<BarItemLink>();
		readonly BarOptions optionsBar = new BarOptions();

		public string BarName { get; set; }
		public string Text { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; }
		public int DockRow { get; set; }
		public int DockCol { get; set; }
		public int BarItemHorzIndent { get; set; }
		public int BarItemVertIndent { get; set; }
		public BarOptions OptionsBar { get { return optionsBar; } }
		public List<LinkPersistInfo> LinksPersistInfo { get { return linksPersistInfo; } }
		public IEnumerable<BarItemLink> ItemLinks { get { return itemLinks; } }

		internal ToolStrip Strip { get; private set; }

		internal ToolStrip CreateStrip(bool mainMenu, bool statusBar)
		{
			ToolStrip strip = mainMenu ? new MenuStrip() : statusBar ? new StatusStrip() : new ToolStrip();
			strip.Text = Text ?? BarName;
			// Every strip docks at the top here, whatever DockStyle, DockRow or DockCol say,
			// unlike DevExpress, which places a bar on the side and in the row and column those
			// name.
			strip.Dock = System.Windows.Forms.DockStyle.Top;
			// The grip is hidden for every bar in this stub, so OptionsBar.DrawDragBorder has no
			// effect, unlike DevExpress, which draws a drag handle while that option is true.
			strip.GripStyle = ToolStripGripStyle.Hidden;
			if (!mainMenu) {
				strip.CanOverflow = false;
				strip.Layout += delegate { FillRow(); };
			}
			itemLinks.AddRange(BarItemLink.Fill(strip.Items, linksPersistInfo, mainMenu ? LinkPlace.Menu : statusBar ? LinkPlace.Status : LinkPlace.Bar));
			Strip = strip;
			return strip;
		}

		// Mono's strips neither spring a label nor stretch an edit, so the filling link gets the rest of the row here;
		// editors, which Mono stretches to the row's height, keep theirs and are centred.
		void FillRow()
		{
			foreach (BarItemLink link in itemLinks) {
				BarEditItem editItem = link.Item as BarEditItem;
				if (editItem == null) { continue; }
				int m = System.Math.Max(0, (Strip.DisplayRectangle.Height - editItem.EditorHeight) / 2);
				if (link.ToolStripItem.Margin.Top != m) { link.ToolStripItem.Margin = new Padding(1, m, 1, m); }
			}
			BarItemLink fill = itemLinks.Find(l => l.Fills && l.ToolStripItem.Available);
			if (fill == null) { return; }
			int used = 0;
			foreach (ToolStripItem ti in Strip.Items) {
				if (!ti.Available) { continue; }
				used += ti.Margin.Horizontal + (ti == fill.ToolStripItem ? 0 : ti.AutoSize ? ti.GetPreferredSize(Size.Empty).Width : ti.Width);
			}
			BarEditItem edit = fill.Item as BarEditItem;
			int width = System.Math.Max(edit != null ? edit.Width : 0, Strip.DisplayRectangle.Width - used - 4);
			if (fill.ToolStripItem.Width != width) { fill.ToolStripItem.Width = width; }
		}
	}

	public class PopupMenu : Component, ISupportInitialize
	{
		readonly List<LinkPersistInfo> linksPersistInfo = new List<LinkPersistInfo>();
		ContextMenuStrip menu;

		public PopupMenu() { }
		public PopupMenu(IContainer container) : this() { container.Add(this); }

		public BarManager Manager { get; set; }
		public string Name { get; set; }
		public List<LinkPersistInfo> LinksPersistInfo { get { return linksPersistInfo; } }

		public void ShowPopup(Point screenPoint)
		{
			if (menu == null) {
				menu = new ContextMenuStrip();
				BarItemLink.Fill(menu.Items, linksPersistInfo, LinkPlace.Menu);
				BarItemLink.Track(menu);
			}
			menu.Show(screenPoint);
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing && menu != null) { menu.Dispose(); }
			base.Dispose(disposing);
		}
	}
}
