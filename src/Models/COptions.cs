/*
 * Holds six on/off game options (sounds, music, peek, tries, time and shuffle) and notifies
 * bindings when one changes. Each setter stores the new value and raises PropertyChanged with the
 * matching PROPERTY_ name only if the value differs. The constructor fills every field from the
 * DEFAULT_OPTION_ constants through SetDefaults.
 */
using System;
using System.ComponentModel;

namespace AmnesiaOfWho.Models
{
    public class COptions : IOptions, INotifyPropertyChanged
    {
        protected Boolean soundsOn;
        protected Boolean musicOn;

        protected Boolean peekOn;
        protected Boolean triesOn;
        protected Boolean timeOn;
        protected Boolean shuffleOn;

        /// <summary>
        /// Defaults: sounds, music and tries are on; peek, time and shuffle are off.
        /// </summary>
        public const Boolean DEFAULT_OPTION_SOUNDS = true;
        public const Boolean DEFAULT_OPTION_MUSIC = true;
        public const Boolean DEFAULT_OPTION_PEEK = false;
        public const Boolean DEFAULT_OPTION_TRIES = true;
        public const Boolean DEFAULT_OPTION_TIME = false;
        public const Boolean DEFAULT_OPTION_SHUFFLE = false;

        /// <summary>
        /// Each string equals the name of the property it announces. Bindings match PropertyChanged
        /// by this name, so a mismatch would leave them stale.
        /// </summary>
        public const String PROPERTY_SOUNDS = "IsSoundsOn";
        public const String PROPERTY_MUSIC = "IsMusicOn";
        public const String PROPERTY_PEEK = "IsPeekOn";
        public const String PROPERTY_TRIES = "IsTriesOn";
        public const String PROPERTY_TIME = "IsTimeOn";
        public const String PROPERTY_SHUFFLE = "IsShuffleOn";

        public COptions()
        {
            this.SetDefaults();
        }

        public Boolean IsSoundsOn
        {
            get { return this.soundsOn; }

            set
            {
                // Comparing first keeps a repeated assignment of the same value from raising
                // PropertyChanged; every setter below follows this pattern.
                if (value != this.soundsOn)
                {
                    this.soundsOn = value;

                    this.RaisePropertyChanged(PROPERTY_SOUNDS);
                }
            }
        }

        public Boolean IsMusicOn
        {
            get { return this.musicOn; }

            set
            {
                if (value != this.musicOn)
                {
                    this.musicOn = value;

                    this.RaisePropertyChanged(PROPERTY_MUSIC);
                }
            }
        }

        public Boolean IsPeekOn
        {
            get { return this.peekOn; }

            set
            {
                if (value != this.peekOn)
                {
                    this.peekOn = value;

                    this.RaisePropertyChanged(PROPERTY_PEEK);
                }
            }
        }
        
        public Boolean IsTriesOn
        {
            get { return this.triesOn; }

            set
            {
                if (value != this.triesOn)
                {
                    this.triesOn = value;

                    this.RaisePropertyChanged(PROPERTY_TRIES);
                }
            }
        }
        
        public Boolean IsTimeOn
        {
            get { return this.timeOn; }

            set
            {
                if (value != this.timeOn)
                {
                    this.timeOn = value;

                    this.RaisePropertyChanged(PROPERTY_TIME);
                }
            }
        }
    
        public Boolean IsShuffleOn
        {
            get { return this.shuffleOn; }

            set
            {
                if (value != this.shuffleOn)
                {
                    this.shuffleOn = value;

                    this.RaisePropertyChanged(PROPERTY_SHUFFLE);
                }
            }
        }

        /// <summary>
        /// Writes the fields directly, not the properties, so no PropertyChanged is raised;
        /// bindings on an instance reset this way are not told of the new values.
        /// </summary>
        public void SetDefaults()
        {
            this.soundsOn = DEFAULT_OPTION_SOUNDS;
            this.musicOn = DEFAULT_OPTION_MUSIC;
            this.peekOn = DEFAULT_OPTION_PEEK;
            this.triesOn = DEFAULT_OPTION_TRIES;
            this.timeOn = DEFAULT_OPTION_TIME;
            this.shuffleOn = DEFAULT_OPTION_SHUFFLE;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached. It is public, so code outside the setters
        /// can announce a change by name.
        /// </summary>
        public void RaisePropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
