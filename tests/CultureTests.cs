/*
 * Tests the shared Culture.Instance singleton, which is why test parallelization is turned off for
 * the assembly. The test class is its own TraceListener, collecting warning messages, and
 * subscribes to PropertyChanged to record changed property names. The constructor resets before
 * subscribing, so the reset's own notifications never reach Changes. Dispose unsubscribes and then
 * resets again for the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UwpToolUpgrader.Localization;
using UwpToolUpgrader.Localization.Keys;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UwpToolUpgrader.Localization.Tests
{
    /// <summary>
    /// Each test starts and ends with Culture.Instance in en-US and its defaults, and records its trace warnings.
    /// </summary>
    public class CultureTests : TraceListener, IDisposable
    {
        /// <summary>
        /// Messages of warning-level trace events only; tests check its count to tell whether a
        /// missing translation was reported.
        /// </summary>
        private readonly List<string> Warnings = new List<string>();
        /// <summary>
        /// Property names from PropertyChanged in order; a language change shows up as
        /// string.Empty, the name meaning all properties.
        /// </summary>
        private readonly List<string> Changes = new List<string>();

        public CultureTests()
        {
            Reset();
            Trace.Listeners.Add(this);
            Culture.Instance.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => Changes.Add(e.PropertyName);

        private static void Reset()
        {
            Culture.Instance.ChangeLanguage("en-US");
            Culture.Instance.ViewMode = ViewMode.Default;
            Culture.Instance.LocalizationNotFoundMode = LocalizationNotFoundMode.SilentFallbackToEnglish;
        }

        /// <summary>
        /// Because the class lists IDisposable again, this public method, hiding the one inherited
        /// from TraceListener, is the one the test runner calls when a test ends.
        /// </summary>
        public new void Dispose()
        {
            Culture.Instance.PropertyChanged -= OnPropertyChanged;
            Trace.Listeners.Remove(this);
            Reset();
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            if (eventType == TraceEventType.Warning)
                Warnings.Add(message);
        }

        /// <summary>
        /// Write and WriteLine are abstract in TraceListener; empty bodies drop all trace output
        /// other than warning events.
        /// </summary>
        public override void Write(string message) { }
        public override void WriteLine(string message) { }

        [Fact]
        public void LocalizesKeyInCurrentCulture()
        {
            Assert.Equal("UWP Tool Upgrader", Window.WindowTitle.Localize());
            Assert.Equal("Download", (string)Window.Download);
            Assert.Equal("Download", Window.Download.ToString());
            Assert.Equal("The file is corrupted." + Environment.NewLine + "It can't be saved.", Application.UserMessages.Errors.File.FileCorruptedCantBeSaved.Localize());
        }

        [Fact]
        public void NewKeyLinkedToOldKeyLocalizesThroughIt()
        {
            // A key built on an old key reads the old key's text, and in OldKeys mode shows the
            // old key's name with underscores, Window_Download.
            var key = new Window.Key("Renamed", Window.Download);

            Assert.Equal("Download", key.Localize());
            Culture.Instance.ViewMode = ViewMode.OldKeys;
            Assert.Equal("Window_Download", key.Localize());
        }

        [Fact]
        public void ChangeLanguageSwitchesResourcesAndNotifiesOnce()
        {
            Culture.Instance.ChangeLanguage("de-DE");
            // The second call names the language already set and must not notify again, so Changes
            // holds exactly one empty name.
            Culture.Instance.ChangeLanguage("de-DE");

            Assert.Equal("Herunterladen", Window.Download.Localize());
            Assert.Equal(new[] { string.Empty }, Changes);
        }

        /// <summary>
        /// de-DE has no _tltp entry for Download: silent fallback gives the English text without a
        /// warning, FallbackToEnglish gives it with one, and ShowNotAvailableMsg gives German
        /// not-available text naming key and postfix.
        /// </summary>
        [Theory]
        [InlineData(LocalizationNotFoundMode.SilentFallbackToEnglish, "Download the tool", false)]
        [InlineData(LocalizationNotFoundMode.FallbackToEnglish, "Download the tool", true)]
        [InlineData(LocalizationNotFoundMode.ShowNotAvailableMsg, "Keine Lokalisierung verfügbar für: Window.Download_tltp", true)]
        public void MissingTranslationFollowsMode(LocalizationNotFoundMode mode, string expected, bool warns)
        {
            Culture.Instance.ChangeLanguage("de-DE");
            Culture.Instance.LocalizationNotFoundMode = mode;

            Assert.Equal(expected, Window.Download.LocalizeTooltip());
            Assert.Equal(warns, Warnings.Count > 0);
        }

        [Fact]
        public void MissingEverywhereGivesNotAvailableText()
        {
            // No language has a _Symbol entry, so the not-available text comes in the current
            // language, with one warning.
            Assert.Equal("No localization available for: Window.Download_Symbol", Window.Download.LocalizeSymbol());
            Assert.Single(Warnings);

            Culture.Instance.ChangeLanguage("de-DE");
            Assert.Equal("Keine Lokalisierung verfügbar für: Window.Download_Symbol", Window.Download.LocalizeSymbol());
        }

        [Fact]
        public void IndexerFindsKeyByName()
        {
            // The indexer takes a full key, ignores everything up to a colon, and answers an
            // unknown key with the not-available text.
            Assert.Equal("Download", Culture.Instance["Window.Download"]);
            Assert.Equal("Download", Culture.Instance["Section:Window.Download"]);
            Assert.Equal("No localization available for: Window.Nope", Culture.Instance["Window.Nope"]);
        }

        [Fact]
        public void PostfixVariantsReadTheirOwnEntries()
        {
            Assert.Equal("Download the tool", Window.Download.LocalizeTooltip());
            Assert.Equal("Download the tool", Window.Download.LocalizeWithPostfix("_tltp"));
        }

        [Fact]
        public void ViewModesShowKeysAndNotify()
        {
            var key = Application.UserMessages.Errors.File.NotFound;

            // FullKeys shows the whole key, LastPart its last two dot-separated parts, OldKeys the
            // key with underscores; the four assignments give four notifications.
            Culture.Instance.ViewMode = ViewMode.FullKeys;
            Assert.Equal("Application.UserMessages.Errors.File.NotFound", key.Localize());
            Culture.Instance.ViewMode = ViewMode.LastPart;
            Assert.Equal("File.NotFound", key.Localize());
            Assert.Equal("Window.Download", Window.Download.Localize());
            Culture.Instance.ViewMode = ViewMode.OldKeys;
            Assert.Equal("Application_UserMessages_Errors_File_NotFound", key.Localize());
            Culture.Instance.ViewMode = ViewMode.Default;
            Assert.Equal("File not found", key.Localize());
            Assert.Equal(4, Changes.Count);
        }

        [Fact]
        public void KeyCollectionsHoldTheirClassOnly()
        {
            // Window declares 16 keys and its AllKeys holds only those; Search returns the very
            // instance declared on the class.
            Assert.Equal(16, System.Linq.Enumerable.Count(Window.AllKeys));
            Assert.All(Window.AllKeys, k => Assert.StartsWith("Window.", k.FullKey));
            Assert.Same(Application.UserMessages.Errors.Error, Application.UserMessages.Errors.AllKeys.Search("Error"));
        }

        [Fact]
        public void SearchOfUnknownNameGivesMissingKey()
        {
            // An unknown name yields a MissingTranslationKey whose text names the full key, plus
            // one warning.
            BaseKey key = Window.AllKeys.Search("Nope");

            Assert.IsType<MissingTranslationKey>(key);
            Assert.Equal("Missing localization key: Window.Nope", key.Localize());
            Assert.Single(Warnings);
        }

        [Fact]
        public void LiteralAndEmptyKeysIgnoreResources()
        {
            // A StringKey with a text returns it whatever the culture or postfix; without one it
            // returns its key name, while Empty or a null key gives an empty string.
            var literal = new Window.StringKey("a", "Literal");
            Culture.Instance.ChangeLanguage("de-DE");

            Assert.Equal(new[] { "Literal", "Literal", "Literal", "Literal" }, new[] { literal.Localize(), literal.ToString(), literal.LocalizeTooltip(), literal.LocalizeWithPostfix("_x") });
            Assert.Equal("a", new Window.StringKey("a").Localize());
            Assert.Equal(string.Empty, BaseKey.Empty.Localize());
            Assert.Equal(string.Empty, BaseKey.Empty.LocalizeSymbol());
            Assert.Equal(string.Empty, (string)(BaseKey)null);
        }
    }
}
