/*
 * A maintenance tool that edits localization source files in the working directory as plain text
 * lines. DetectWrongCsKeys marks declarations in LocalizationKeys.cs whose resource name is absent
 * from Localizations.resx. UpdateResxKeys renames resx entries from each old key to the new keys
 * linked to it, and copies an entry when several new keys share one old key. DeleteOldPortedKeys
 * then comments out the ported declarations in OldKeys.cs. They all depend on the static key lists
 * built by reading BaseKey.AllKeys, and each writes its file only if a line changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UwpToolUpgrader.Localization.Keys;

namespace UwpToolUpgrader.Localization.ResxChecker
{
    public class ResxChecker
    {
        private readonly string ResxFilename = "Localizations.resx";
        private readonly string KeysFilename = "LocalizationKeys.cs";
        // Reading all keys once also fills AllKeysBase.NewKeysList and OldKeysList, which the ports read
        private readonly List<BaseKey> AllKeys = BaseKey.AllKeys;

        /// <summary>
        /// A missing or unreadable file gives an empty array instead of an exception, so callers
        /// simply find nothing to change.
        /// </summary>
        private string[] ReadAllLines(string filename)
        {
            string[] lines = new string[0];
            if (!File.Exists(filename))
                return lines;

            try
            {
                lines = File.ReadAllLines(filename, Encoding.UTF8);
            }
            catch (Exception)
            {
                return lines;
            }

            return lines;
        }

        public string[] ReadResxFile()
        {
            return ReadAllLines(ResxFilename);
        }

        public string[] ReadKeysFile()
        {
            return ReadAllLines(KeysFilename);
        }

        public void DetectWrongCsKeys()
        {
            string[] resxLines = ReadResxFile();
            string[] keysLines = ReadKeysFile();

            List<string> keysLinesStripped = keysLines.Select(x => x.TrimStart()).ToList();
            string templateKeyEntryToUpdate = "public readonly static Key {0} = \"{1}{0}\";";

            const string resxLine_search = "<data name=\"";
            // Extracts entry names: a trimmed line <data name="Foo" xml:space="preserve"> yields
            // Foo.
            List<string> resxLines_onlyKeys = resxLines.Select(x => x.TrimStart()).Where(x => x.StartsWith(resxLine_search)).Select(x => x.TrimStart().Substring(resxLine_search.Length)).Select(x => x.Remove(x.IndexOf('"'))).ToList();

            bool fileHasChanged = false;
            foreach (BaseKey key in AllKeys)
            {
                string prefix = "RESX_ENTRY_NOT_FOUND_";
                // Resx names are compared in the underscored form, e.g. Window_WindowTitle.
                var helperKey = key.OldLocalizationHelperKey();
                if (string.IsNullOrEmpty(resxLines_onlyKeys.FirstOrDefault(x => x == helperKey)))
                {
                    // An entry that differs only in letter case gets its own prefix, so it can be
                    // told apart from one that is truly absent.
                    if (!string.IsNullOrEmpty(resxLines_onlyKeys.FirstOrDefault(x => string.Compare(x, helperKey, ignoreCase: true) == 0)))
                        prefix = "RESX_ENTRY_CASE_INSENSITIVE_";

                    // Only declarations of the exact form public readonly static Key Foo = "Foo";
                    // match, and they become ... = "RESX_ENTRY_NOT_FOUND_Foo";. A line that
                    // already has a prefix no longer matches, so reruns do not stack prefixes.
                    string toReplace = string.Format(templateKeyEntryToUpdate, key.InnerKey, string.Empty);
                    string replacement = string.Format(templateKeyEntryToUpdate, key.InnerKey, prefix);
                    int lineToReplace = keysLinesStripped.IndexOf(toReplace);
                    if (lineToReplace >= 0)
                    {
                        string line = keysLines[lineToReplace];
                        // Keeps the original indentation, taken from the untrimmed line.
                        string spacesPrefix = line.Substring(0, line.IndexOf("public"));
                        keysLines[lineToReplace] = spacesPrefix + replacement;
                        fileHasChanged = true;
                    }
                }
            }
            if (fileHasChanged)
                File.WriteAllLines(KeysFilename, keysLines, Encoding.UTF8);
        }

        public void UpdateResxKeys_AllLanguages()
        {
            // Rewrites every .resx file beside Localizations.resx, resolved against the current
            // directory, before OldKeys.cs is edited once.
            foreach (var filename in Directory.EnumerateFiles(new FileInfo(ResxFilename).DirectoryName, "*.resx"))
                UpdateResxKeys(filename);

            DeleteOldPortedKeys();
        }

        public void UpdateResxKeys_English()
        {
            UpdateResxKeys(ResxFilename);
        }

        private void UpdateResxKeys(string resxFilename)
        {

            string[] resxLines = ReadAllLines(resxFilename);

            List<string> linesStripped = resxLines.Select(x => x.TrimStart()).ToList();
            string templateKeyEntryToUpdate = "<data name=\"{0}\"";
            // Groups new keys by the old key object they link to. BaseKey does not override
            // Equals, so the grouping is by reference.
            Dictionary<BaseKey, List<BaseKey>> oldKeysGroup = new Dictionary<BaseKey, List<BaseKey>>();
            foreach (BaseKey newKey in AllKeysBase.NewKeysList)
            {
                if (newKey.OldResxKey != null)
                {
                    BaseKey oldKey = newKey.OldResxKey;
                    if (!oldKeysGroup.ContainsKey(oldKey))
                        oldKeysGroup[oldKey] = new List<BaseKey>();
                    oldKeysGroup[oldKey].Add(newKey);
                }
            }

            bool fileHasChanged = false;
            bool joinedKeys = false;
            var mergedKeysSpliter = "§";
            foreach (var kvp in oldKeysGroup)
            {

                var oldHelperKey = kvp.Key.OldLocalizationHelperKey();
                // The closing quote in the pattern stops a name that merely starts with the old
                // key from matching.
                var match = string.Format(templateKeyEntryToUpdate, oldHelperKey);

                // Several new keys for one old key are joined with §, e.g. A.X§B.Y. This temporary
                // name is expanded by the split pass below.
                string joinedNewKeys = string.Join(mergedKeysSpliter, kvp.Value.Select(x => x.LocalizationHelperKey()));
                joinedKeys |= joinedNewKeys.Contains(mergedKeysSpliter);

                string toReplace = linesStripped.FirstOrDefault(x => x.StartsWith(match));
                int lineToReplace = linesStripped.IndexOf(toReplace);

                if (lineToReplace >= 0)
                {
                    toReplace = resxLines[lineToReplace];
                    // Only the first matching entry is renamed.
                    resxLines[lineToReplace] = toReplace.Replace(oldHelperKey, joinedNewKeys);
                    fileHasChanged = true;
                }
            }

            // The split pass is needed only if some old key had more than one new key.
            if (joinedKeys)
            {
                int linesCount = resxLines.Length;
                var newLines = new List<string>(linesCount * 2);
                for (int i = 0; i < linesCount; i++)
                {
                    var line = resxLines[i];
                    if (!line.Contains(mergedKeysSpliter) || !line.Contains("<data name="))
                        newLines.Add(line);
                    else
                    {
                        var names = line.Trim().Replace("<data name=\"", string.Empty);
                        var newKeys = names.Remove(names.IndexOf('"')).Split(new[] { mergedKeysSpliter }, StringSplitOptions.RemoveEmptyEntries);
                        var entryLines = new List<string>();
                        // Collects the entry body up to and including the </data> line. Because i
                        // moves past these lines, the outer loop does not copy them again.
                        while (!resxLines[i].Contains("</data>"))
                            entryLines.Add(resxLines[++i]);

                        foreach (var key in newKeys)
                        {
                            // Rebuilds the opening tag for each key, keeping the original
                            // indentation and whatever followed the name, such as xml:space, then
                            // repeats the body. A.X§B.Y becomes two entries, A.X and B.Y, with the
                            // same value.
                            var newLine = line.Substring(0, line.IndexOf("<data name=\"")) + string.Format(templateKeyEntryToUpdate, key) + names.Substring(names.IndexOf('"') + 1);
                            newLines.Add(newLine);
                            newLines.AddRange(entryLines);
                        }
                    }
                }
                resxLines = newLines.ToArray();
            }

            if (fileHasChanged)
                File.WriteAllLines(resxFilename, resxLines, Encoding.UTF8);
        }

        private void DeleteOldPortedKeys()
        {
            string keyFile = "OldKeys.cs";
            string[] linesInFile = ReadAllLines(keyFile);
            List<string> lines = linesInFile.Select(x => x.TrimStart()).ToList();

            string toMark = "public readonly static Key {0} = \"{0}\";";
            string classKey = "public static class {0}";
            string endClassLine = "}";
            bool fileHasChanged = false;
            foreach (BaseKey key in AllKeysBase.NewKeysList)
            {
                if (key.OldResxKey != null)
                {
                    string oldResxLeafKey = key.OldResxKey.InnerKey;
                    string keyMatch = string.Format(toMark, oldResxLeafKey);
                    string oldResxParentKey = key.OldResxKey.FullKey;
                    // Strips "." plus the leaf from the full key to get the class name; for an old
                    // key Foo.Bar this gives Foo.
                    oldResxParentKey = oldResxParentKey.Substring(0, oldResxParentKey.Length - oldResxLeafKey.Length - 1);
                    string classMatch = string.Format(classKey, oldResxParentKey);
                    classMatch = lines.FirstOrDefault(x => x.StartsWith(classMatch));

                    // If the class is not found this is -1. Skip then keeps the whole file, and
                    // the Math.Max below makes the offset zero.
                    int classStartLine = lines.IndexOf(classMatch);
                    var linesAfterClass = lines.Skip(classStartLine).ToList();
                    // The first trimmed line starting with } after the class header counts as the
                    // class end, and the key must lie before it.
                    string classEndMatch = linesAfterClass.FirstOrDefault(x => x.StartsWith(endClassLine));
                    int classEndLine = linesAfterClass.IndexOf(classEndMatch);



                    string match = linesAfterClass.FirstOrDefault(x => x.StartsWith(keyMatch));
                    int lineToReplace = linesAfterClass.IndexOf(match);
                    if (lineToReplace >= 0 && lineToReplace < classEndLine)
                    {
                        lineToReplace += Math.Max(classStartLine, 0);
                        match = linesInFile[lineToReplace];
                        int spaceStartIndex = Math.Max(match.IndexOf(keyMatch), 0);
                        // Lines already commented out are left alone, so reruns do not add a
                        // second marker.
                        if (!match.TrimStart().StartsWith("//"))
                        {
                            // Inserting at the start of the declaration keeps its indentation.
                            linesInFile[lineToReplace] = match.Insert(spaceStartIndex, "// [DELETED] ");
                            fileHasChanged = true;
                        }
                    }
                }
            }
            if (fileHasChanged)
                File.WriteAllLines(keyFile, linesInFile, Encoding.UTF8);
        }
    }
}
