/*
 * Failure screen for the first level, built from its own markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace AmnesiaOfWho.Screens
{
	public partial class Level1_fail : Level_fail
	{
		public Level1_fail()
		{
			InitializeComponent();
		}
	}
}
