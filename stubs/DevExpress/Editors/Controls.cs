// Stand-in for DevExpress.XtraEditors.Controls (editor buttons, event args, enums), which no registry serves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }
	public enum ButtonPredefines { Glyph, Combo, Up, Down, Left, Right, Ellipsis, Close, OK, Plus, Minus, Delete, Undo, Redo, Search, Clear }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
	public enum StyleIndeterminate { Grayed, Unchecked, Checked }

	public partial class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }

		public EditorButton(ButtonPredefines kind) : this(kind, null) { }

		public EditorButton(ButtonPredefines kind, string toolTip)
		{
			Kind = kind;
			ToolTip = toolTip;
			Width = -1;
			Enabled = true;
			Visible = true;
		}

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			HorzAlignment appearance, Image image, KeyShortcut shortcut, string toolTip) : this(kind, toolTip)
		{
			Caption = caption;
			Width = width;
			Enabled = enabled;
			Visible = visible;
			Image = image;
		}

		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; }
		public Image Image { get; set; }
		public string ToolTip { get; set; }
		public int Width { get; set; }
		public bool Enabled { get; set; }
		public bool Visible { get; set; }
	}

	public partial class EditorButtonCollection : IEnumerable<EditorButton>
	{
		readonly List<EditorButton> list = new List<EditorButton>();

		public event EventHandler CollectionChanged;

		public EditorButton this[int index] { get { return list[index]; } }
		public int Count { get { return list.Count; } }

		public void Add(EditorButton button)
		{
			list.Add(button);
			OnChanged();
		}

		public void AddRange(EditorButton[] buttons)
		{
			list.AddRange(buttons);
			OnChanged();
		}

		void OnChanged()
		{
			if (CollectionChanged != null)
				CollectionChanged(this, EventArgs.Empty);
		}

		public IEnumerator<EditorButton> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	public partial class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; private set; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public partial class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; private set; }
		public object NewValue { get; set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public partial class ImageComboBoxItem
	{
		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }

		public override string ToString() { return Description; }
	}

	public partial class ImageComboBoxItemCollection : IEnumerable<ImageComboBoxItem>
	{
		readonly List<ImageComboBoxItem> list = new List<ImageComboBoxItem>();

		public ImageComboBoxItem this[int index] { get { return list[index]; } }
		public int Count { get { return list.Count; } }

		public void AddRange(ImageComboBoxItem[] items) { list.AddRange(items); }

		public ImageComboBoxItem GetItem(object value)
		{
			foreach (ImageComboBoxItem item in list)
				if (Equals(item.Value, value))
					return item;
			return null;
		}

		public IEnumerator<ImageComboBoxItem> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	public partial class OpenLinkEventArgs : EventArgs
	{
		public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
		public object EditValue { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}
