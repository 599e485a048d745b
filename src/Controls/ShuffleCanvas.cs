using System.Windows;
using System.Windows.Controls;
using AmnesiaOfWho.Utils;
using WPF_Compatibility;

namespace AmnesiaOfWho.Controls
{
    /// <summary>
    /// Canvas that shuffles its children once on load and again on each tick. The timer starts only
    /// when started explicitly or AutoStart becomes true.
    /// </summary>
    public class ShuffleCanvas : PeriodicCanvas
    {
        public ShuffleCanvas() : base(false)
        {
            this.Loaded += (s, e) => { this.OnLoaded(); };
        }

        // Rearrange the children randomly
        public void Shuffle()
        {
            CanvasUtils.Shuffle(this);
        }

        public virtual void OnLoaded()
        {
            // Check if we are in design mode
            if (!WPF_DesignerProperties.IsInDesignTool)
                this.Shuffle();
        }

        public override void OnTick()
        {
            // Check if we are in design mode
            if (!WPF_DesignerProperties.IsInDesignTool)
                this.Shuffle();
        }
    }
}
