using System;

namespace UwpToolUpgrader.Localization
{
    /// <summary>
    /// The names are supposed to be constant, since the are used a lot as keys in dictionaries and elsewhere.
    /// If really needed, they can be changed, just know what you are doing.
    /// </summary>
    public static class SystemLanguage
    {
        // !!!!IMPORTANT!!!!
        // The name must be equal to the name of the resource subfolder

        public const String Default = "Default";
        /// <summary>
        /// Each value must match a resource subfolder name exactly. Renaming one breaks the folder
        /// lookup and every dictionary entry keyed by it.
        /// </summary>
        public const String English = "English";
        public const String Deutsch = "Deutsch";
        public const String Italiano = "Italiano";
        public const String Francais = "Francais";
        public const String Nederlands = "Nederlands";
        public const String Espanol = "Espanol";
        public const String Dansk = "Dansk";
        public const String Svensk = "Svensk";
        public const String Suomi = "Suomi";
        public const String Norsk = "Norsk";
        public const String Greek = "Greek";
        public const String Russian = "Russian";
        public const String Polish = "Polish";
        /// <summary>
        /// Dutch and Nederlands are separate constants, so they name separate subfolders and
        /// separate keys.
        /// </summary>
        public const String Dutch = "Dutch";
        public const String Persian = "Persian";
        public const String TraditionalChinese = "TraditionalChinese";
        public const String SimplifiedChinese = "SimplifiedChinese";
        public const String Portuguese = "Portuguese";
        public const String Slovak = "Slovak";
        public const String Czech = "Czech";
    }
}
