using System;

namespace AmnesiaOfWho.Models
{
    /// <summary>
    /// The game's option switches, as COptions holds them.
    /// </summary>
    public interface IOptions
    {
        Boolean IsSoundsOn { get; set; }
        Boolean IsMusicOn { get; set; }
        Boolean IsPeekOn { get; set; }
        Boolean IsTriesOn { get; set; }
        Boolean IsTimeOn { get; set; }
        Boolean IsShuffleOn { get; set; }
    }
}
