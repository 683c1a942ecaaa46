// Stand-in for DevExpress.XtraEditors.BaseEdit, the base of the editors, which no registry serves.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public partial class BaseEdit : Control, ISupportLookAndFeel
	{
		RepositoryItem properties;
		object editValue;
		Control inner;

		public BaseEdit()
		{
			SetProperties(CreateRepositoryItem());
		}

		public event ChangingEventHandler EditValueChanging;
		public event EventHandler EditValueChanged;

		public RepositoryItem Properties { get { return properties; } }
		public UserLookAndFeel LookAndFeel { get { return properties.LookAndFeel; } }
		public object StyleController { get; set; }

		public BorderStyles BorderStyle
		{
			get { return properties.BorderStyle; }
			set { properties.BorderStyle = value; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return editValue; }
			set
			{
				if (Equals(editValue, value))
					return;
				var e = new ChangingEventArgs(editValue, value);
				OnEditValueChanging(e);
				editValue = e.NewValue;
				ShowValue();
				OnEditValueChanged();
			}
		}

		public override string Text
		{
			get { return base.Text; }
			set { EditValue = ParseText(value); }
		}

		protected Control Inner { get { return inner; } }

		protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

		internal void SetProperties(RepositoryItem item)
		{
			if (properties != null)
				properties.Changed -= PropertiesChanged;
			properties = item;
			properties.Changed += PropertiesChanged;
			ApplyProperties();
		}

		void PropertiesChanged(object sender, EventArgs e) { ApplyProperties(); }

		protected void SetInner(Control control)
		{
			inner = control;
			inner.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
			inner.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
			inner.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
			inner.Click += delegate { OnClick(EventArgs.Empty); };
			inner.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
			inner.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
			Controls.Add(inner);
		}

		protected virtual int ButtonsWidth { get { return 0; } }

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (inner != null)
				inner.Bounds = new Rectangle(0, 0, Math.Max(0, ClientSize.Width - ButtonsWidth), ClientSize.Height);
		}

		protected virtual void ApplyProperties()
		{
			var app = properties.Appearance;
			if (!app.BackColor.IsEmpty)
				BackColor = app.BackColor;
			if (!app.ForeColor.IsEmpty)
				ForeColor = app.ForeColor;
			if (app.Font != null)
				Font = app.Font;
			if (inner != null) {
				if (!app.BackColor.IsEmpty)
					inner.BackColor = app.BackColor;
				inner.Font = Font;
			}
			ShowValue();
		}

		protected virtual object ParseText(string text) { return text; }

		protected virtual string FormatValue(object value)
		{
			return value == null || value is DBNull ? string.Empty : Convert.ToString(value);
		}

		protected virtual void ShowValue()
		{
			string text = FormatValue(editValue);
			if (base.Text != text)
				base.Text = text;
			Invalidate();
		}

		protected bool ChangeByUser(object newValue)
		{
			if (Equals(editValue, newValue))
				return true;
			var e = new ChangingEventArgs(editValue, newValue);
			OnEditValueChanging(e);
			if (e.Cancel) {
				ShowValue();
				return false;
			}
			editValue = e.NewValue;
			if (!Equals(e.NewValue, newValue))
				ShowValue();
			else
				base.Text = FormatValue(editValue);
			OnEditValueChanged();
			return true;
		}

		void OnEditValueChanging(ChangingEventArgs e)
		{
			if (EditValueChanging != null)
				EditValueChanging(this, e);
			properties.RaiseEditValueChanging(this, e);
		}

		protected virtual void OnEditValueChanged()
		{
			if (EditValueChanged != null)
				EditValueChanged(this, EventArgs.Empty);
			properties.RaiseEditValueChanged(this);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			properties.RaiseKeyDown(this, e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (inner != null && inner.CanFocus)
				inner.Focus();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			if (inner != null)
				inner.Font = Font;
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}
	}
}
