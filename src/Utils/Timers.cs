using System;
using System.Windows.Threading;

namespace AmnesiaOfWho.Utils
{
    /// <summary>
    /// An action to be run after a delay, in the form of Timers.WaitAndAct.
    /// </summary>
    public delegate void DelayedAction(Action action, Int32 milliseconds);

    public static class Timers
    {
        /// <summary>
        /// Runs the action on the calling thread's dispatcher once the delay has passed, without
        /// blocking that thread meanwhile.
        /// </summary>
        public static void WaitAndAct(Action action, Int32 milliseconds)
        {
            DispatcherTimer timer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                action();
            };
            timer.Start();
        }
    }
}
