/*
 * Code-behind whose constructor only builds the content declared in the matching XAML markup.
 */
#region

using AmnesiaOfWho.Utils;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level4_start
    {
        public Level4_start()
        {
            InitializeComponent();
        }
    }
}
