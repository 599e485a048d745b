using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using AmnesiaOfWho.Utils; // DelayedAction and ListExtension
using System.Threading;
using WPF_Compatibility;

namespace AmnesiaOfWho.Controls
{
    /// <summary>
    /// Matching game board. A fast timer (40 ms) polls the tiles and checks whether the face-up
    /// tiles with equal Tag form a set of MatchCount.
    /// </summary>
    public class ImageFlipMatchCanvas : ShuffleCanvas
    {
        // Stored selected
        protected List<ImageFlip> selected = new List<ImageFlip>();

        // Lock for checking the selection
        private Boolean checking = false;

        public const Int32 DEFAULT_MATCHCOUNT = 2;
        public const Boolean DEFAULT_PEEK = false;
        public const Boolean DEFAULT_SHUFFLEMISMATCH = false;
        public const Boolean DEFAULT_SUCCEEDED = false;
        public const Int32 DEFAULT_DELAY_HIDE_INITIAL = 500;
        public const Int32 DEFAULT_DELAY_HIDE_MISMATCH = 100;

        public const String PROPERTY_MATCH_COUNT = "MatchCount";
        public const String PROPERTY_PEEK = "Peek";
        public const String PROPERTY_SHUFFLE_MISMATCH = "ShuffleMismatch";
        public const String PROPERTY_DELAY_HIDE_INITIAL = "DelayHideInitial";
        public const String PROPERTY_DELAY_HIDE_MISMATCH = "DelayHideMismatch";
        public const String PROPERTY_SUCCEEDED = "Succeeded";

        // Dependency property: MatchCount 
        public static readonly DependencyProperty MatchCountProperty =
            DependencyProperty.Register("MatchCount",
                                         typeof(Int32),
                                         typeof(ImageFlipMatchCanvas),
                                         new PropertyMetadata(DEFAULT_MATCHCOUNT));

        public int MatchCount
        {
            get { return (Int32)GetValue(MatchCountProperty); }
            set { SetValue(MatchCountProperty, value); }
        }

        // Dependency property: Peek
        public static readonly DependencyProperty PeekProperty =
            DependencyProperty.Register("Peek",
                                         typeof(Boolean),
                                         typeof(ImageFlipMatchCanvas),
                                         new PropertyMetadata(DEFAULT_PEEK));

        public Boolean Peek
        {
            get { return (Boolean)GetValue(PeekProperty); }
            set { SetValue(PeekProperty, value); }
        }

        // Dependency property: ShuffleMismatch 
        public static readonly DependencyProperty ShuffleMismatchProperty =
            DependencyProperty.Register("ShuffleMismatch",
                                         typeof(Boolean),
                                         typeof(ImageFlipMatchCanvas),
                                         new PropertyMetadata(DEFAULT_SHUFFLEMISMATCH));

        public Boolean ShuffleMismatch
        {
            get { return (Boolean)GetValue(ShuffleMismatchProperty); }
            set { SetValue(ShuffleMismatchProperty, value); }
        }

        public static readonly DependencyProperty DelayHideInitialProperty =
            DependencyProperty.Register("DelayHideInitial",
                                         typeof(Int32),
                                         typeof(ImageFlipMatchCanvas),
                                         new PropertyMetadata(DEFAULT_DELAY_HIDE_INITIAL));

        public int DelayHideInitial
        {
            get { return (Int32)GetValue(DelayHideInitialProperty); }
            set { SetValue(DelayHideInitialProperty, value); }
        }

        public static readonly DependencyProperty DelayHideMismatchProperty =
           DependencyProperty.Register("DelayHideMismatch",
                                        typeof(Int32),
                                        typeof(ImageFlipMatchCanvas),
                                        new PropertyMetadata(DEFAULT_DELAY_HIDE_MISMATCH));

        public int DelayHideMismatch
        {
            get { return (Int32)GetValue(DelayHideMismatchProperty); }
            set { SetValue(DelayHideMismatchProperty, value); }
        }

        // Dependency property: Show if we succeeded to remove all pieces
        public static readonly DependencyProperty SucceededProperty =
            DependencyProperty.Register("Succeeded",
                                        typeof(Boolean),
                                        typeof(ImageFlipMatchCanvas),
                                        new PropertyMetadata(DEFAULT_SUCCEEDED));

        public Boolean Succeeded
        {
            get { return (Boolean)GetValue(SucceededProperty); }
            set { SetValue(SucceededProperty, value); }
        }

        public ImageFlipMatchCanvas()
        {           
            // Override defaults, if possible, for some circumstances
            this.MinInterval = new TimeSpan(0, 0, 0, 0, 40);
            this.MaxInterval = new TimeSpan(0, 0, 0, 0, 40);
        }

        /// <summary>
        /// Hides this method, not overrides it, so a call through a PeriodicCanvas reference only
        /// starts the timer without flipping the tiles back.
        /// </summary>
        public new void Start()
        {
            this.FlipAll();

            this.AutoStart = true;

            // Called directly because AutoStart may already be true, in which case setting it
            // raises no change callback.
            this.OnAutoStartChanged(false, true);
        }

        public void FlipAll()
        {
            // Reset all but don't alter IsEnabled property
            this.Reset(false);
        }

