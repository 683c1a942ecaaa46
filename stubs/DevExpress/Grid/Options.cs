// Stand-in for the DevExpress grid views' options, events and hit info, which no registry serves.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public GridControl GridControl { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	public enum ShowFilterPanelMode { Default, ShowAlways, Never }

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; private set; }
		public int FocusedRowHandle { get; private set; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public object CellValue { get; private set; }
		public string DisplayText { get; set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public class CellToolTipInfo
	{
		public CellToolTipInfo(int rowHandle, GridColumn column, string cellName)
		{
			RowHandle = rowHandle;
			Column = column;
			CellName = cellName;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public string CellName { get; private set; }

		public override bool Equals(object obj)
		{
			CellToolTipInfo other = obj as CellToolTipInfo;
			return other != null && other.RowHandle == RowHandle && other.Column == Column && other.CellName == CellName;
		}

		public override int GetHashCode() { return RowHandle; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
	public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckAllDetails, CheckDefaultDetail }

	public class GridViewAppearances
	{
		public GridViewAppearances()
		{
			HeaderPanel = new AppearanceObject();
		}

		public AppearanceObject HeaderPanel { get; private set; }
	}

	public class GridOptionsBehavior
	{
		public bool AllowIncrementalSearch { get; set; }
		/// <summary>
		/// Editable starts false in this stub, unlike DevExpress, where a grid view is editable by
		/// default.
		/// </summary>
		public bool Editable { get; set; }
	}

	public class GridOptionsCustomization
	{
		/// <summary>
		/// All four start false here, whereas DevExpress grid views allow moving, filtering,
		/// sorting and grouping by default.
		/// </summary>
		public bool AllowColumnMoving { get; set; }
		public bool AllowFilter { get; set; }
		public bool AllowSort { get; set; }
		public bool AllowGroup { get; set; }
	}

	public class GridOptionsDetail
	{
		public bool AllowZoomDetail { get; set; }
		public bool EnableMasterViewMode { get; set; }
		public bool ShowDetailTabs { get; set; }
		public bool SmartDetailExpand { get; set; }
		public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
	}

	public class GridOptionsFilter
	{
		public bool AllowColumnMRUFilterList { get; set; }
		public bool AllowMRUFilterList { get; set; }
	}

	public class GridOptionsLayout
	{
		public bool StoreDataSettings { get; set; }
		public bool StoreVisualOptions { get; set; }
	}

	public class GridOptionsMenu
	{
		/// <summary>
		/// All three start false here, while DevExpress enables these menus by default.
		/// </summary>
		public bool EnableColumnMenu { get; set; }
		public bool EnableFooterMenu { get; set; }
		public bool EnableGroupPanelMenu { get; set; }
	}

	public class GridOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; }
		public bool EnableAppearanceHideSelection { get; set; }
		public bool MultiSelect { get; set; }
	}

	public class GridOptionsView
	{
		public GridOptionsView()
		{
			ShowHorzLines = ShowVertLines = ShowIndicator = ShowGroupPanel = true;
		}

		public Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public bool ShowGroupPanel { get; set; }
		public bool ShowHorzLines { get; set; }
		public bool ShowVertLines { get; set; }
		public bool ShowIndicator { get; set; }
		public bool ShowPreview { get; set; }
	}

	public class GridColumnInfoArgs
	{
		public string Caption { get; set; }
	}

	public class ColumnHeaderCustomDrawEventArgs : EventArgs
	{
		public ColumnHeaderCustomDrawEventArgs(GridColumn column, GridColumnInfoArgs info)
		{
			Column = column;
			Info = info;
		}

		public GridColumn Column { get; private set; }
		public GridColumnInfoArgs Info { get; private set; }
	}

	public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

	public class CalcPreviewTextEventArgs : EventArgs
	{
		public CalcPreviewTextEventArgs(int rowHandle, string previewText)
		{
			RowHandle = rowHandle;
			PreviewText = previewText;
		}

		public int RowHandle { get; private set; }
		public string PreviewText { get; set; }
	}

	public delegate void CalcPreviewTextEventHandler(object sender, CalcPreviewTextEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		public GridHitInfo()
		{
			RowHandle = int.MinValue;
		}

		public bool InRow { get; internal set; }
		public bool InRowCell { get; internal set; }
		public int RowHandle { get; internal set; }
		public GridColumn Column { get; internal set; }
	}
}

namespace DevExpress.XtraGrid.Views.Card
{
	public class CardView { }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	/// <summary>
	/// An empty class with no base here, unlike DevExpress, where BandedGridView derives from
	/// GridView.
	/// </summary>
	public class BandedGridView { }
}
