/*
 * Level_extra subclass whose constructor adds nothing but a call to InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace AmnesiaOfWho.Screens
{
    public partial class Level4_extra : Level_extra
    {
        public Level4_extra()
        {
            InitializeComponent();
        }
    }
}
