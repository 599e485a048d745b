using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AmnesiaOfWho.Controls
{
    /// <summary>
    /// Base canvas that fires OnTick from a DispatcherTimer, optionally re-randomizing the interval
    /// between MinInterval and MaxInterval before every tick.
    /// </summary>
    public abstract class PeriodicCanvas : Canvas
    {
        // Dependency property: AutoStart
        public static readonly DependencyProperty AutoStartProperty =
            DependencyProperty.Register("AutoStart",
                                        typeof(bool),
                                        typeof(PeriodicCanvas),
                                        new FrameworkPropertyMetadata(true, OnAutoStartChanged));

        // Dependency property: AutoUpdate
        public static readonly DependencyProperty AutoUpdateIntervalProperty =
            DependencyProperty.Register("AutoUpdateInterval",
                                        typeof(bool),
                                        typeof(PeriodicCanvas),
                                        new PropertyMetadata(true));

        // Dependency property: MinInterval
        public static readonly TimeSpan DEFAULT_MININTERVAL = new TimeSpan(0, 0, 1);

        /// <summary>
        /// MinInterval and MaxInterval are read only when UpdateInterval runs, so changing them
        /// takes effect on the next tick or explicit UpdateInterval call.
        /// </summary>
        public static readonly DependencyProperty MinIntervalProperty =
            DependencyProperty.Register("MinInterval",
                                        typeof(TimeSpan),
                                        typeof(PeriodicCanvas),
                                        new PropertyMetadata(DEFAULT_MININTERVAL));

        // Dependency property: MaxInterval
        public static readonly TimeSpan DEFAULT_MAXINTERVAL = new TimeSpan(0, 0, 2);

        public static readonly DependencyProperty MaxIntervalProperty =
            DependencyProperty.Register("MaxInterval",
                                        typeof(TimeSpan),
                                        typeof(PeriodicCanvas),
                                        new PropertyMetadata(DEFAULT_MAXINTERVAL));

        // Disposing
        private bool disposed = false;

        // Whether the timer was running when the canvas was taken out of the view
        private bool resume = false;

        // The timer that makes the calls
        protected DispatcherTimer timer = new DispatcherTimer();
        protected Random randomizer = new Random();

        // Default
        public const Boolean DEFAULT_AUTOSTART = true;
        public const Boolean DEFAULT_AUTOUPDATEINTERVAL = true;

        public PeriodicCanvas() : this(true) { }

        /// <summary>
        /// Interval is computed before any start so the timer never runs with its default interval;
        /// the defaults give a random 1000..1999 ms.
        /// </summary>
        public PeriodicCanvas(Boolean autostart)
        {
            // Apply values for timer
            this.UpdateInterval();

            this.timer.Tick += (source, args) =>
            {
                // The new interval is applied before OnTick, so the wait before the next tick is
                // already re-randomized.
                if (this.AutoUpdateInterval)
                    this.UpdateInterval();

                this.OnTick();
            };

            // Out of the view the timer is stopped, so the dispatcher no longer holds the canvas
            // and ticks it; back in the view it runs again if it was running before.
            this.Unloaded += (s, e) =>
            {
                this.resume = !this.disposed && this.IsStarted;
                if (this.resume)
                    this.Stop();
            };
            this.Loaded += (s, e) =>
            {
                if (this.resume && !this.disposed)
                    this.Start();
            };

            // Apply property and simulate event
            this.AutoStart = autostart;

            // Setting AutoStart to its default value raises no change callback, so the handler is
            // called directly to make autostart=true start the timer.
            OnAutoStartChanged(!autostart, autostart);
        }

        // Formal dispose 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed timer is released; after disposing, timer is null and Start, Stop and
        /// IsStarted would throw.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing && this.timer != null)
            {
                this.timer.Stop();
                this.timer = null;
            }

            this.disposed = true;
        }

        ~PeriodicCanvas()
        {
            Dispose(false);
        }

        // Simpler flag to check timer state
        public Boolean IsStarted
        {
            get
            {
                return this.timer.IsEnabled;
            }

            set
            {
                if (value)
                    this.Start();
                else
                    this.Stop();
            }
        }

        // Whether the timer starts automatically or requires manual start (or simply stop)
        public Boolean AutoStart
        {
            get
            {
                return (Boolean)GetValue(AutoStartProperty);
            }

            set
            {
                SetValue(AutoStartProperty, value);
            }
        }

        // Intermediary method to access critical instance
        private static void OnAutoStartChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PeriodicCanvas canvas    = (PeriodicCanvas)d;
            Boolean oldAutoStart     = (Boolean)e.OldValue;
            Boolean newAutoStart     = canvas.AutoStart;

            // Reads the current property value rather than e.NewValue; both match inside the
            // callback.
            canvas.OnAutoStartChanged(oldAutoStart, newAutoStart);
        }

        // Method to be overridden as specialized "listener" for the property change
        // It might not be interesting as when AutoStart is set to true --> Start !!!
        protected virtual void OnAutoStartChanged(Boolean oldAutoStart, Boolean newAutoStart)
        {
            // Turning AutoStart off does not stop a running timer; only Stop or IsStarted=false
            // does.
            if (newAutoStart)
                this.Start();
        }

        // Whether a random interval value is calculated at each tick
        public Boolean AutoUpdateInterval
        {
            get
            {
                return (Boolean)GetValue(AutoUpdateIntervalProperty);
            }

            set
            {
                SetValue(AutoUpdateIntervalProperty, value);
            }
        }

        // Minimum length for the timer interval 
        public TimeSpan MinInterval
        {
            get
            {
                return (TimeSpan)GetValue(MinIntervalProperty);
            }

            set
            {
                SetValue(MinIntervalProperty, value);
            }
        }

        // Maximum length for the timer interval 
        public TimeSpan MaxInterval
        {
            get
            {
                return (TimeSpan)GetValue(MaxIntervalProperty);
            }

            set
            {
                SetValue(MaxIntervalProperty, value);
            }
        }

        // Methods to control timer state
        public void Start()
        {
            this.timer.Start();
        }

        public void Stop()
        {
            this.timer.Stop();
        }

        // Update the timer interval length
        public void UpdateInterval()
        {
            // Random.Next excludes the upper bound, so the interval ranges from MinInterval up to
            // MaxInterval minus 1 ms. When Min equals Max the result is exactly Min. If Max is
            // less than Min, Next throws. Values above int.MaxValue ms overflow the cast.
            this.timer.Interval = new TimeSpan(0, 0, 0, 0, randomizer.Next((int)MinInterval.TotalMilliseconds, (int)MaxInterval.TotalMilliseconds));
        }

        public event EventHandler Tick;

        public virtual void OnTick()
        {
            if (Tick != null)
                Tick(this, EventArgs.Empty);
        }
    }
}
