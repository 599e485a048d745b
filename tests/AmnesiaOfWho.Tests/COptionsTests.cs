/*
 * Checks that a new COptions starts at its defaults, that setting each of the six switches through
 * IOptions to a new value raises PropertyChanged once under that switch's name, that setting the
 * same value again raises nothing, and that SetDefaults restores every switch without raising.
 */
using System;
using System.Collections.Generic;
using AmnesiaOfWho.Models;
using Xunit;

namespace AmnesiaOfWho.Tests
{
    public class COptionsTests
    {
        // The rules that the Options screen and Game.Options_PropertyChanged rest on
        [Fact]
        public void OptionsStartAtDefaultsAndRaiseChangesOnceUnderTheirPropertyNames()
        {
            COptions options = new COptions();
            AssertDefaults(options);

            List<String> raised = new List<String>();
            options.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            IOptions settable = options;
            // The setters and getters go through the IOptions view, so the interface members are
            // what the loop tests.
            var setters = new (String Name, Action<Boolean> Set, Func<Boolean> Get)[]
            {
                (COptions.PROPERTY_SOUNDS, v => settable.IsSoundsOn = v, () => settable.IsSoundsOn),
                (COptions.PROPERTY_MUSIC, v => settable.IsMusicOn = v, () => settable.IsMusicOn),
                (COptions.PROPERTY_PEEK, v => settable.IsPeekOn = v, () => settable.IsPeekOn),
                (COptions.PROPERTY_TRIES, v => settable.IsTriesOn = v, () => settable.IsTriesOn),
                (COptions.PROPERTY_TIME, v => settable.IsTimeOn = v, () => settable.IsTimeOn),
                (COptions.PROPERTY_SHUFFLE, v => settable.IsShuffleOn = v, () => settable.IsShuffleOn),
            };
            foreach (var option in setters)
            {
                // The inverse of the current value is always a real change, whichever default the
                // switch has.
                Boolean changed = !option.Get();
                raised.Clear();
                option.Set(changed);
                Assert.Equal(new[] { option.Name }, raised);
                Assert.Equal(changed, option.Get());

                // Setting the same value a second time must stay silent.
                raised.Clear();
                option.Set(changed);
                Assert.Empty(raised);
            }
            // Game switches on these names
            Assert.Equal("IsSoundsOn", COptions.PROPERTY_SOUNDS);
            Assert.Equal("IsMusicOn", COptions.PROPERTY_MUSIC);

            // After the loop every switch differs from its default, so this shows that SetDefaults
            // resets all six yet raises no event.
            raised.Clear();
            options.SetDefaults();
            Assert.Empty(raised);
            AssertDefaults(options);
        }

        private static void AssertDefaults(COptions options)
        {
            Assert.Equal(COptions.DEFAULT_OPTION_SOUNDS, options.IsSoundsOn);
            Assert.Equal(COptions.DEFAULT_OPTION_MUSIC, options.IsMusicOn);
            Assert.Equal(COptions.DEFAULT_OPTION_PEEK, options.IsPeekOn);
            Assert.Equal(COptions.DEFAULT_OPTION_TRIES, options.IsTriesOn);
            Assert.Equal(COptions.DEFAULT_OPTION_TIME, options.IsTimeOn);
            Assert.Equal(COptions.DEFAULT_OPTION_SHUFFLE, options.IsShuffleOn);
        }
    }
}
