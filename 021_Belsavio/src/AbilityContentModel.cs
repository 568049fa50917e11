/*
 * Row data for an ability list: name, raw and formatted value, parameter code, icon variation and
 * a negative flag, plus a settable Index and stripe colour. The public constructors funnel into
 * the private one, either from an AbilityDisplay or from a code and name with a formatter. A
 * separate text-only constructor sets just the name and value. None of its properties raise change
 * notifications themselves.
 */
using GeneratedCommon.Data;
using WelneLio;
using Belsavio.DataModels;
using System;

namespace Belsavio
{
    public class AbilityContentModel
         : BindableBase
        , IIndexedContentModel
    {
        public AbilityContentModel(AbilityDisplay display)
            : this(display.Index.ParameterCode, display.Name, (long)display.Value, display.FormattedValue, ParameterIcon.GetIconVariation(display.Index))
        {
        }

        /// <summary>
        /// The formatter runs once on rawValue, and its string is stored as FormattedValue.
        /// </summary>
        public AbilityContentModel(ParameterCode code, string name, long rawValue, Func<long, string> formatter, ParameterIcon.IconVariation iconVariation = ParameterIcon.IconVariation.Normal, bool isNegative = false)
            : this(code, name, rawValue, formatter(rawValue), iconVariation, isNegative)
        {
        }

        public string Name { get; private set; }

        public long RawValue { get; private set; }

        public string FormattedValue { get; private set; }

        public ParameterCode Code { get; private set; }

        public ParameterIcon.IconVariation IconVariation { get; private set; }

        public bool IsNegative { get; private set; }

        AbilityContentModel(ParameterCode code, string name, long rawValue, string formattedValue, ParameterIcon.IconVariation iconVariation, bool isNegative = false)
        {
            Name = name;
            RawValue = rawValue;
            FormattedValue = formattedValue;
            Code = code;
            IconVariation = iconVariation;
            IsNegative = isNegative;
        }

        /// <summary> 偶数行の色 </summary>
        public Belsavio.DataModels.Color EvenIndexColor
        {
            get { return _evenIndexColor; }
            set { _evenIndexColor = value; }
		}
		/// <summary>
		/// Only the RGB part is used by AbilityContent, which overwrites the alpha per row.
		/// </summary>
		Belsavio.DataModels.Color _evenIndexColor = new Belsavio.DataModels.Color(127, 226, 192, 148);

        /// <summary> Index </summary>
        public int Index { get; set; }

        /// <summary>
        /// Text-only row: Code, RawValue, IconVariation and IsNegative keep their defaults.
        /// </summary>
        public AbilityContentModel(string name, string formattedValue)
        {
            Name = name;
            FormattedValue = formattedValue;
        }
	}
}
