// Compatibility layer: the parts of Silverlight's MediaElement API that Game and SoundManager use
// (CurrentState, AutoPlay, Markers and MarkerReached), built on WPF's MediaElement. It lives in the
// namespace that encloses both, so that they resolve MediaElement and these types to it.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AmnesiaOfWho
{
    public enum MediaElementState
    {
        Closed,
        Opening,
        Playing,
        Paused,
        Stopped
    }

    public class TimelineMarker
    {
        public String Text { get; set; }
        public TimeSpan Time { get; set; }
    }

    public class TimelineMarkerRoutedEventArgs : RoutedEventArgs
    {
        public TimelineMarker Marker { get; set; }
    }

    public class MediaElement : System.Windows.Controls.MediaElement
    {
        // Polls the position while playing, to find the markers that playback passes
        private readonly DispatcherTimer markerTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(20) };
        private TimeSpan lastPosition = TimeSpan.Zero;
        private Boolean isOpened = false;
        private Boolean isPlayRequested = false;

        public MediaElement()
        {
            // WPF allows Play, Stop and Position only in manual mode
            LoadedBehavior = MediaState.Manual;
            UnloadedBehavior = MediaState.Manual;
            AutoPlay = true;
            Markers = new List<TimelineMarker>();
            CurrentState = MediaElementState.Closed;

            MediaOpened += (s, e) =>
            {
                isOpened = true;
                if (isPlayRequested)
                    StartPlaying();
            };
            MediaEnded += (s, e) =>
            {
                markerTimer.Stop();
                CurrentState = MediaElementState.Paused;
            };
            markerTimer.Tick += (s, e) => CheckMarkers();
        }

        public Boolean AutoPlay { get; set; }

        public MediaElementState CurrentState { get; private set; }

        public IList<TimelineMarker> Markers { get; private set; }

        public event EventHandler<TimelineMarkerRoutedEventArgs> MarkerReached;

        public new void Play()
        {
            isPlayRequested = true;
            base.Play();
            if (isOpened)
                StartPlaying();
        }

        public new void Stop()
        {
            isPlayRequested = false;
            markerTimer.Stop();
            base.Stop();
            CurrentState = MediaElementState.Stopped;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property != SourceProperty)
                return;

            // A new source is opened before it plays; Playing only comes with MediaOpened.
            isOpened = false;
            isPlayRequested = Source != null && AutoPlay;
            markerTimer.Stop();
            lastPosition = TimeSpan.Zero;
            CurrentState = Source == null ? MediaElementState.Closed : MediaElementState.Opening;
            if (isPlayRequested)
                base.Play();
        }

        private void StartPlaying()
        {
            CurrentState = MediaElementState.Playing;
            markerTimer.Start();
        }

        private void CheckMarkers()
        {
            TimeSpan position = Position;
            // Playback was moved back (to loop, say): the markers ahead count again
            if (position < lastPosition)
                lastPosition = TimeSpan.Zero;

            foreach (TimelineMarker marker in new List<TimelineMarker>(Markers))
            {
                if (marker.Time > lastPosition && marker.Time <= position && MarkerReached != null)
                    MarkerReached(this, new TimelineMarkerRoutedEventArgs() { Marker = marker });
            }

            lastPosition = position;
        }
    }
}
