// Stand-in for DevExpress CheckEdit and HyperLinkEdit, which no registry serves.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public partial class CheckEdit : BaseEdit
	{
		bool updating, lastChecked;

		public CheckEdit()
		{
			Size = new Size(75, 19);
			var box = new CheckBox();
			SetInner(box);
			box.CheckedChanged += delegate {
				if (!updating)
					ChangeByUser(box.Checked ? Properties.ValueChecked : Properties.ValueUnchecked);
			};
			EditValue = Properties.ValueUnchecked;
			ApplyProperties();
		}

		public event EventHandler CheckedChanged;

		public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

		public bool Checked
		{
			get { return Equals(EditValue, Properties.ValueChecked); }
			set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
		}

		public override string Text
		{
			get { return Properties.Caption ?? string.Empty; }
			set { Properties.Caption = value; }
		}

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			if (Inner != null) {
				Inner.Text = Properties.Caption;
				Inner.Enabled = !Properties.ReadOnly;
			}
		}

		protected override void ShowValue()
		{
			var box = Inner as CheckBox;
			if (box == null)
				return;
			updating = true;
			box.Checked = Checked;
			updating = false;
		}

		protected override void OnEditValueChanged()
		{
			if (lastChecked != Checked) {
				lastChecked = Checked;
				if (CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			}
			base.OnEditValueChanged();
		}
	}

	public partial class HyperLinkEdit : ButtonEdit
	{
		public HyperLinkEdit()
		{
			Inner.Cursor = Cursors.Hand;
			Inner.Click += delegate { Open(); };
			Inner.Paint += PaintUnderline;
			ShowValue();
		}

		public event OpenLinkEventHandler OpenLink;

		public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }

		protected override Control CreateInner() { return new Label { TextAlign = ContentAlignment.MiddleLeft }; }

		protected override void ShowText(string text)
		{
			base.ShowText(text);
			Inner.ForeColor = Color.Blue;
		}

		void PaintUnderline(object sender, PaintEventArgs e)
		{
			Size size = TextRenderer.MeasureText(e.Graphics, Inner.Text, Inner.Font);
			int y = (Inner.Height + size.Height) / 2 - 2;
			using (var pen = new Pen(Inner.ForeColor))
				e.Graphics.DrawLine(pen, 1, y, Math.Min(size.Width, Inner.Width) - 6, y);
		}

		void Open()
		{
			if (EditValue == null)
				return;
			var e = new OpenLinkEventArgs(EditValue);
			if (OpenLink != null)
				OpenLink(this, e);
			if (e.Handled || e.EditValue == null)
				return;
			try {
				Process.Start(e.EditValue.ToString());
			} catch (Exception) {
			}
		}
	}
}
