// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView, which no registry serves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	// Row handles are indexes into the rows that pass the list's filter, in the view's sort order.
	// Focus and selection follow the data rows when the list changes.
	public class GridView : BaseView
	{
		const TextFormatFlags CellText = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
			| TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
		IList list;
		PropertyDescriptorCollection properties;
		List<object> rows = new List<object>();
		HashSet<object> selected = new HashSet<object>();
		int focusedHandle = int.MinValue, anchor = int.MinValue, topRow;
		object focusedKey;

		public GridView()
		{
			Columns = new GridColumnCollection(this);
			SortInfo = new GridColumnSortInfoCollection();
			Appearance = new GridViewAppearances();
			OptionsBehavior = new GridOptionsBehavior();
			OptionsCustomization = new GridOptionsCustomization();
			OptionsDetail = new GridOptionsDetail();
			OptionsFilter = new GridOptionsFilter();
			OptionsLayout = new GridOptionsLayout();
			OptionsMenu = new GridOptionsMenu();
			OptionsSelection = new GridOptionsSelection();
			OptionsView = new GridOptionsView();
			PreviewLineCount = 1;
		}

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
		public event CalcPreviewTextEventHandler CalcPreviewText;

		public GridColumnCollection Columns { get; private set; }
		public GridColumnSortInfoCollection SortInfo { get; private set; }
		public GridViewAppearances Appearance { get; private set; }
		public GridOptionsBehavior OptionsBehavior { get; private set; }
		public GridOptionsCustomization OptionsCustomization { get; private set; }
		public GridOptionsDetail OptionsDetail { get; private set; }
		public GridOptionsFilter OptionsFilter { get; private set; }
		public GridOptionsLayout OptionsLayout { get; private set; }
		public GridOptionsMenu OptionsMenu { get; private set; }
		public GridOptionsSelection OptionsSelection { get; private set; }
		public GridOptionsView OptionsView { get; private set; }
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public int PreviewIndent { get; set; }
		public int PreviewLineCount { get; set; }

		public int RowCount { get { return rows.Count; } }
		internal int TopRow { get { return topRow; } }

		public int FocusedRowHandle
		{
			get { return focusedHandle; }
			set
			{
				if (IsValidRowHandle(value)) {
					anchor = value;
					ChangeFocus(value, Only(value));
				}
			}
		}

		public bool IsValidRowHandle(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < rows.Count;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			if (!IsValidRowHandle(rowHandle) || properties == null)
				return null;
			PropertyDescriptor property = properties.Find(fieldName, false);
			return property == null ? null : property.GetValue(rows[rowHandle]);
		}

		public DataRow GetDataRow(int rowHandle)
		{
			DataRowView view = IsValidRowHandle(rowHandle) ? rows[rowHandle] as DataRowView : null;
			return view == null ? null : view.Row;
		}

		public int[] GetSelectedRows()
		{
			List<int> handles = new List<int>();
			for (int i = 0; i < rows.Count; i++)
				if (selected.Contains(KeyAt(i)))
					handles.Add(i);
			return handles.ToArray();
		}

		internal void SetDataSource(object dataSource)
		{
			IBindingList old = list as IBindingList;
			if (old != null)
				old.ListChanged -= OnListChanged;
			list = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
			IBindingList bindingList = list as IBindingList;
			if (bindingList != null)
				bindingList.ListChanged += OnListChanged;
			RefreshData();
		}

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			RefreshData();
		}

		internal void ColumnChanged(bool resort)
		{
			if (resort)
				RefreshData();
			else if (GridControl != null)
				GridControl.Invalidate();
		}

		// Reads the rows again, sorts them, and keeps the focused and selected data rows where they still are.
		public void RefreshData()
		{
			properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
			List<object> items = new List<object>();
			if (list != null)
				foreach (object item in list)
					items.Add(item);
			rows = Sort(items);
			int handle = IndexOfKey(focusedKey);
			if (handle < 0 && rows.Count > 0)
				handle = focusedHandle < 0 ? 0 : Math.Min(focusedHandle, rows.Count - 1);
			HashSet<object> keep = new HashSet<object>();
			foreach (object item in rows)
				if (selected.Contains(Key(item)))
					keep.Add(Key(item));
			if (handle >= 0 && (!Equals(KeyAt(handle), focusedKey) || keep.Count == 0))
				keep = Only(handle);
			ChangeFocus(handle, keep);
		}

		List<object> Sort(List<object> items)
		{
			List<GridColumn> sortColumns = new List<GridColumn>();
			foreach (GridColumn column in Columns)
				if (column.SortOrder != ColumnSortOrder.None)
					sortColumns.Add(column);
			if (sortColumns.Count == 0 || properties == null)
				return items;
			sortColumns.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
			object[][] values = new object[sortColumns.Count][];
			for (int c = 0; c < sortColumns.Count; c++) {
				PropertyDescriptor property = properties.Find(sortColumns[c].FieldName, false);
				values[c] = new object[items.Count];
				for (int i = 0; property != null && i < items.Count; i++)
					values[c][i] = property.GetValue(items[i]);
			}
			int[] order = new int[items.Count];
			for (int i = 0; i < order.Length; i++)
				order[i] = i;
			Array.Sort(order, (a, b) => {
				for (int c = 0; c < sortColumns.Count; c++) {
					int result = CompareValues(values[c][a], values[c][b]);
					if (result != 0)
						return sortColumns[c].SortOrder == ColumnSortOrder.Descending ? -result : result;
				}
				return a.CompareTo(b);
			});
			List<object> sorted = new List<object>(items.Count);
			foreach (int i in order)
				sorted.Add(items[i]);
			return sorted;
		}

		static int CompareValues(object a, object b)
		{
			bool aNull = a == null || a is DBNull, bNull = b == null || b is DBNull;
			if (aNull || bNull)
				return aNull == bNull ? 0 : (aNull ? -1 : 1);
			if (a is string || a.GetType() != b.GetType() || !(a is IComparable))
				return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
			return ((IComparable)a).CompareTo(b);
		}

		static object Key(object item)
		{
			DataRowView view = item as DataRowView;
			return view != null ? view.Row : item;
		}

		object KeyAt(int handle)
		{
			return IsValidRowHandle(handle) ? Key(rows[handle]) : null;
		}

		int IndexOfKey(object key)
		{
			if (key != null)
				for (int i = 0; i < rows.Count; i++)
					if (Equals(Key(rows[i]), key))
						return i;
			return -1;
		}

		HashSet<object> Only(int handle)
		{
			HashSet<object> set = new HashSet<object>();
			if (IsValidRowHandle(handle))
				set.Add(KeyAt(handle));
			return set;
		}

		void ChangeFocus(int handle, HashSet<object> selection)
		{
			if (!IsValidRowHandle(handle))
				handle = int.MinValue;
			int previous = focusedHandle;
			object previousKey = focusedKey;
			bool selectionChanged = !selection.SetEquals(selected);
			selected = selection;
			focusedHandle = handle;
			focusedKey = KeyAt(handle);
			if (handle >= 0)
				MakeVisible(handle);
			ScrollTo(topRow);
			if (previous != handle || !Equals(previousKey, focusedKey)) {
				if (FocusedRowChanged != null)
					FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, handle));
			}
			// Every selection change is reported as a single Refresh for the focused handle.
			// DevExpress reports a one-row change as Add or Remove for that row.
			if (selectionChanged && OptionsSelection.MultiSelect && SelectionChanged != null)
				SelectionChanged(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, handle));
		}

		internal void MouseDown(MouseEventArgs e)
		{
			GridHitInfo hit = CalcHitInfo(e.Location);
			// Clicks on the header panel miss DataBounds and do nothing here. DevExpress sorts by
			// a clicked column when sorting is allowed, and lets headers be dragged to move or
			// resize columns.
			if (e.Button != MouseButtons.Left || !hit.InRow)
				return;
			int handle = hit.RowHandle;
			Keys modifiers = Control.ModifierKeys;
			HashSet<object> selection = Only(handle);
			if (OptionsSelection.MultiSelect && (modifiers & Keys.Control) != 0) {
				selection = new HashSet<object>(selected);
				if (!selection.Remove(KeyAt(handle)))
					selection.Add(KeyAt(handle));
			} else if (OptionsSelection.MultiSelect && (modifiers & Keys.Shift) != 0 && IsValidRowHandle(anchor)) {
				for (int i = Math.Min(anchor, handle); i <= Math.Max(anchor, handle); i++)
					selection.Add(KeyAt(i));
				ChangeFocus(handle, selection);
				return;
			}
			anchor = handle;
			ChangeFocus(handle, selection);
		}

		internal void KeyDown(KeyEventArgs e)
		{
			if (rows.Count == 0)
				return;
			int handle = Math.Max(focusedHandle, 0), page = Math.Max(1, PageRows - 1);
			switch (e.KeyCode) {
				case Keys.Up: handle--; break;
				case Keys.Down: handle++; break;
				case Keys.PageUp: handle -= page; break;
				case Keys.PageDown: handle += page; break;
				case Keys.Home: handle = 0; break;
				case Keys.End: handle = rows.Count - 1; break;
				default: return;
			}
			FocusedRowHandle = Math.Max(0, Math.Min(handle, rows.Count - 1));
			e.Handled = true;
		}

		Font RowFont { get { return GridControl.Font; } }

		Font HeaderFont
		{
			get
			{
				// Of the view's appearances, only HeaderPanel's font is read. Rows, selection and
				// preview use fixed colours and the control's font, while DevExpress applies each
				// Appearance entry.
				Font font = Appearance.HeaderPanel.Font;
				return Appearance.HeaderPanel.Options.UseFont && font != null ? font : RowFont;
			}
		}

		int HeaderHeight { get { return HeaderFont.Height + 8; } }
		int CellHeight { get { return Math.Max(RowFont.Height + 6, 20); } }
		int PreviewHeight { get { return OptionsView.ShowPreview ? Math.Max(1, PreviewLineCount) * RowFont.Height + 4 : 0; } }
		int RowHeight { get { return CellHeight + PreviewHeight; } }

		Rectangle DataBounds
		{
			get
			{
				Rectangle client = GridControl.ClientRectangle;
				int width = client.Width - (GridControl.VScroll.Visible ? GridControl.VScroll.Width : 0);
				return new Rectangle(0, HeaderHeight, Math.Max(0, width), Math.Max(0, client.Height - HeaderHeight));
			}
		}

		int PageRows { get { return Math.Max(1, GridControl == null ? 1 : DataBounds.Height / RowHeight); } }

		void MakeVisible(int handle)
		{
			if (GridControl == null)
				return;
			if (handle < topRow)
				topRow = handle;
			else if (handle >= topRow + PageRows)
				topRow = handle - PageRows + 1;
		}

		internal void ScrollTo(int row)
		{
			if (GridControl == null)
				return;
			ScrollBar bar = GridControl.VScroll;
			bool needed = rows.Count > DataBounds.Height / RowHeight;
			if (bar.Visible != needed)
				bar.Visible = needed;
			topRow = Math.Max(0, Math.Min(row, rows.Count - PageRows));
			if (needed) {
				bar.Maximum = rows.Count - 1;
				bar.LargeChange = PageRows;
				bar.Value = topRow;
			}
			GridControl.Invalidate();
		}

		List<GridColumn> VisibleColumns()
		{
			List<GridColumn> columns = new List<GridColumn>();
			foreach (GridColumn column in Columns)
				if (column.Visible)
					columns.Add(column);
			List<GridColumn> byCollection = new List<GridColumn>(columns);
			columns.Sort((a, b) => {
				int ia = a.VisibleIndex < 0 ? int.MaxValue : a.VisibleIndex, ib = b.VisibleIndex < 0 ? int.MaxValue : b.VisibleIndex;
				return ia != ib ? ia.CompareTo(ib) : byCollection.IndexOf(a).CompareTo(byCollection.IndexOf(b));
			});
			return columns;
		}

		// Columns share the width in proportion to their Width; FixedWidth columns keep theirs.
		Rectangle[] ColumnBounds(List<GridColumn> columns, Rectangle area)
		{
			// There is no horizontal scrolling, so columns are always stretched to the view's
			// width. DevExpress does this only while ColumnAutoWidth is on and otherwise keeps
			// each Width.
			int fixedWidth = 0, flexible = 0;
			foreach (GridColumn column in columns)
				if (column.OptionsColumn.FixedWidth) fixedWidth += column.Width; else flexible += Math.Max(1, column.Width);
			int rest = Math.Max(0, area.Width - fixedWidth), x = area.Left, used = 0;
			Rectangle[] bounds = new Rectangle[columns.Count];
			for (int i = 0; i < columns.Count; i++) {
				int width = columns[i].OptionsColumn.FixedWidth ? columns[i].Width : rest * Math.Max(1, columns[i].Width) / flexible;
				used += width;
				if (i == columns.Count - 1 && flexible > 0)
					width += area.Width - used;
				bounds[i] = new Rectangle(x, area.Top, Math.Max(0, width), area.Height);
				x += width;
			}
			return bounds;
		}

		public GridHitInfo CalcHitInfo(Point point)
		{
			GridHitInfo hit = new GridHitInfo();
			if (GridControl == null || !DataBounds.Contains(point))
				return hit;
			int offset = point.Y - DataBounds.Top, handle = topRow + offset / RowHeight;
			if (!IsValidRowHandle(handle))
				return hit;
			hit.RowHandle = handle;
			hit.InRow = true;
			List<GridColumn> columns = VisibleColumns();
			Rectangle[] bounds = ColumnBounds(columns, DataBounds);
			for (int i = 0; i < columns.Count; i++)
				if (point.X >= bounds[i].Left && point.X < bounds[i].Right)
					hit.Column = columns[i];
			hit.InRowCell = hit.Column != null && offset % RowHeight < CellHeight;
			return hit;
		}

		internal void Draw(Graphics g)
		{
			Rectangle area = DataBounds;
			List<GridColumn> columns = VisibleColumns();
			Rectangle[] bounds = ColumnBounds(columns, new Rectangle(0, 0, area.Width, HeaderHeight));
			g.Clear(SystemColors.Window);
			for (int i = 0; i < columns.Count; i++) {
				GridColumnInfoArgs info = new GridColumnInfoArgs();
				info.Caption = columns[i].OptionsColumn.ShowCaption ? columns[i].Caption : string.Empty;
				if (CustomDrawColumnHeader != null)
					CustomDrawColumnHeader(this, new ColumnHeaderCustomDrawEventArgs(columns[i], info));
				ControlPaint.DrawButton(g, bounds[i], ButtonState.Normal);
				Rectangle text = Rectangle.Inflate(bounds[i], -4, 0);
				TextRenderer.DrawText(g, info.Caption, HeaderFont, text, SystemColors.ControlText, CellText);
			}
			for (int handle = topRow, y = area.Top; handle < rows.Count && y < area.Bottom; handle++, y += RowHeight)
				DrawRow(g, handle, columns, ColumnBounds(columns, new Rectangle(0, y, area.Width, CellHeight)));
		}

		void DrawRow(Graphics g, int handle, List<GridColumn> columns, Rectangle[] cells)
		{
			bool isSelected = selected.Contains(KeyAt(handle));
			Color fore = isSelected ? SystemColors.HighlightText : SystemColors.WindowText;
			Rectangle row = new Rectangle(0, cells.Length > 0 ? cells[0].Top : 0, DataBounds.Width, RowHeight);
			if (isSelected)
				using (Brush brush = new SolidBrush(SystemColors.Highlight))
					g.FillRectangle(brush, row);
			for (int i = 0; i < columns.Count; i++) {
				object value = GetRowCellValue(handle, columns[i]);
				// No in-place editor is ever opened: ColumnEdit matters only for image combo
				// boxes, which are just drawn. DevExpress edits cells through the column's editor
				// unless editing is turned off.
				RepositoryItemImageComboBox imageCombo = columns[i].ColumnEdit as RepositoryItemImageComboBox;
				// Image combo cells skip CustomDrawCell here, while DevExpress raises it for every
				// cell.
				if (imageCombo != null) {
					DrawImageCell(g, imageCombo, value, cells[i], fore);
					continue;
				}
				RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(handle, columns[i], value, columns[i].DisplayFormat.GetDisplayText(value));
				// Whatever the handler does, the stub then draws e.DisplayText itself. In
				// DevExpress a handler that sets Handled replaces the default drawing of the cell.
				if (CustomDrawCell != null)
					CustomDrawCell(this, e);
				TextRenderer.DrawText(g, e.DisplayText, RowFont, Rectangle.Inflate(cells[i], -3, 0), fore, CellText);
				if (OptionsView.ShowVertLines)
					g.DrawLine(SystemPens.ControlLight, cells[i].Right - 1, row.Top, cells[i].Right - 1, row.Bottom - 1);
			}
			if (OptionsView.ShowPreview) {
				CalcPreviewTextEventArgs e = new CalcPreviewTextEventArgs(handle, string.Empty);
				if (CalcPreviewText != null)
					CalcPreviewText(this, e);
				Rectangle preview = new Rectangle(PreviewIndent, row.Top + CellHeight, Math.Max(0, row.Width - PreviewIndent - 3), PreviewHeight - 2);
				TextRenderer.DrawText(g, e.PreviewText, RowFont, preview, isSelected ? fore : Color.FromArgb(0, 0, 160),
					TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
			if (OptionsView.ShowHorzLines)
				g.DrawLine(SystemPens.ControlLight, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
		}

		// Shows the image (and, unless centred, the description) of the item whose value matches the cell.
		static void DrawImageCell(Graphics g, RepositoryItemImageComboBox editor, object value, Rectangle cell, Color fore)
		{
			ImageComboBoxItem item = editor.Items.GetItem(value);
			if (item == null)
				return;
			ImageList images = (editor.SmallImages ?? editor.LargeImages) as ImageList;
			int x = cell.Left + 2;
			if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count) {
				Image image = images.Images[item.ImageIndex];
				if (editor.GlyphAlignment == Utils.HorzAlignment.Center)
					x = cell.Left + (cell.Width - image.Width) / 2;
				g.DrawImage(image, x, cell.Top + (cell.Height - image.Height) / 2, image.Width, image.Height);
				x += image.Width + 3;
			}
			if (editor.GlyphAlignment != Utils.HorzAlignment.Center)
				TextRenderer.DrawText(g, item.Description, Control.DefaultFont, new Rectangle(x, cell.Top, Math.Max(0, cell.Right - x), cell.Height), fore, CellText);
		}
	}
}
