/*
 * Hosts one screen at a time in layerScreen and drives the game's whole screen flow. Each Create
 * method builds a screen and subscribes lambdas to its events, and each lambda assigns the next
 * screen to GameScreen, whose setter cleans up the outgoing screen. The flow runs Splash, Intro,
 * Menu, then LevelN_start, LevelN and a success or fail screen for levels 1 to 8. A success screen
 * leads to an extra screen while counters remain, and Level8_success leads to End. Sound players,
 * options and the remaining tries and time are static, so every screen reaches them through Game,
 * and the players stay null until a Game has run InitSounds.
 */
using AmnesiaOfWho.Utils;
using AmnesiaOfWho.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Utils.Extensions;

namespace AmnesiaOfWho.Screens
{
    [ContentProperty("GameScreen")]
    public partial class Game : UserControl
    {
        // Constants
        public const string IDENTIFIER_WINDOWSPHONESTORE = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// Starting value for triesRemaining, restored by InitCounters.
        /// </summary>
        public const int MAX_TRIES = 8;

        public readonly static Uri URI_FACEBOOK = new Uri("http://facebook.com/AmnesiaOfWho");
        /// <summary>
        /// Built once at type initialization by appending IDENTIFIER_WINDOWSPHONESTORE as the appid
        /// query value, so editing that constant changes this link.
        /// </summary>
        public readonly static Uri URI_WINDOWSPHONESTORE = new Uri("http://www.windowsphone.com/s?appid=" + IDENTIFIER_WINDOWSPHONESTORE);

        /// <summary>
        /// Two minutes, restored into timeRemaining by InitCounters.
        /// </summary>
        public readonly static TimeSpan MAX_TIME = new TimeSpan(hours: 0, minutes: 2, seconds: 0);

        /// <summary>
        /// Volume applied when the matching option is switched on; switching it off sets 0.0
        /// instead, see Options_PropertyChanged.
        /// </summary>
        public const double SFX_ON_VOLUME = 1.0;
        public const double MUSIC_ON_VOLUME = 0.5;

        // Game Objects
        public static SoundManager sounds = new SoundManager();
        public static MediaElement _playerSFX; // to workaround binding problem for global sounds.Play(key)
        /// <summary>
        /// Set in InitSounds together with _playerSFX; until then it is null, so MusicVolume,
        /// SFXVolume and the Play methods throw NullReferenceException if used before a Game is
        /// constructed.
        /// </summary>
        public static MediaElement _playerMusic;

        // State variables
        public static COptions options = new COptions();
        /// <summary>
        /// Counters read by IsExtraScreenAvailable; InitCounters resets them to MAX_TRIES and
        /// MAX_TIME, and zero means used up.
        /// </summary>
        public static int triesRemaining;
        public static TimeSpan timeRemaining;

        public Game()
        {
            InitializeComponent();

            // Must come first: the static players used by every screen's PlayMusic call are null
            // until this runs.
            InitSounds();

            // From here on, toggling sounds or music in the shared options changes the player
            // volumes.
            options.PropertyChanged += Options_PropertyChanged;

            // Splash is shown first; its Closed event leads on to Intro.
            GameScreen = CreateSplash();
        }

        /// <summary>
        /// The getter returns null when the content is missing or is not a Screen, which OnBack
        /// treats as a signal to exit.
        /// </summary>
        public Screen GameScreen
        {
            get { return layerScreen.Content as Screen; }
            set
            {
                // Assigning the screen already shown does nothing, so Cleanup is never run on a
                // screen that stays visible.
                if (layerScreen.Content != value)
                {
                    // The outgoing screen is cleaned up before it is replaced; null or non-Screen
                    // content is skipped.
                    Screen screenOld = layerScreen.Content as Screen;
                    if (screenOld != null)
                        screenOld.Cleanup();
                    layerScreen.Content = value;
                }
            }
        }

        /// <summary>
        /// True when the tries option is on with tries left, or the time option is on with time
        /// left; both tests compare against zero only. For example, with IsTriesOn set and
        /// triesRemaining 3 it is true whatever the time, and with both options off it is false.
        /// </summary>
        public bool IsExtraScreenAvailable
        {
            get { return (options.IsTriesOn && triesRemaining != 0)
                || (options.IsTimeOn && timeRemaining != TimeSpan.Zero); }
        }

        /// <summary>
        /// Reads and writes the static music player directly, with no stored copy of the value.
        /// </summary>
        public static double MusicVolume
        {
            get { return _playerMusic.Volume; }
            set { _playerMusic.Volume = value; }
        }

        public static double SFXVolume
        {
            get { return _playerSFX.Volume; }
            set { _playerSFX.Volume = value; }
        }

