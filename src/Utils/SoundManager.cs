/*
 * Drives playback on a MediaElement supplied by the caller. Play switches the player to a clip
 * under /Sounds/ unless that same clip is already playing; the player's Tag holds the current
 * clip's key so repeat requests can be told apart from changes. SetLooping makes a player restart
 * from position zero just before the end of each clip. The looping marker is placed in
 * MediaOpened, so it applies only to sources opened after SetLooping is attached, while MediaEnded
 * restarts playback in either case. WaitIfPlaying blocks the caller until the player leaves the
 * Playing state.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace AmnesiaOfWho.Utils
{
    public class SoundManager
    {
        //*************************************************************************
        //SOUND INIT ROUTINES, SHOULD BE CALLED ONLY ONCE
        //*************************************************************************

        public const string MARKER_LOOP = "LoopPoint";

        /// <summary>
        /// Each call adds three more handlers to the player. Calling it twice on one player
        /// restarts playback twice at each loop point.
        /// </summary>
        public void SetLooping(MediaElement player, TimeSpan trimAtEnd)
        {
            player.MediaOpened += delegate
                                      {
                                          // MediaOpened fires again for each new source, so the
                                          // loop marker left by the previous clip is removed
                                          // first. The break right after Remove is needed, because
                                          // continuing to enumerate a collection that has just
                                          // changed would throw.
                                          foreach (TimelineMarker marker in player.Markers)
                                          {
                                              if (marker.Text == MARKER_LOOP)
                                              {
                                                  player.Markers.Remove(marker);
                                                  break;
                                              }
                                          }

                                          Duration duration = player.NaturalDuration;

                                          // Sources with no known length, such as streams, get no
                                          // marker and rely on the MediaEnded handler alone.
                                          if (duration.HasTimeSpan)
                                          {
                                              // The marker sits one tick before the end, minus
                                              // trimAtEnd. For example, a 30 s clip with trimAtEnd
                                              // of 0.5 s gets a marker at 29.5 s minus one tick,
                                              // so the restart happens before any silent tail at
                                              // the end.
                                              player.Markers.Add(new TimelineMarker
                                                                     {
                                                                         Text = MARKER_LOOP,
                                                                         Time = player.NaturalDuration.TimeSpan -
                                                                                TimeSpan.FromTicks(1) - trimAtEnd
                                                                     });
                                          }
                                      };

            player.MarkerReached += delegate(object s, TimelineMarkerRoutedEventArgs e)
                                        {
                                            if (e.Marker.Text == MARKER_LOOP)
                                            {
                                                PlayFromStart(player);
                                            }
                                        };

            // This is a fallback restart for clips without a marker, or when playback reaches the
            // end before the marker event is handled.
            player.MediaEnded += delegate { PlayFromStart(player); };
        }

        public void PlayFromStart(MediaElement player)
        {
            // Rewinding before Play makes a stopped or ended player resume from the beginning
            // instead of its last position.
            player.Position = TimeSpan.Zero;
            player.Play();
        }

        public void Play(string key, MediaElement player)
        {
            // key.Equals(player.Tag) compares the requested key with the stored one, so asking for
            // the clip that is already playing keeps it running uninterrupted. A paused or stopped
            // player with the same key is reloaded instead, and a null key throws here.
            if (player.CurrentState == MediaElementState.Playing && key.Equals(player.Tag)) return;

            player.Tag = key;
            player.Stop();
            // Clearing Source before assigning the new Uri forces the element to reopen media even
            // when the new path equals the old one. AutoPlay then starts it as soon as it opens,
            // and that open also fires MediaOpened for any looping setup.
            player.Source = null;
            player.AutoPlay = true;
            player.Source = new Uri("/Sounds/" + key, UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Spins until the state is no longer Playing. Each turn runs the player's dispatcher queue,
        /// so the events that end playback still arrive when this is called on the UI thread.
        /// </summary>
        public void WaitIfPlaying(MediaElement player)
        {
            while (player.CurrentState == MediaElementState.Playing)
            {
                player.Dispatcher.Invoke(new Action(delegate { }), DispatcherPriority.Background);
            }
        }
    }
}
