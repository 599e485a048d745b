/*
 * Cycles through the canvas children like animation frames, with one shown at a time. Each
 * PeriodicCanvas timer tick reaches OnTick, which runs the base tick and then ShowNext. ShowNext
 * collapses the current child, steps the shared index in the current direction and shows the new
 * child. On Loaded, ShowFirst collapses every child but the first. With IsPalindrome set, the
 * sequence bounces between the ends instead of wrapping round.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AmnesiaOfWho.Controls
{
    public class AnimationCanvas : PeriodicCanvas
    {
        /// <summary>
        /// Index of the visible child. It is reduced modulo Count before use, so it stays valid if
        /// children are removed.
        /// </summary>
        protected Int32 index;
        protected Boolean palindrome;
        /// <summary>
        /// Starts at LeftToRight, the enum's zero value, so steps go forward until palindrome mode
        /// flips it.
        /// </summary>
        protected FlowDirection direction;

        public AnimationCanvas()
        {
            this.Loaded += (s, e) => { this.ShowFirst(); };
        }

        public bool IsPalindrome
        {
            get { return palindrome; }
            set { palindrome = value; }
        }

        public void ShowFirst()
        {
            Int32 count = Children.Count;

            if (count == 0)
                return;

            for (int i = 1; i < count; i++)
            {
                Children[i].Visibility = Visibility.Collapsed;
            }

            this.Children[0].Visibility = Visibility.Visible;
        }

        public Int32 ShowNext()
        {
            Int32 count = Children.Count;

            // -1 tells OnTick there is nothing to show, so NextShown is not raised.
            if (count == 0)
                return -1;

            index = index % count;

            Children[index].Visibility = Visibility.Collapsed;

            if (palindrome)
            {
                // Direction flips at the end it is heading for, before stepping. With 3 children
                // this gives 0,1,2,1,0,1,...
                if ((index == 0 && direction == FlowDirection.RightToLeft)
                    || (index == count - 1 && direction == FlowDirection.LeftToRight))
                    SwitchDirection();
            }

            // Next item depends on direction, within [0..Count)
            Int32 delta = direction == FlowDirection.LeftToRight ? 1 : -1;
            // Adding count first makes a right-to-left step from 0 wrap round to the last child.
            index = (index + delta + count) % count;

            Children[index].Visibility = Visibility.Visible;

            return index;
        }

        protected void SwitchDirection()
        {
            direction = direction == FlowDirection.LeftToRight ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }

        // Extra features
        public class NextShownEventArgs : EventArgs
        {
            public Int32 index { get; set; }
        }

        public event EventHandler<NextShownEventArgs> NextShown;

        public override void OnTick()
        {
            base.OnTick();

            int result = ShowNext();

            if (NextShown != null && result >= 0)
                NextShown(this, new NextShownEventArgs() { index = result });
        }
    }
}
