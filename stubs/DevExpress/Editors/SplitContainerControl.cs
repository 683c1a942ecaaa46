// Stand-in for DevExpress SplitContainerControl, which no registry serves.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public partial class SplitGroupPanel : Panel
	{
		BorderStyles borderStyle = BorderStyles.Default;

		internal bool Shown = true;

		public int MinSize { get; set; }

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			Shown = value;
			base.SetVisibleCore(value);
			if (Parent != null)
				Parent.PerformLayout();
		}
	}

	public partial class SplitContainerControl : Control, ISupportInitialize
	{
		const int SplitterWidth = 6;
		int position = 100;
		bool horizontal = true, dragging;

		public SplitContainerControl()
		{
			Panel1 = new SplitGroupPanel();
			Panel2 = new SplitGroupPanel();
			Panel1.BorderStyle = BorderStyles.Default;
			Panel2.BorderStyle = BorderStyles.Default;
			Controls.Add(Panel1);
			Controls.Add(Panel2);
			Size = new Size(400, 300);
		}

		public event EventHandler SplitterPositionChanged;

		public SplitGroupPanel Panel1 { get; private set; }
		public SplitGroupPanel Panel2 { get; private set; }

		public bool Horizontal
		{
			get { return horizontal; }
			set { horizontal = value; PerformLayout(); }
		}

		[Bindable(true)]
		public int SplitterPosition
		{
			get { return position; }
			set
			{
				if (value == position)
					return;
				position = value;
				PerformLayout();
				if (SplitterPositionChanged != null)
					SplitterPositionChanged(this, EventArgs.Empty);
			}
		}

		int Length { get { return horizontal ? ClientSize.Width : ClientSize.Height; } }

		int Clamp(int value)
		{
			int max = Length - SplitterWidth - Panel2.MinSize;
			return Math.Max(Panel1.MinSize, Math.Min(max, value));
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			Rectangle r = ClientRectangle;
			if (!Panel2.Shown || !Panel1.Shown) {
				SplitGroupPanel only = Panel1.Shown ? Panel1 : Panel2;
				if (only.Dock == DockStyle.None)
					only.Bounds = r;
				return;
			}
			int p = Length > Panel1.MinSize + Panel2.MinSize + SplitterWidth ? Clamp(position) : position;
			if (horizontal) {
				Panel1.Bounds = new Rectangle(r.X, r.Y, p, r.Height);
				Panel2.Bounds = new Rectangle(r.X + p + SplitterWidth, r.Y, Math.Max(0, r.Width - p - SplitterWidth), r.Height);
			} else {
				Panel1.Bounds = new Rectangle(r.X, r.Y, r.Width, p);
				Panel2.Bounds = new Rectangle(r.X, r.Y + p + SplitterWidth, r.Width, Math.Max(0, r.Height - p - SplitterWidth));
			}
		}

		/// <summary>
		/// The gap between the panels is never painted in this stub, while DevExpress draws a
		/// splitter bar there.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor = horizontal ? Cursors.VSplit : Cursors.HSplit;
			if (dragging)
				SplitterPosition = Clamp(horizontal ? e.X : e.Y);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			dragging = e.Button == MouseButtons.Left && Panel1.Shown && Panel2.Shown;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}

		public void BeginInit() { }
		public void EndInit() { PerformLayout(); }
	}
}
