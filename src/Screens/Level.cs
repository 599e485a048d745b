/*
 * Base screen for a flip-match level: it shows the level image and content, counts down tries and
 * time, and reports the result through the Success and Fail events. A subclass assigns its
 * ImageFlipMatchCanvas to FlipMatchCanvas. That canvas's Match, Mismatch and Success events then
 * lead to a sound, a lost try and the Success event. One static DispatcherTimer ticks each second
 * while the time option is on, and each tick takes a second off Game.timeRemaining. Pausing stops
 * that timer around a modal message box, and Cleanup stops it and detaches this screen's handler.
 */
using AmnesiaOfWho.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace AmnesiaOfWho.Screens
{
    [ContentProperty("LevelContent")]
    public partial class Level : Screen
    {
        /// <summary>
        /// Serves both as the timer interval and as the amount taken off Game.timeRemaining per
        /// tick, so the shown clock falls by one second each real second.
        /// </summary>
        public static readonly TimeSpan TICK = new TimeSpan(0, 0, 1);

        /// <summary>
        /// Static, so every Level shares one timer; each screen adds its own Tick handler, and
        /// Cleanup must remove it or a finished screen would keep counting down.
        /// </summary>
        static DispatcherTimer timer = new DispatcherTimer()
        {
            Interval = TICK
        };

        /// <summary>
        /// The ContentProperty attribute on the class makes child elements written inside a Level
        /// in markup become this value.
        /// </summary>
        public static readonly DependencyProperty LevelContentProperty = DependencyProperty.Register("LevelContent", typeof(object), typeof(Level), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty LevelImageSourceProperty = DependencyProperty.Register("LevelImageSource", typeof(ImageSource), typeof(Level), new FrameworkPropertyMetadata(null, OnLevelImageSourceChanged));

        public Level()
        {
            InitializeComponent();
            // Runs on every Loaded; the menu, pause and tick handlers are taken off before they
            // are attached, so a screen that loads again still has each of them once.
            Loaded += (s, e) =>
            {
                Game.PlayMusic("SecondaryLoop3.mp3");
                LoadNames();
                menu.MouseLeftButtonDown -= menu_MouseLeftButtonDown;
                menu.MouseLeftButtonDown += menu_MouseLeftButtonDown;
                pause.MouseLeftButtonDown -= pause_MouseLeftButtonDown;
                pause.MouseLeftButtonDown += pause_MouseLeftButtonDown;
                if (Game.options.IsTriesOn)
                {
                    UpdateTries();
                }
                if (Game.options.IsTimeOn)
                {
                    UpdateTime();
                    timer.Tick -= timer_Tick;
                    timer.Tick += timer_Tick;
                    timer.Start();
                }
            };
        }

        protected void LoadNames()
        {
            // imgLevel is the first name looked up, so once it is found the whole lookup is
            // skipped.
            if (imgLevel != null)
            {
                return;
            }

            imgLevel = (Image)FindName("imgLevel");
            layerLevel = (ContentPresenter)FindName("layerLevel");
            tries = (TextBlock)FindName("tries");
            time = (TextBlock)FindName("time");
            menu = (TextBlock)FindName("menu");
            pause = (TextBlock)FindName("pause");
        }

        public override void Cleanup()
        {
            // Stops the shared timer and detaches only this screen's handler, so the next level
            // starts from a stopped timer.
            timer.Stop();
            timer.Tick -= timer_Tick;
            base.Cleanup();
        }

        public object LevelContent
        {
            get { return GetValue(LevelContentProperty); }
            set { SetValue(LevelContentProperty, value); }
        }

        public ImageSource LevelImageSource
        {
            get { return (ImageSource)GetValue(LevelImageSourceProperty); }
            set { SetValue(LevelImageSourceProperty, value); }
        }

        /// <summary>
        /// Static callback required by the property metadata; it forwards to the virtual instance
        /// method so subclasses can react.
        /// </summary>
        private static void OnLevelImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var level = (Level)d;
            var oldLevelImageSource = (ImageSource)e.OldValue;
            var newLevelImageSource = level.LevelImageSource;
            level.OnLevelImageSourceChanged(oldLevelImageSource, newLevelImageSource);
        }

        protected virtual void OnLevelImageSourceChanged(ImageSource oldLevelImageSource, ImageSource newLevelImageSource)
        {
            // Looks the parts up first, since a change can arrive while markup is still loading,
            // before InitializeComponent calls LoadNames; if imgLevel is still missing, the new
            // image is not applied.
            LoadNames();
            if (newLevelImageSource != oldLevelImageSource
                && imgLevel != null)
            {
                imgLevel.Source = newLevelImageSource;
            }
        }

        protected ImageFlipMatchCanvas FlipMatchCanvas
        {
            get { return flipMatchCanvas; }
            // Applies the current options and wires match events when a new canvas is assigned;
            // assigning the same canvas again, as each Loaded does, changes nothing.
            set
            {
                if (flipMatchCanvas == value)
                    return;
                flipMatchCanvas = value;
                value.Peek = Game.options.IsPeekOn;
                value.ShuffleMismatch = Game.options.IsShuffleOn;
                value.Match += (s, e) => { OnMatch(); };
                value.Mismatch += (s, e) => { OnMismatch(); };
                value.Success += (s, e) => { OnSuccess(); };
            }
        }

        ImageFlipMatchCanvas flipMatchCanvas;

        // Named parts of Level.xaml, filled at once by InitializeComponent
        Image imgLevel;
        ContentPresenter layerLevel;
        TextBlock tries;
        TextBlock time;
        TextBlock menu;
        TextBlock pause;

        /// <summary>
        /// Loads this class's own markup onto the screen and looks its parts up at once: the next
        /// markup loaded onto the same object brings a new name scope.
        /// </summary>
        public new void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/AmnesiaOfWho;component/Screens/Level.xaml", UriKind.Relative));
            LoadNames();
        }

        public void DecrementTries()
        {
            // Example: with 1 try left, a mismatch brings it to 0, and unless the canvas has
            // already succeeded this raises Fail without redrawing the count; otherwise the count
            // is redrawn.
            Game.triesRemaining--;
            if ((Game.triesRemaining <= 0)
                && (!flipMatchCanvas.Succeeded))
            {
                OnFail();
            }
            else
            {
                UpdateTries();
            }
        }

        public void DecrementTime()
        {
            // With 00:03 left, three ticks reach zero and the third raises Fail instead of
            // redrawing the clock.
            Game.timeRemaining -= TICK;
            if (Game.timeRemaining <= TimeSpan.Zero)
            {
                OnFail();
            }
            else
            {
                UpdateTime();
            }
        }

        public void UpdateTries()
        {
            tries.Text = Game.triesRemaining.ToString("D2");
        }

        public void UpdateTime()
        {
            // Shows minutes and seconds only: 90 seconds shows as 01:30.
            time.Text = Game.timeRemaining.ToString(@"mm\:ss");
        }

        public event EventHandler Success;
        public event EventHandler Fail;
        public event EventHandler PauseSelected;

        protected virtual void OnMatch()
        {
            Game.PlaySFX("Success.mp3");
        }

        /// <summary>
        /// A mismatch costs a try only while the tries option is on; otherwise it has no effect
        /// here.
        /// </summary>
        protected virtual void OnMismatch()
        {
            if (Game.options.IsTriesOn)
            {
                DecrementTries();
            }
        }

        protected virtual void OnTick()
        {
            DecrementTime();
        }

        /// <summary>
        /// Raised when the canvas reports Success; tries and time are not checked here.
        /// </summary>
        protected void OnSuccess()
        {
            if (Success != null)
            {
                Success(this, EventArgs.Empty);
            }
        }

        protected void OnFail()
        {
            if (Fail != null)
            {
                Fail(this, EventArgs.Empty);
            }
        }

        protected void OnPauseSelected()
        {
            // The timer runs on the UI dispatcher and MessageBox.Show keeps dispatching while
            // open, so without this stop the clock would keep running during the pause.
            if (Game.options.IsTimeOn)
            {
                timer.Stop();
            }
            if (PauseSelected != null)
            {
                PauseSelected(this, EventArgs.Empty);
            }
            // The music option is off only while the message box is open, then put back to what it
            // was.
            bool musicOn = Game.options.IsMusicOn;
            Game.options.IsMusicOn = false;
            MessageBox.Show("Paused");
            Game.options.IsMusicOn = musicOn;
            if (Game.options.IsTimeOn)
            {
                timer.Start();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            OnTick();
        }

        private void menu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the click handled so it does not bubble up to parent elements.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedMenu();
        }

        private void pause_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnPauseSelected();
        }

        /// <summary>
        /// Plays the flip sound; virtual so a level can override it and still call this base.
        /// </summary>
        protected virtual void img_Flipping(object sender, EventArgs e)
        {
            Game.PlaySFX("FlipFlip.mp3");
        }
    }
}
