// Stand-in for DevExpress ComboBoxEdit and SpinEdit, which no registry serves.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public partial class ComboBoxEdit : ButtonEdit
	{
		int lastIndex = -1;

		public ComboBoxEdit()
		{
			Combo.SelectedIndexChanged += delegate {
				if (!updating && Combo.SelectedIndex >= 0)
					ChangeByUser(ItemValue(Combo.SelectedItem));
				RaiseIndexChanged();
			};
		}

		void FitDropDown()
		{
			int width = Width;
			foreach (object item in Combo.Items)
				width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(item), Combo.Font).Width + 20);
			Combo.DropDownWidth = width;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (Inner != null)
				FitDropDown();
		}

		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;

		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

		ComboBox Combo { get { return (ComboBox)Inner; } }

		public int SelectedIndex
		{
			get { return Combo.SelectedIndex; }
			set { Combo.SelectedIndex = value; }
		}

		protected override bool ShowsButtons { get { return false; } }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }

		protected override Control CreateInner() { return new ComboBox(); }

		static object ItemValue(object item)
		{
			var image = item as ImageComboBoxItem;
			return image != null ? image.Value : item;
		}

		void RaiseIndexChanged()
		{
			if (Combo.SelectedIndex == lastIndex)
				return;
			lastIndex = Combo.SelectedIndex;
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, EventArgs.Empty);
			if (SelectedValueChanged != null)
				SelectedValueChanged(this, EventArgs.Empty);
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			if (Inner == null)
				return;
			updating = true;
			Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			Combo.FlatStyle = Properties.BorderStyle == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
			Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
			Combo.Sorted = false;
			Combo.BeginUpdate();
			Combo.Items.Clear();
			var image = Properties as RepositoryItemImageComboBox;
			if (image != null)
				foreach (ImageComboBoxItem item in image.Items)
					Combo.Items.Add(item);
			else
				foreach (object item in Properties.Items)
					Combo.Items.Add(item);
			Combo.Sorted = Properties.Sorted;
			Combo.EndUpdate();
			FitDropDown();
			Combo.Enabled = !Properties.ReadOnly;
			updating = false;
			ShowValue();
		}

		protected override object ParseText(string text)
		{
			foreach (object item in Combo.Items)
				if (Convert.ToString(item) == text)
					return ItemValue(item);
			return text;
		}

		protected override void ShowText(string text)
		{
			int index = -1;
			for (int i = 0; i < Combo.Items.Count; i++)
				if (Equals(ItemValue(Combo.Items[i]), EditValue))
					index = i;
			if (Combo.SelectedIndex != index)
				Combo.SelectedIndex = index;
			if (index < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown && Combo.Text != text)
				Combo.Text = text;
			RaiseIndexChanged();
		}
	}

	public partial class SpinEdit : ButtonEdit
	{
		public SpinEdit()
		{
			Spin.ValueChanged += delegate { if (!updating) ChangeByUser(Spin.Value); };
			EditValue = 0m;
		}

		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

		NumericUpDown Spin { get { return (NumericUpDown)Inner; } }

		protected override bool ShowsButtons { get { return false; } }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }

		protected override Control CreateInner() { return new NumericUpDown(); }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			if (Inner == null)
				return;
			bool limited = Properties.MinValue != 0m || Properties.MaxValue != 0m;
			updating = true;
			Spin.Minimum = limited ? Properties.MinValue : decimal.MinValue;
			Spin.Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
			Spin.ReadOnly = Properties.ReadOnly;
			Spin.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			updating = false;
			ShowValue();
		}

		decimal Clamp(decimal value)
		{
			return Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, value));
		}

		protected override object ParseText(string text)
		{
			decimal value;
			if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
				return EditValue;
			return Clamp(value);
		}

		protected override void ShowText(string text)
		{
			if (Inner == null)
				return;
			decimal value = 0m;
			if (EditValue != null && !(EditValue is DBNull))
				value = Clamp(Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture));
			if (Spin.Value != value)
				Spin.Value = value;
		}
	}
}
