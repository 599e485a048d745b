/*
 * Help screen: once loaded it starts the SecondaryLoop3 music, and a left click plays the touch
 * sound and calls OnSelectedMenu, which Game wires back to the menu.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace AmnesiaOfWho.Screens
{
    public partial class Help
    {
        public Help()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                Game.PlayMusic("SecondaryLoop3.mp3");
            };
        }

        public override bool CloseQuery()
        {
            return true; // allow close
        }

        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the click handled stops it bubbling on to parent elements.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");
            OnSelectedMenu();
        }
    }
}
