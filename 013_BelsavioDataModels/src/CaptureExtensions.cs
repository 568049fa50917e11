/*
 * Builds sort keys for captured valiants and capture jobs, and finds the highest prisoner level
 * among jobs. A fixed margin is added once for a non-dummy valiant and once more for a sealable
 * job, so those always sort above the rest, provided levels stay below the margin.
 */
using System.Collections.Generic;
using System.Linq;
using Mrd = GeneratedCommon;

namespace Belsavio.DataModels
{
	public static class CaptureExtensions
	{
		/// <summary>
		/// Added on top of a level to push an item into a higher band, e.g. non-dummy level 5 →
		/// 1048581.
		/// </summary>
		private const int OrderMargin = 1048576;

		public static int GetOrder(this CapturedValiant valiant)
		{
			if (valiant.IsDummy)
				return valiant.Level;
			else
				return valiant.Level + OrderMargin;
		}

		public static int GetOrder(this JobCapturing job)
		{
			var order = job.Valiant.GetOrder();
			// A sealable job with a non-dummy level-5 valiant scores 5 + 2 × 1048576.
			if (!job.CanSeal)
				return order;
			else
				return order + OrderMargin;
		}

		public static int GetMaxPrisonerLevel(this IEnumerable<JobCapturing> jobs)
		{
			// DefaultIfEmpty makes an empty job list yield 0 instead of throwing.
			return jobs.Select(x => x.Valiant.Level).DefaultIfEmpty().Max();
		}
	}
}
