/*
 * Main menu screen that starts a music loop once loaded. Each tap on one of the four menu items
 * follows the same path: it plays a touch sound, raises the matching Selected event for any
 * subscriber, and marks the mouse event handled. The screen itself never navigates; moving to
 * another screen is left to whoever listens to these events. The back action asks for confirmation
 * before finishing the game.
 */
#region

using System;
using System.Windows;
using System.Windows.Input;
using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Menu
    {
        public Menu()
        {
            InitializeComponent();

            Loaded += delegate { Game.PlayMusic("SecondaryLoop1.mp3"); };
        }

        public event EventHandler SelectedSplash;
        public event EventHandler SelectedNewGame;
        public event EventHandler SelectedOptions;
        public event EventHandler SelectedHelp;

        /// <summary>
        /// Cancel leaves the menu open; only OK calls Game.Finish.
        /// </summary>
        public override void OnBack()
        {
            if (MessageBox.Show("Are you sure?", "Exit game", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Game.Finish();
            }
        }

        /// <summary>
        /// Each raiser checks for subscribers first, because invoking a null event delegate throws.
        /// With no subscriber, a tap only plays its sound.
        /// </summary>
        protected void OnSelectedSplash()
        {
            if (SelectedSplash != null)
            {
                SelectedSplash(this, EventArgs.Empty);
            }
        }

        protected void OnSelectedNewGame()
        {
            if (SelectedNewGame != null)
            {
                SelectedNewGame(this, EventArgs.Empty);
            }
        }

        protected void OnSelectedOptions()
        {
            if (SelectedOptions != null)
            {
                SelectedOptions(this, EventArgs.Empty);
            }
        }

        protected void OnSelectedHelp()
        {
            if (SelectedHelp != null)
            {
                SelectedHelp(this, EventArgs.Empty);
            }
        }

        private void menuSplash_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedSplash();
            // Marking the event handled stops it routing up to parent elements, so an enclosing
            // handler does not react to the same tap.
            e.Handled = true;
        }

        private void menuNewGame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedNewGame();
            e.Handled = true;
        }

        private void menuOptions_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedOptions();
            e.Handled = true;
        }

        private void menuHelp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedHelp();
            e.Handled = true;
        }
    }
}
