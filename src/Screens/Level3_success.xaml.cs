/*
 * Level_success subclass whose constructor only adds an InitializeComponent call, run after the
 * base constructor's setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using AmnesiaOfWho.Controls;

namespace AmnesiaOfWho.Screens
{
    public partial class Level3_success : Level_success
    {
        public Level3_success()
        {
            InitializeComponent();
        }
	}
}
