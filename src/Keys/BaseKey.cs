/*
 * Base for every localization key. It joins the declaring type's name with an inner key name to
 * form a resource name, and it sends all localization through Culture.Instance. Types under the
 * Keys namespace get dotted names such as Window.WindowTitle. Other types get underscored names
 * with a few special rewrites. An optional OldResxKey chain redirects the lookup to the last key
 * in that chain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UwpToolUpgrader.Localization.Interfaces;

namespace UwpToolUpgrader.Localization.Keys
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class BaseKey : ILocalizationKey, IComparable
    {
        #region Properties

        /// <summary>
        /// Follows OldResxKey until it reaches a key without one; a key with no link returns
        /// itself. Culture builds resource names from this key, not from the original, so the chain
        /// must end.
        /// </summary>
        internal BaseKey LastLinkedKey
        {
            get
            {
                BaseKey linkedKey = this;
                while (linkedKey.OldResxKey != null)
                    linkedKey = linkedKey.OldResxKey;
                return linkedKey;
            }
        }

        internal static List<BaseKey> AllKeys
        {
            // Built on the first read and cached after that. Building it also replaces
            // AllKeysBase.OldKeysList and NewKeysList.
            get { return _allKeys ?? (_allKeys = AllKeysBase.CreateAllKeysInNamespace()); }
        }
        static private List<BaseKey> _allKeys = null;

        protected virtual string DebuggerDisplay => AutoLocalizationHelperKey().Replace('_', '.').TrimEnd('.');

        #endregion

        #region Constructor
        /// <summary>
        /// Inner constructor for BaseKey.
        /// </summary>
        /// <param name="key">The inner key name of the Key</param>
        /// <param name="oldResxKey">Return BaseKey with the name present in xml resource file.</param>
        public BaseKey(string key, BaseKey oldResxKey = null)
        {
            InnerKey = key;
            OldResxKey = oldResxKey;
        }
        #endregion

        #region IComparable
        public int CompareTo(object obj)
        {
            // Compares localized texts, not key names, so the order depends on the current culture
            // and view mode. A null argument compares as an empty string.
            string objString = obj != null ? obj.ToString() : string.Empty;
            return ToString().CompareTo(objString);
        }
        #endregion

        #region ILocalizationKey
        public string InnerKey { get; protected set; }
        public virtual string FullKey => LocalizationHelperKey();

        // This must  be before any static key in derived keys
        public static readonly EmptyKey Empty = new EmptyKey();
        #endregion

        /// <summary>
        /// Null ends the chain that LastLinkedKey follows. ResxChecker groups keys by this link.
        /// </summary>
        [Obsolete]
        internal BaseKey OldResxKey;

        #region Overrides

        public static implicit operator string(BaseKey key)
        {
            // A null key converts to an empty string instead of throwing.
            return key == null ? string.Empty : key.Localize();
        }

        public override string ToString()
        {
            return Localize();
        }

        public virtual string Localize(System.Globalization.CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeKey(this, culture);
        }

        public virtual string LocalizeTooltip(System.Globalization.CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeTooltip(this, culture);
        }

        public virtual string LocalizeSymbol(System.Globalization.CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeSymbol(this, culture);
        }

        public virtual string LocalizeWithPostfix(string postfix, System.Globalization.CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeWithPostfix(this, postfix, culture);
        }

        #endregion

        #region Localization strings

        internal string LocalizationHelperKey()
        {
            int backIndex;
            // object.ToString gives the runtime type's full name. Trace for Window.Key:
            // UwpToolUpgrader.Localization.Keys.Window+Key loses three leading segments and
            // becomes Window+Key. Cutting at the last '+' leaves Window, and adding the inner key
            // gives Window.WindowTitle. Deeper nesting such as A+B+Key yields A.B.<inner>.
            string helperKey = base.ToString();
            for (int i = 0; i < 3; i++)
            {
                backIndex = helperKey.IndexOf('.') + 1;
                if (backIndex > 0)
                    helperKey = helperKey.Substring(backIndex);
            }
            backIndex = helperKey.LastIndexOf('+');
            if (backIndex > 0)
                helperKey = helperKey.Substring(0, backIndex);

            helperKey = helperKey.Replace('+', '.');
            helperKey = helperKey + '.' + InnerKey;
            return helperKey;
        }

        internal string OldLocalizationHelperKey()
        {
            string helperKey = LocalizationHelperKey();
            // Turns Window.WindowTitle into Window_WindowTitle before the special rewrites are
            // applied.
            return CheckForSpecialKeys(helperKey.Replace('.', '_').Replace('+', '_'));
        }

        internal string AutoLocalizationHelperKey()
        {
            if (base.ToString().StartsWith(nameof(UwpToolUpgrader) + ".Localization.Keys"))
                return LocalizationHelperKey();
            else
                return OldLocalizationHelperKey();
        }

        static string CheckForSpecialKeys(string helperKey)
        {
            string[] keysToRemove = new string[]
            {
                "_ResponseFactoryCmd_",
            };

            foreach (var item in keysToRemove)
            {
                if (helperKey.Contains(item))
                {
                    // Only the first listed fragment found is collapsed to a single underscore.
                    helperKey = helperKey.Replace(item, "_");
                    break;
                }
            }

            if (helperKey.StartsWith("Task_Creating_"))
                helperKey = helperKey.Remove(13, 1);

            return helperKey;
        }
        #endregion
    }
}
