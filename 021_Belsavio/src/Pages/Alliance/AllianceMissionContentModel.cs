/*
 * Wraps an alliance mission and its sync time for the mission card. Title, description and rarity
 * come from the mission's master data, and progress comes from the mission's points against the
 * master's required points.
 */
using WelneLio.Common;
using Belsavio.DataModels;
using System;

namespace Belsavio.Pages.Alliance
{
	public class AllianceMissionContentModel
	{
		private AllianceMissionMaster _master;

		public AllianceMissionContentModel(AllianceMission allianceMission, SyncTime syncTime)
		{
			AllianceMission = allianceMission;
			SyncTime = syncTime;

			_master = allianceMission.AllianceMissionMaster;
		}

		public AllianceMission AllianceMission { get; private set; }

		public SyncTime SyncTime { get; private set; }

		public int MasterId => _master.Id;

		public string Title => _master.Title;

		public string Description => _master.Description;

		/// <summary>
		/// A mission counts as completed once Point reaches RequiredPoint. With 1000 required, 1000
		/// is completed and 999 is not.
		/// </summary>
		public bool IsCompleted => Point >= RequiredPoint;

		public long Point => AllianceMission.Point;

		public long RequiredPoint => _master.CompletionType.RequiredPoint;

		public int Rarity => _master.Rarity;

		/// <summary>
		/// A new fraction of Point over RequiredPoint is built on each read.
		/// </summary>
		public Fraction<long> Progress => new Fraction<long>(Point, RequiredPoint);

		public DateTimeOffset EndDate => AllianceMission.EndDate;
	}
}
