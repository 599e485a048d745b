using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AmnesiaOfWho.Screens
{
	public partial class Level_extra : Screen
	{
		/// <summary>
		/// Background image for the bonus screen, pushed into imgBackground when it changes.
		/// </summary>
		public static readonly DependencyProperty BackgroundImageSourceProperty = DependencyProperty.Register("BackgroundImageSource", typeof(ImageSource), typeof(Level_extra), new FrameworkPropertyMetadata(null, OnBackgroundImageSourceChanged));

		public Level_extra()
		{
			InitializeComponent();
			Loaded += (s, e) =>
			{
				LoadNames();
				if (Game.options.IsTriesOn)
				{
					UpdateTries();
				}
				if (Game.options.IsTimeOn)
				{
					UpdateTime();
				}
				canvas.MouseLeftButtonDown += canvas_MouseLeftButtonDown;
				menu.MouseLeftButtonDown += menu_MouseLeftButtonDown;
			};
		}

		/// <summary>
		/// canvas is the "already loaded" flag and is looked up first.
		/// </summary>
		protected void LoadNames()
		{
			if (canvas != null)
			{
				return;
			}

			canvas = (Canvas)FindName("canvas");
			imgBackground = (Image)FindName("imgBackground");
			tries = (TextBlock)FindName("tries");
			time = (TextBlock)FindName("time");
			menu = (TextBlock)FindName("menu");
		}

		public ImageSource BackgroundImageSource
		{
			get { return (ImageSource)GetValue(BackgroundImageSourceProperty); }
			set { SetValue(BackgroundImageSourceProperty, value); }
		}

		private static void OnBackgroundImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var screen = (Level_extra)d;
			var oldBackgroundImageSource = (ImageSource)e.OldValue;
			var newBackgroundImageSource = screen.BackgroundImageSource;
			screen.OnBackgroundImageSourceChanged(oldBackgroundImageSource, newBackgroundImageSource);
		}

		protected virtual void OnBackgroundImageSourceChanged(ImageSource oldBackgroundImageSource, ImageSource newBackgroundImageSource)
		{
			LoadNames();
			if (newBackgroundImageSource != oldBackgroundImageSource
				&& imgBackground != null)
			{
				imgBackground.Source = newBackgroundImageSource;
			}
		}

		public void UpdateTries()
		{
			tries.Text = Game.triesRemaining.ToString("D2");
		}

		public void UpdateTime()
		{
			time.Text = Game.timeRemaining.ToString(@"mm\:ss");
		}

		// Named parts of Level_extra.xaml, filled at once by InitializeComponent
		Canvas canvas;
		Image imgBackground;
		TextBlock tries;
		TextBlock time;
		TextBlock menu;

		/// <summary>
		/// Loads this class's own markup onto the screen and looks its parts up at once: the next
		/// markup loaded onto the same object brings a new name scope.
		/// </summary>
		public new void InitializeComponent()
		{
			Application.LoadComponent(this, new Uri("/AmnesiaOfWho;component/Screens/Level_extra.xaml", UriKind.Relative));
			LoadNames();
		}

		public event EventHandler SelectedNext;

		/// <summary>
		/// Grants the bonus before raising SelectedNext, so the next screen sees the raised
		/// counters: MAX_TRIES is added to the tries (3 become 11), and MAX_TIME to the remaining
		/// time.
		/// </summary>
		protected void OnSelectedNext()
		{
			Game.triesRemaining += Game.MAX_TRIES;
			Game.timeRemaining += Game.MAX_TIME;
			if (SelectedNext != null)
			{
				SelectedNext(this, EventArgs.Empty);
			}
		}

		private void menu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			Game.PlaySFX("AnyTouch.mp3");
			OnSelectedMenu();
		}

		/// <summary>
		/// Any click on the canvas accepts the bonus and moves on.
		/// </summary>
		private void canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			Game.PlaySFX("AnyTouch.mp3");
			OnSelectedNext();
		}

	}
}
