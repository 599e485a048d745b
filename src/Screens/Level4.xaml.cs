/*
 * Level subclass that, once loaded, hands its markup's flipMatch element to the base Level as
 * FlipMatchCanvas; its flip handler override only forwards to the base.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using AmnesiaOfWho.Controls;

namespace AmnesiaOfWho.Screens
{
    public partial class Level4 : Level
    {
        public Level4()
        {
            InitializeComponent();
            this.Loaded += (s,e)=>
            {
                FlipMatchCanvas = flipMatch;
            };
        }

        protected override void img_Flipping(object sender, EventArgs e)
        {
            base.img_Flipping(sender, e);
        }
    }
}
