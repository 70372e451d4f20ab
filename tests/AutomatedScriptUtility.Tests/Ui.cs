using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AutomatedScriptUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutomatedScriptUtility.Tests
{
    // Drives the program as a user would: a window on its own UI thread, modal dialogs answered in turn.
    public class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        public readonly List<string> Messages = new List<string>();
        public frmMain Main;

        // One UI thread for the whole test run: Mono ties the window system's context to the first one.
        static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action<Ui> body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                try
                {
                    Ui ui = new Ui();
                    ui.Main = new frmMain();
                    ui.Main.Show();
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 30 };
                    timer.Tick += (s, e) => ui.Answer();
                    timer.Start();
                    try { body(ui); }
                    finally { frmMain.cancellationPending = true; ui.Pump(() => !ui.Main.worker.IsBusy); timer.Stop(); ui.Main.Close(); ui.Main.Dispose(); }
                }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.WaitOne();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        // Queues the handling of the next modal window (dialog or message box) that opens.
        public Ui Then<T>(Action<T> act) where T : Form
        {
            answers.Enqueue(f => act(Assert.IsAssignableFrom<T>(f)));
            return this;
        }

        // Answers the next dialog with the given values (by property name), then presses OK.
        public Ui Fill<T>(Action<T> set) where T : Form
        {
            return Then<T>(f => { set(f); f.AcceptButton.PerformClick(); });
        }

        // Expects a message box next, records its text and answers it with the given result.
        public Ui Message(DialogResult result = DialogResult.OK)
        {
            answers.Enqueue(f =>
            {
                Messages.Add((string)Field(f, "msgbox_text"));
                f.DialogResult = result;
            });
            return this;
        }

        // Expects a file dialog next, types the path and presses Open/Save.
        public Ui File(string path)
        {
            answers.Enqueue(f =>
            {
                object dialog = Field(f, "owner");
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            });
            return this;
        }

        public readonly List<string> Unexpected = new List<string>();
        Form unanswered;
        DateTime since;
        bool posted;
        void Answer()
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (top != unanswered)
                since = DateTime.Now;
            unanswered = top;
            if (top != null && answers.Count == 0 && DateTime.Now > since.AddSeconds(5))
            {
                Unexpected.Add(top.GetType().Name + ": " + top.Text);
                top.DialogResult = DialogResult.Cancel;
            }
            if (top == null || answers.Count == 0 || posted)
                return;
            // Answered from the message loop, not from inside the tick, so that the timer ticks on in the
            // message box the answer may open.
            Action<Form> answer = answers.Dequeue();
            posted = true;
            top.BeginInvoke((Action)(() => { posted = false; answer(top); }));
        }

        public void AssertAnswered()
        {
            Assert.Empty(answers);
            Assert.Empty(Unexpected);
        }

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public T Get<T>(string name)
        {
            return (T)Field(Main, name);
        }

        public object Call(string name, params object[] args)
        {
            MethodInfo m = typeof(frmMain).GetMethods(Any).Single(x => x.Name == name && x.GetParameters().Length == args.Length
                && x.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType())));
            try { return m.Invoke(Main, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // Sets the text of a dialog's control, as a user types it.
        public static void Type(Form dialog, string control, string text)
        {
            ((Control)Field(dialog, control)).Text = text;
        }

        // Raises a control's event (OnDoubleClick, OnKeyDown, OnDragDrop, ...) as the window system would.
        public static void Raise(Control control, string onEvent, EventArgs args)
        {
            typeof(Control).GetMethod(onEvent, Any, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        public static void DropFile(Control control, string path)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
            Raise(control, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Pump();
        }

        public void Tab(int index)
        {
            Get<TabControl>("tabScriptControl").SelectedIndex = index;
            Pump();
        }

        // Lets queued window messages (BeginInvoke'd logs, worker completion) run, until the condition holds.
        public void Pump(Func<bool> until = null, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (until != null && !until() && DateTime.Now < end);
            Application.DoEvents();
            if (until != null)
                Assert.True(until(), "timed out waiting");
        }
    }
}
