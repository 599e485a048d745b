/*
 * Screen shown after a level is failed. It plays a disappointment sound on each Loaded. A click on
 * the canvas resets the game counters and raises SelectedRetry. A click on the menu text plays a
 * sound and calls OnSelectedMenu. Cleanup disposes the animation canvas before the base cleanup
 * runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AmnesiaOfWho.Controls;

namespace AmnesiaOfWho.Screens
{
	public partial class Level_fail : Screen
	{
		/// <summary>
		/// Changes are passed on to imgBackground through OnBackgroundImageSourceChanged.
		/// </summary>
		public static readonly DependencyProperty BackgroundImageSourceProperty = DependencyProperty.Register("BackgroundImageSource", typeof(ImageSource), typeof(Level_fail), new FrameworkPropertyMetadata(null, OnBackgroundImageSourceChanged));

		public Level_fail()
		{
			InitializeComponent();
			Loaded += (s, e) =>
			{
				Game.PlaySFX("WhatOhNo_Dissapointment.mp3");
				LoadNames();
				canvas.MouseLeftButtonDown += canvas_MouseLeftButtonDown;
				menu.MouseLeftButtonDown += menu_MouseLeftButtonDown;
			};
		}

		protected void LoadNames()
		{
			// animation is the first name looked up, so once it is found the lookup is skipped;
			// Cleanup clears it, so a later call looks all four names up again.
			if (animation != null)
			{
				return;
			}

			animation = (AnimationCanvas)FindName("animation");
			canvas = (Canvas)FindName("canvas");
			imgBackground = (Image)FindName("imgBackground");
			menu = (TextBlock)FindName("menu");
		}

		public override void Cleanup()
		{
			// The null check and the reset to null make a second Cleanup skip the dispose.
			if (animation != null)
			{
				animation.Dispose();
				animation = null;
			}
			base.Cleanup();
		}

		public ImageSource BackgroundImageSource
		{
			get { return (ImageSource)GetValue(BackgroundImageSourceProperty); }
			set { SetValue(BackgroundImageSourceProperty, value); }
		}

		private static void OnBackgroundImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var screen = (Level_fail)d;
			var oldBackgroundImageSource = (ImageSource)e.OldValue;
			var newBackgroundImageSource = screen.BackgroundImageSource;
			screen.OnBackgroundImageSourceChanged(oldBackgroundImageSource, newBackgroundImageSource);
		}

		protected virtual void OnBackgroundImageSourceChanged(ImageSource oldBackgroundImageSource, ImageSource newBackgroundImageSource)
		{
			// Looks the parts up first, since a change can arrive before InitializeComponent
			// reaches LoadNames.
			LoadNames();
			if (newBackgroundImageSource != oldBackgroundImageSource
				&& imgBackground != null)
			{
				imgBackground.Source = newBackgroundImageSource;
			}
		}

		// Named parts of Level_fail.xaml, filled at once by InitializeComponent
		AnimationCanvas animation;
		Canvas canvas;
		Image imgBackground;
		TextBlock menu;

		/// <summary>
		/// Loads this class's own markup onto the screen and looks its parts up at once: the next
		/// markup loaded onto the same object brings a new name scope.
		/// </summary>
		public new void InitializeComponent()
		{
			Application.LoadComponent(this, new Uri("/AmnesiaOfWho;component/Screens/Level_fail.xaml", UriKind.Relative));
			LoadNames();
		}

		public event EventHandler SelectedRetry;

		protected void OnSelectedRetry()
		{
			// The counters are reset before subscribers run, so the retried level starts with
			// fresh tries and time.
			Game.InitCounters();
			if (SelectedRetry != null)
			{
				SelectedRetry(this, EventArgs.Empty);
			}
		}

		private void menu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			Game.PlaySFX("AnyTouch.mp3");
			OnSelectedMenu();
		}

		private void canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			Game.PlaySFX("AnyTouch.mp3");
			OnSelectedRetry();
		}
	}
}
