using System;
using System.Windows.Data;

namespace UwpToolUpgrader.Localization.LanguageExtensions
{
    /// <summary>
    /// Short hand class for LocalizedString Usage in XAML.
    /// </summary>
    public class LocExtension : Binding
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public LocExtension(String name)
            : base("[" + name + "]")
        {
            // The path "[name]" reads Culture.Instance's indexer; OneWay means the target never
            // writes back.
            Mode = BindingMode.OneWay;
            Source = Culture.Instance;
        }
    }
}