        /// <summary>
        /// Constant false, so the trial branch in CreateLevel3_success never runs and play always
        /// continues to level 4.
        /// </summary>
        public static bool IsTrial { get { return false; } }

        /// <summary>
        /// Delegates to the NavigateTo extension from Utils.Extensions.
        /// </summary>
        public static void OpenFacebookPage()
        {
            URI_FACEBOOK.NavigateTo();
        }

        /// <summary>
        /// Only OK opens the page; Cancel or closing the box does nothing. MessageBox.Show blocks
        /// until the user answers.
        /// </summary>
        public static void PromptLikeFacebookPage()
        {
            if (MessageBox.Show("Open our Facebook page (to press Like)?",
                "Like Amnesia of Who",
                MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                OpenFacebookPage();
            }
        }

        public static void OpenWindowsPhoneStore()
        {
           URI_WINDOWSPHONESTORE.NavigateTo();
        }

        /// <summary>
        /// Same pattern as PromptLikeFacebookPage: the store page opens only on OK.
        /// </summary>
        public static void PromptBuyWindowsPhoneStore()
        {
            if (MessageBox.Show("Open Windows Phone Store (to Buy mobile version)?",
                "Buy Amnesia of Who for phone",
                MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                OpenWindowsPhoneStore();
            }
        }

        /// <summary>
        /// Resets both counters to their maxima, for example 8 tries and 2:00.
        /// </summary>
        public static void InitCounters()
        {
            triesRemaining = MAX_TRIES;
            timeRemaining = MAX_TIME;
        }

        /// <summary>
        /// Copies the XAML players into the static fields so static members can use them.
        /// </summary>
        private void InitSounds()
        {
            // workaround for global sounds
            _playerSFX = playerSFX;
            _playerMusic = playerMusic;

            // Passes the music player and 0.165 seconds (1.65 / 10) to SetLooping.
            sounds.SetLooping(_playerMusic, TimeSpan.FromSeconds(1.65 / 10));
        }

        /// <summary>
        /// Effects and music use separate players, so Options_PropertyChanged can set their volumes
        /// independently.
        /// </summary>
        public static void PlaySFX(string key)
        {
            sounds.Play(key, _playerSFX);
        }

        public static void WaitIfPlayingSFX()
        {
            sounds.WaitIfPlaying(_playerSFX);
        }

        public static void PlayMusic(string key)
        {
            sounds.Play(key, _playerMusic);
        }

        public static void WaitIfPlayingMusic()
        {
            sounds.WaitIfPlaying(_playerMusic);
        }

        /// <summary>
        /// Shuts down the WPF application; OnBack calls it when no screen is shown, and so does
        /// Intro after the exit confirmation.
        /// </summary>
        public static void Finish()
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Back handling is delegated to the current screen, and the game exits only when there is
        /// no screen.
        /// </summary>
        public void OnBack()
        {
            if (GameScreen != null)
                GameScreen.OnBack();
            else
                Finish();
        }

        /// <summary>
        /// Every Create method follows this pattern: make a new screen, attach handlers that assign
        /// the next screen to GameScreen, and return it unshown. The caller shows it by assigning
        /// GameScreen. The handlers capture this Game, so transitions go to the instance that made
        /// the screen.
        /// </summary>
        public Splash CreateSplash()
        {
            Splash screen = new Splash();
            screen.Closed += (s, e) => { GameScreen = CreateIntro(); };
            return screen;
        }

        public Intro CreateIntro()
        {
            Intro screen = new Intro();
            // GoToMenu builds a fresh Menu each time rather than reusing one.
            screen.SelectedMenu += (s, e) => GoToMenu();
            return screen;
        }

        /// <summary>
        /// The menu offers four exits. SelectedSplash restarts the flow from the splash, and
        /// SelectedNewGame always starts at level 1.
        /// </summary>
        public Menu CreateMenu()
        {
            Menu screen = new Menu();
            screen.SelectedSplash += (s, e) => { GameScreen = CreateSplash(); };
            // This handler does not reset triesRemaining or timeRemaining.
            screen.SelectedNewGame += (s, e) => { GameScreen = CreateLevel1_start(); };
            screen.SelectedOptions += (s, e) => { GameScreen = CreateOptions(); };
            screen.SelectedHelp += (s, e) => { GameScreen = CreateHelp(); };
            return screen;
        }

        public Options CreateOptions()
        {
            Options screen = new Options();
            screen.SelectedMenu += (s, e) => GoToMenu();
            return screen;
        }

        public Help CreateHelp()
        {
            Help screen = new Help();
            screen.SelectedMenu += (s, e) => GoToMenu();
            return screen;
        }

        /// <summary>
        /// Menu returns to the menu, and Play opens the level itself.
        /// </summary>
        public Level1_start CreateLevel1_start()
        {
            Level1_start screen = new Level1_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel1(); };
            return screen;
        }

        /// <summary>
        /// Success and Fail each lead to the level's own result screen.
        /// </summary>
        public Level1 CreateLevel1()
        {
            Level1 screen = new Level1();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel1_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel1_fail(); };
            return screen;
        }

