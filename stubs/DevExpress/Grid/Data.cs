// Stand-in for DevExpress.Data and the grid's FormatInfo, which no registry serves.
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
		{
			Action = action;
			ControllerRow = controllerRow;
		}

		public CollectionChangeAction Action { get; private set; }
		public int ControllerRow { get; private set; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Utils
{
	public class FormatInfo
	{
		public FormatInfo()
		{
			FormatString = string.Empty;
		}

		public FormatType FormatType { get; set; }
		public string FormatString { get; set; }

		// Strings are shown as stored; only typed values (dates, numbers) take the format.
		public string GetDisplayText(object value)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			IFormattable formattable = value as IFormattable;
			if (FormatType != FormatType.None && FormatString.Length > 0 && formattable != null)
				return formattable.ToString(FormatString, CultureInfo.CurrentCulture);
			return value.ToString();
		}
	}
}
