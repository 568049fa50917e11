/*
 * Turns an array of alliance mission results into the data the completion dialog shows: the result
 * ids, one row per mission with its master's title and rarity, and a single flat reward list.
 * Every property recomputes from the array on each read. Marking the results read runs as a
 * coroutine that waits on AllianceModel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using UnityEngine;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Alliance
{
	public class AllianceMissionCompletionDialogModel
	{
		private AllianceMissionResult[] _allianceMissionResults;

		private AllianceModel _allianceModel;

		public AllianceMissionCompletionDialogModel(AllianceMissionResult[] allianceMissionResults, AllianceModel allianceModel)
		{
			this._allianceMissionResults = allianceMissionResults;
			this._allianceModel = allianceModel;
		}

		public int[] Ids
		{
			get
			{
				return (from e in this._allianceMissionResults
				select e.Id).ToArray<int>();
			}
		}

		public AllianceMissionCompletionContentModel[] Missions
		{
			get
			{
				AllianceMissionMaster[] masters = (from e in this._allianceMissionResults
				select e.AllianceMissionMaster).ToArray<AllianceMissionMaster>();
				return (from e in masters
				select new AllianceMissionCompletionContentModel(e.Title, e.Rarity)).ToArray<AllianceMissionCompletionContentModel>();
			}
		}

		/// <summary>
		/// Concatenates each result's master rewards in result order and keeps duplicates. For
		/// example, results whose rewards are [A, B] and [C] give [A, B, C].
		/// </summary>
		public RewardPlan[] Rewards
		{
			get
			{
				return (from result in this._allianceMissionResults
				from e in result.AllianceMissionMaster.Rewards
				select e).ToArray<RewardPlan>();
			}
		}

		public Task ReadAllianceMissionResultAsync(int[] ids, CancellationToken ct)
		{
			// The token goes to the coroutine runner, and the iterator only yields the alliance
			// model's read task.
			return TaskHelper.StartCoroutine(this.ReadAllianceMissionResultIterator(ids), ct, (GameObject)null);
		}

		private IEnumerator ReadAllianceMissionResultIterator(int[] ids)
		{
			yield return this._allianceModel.ReadAllianceMissionResultAsync(ids);
		}
	}
}
