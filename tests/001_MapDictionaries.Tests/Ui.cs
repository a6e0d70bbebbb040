using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WinFormsTests
{
    /// <summary>
    /// Drives a form as a user would: clicks its controls and answers, in order, each modal window
    /// (message box, file dialog, form) that a click opens. Also used by the 005 tests.
    /// </summary>
    static class Ui
    {
        /// <summary>Caption and text of every message box shown, in order.</summary>
        public static readonly List<string> Messages = new List<string>();
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        static readonly HashSet<Form> answered = new HashSet<Form>();

        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // The test settings point HOME at a folder of this test run's own (test.runsettings).
            System.IO.Directory.CreateDirectory(Environment.GetEnvironmentVariable("HOME"));
            // Mono's Windows Forms posts every synchronization-context callback to the thread that
            // made its first control, so all tests share one UI thread.
            var thread = new Thread(() =>
            {
                foreach (Action body in work.GetConsumingEnumerable())
                    body();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs body on the UI thread, answering the modal windows it opens, and rethrows what it
        /// threw.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Dispose(); Messages.Clear(); answers.Clear(); answered.Clear(); done.Set(); }
            });
            done.Wait();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || !answered.Add(form))
                    continue;
                // Mono's message box keeps its text in this field.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add(form.Text + ": " + text.GetValue(form));
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : f => f.Close();
                // Marshalled to the form's own thread, which may be a background worker's.
                form.BeginInvoke(answer, form);
            }
        }

        /// <summary>
        /// Clicks the control named name on form; answersInOrder answer the windows that the
        /// click opens, in order. Windows past the answers are closed.
        /// </summary>
        public static void Click(Form form, string name, params Action<Form>[] answersInOrder)
        {
            foreach (Action<Form> a in answersInOrder)
                answers.Enqueue(a);
            Control control = form.Controls.Find(name, true).Single();
            if (control is Button button)
                button.PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Presses the buttons with these texts, one after the other.</summary>
        public static Action<Form> Press(params string[] texts)
        {
            return form =>
            {
                foreach (string text in texts)
                    All<Button>(form).First(b => b.Text == text).PerformClick();
            };
        }

        /// <summary>Types the file names into a file dialog and presses Open.</summary>
        public static Action<Form> Open(params string[] paths)
        {
            return form =>
            {
                All<ComboBox>(form).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text =
                    paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\""));
                Press("Open")(form);
            };
        }

        /// <summary>Pumps messages while busy holds, for at most a minute.</summary>
        public static void WaitWhile(Func<bool> busy)
        {
            DateTime end = DateTime.Now.AddMinutes(1);
            while (busy() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t)
                    yield return t;
                foreach (T inner in All<T>(c))
                    yield return inner;
            }
        }
    }
}
