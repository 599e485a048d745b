/*
 * Options screen that mirrors the six boolean settings in Game.options onto toggle buttons and
 * writes each change straight back. On Loaded it starts its music loop, looks up the toggles by
 * name and copies the stored values into them. After that, every toggle click plays a touch sound
 * and stores the toggle's new checked state in the matching option. The Loaded step must run
 * before any click, because the click handlers read the toggle fields it assigns.
 */
#region

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AmnesiaOfWho.Utils;
using ImageButtons;

#endregion

namespace AmnesiaOfWho.Screens
{
    public partial class Options
    {
        public Options()
        {
            InitializeComponent();

            Loaded += delegate
                          {
                              Game.PlayMusic("SecondaryLoop3.mp3");

                              // Each lookup is cast to ImageToggleButton: an element of another
                              // type throws here, and a name with no element leaves the field
                              // null, so the IsChecked assignment below throws.
                              optionSounds = (ImageToggleButton) FindName("optionSounds");
                              optionMusic = (ImageToggleButton) FindName("optionMusic");
                              optionPeek = (ImageToggleButton) FindName("optionPeek");
                              optionTries = (ImageToggleButton) FindName("optionTries");
                              optionTime = (ImageToggleButton) FindName("optionTime");
                              optionShuffle = (ImageToggleButton) FindName("optionShuffle");

                              // The toggles are refreshed from the stored options every time the
                              // screen loads, so they show the current values rather than those
                              // from a previous visit.
                              optionSounds.IsChecked = Game.options.IsSoundsOn;
                              optionMusic.IsChecked = Game.options.IsMusicOn;
                              optionPeek.IsChecked = Game.options.IsPeekOn;
                              optionTries.IsChecked = Game.options.IsTriesOn;
                              optionTime.IsChecked = Game.options.IsTimeOn;
                              optionShuffle.IsChecked = Game.options.IsShuffleOn;
                          };
        }

        /// <summary>
        /// Answers true unconditionally, with no confirmation step before closing.
        /// </summary>
        public override bool CloseQuery()
        {
            return true;
        }

        private void menu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The tap is marked handled before anything else, so it does not route on to parent
            // elements.
            e.Handled = true;
            Game.PlaySFX("AnyTouch.mp3");

            OnSelectedMenu();
        }

        private void optionSounds_Click(object sender, RoutedEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            // IsChecked is a nullable bool, and .Value throws if the toggle is in its
            // indeterminate null state. The same pattern repeats for each of the other five
            // options.
            Game.options.IsSoundsOn = optionSounds.IsChecked.Value;
        }

        private void optionMusic_Click(object sender, RoutedEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            Game.options.IsMusicOn = optionMusic.IsChecked.Value;
        }

        private void optionPeek_Click(object sender, RoutedEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            Game.options.IsPeekOn = optionPeek.IsChecked.Value;
        }

        private void optionTries_Click(object sender, RoutedEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            Game.options.IsTriesOn = optionTries.IsChecked.Value;
        }

        private void optionTime_Click(object sender, RoutedEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            Game.options.IsTimeOn = optionTime.IsChecked.Value;
        }

        private void optionShuffle_Click(object sender, RoutedEventArgs e)
        {
            Game.PlaySFX("AnyTouch.mp3");
            Game.options.IsShuffleOn = optionShuffle.IsChecked.Value;
        }
    }
}
