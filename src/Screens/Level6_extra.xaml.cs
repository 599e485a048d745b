/*
 * The constructor only builds the content declared in the XAML markup.
 */
#region

using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level6_extra
    {
        public Level6_extra()
        {
            InitializeComponent();
        }
    }
}
