// Stand-in for the FlipPanel control library, which no package registry serves: a control that
// shows its front or its back content and turns over between them. Only the members that the game
// calls are here; the look and the turn come from Themes/RotateVerticalTheme.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace FlipPanel
{
    public class FlipPanel : Control
    {
        /// <summary>
        /// How long a turn lasts; the theme's squeeze runs for the same time.
        /// </summary>
        public static readonly TimeSpan TurnDuration = TimeSpan.FromMilliseconds(300);

        public static readonly DependencyProperty FrontContentProperty =
            DependencyProperty.Register("FrontContent", typeof(object), typeof(FlipPanel), new PropertyMetadata(null));

        public static readonly DependencyProperty BackContentProperty =
            DependencyProperty.Register("BackContent", typeof(object), typeof(FlipPanel), new PropertyMetadata(null));

        public static readonly DependencyProperty IsFlippedProperty =
            DependencyProperty.Register("IsFlipped", typeof(bool), typeof(FlipPanel), new PropertyMetadata(false, OnIsFlippedChanged));

        private static readonly DependencyPropertyKey IsFlippingPropertyKey =
            DependencyProperty.RegisterReadOnly("IsFlipping", typeof(bool), typeof(FlipPanel), new PropertyMetadata(false));

        public static readonly DependencyProperty IsFlippingProperty = IsFlippingPropertyKey.DependencyProperty;

        private readonly DispatcherTimer turnTimer = new DispatcherTimer() { Interval = TurnDuration };

        public FlipPanel()
        {
            turnTimer.Tick += (s, e) =>
            {
                turnTimer.Stop();
                SetValue(IsFlippingPropertyKey, false);
            };
        }

        public object FrontContent
        {
            get { return GetValue(FrontContentProperty); }
            set { SetValue(FrontContentProperty, value); }
        }

        public object BackContent
        {
            get { return GetValue(BackContentProperty); }
            set { SetValue(BackContentProperty, value); }
        }

        /// <summary>
        /// False shows the front, true the back.
        /// </summary>
        public bool IsFlipped
        {
            get { return (bool)GetValue(IsFlippedProperty); }
            set { SetValue(IsFlippedProperty, value); }
        }

        /// <summary>
        /// True from the moment IsFlipped changes until the turn has finished.
        /// </summary>
        public bool IsFlipping
        {
            get { return (bool)GetValue(IsFlippingProperty); }
        }

        /// <summary>
        /// Raised when a turn starts.
        /// </summary>
        public event EventHandler Flipping;

        public void DoFlip()
        {
            IsFlipped = !IsFlipped;
        }

        private static void OnIsFlippedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FlipPanel panel = (FlipPanel)d;
            panel.SetValue(IsFlippingPropertyKey, true);
            // A turn that starts before the last one ended runs its full length again.
            panel.turnTimer.Stop();
            panel.turnTimer.Start();
            if (panel.Flipping != null)
                panel.Flipping(panel, EventArgs.Empty);
        }
    }
}
