// Stand-in for the I2 Localization plug-in: looks terms up in Resources/I2Languages.tsv
// (a header "Term<TAB>name [code]<TAB>name [code]...", then one term a line) for the current language.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        const string LanguageKey = "I2 Language";
        static string[] _codes, _names;
        static Dictionary<string, string[]> _terms;
        static string _current;

        static void Load()
        {
            if (_terms != null) return;
            var lines = (Resources.Load<TextAsset>("I2Languages")?.text ?? "Term").Split('\n').Select(l => l.TrimEnd('\r').Split('\t')).ToArray();
            // A language's column is headed by its name and code, as I2 heads it ("English [en]").
            _names = lines[0].Skip(1).Select(h => h.Split('[')[0].Trim()).ToArray();
            _codes = lines[0].Skip(1).Select(h => h.Split('[').Last().TrimEnd(']')).ToArray();
            _terms = lines.Skip(1).Where(l => l.Length > 1).ToDictionary(l => l[0], l => l.Skip(1).ToArray());
        }

        public static string[] GetAllLanguagesCode()
        {
            Load();
            return _codes.ToArray();
        }

        /// <summary>The chosen language is kept in PlayerPrefs under its name, as I2 keeps it ("English"); before any choice, the
        /// table's first language.</summary>
        public static string CurrentLanguageCode
        {
            get
            {
                Load();
                if (_current != null) return _current;
                var name = PlayerPrefs.GetString(LanguageKey, _names.FirstOrDefault() ?? "");
                return _current = Array.IndexOf(_names, name) is var i && i >= 0 ? _codes[i] : name;
            }
            set
            {
                Load();
                _current = value;
                PlayerPrefs.SetString(LanguageKey, Array.IndexOf(_codes, value) is var i && i >= 0 ? _names[i] : value);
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
