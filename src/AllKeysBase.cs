/*
 * Collects the key objects held in public static fields of a key class, using reflection. A nested
 * subclass such as Window.AllKey finds its owning type from its own type name and reads that
 * type's keys once, on the first Search or enumeration. The static CreateAllKeysInNamespace builds
 * the program-wide list behind BaseKey.AllKeys and, on the way, replaces OldKeysList and
 * NewKeysList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UwpToolUpgrader.Localization.Keys;

namespace UwpToolUpgrader.Localization
{
    public class AllKeysBase : IEnumerable<BaseKey>
    {
        private readonly bool _recursiveSearch;

        public AllKeysBase(bool recursiveSearch = false)
        {
            _recursiveSearch = recursiveSearch;
        }

        /// <summary>
        /// Keys contained in the owning type, filled on first use.
        /// </summary>
        protected List<BaseKey> _keysList { get; private set; }
        /// <summary>
        /// Both static lists stay null until CreateAllKeysInNamespace runs, and neither of them
        /// holds BaseKey.Empty.
        /// </summary>
        public static List<BaseKey> OldKeysList { get; private set; }
        public static List<BaseKey> NewKeysList { get; private set; }

        public virtual BaseKey Search(string innerKey)
        {
            if (_keysList == null)
                UpdateList();

            BaseKey keyFound = _keysList.FirstOrDefault(x => x.InnerKey == innerKey);
            if (keyFound == null)
            {
                // On a miss the caller still gets a key, a MissingTranslationKey, so there is
                // always text to show. The prefix is the second-to-last segment of this type's
                // name: for UwpToolUpgrader.Localization.Keys.Window+AllKey the reversed segments
                // are AllKey, Window, ..., so the result is Window.<innerKey>.
                string helperKeyPrefix = ToString().Replace('+', '.').Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Reverse().ElementAt(1);
                return new MissingTranslationKey(helperKeyPrefix + "." + innerKey);
            }

            return keyFound;
        }

        protected void UpdateList()
        {
            // Removing "+AllKey" from a name like ...Keys.Window+AllKey leaves the owning type's
            // full name, ...Keys.Window. Without an assembly name, Type.GetType searches only this
            // assembly and the core library.
            Type type = Type.GetType(ToString().Replace("+" + GetType().Name, string.Empty));
            _keysList = SearchKeysInType(type, _recursiveSearch);
        }

        internal static List<BaseKey> SearchKeysInType(Type type, bool recursiveSearch)
        {
            List<BaseKey> keysList = new List<BaseKey>();
            // Runs the type's static initializers first, so the key fields already hold their
            // objects when they are read.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);

            FieldInfo[] fieldsList = type.GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo field in fieldsList)
            {
                BaseKey key = field.GetValue(null) as BaseKey;
                if (key != null)
                {
                    keysList.Add(key);
                }
            }
            if (recursiveSearch)
            {
                Type[] nestedTypes = type.GetNestedTypes(BindingFlags.Static | BindingFlags.Public);

                foreach (Type t in nestedTypes)
                {
                    List<BaseKey> nestedTypeKeysList = SearchKeysInType(t, recursiveSearch);
                    keysList.AddRange(nestedTypeKeysList);
                }
            }
            return keysList;
        }

        internal static List<BaseKey> CreateAllKeysInNamespace()
        {
            string _namespace = $"{nameof(UwpToolUpgrader)}.Localization.Keys";
            string _oldNamespace = $"{nameof(UwpToolUpgrader)}.Localization.OldKeys";
            List<Type> allTypes;
            try
            {
                allTypes = System.Reflection.Assembly.GetExecutingAssembly().GetTypes().ToList();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types whose base can't load here (e.g. WPF's) are left out; the key types are loaded
                allTypes = e.Types.Where(t => t != null).ToList();
            }
            // The FullName check drops nested types, whose names contain '+'. Keys in nested
            // classes are therefore reached only once, through the recursive search.
            List<Type> keysTypes = allTypes.Where(t => t.Namespace == _namespace).Where(t => t.FullName == _namespace + "." + t.Name).ToList();
            List<Type> oldKeysTypes = allTypes.Where(t => t.Namespace == _oldNamespace).Where(t => t.FullName == _oldNamespace + "." + t.Name).ToList();
            var allKeysTypes = keysTypes.Concat(oldKeysTypes);

            var allKeysList = new List<BaseKey>();
            OldKeysList = new List<BaseKey>();
            NewKeysList = new List<BaseKey>();
            foreach (var type in allKeysTypes)
            {
                List<BaseKey> typeList = SearchKeysInType(type, true);
                allKeysList.AddRange(typeList);
                (type.Namespace == _oldNamespace ? OldKeysList : NewKeysList).AddRange(typeList);
            }

            // Added once at the end so the Culture indexer can resolve the full key BaseKey.Empty.
            allKeysList.Add(BaseKey.Empty);

            return allKeysList;
        }

        public IEnumerator<BaseKey> GetEnumerator()
        {
            if (_keysList==null)
                UpdateList();

            return _keysList.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
