/*
 * Drives ResxChecker on files written into a fresh temporary folder that each test makes the
 * current directory, where the checker reads and writes them by name. The OldKeys namespace
 * mirrors what OldKeys.cs declares, so new Window keys can link to old keys and be registered in
 * the static AllKeysBase.NewKeysList. The tests check marking of key declarations lacking resx
 * entries, renaming of resx entries from old to new keys in one or all languages, and commenting
 * out of ported old keys.
 */
using System;
using System.IO;
using UwpToolUpgrader.Localization.Keys;
using UwpToolUpgrader.Localization.OldKeys;
using Xunit;

namespace UwpToolUpgrader.Localization.OldKeys
{
    // An old key class as OldKeys.cs declares one; the library itself has none today.
    public static class Main
    {
        /// <summary>
        /// Each static class declares its own Key type with an implicit conversion from string; the
        /// resx names for these keys are Main_Old and Main_Sub_Split.
        /// </summary>
        public static readonly Key Old = "Old";

        public static class Sub
        {
            public static readonly Key Split = "Split";

            public class Key : BaseKey
            {
                public Key(string key) : base(key) { }
                public static implicit operator Key(string key) { return new Key(key); }
            }
        }

        public class Key : BaseKey
        {
            public Key(string key) : base(key) { }
            public static implicit operator Key(string key) { return new Key(key); }
        }
    }
}

namespace UwpToolUpgrader.Localization.Tests
{
    /// <summary>
    /// Runs each test in a fresh temporary folder made the current directory.
    /// </summary>
    public class ResxCheckerTests : IDisposable
    {
        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// One key renames Main.Old and two share Main.Sub.Split, so porting must copy one old
        /// entry to two new ones.
        /// </summary>
        private readonly BaseKey[] _linkedKeys = { new Window.Key("Renamed", Main.Old), new Window.Key("SplitA", Main.Sub.Split), new Window.Key("SplitB", Main.Sub.Split) };

        public ResxCheckerTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.CurrentDirectory = _folder;
        }

        /// <summary>
        /// NewKeysList is static, so the linked keys are removed to keep them out of other tests;
        /// the directory is restored before the folder is deleted.
        /// </summary>
        public void Dispose()
        {
            foreach (BaseKey key in _linkedKeys)
                AllKeysBase.NewKeysList.Remove(key);
            Environment.CurrentDirectory = _previousDirectory;
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Builds one resx data entry with LF line ends; tests strip CR from the files they read
        /// back before comparing.
        /// </summary>
        private static string Entry(string name, string value) => $"  <data name=\"{name}\">\n    <value>{value}</value>\n  </data>\n";

        /// <summary>
        /// Carries xml:space and a comment, so the German result shows both survive renaming and
        /// duplication.
        /// </summary>
        private const string SplitEntryAsVisualStudioWritesIt = "  <data name=\"{0}\" xml:space=\"preserve\">\n    <value>Geteilt</value>\n    <comment>Zwei Schlüssel</comment>\n  </data>\n";

        private ResxChecker.ResxChecker WriteOldKeysFolder()
        {
            var checker = new ResxChecker.ResxChecker();
            AllKeysBase.NewKeysList.AddRange(_linkedKeys);
            File.WriteAllText("Localizations.resx", "<root>\n" + Entry("Main_Old", "Old text") + Entry("Main_Sub_Split", "Split text") + "</root>\n");
            File.WriteAllText("Localizations.de.resx", "<root>\n" + Entry("Main_Old", "Alter Text") + SplitEntryAsVisualStudioWritesIt.Replace("{0}", "Main_Sub_Split") + "</root>\n");
            File.WriteAllText("OldKeys.cs", "    public static class Main\n    {\n        public readonly static Key Old = \"Old\";\n        public static class Sub\n        {\n            public readonly static Key Split = \"Split\";\n        }\n    }\n");
            return checker;
        }

        [Fact]
        public void DetectWrongCsKeysMarksMissingAndCaseOnlyEntries()
        {
            // Download has an exact entry, Install only one differing in case, Retry none;
            // DetectWrongCsKeys prefixes each declaration's string with a marker for the last two
            // cases.
            File.WriteAllText("Localizations.resx", Entry("Window_Download", "Download") + Entry("window_install", "Install"));
            File.WriteAllText("LocalizationKeys.cs", "        public readonly static Key Download = \"Download\";\n        public readonly static Key Install = \"Install\";\n        public readonly static Key Retry = \"Retry\";\n");

            new ResxChecker.ResxChecker().DetectWrongCsKeys();

            Assert.Equal(new[] {
                "        public readonly static Key Download = \"Download\";",
                "        public readonly static Key Install = \"RESX_ENTRY_CASE_INSENSITIVE_Install\";",
                "        public readonly static Key Retry = \"RESX_ENTRY_NOT_FOUND_Retry\";" }, File.ReadAllLines("LocalizationKeys.cs"));
        }

        [Fact]
        public void UpdateResxKeysAllLanguagesPortsEveryResxAndMarksOldKeys()
        {
            var checker = WriteOldKeysFolder();

            // Every resx gets the new names with the old values, the split entry appears once per
            // new key, and each ported declaration in OldKeys.cs is commented out behind a
            // [DELETED] marker, keeping its indentation.
            checker.UpdateResxKeys_AllLanguages();

            Assert.Equal(Entry("Window.Renamed", "Old text") + Entry("Window.SplitA", "Split text") + Entry("Window.SplitB", "Split text"),
                File.ReadAllText("Localizations.resx").Replace("\r", string.Empty).Replace("<root>\n", string.Empty).Replace("</root>\n", string.Empty));
            Assert.Equal(Entry("Window.Renamed", "Alter Text") + SplitEntryAsVisualStudioWritesIt.Replace("{0}", "Window.SplitA") + SplitEntryAsVisualStudioWritesIt.Replace("{0}", "Window.SplitB"),
                File.ReadAllText("Localizations.de.resx").Replace("\r", string.Empty).Replace("<root>\n", string.Empty).Replace("</root>\n", string.Empty));
            Assert.Equal(new[] {
                "        // [DELETED] public readonly static Key Old = \"Old\";",
                "            // [DELETED] public readonly static Key Split = \"Split\";" }, new[] { File.ReadAllLines("OldKeys.cs")[2], File.ReadAllLines("OldKeys.cs")[5] });
        }

        [Fact]
        public void UpdateResxKeysEnglishChangesEnglishResxOnly()
        {
            var checker = WriteOldKeysFolder();

            // Only the English resx is renamed; the German one keeps Main_Old and OldKeys.cs is
            // unchanged.
            checker.UpdateResxKeys_English();

            Assert.Contains("<data name=\"Window.Renamed\">", File.ReadAllText("Localizations.resx"));
            Assert.Contains("<data name=\"Main_Old\">", File.ReadAllText("Localizations.de.resx"));
            Assert.DoesNotContain("[DELETED]", File.ReadAllText("OldKeys.cs"));
        }

        [Fact]
        public void FolderWithoutFilesIsLeftAlone()
        {
            // With no resx or key files present, all three methods must return without creating
            // anything.
            var checker = new ResxChecker.ResxChecker();

            checker.DetectWrongCsKeys();
            checker.UpdateResxKeys_English();
            checker.UpdateResxKeys_AllLanguages();

            Assert.Empty(Directory.GetFileSystemEntries(_folder));
        }
    }
}
