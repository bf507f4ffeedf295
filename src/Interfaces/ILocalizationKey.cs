/*
 * Contract for a comparable localization key giving its text, tooltip, symbol or postfixed text;
 * each culture parameter defaults to null.
 */
using System;
using System.Globalization;

namespace UwpToolUpgrader.Localization.Interfaces
{
    public interface ILocalizationKey : IComparable
    {
        String Localize(CultureInfo culture = null);

        String LocalizeTooltip(CultureInfo culture = null);

        String LocalizeSymbol(CultureInfo culture = null);

        String LocalizeWithPostfix(String postfix, CultureInfo culture = null);
    }
}
