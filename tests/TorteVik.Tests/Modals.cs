using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Forms, the program's static settings and the stand-in server are shared: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.AssemblyFixture(typeof(TorteVik.Tests.NoWinFormsSynchronizationContext))]

namespace TorteVik.Tests
{
    /// <summary>
    /// Answers the modal windows (message boxes, dialogs) that the code under test opens on this
    /// thread and keeps what each said, so that a handler that asks or tells the user runs in a test.
    /// </summary>
    internal sealed class Modals : IDisposable
    {
        /// <summary>"caption: text" of each message box, or the type name of each other modal form.</summary>
        public readonly List<string> Shown = new List<string>();
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Func<Form, DialogResult?> answer;

        /// <param name="answer">the result each modal form is closed with; null leaves it open</param>
        public Modals(Func<Form, DialogResult?> answer = null)
        {
            this.answer = answer ?? (f => DialogResult.OK);
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    DialogResult? result = this.answer(form);
                    if (result == null) continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Shown.Add(text != null ? form.Text + ": " + text.GetValue(form) : form.GetType().Name);
                    form.DialogResult = result.Value;
                    form.Close();
                }
            };
            timer.Start();
        }

        public Modals(DialogResult answer) : this(f => answer) { }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// As Program.Main, for the whole run: no WinForms synchronization context, under which Mono's
    /// service calls from a thread that made a form hang now and then until their timeout.
    /// </summary>
    public sealed class NoWinFormsSynchronizationContext
    {
        public NoWinFormsSynchronizationContext()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }
    }
}
