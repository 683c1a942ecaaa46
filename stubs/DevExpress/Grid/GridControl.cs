// Stand-in for DevExpress.XtraGrid.GridControl, which no registry serves.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	// A painted control; its main view draws it and reacts to the mouse and keys.
	public class GridControl : Control, ISupportInitialize, ISupportLookAndFeel
	{
		object dataSource;
		BaseView mainView;
		ToolTipController toolTipController;
		internal readonly VScrollBar VScroll = new VScrollBar();

		public GridControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			ViewCollection = new ViewCollection();
			RepositoryItems = new RepositoryItemCollection();
			EmbeddedNavigator = new GridControlNavigator();
			LookAndFeel = new UserLookAndFeel(this);
			BackColor = SystemColors.Window;
			VScroll.Dock = DockStyle.Right;
			VScroll.Visible = false;
			VScroll.Scroll += delegate { if (View != null) View.ScrollTo(VScroll.Value); };
			Controls.Add(VScroll);
		}

		GridView View { get { return mainView as GridView; } }

		public ViewCollection ViewCollection { get; private set; }
		public RepositoryItemCollection RepositoryItems { get; private set; }
		public GridControlNavigator EmbeddedNavigator { get; private set; }
		public UserLookAndFeel LookAndFeel { get; private set; }

		// A BindingSource, a DataTable (its DefaultView) or any list.
		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; RefreshDataSource(); }
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				mainView = value;
				if (value != null)
					value.GridControl = this;
				RefreshDataSource();
			}
		}

		public ToolTipController ToolTipController
		{
			get { return toolTipController; }
			set
			{
				if (toolTipController != null)
					toolTipController.RemoveClient(this);
				toolTipController = value;
				if (value != null)
					value.AddClient(this);
			}
		}

		public void RefreshDataSource()
		{
			if (View != null)
				View.SetDataSource(dataSource);
			Invalidate();
		}

		public BaseView GetViewAt(Point point)
		{
			return ClientRectangle.Contains(point) ? mainView : null;
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (View != null)
				View.Draw(e.Graphics);
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			if (View != null)
				View.MouseDown(e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (View != null)
				View.ScrollTo(View.TopRow - e.Delta / 40);
			base.OnMouseWheel(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode) {
				// Left, Right and Tab are left to the form, because this stub has no focused cell.
				// In DevExpress these keys move the focused column.
				case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (View != null)
				View.KeyDown(e);
			base.OnKeyDown(e);
		}

		protected override void OnResize(System.EventArgs e)
		{
			if (View != null)
				View.ScrollTo(View.TopRow);
			base.OnResize(e);
		}
	}

	public class GridControlNavigator
	{
		public string Name { get; set; }
	}

	public class ViewCollection : Collection<BaseView>
	{
		public void AddRange(BaseView[] views)
		{
			foreach (BaseView view in views)
				Add(view);
		}
	}

	public class RepositoryItemCollection : Collection<RepositoryItem>
	{
		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem item in items)
				Add(item);
		}
	}
}
