using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuaveDex.Tests
{
    /// <summary>
    /// Closes every MsgBox that the code under test opens on this thread, answering with its
    /// first button, and keeps the messages that were shown.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly Timer _timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            _timer.Tick += (s, e) =>
            {
                foreach (MsgBox box in Application.OpenForms.OfType<MsgBox>().ToList())
                {
                    Shown.Add(string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text)));
                    box.Controls.OfType<Button>().First(b => b.Visible).PerformClick();
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
