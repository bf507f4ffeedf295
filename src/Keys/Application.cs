/*
 * Declares typed localization keys for application messages, grouped by nesting: UserMessages
 * holds Errors (which holds File), Infos, Questions and Warnings. Each group defines its own Key,
 * StringKey and AllKey classes, so a field typed Errors.Key cannot take an Infos.Key. Key fields
 * are created from string literals through their group's implicit conversion, and each group ends
 * with an AllKeys instance declared after its keys. In every field here the literal equals the
 * field name.
 */
namespace UwpToolUpgrader.Localization.Keys
{
    /// <summary>
    /// Application holds no fields of its own; it only contains UserMessages.
    /// </summary>
    public static class Application
    {
        public static class UserMessages
        {
            /// <summary>
            /// The literal becomes a Key through the implicit operator, which passes only the
            /// string, so oldResxKey stays null.
            /// </summary>
            public static readonly UserMessages.Key MissingTranslation = "MissingTranslation";
            public static readonly UserMessages.Key UninstallTerminated = "UninstallTerminated";

            /// <summary>
            /// Static field initializers run in textual order, so the keys above are already
            /// assigned when this AllKey is constructed; moving AllKeys above them would construct
            /// it while they are still null.
            /// </summary>
            public static readonly UserMessages.AllKey AllKeys = new UserMessages.AllKey();

            public static class Errors
            {
                public static readonly Errors.Key NoConnectionServer = "NoConnectionServer";
                public static readonly Errors.Key Error = "Error";
                public static readonly Errors.Key ErrorDuringDownload = "ErrorDuringDownload";
                public static readonly Errors.Key ErrorFailedRetrievingFiles = "ErrorFailedRetrievingFiles";

                /// <summary>
                /// File is a separate type whose fields initialize on its own first use, not when
                /// Errors.AllKeys is built.
                /// </summary>
                public static readonly Errors.AllKey AllKeys = new Errors.AllKey();

                /// <summary>
                /// File keys nest one level below Errors and use their own Key type, distinct from
                /// Errors.Key.
                /// </summary>
                public static class File
                {
                    public static readonly File.Key NotFound = "NotFound";
                    public static readonly File.Key FileCorruptedCantBeSaved = "FileCorruptedCantBeSaved";

                    public static readonly File.AllKey AllKeys = new File.AllKey();

                    /// <summary>
                    /// Key forwards its string and optional old resx key unchanged to BaseKey and
                    /// adds nothing of its own.
                    /// </summary>
                    public class Key : Keys.BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        /// <summary>
                        /// Lets a string literal initialize a File.Key field; only the key string
                        /// is passed.
                        /// </summary>
                        public static implicit operator Key(string key) { return new Key(key); }
                    }

                    /// <summary>
                    /// StringKey forwards the key and an optional str, null by default, to
                    /// BaseStringKey; no field in Application is typed with any StringKey.
                    /// </summary>
                    public class StringKey : Keys.BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        public static implicit operator StringKey(string key) { return new StringKey(key); }
                    }

                    /// <summary>
                    /// Every AllKey class here passes false to AllKeysBase and adds no members.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Errors.Key types the four Errors fields; the identical File.Key is still a
                /// separate type.
                /// </summary>
                public class Key : Keys.BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }

                public class StringKey : Keys.BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Info-message keys, built the same way as Errors.
            /// </summary>
            public static class Infos
            {
                public static readonly Infos.Key Info = "Info";
                public static readonly Infos.Key AcceptTermsAndConditions = "AcceptTermsAndConditions";
                public static readonly Infos.Key ThereAreNoUwpToolOpenPressContinue = "ThereAreNoUwpToolOpenPressContinue";
                public static readonly Infos.Key PleaseWaitUpgrade = "PleaseWaitUpgrade";

                public static readonly Infos.AllKey AllKeys = new Infos.AllKey();

                public class Key : Keys.BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }

                public class StringKey : Keys.BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Question keys; the group shape repeats Errors exactly.
            /// </summary>
            public static class Questions
            {
                public static readonly Questions.Key AbortUpgrade = "AbortUpgrade";
                public static readonly Questions.Key UninstallPreviousTool = "UninstallPreviousTool";
                public static readonly Questions.Key InstallCurrentTool = "InstallCurrentTool";
                public static readonly Questions.Key Question = "Question";

                public static readonly Questions.AllKey AllKeys = new Questions.AllKey();

                public class Key : Keys.BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }

                public class StringKey : Keys.BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Warning keys, same shape as the other groups.
            /// </summary>
            public static class Warnings
            {
                public static readonly Warnings.Key Warning = "Warning";
                public static readonly Warnings.Key SomeProcessesHaveToBeClosed = "SomeProcessesHaveToBeClosed";
                public static readonly Warnings.Key PleaseCloseThoseProcesses = "PleaseCloseThoseProcesses";

                public static readonly Warnings.AllKey AllKeys = new Warnings.AllKey();

                public class Key : Keys.BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    public static implicit operator Key(string key) { return new Key(key); }
                }

                public class StringKey : Keys.BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    public static implicit operator StringKey(string key) { return new StringKey(key); }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// UserMessages.Key types only MissingTranslation and UninstallTerminated; subgroup
            /// keys use their own Key classes.
            /// </summary>
            public class Key : Keys.BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }
                public static implicit operator Key(string key) { return new Key(key); }
            }

            /// <summary>
            /// Same pattern as the subgroup StringKey classes, at the UserMessages level.
            /// </summary>
            public class StringKey : Keys.BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str)
                {
                }
                public static implicit operator StringKey(string key) { return new StringKey(key); }
            }

            /// <summary>
            /// Instantiated once, by UserMessages.AllKeys.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }
    }
}
