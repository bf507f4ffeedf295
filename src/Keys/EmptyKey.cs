/*
 * The shared placeholder key BaseKey.Empty; each of its Localize overrides returns an empty string
 * without calling Culture.
 */
using System.Globalization;

namespace UwpToolUpgrader.Localization.Keys
{
    public class EmptyKey : BaseKey
    {
        public EmptyKey() : base(string.Empty)
        {
            // FullKey below returns InnerKey directly, skipping the type-name derivation.
            // Overwriting InnerKey here makes FullKey the literal BaseKey.Empty that the Culture
            // indexer matches.
            InnerKey = "BaseKey.Empty";
        }

        public override string FullKey { get { return InnerKey; } }

        protected override string DebuggerDisplay { get { return FullKey; } }

        public override string Localize(CultureInfo culture = null)
        {
            return string.Empty;
        }

        public override string LocalizeTooltip(CultureInfo culture = null)
        {
            return string.Empty;
        }

        public override string LocalizeSymbol(CultureInfo culture = null)
        {
            return string.Empty;
        }

        public override string LocalizeWithPostfix(string postfix, CultureInfo culture = null)
        {
            return string.Empty;
        }
    }
}
