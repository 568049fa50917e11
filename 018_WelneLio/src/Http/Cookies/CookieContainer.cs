/*
 * Keeps cookies in memory per URI host and turns them back into a request header. SetCookies
 * parses each string's first semicolon segment into a name/value pair through CreateCookies and
 * the CookieString helpers, then merges the pairs into DomainTable under a lock. GetCookieHeader
 * reads the host's pairs back under the same lock. Attributes after the first ';', such as path or
 * expires, are dropped, so stored cookies neither expire nor vary by path.
 */
using GeneratedCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelneLio.Http.Cookies
{
    /// <summary>
    /// Cookie store keyed by the URI's host; each host maps cookie names to
    /// values, and all access locks on DomainTable.
    /// </summary>
    public class CookieContainer
    {
        internal Dictionary<string, Dictionary<string, string>> DomainTable { get; set; } = new Dictionary<string, Dictionary<string, string>>();

        public string GetCookieHeader(Uri uri)
        {
            lock (DomainTable)
            {
                Dictionary<string, string> entry;
                // Lookup is by host, so all paths of one host share cookies.
                if (DomainTable.TryGetValue(uri.Host, out entry))
                {
                    StringBuilder sb = new StringBuilder();

                    bool first = true;
                    foreach (var pair in entry)
                    {
                        // Pairs are joined with a bare ';', so a=1 and b=2 give "a=1;b=2", in the
                        // dictionary's enumeration order; a host with an empty table yields "".
                        if (!first) sb.Append(';'); else first = false;

                        sb.Append(pair.Key);
                        sb.Append('=');
                        sb.Append(pair.Value);
                    }

                    return sb.ToString();
                }
            }

            // A host with no entry gets an empty string, not null.
            return string.Empty;
        }

        public void SetCookies(Uri uri, string[] cookieStrings)
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));
            if (cookieStrings == null) throw new ArgumentNullException(nameof(cookieStrings));

            // CreateCookies is lazy, so the parsing, and any exception it throws, happens inside
            // the lock below when items is enumerated.
            var items = CreateCookies(cookieStrings);
            var path = uri.Host;

            lock (DomainTable)
            {
                Dictionary<string, string> domain;
                // Existing cookies for the host are overwritten by name; others are kept.
                if (DomainTable.TryGetValue(path, out domain))
                {
                    foreach (var item in items)
                    {
                        domain[item.Key] = item.Value;
                    }
                }
                else
                {
                    // For a new host, two cookies with the same name in one call make ToDictionary
                    // throw, while for a known host the later one overwrites.
                    DomainTable[path] = items.ToDictionary(x => x.Key, x => x.Value);
                }
            }
        }

        private IEnumerable<CookieItem> CreateCookies(string[] cookieStrings)
        {
            var cookies = cookieStrings.Select(x =>
            {
                // For "sid=abc; Path=/" the first range is 0..7, so only "sid=abc" is split into
                // key and value.
                var splitedCookieString = x.SplitSemicolon().First();
                var cookieElement = x.Substring(splitedCookieString).Split(new[] { '=' }, 2);
                // Splitting at the first '=' keeps any later '=' in the value; a
                // segment with no '=' throws IndexOutOfRange.
                return new CookieItem { Key = cookieElement[0], Value = cookieElement[1] };
            });

            return cookies;
        }
    }

   internal struct CookieItem
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return $"{Key}={Value}";
        }
    }

    internal static class CookieString
    {
        public struct Range
        {
            public int Min { get; }
            public int Max { get; }

            public Range(int min, int max)
            {
                Min = min;
                Max = max;
            }
        }

        /// <summary>
        /// Yields ranges between semicolons and skips one space after each ';', so "a=1; b=2" gives
        /// ranges covering "a=1" and "b=2".
        /// </summary>
        public static IEnumerable<Range> SplitSemicolon(this string s)
        {
            int pos = 0;
            while (true)
            {
                var i = s.IndexOf(';', pos);

                if (i > 0)
                {
                    yield return new Range(pos, i);
                }
                else
                {
                    yield return new Range(pos, s.Length);
                    break;
                }

                pos = i + 1;

                if (s[pos] == ' ') ++pos;
            }
        }

        /// <summary>
        /// Min is inclusive and Max exclusive, so the length is Max - Min.
        /// </summary>
        public static string Substring(this string str, Range range) => str.Substring(range.Min, range.Max - range.Min);
    }
}
