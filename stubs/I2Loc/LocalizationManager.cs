// Stand-in for the I2 Localization plug-in: looks terms up in Resources/I2Languages.tsv
// (a header "Term<TAB>code<TAB>code...", then one term a line) for the current language.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        const string LanguageKey = "I2 Language";
        static string[] _codes;
        static Dictionary<string, string[]> _terms;
        static string _current;

        static void Load()
        {
            if (_terms != null) return;
            var lines = (Resources.Load<TextAsset>("I2Languages")?.text ?? "Term").Split('\n').Select(l => l.TrimEnd('\r').Split('\t')).ToArray();
            _codes = lines[0].Skip(1).ToArray();
            _terms = lines.Skip(1).Where(l => l.Length > 1).ToDictionary(l => l[0], l => l.Skip(1).ToArray());
        }

        public static string[] GetAllLanguagesCode()
        {
            Load();
            return _codes.ToArray();
        }

        /// <summary>The chosen language is kept in PlayerPrefs; before any choice, the table's first language.</summary>
        public static string CurrentLanguageCode
        {
            get
            {
                Load();
                return _current ?? (_current = PlayerPrefs.GetString(LanguageKey, _codes.FirstOrDefault() ?? ""));
            }
            set
            {
                _current = value;
                PlayerPrefs.SetString(LanguageKey, value);
            }
        }

        /// <summary>The term's text in the current language; empty for a term the table lacks (callers format or test it with IsNullOrEmpty).</summary>
        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0)
        {
            Load();
            var column = Array.IndexOf(_codes, CurrentLanguageCode);
            if (Term == null || column < 0 || !_terms.TryGetValue(Term, out var texts) || column >= texts.Length) return "";
            return texts[column].Replace("\\n", "\n");
        }
    }
}
