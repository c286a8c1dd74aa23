using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORREBEX.Tools.Tests
{
    /// <summary>
    /// Runs Windows Forms tests on one UI thread with a message loop, and answers the modal
    /// dialogs that the library opens.
    /// </summary>
    internal static class Ui
    {
        private static Control _invoker;

        /// <summary>Modal forms seen since the test began, in the order they opened.</summary>
        public static readonly List<Form> Dialogs = new List<Form>();

        /// <summary>What a test does with a modal form; by default it is closed.</summary>
        public static Action<Form> Answer;

        public static void Run(Action test)
        {
            lock (Dialogs)
            {
                if (_invoker == null)
                {
                    var ready = new ManualResetEvent(false);
                    var thread = new Thread(() =>
                    {
                        _invoker = new Control();
                        _invoker.CreateControl();
                        IntPtr handle = _invoker.Handle;
                        var watch = new System.Windows.Forms.Timer { Interval = 50 };
                        watch.Tick += (s, e) => AnswerDialogs();
                        watch.Start();
                        ready.Set();
                        Application.Run();
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                }
            }
            Exception failure = null;
            _invoker.Invoke(new Action(() =>
            {
                Dialogs.Clear();
                Answer = null;
                try
                {
                    test();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Close();
            }));
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private static void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || Dialogs.Contains(form)) continue;
                Dialogs.Add(form);
                (Answer ?? (f => f.Close()))(form);
            }
        }

        /// <summary>Pumps messages until the condition holds; fails after five seconds.</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("Waited in vain for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps messages for a while, so that queued work runs.</summary>
        public static void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A private field of a form or control, as a user sees it on screen.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Mono's BindingNavigator resets its position and count items and turns its buttons off on
        /// every move click, even without a BindingSource; .NET Framework leaves them alone then.
        /// The library's navigators page by hand, so the tests take the navigator's own move
        /// handlers off, as .NET leaves them idle. Call it before the data is shown.
        /// </summary>
        public static void Detach(BindingNavigator navigator)
        {
            navigator.MoveFirstItem = navigator.MovePreviousItem = navigator.MoveNextItem = navigator.MoveLastItem = null;
        }

        /// <summary>The rows of a grid, without the row for new records.</summary>
        public static DataGridViewRow[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
        }

        /// <summary>Clicks or double-clicks a grid cell, as the mouse does.</summary>
        public static void Cell(DataGridView grid, string evt, int column, int row)
        {
            typeof(DataGridView).GetMethod("On" + evt, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataGridViewCellEventArgs) }, null)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }
    }
}
