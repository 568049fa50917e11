/*
 * Holds an interval that starts at the minimum, grows by a fixed step on each increment until
 * capped at the maximum, and returns to the minimum on reset.
 */
using System;

namespace GeneratedCommon.Rts
{
    public class AdaptiveInterval
    {
        public TimeSpan Minimum { get; }
        public TimeSpan Additive { get; }
        public TimeSpan Maximum { get; }

        public AdaptiveInterval(TimeSpan minimum, TimeSpan additive, TimeSpan maximum)
        {
            Current = Minimum = minimum;
            Additive = additive;
            Maximum = maximum;
        }

        public TimeSpan Current { get; private set; }

        public void Increment()
        {
            Current += Additive;
            // With minimum 1s, additive 2s and maximum 4s, successive values are 1s, 3s, 4s, 4s.
            if (Current > Maximum) Current = Maximum;
        }

        public void Reset() => Current = Minimum;
    }
}
