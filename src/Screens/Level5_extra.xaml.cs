/*
 * Code-behind with no logic beyond building the content declared in its XAML markup.
 */
#region

using AmnesiaOfWho.Utils;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level5_extra
    {
        public Level5_extra()
        {
            InitializeComponent();
        }
    }
}
