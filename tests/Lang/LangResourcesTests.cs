/*
 * Checks that localized strings still resolve when the UI culture is Japanese, and that no
 * resource entry is blank. Each culture-dependent lookup runs through UnderCulture, which swaps
 * the thread's UI culture around a delegate and restores it afterwards. The last test skips
 * culture switching: it reads the invariant resource set directly, and it reads the designer
 * class's static string properties through reflection.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Com.Ralvirix.Obdavia.Lang.Properties;
using Xunit;

namespace MediaManagementTool.Tests.Lang
{
    /// <summary>
    /// Only the neutral culture ships, so any UI culture falls back to the English strings.
    /// </summary>
    public class LangResourcesTests
    {
        /// <summary>
        /// Runs the lookup on the calling thread while its UI culture is set to the given name,
        /// then returns the lookup's result. The lookup is passed as a delegate so that it is
        /// evaluated after the swap, while the temporary culture is in effect.
        /// </summary>
        private static T UnderCulture<T>(string culture, Func<T> lookup)
        {
            var saved = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                return lookup();
            }
            finally
            {
                // Restoring in finally means a throwing lookup or a bad culture name does not
                // leave Japanese as the UI culture for later tests on the same thread.
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void Designer_property_falls_back_to_the_neutral_text_under_japanese()
        {
            Assert.Equal("Media Management Tool", UnderCulture("ja-JP", () => Resources.MainScreenTitle));
            // One of the five properties added for A2JamReductionViewModel.
            Assert.Equal("Paper feed mode", UnderCulture("ja-JP", () => Resources.obdavia_advanced_setting_item_0096));
        }

        [Fact]
        public void Literal_dialog_key_resolves_and_formats_under_japanese()
        {
            // DialogService.formatMessage does string.Format(ResourceManager.GetString(key), args).
            Assert.Equal("A system error occurred.",
                UnderCulture("ja-JP", () => string.Format(Resources.ResourceManager.GetString("MSG_0130_SystemError"))));
            // Passing one argument requires the resource's placeholders to use only index 0; a
            // higher index would make string.Format throw.
            var withArg = UnderCulture("ja-JP", () =>
                string.Format(Resources.ResourceManager.GetString("MSG_163_SyncFailedForMediaLimit"), 3));
            // Only the substituted number is checked, so the surrounding wording can change
            // without breaking the test.
            Assert.Contains("3", withArg);
        }

        [Fact]
        public void Every_resource_and_every_designer_property_is_non_empty()
        {
            // The arguments are createIfNotExists true and tryParents false, so only the invariant
            // set is read, with no fallback chain.
            var set = Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, false);
            var entries = set.Cast<DictionaryEntry>().ToList();
            Assert.NotEmpty(entries);
            // A non-string value becomes null through the cast and fails. The entry's key is the
            // failure message, so the failure names the offending resource.
            Assert.All(entries, e => Assert.False(string.IsNullOrWhiteSpace(e.Value as string), (string)e.Key));

            var properties = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string));
            // This check is looser than the one above: whitespace-only text passes, and only null
            // or empty fails.
            Assert.All(properties, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
        }
    }
}
