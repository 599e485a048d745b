/*
 * The constructor only builds this screen's content from its XAML markup.
 */
#region

using System.Timers;
using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level8_fail
    {
        public Level8_fail()
        {
            InitializeComponent();
        }
    }
}
