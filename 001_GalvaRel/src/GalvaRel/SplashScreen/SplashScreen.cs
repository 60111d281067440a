/*
 * Shows a start-up window on its own background STA thread with its own message loop, so the
 * window keeps painting while the caller's thread is busy. StartSplashScreenThread starts that
 * thread and blocks until the form is shown or five seconds pass. Status updates and closing are
 * passed to that thread with BeginInvoke, and are dropped when no form exists or its handle is not
 * created yet. The static form and thread fields are the state all calls share.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MultiLang;

namespace GalvaRel.SplashScreen
{
    /// <summary>
    /// The start-up screen. It runs on a thread of its own, so it stays painted while the main
    /// window is built, and shows one status line at a time.
    /// </summary>
    public static class SplashScreen
    {
        private static SplashForm form;
        private static Thread thread;
        private static readonly ManualResetEvent shown = new ManualResetEvent(false);

        public static void StartSplashScreenThread()
        {
            // A second start while a thread is recorded does nothing.
            if (thread != null) return;
            // Reset so this call's wait cannot pass on a signal left from an earlier run.
            shown.Reset();
            thread = new Thread(() =>
            {
                form = new SplashForm();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            thread.IsBackground = true;
            // Windows Forms needs an STA thread for its message loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // After 5000 ms this returns even if the form is not shown, and updates sent before
            // its handle exists are dropped.
            shown.WaitOne(5000);
        }

        public static void UdpateStatusText(string text)
        {
            UdpateStatusTextWithStatus(text, TypeOfMessage.Success);
        }

        public static void UdpateStatusTextWithStatus(string text, TypeOfMessage type)
        {
            // Local copy, because CloseSplashScreen can set the field to null between the check
            // and the call.
            SplashForm f = form;
            if (f == null || !f.IsHandleCreated) return;
            f.BeginInvoke(new MethodInvoker(() => f.SetStatus(text, type)));
        }

        public static void CloseSplashScreen()
        {
            SplashForm f = form;
            // Cleared before closing, so later updates are ignored and a new start can create a
            // fresh thread.
            form = null;
            thread = null;
            if (f != null && f.IsHandleCreated)
                f.BeginInvoke(new MethodInvoker(f.Close));
        }

        private class SplashForm : Form
        {
            private readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 30, TextAlign = ContentAlignment.MiddleLeft };

            public SplashForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.CenterScreen;
                ShowInTaskbar = false;
                TopMost = true;
                BackColor = Color.White;
                Size = new Size(420, 200);
                Controls.Add(new Label
                {
                    Text = ml.ml_string(204, "Konfigurations-Software"),
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold),
                });
                Controls.Add(status);
            }

            public void SetStatus(string text, TypeOfMessage type)
            {
                status.Text = text;
                // Error gives red, Warning dark orange, and any other type (Success too) dark
                // green.
                status.ForeColor = type == TypeOfMessage.Error ? Color.Red : type == TypeOfMessage.Warning ? Color.DarkOrange : Color.DarkGreen;
            }
        }
    }
}
