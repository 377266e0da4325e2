using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    /// <summary>
    /// Drives the program's windows from a test: pumps messages, reads private controls, and
    /// answers the modal dialogs that open while a command runs.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Posts background work's completion back to this thread, as Application.Run does for
        /// the program.
        /// </summary>
        public static void UseFormsContext()
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public static void PumpUntil(Func<bool> done, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting for the window");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Answers each modal dialog that the filter picks with the given result while it lives.
        /// </summary>
        public static Timer Answer(Func<Form, bool> which, DialogResult result)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (which(form) && form.Visible && form.Modal)
                        form.DialogResult = result;
                }
            };
            timer.Start();
            return timer;
        }
    }
}
