using System;
using System.Threading;
using System.Windows.Forms;

namespace Melvolin.Tests.Fakes
{
    /// <summary>Waits for a condition: polling it, or pumping the WinForms messages of a form under test meanwhile.</summary>
    public static class Wait
    {
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 3000)
        {
            return Until(condition, timeoutMs, null);
        }

        public static bool Pump(Func<bool> condition, int timeoutMs = 3000)
        {
            return Until(condition, timeoutMs, Application.DoEvents);
        }

        /// <summary>Runs the form's messages for a while (Load, Shown, Invoke calls).</summary>
        public static void Pump(int ms = 200)
        {
            Until(() => false, ms, Application.DoEvents);
        }

        private static bool Until(Func<bool> condition, int timeoutMs, Action pump)
        {
            var until = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < until)
            {
                pump?.Invoke();
                if (condition()) return true;
                Thread.Sleep(10);
            }
            return condition();
        }
    }
}
