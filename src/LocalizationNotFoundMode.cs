using System.Resources;

namespace UwpToolUpgrader.Localization
{
    public enum LocalizationNotFoundMode
    {
        /// <summary>
        /// localized text not found. Default to en-us , if en-us not found default to en-us v1.0.0.0, and show message box
        /// </summary>
        FallbackToEnglish = 0,
        /// <summary>
        /// Same as FallbackToEnglish without the message box
        /// </summary>
        SilentFallbackToEnglish = 1,
        /// <summary>
        /// Value 2. Default is an alias for SilentFallbackToEnglish, so both share value 1 and
        /// compare equal.
        /// </summary>
        ShowNotAvailableMsg = 2,
        /// <summary>
        /// Default
        /// </summary>
        Default = SilentFallbackToEnglish
    }
}
