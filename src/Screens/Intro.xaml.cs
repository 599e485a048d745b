/*
 * Screen shown after the splash. Once loaded it starts the main music loop, and a left click plays
 * the touch sound and calls OnSelectedMenu. The back action asks for confirmation before exiting
 * the application.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace AmnesiaOfWho.Screens
{
    public partial class Intro
    {
        public Intro()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                Game.PlayMusic("MainLoop.mp3");
            };
        }

        /// <summary>
        /// Only OK ends the application; Cancel leaves Intro on screen.
        /// </summary>
        public override void OnBack()
        {
            if (MessageBox.Show("Are you sure?", "Exit game", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Game.Finish();
            }
        }

        public override bool CloseQuery()
        {
            return true; // allow close
        }

        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedMenu();
        }
    }
}
