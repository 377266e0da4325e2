using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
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

        /// <summary>
        /// Starts the program's exe under mono, as a user does; a given proxy goes in http_proxy.
        /// </summary>
        public static Process StartProgram(Uri proxy = null)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DiskSpaceFinder.exe") + "\"") { UseShellExecute = false };
            if (proxy != null)
                info.EnvironmentVariables["http_proxy"] = proxy.ToString();
            return Process.Start(info);
        }

        /// <summary>
        /// Runs xdotool and returns what it printed, failing when it gives no answer in time.
        /// </summary>
        public static string Xdotool(string arguments, int seconds = 60)
        {
            Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = xdotool.StandardOutput.ReadToEndAsync();
            bool answered = output.Wait(seconds * 1000);
            try { xdotool.Kill(); } catch { }
            Assert.True(answered, "xdotool " + arguments + ": no answer");
            return output.Result;
        }

        /// <summary>
        /// Waits for a visible window whose name matches and returns its id. A waiting search dies
        /// on an X error, printing nothing, when a window it reads closes meanwhile; it is run again.
        /// </summary>
        public static string WaitForWindow(string name, int seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            string window;
            while ((window = Xdotool("search --sync --onlyvisible --name \"" + name + "\"", seconds).Split('\n')[0]) == "")
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "no window " + name);
            return window;
        }

        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XClientMessageEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, message_type;
            public int format;
            public IntPtr protocol;
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XClientMessageEvent e);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Asks a window of another process to close, as its close button does: a WM_DELETE_WINDOW message.
        /// </summary>
        public static void CloseWindow(long window)
        {
            IntPtr display = XOpenDisplay(null);
            var e = new XClientMessageEvent { type = 33, display = display, window = new IntPtr(window), format = 32 };
            e.message_type = XInternAtom(display, "WM_PROTOCOLS", false);
            e.protocol = XInternAtom(display, "WM_DELETE_WINDOW", false);
            XSendEvent(display, e.window, false, IntPtr.Zero, ref e);
            XCloseDisplay(display);
        }
    }
}
