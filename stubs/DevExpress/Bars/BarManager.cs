// Stand-in for the DevExpress XtraBars manager: builds its form's menu, tool and status strips and runs item shortcuts.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class BarItems : Collection<BarItem>
	{
		readonly BarManager manager;

		internal BarItems(BarManager manager) { this.manager = manager; }

		public void AddRange(BarItem[] items)
		{
			foreach (BarItem item in items) { Add(item); }
		}

		protected override void InsertItem(int index, BarItem item)
		{
			item.Manager = manager;
			base.InsertItem(index, item);
		}
	}

	public class BarAndDockingController : Component, ISupportInitialize
	{
		public BarAndDockingController() { LookAndFeel = new UserLookAndFeel(this); }
		public BarAndDockingController(IContainer container) : this() { container.Add(this); }

		public UserLookAndFeel LookAndFeel { get; private set; }
		public string PaintStyleName { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	// One side of the form; it holds that side's strips and is as high as they are.
	public class BarDockControl : Panel
	{
		public BarDockControl() { Size = Size.Empty; }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.SizeChanged += delegate { Fit(); };
			Fit();
		}

		// Mono keeps a docked strip at its first height, so each strip gets its preferred height here.
		void Fit()
		{
			int height = 0;
			foreach (Control c in Controls) {
				int h = c.GetPreferredSize(Size.Empty).Height;
				if (c is ToolStrip && !(c is MenuStrip) && !(c is StatusStrip)) {
					foreach (ToolStripItem ti in ((ToolStrip)c).Items) {
						if (!(ti is ToolStripControlHost)) {
							h = System.Math.Max(h, ti.GetPreferredSize(Size.Empty).Height + ti.Margin.Vertical + c.Padding.Vertical + 2);
						}
					}
				}
				if (c.Height != h) { c.Height = h; }
				height += h;
			}
			if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) { Height = height; }
		}
	}

	public class BarManager : Component, ISupportInitialize, IMessageFilter
	{
		const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;

		readonly List<Bar> bars = new List<Bar>();
		readonly List<BarDockControl> dockControls = new List<BarDockControl>();
		readonly List<RepositoryItem> repositoryItems = new List<RepositoryItem>();
		readonly BarItems items;
		Control form;
		bool initializing, built, filtering;

		public BarManager() { items = new BarItems(this); }
		public BarManager(IContainer container) : this() { container.Add(this); }

		public List<Bar> Bars { get { return bars; } }
		public BarItems Items { get { return items; } }
		public List<BarDockControl> DockControls { get { return dockControls; } }
		public List<RepositoryItem> RepositoryItems { get { return repositoryItems; } }
		public Bar MainMenu { get; set; }
		public Bar StatusBar { get; set; }
		public BarAndDockingController Controller { get; set; }
		public int MaxItemId { get; set; }
		public bool AllowCustomization { get; set; }
		public bool AllowMoveBarOnToolbar { get; set; }
		public bool AllowQuickCustomization { get; set; }
		public bool AllowShowToolbarsPopup { get; set; }

		public Control Form
		{
			get { return form; }
			set {
				if (form != null) { form.HandleCreated -= FormHandleCreated; }
				form = value;
				if (form != null) { form.HandleCreated += FormHandleCreated; }
			}
		}

		public BaseEdit ActiveEditor
		{
			get {
				foreach (BarItem item in items) {
					BarEditItem edit = item as BarEditItem;
					if (edit != null && edit.Editor != null && edit.Editor.ContainsFocus) { return edit.Editor; }
				}
				return null;
			}
		}

		public void BeginInit() { initializing = true; }

		public void EndInit()
		{
			initializing = false;
			Build();
		}

		void FormHandleCreated(object sender, System.EventArgs e) { Build(); }

		void Build()
		{
			if (built || initializing || form == null) { return; }
			built = true;
			DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
			for (int i = 0; i < dockControls.Count && i < sides.Length; i++) { dockControls[i].Dock = sides[i]; }
			// Strips docked at the top of a dock control stack with the last added outermost, so rows go in backwards.
			List<Bar> ordered = new List<Bar>(bars);
			ordered.Sort((a, b) => b.DockRow.CompareTo(a.DockRow));
			foreach (Bar bar in ordered) {
				ToolStrip strip = bar.CreateStrip(bar == MainMenu, bar == StatusBar);
				DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
					: bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
				BarDockControl dock = dockControls.Find(d => d.Dock == side);
				if (dock != null) {
					dock.Controls.Add(strip);
				} else {
					strip.Dock = side;
					form.Controls.Add(strip);
				}
				if (bar == MainMenu && form is Form) { ((Form)form).MainMenuStrip = (MenuStrip)strip; }
			}
			Application.AddMessageFilter(this);
			filtering = true;
			form.Disposed += delegate { StopFilter(); };
		}

		void StopFilter()
		{
			if (filtering) { Application.RemoveMessageFilter(this); }
			filtering = false;
		}

		// Item shortcuts go before the form's own key handling; plain keys and Ctrl+C stay with a focused text box,
		// and keys go to an open menu.
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) { return false; }
			Control target = Control.FromChildHandle(m.HWnd);
			if (target == null || form.IsDisposed || (target != form && !form.Contains(target))) { return false; }
			Keys key = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
			bool inText = false;
			for (Control c = target; c != null; c = c.Parent) { inText |= c is TextBoxBase || c is TextEdit; }
			BarItemLink.OpenMenus.RemoveAll(d => d.IsDisposed || !d.Visible);
			if (BarItemLink.OpenMenus.Count > 0) { return false; }
			if (inText && ((key & (Keys.Control | Keys.Alt)) == 0 || key == (Keys.Control | Keys.C))) { return false; }
			foreach (BarItem item in items) {
				if (item.ItemShortcut == null || item.ItemShortcut.Key != key || !item.Enabled || !item.Shown) { continue; }
				BarItem run = item;
				form.BeginInvoke((MethodInvoker)delegate { run.PerformClick(run.Links.Count > 0 ? run.Links[0] : null); });
				return true;
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) { StopFilter(); }
			base.Dispose(disposing);
		}
	}
}
