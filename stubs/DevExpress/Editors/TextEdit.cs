// Stand-in for DevExpress TextEdit, ButtonEdit and MemoEdit, which no registry serves.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public partial class TextEdit : BaseEdit
	{
		bool showingNull, editing;
		protected bool updating;

		public TextEdit()
		{
			Size = new Size(100, 20);
			Control box = CreateInner();
			SetInner(box);
			box.TextChanged += delegate { if (!updating && !showingNull) ChangeByUser(ParseText(box.Text)); };
			box.Enter += delegate { editing = true; ShowValue(); };
			box.Leave += delegate { editing = false; ShowValue(); };
			ApplyProperties();
		}

		public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

		public int SelectionStart
		{
			get { var box = Inner as TextBoxBase; return box != null ? box.SelectionStart : 0; }
			set { var box = Inner as TextBoxBase; if (box != null) box.SelectionStart = value; }
		}

		public int SelectionLength
		{
			get { var box = Inner as TextBoxBase; return box != null ? box.SelectionLength : 0; }
			set { var box = Inner as TextBoxBase; if (box != null) box.SelectionLength = value; }
		}

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

		protected virtual Control CreateInner() { return new TextBox(); }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			var box = Inner as TextBox;
			if (box == null)
				return;
			box.PasswordChar = Properties.PasswordChar;
			// In DevExpress a MaxLength of 0 means no limit, but this stub caps the text at 32767
			// characters, the WinForms TextBox default.
			box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
			box.ReadOnly = Properties.ReadOnly;
			box.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
		}

		protected override void ShowValue()
		{
			base.ShowValue();
			if (Inner == null)
				return;
			string text = base.Text;
			// The stub shows NullText whenever the text is empty and the box lacks focus.
			// DevExpress shows it for a null or DBNull edit value, not for an empty string.
			bool showNull = text.Length == 0 && !editing && !string.IsNullOrEmpty(Properties.NullText);
			if (showNull)
				text = Properties.NullText;
			showingNull = showNull;
			Inner.ForeColor = showNull ? SystemColors.GrayText : ForeColor;
			updating = true;
			ShowText(text);
			updating = false;
		}

		protected virtual void ShowText(string text)
		{
			if (Inner.Text == text)
				return;
			var box = Inner as TextBoxBase;
			int caret = box != null ? box.SelectionStart : 0;
			Inner.Text = text;
			if (box != null && box.Focused)
				box.SelectionStart = Math.Min(caret, text.Length);
		}
	}

	public partial class ButtonEdit : TextEdit
	{
		Panel buttonPanel;

		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }

		protected virtual bool ShowsButtons { get { return true; } }

		protected override int ButtonsWidth { get { return buttonPanel == null ? 0 : buttonPanel.Width; } }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			if (Inner == null || !ShowsButtons)
				return;
			if (buttonPanel == null) {
				buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
				Controls.Add(buttonPanel);
			}
			buttonPanel.Controls.Clear();
			int width = 0;
			foreach (EditorButton eb in Properties.Buttons) {
				if (!eb.Visible)
					continue;
				var b = new Button { Dock = DockStyle.Right, Width = eb.Width > 0 ? eb.Width : 18, FlatStyle = FlatStyle.Flat, TabStop = false, Enabled = eb.Enabled };
				b.FlatAppearance.BorderSize = 0;
				b.Padding = System.Windows.Forms.Padding.Empty;
				if (!string.IsNullOrEmpty(eb.Caption))
					b.Text = eb.Caption;
				else
					b.Image = eb.Image ?? Glyph(eb.Kind);
				EditorButton button = eb;
				b.Click += delegate { PerformClick(button); };
				buttonPanel.Controls.Add(b);
				width += b.Width;
			}
			buttonPanel.Width = width;
			PerformLayout();
		}

		static Image Glyph(ButtonPredefines kind)
		{
			var bitmap = new Bitmap(9, 5);
			using (Graphics g = Graphics.FromImage(bitmap)) {
				// Only Up, Down and Combo get arrows here. Every other kind gets three dots,
				// including those DevExpress draws with their own glyph, such as plus, minus or
				// close.
				if (kind == ButtonPredefines.Up)
					g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(0, 5), new Point(9, 5), new Point(4, 0) });
				else if (kind == ButtonPredefines.Combo || kind == ButtonPredefines.Down)
					g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(0, 0), new Point(9, 0), new Point(4, 5) });
				else
					for (int x = 0; x < 9; x += 3)
						g.FillRectangle(SystemBrushes.ControlText, x, 3, 2, 2);
			}
			return bitmap;
		}

		void PerformClick(EditorButton button)
		{
			if (Inner.CanFocus)
				Inner.Focus();
			Properties.RaiseButtonClick(this, button);
		}
	}

	public partial class MemoEdit : TextEdit
	{
		public MemoEdit()
		{
			Size = new Size(100, 96);
		}

		public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }

		protected override Control CreateInner() { return new TextBox { Multiline = true }; }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			var box = Inner as TextBox;
			if (box == null)
				return;
			box.WordWrap = Properties.WordWrap;
			box.ScrollBars = Properties.ScrollBars;
			box.AcceptsReturn = Properties.AcceptsReturn;
			box.AcceptsTab = Properties.AcceptsTab;
		}
	}
}
