/*
 * Holds which field-boss master is recommended and decides when two masters count as the same
 * boss: always by equal level, then by image id or, when the search option is on and the VIP rank
 * suffices, by boss type.
 */
using System;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Field
{
	public class FieldBossRecommendaterSetting
	{
		private readonly MasterRepository _masters;
		private readonly FieldModel _field;
		private readonly OptionModel _option;

		private int? RecommendedFieldBossMasterId { get; set; }

		public FieldBossMaster RecommendedFieldBossMaster => _masters.GetFieldBoss(RecommendedFieldBossMasterId);

		internal SearchMode Mode
		{
			get
			{
				if (!_option.IsSearchRecommendedSameTypeFieldBossEnabled || _field.LacksVipRankForSearchRecommendedSameTypeFieldBoss)
				{
					return SearchMode.ImageId;
				}
				return SearchMode.Type;
			}
		}


		internal enum SearchMode
		{
			ImageId,
			Type,
		}

		public FieldBossRecommendaterSetting(MasterRepository masters, FieldModel field, OptionModel option)
		{
			_masters = masters;
			_field = field;
			_option = option;
		}

		/// <summary>
		/// Returns true only when a field-boss march targets a boss that does not match the current
		/// recommendation, which then becomes the new one; the caller resets its cached positions
		/// on true.
		/// </summary>
		public bool TrySetRecommendFieldBoss(JobMarch job)
		{
			if (job.MarchType != MarchType.GoFieldBoss)
			{
				return false;
			}

			if (_field.LacksVipRankForSearchRecommendedFieldBoss)
			{
				return false;
			}

			// A null DestinationInfo leaves the setting unchanged.
			var x = (FieldDestinationInfoFieldBoss)job.DestinationInfo;
			if (x == null)
			{
				return false;
			}

			var mode = Mode;
			if (IsMatch(RecommendedFieldBossMaster, x.FieldBossMaster, mode))
			{
				return false;
			}

			RecommendedFieldBossMasterId = x.MasterId;
			return true;
		}

		internal bool IsMatch(FieldBossMaster a, FieldBossMaster b, SearchMode mode)
		{
			// Exactly one null never matches; two nulls match.
			if (a == null && b != null || a != null && b == null)
			{
				return false;
			}

			if (a == null)
			{
				return true;
			}

			if (a.Level != b.Level)
			{
				return false;
			}

			switch (mode)
			{
				case SearchMode.ImageId:
					if (a.ImageId != b.ImageId)
					{
						return false;
					}
					break;

				case SearchMode.Type:
					if (a.BossType != b.BossType)
					{
						return false;
					}
					break;
			}

			return true;
		}
	}
}
