using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using MediaDB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MediaDB.Tests
{
    /// <summary>
    /// Drives the program's own forms: private handlers are called by name, and dialogs that a
    /// handler opens modally are answered from a timer that ticks inside their modal loop.
    /// </summary>
    public static class Ui
    {
        private static readonly Queue<KeyValuePair<Type, Action<Form>>> ourAnswers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private static Timer ourTimer;
        private static Thread ourTimerThread;
        /// <summary>The texts of the message boxes closed by the timer, in order.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Queues an answer for the next open form of type T.</summary>
        public static void Answer<T>(Action<T> act) where T : Form
        {
            enqueue(typeof(T), f => act((T)f));
        }

        /// <summary>Queues the answer to the next message box; unasked ones are just closed.</summary>
        public static void AnswerMessage(DialogResult result)
        {
            enqueue(null, f => f.DialogResult = result);
        }

        /// <summary>
        /// Answers the next open or save file dialog with a path and, when given, the 1-based
        /// index of its file type.
        /// </summary>
        public static void AnswerFile(string path, int filterIndex = 0)
        {
            enqueue(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic), f =>
            {
                foreach (Control c in f.Controls)
                {
                    ComboBox box = c as ComboBox;
                    if (box != null && box.DropDownStyle == ComboBoxStyle.DropDownList && filterIndex > 0)
                        box.SelectedIndex = filterIndex - 1;
                    else if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
                        box.Text = path;
                }
                foreach (Control c in f.Controls)
                    if (c is Button && (c.Text == "Save" || c.Text == "Open"))
                        ((Button)c).PerformClick();
            });
        }

        /// <summary>Cancels the next open or save file dialog.</summary>
        public static void CancelFile()
        {
            enqueue(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic), f => f.DialogResult = DialogResult.Cancel);
        }

        private static void enqueue(Type type, Action<Form> act)
        {
            ourAnswers.Enqueue(new KeyValuePair<Type, Action<Form>>(type, act));
            watch();
        }

        /// <summary>
        /// Runs the timer on this thread, whose message loop the modal dialogs of the test pump.
        /// </summary>
        public static void watch()
        {
            if (ourTimerThread == Thread.CurrentThread)
                return;
            if (ourTimer != null)
                ourTimer.Dispose();
            ourTimerThread = Thread.CurrentThread;
            ourTimer = new Timer();
            ourTimer.Interval = 100;
            ourTimer.Tick += onTick;
            ourTimer.Start();
        }

        private static void onTick(object sender, EventArgs e)
        {
            List<Form> forms = new List<Form>(GetOpenForms());
            // The newest form is the one a modal loop waits on.
            forms.Reverse();
            foreach (Form form in forms)
            {
                // A form answered already waits for its modal loop to end.
                if (!form.Visible || form.DialogResult != DialogResult.None)
                    continue;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(form.Text + ": " + Field(form, "msgbox_text"));
                    if (ourAnswers.Count > 0 && ourAnswers.Peek().Key == null)
                        ourAnswers.Dequeue().Value(form);
                    else
                        form.Close();
                    return;
                }
                if (ourAnswers.Count > 0 && ourAnswers.Peek().Key != null && ourAnswers.Peek().Key.IsInstanceOfType(form))
                {
                    ourAnswers.Dequeue().Value(form);
                    return;
                }
            }
        }

        private static IEnumerable<Form> GetOpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>Closes a dialog with the given result, as its OK or Cancel button does.</summary>
        public static void Close(Form form, DialogResult result)
        {
            form.DialogResult = result;
        }

        /// <summary>A control of a form or user control, by its field name.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)Field(parent, name);
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Calls a handler of the form by name with (sender, EventArgs.Empty).</summary>
        public static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, new Type[] { typeof(object), typeof(EventArgs) }, null).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>A new empty collection and a main window over it, as the program starts.</summary>
        public static TopLevel Start(string file)
        {
            Program.LibraryFileName = file;
            // New lists, so that the grids of earlier windows, bound to the old ones, see nothing.
            Book.ourBooks = new MediaList<Book>();
            DVD.ourDVDs = new MediaList<DVD>();
            Game.ourGames = new MediaList<Game>();
            Media.clearChanges();
            Messages.Clear();
            ourAnswers.Clear();
            watch();
            TopLevel top = new TopLevel();
            top.Show();
            return top;
        }

        /// <summary>
        /// A collection of these items saved through the program into file, opened in a new
        /// main window.
        /// </summary>
        public static TopLevel Saved(string file, params Media[] items)
        {
            TopLevel top = Start("");
            foreach (Media m in items)
            {
                if (m is Book) Book.ourBooks.Add((Book)m);
                else if (m is DVD) DVD.ourDVDs.Add((DVD)m);
                else Game.ourGames.Add((Game)m);
                Media.addedMedia(m);
            }
            Program.LibraryFileName = file;
            Call(top, "onSaveColleciton");
            top.Dispose();
            return Start(file);
        }

        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mediadb-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }
}
