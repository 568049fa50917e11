/*
 * Chooses a terms implementation by system language and caches the first choice lazily in
 * Instance. Japanese and every other language both get Terms_Japanese, and DefaultInstance makes a
 * new object on each access.
 */
using UnityEngine;

namespace Belsavio.Terms
{
    public class TermDefinition
    {
        static ITerms _instance;
        public static ITerms Instance
        {
            // The system language is read only on first access; later calls return the cached
            // instance.
            get { return _instance ?? (_instance = GetTerms(Application.systemLanguage)); }
        }

        public static ITerms GetTerms(SystemLanguage language)
        {
            switch (language)
            {
                case SystemLanguage.Japanese:
                    return new Terms_Japanese();
                default:
                    return TermDefinition.DefaultInstance;
            }
        }

        public static ITerms DefaultInstance { get { return new Terms_Japanese(); } }

    }
}
