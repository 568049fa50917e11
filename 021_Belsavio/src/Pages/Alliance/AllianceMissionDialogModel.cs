/*
 * Presents one alliance mission by pairing its live state (points and end date) with its master
 * definition, which the constructor reads from the mission once. It also holds the shared SyncTime
 * for the current server time.
 */
namespace Belsavio.Pages.Alliance
{
	using System;
	using UnityEngine;
	using Belsavio.DataModels;
	using WelneLio.Common;

	public class AllianceMissionDialogModel
	{
		private AllianceMission _allianceMission;

		private AllianceMissionMaster _allianceMissionMaster;

		public bool IsRewardNotice { get; private set; }

		public SyncTime SyncTime { get; private set; }

		public int AllianceMissionMasterId
		{
			get
			{
				return this._allianceMissionMaster.Id;
			}
		}

		public string Title
		{
			get
			{
				return this._allianceMissionMaster.Title;
			}
		}

		public string Description
		{
			get
			{
				return this._allianceMissionMaster.Description;
			}
		}

		public int Rarity
		{
			get
			{
				return this._allianceMissionMaster.Rarity;
			}
		}

		public bool IsCompleted
		{
			get
			{
				// A mission counts as completed at or above the required points: 100 of 100
				// counts, while 99 does not.
				return this._allianceMission.Point >= this._allianceMissionMaster.CompletionType.RequiredPoint;
			}
		}

		public Fraction<long> Progress
		{
			get
			{
				// Point is passed as it is, with no clamping against RequiredPoint.
				return new Fraction<long>(this._allianceMission.Point, this._allianceMissionMaster.CompletionType.RequiredPoint);
			}
		}

		public RewardPlan[] Rewards
		{
			get
			{
				return this._allianceMissionMaster.Rewards;
			}
		}

		public DateTimeOffset EndDate
		{
			get
			{
				return this._allianceMission.EndDate;
			}
		}

		public DateTimeOffset CurrentServerTime
		{
			get
			{
				// Read from SyncTime on every access rather than stored here.
				return this.SyncTime.CurrentServerTime;
			}
		}

		public AllianceMissionDialogModel(AllianceMission allianceMission, SyncTime syncTime)
		{
			this._allianceMission = allianceMission;
			this._allianceMissionMaster = this._allianceMission.AllianceMissionMaster;
			this.SyncTime = syncTime;
		}
	}
}
