using System.ComponentModel;
using System.Globalization;
using System.Linq;
using UwpToolUpgrader.Localization.Keys;

namespace UwpToolUpgrader.Localization
{
    /// <summary>
    /// Wrapper class for current culture, automatically inject localized strings into GUI windows.
    /// </summary>
    /// <example>
    /// sample usage in a window constructor:
    /// DataContext = Localization.Culture.Instance;
    ///
    /// sample using from xaml to get a localized key:
    /// {Binding [MainMenu:MenuFile], Mode=OneWay}
    ///
    /// change the current language:
    /// Localization.Culture.Instance.ChangeLanguage("en-US");
    /// </example>
    public class Culture : INotifyPropertyChanged
    {
        /// <summary>
        /// Captured when the singleton is built in the static constructor. Later changes to the
        /// thread culture don't reach it; ChangeLanguage sets both.
        /// </summary>
        private CultureInfo _currentCulture = CultureInfo.CurrentCulture;
        private ViewMode _viewMode;
        private LocalizationNotFoundMode _localizationNotFoundMode;
        private static readonly Culture _instance;
        public static Culture Instance { get { return _instance; } }

        internal static MyResourceManager ResourceManager { get; }

        #region Constructor

        private Culture()
        {
            _viewMode = ViewMode.Default;
            _localizationNotFoundMode = LocalizationNotFoundMode.SilentFallbackToEnglish;
        }

        /// <summary>
        /// The instance is created before ResourceManager, so the private constructor must not use
        /// ResourceManager.
        /// </summary>
        static Culture()
        {
            _instance = new Culture();
            ResourceManager = new MyResourceManager();
        }

        #endregion

        #region Event handling

        // The PropertyChanged event is a method which is needed to inform other interested parts of the
        // application, that the state of one variable has been changed.
        // In order to interact with the system when changing the language, we use this event.
        // Necessary to implement the interface INotifyPropertyChanged.
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyLanguageChange()
        {
            // An empty property name tells bindings that every property changed, which refreshes
            // the indexer bindings in XAML.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indexer to get any key by its full name.
        /// </summary>
        /// <example>Culture.Instance["Window.WindowTitle"]</example>
        public string this[string key]
        {
            get
            {
                // To ensure backward compatibility with older xaml keys set e.g. Section:Key
                key = key.Substring(key.IndexOf(':') + 1);

                // A key without ':' gives IndexOf -1, so the whole key is kept;
                // "MainMenu:MenuFile" becomes "MenuFile". The search is linear over all keys, and
                // the first FullKey match wins.
                BaseKey keyFound = BaseKey.AllKeys.FirstOrDefault(x => x.FullKey == key);
                if (keyFound == null)
                    return ResourceManager.MissingTranslationString + key;

                return Instance.LocalizeKey(keyFound);
            }
        }

        /// <summary>
        /// Any exception from the resource lookup turns into null, so a missing string can't throw
        /// into a binding. With no culture given, this wrapper's culture is used, not the thread's.
        /// </summary>
        private string InnerLocalizeKey(string key, CultureInfo culture = null)
        {
            try
            {
                return ResourceManager.GetString(key, culture ?? CurrentCulture);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public string LocalizeKey(BaseKey key, CultureInfo culture = null)
        {
            switch (ViewMode)
            {
                case ViewMode.FullKeys:
                    return key.FullKey;
                // Keeps the last two dot segments: for "A.B.C" the searches find 3 and then 1,
                // giving "B.C". With one dot the second search returns -1 and the whole key stays.
                // FullKey needs at least one dot here.
                case ViewMode.LastPart:
                    string keyStr = key.FullKey;
                    int startIndex = keyStr.Length;
                    for (int i = 0; i < 2; i++)
                            startIndex = keyStr.LastIndexOf('.', startIndex - 1);
                    if (startIndex > 0)
                            keyStr = keyStr.Substring(startIndex + 1);
                    return keyStr;
                case ViewMode.OldKeys:
                    // Shows the resource name that the end of the OldResxKey chain would use, with
                    // dots turned into underscores.
                    return key.LastLinkedKey.FullKey.Replace('.', '_');
                case ViewMode.Default:
                default:
                    {
                        // String keys and Empty are answered before any resource lookup. Both
                        // checks are needed because EmptyKey isn't a BaseStringKey.
                        BaseStringKey baseStringKey = key as BaseStringKey;
                        if (baseStringKey != null)
                            return baseStringKey.OutputString;
                        if (key == BaseKey.Empty)
                            return string.Empty;
                        string helperKey = key.LastLinkedKey.AutoLocalizationHelperKey();
                        return InnerLocalizeKey(helperKey, culture);
                    }
            }
        }

        public string LocalizeTooltip(BaseKey key, CultureInfo culture = null)
        {
            return LocalizeWithPostfix(key, "_tltp", culture);
        }

        public string LocalizeSymbol(BaseKey key, CultureInfo culture = null)
        {
            return LocalizeWithPostfix(key, "_Symbol", culture);
        }

        /// <summary>
        /// Ignores ViewMode. BaseStringKey and EmptyKey override the BaseKey methods that call
        /// this, so calls through them never get here.
        /// </summary>
        public string LocalizeWithPostfix(BaseKey key, string postfix, CultureInfo culture = null)
        {
            string helperKey = key.LastLinkedKey.AutoLocalizationHelperKey() + postfix;
            return InnerLocalizeKey(helperKey, culture);
        }

        public ViewMode ViewMode
        {
            get { return _viewMode; }
            set
            {
                // Notifies only on a real change, since every notification refreshes all bound
                // strings.
                if (_viewMode != value)
                {
                    _viewMode = value;
                    NotifyLanguageChange();
                }
            }
        }

        public LocalizationNotFoundMode LocalizationNotFoundMode
        {
            get { return _localizationNotFoundMode; }
            set
            {
                if (_localizationNotFoundMode != value)
                {
                    _localizationNotFoundMode = value;
                    NotifyLanguageChange();
                }
            }
        }

        /// <summary>
        /// Returns the current culture.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get { return _currentCulture; }
            internal set
            {
                // Check, if the new language differs from the old one.
                if (!_currentCulture.Equals(value))
                {
                    _currentCulture = value;
                    NotifyLanguageChange();
                }
            }
        }

        #endregion

        /// <summary>
        /// Change the app language
        /// </summary>
        /// <param name="newLanguage">Language, e.g. "en-US"</param>
        public void ChangeLanguage(string newLanguage)
        {
            // An unknown name throws here before any state changes. The thread cultures are set
            // before CurrentCulture, so handlers of the change event already run under the new
            // culture. Only the calling thread is switched.
            CultureInfo ci = new CultureInfo(newLanguage);
            if (ci != null && !ci.Equals(CurrentCulture))
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                CurrentCulture = ci;
            }
        }
    }
}
