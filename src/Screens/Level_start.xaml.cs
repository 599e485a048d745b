/*
 * Base screen that loads its own markup in the constructor and looks up its named parts at once.
 * The music and the click wiring wait until Loaded. Three image-source dependency properties each
 * pass a change through a static callback to a virtual instance handler, which first makes sure
 * the names are looked up and then copies the value onto the matching Image. After loading, a
 * click on the canvas raises SelectedPlay and a click on the menu text calls Screen's
 * OnSelectedMenu, each after the touch sound. Every handler relies on LoadNames, which stops
 * looking names up after its first success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace AmnesiaOfWho.Screens
{
    public partial class Level_start : Screen
    {
        /// <summary>
        /// Registered with a null default, and the change callback does not run for the default
        /// value. Until this property is first set, the image keeps whatever source its own markup
        /// gives it. Setting the property back to null later does run the callback and clears the
        /// image.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageSourceProperty =
            DependencyProperty.Register(
                "BackgroundImageSource",
                typeof(ImageSource),
                typeof(Level_start),
                new FrameworkPropertyMetadata(null, OnBackgroundImageSourceChanged));

        public static readonly DependencyProperty Overlay1ImageSourceProperty =
            DependencyProperty.Register(
                "Overlay1ImageSource",
                typeof(ImageSource),
                typeof(Level_start),
                new FrameworkPropertyMetadata(null, OnOverlay1ImageSourceChanged));

        public static readonly DependencyProperty Overlay2ImageSourceProperty =
            DependencyProperty.Register(
                "Overlay2ImageSource",
                typeof(ImageSource),
                typeof(Level_start),
                new FrameworkPropertyMetadata(null, OnOverlay2ImageSourceChanged));

        
        //background
        public ImageSource BackgroundImageSource
        {
            get { return (ImageSource)GetValue(BackgroundImageSourceProperty); }
            set { SetValue(BackgroundImageSourceProperty, value); }
        }
        /// <summary>
        /// WPF calls this static callback on each effective change. It casts the owner and passes
        /// the old value and the current property value to the overridable instance handler, so
        /// derived screens can react by overriding that handler.
        /// </summary>
        private static void OnBackgroundImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Level_start screen = (Level_start)d;
            ImageSource oldBackgroundImageSource = (ImageSource)e.OldValue;
            ImageSource newBackgroundImageSource = screen.BackgroundImageSource;
            screen.OnBackgroundImageSourceChanged(oldBackgroundImageSource, newBackgroundImageSource);
        }
        protected virtual void OnBackgroundImageSourceChanged(ImageSource oldBackgroundImageSource, ImageSource newBackgroundImageSource)
        {
            LoadNames();
            // LoadNames runs first because the property can change before Loaded, for example from
            // markup or code during construction. If the markup has no imgBackground, the value is
            // only stored in the property.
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
            Level_start screen = (Level_start)d;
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
            Level_start screen = (Level_start)d;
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

        // Named parts of Level_start.xaml, filled at once by InitializeComponent
        Canvas canvas;
        Image imgBackground;
        Image imgOverlay1;
        Image imgOverlay2;
        TextBlock menu;

        /// <summary>
        /// Loads this class's own markup onto the screen and looks its parts up at once: the next
        /// markup loaded onto the same object brings a new name scope.
        /// </summary>
        public new void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/AmnesiaOfWho;component/Screens/Level_start.xaml", UriKind.Relative));
            LoadNames();
        }

        //button received events
        private event EventHandler selectedPlay;
        /// <summary>
        /// The public accessors wrap a private delegate, so outside code can only subscribe and
        /// unsubscribe. Raising the event goes through OnSelectedPlay, which derived screens can
        /// also call.
        /// </summary>
        public event EventHandler SelectedPlay
        {
            add { selectedPlay += value; }
            remove { selectedPlay -= value; }
        }
        protected void OnSelectedPlay()
        {
            // With no subscribers the delegate is null and nothing is raised. Otherwise the sender
            // is this screen and the arguments are always empty.
            if (selectedPlay != null)
                selectedPlay(this, EventArgs.Empty);
        }


        /// <summary>
        /// This runs before any derived screen's constructor body, so the base markup and its named
        /// parts are in place before the subclass loads its own.
        /// </summary>
        public Level_start()
        {
            InitializeComponent();
            // LoadNames here returns at once if the constructor's lookup found the canvas, and
            // looks everything up again otherwise.
            this.Loaded += (s, e) =>
            {
                Game.PlayMusic("SecondaryLoop2.mp3");
                LoadNames();
                // Handlers are attached only here, so a click before Loaded does nothing. If
                // canvas or menu is missing from the markup, these lines throw.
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
            // Same pattern as the menu handler, but this click raises SelectedPlay.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedPlay();
        }

        /// <summary>
        /// Looks up named elements once. A non-null canvas is taken to mean every field is already
        /// filled, as all are looked up in one call. Later calls return at once.
        /// </summary>
        protected void LoadNames()
        {
            if (this.canvas != null)
                return;
            this.canvas = (Canvas)this.FindName("canvas");
            this.imgBackground = (Image)this.FindName("imgBackground");
            this.imgOverlay1 = (Image)this.FindName("imgOverlay1");
            this.imgOverlay2 = (Image)this.FindName("imgOverlay2");
            this.menu = (TextBlock)this.FindName("menu");
        }
    }
}
