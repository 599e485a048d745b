/*
 * Closing screen shown after the last level: once loaded it starts the main music loop, and a left
 * click plays the touch sound and calls OnSelectedMenu.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace AmnesiaOfWho.Screens
{
    public partial class End
    {
        public End()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                Game.PlayMusic("MainLoop.mp3");
            };
        }

        public override bool CloseQuery()
        {
            return true; // allow close
        }

        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the routed click as handled keeps parent elements from also reacting to it.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedMenu();
        }
    }
}
