/*
 * Checks the broadcast message viewer from the outside. Each test starts its executable under mono
 * with command-line switches, the way its sender would. It then polls the X server's window tree
 * and compares the window names against the message, sender, station and countdown texts. The
 * tests also check that a countdown ends the process only when persist is off, and that a missing
 * switch brings up the parameter error instead of the message. A last test writes language values
 * under the current user's registry and checks the language code getLanguage derives from them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace IGSS.Tests.P005
{
    /// <summary>
    /// Runs BroadcastViewer.exe as its sender starts it and reads what it shows from the X
    /// server: Mono names each window after its text.
    /// </summary>
    public class BroadcastViewerTests
    {
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr data);

        /// <summary>
        /// Walks the window tree depth-first from the given window and collects every name
        /// XFetchName reports. A nonzero return with a non-null pointer means the window has a
        /// name. Each name buffer and each children array is freed with XFree once it has been
        /// read. XQueryTree returns the children as a native array of window ids, read here one
        /// pointer-sized slot at a time.
        /// </summary>
        private static void collectNames(IntPtr display, IntPtr window, List<string> names)
        {
            IntPtr name;
            if (XFetchName(display, window, out name) != 0 && name != IntPtr.Zero)
            {
                names.Add(Marshal.PtrToStringAnsi(name));
                XFree(name);
            }
            IntPtr root, parent, children;
            int count;
            if (XQueryTree(display, window, out root, out parent, out children, out count) == 0 || children == IntPtr.Zero)
                return;
            for (int i = 0; i < count; i++)
                collectNames(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), names);
            XFree(children);
        }

        /// <summary>Waits up to 30 s until a window named name exists; returns all names then.</summary>
        private static List<string> waitForWindow(string name)
        {
            // A null display name makes Xlib use the DISPLAY environment variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            Assert.NotEqual(IntPtr.Zero, display);
            try
            {
                var names = new List<string>();
                // Polls every 200 ms for up to 30 s. The list is cleared before each pass so it
                // holds only windows that exist now. If the name never appears, the last pass is
                // returned anyway, and the caller's Assert.Contains reports the failure.
                for (var sw = Stopwatch.StartNew(); sw.Elapsed.TotalSeconds < 30 && !names.Contains(name); Thread.Sleep(200))
                {
                    names.Clear();
                    collectNames(display, XDefaultRootWindow(display), names);
                }
                return names;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        private static Process start(string arguments)
        {
            string exe = typeof(global::BroadcastViewer.Input).Assembly.Location;
            // The assembly path is quoted so paths with spaces survive. UseShellExecute is false
            // so mono is started directly as a child process.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false };
            return Process.Start(psi);
        }

        private static void stop(Process p)
        {
            // Kills the process only if it is still running. WaitForExit then makes sure it is
            // gone before the next test starts one.
            if (!p.HasExited)
                p.Kill();
            p.WaitForExit();
        }

        [Fact]
        public void ShowsMessageSenderAndStation()
        {
            // With timer 0 no countdown is shown, and the process has to stay open. The trailing
            // newline in -msg does not appear in the window name.
            Process p = start("-persist 0 -timer 0 -seconds 0 -station ST-7 -user alice -msg \"Valve V3 opens at 10:00\n\"");
            try
            {
                List<string> names = waitForWindow("Broadcast message");
                Assert.Contains("Valve V3 opens at 10:00", names);
                Assert.Contains("From: alice", names);
                Assert.Contains("Station: ST-7", names);
                Assert.DoesNotContain(names, n => n.StartsWith("Time remaining"));
                Assert.False(p.HasExited);
            }
            finally
            {
                stop(p);
            }
        }

        [Fact]
        public void CountdownClosesAtZero()
        {
            // A two-second countdown with persist off has to end the process by itself, with exit
            // code 0, well within 30 s.
            Process p = start("-persist 0 -timer 1 -seconds 2 -station S -user U -msg \"bye\n\"");
            try
            {
                Assert.True(p.WaitForExit(30000));
                Assert.Equal(0, p.ExitCode);
            }
            finally
            {
                stop(p);
            }
        }

        [Fact]
        public void CountdownWithPersistStaysOpen()
        {
            Process p = start("-persist 1 -timer 1 -seconds 1 -station S -user U -msg \"stay\n\"");
            try
            {
                // With persist on, the countdown reaches "0 s" and the window stays. The
                // two-second sleep gives it time to close if it were going to.
                Assert.Contains("Time remaining: 0 s", waitForWindow("Time remaining: 0 s"));
                Thread.Sleep(2000);
                Assert.False(p.HasExited);
            }
            finally
            {
                stop(p);
            }
        }

        [Fact]
        public void MissingArgumentShowsParameterError()
        {
            // the text holds the name of the missing switch
            Process p = start("-persist 0 -seconds 0 -station S -user U -msg \"Reset the timer on P-3\n\"");
            try
            {
                List<string> names = waitForWindow("Parameter error");
                Assert.Contains("Parameter error", names);
                Assert.DoesNotContain("Broadcast message", names);
            }
            finally
            {
                stop(p);
            }
        }

        private const string languageKey = "Software\\dalroRa\\IGSS32\\V9.00.00\\ENVIRONMENT_HKLM";

        private static string languageFor(string primary, string secondary)
        {
            // CreateSubKey opens the key or creates it, so languageFor works whether or not the
            // key existed.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(languageKey))
            {
                key.SetValue("PrimaryLanguage", primary);
                key.SetValue("SecondaryLanguage", secondary);
            }
            return global::BroadcastViewer.ModifyRegistry.getLanguage();
        }

        [Fact]
        public void LanguageComesFromPrimaryThenSecondaryValue()
        {
            // The registry tree is deleted afterwards only if this test created it, so existing
            // settings are left alone.
            bool existed = Registry.CurrentUser.OpenSubKey("Software\\dalroRa") != null;
            try
            {
                // The primary value wins when it is set. An empty primary falls back to the
                // secondary value, and an unrecognised secondary gives "en".
                Assert.Equal("pl", languageFor("POL", "ENG"));
                Assert.Equal("de", languageFor("", "Deutsch"));
                Assert.Equal("en", languageFor("", "?"));
            }
            finally
            {
                if (!existed)
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\dalroRa");
            }
        }
    }
}
