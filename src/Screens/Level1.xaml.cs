/*
 * First level screen: loads its own markup, resets the game counters, and hands its flip-match
 * canvas to the base class on each Loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace AmnesiaOfWho.Screens
{
	public partial class Level1 : Level
	{
		public Level1()
		{
			InitializeComponent();
			Game.InitCounters();
			Loaded += (s, e) =>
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
