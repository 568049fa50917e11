/*
 * Joins the strings it is given into one line separated by a delimiter, which is tab by default.
 * Implementing IEnumerable lets collection initializers call Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelneLio.Diagnostics
{
    public class SeparatedValue : IEnumerable
    {
        public SeparatedValue(char delimiter = '\t')
        {
            Delimiter = delimiter;
        }

        public char Delimiter { get; }

        System.Text.StringBuilder _builder;

        public void Add(string value)
        {
            // The delimiter goes before every value except the first, so adding a and then b gives
            // a, tab, b. With no values, ToString returns an empty string.
            if (_builder == null) _builder = new StringBuilder();
            else _builder.Append(Delimiter);

            _builder.Append(value);
        }

        public override string ToString() => _builder?.ToString() ?? "";

        IEnumerator IEnumerable.GetEnumerator() => throw new NotImplementedException();
    }
}
