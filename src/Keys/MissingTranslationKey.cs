/*
 * Stands in for an unknown key. Building one logs a warning and sets its output to the missing-key
 * text.
 */
namespace UwpToolUpgrader.Localization.Keys
{
    public class MissingTranslationKey : BaseStringKey
    {
        public MissingTranslationKey(string key) : base(key)
        {
            MyResourceManager.LogMissingKeyError(key);
            OutputString = MyResourceManager.MissingKeyString + key;
        }
    }
}
