/*
 * Level_start subclass whose constructor only adds an InitializeComponent call, run after the base
 * constructor's setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace AmnesiaOfWho.Screens
{
    public partial class Level1_start : Level_start
    {
        public Level1_start()
        {
            InitializeComponent();
        }
    }
}
