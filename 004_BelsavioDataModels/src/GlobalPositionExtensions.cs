/*
 * Finds coordinate pairs written in free text and turns each one into a GlobalPosition. It uses
 * the world id found in the text, or the given default when the text has none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Belsavio.DataModels
{
    public static class GlobalPositionExtensions
    {
        /// <summary>
        /// Matches an optional "w" plus digits and ':' or ','. Then comes an optional 'x', digits,
        /// ':' or ',', an optional 'y' and digits, ignoring case. For example, "W12:x3,y4" gives
        /// world 12 at (3,4), and "5:6" gives (5,6) in the default world.
        /// </summary>
        private static readonly Regex _extractPositionRegex = new Regex(@"(w?(?<w>\d+)[:,])?x?(?<x>\d+)[:,]y?(?<y>\d+)", RegexOptions.IgnoreCase);

        public static IEnumerable<GlobalPosition> ExtractPositions(string text, int worldId)
        {
            return _extractPositionRegex.Matches(text)
                .Cast<Match>()
                .Select(m =>
                {
                    // The non-short-circuit | makes TryParse always run, so w is assigned. A
                    // missing world group counts as success. Numbers too large for int fail
                    // TryParse, and the Where below then drops that match.
                    var success = !m.Groups["w"].Success | int.TryParse(m.Groups["w"].Value, out int w);
                    success &= int.TryParse(m.Groups["x"].Value, out int x);
                    success &= int.TryParse(m.Groups["y"].Value, out int y);
                    return new
                    {
                        success = success,
                        worldId = m.Groups["w"].Success ? w : worldId,
                        position = new PositionIndex( x, y ) };
                })
                .Where(value => value.success)
                .Select(value => new GlobalPosition(value.worldId, value.position));
        }
    }
}
