/*
 * Code-behind whose constructor only builds the content declared in the matching XAML markup.
 */
#region

using System.Timers;
using System.Windows;
using System.Windows.Controls;
using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level7_start
    {
        public Level7_start()
        {
            InitializeComponent();
        }
    }
}
