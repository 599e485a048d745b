/*
 * Base screen that loads its own markup and named parts in the constructor. On Loaded it stops the
 * AnimationCanvas, plays an approval sound, waits through Game.WaitIfPlayingSFX and starts the
 * animation again, with a handler that plays a frame sound on certain steps. Four image-source
 * dependency properties each pass a change through a static callback to a virtual instance
 * handler, which looks the names up and copies the value onto its Image. Clicks on the canvas
 * raise SelectedNext, and clicks on the menu text call Screen's OnSelectedMenu, each after the
 * touch sound. Cleanup disposes the animation before handing over to Screen's Cleanup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AmnesiaOfWho.Controls;

namespace AmnesiaOfWho.Screens
{
    public partial class Level_success : Screen
    {
        /// <summary>
        /// Registered with a null default, which does not trigger the callback, so each image keeps
        /// its markup source until its property is first set. A later reset to null clears the
        /// image.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageSourceProperty =
            DependencyProperty.Register(
                "BackgroundImageSource",
                typeof(ImageSource),
                typeof(Level_success),
                new FrameworkPropertyMetadata(null, OnBackgroundImageSourceChanged));

        public static readonly DependencyProperty Overlay1ImageSourceProperty =
            DependencyProperty.Register(
                "Overlay1ImageSource",
                typeof(ImageSource),
                typeof(Level_success),
                new FrameworkPropertyMetadata(null, OnOverlay1ImageSourceChanged));

        public static readonly DependencyProperty Overlay2ImageSourceProperty =
            DependencyProperty.Register(
                "Overlay2ImageSource",
                typeof(ImageSource),
                typeof(Level_success),
                new FrameworkPropertyMetadata(null, OnOverlay2ImageSourceChanged));

        public static readonly DependencyProperty Overlay3ImageSourceProperty =
            DependencyProperty.Register(
                "Overlay3ImageSource",
                typeof(ImageSource),
                typeof(Level_success),
                new FrameworkPropertyMetadata(null, OnOverlay3ImageSourceChanged));
        
        //background
        public ImageSource BackgroundImageSource
        {
            get { return (ImageSource)GetValue(BackgroundImageSourceProperty); }
            set { SetValue(BackgroundImageSourceProperty, value); }
        }
        /// <summary>
        /// WPF calls this static callback on each effective change. It forwards the old value and
        /// the current property value to the overridable instance handler of the owning screen.
        /// </summary>
        private static void OnBackgroundImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Level_success screen = (Level_success)d;
            ImageSource oldBackgroundImageSource = (ImageSource)e.OldValue;
            ImageSource newBackgroundImageSource = screen.BackgroundImageSource;
            screen.OnBackgroundImageSourceChanged(oldBackgroundImageSource, newBackgroundImageSource);
        }
        protected virtual void OnBackgroundImageSourceChanged(ImageSource oldBackgroundImageSource, ImageSource newBackgroundImageSource)
        {
            LoadNames();
            // LoadNames runs first because the property can change before Loaded. If the markup
            // has no imgBackground, the value is only stored in the property.
            if (newBackgroundImageSource != oldBackgroundImageSource && imgBackground != null)
                imgBackground.Source = newBackgroundImageSource;
        }

        //overlay1
        public ImageSource Overlay1ImageSource
        {
            get { return (ImageSource)GetValue(Overlay1ImageSourceProperty); }
            set { SetValue(Overlay1ImageSourceProperty, value); }
        }
        private static void OnOverlay1ImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Level_success screen = (Level_success)d;
            ImageSource oldOverlay1ImageSource = (ImageSource)e.OldValue;
            ImageSource newOverlay1ImageSource = screen.Overlay1ImageSource;
            screen.OnOverlay1ImageSourceChanged(oldOverlay1ImageSource, newOverlay1ImageSource);
        }
        /// <summary>
        /// Same pattern as the background handler, applied to imgOverlay1.
        /// </summary>
        protected virtual void OnOverlay1ImageSourceChanged(ImageSource oldOverlay1ImageSource, ImageSource newOverlay1ImageSource)
        {
            LoadNames();
            if (newOverlay1ImageSource != oldOverlay1ImageSource && imgOverlay1 != null)
                imgOverlay1.Source = newOverlay1ImageSource;
        }

        //overlay2
        public ImageSource Overlay2ImageSource
        {
            get { return (ImageSource)GetValue(Overlay2ImageSourceProperty); }
            set { SetValue(Overlay2ImageSourceProperty, value); }
        }
        private static void OnOverlay2ImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Level_success screen = (Level_success)d;
            ImageSource oldOverlay2ImageSource = (ImageSource)e.OldValue;
            ImageSource newOverlay2ImageSource = screen.Overlay2ImageSource;
            screen.OnOverlay2ImageSourceChanged(oldOverlay2ImageSource, newOverlay2ImageSource);
        }
        /// <summary>
        /// Same pattern as the background handler, applied to imgOverlay2.
        /// </summary>
        protected virtual void OnOverlay2ImageSourceChanged(ImageSource oldOverlay2ImageSource, ImageSource newOverlay2ImageSource)
        {
            LoadNames();
            if (newOverlay2ImageSource != oldOverlay2ImageSource && imgOverlay2 != null)
                imgOverlay2.Source = newOverlay2ImageSource;
        }

        //overlay3
        public ImageSource Overlay3ImageSource
        {
            get { return (ImageSource)GetValue(Overlay3ImageSourceProperty); }
            set { SetValue(Overlay3ImageSourceProperty, value); }
        }
        private static void OnOverlay3ImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Level_success screen = (Level_success)d;
            ImageSource oldOverlay3ImageSource = (ImageSource)e.OldValue;
            ImageSource newOverlay3ImageSource = screen.Overlay3ImageSource;
            screen.OnOverlay3ImageSourceChanged(oldOverlay3ImageSource, newOverlay3ImageSource);
        }
        /// <summary>
        /// Same pattern as the background handler, applied to imgOverlay3.
        /// </summary>
        protected virtual void OnOverlay3ImageSourceChanged(ImageSource oldOverlay3ImageSource, ImageSource newOverlay3ImageSource)
        {
            LoadNames();
            if (newOverlay3ImageSource != oldOverlay3ImageSource && imgOverlay3 != null)
                imgOverlay3.Source = newOverlay3ImageSource;
        }

        // Named parts of Level_success.xaml, filled at once by InitializeComponent
        AnimationCanvas animation;
        Canvas canvas;
        Image imgBackground;
        Image imgOverlay1;
        Image imgOverlay2;
        Image imgOverlay3;
        TextBlock menu;

        /// <summary>
        /// Loads this class's own markup onto the screen and looks its parts up at once: the next
        /// markup loaded onto the same object brings a new name scope.
        /// </summary>
        public new void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/AmnesiaOfWho;component/Screens/Level_success.xaml", UriKind.Relative));
            LoadNames();
        }

        //button received events
        private event EventHandler selectedNext;
        /// <summary>
        /// The public accessors wrap a private delegate, so outside code can only subscribe and
        /// unsubscribe. Raising the event goes through OnSelectedNext, which derived screens can
        /// also call.
        /// </summary>
        public event EventHandler SelectedNext
        {
            add { selectedNext += value; }
            remove { selectedNext -= value; }
        }
        protected void OnSelectedNext()
        {
            // With no subscribers the delegate is null and nothing is raised. Otherwise the sender
            // is this screen and the arguments are always empty.
            if (selectedNext != null)
                selectedNext(this, EventArgs.Empty);
        }

    	/// <summary>
    	/// The constructor only loads markup and subscribes to Loaded. Sounds, animation and click
    	/// wiring all wait for Loaded, so none of them happen for a screen that is constructed but
    	/// never loaded.
    	/// </summary>
    	public Level_success()
		{
			this.InitializeComponent();
			// LoadNames normally returns at once here, since the constructor already filled the
			// fields. It looks names up again only while animation is null.
			this.Loaded += (s,e)=>{
                LoadNames();
                // The animation is stopped before the NextShown handler is attached and is started
                // again only after the approval sound and the wait call below.
                animation.Stop();
                Game.PlaySFX("YeahThankYou_Approval.mp3");
                // The parameters are named s1 and e1 because the enclosing lambda's s and e are
                // still in scope.
                animation.NextShown += (s1, e1) => {
                    // Only two indices have a sound. For example, a NextShown with index 0 plays
                    // the left-frame sound, index 2 plays the right-frame sound, and index 1 or 3
                    // plays nothing.
                    switch (e1.index)
                    {
                        case 0:
                            Game.PlaySFX("SQUACK_FrameLeft.mp3");
                            break;
                        case 2:
                            Game.PlaySFX("SQUEEEEECK_FrameRight.mp3");
                            break;
                    }
                };
                // Start is called only after Game.WaitIfPlayingSFX returns. Because this runs
                // synchronously inside Loaded on the UI thread, any wait there also delays
                // attaching the click handlers below.
                Game.WaitIfPlayingSFX();
                animation.Start();
                // Clicks are wired only after the animation has started. If canvas or menu was not
                // found, these lines throw.
                canvas.MouseLeftButtonDown += canvas_MouseLeftButtonDown;
                menu.MouseLeftButtonDown += menu_MouseLeftButtonDown;
            };
		}

        void menu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the routed event handled stops ordinary handlers further up its route, such
            // as the canvas if it holds the menu, so one click triggers only one action.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedMenu();
        }

        void canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same pattern as the menu handler, but this click raises SelectedNext.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedNext();
        }

        /// <summary>
        /// Unlike in Level_start, the guard here is the animation field. A non-null animation means
        /// all seven lookups already ran. A null one, whether not found or cleared by Cleanup,
        /// makes every lookup run again.
        /// </summary>
        protected void LoadNames()
		{
            if (this.animation != null)
                return; // Already loaded.
			this.animation = (AnimationCanvas)this.FindName("animation");
            this.canvas = (Canvas)this.FindName("canvas");
			this.imgBackground = (Image)this.FindName("imgBackground");
			this.imgOverlay1 = (Image)this.FindName("imgOverlay1");
			this.imgOverlay2 = (Image)this.FindName("imgOverlay2");
			this.imgOverlay3 = (Image)this.FindName("imgOverlay3");
			this.menu = (TextBlock)this.FindName("menu");
        }

        /// <summary>
        /// Disposes and drops the animation before running Screen's Cleanup, and the null check
        /// makes a repeated call skip the dispose. Nulling the field also reopens LoadNames' guard,
        /// so a later LoadNames call looks every name up again.
        /// </summary>
        public override void Cleanup()
        {
            if (this.animation != null)
            {
                this.animation.Dispose();
                this.animation = null;
            }
            base.Cleanup();
        }

	}
}
