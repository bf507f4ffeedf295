/*
 * Reads localized strings from the Localizations resources of this assembly and decides what to
 * return when a culture lacks a string. GetString first tries the set for the exact culture. On a
 * miss it falls back according to Culture.Instance.LocalizationNotFoundMode. It then turns {nl}
 * markers into line breaks, and the static helpers write warnings through Trace.
 */
using System;
using System.Globalization;
using System.Resources;
using UwpToolUpgrader.Localization.Keys;

namespace UwpToolUpgrader.Localization
{
    internal class MyResourceManager : ResourceManager
    {
        public MyResourceManager() : base("UwpToolUpgrader.Localization.Localizations", typeof(MyResourceManager).Assembly) { }

        public override string GetString(string key, CultureInfo culture)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            
            // The base lookup uses the usual parent-culture fallback. Its result is kept as the
            // fallback text passed to ManageMissingTranslation.
            string strEng = base.GetString(key, culture);
            string str = GetCultureString(key, culture);
            if (str == null)
                str = ManageMissingTranslation(key, strEng, culture, Culture.Instance.LocalizationNotFoundMode);

            if (str != null)
                str = str.Replace("{nl}", Environment.NewLine);

            return str;
        }

        #region Culture functions and constructor calls

        protected string GetCultureString(string key, CultureInfo culture)
        {
            string str = null;
            const bool createIfNotExists = false;
            const bool tryParents = false;
            // No loading and no parent cultures: only a set already held for this exact culture
            // counts, otherwise null.
            ResourceSet resourceSet = GetResourceSet(culture, createIfNotExists, tryParents);
            if (resourceSet != null)
                str = resourceSet.GetString(key, IgnoreCase);
            return str;
        }

        private string ManageMissingTranslation(string key, string strEng, CultureInfo culture, LocalizationNotFoundMode notFoundMode)
        {
            // Tests the app's current culture, not the culture argument. Under en-US a miss always
            // shows the not-available message.
            if (Culture.Instance.CurrentCulture.Name.Equals("En-US", StringComparison.InvariantCultureIgnoreCase))
                notFoundMode = LocalizationNotFoundMode.ShowNotAvailableMsg;

            switch (notFoundMode)
            {
                case LocalizationNotFoundMode.ShowNotAvailableMsg:
                    LogMissingTranslationError(key, culture);
                    return MissingTranslationString + key;
                case LocalizationNotFoundMode.SilentFallbackToEnglish:
                case LocalizationNotFoundMode.FallbackToEnglish:
                    if (Culture.Instance.LocalizationNotFoundMode != LocalizationNotFoundMode.SilentFallbackToEnglish)
                        LogFallbackTranslationError(key);
                    // If the fallback text is also null, the recursive call takes the
                    // ShowNotAvailableMsg branch and returns the message, so the recursion ends
                    // after one step.
                    return strEng ?? ManageMissingTranslation(key, strEng, new CultureInfo("En-US"), LocalizationNotFoundMode.ShowNotAvailableMsg);
            }
            // Modes other than the three handled above give null, which GetString passes on
            // unchanged.
            return null;
        }

        #endregion

        #region User messages

        public static void LogMissingTranslationError(string keyStr, CultureInfo culture = null)
        {
            if (!string.IsNullOrEmpty(keyStr))
            {
                if (keyStr.StartsWith("SignalModalities_"))
                    return;

                culture = culture ?? Culture.Instance.CurrentCulture;
                System.Diagnostics.Trace.TraceWarning($"No localization available for: {keyStr} ({culture.Name})");
            }
        }

        public static void LogFallbackTranslationError(string keyStr)
        {
            if (!string.IsNullOrEmpty(keyStr))
            {
                if (keyStr.StartsWith("SignalModalities_"))
                    return;

                System.Diagnostics.Trace.TraceWarning("Localization fallback to English for: " + keyStr);
            }
        }

        public string MissingTranslationString
        {
            get
            {
                // GetCultureString is used instead of GetString, so a missing message key cannot
                // re-enter ManageMissingTranslation, which itself reads this property.
                string missingTransStr = GetCultureString(Application.UserMessages.MissingTranslation.FullKey, Culture.Instance.CurrentCulture);
                // Trimmed and followed by exactly one space so the key can be appended directly.
                return (missingTransStr ?? "No localization available for:").Trim() + " ";
            }
        }

        public static void LogMissingKeyError(string keyStr)
        {
            System.Diagnostics.Trace.TraceWarning(MissingKeyString + keyStr);
        }

        public static string MissingKeyString
        {
            get
            {
                return "Missing localization key: ";
            }
        }

        #endregion
    }
}