        /// <summary>
        /// Runs after the mismatch delay. It turns the mismatched tiles back over and releases the
        /// lock that Check left held when it returned early.
        /// </summary>
        public void FlipSelected()
        {
            // Reset selected
            this.Reset(false, false, this.selected);

            // Clear selected
            this.selected.Clear();

            // Unlock the check
            this.checking = false;
        }

        // General reset method
        public Int32 Reset(Boolean isFlipped, Boolean onlyEnabled = false, List<ImageFlip> onlyItems = null)
        {
            // Reset control
            Int32 count = 0;

            foreach (UIElement element in this.Children)
            {
                ImageFlip flip = element as ImageFlip;

                if (flip == null)
                    continue;

                // If only a few are in the list, check whether it is one of them
                // or leave be if not on the list (meaning don't reset that particular one)
                if (onlyItems != null && !onlyItems.Contains(flip))
                    continue;

                // Currently disabled
                if (!flip.IsEnabled)
                {
                    if (onlyEnabled)
                        continue;
                    else
                        flip.IsEnabled = true;
                }

                // ImageFlip api
                flip.IsFlipped = isFlipped;
                
                count++;
            }

            // For convenience
            return count;
        }

        public Int32 Count(Boolean isFlipped, Boolean isEnabled)
        {
            Int32 count = 0;

            foreach (UIElement element in this.Children)
            {
                ImageFlip flip = element as ImageFlip;

                if (flip == null)
                    continue;

                if (flip.IsFlipped == isFlipped && flip.IsEnabled == isEnabled)
                    count++;
            }

            return count;
        }

        // Procedure to check state of selected
        public void Check()
        {
            // Escape when tick fires twice (or more) and the verification is not complete
            // because it can mess things up
            if (this.checking)
                return;

            // Lock this procedure
            this.checking = true;            

            foreach (UIElement element in this.Children)
            {
                ImageFlip flip = element as ImageFlip;

                if (flip == null || !flip.IsEnabled)
                    continue;
                
                // Unless the flip is shown and at rest we can't really check it's tag for matches
                if (!flip.IsFlipped || flip.IsFlipping)
                {
                    // Tiles turned back or still turning are removed from the selection, so only
                    // resting face-up tiles count.
                    this.selected.Remove(flip);

                    continue;
                }

                // We've got a contract
                if (this.selected.Count == 0 || flip.Tag.Equals(this.selected[0].Tag))
                {
                    // With Peek off, a matching tile is disabled at once so it cannot be clicked
                    // face-down again.
                    flip.IsEnabled = this.Peek;

                    // Select
                    this.selected.AddOnce(flip);
                }
                else
                {
                    // Select
                    this.selected.Add(flip);

                    // no match found -> reshuffle
                    if (this.ShuffleMismatch)
                        this.Shuffle();

                    // Notify mismatch subscribers while all items are still flipped
                    // but the selection has processed fully
                    this.OnMismatch();

                    // Flip them
                    this.Dispatcher.BeginInvoke(new DelayedAction(Timers.WaitAndAct),
                                                new Action(this.FlipSelected),
                                                this.DelayHideMismatch);
                    
                    // We don't wanna continue if failed
                    return;
                }

                // Count how many flips are synced
                if (this.selected.Count == this.MatchCount)
                {
                    // Stops any flipped
                    foreach (ImageFlip item in this.selected)
                        item.IsEnabled = false;

                    // Check if also winning
                    this.Succeeded = this.Count(false, true) == 0;

                    // Notify that they are just equal and the selection has processed fully but the pieces are not both gone yet
                    this.OnMatch();

                    // Empty list
                    this.selected.Clear();

                    // break early if game is not over
                    if (!this.Succeeded)
                        break;

                    // Notify success
                    this.OnSuccess();

                    // Now it's valuable
                    break;
                }
            }

            // Unlock the check
            this.checking = false;
        }

        // Extra features for successful match
        public event EventHandler Match;

        // Extra features for failed match
        public event EventHandler Mismatch;

        // Game over
        public event EventHandler Success;
        
        private void ScheduleStart(object source, EventArgs e)
        {
            this.LayoutUpdated -= new EventHandler(ScheduleStart);

            // Check if we are in design mode
            if (!WPF_DesignerProperties.IsInDesignTool)
            {
                this.Dispatcher.BeginInvoke(new DelayedAction(Timers.WaitAndAct),
                                           new Action(this.Start),
                                           this.DelayHideInitial);
            }
        }

        public override void OnLoaded()
        {
            base.OnLoaded();

            // The start is delayed until the first layout pass, and then by DelayHideInitial ms,
            // so the tiles are seen face up before FlipAll hides them. The handler removes itself
            // so this happens only once.
            this.LayoutUpdated += new EventHandler(ScheduleStart);
        }

        // After flipping
        public override void OnTick()
        {
            // Check if we are in design mode
            if (!WPF_DesignerProperties.IsInDesignTool)
                this.Check();
        }       

        protected virtual void OnMatch()
        {
            if (Match != null)
                Match(this, EventArgs.Empty);
        }

        protected virtual void OnMismatch()
        {
            if (Mismatch != null)
                Mismatch(this, EventArgs.Empty);
        }

        protected virtual void OnSuccess()
        {
            if (Success != null)
                Success(this, EventArgs.Empty);
        }
    }
}
