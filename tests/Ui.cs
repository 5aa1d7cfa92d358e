/*
 * Hosts every UI test on one background STA thread with its own message loop. Run blocks the test
 * thread until the posted steps end, fail or pass 120 seconds, while Until and Get serve those
 * steps. Tests run one at a time because Current and the working folder are process-wide.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>Runs a test's steps on the one UI thread (Mono's Windows Forms has one), in a fresh working folder.</summary>
    internal static class Ui
    {
        private static TaskCompletionSource<bool> Current;
        private static readonly Form Host = StartHost();

        private static Form StartHost()
        {
            Form host = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                host = new Form();
                host.Load += (sender, e) => ready.Set();
                // Exceptions thrown on the UI thread outside the awaited steps fail the test
                // currently running, through Current.
                Application.ThreadException += (sender, e) => Current.TrySetException(e.Exception);
                Application.Run(host);
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Blocks until the host has loaded, so that BeginInvoke finds a window handle.
            ready.Wait();
            return host;
        }

        public static void Run(Func<Task> steps)
        {
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            var done = Current = new TaskCompletionSource<bool>();
            Host.BeginInvoke(new Action(async () =>
            {
                try { await steps(); done.TrySetResult(true); }
                catch (Exception ex) { done.TrySetException(ex); }
            }));
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(120)), "the steps did not end");
        }

        public static async Task Until(Func<bool> done, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                // The deadline is checked only while the condition is false, so a condition met at
                // the last poll still passes.
                Assert.True(DateTime.Now < end, "timed out");
                await Task.Delay(50);
            }
        }

        /// <summary>A control or field that a form keeps private.</summary>
        public static T Get<T>(object owner, string name)
        {
            // GetField with NonPublic does not return private fields of base types, so the loop
            // climbs the hierarchy; a name found nowhere ends in an exception once type runs out.
            for (var type = owner.GetType(); ; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
        }
    }
}
