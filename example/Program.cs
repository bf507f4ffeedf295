/*
 * Sets the culture from the first argument, en-US by default, then prints each later argument
 * looked up as a full key, or else every Window key beside its text.
 */
using System;
using System.Linq;
using UwpToolUpgrader.Localization;
using UwpToolUpgrader.Localization.Keys;

// Usage: mono Example.exe [culture] [full key ...]
class Program
{
    static void Main(string[] args)
    {
        Culture.Instance.ChangeLanguage(args.Length > 0 ? args[0] : "en-US");
        if (args.Length > 1)
            foreach (string key in args.Skip(1))
                Console.WriteLine(Culture.Instance[key]);
        else
            foreach (BaseKey key in Window.AllKeys)
                Console.WriteLine(key.FullKey + ": " + key.Localize());
    }
}
