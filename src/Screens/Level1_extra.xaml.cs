/*
 * Bonus screen after the first level, built from its own markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace AmnesiaOfWho.Screens
{
	public partial class Level1_extra : Level_extra
	{
		public Level1_extra()
		{
			InitializeComponent();
		}
	}
}
