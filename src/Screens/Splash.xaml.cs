/*
 * Title screen that starts the main music loop once loaded. Any tap on the canvas plays a touch
 * sound and closes the screen. The back action asks for confirmation and finishes the game only on
 * OK.
 */
#region

using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Splash
    {
        public Splash()
        {
            InitializeComponent();

            Loaded += delegate { Game.PlayMusic("MainLoop.mp3"); };
        }

        public override void OnBack()
        {
            if (MessageBox.Show("Are you sure?", "Exit game", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Game.Finish();
            }
        }

        public override bool CloseQuery()
        {
            return true;
        }

        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the tap handled keeps it from routing to parent elements, and Close then
            // ends this screen.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            Close();
        }
    }
}
