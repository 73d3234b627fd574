// Stand-in for the Lean Localization package: phrases are loaded from the game's phrase table (src/Phrases.tsv).
using System;
using System.Collections.Generic;

namespace Lean.Localization
{
    public static class LeanLocalization
    {
        // language -> (key -> text)
        private static readonly Dictionary<string, Dictionary<string, string>> phrases = new Dictionary<string, Dictionary<string, string>>();
        private static string currentLanguage;

        /// <summary>The language in force; setting a language the loaded data lacks is ignored.</summary>
        public static string CurrentLanguage
        {
            get { return currentLanguage; }
            set
            {
                if (value != null && phrases.ContainsKey(value))
                {
                    currentLanguage = value;
                }
            }
        }

        /// <summary>The phrase for the key in the current language, or null when the key or language is missing.</summary>
        public static string GetTranslationText(string key)
        {
            Dictionary<string, string> texts;
            string text;
            if (key == null || currentLanguage == null || !phrases.TryGetValue(currentLanguage, out texts))
            {
                return null;
            }
            return texts.TryGetValue(key, out text) ? text : null;
        }

        /// <summary>Reads a tab-separated table (header: Key, then language names; rows: key, then one text per language) and adds/overwrites its phrases.</summary>
        public static void LoadPhrases(string tsv)
        {
            string[] languages = null;
            foreach (string rawLine in tsv.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                string[] cells = line.Split('\t');
                if (languages == null)
                {
                    languages = cells;
                    for (int i = 1; i < languages.Length; i++)
                    {
                        phrases.TryAdd(languages[i], new Dictionary<string, string>());
                    }
                    continue;
                }
                for (int i = 1; i < cells.Length && i < languages.Length; i++)
                {
                    phrases[languages[i]][cells[0]] = cells[i];
                }
            }
            if (currentLanguage == null && languages != null && languages.Length > 1)
            {
                currentLanguage = Array.IndexOf(languages, "English", 1) >= 0 ? "English" : languages[1];
            }
        }
    }
}
