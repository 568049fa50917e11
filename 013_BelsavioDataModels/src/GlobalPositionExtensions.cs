/*
 * Scans free text for coordinates such as "w3:x10:y20", "x10,y20" or just "10,20", and turns each
 * readable match into a GlobalPosition. A match without a world part falls back to the caller's
 * worldId.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Belsavio.DataModels
{
    public static class GlobalPositionExtensions
    {
        public static IEnumerable<GlobalPosition> ExtractPositions(string text, int worldId)
        {
            // Matches is called immediately, so a null text throws here, but parsing and filtering
            // stay deferred until the result is enumerated.
            return _extractPositionRegex.Matches(text).Cast<Match>()
                .Select(m =>
                {
                    // The non-short-circuit | makes TryParse always run, so world is definitely
                    // assigned. With no w group, the empty value fails to parse but valid stays
                    // true. Numbers too large for int fail TryParse and drop the match:
                    // "x99999999999,y1" yields nothing.
                    var valid = !m.Groups["w"].Success | int.TryParse(m.Groups["w"].Value, out var world);
                    valid &= int.TryParse(m.Groups["x"].Value, out var x2);
                    valid &= int.TryParse(m.Groups["y"].Value, out var y2);
                    return (Success: valid, WorldId: m.Groups["w"].Success ? world : worldId, X: x2, Y: y2);
                })
                .Where(value => value.Success)
                .Select(value =>
                {
                    var pos = new PositionIndex(value.X, value.Y);
                    return new GlobalPosition(value.WorldId, pos);
                });
        }

        #region 内部メンバ
        /// <summary>
        /// The letters w, x and y are optional and the separators may be : or ,. So "1,2,3" reads
        /// as world 1, x 2, y 3, while "1,2" backtracks past the world group to x 1, y 2.
        /// </summary>
        private static readonly Regex _extractPositionRegex = new Regex(@"(w?(?<w>\d+)[:,])?x?(?<x>\d+)[:,]y?(?<y>\d+)", RegexOptions.IgnoreCase);
        #endregion
    }
}
