/*
 * Holds the player mission list for the mission selection page and keeps CanReceiveAll in step
 * with it. Loading and collecting both fetch missions through the group's PlayerMissionModel, then
 * rebuild ContentModels and recompute CanReceiveAll from the result, raising property change
 * through SetProperty. The view scroll position is stored on the shared MissionGroupModel rather
 * than here.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Mission
{
	public class PlayerMissionSelectionContentModel : DisposeOnDetachingBindableBase, IMissionSelectionContentModel
	{
		/// <summary>
		/// Backing storage for the notifying properties; SetProperty writes into these fields by
		/// reference.
		/// </summary>
		NotifyRecord _value;
		MissionGroupModel _groupModel;

		public PlayerMissionSelectionContentModel(MissionGroupModel groupModel)
		{
			_groupModel = groupModel;
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs CanReceiveAllProperty = new System.ComponentModel.PropertyChangedEventArgs("CanReceiveAll");
		public bool CanReceiveAll
		{
			get
			{
				return _value.CanReceiveAll;
			}
			set
			{
				SetProperty(ref _value.CanReceiveAll, value, CanReceiveAllProperty);
			}
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("ContentModels");
		public PlayerMissionContentModel[] ContentModels
		{
			get
			{
				return _value.ContentModels;
			}
			set
			{
				SetProperty(ref _value.ContentModels, value, ContentModelsProperty);
			}
		}

		private PlayerMissionModel PlayerMissionModel
		{
			get { return _groupModel.PlayerMissionModel; }
		}

		public float? ViewPosition
		{
			get
			{
				return _groupModel.MissionSelectionViewPosition;
			}
			set
			{
				_groupModel.MissionSelectionViewPosition = value;
			}
		}

		public Task LoadAsync()
		{
			return PlayerMissionModel.GetPlayerMissionsAsync().OnSuccess(missions =>
			{
				ContentModels = ToContentModels(missions);
				// True when at least one mission is completed but not collected; for example, one
				// completed and collected mission plus one completed and uncollected mission gives
				// true.
				CanReceiveAll = missions.Any(m => m.IsCompleted && !m.IsCollected);
			});
		}

		PlayerMissionContentModel[] ToContentModels(PlayerMissionProgress[] playerMissions)
		{
			// A null array gives an empty one; each row gets the model's SyncTime as read at build
			// time.
			return playerMissions
				.EmptyIfNull()
				.Select(m => new PlayerMissionContentModel(m, _groupModel.PlayerMissionModel.SyncTime))
				.ToArray();
		}

		public Task CollectSinglePlayerMissionRewardAsync(PlayerMissionProgress mission, CancellationToken ct)
		{
			// Single collection wraps the mission in a one-item sequence and sends a notice;
			// collecting all passes false instead.
			return CollectPlayerMissionRewardAsync(mission.Singleton(), true, ct);
		}

		public Task<IEnumerable<PlayerMissionProgress>> CollectAllPlayerMissionRewardAsync(CancellationToken ct)
		{
			return CollectPlayerMissionRewardAsync(ContentModels.Where(m => m.IsCompleted && !m.IsCollected).Select(m => m.Progress), false, ct);
		}

		private Task<IEnumerable<PlayerMissionProgress>> CollectPlayerMissionRewardAsync(IEnumerable<PlayerMissionProgress> completeMissions, bool isSendNotice, CancellationToken ct)
		{
			return PlayerMissionModel.CollectPlayerMissionRewardAsync(completeMissions, isSendNotice, ct)
				.OnSuccess(missions =>
				{
					ContentModels = ToContentModels(missions);
					CanReceiveAll = missions.Any(m => m.IsCompleted && !m.IsCollected);
					// Returns only refreshed missions whose SelectionMasterId and Info.Id both
					// match an entry in completeMissions as enumerated at this point.
					return missions.Where(m => completeMissions.Any(c => c.SelectionMasterId == m.SelectionMasterId && c.Info.Id == m.Info.Id));
				});
		}

		struct NotifyRecord
		{
			public bool CanReceiveAll;
			public PlayerMissionContentModel[] ContentModels;
		}
	}
}
