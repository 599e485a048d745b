// Stand-in for the ImageButtons library, which no package registry serves: the game's options
// screen uses its toggle button only through IsChecked and Click, which ToggleButton provides.
using System.Windows.Controls.Primitives;

namespace ImageButtons
{
    public class ImageToggleButton : ToggleButton
    {
    }
}
