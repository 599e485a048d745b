/*
 * The constructor only calls InitializeComponent, which builds this screen from its XAML markup.
 */
#region

using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level6_success
    {
        public Level6_success()
        {
            InitializeComponent();
        }
    }
}
