using System.Windows;
using System.Windows.Input;
using AmnesiaOfWho.Screens;

namespace AmnesiaOfWho
{
    public partial class App : Application
    {
        /// <summary>
        /// Opens the one window; the Game in it starts Splash, Intro and Menu by itself. Escape is
        /// the back button that the screens' OnBack overrides are written for.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Game game = new Game();
            Window window = new Window() { Title = "Amnesia of Who", Width = 480, Height = 800, Content = game };
            window.KeyDown += (s, k) =>
            {
                if (k.Key == Key.Escape)
                    game.OnBack();
            };
            window.Show();
        }
    }
}
