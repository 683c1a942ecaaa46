// Stand-in for DevExpress.XtraGrid.Columns (grid columns and sorting), which no registry serves.
using System.Collections.ObjectModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn
	{
		static int sortCounter;
		string caption = string.Empty;
		bool visible;
		int visibleIndex = -1, width = 75;
		ColumnSortOrder sortOrder;
		RepositoryItem columnEdit;

		public GridColumn()
		{
			FieldName = string.Empty;
			DisplayFormat = new FormatInfo();
			OptionsColumn = new OptionsColumn();
		}

		public string Name { get; set; }
		public string FieldName { get; set; }
		public FormatInfo DisplayFormat { get; private set; }
		public OptionsColumn OptionsColumn { get; private set; }
		public GridView View { get; internal set; }
		internal int SortIndex { get; private set; }

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; Changed(false); }
		}

		// Shown while Visible; VisibleIndex orders the shown columns (a negative index hides, as Visible = false does).
		public bool Visible
		{
			get { return visible; }
			// Setting Visible to true leaves VisibleIndex at -1, so the column is drawn after the
			// indexed ones. DevExpress gives it the next visible index instead.
			set { visible = value; if (!value) visibleIndex = -1; Changed(false); }
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set { visibleIndex = value; visible = value >= 0; Changed(false); }
		}

		public int Width
		{
			get { return width; }
			set { width = value; Changed(false); }
		}

		public RepositoryItem ColumnEdit
		{
			get { return columnEdit; }
			set { columnEdit = value; Changed(false); }
		}

		public ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; SortIndex = ++sortCounter; Changed(true); }
		}

		void Changed(bool resort)
		{
			if (View != null)
				View.ColumnChanged(resort);
		}
	}

	public class OptionsColumn
	{
		public OptionsColumn()
		{
			ShowCaption = true;
		}

		public bool AllowIncrementalSearch { get; set; }
		public bool AllowMove { get; set; }
		public bool AllowSize { get; set; }
		public bool FixedWidth { get; set; }
		public bool ReadOnly { get; set; }
		public bool ShowCaption { get; set; }
	}

	public class GridColumnCollection : Collection<GridColumn>
	{
		readonly GridView view;

		internal GridColumnCollection(GridView view)
		{
			this.view = view;
		}

		public void AddRange(GridColumn[] columns)
		{
			foreach (GridColumn column in columns)
				Add(column);
		}

		protected override void InsertItem(int index, GridColumn item)
		{
			base.InsertItem(index, item);
			item.View = view;
			view.ColumnChanged(true);
		}
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; private set; }
		public ColumnSortOrder SortOrder { get; private set; }
	}

	// Adding an entry sorts its column; the columns carry the sort.
	public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
	{
		public void AddRange(GridColumnSortInfo[] infos)
		{
			foreach (GridColumnSortInfo info in infos)
				Add(info);
		}

		/// <summary>
		/// Only adding reaches the columns here. Removing or clearing entries leaves their
		/// SortOrder in place, whereas clearing SortInfo in DevExpress removes the sorting.
		/// </summary>
		protected override void InsertItem(int index, GridColumnSortInfo item)
		{
			base.InsertItem(index, item);
			item.Column.SortOrder = item.SortOrder;
		}
	}
}
