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
        /// <summary>Each answered window, with its answer, when it was given and how often.</summary>
        static readonly Dictionary<Form, Tuple<Action<Form>, DateTime, int>> answered = new Dictionary<Form, Tuple<Action<Form>, DateTime, int>>();
        /// <summary>What went wrong on the UI thread (an exception, a window its answer left open).</summary>
        static readonly List<string> problems = new List<string>();
        static DateTime lastTick = DateTime.Now;
        static bool held;

        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // The test settings point HOME at a folder of this test project's own (test.runsettings).
            // Mono's file dialogs open in the folder they showed last (kept there, with the files
            // opened lately), else in the working folder, and list it. Each run starts with an
            // empty HOME and works in an empty folder, so what a dialog lists is the same on every
            // machine.
            string home = Environment.GetEnvironmentVariable("HOME");
            if (System.IO.Directory.Exists(home))
                System.IO.Directory.Delete(home, true);
            Environment.CurrentDirectory = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(home, "work")).FullName;
            // Without a handler, Mono shows an exception on the UI thread in a window of its own,
            // and a dialog whose answer threw would stay open.
            Application.ThreadException += (s, e) => problems.Add("Thrown on the UI thread: " + e.Exception);
            // Mono's Windows Forms posts every synchronization-context callback to the thread that
            // made its first control, so all tests share one UI thread.
            var thread = new Thread(() =>
            {
                foreach (Action body in work.GetConsumingEnumerable())
                    body();
            });
            thread.IsBackground = true;
            thread.Name = "Ui";
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs body on the UI thread, answering the modal windows it opens, and rethrows what it
        /// threw.
        /// </summary>
        public static void Run(Action body)
        {
            if (held)
                throw new Exception("The UI thread is still held by an earlier test.");
            Exception error = null;
            string seen = "";
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Dispose();
                    seen = string.Join(Environment.NewLine, problems);
                    Messages.Clear(); answers.Clear(); answered.Clear(); problems.Clear(); done.Set();
                }
            });
            // A test whose UI thread is held (in a window that nothing closes, or blocked) fails
            // after two minutes, naming what it saw, instead of holding the test run.
            if (!done.Wait(TimeSpan.FromMinutes(2)))
            {
                held = true;
                throw new Exception("The UI thread did not end the test within two minutes; its timer last ticked " +
                    (int)(DateTime.Now - lastTick).TotalSeconds + " s ago. Open windows: " +
                    string.Join("; ", Application.OpenForms.Cast<Form>().Select(Describe)) + Environment.NewLine +
                    string.Join(Environment.NewLine, problems.ToArray()) + Environment.NewLine + "Threads (name, state, kernel wait): " +
                    string.Join("; ", System.IO.Directory.GetDirectories("/proc/self/task").Select(Task)));
            }
            if (error != null)
                throw new Exception(error.Message + (seen.Length > 0 ? Environment.NewLine + seen : ""), error);
        }

        static string Task(string task)
        {
            Func<string, string> read = name => { try { return System.IO.File.ReadAllText(System.IO.Path.Combine(task, name)).Trim(); } catch (Exception) { return "?"; } };
            string stat = read("stat");
            return read("comm") + " " + (stat.LastIndexOf(')') > 0 ? stat.Substring(stat.LastIndexOf(')') + 2, 1) : "?") + " " + read("wchan");
        }

        static string Describe(Form form)
        {
            return form.GetType().Name + " '" + form.Text + "' (" + string.Join(", ", All<Control>(form)
                .Where(c => c is ButtonBase || c is TextBoxBase || c is ComboBox).Select(c => c.Text)) + ")";
        }

        static void Answer()
        {
            lastTick = DateTime.Now;
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList();
            foreach (Form form in open.Where(f => !answered.ContainsKey(f)))
            {
                // Mono's message box keeps its text in this field.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add(form.Text + ": " + text.GetValue(form));
                Give(form, answers.Count > 0 ? answers.Dequeue() : f => f.Close(), 1);
            }
            // The window answered last, if its answer has not closed it in ten seconds (an earlier
            // window waits on it), is answered once more, and after twenty more closed.
            Form last = open.OrderBy(f => answered[f].Item2).LastOrDefault();
            if (last == null || DateTime.Now - answered[last].Item2 < TimeSpan.FromSeconds(answered[last].Item3 * 10))
                return;
            problems.Add("Still open after its answer: " + Describe(last));
            if (answered[last].Item3 == 1)
                Give(last, answered[last].Item1, 2);
            else
                Give(last, f => f.Close(), 3);
        }

        static void Give(Form form, Action<Form> answer, int tries)
        {
            answered[form] = Tuple.Create(answer, DateTime.Now, tries);
            // Marshalled to the form's own thread, which may be a background worker's.
            form.BeginInvoke((Action)(() =>
            {
                try { answer(form); }
                catch (Exception ex) { problems.Add("The answer to " + Describe(form) + " threw: " + ex); }
            }));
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
