/*
 * Forwards mouse-wheel messages to the grid or web browser under the cursor, so that control
 * scrolls even when another control has keyboard focus. The form constructor walks the control
 * tree once and hooks MouseEnter and MouseLeave on each GridControl and WebBrowser; these handlers
 * set and clear FocusedControl. PreFilterMessage reads that shared field on every wheel message.
 * When the cursor is inside the tracked control, it resends the message to that control and
 * consumes the original. RemoveFilters undoes the hooks recorded in scrollableControls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

namespace Velnovik.Netlicious.Misc
{
    #region Scroll Message Filter
    /// <summary>
    /// allows a user to continue wheeling when the focus is on an element
    /// </summary>
    internal class ScrollMessageFilter : IMessageFilter
    {
        /// <summary>
        /// Holds the Windows message id for the mouse wheel.
        /// </summary>
        private static int WM_MOUSEWHEEL = 0x20a;

        private Form _ParentForm;
        private Control _FocusedControl;
        private List<ScrollableControl> scrollableControls = new List<ScrollableControl>();

        /// <summary>
        /// With no form nothing is hooked, FocusedControl stays null, and every message passes
        /// through.
        /// </summary>
        public ScrollMessageFilter() { }

        public ScrollMessageFilter(Form parentForm)
        {
            this.ParentForm = parentForm;
            AddFocusEvent(this.ParentForm);
        }

        /// <summary>
        /// The search stops at a grid or browser, so their child controls are not visited; the
        /// children of any other control are searched. Controls added after construction are never
        /// hooked.
        /// </summary>
        private void AddFocusEvent(object parentControl)
        {
            Control childControl = parentControl as GridControl;
            if (childControl == null)
                childControl = parentControl as WebBrowser;

            if (childControl != null)
            {
                EventHandler enter = new EventHandler(control_GotFocus);
                EventHandler leave = new EventHandler(control_LostFocus);
                childControl.MouseEnter += enter;
                childControl.MouseLeave += leave;
                ScrollableControl scrollControl = new ScrollableControl(childControl, enter, leave);
                scrollableControls.Add(scrollControl);
                return;
            }
            Control parentContainerControl = parentControl as Control;
            if (parentContainerControl != null && parentContainerControl.Controls.Count > 0)
            {
                foreach (Control c in parentContainerControl.Controls)
                {
                    AddFocusEvent(c);
                }
            }
        }
        private void control_GotFocus(object sender, EventArgs e)
        {
            // Despite its name, this runs on MouseEnter, so it tracks the control under the mouse
            // rather than the keyboard focus.
            FocusedControl = sender as Control;
        }

        private void control_LostFocus(object sender, EventArgs e)
        {
            Control focusControl = sender as Control;
            if (focusControl != null)
            {
                if (FocusedControl != null)
                {
                    // Clears the field only when the control being left is the tracked one. A late
                    // MouseLeave from another control therefore does not erase a newer entry.
                    if (FocusedControl.Equals(focusControl))
                    {
                        FocusedControl = null;
                    }
                }
            }
        }
        
        private Form ParentForm
        {
            get
            {
                return _ParentForm;
            }
            set
            {
                _ParentForm = value;
            }
        }

        private Control FocusedControl
        {
            get
            {
                return _FocusedControl;
            }
            set
            {
                _FocusedControl = value;
            }
        }

        public void RemoveFilters()
        {
            // Detaches handlers using the delegate instances stored when they were attached.
            foreach (ScrollableControl scrollableControl in scrollableControls)
            {
                Control c = scrollableControl.Control;
                c.MouseEnter -= scrollableControl.MouseEnterEventHandler;
                c.MouseLeave -= scrollableControl.MouseLeaveEventHandler;
            }
        }

        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL)
            {
                // CanFocus is false for a control that is hidden or disabled, so such a control
                // gets no wheel messages.
                if (this.FocusedControl != null && this.FocusedControl.CanFocus)
                {
                    try
                    {
                        //get the boundaries of focused control
                        Rectangle fRect = FocusedControl.RectangleToScreen(FocusedControl.ClientRectangle);

                        //get current mouse position
                        Point pos;
                        pos = new Point();
                        // GetCursorPos returns screen coordinates, which match the rectangle
                        // converted by RectangleToScreen. The bounds test below is strict: with a
                        // left edge of 100 and a width of 50, only X values from 101 to 149 count
                        // as inside.
                        NativeMethods.GetCursorPos(ref pos);

                        //is mouse hovering?
                        if (fRect.X < pos.X && pos.X < (fRect.X + fRect.Width)
                            && fRect.Y < pos.Y && pos.Y < (fRect.Y + fRect.Height))
                        {
                            // Handles and parameters are passed at pointer width, so a downward
                            // wheel delta in a 64-bit process is forwarded as it is.
                            NativeMethods.SendMessage(FocusedControl.Handle, m.Msg, m.WParam, m.LParam);
                            // Returning true stops normal dispatch, so the wheel message reaches
                            // only the control under the mouse.
                            return true;
                        }

                    }
                    catch (OverflowException oe)
                    {
                        // The exception is logged as a warning, and the message then continues
                        // normally through the false below.
                        Program.Logger.Warn(oe);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The private constructor keeps this class a holder for the User32 imports only.
        /// </summary>
        private class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("User32.dll")]
            internal static extern bool GetCursorPos(ref Point lpPoint);

            [System.Runtime.InteropServices.DllImport("User32.dll")]
            internal static extern Int32 SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

            private NativeMethods() { }
        }

        /// <summary>
        /// Records a hooked control together with the exact handlers attached to it, for use by
        /// RemoveFilters.
        /// </summary>
        private struct ScrollableControl
        {
            public Control Control;
            public EventHandler MouseEnterEventHandler;
            public EventHandler MouseLeaveEventHandler;
            
            public ScrollableControl(Control c, EventHandler mouseEnterEventHandler, EventHandler mouseLeaveEventHandler)
            {
                this.Control = c;
                this.MouseEnterEventHandler = mouseEnterEventHandler;
                this.MouseLeaveEventHandler = mouseLeaveEventHandler;
            }
        }
    }
    #endregion
}
