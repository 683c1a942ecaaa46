// Stand-in for DevExpress.XtraEditors.Repository (editor settings shared by editors, grid and bars), which no registry serves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem : Component, ISupportInitialize
	{
		BorderStyles borderStyle = BorderStyles.Default;
		bool readOnly;
		string nullText;

		public RepositoryItem()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += delegate { OnChanged(); };
			LookAndFeel = new UserLookAndFeel(this);
			AllowNullInput = DefaultBoolean.Default;
			AutoHeight = true;
		}

		internal event EventHandler Changed;
		public event ChangingEventHandler EditValueChanging;
		public event EventHandler EditValueChanged;
		public event KeyEventHandler KeyDown;

		public string Name { get; set; }
		public AppearanceObject Appearance { get; private set; }
		public UserLookAndFeel LookAndFeel { get; private set; }
		public DefaultBoolean AllowNullInput { get; set; }
		public bool AutoHeight { get; set; }

		public BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; OnChanged(); }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; OnChanged(); }
		}

		public string NullText
		{
			get { return nullText; }
			set { nullText = value; OnChanged(); }
		}

		public virtual BaseEdit CreateEditor()
		{
			return Attach(new TextEdit());
		}

		protected BaseEdit Attach(BaseEdit editor)
		{
			editor.SetProperties(this);
			return editor;
		}

		protected void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		internal void RaiseEditValueChanging(BaseEdit editor, ChangingEventArgs e)
		{
			if (EditValueChanging != null)
				EditValueChanging(editor, e);
		}

		internal void RaiseEditValueChanged(BaseEdit editor)
		{
			if (EditValueChanged != null)
				EditValueChanged(editor, EventArgs.Empty);
		}

		internal void RaiseKeyDown(BaseEdit editor, KeyEventArgs e)
		{
			if (KeyDown != null)
				KeyDown(editor, e);
		}

		public void BeginInit() { }
		public void EndInit() { OnChanged(); }
	}

	public partial class RepositoryItemTextEdit : RepositoryItem
	{
		char passwordChar;
		int maxLength;

		public char PasswordChar
		{
			get { return passwordChar; }
			set { passwordChar = value; OnChanged(); }
		}

		public int MaxLength
		{
			get { return maxLength; }
			set { maxLength = value; OnChanged(); }
		}

		public override BaseEdit CreateEditor() { return Attach(new TextEdit()); }
	}

	public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		TextEditStyles textEditStyle;

		public RepositoryItemButtonEdit()
		{
			Buttons = new EditorButtonCollection();
			Buttons.CollectionChanged += delegate { OnChanged(); };
		}

		public event ButtonPressedEventHandler ButtonClick;

		public EditorButtonCollection Buttons { get; private set; }

		public TextEditStyles TextEditStyle
		{
			get { return textEditStyle; }
			set { textEditStyle = value; OnChanged(); }
		}

		internal void RaiseButtonClick(BaseEdit editor, EditorButton button)
		{
			if (ButtonClick != null)
				ButtonClick(editor, new ButtonPressedEventArgs(button));
		}

		public override BaseEdit CreateEditor() { return Attach(new ButtonEdit()); }
	}

	public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		bool wordWrap = true, acceptsReturn = true, acceptsTab;
		ScrollBars scrollBars = ScrollBars.Vertical;

		public bool WordWrap
		{
			get { return wordWrap; }
			set { wordWrap = value; OnChanged(); }
		}

		public bool AcceptsReturn
		{
			get { return acceptsReturn; }
			set { acceptsReturn = value; OnChanged(); }
		}

		public bool AcceptsTab
		{
			get { return acceptsTab; }
			set { acceptsTab = value; OnChanged(); }
		}

		public ScrollBars ScrollBars
		{
			get { return scrollBars; }
			set { scrollBars = value; OnChanged(); }
		}

		public override BaseEdit CreateEditor() { return Attach(new MemoEdit()); }
	}

	public partial class ComboBoxItemCollection : CollectionBase
	{
		internal event EventHandler Changed;

		public object this[int index] { get { return List[index]; } }

		public int Add(object item) { return List.Add(item); }

		public void AddRange(object[] items)
		{
			foreach (object item in items)
				InnerList.Add(item);
			OnChanged();
		}

		public void AddRange(ICollection items)
		{
			foreach (object item in items)
				InnerList.Add(item);
			OnChanged();
		}

		protected override void OnClearComplete() { OnChanged(); }
		protected override void OnInsertComplete(int index, object value) { OnChanged(); }
		protected override void OnRemoveComplete(int index, object value) { OnChanged(); }

		void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	public partial class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		bool sorted;

		public RepositoryItemComboBox()
		{
			Items = new ComboBoxItemCollection();
			Items.Changed += delegate { OnChanged(); };
			DropDownRows = 7;
			AutoComplete = true;
		}

		public ComboBoxItemCollection Items { get; private set; }
		public int DropDownRows { get; set; }
		public bool AutoComplete { get; set; }
		public bool CycleOnDblClick { get; set; }
		public bool PopupSizeable { get; set; }

		public bool Sorted
		{
			get { return sorted; }
			set { sorted = value; OnChanged(); }
		}

		public override BaseEdit CreateEditor() { return Attach(new ComboBoxEdit()); }
	}

	public partial class RepositoryItemImageComboBox : RepositoryItemComboBox
	{
		public RepositoryItemImageComboBox()
		{
			Items = new ImageComboBoxItemCollection();
			TextEditStyle = TextEditStyles.DisableTextEditor;
		}

		public new ImageComboBoxItemCollection Items { get; private set; }
		public object LargeImages { get; set; }
		public object SmallImages { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }
	}

	public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		decimal minValue, maxValue;

		public decimal MinValue
		{
			get { return minValue; }
			set { minValue = value; OnChanged(); }
		}

		public decimal MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; OnChanged(); }
		}

		public override BaseEdit CreateEditor() { return Attach(new SpinEdit()); }
	}

	public partial class RepositoryItemCheckEdit : RepositoryItem
	{
		string caption;
		object valueChecked = true, valueUnchecked = false;

		public object ValueChecked
		{
			get { return valueChecked; }
			set { valueChecked = value; OnChanged(); }
		}

		public object ValueUnchecked
		{
			get { return valueUnchecked; }
			set { valueUnchecked = value; OnChanged(); }
		}

		public StyleIndeterminate NullStyle { get; set; }

		public string Caption
		{
			get { return caption; }
			set { caption = value; OnChanged(); }
		}

		public override BaseEdit CreateEditor() { return Attach(new CheckEdit()); }
	}

	public partial class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
	{
		public override BaseEdit CreateEditor() { return Attach(new HyperLinkEdit()); }
	}
}
