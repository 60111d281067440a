using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GalvaRel.Tests
{
    /// <summary>
    /// Drives the program's forms on the test thread: pumps messages, reads private controls, and
    /// answers the modal dialogs (forms and message boxes) that open while an action runs.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The texts of the dialogs answered so far, their title first.
        /// </summary>
        public static readonly List<string> Dialogs = new List<string>();

        public static void Pump(int ms = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Runs the action; each modal dialog that opens meanwhile is handed to answer, which
        /// closes it (by default with the button whose text it names, else by closing it).
        /// </summary>
        public static void WithDialogs(Action action, Func<Form, bool> answer)
        {
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var answered = new Dictionary<Form, DateTime>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    DateTime when;
                    if (answered.TryGetValue(form, out when) && form.Visible && DateTime.Now - when > TimeSpan.FromSeconds(3))
                        form.Close();
                    if (known.Contains(form) || !form.Visible || !form.Modal) continue;
                    known.Add(form);
                    answered[form] = DateTime.Now;
                    Dialogs.Add(form.Text + ": " + Text(form));
                    // Answered from a posted message, not inside the tick: a dialog the answer
                    // opens in turn is then seen by the next tick.
                    form.BeginInvoke((Action)(() => { if (!answer(form)) form.Close(); }));
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// The message of a message box, or the texts of a form's labels.
        /// </summary>
        public static string Text(Form form)
        {
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return message != null ? (string)message.GetValue(form) : string.Join(" ", All(form).OfType<Label>().Select(l => l.Text));
        }

        /// <summary>
        /// Clicks the button of the form with that text.
        /// </summary>
        public static bool Click(Form form, string buttonText)
        {
            Button button = All(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == buttonText);
            if (button == null) return false;
            button.PerformClick();
            return true;
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }
    }
}
