/*
 * Extension method that runs an action on the control's UI thread, marshalling synchronously
 * through Invoke when called from another thread.
 */
using System;
using System.Windows.Forms;
namespace JalsaLia.Application
{
    public static class GuiInvoker
    {
        public static void InvokeIfNeeded(this Control me, Action a)
        {
            if (me.InvokeRequired)
            {
                me.Invoke(a);
                return;
            }
            a.Invoke();
        }
    }
}
