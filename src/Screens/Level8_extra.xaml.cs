/*
 * Code-behind with no logic beyond building the content declared in its XAML markup.
 */
#region

using System.Windows.Controls;
using System.Windows.Threading;
using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level8_extra
    {
        public Level8_extra()
        {
            InitializeComponent();
        }
    }
}
