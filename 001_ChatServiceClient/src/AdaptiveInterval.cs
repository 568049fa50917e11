/*
 * Holds a retry delay that starts at Minimum, grows by Additive on each Increment without passing
 * Maximum, and drops back to Minimum on Reset.
 */
using System;

namespace ChatService.Client
{
	public struct AdaptiveInterval
	{
		public AdaptiveInterval(
			TimeSpan minimum,
			TimeSpan additive,
			TimeSpan maximum)
		{
			Current = Minimum = minimum;
			Additive = additive;
			Maximum = maximum;
		}

		public TimeSpan Minimum { get; }
		public TimeSpan Additive { get; }
		public TimeSpan Maximum { get; }

		public TimeSpan Current { get; private set; }

		public void Increment()
		{
			Current += Additive;
			if (Current > Maximum)
				Current = Maximum;
		}

		public void Reset() => Current = Minimum;
	}
}
