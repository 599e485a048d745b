/*
 * Builds the level screen from XAML, then in its Loaded handler assigns the named flipMatch
 * element to FlipMatchCanvas, so that assignment has not happened until Loaded fires. The
 * img_Flipping override only calls the base version.
 */
#region

using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using AmnesiaOfWho.Controls;
using AmnesiaOfWho.Utils;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Level6
    {
        /// <summary>
        ///   Initializes a new instance of the Level6 class.
        /// </summary>
        public Level6()
        {
            InitializeComponent();
            Loaded += delegate { FlipMatchCanvas = flipMatch; };
        }

        protected override void img_Flipping(object sender, EventArgs e)
        {
            base.img_Flipping(sender, e);
        }
    }
}
