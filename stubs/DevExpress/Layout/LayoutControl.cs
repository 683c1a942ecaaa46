// Stand-in for DevExpress LayoutControl and its items, which no registry serves.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
	public partial struct Padding
	{
		public Padding(int left, int right, int top, int bottom) : this()
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}
}

namespace DevExpress.XtraLayout
{
	using Padding = DevExpress.XtraLayout.Utils.Padding;

	public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

	public abstract partial class BaseLayoutItem : Component, ISupportInitialize
	{
		protected BaseLayoutItem()
		{
			AppearanceItemCaption = new AppearanceObject();
			TextVisible = true;
			TextToControlDistance = 5;
		}

		public string Name { get; set; }
		public string Text { get; set; }
		public string CustomizationFormText { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public Padding Padding { get; set; }
		public Padding Spacing { get; set; }
		public Size TextSize { get; set; }
		public bool TextVisible { get; set; }
		public int TextToControlDistance { get; set; }
		public Size MinSize { get; set; }
		public Size MaxSize { get; set; }
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public AppearanceObject AppearanceItemCaption { get; private set; }

		internal Rectangle Inner(Point offset)
		{
			var r = new Rectangle(Location.X + offset.X, Location.Y + offset.Y, Size.Width, Size.Height);
			return Rectangle.FromLTRB(r.Left + Padding.Left + Spacing.Left, r.Top + Padding.Top + Spacing.Top,
				r.Right - Padding.Right - Spacing.Right, r.Bottom - Padding.Bottom - Spacing.Bottom);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class LayoutControlItem : BaseLayoutItem
	{
		public Control Control { get; set; }

		internal Rectangle CaptionBounds(Point offset)
		{
			Rectangle r = Inner(offset);
			return TextVisible ? new Rectangle(r.X, r.Y, TextSize.Width, r.Height) : Rectangle.Empty;
		}

		internal Rectangle ControlBounds(Point offset)
		{
			Rectangle r = Inner(offset);
			if (TextVisible) {
				int shift = TextSize.Width + TextToControlDistance;
				r = new Rectangle(r.X + shift, r.Y, Math.Max(0, r.Width - shift), r.Height);
			}
			return r;
		}
	}

	public partial class EmptySpaceItem : BaseLayoutItem
	{
		public EmptySpaceItem()
		{
			TextVisible = false;
		}
	}

	public partial class LayoutControlGroup : BaseLayoutItem
	{
		public LayoutControlGroup()
		{
			Items = new List<BaseLayoutItem>();
		}

		public List<BaseLayoutItem> Items { get; private set; }
	}

	public partial class LayoutControl : Control, ISupportInitialize
	{
		LayoutControlGroup root;

		public LayoutControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public LayoutControlGroup Root
		{
			get { return root; }
			set { root = value; PerformLayout(); }
		}

		Point Offset()
		{
			int right = 0, bottom = 0;
			foreach (BaseLayoutItem item in root.Items) {
				right = Math.Max(right, item.Location.X + item.Size.Width);
				bottom = Math.Max(bottom, item.Location.Y + item.Size.Height);
			}
			// Fixed item rectangles are centered in Root here, whereas DevExpress sizes items to
			// fill the control.
			return new Point(root.Location.X + root.Padding.Left + Math.Max(0, (root.Size.Width - right) / 2),
				root.Location.Y + root.Padding.Top + Math.Max(0, (root.Size.Height - bottom) / 2));
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (root == null)
				return;
			Point offset = Offset();
			// Only controls of items directly in Root get bounds; DevExpress also lays out items
			// of nested groups.
			foreach (BaseLayoutItem item in root.Items) {
				var controlItem = item as LayoutControlItem;
				if (controlItem != null && controlItem.Control != null)
					controlItem.Control.Bounds = controlItem.ControlBounds(offset);
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (root == null)
				return;
			Point offset = Offset();
			foreach (BaseLayoutItem item in root.Items) {
				var controlItem = item as LayoutControlItem;
				// Only item captions are painted; group captions and borders are not drawn here,
				// unlike DevExpress.
				if (controlItem == null || !controlItem.TextVisible || string.IsNullOrEmpty(item.Text))
					continue;
				var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
				var h = item.AppearanceItemCaption.TextOptions.HAlignment;
				if (h == HorzAlignment.Far)
					flags |= TextFormatFlags.Right;
				else if (h == HorzAlignment.Center)
					flags |= TextFormatFlags.HorizontalCenter;
				TextRenderer.DrawText(e.Graphics, item.Text, Font, controlItem.CaptionBounds(offset), ForeColor, flags);
			}
		}

		public void BeginInit() { }
		public void EndInit() { PerformLayout(); }
	}
}
