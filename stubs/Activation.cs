// Stand-in, compiled only when not building on Windows: the activation events that Windows raises and Mono does not.
// - Form1.Activated when a modal dialog (message box, progress window) closes. Mono raises a window's Activated only
//   when a window manager reports it (under Xvfb there is none), and ignores the deactivation while the dialog has
//   the window disabled. It enables the window again when the dialog closes, where Windows activates it; raised once
//   the handler that closed the dialog has returned, as on Windows.
// - Activated of the MDI child that becomes the active one when a child is shown or hidden. Mono raises it only for a
//   child whose handle is new or that holds no control to focus, and it first fires Leave on the control that had the
//   focus in that child. Raised here before Mono handles the show or hide, so the child reloads first, as on Windows.
// - The stacking of that child: Mono moves a child being shown to the front of the MDI client's controls before its
//   window is mapped, where the X11 driver leaves the stacking as it was, and does not restack it once the index is
//   unchanged. Updated again once the show has been handled.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public partial class Form1
    {
        private Form activeChild;

        protected override void OnLoad(EventArgs e)
        {
            this.EnabledChanged += (s, a) => { if (this.Enabled) this.BeginInvoke((MethodInvoker)(() => this.OnActivated(a))); };
            // Before Form1_Load makes them MDI children, so that these handlers run before Mono's
            foreach (Form child in new Form[] { frm2, frm3, frm4, frm5, frm7, frm8, frm9, frm10, frm11, frm12, refreshForm, menusetform, textform,
                channelInfoForm, DigChannelInfo, AnaChannelInfo, zonelistForm, MixChannel, zaxian, frm14, setup })
            {
                child.Activated += (s, a) => activeChild = child;
                child.VisibleChanged += (s, a) =>
                {
                    Form next = child.Visible ? child : this.ActiveMdiChild;
                    if (next != null && next != activeChild)
                        typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(next, new object[] { EventArgs.Empty });
                    activeChild = next;
                    if (next != null) this.BeginInvoke((MethodInvoker)(() => typeof(Control).GetMethod("UpdateZOrder", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(next, null)));
                };
            }
            base.OnLoad(e);
        }
    }
}
