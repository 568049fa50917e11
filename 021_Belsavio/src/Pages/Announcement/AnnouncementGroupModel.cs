/*
 * Shared state for the announcement pages: the selected outline id, a list view position, how the
 * pages were entered, and a cached outline-fetch task. Factory methods create view models and
 * transition keys to the coin shop and event pages, handing each the game model. The remaining
 * members forward to the game's announcement, invitation and platform data.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.ChargeCoinShop;
using WelneLio;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using GraphTool;
using TaskStateMachine;
using WelneLio.Audio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Belsavio.Pages.Announcement
{

	public class AnnouncementGroupModel
	{
		readonly GameModel
			_game;

		public AnnouncementGroupModel(
			GameModel game,
			int? id = null,
			AnnouncementNavigationType navigationType = AnnouncementNavigationType.StartUp)
		{
			_game = game;
			SelectedOutlineId = id;
			ViewPosition = null;
			NavigationType = navigationType;
		}

		AnnouncementModel Model
		{
			get { return _game.Announcement; }
		}

		public int? SelectedOutlineId { get; set; }

		Task<GetAnnouncementOutlinesResponse>
			GetAnnouncementOutlinesResponseCache { get; set; }

		/// <summary>
		/// Non-null only after the cached fetch has completed successfully. It is null before any
		/// fetch, while one is pending, and after a fault or cancellation.
		/// </summary>
		public AnnouncementOutline[] Outlines
		{
			get
			{
				return (GetAnnouncementOutlinesResponseCache != null &&
					GetAnnouncementOutlinesResponseCache.Status == TaskStatus.RanToCompletion) ?
					GetAnnouncementOutlinesResponseCache.Result.Outlines : null;
			}
		}

		public float? ViewPosition { get; set; }

		public AnnouncementNavigationType NavigationType { get; set; }
		public bool IsStartupNavigated
		{
			// Only the StartUp navigation type counts as startup.
			get { return NavigationType == AnnouncementNavigationType.StartUp; }
		}

		public AnnouncementViewModel
			CreateAnnouncementViewModel()
		{
			return new AnnouncementViewModel(this,
				Model);
		}

		public AnnouncementDetailViewModel
			CreateAnnouncementDetailViewModel(int announcementId, bool isFirst, bool isLast)
		{
			return new AnnouncementDetailViewModel(announcementId, isFirst, isLast, _game);
		}

		public TransitionKey CreateChargeCoinShopForUnlockValiants(ChargeCoinShopGroupModel.Mode mode)
		{
			var value = new ChargeCoinShopGroupModel(_game, false, mode);
			// The key names the target page and carries the group model it needs.
			return new TransitionKey("ChargeCoinShop", value);
		}

		public TransitionKey CreateEventGroupModel(int slotId, int eventId, int leagueId)
		{
			return new TransitionKey("Event", new Event.EventGroupModel(_game, slotId, eventId, leagueId));
		}

		/// <summary>
		/// Three cases apply. A pending task is returned as is, so concurrent callers share one
		/// request and the later ct is ignored. A successful result is reused after passing its
		/// outlines and banners to Model.Resolve again. With no cache, or after a fault or
		/// cancellation, a new fetch starts and replaces the cache.
		/// </summary>
		public Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(CancellationToken ct)
		{
			if (GetAnnouncementOutlinesResponseCache != null &&
				!GetAnnouncementOutlinesResponseCache.IsCompleted)
			{
				return GetAnnouncementOutlinesResponseCache;
			}

			if (GetAnnouncementOutlinesResponseCache != null &&
				GetAnnouncementOutlinesResponseCache.Status == TaskStatus.RanToCompletion)
			{
				Model.Resolve(GetAnnouncementOutlinesResponseCache.Result.Outlines);
				Model.Resolve(GetAnnouncementOutlinesResponseCache.Result.Banners);
				return GetAnnouncementOutlinesResponseCache;
			}

			// The assignment's value is returned, so the caller gets the same task that is now
			// cached.
			return GetAnnouncementOutlinesResponseCache =
				Model.GetAnnouncementOutlinesAsync(ct);
		}

		public ClientPlatformType ClientPlatformType
		{
			get { return _game.AppInfo.ClientPlatform; }
		}

		public Task<InvitationInfo> GetInvitationInfoAsync()
		{
			return _game.Invitation.GetInvitationInfoAsync();
		}

		public Task IncrementCollaborationCounterAsync(int masterId, CancellationToken ct)
		{
			return Model.IncrementCollaborationCounterAsync(masterId, ct);
		}
	}
}
