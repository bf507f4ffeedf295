/*
 * A key that carries its own fixed text. Every Localize variant returns that text unchanged, with
 * no resource lookup, whatever the culture or postfix.
 */
using System.Globalization;

namespace UwpToolUpgrader.Localization.Keys
{
    public class BaseStringKey : BaseKey
    {
        public BaseStringKey(string key, string str = null) : base(key)
        {
            // Without explicit text, the inner key name itself becomes the output.
            OutputString = str ?? InnerKey;
        }
        public string OutputString { get; protected set; }

        /// <summary>
        /// Lets a plain string literal initialize a field of this type.
        /// </summary>
        public static implicit operator BaseStringKey(string key)
        {
            return new BaseStringKey(key);
        }


        #region BaseKey overrides
        public override string Localize(CultureInfo culture = null)
        {
            return OutputString;
        }

        public override string LocalizeTooltip(CultureInfo culture = null)
        {
            return OutputString;
        }

        public override string LocalizeSymbol(CultureInfo culture = null)
        {
            return OutputString;
        }

        public override string LocalizeWithPostfix(string postfix, CultureInfo culture = null)
        {
            return OutputString;
        }
        #endregion
    }
}
