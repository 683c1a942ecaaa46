// Stand-in for DevExpress.Utils.ToolTipController, which no registry serves.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	// Asks GetActiveObjectInfo what to show when the mouse rests on a client control, and shows Info's text.
	public class ToolTipController : Component
	{
		/// <summary>
		/// Tips appear in a plain WinForms ToolTip, unlike DevExpress, which draws its own tooltip
		/// window.
		/// </summary>
		readonly ToolTip tip = new ToolTip();
		readonly Timer timer = new Timer();
		Control control;
		Point position;
		object shownObject;

		public ToolTipController()
		{
			tip.ShowAlways = true;
			timer.Interval = 500;
			timer.Tick += OnTick;
		}

		public ToolTipController(IContainer container) : this()
		{
			container.Add(this);
		}

		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		// The designer passes null (no super tip) for every control.
		public void SetSuperTip(Control control, object superTip) { }

		internal void AddClient(Control client)
		{
			client.MouseMove += OnMouseMove;
			client.MouseLeave += OnLeave;
			client.MouseDown += OnLeave;
		}

		internal void RemoveClient(Control client)
		{
			client.MouseMove -= OnMouseMove;
			client.MouseLeave -= OnLeave;
			client.MouseDown -= OnLeave;
		}

		void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (sender == control && e.Location == position)
				return;
			control = (Control)sender;
			position = e.Location;
			if (shownObject != null) {
				ToolTipControlInfo info = Query();
				if (info != null && Equals(info.Object, shownObject))
					return;
				HideTip();
			}
			timer.Stop();
			timer.Start();
		}

		void OnLeave(object sender, EventArgs e)
		{
			timer.Stop();
			HideTip();
		}

		void OnTick(object sender, EventArgs e)
		{
			timer.Stop();
			if (control == null || !control.IsHandleCreated)
				return;
			ToolTipControlInfo info = Query();
			if (info == null || string.IsNullOrEmpty(info.Text))
				return;
			shownObject = info.Object ?? info.Text;
			tip.Show(info.Text, control, position.X + 12, position.Y + 20);
		}

		ToolTipControlInfo Query()
		{
			ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
			if (GetActiveObjectInfo != null)
				GetActiveObjectInfo(this, e);
			return e.Info;
		}

		void HideTip()
		{
			if (shownObject != null && control != null)
				tip.Hide(control);
			shownObject = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				timer.Dispose();
				tip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo(object @object, string text)
		{
			Object = @object;
			Text = text;
		}

		public object Object { get; set; }
		public string Text { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
		{
			SelectedControl = selectedControl;
			ControlMousePosition = controlMousePosition;
		}

		public Control SelectedControl { get; private set; }
		public Point ControlMousePosition { get; private set; }
		public ToolTipControlInfo Info { get; set; }
	}

	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
}
