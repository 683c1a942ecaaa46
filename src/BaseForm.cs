using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Velnovik.Netlicious
{
	/// <summary>
	/// The base of every form: it is in Program.OpenForms from its load until it closes, and gets
	/// OnIdle on each Application.Idle meanwhile.
	/// </summary>
	internal class BaseForm : XtraForm
	{
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (DesignMode) { return; }

			lock (Program.OpenForms.SyncRoot) {
				Program.OpenForms.Add(this);
			}
			Application.Idle += OnIdle;
		}

		protected override void OnClosed(EventArgs e)
		{
			Application.Idle -= OnIdle;
			lock (Program.OpenForms.SyncRoot) {
				Program.OpenForms.Remove(this);
			}
			base.OnClosed(e);
		}

		internal virtual void OnIdle(object sender, EventArgs e)
		{
		}
	}
}