        public Level1_success CreateLevel1_success()
        {
            Level1_success screen = new Level1_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) =>
            {
                // Decides whether an extra screen comes before the next level. With tries on and 3
                // left, the flow is Level1_extra, then Level2_start; with both options off it goes
                // straight to Level2_start.
                if (!IsExtraScreenAvailable)
                    GameScreen = CreateLevel2_start();
                else
                    GameScreen = CreateLevel1_extra();
            };
            return screen;
        }

        public Level1_extra CreateLevel1_extra()
        {
            Level1_extra screen = new Level1_extra();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) => { GameScreen = CreateLevel2_start(); };
            return screen;
        }

        public Level1_fail CreateLevel1_fail()
        {
            Level1_fail screen = new Level1_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            // Retry goes back to the level's start screen rather than straight into Level1.
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel1_start(); };
            return screen;
        }

        /// <summary>
        /// Levels 2 to 7 repeat the level 1 wiring, each success or extra screen pointing to the
        /// next level's start screen.
        /// </summary>
        public Level2_start CreateLevel2_start()
        {
            Level2_start screen = new Level2_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel2(); };
            return screen;
        }

        public Level2 CreateLevel2()
        {
            Level2 screen = new Level2();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel2_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel2_fail(); };
            return screen;
        }

        public Level2_success CreateLevel2_success()
        {
            Level2_success screen = new Level2_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) =>
            {
                if (!IsExtraScreenAvailable)
                    GameScreen = CreateLevel3_start();
                else
                    GameScreen = CreateLevel2_extra();
            };
            return screen;
        }

        public Level2_extra CreateLevel2_extra()
        {
            Level2_extra screen = new Level2_extra();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) => { GameScreen = CreateLevel3_start(); };
            return screen;
        }

        public Level2_fail CreateLevel2_fail()
        {
            Level2_fail screen = new Level2_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel2_start(); };
            return screen;
        }

        public Level3_start CreateLevel3_start()
        {
            Level3_start screen = new Level3_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel3(); };
            return screen;
        }

        public Level3 CreateLevel3()
        {
            Level3 screen = new Level3();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel3_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel3_fail(); };
            return screen;
        }

        public Level3_success CreateLevel3_success()
        {
            Level3_success screen = new Level3_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) =>
            {
                // The store prompt is always shown first, and because MessageBox.Show blocks, the
                // move to level 4 waits until it is dismissed.
                PromptBuyWindowsPhoneStore();

                if (IsTrial)
                    GoToMenu();
                else
                {
                    // Same extra-screen choice as other levels, reached here only because IsTrial
                    // is false.
                    if (!IsExtraScreenAvailable)
                        GameScreen = CreateLevel4_start();
                    else
                        GameScreen = CreateLevel3_extra();
                }
            };
            return screen;
        }

        public Level3_extra CreateLevel3_extra()
        {
            Level3_extra screen = new Level3_extra();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) => { GameScreen = CreateLevel4_start(); };
            return screen;
        }

        public Level3_fail CreateLevel3_fail()
        {
            Level3_fail screen = new Level3_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel3_start(); };
            return screen;
        }

        public Level4_start CreateLevel4_start()
        {
            Level4_start screen = new Level4_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel4(); };
            return screen;
        }

        public Level4 CreateLevel4()
        {
            Level4 screen = new Level4();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel4_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel4_fail(); };
            return screen;
        }

        public Level4_success CreateLevel4_success()
        {
            Level4_success screen = new Level4_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) =>
            {
                if (!IsExtraScreenAvailable)
                    GameScreen = CreateLevel5_start();
                else
                    GameScreen = CreateLevel4_extra();
            };
            return screen;
        }

        public Level4_extra CreateLevel4_extra()
        {
            Level4_extra screen = new Level4_extra();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) => { GameScreen = CreateLevel5_start(); };
            return screen;
        }

        public Level4_fail CreateLevel4_fail()
        {
            Level4_fail screen = new Level4_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel4_start(); };
            return screen;
        }

        public Level5_start CreateLevel5_start()
        {
            Level5_start screen = new Level5_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel5(); };
            return screen;
        }

        public Level5 CreateLevel5()
        {
            Level5 screen = new Level5();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel5_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel5_fail(); };
            return screen;
        }

        public Level5_success CreateLevel5_success()
        {
            Level5_success screen = new Level5_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) =>
            {
                if (!IsExtraScreenAvailable)
                    GameScreen = CreateLevel6_start();
                else
                    GameScreen = CreateLevel5_extra();
            };
            return screen;
        }

        public Level5_extra CreateLevel5_extra()
        {
            Level5_extra screen = new Level5_extra();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) => { GameScreen = CreateLevel6_start(); };
            return screen;
        }

        public Level5_fail CreateLevel5_fail()
        {
            Level5_fail screen = new Level5_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel5_start(); };
            return screen;
        }

        public Level6_start CreateLevel6_start()
        {
            Level6_start screen = new Level6_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel6(); };
            return screen;
        }

        public Level6 CreateLevel6()
        {
            Level6 screen = new Level6();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel6_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel6_fail(); };
            return screen;
        }

        public Level6_success CreateLevel6_success()
        {
            Level6_success screen = new Level6_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) =>
            {
                if (!IsExtraScreenAvailable)
                    GameScreen = CreateLevel7_start();
                else
                    GameScreen = CreateLevel6_extra();
            };
            return screen;
        }

        public Level6_extra CreateLevel6_extra()
        {
            Level6_extra screen = new Level6_extra();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) => { GameScreen = CreateLevel7_start(); };
            return screen;
        }

        public Level6_fail CreateLevel6_fail()
        {
            Level6_fail screen = new Level6_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel6_start(); };
            return screen;
        }

        public Level7_start CreateLevel7_start()
        {
            Level7_start screen = new Level7_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel7(); };
            return screen;
        }

        public Level7 CreateLevel7()
        {
            Level7 screen = new Level7();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel7_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel7_fail(); };
            return screen;
        }

        public Level7_success CreateLevel7_success()
        {
            Level7_success screen = new Level7_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) =>
            {
                if (!IsExtraScreenAvailable)
                    GameScreen = CreateLevel8_start();
                else
                    GameScreen = CreateLevel7_extra();
            };
            return screen;
        }

        public Level7_extra CreateLevel7_extra()
        {
            Level7_extra screen = new Level7_extra();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedNext += (s, e) => { GameScreen = CreateLevel8_start(); };
            return screen;
        }

        public Level7_fail CreateLevel7_fail()
        {
            Level7_fail screen = new Level7_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel7_start(); };
            return screen;
        }

        public Level8_start CreateLevel8_start()
        {
            Level8_start screen = new Level8_start();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedPlay += (s, e) => { GameScreen = CreateLevel8(); };
            return screen;
        }

        public Level8 CreateLevel8()
        {
            Level8 screen = new Level8();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.Success += (s, e) => { GameScreen = CreateLevel8_success(); };
            screen.Fail += (s, e) => { GameScreen = CreateLevel8_fail(); };
            return screen;
        }

        public Level8_success CreateLevel8_success()
        {
            Level8_success screen = new Level8_success();
            screen.SelectedMenu += (s, e) => GoToMenu();
            // The last level has no extra check and no extra screen; success goes straight to End.
            screen.SelectedNext += (s, e) => { GameScreen = CreateEnd(); };
            return screen;
        }

        public Level8_fail CreateLevel8_fail()
        {
            Level8_fail screen = new Level8_fail();
            screen.SelectedMenu += (s, e) => GoToMenu();
            screen.SelectedRetry += (s, e) => { GameScreen = CreateLevel8_start(); };
            return screen;
        }

        public End CreateEnd()
        {
            End screen = new End();
            // Runs two modal boxes in order, first the tip and then the Like prompt, before
            // returning to the menu.
            screen.SelectedMenu += (s, e) =>
            {
                MessageBox.Show("You can adjust difficulty at game Options", "Tip", MessageBoxButton.OK);

                PromptLikeFacebookPage();

                GoToMenu();
            };
            return screen;
        }

        /// <summary>
        /// A new Menu replaces the current screen, so the screen being left gets its Cleanup call.
        /// </summary>
        public void GoToMenu()
        {
            GameScreen = CreateMenu();
        }

        public void Options_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Case labels need the PROPERTY_ names to be constants. Other property names change
            // nothing here. For example, turning sounds off sets SFXVolume to 0.0, and turning
            // music on sets MusicVolume to 0.5.
            switch (e.PropertyName)
            {
                case COptions.PROPERTY_SOUNDS:
                    SFXVolume = options.IsSoundsOn ? SFX_ON_VOLUME : 0.0;
                    break;
                case COptions.PROPERTY_MUSIC:
                    MusicVolume = options.IsMusicOn ? MUSIC_ON_VOLUME : 0.0;
                    break;
            }
        }
    }
}
