/*
 * Holds a language code and a display label, both set once in the constructor; the label comes
 * from FormatFromLanguageCode.
 */
using System;
using Belsavio.DataModels;
using Belsavio.Models;
using GeneratedCommon.Data;
using I2.Loc;

using TimeSpan = System.TimeSpan;

namespace Belsavio.Pages.Others
{
    public class OthersLanguageContentModel : BindableBase
    {
        public OthersLanguageContentModel(string languageCode)
        {
            this.Label = languageCode.FormatFromLanguageCode();
            this.LanguageCode = languageCode;
        }

        public string Label { get; private set; }
        public string LanguageCode { get; private set; }
    }
}
