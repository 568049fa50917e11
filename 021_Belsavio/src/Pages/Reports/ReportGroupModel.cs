/*
 * Holds the state shared by the report pages: the report cache, the selected box type, the page
 * mode, the mail draft with its selected addresses, and the player's alliance detail. Server calls
 * go through the game's report, alliance and chat models, and on success the cache is updated to
 * match, for example by deleting reports or marking them read, protected or replied. Box selection
 * is a stack, so a shared report opened on top of a box can be undone back to that box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Alliance;
using TaskNavigation.Navigatables;
using UnityEngine;

namespace Belsavio.Pages.Reports
{
	public enum Mode
	{
		Top,
		BoxLimit,
		MailCreation,
		OthersReportDetail,
		SharedReportDetail,
	}

	public enum BattleReportDetailMode
	{
		Detail,
		StandbySoldierDetail,
	}

	public class ReportGroupModel
	{
		private readonly GameModel _game;

		/// <summary>
		/// CreationInfo is still null here because the private constructor never sets it. Passing a
		/// user therefore always creates a draft addressed to that user and opens mail creation.
		/// </summary>
		public ReportGroupModel(GameModel game, IUser user = null)
		: this(game)
		{
			if (user != null)
			{
				if (CreationInfo == null)
				{
					CreationInfo = ReportMailCreationInfo.NewTo(user);
				}
				Mode = Mode.MailCreation;
			}
			else
			{
				Mode = Mode.Top;
			}
		}

		public ReportGroupModel(GameModel game, Mode mode)
		: this(game)
		{
			Mode = mode;
		}

		/// <summary>
		/// The stack starts with one Report entry, so Peek has an item from the first read.
		/// </summary>
		Stack<ViewReportboxType> _boxTypeStack = new Stack<ViewReportboxType>(new[] { ViewReportboxType.Report });

		ReportGroupModel(GameModel game)
		{
			_game = game;
			Cache = new CachedReportInventory(game.Report, game.Chat);
		}

		public ReportModel ReportModel { get { return _game.Report; } }

		public BadgeModel BadgeModel { get { return _game.Badge; } }

		AllianceModel AllianceModel { get { return _game.Alliance; } }

		public CachedReportInventory Cache { get; private set; }

		public Mode Mode { get; private set; }

		public ViewReportboxType SelectedBoxType
		{
			get
			{
				return _boxTypeStack.Peek();
			}

			// Setting a normal box replaces the top entry, while setting SharedReport pushes on
			// top of it. Example: [Report] becomes [SharedReport, Report], and a second
			// SharedReport makes three entries. The bottom entry is therefore always a normal box.
			// The cache is switched to the new box every time.
			set
			{
				if (value != ViewReportboxType.SharedReport)
				{
					// SharedReport と通常のボックス切り替えをStackableにする
					// 遷移先が SharedReport だった 場合、この限りでない
					_boxTypeStack.Pop();
				}
				_boxTypeStack.Push(value);
				Cache.ReportboxType = value;
			}
		}

		/// <summary>
		/// Pops each SharedReport on top and points the cache at each box it reveals. It stops at
		/// the first normal box.
		/// </summary>
		public void UndoBoxTypeIfReturnFromSharedReport()
		{
			while (SelectedBoxType == ViewReportboxType.SharedReport)
			{
				_boxTypeStack.Pop();
				Cache.ReportboxType = SelectedBoxType;
			}
		}

		public bool IsTranslatorEnabled => _game.Masters.IsTranslatorEnabled;

		internal bool CanJoinAlliance => AllianceModel.CanJoinAlliance;

		public float? ViewPosition { get; set; }

		public Task DeleteReportsAsync(ReportId[] ids, CancellationToken ct)
		{
			return ReportModel.DeleteReportsAsync(ids, ct)
				.OnSuccess(() => Cache.DeleteAsync(ids.Select(x => new ReportReferenceKey(x)), ct));
		}

		public Task SendMailAsync(int[] userIds, string title, string body, ReportId replyId, CancellationToken ct)
		{
			return ReportModel.SendMailAsync(userIds, title, body, replyId, ct)
				.OnSuccess(() =>
				{
					if (replyId != null)
					{
						Cache.GetItem(new ReportReferenceKey(replyId)).IsReplied = true;
					}
				});
		}

		public Task ProtectReportsAsync(ReportId[] ids, bool isProtect, CancellationToken ct)
		{
			return ReportModel.ProtectReportsAsync(ids, isProtect, ct)
				.OnSuccess(() =>
				{
					foreach (var id in ids)
					{
						var report = Cache.GetItem(new ReportReferenceKey(id));
						if (report != null)
						{
							report.IsProtected = isProtect;
						}
					}
				});
		}

		public Task ReadReportsAsync(ReportId[] ids, CancellationToken ct)
		{
			return ReportModel.ReadReportsAsync(ids, ct).OnSuccess(() =>
			{
				foreach (var id in ids)
				{
					var report = Cache.GetItem(new ReportReferenceKey(id));
					if (report != null)
					{
						report.IsRead = true;
					}
				}
			});
		}

		public ReportMailCreationViewModel CreationViewModel { get { return new ReportMailCreationViewModel(this, CreationInfo); } }

		private ReportMailCreationInfo _creationInfo;
		public ReportMailCreationInfo CreationInfo
		{
			get { return _creationInfo; }
			set
			{
				// Replacing the draft also clears the selected addresses, so a selection never
				// outlives its draft.
				_creationInfo = value;
				SelectedUserAddressTable.Clear();
			}
		}

		private Dictionary<int, ReportMailAddressSelectionContentModel> _selectedUserAddressTable;
		public Dictionary<int, ReportMailAddressSelectionContentModel> SelectedUserAddressTable
		{
			get { return _selectedUserAddressTable ?? (_selectedUserAddressTable = new Dictionary<int, ReportMailAddressSelectionContentModel>()); }
		}

		public User Player => _game.Repository.User.Item;
		private Task<AllianceDetail> _allianceDetail;
		/// <summary>
		/// The first successful lookup is kept as a completed task and returned on later calls.
		/// Calls made before that lookup finishes each start their own request.
		/// </summary>
		public Task<AllianceDetail> GetPlayerAllianceDetailAsync()
		{
			if (_allianceDetail != null)
			{
				return _allianceDetail;
			}

			return _game.Alliance.GetAllianceDetailAsync(Player.PresentWorldId, Player.Alliance.Id)
				.OnSuccessWithTask(r =>
				{
					_allianceDetail = Task.FromResult(r.Detail);
					return _allianceDetail;
				});
		}

		public Task<IEnumerable<UserForAlliance>> GetAllianceMembers(int allianceId)
		{
			return _game.Alliance.GetAllianceMembersAsync(allianceId);
		}

		public BattleReportDetailMode BattleReportDetailMode { get; set; }

		public Task<ReportBattleDetailViewModel> CreateReportBattleDetailViewModelAsync()
		{
			return TaskHelper.StartCoroutine<ReportBattleDetailViewModel>(callback => CreateReportBattleDetailViewModelIterator(callback, BattleReportDetailMode));
		}

		IEnumerator CreateReportBattleDetailViewModelIterator(Action<ReportBattleDetailViewModel> callback, BattleReportDetailMode mode)
		{
			// A chat id is passed only when viewing a shared report written by another user; the
			// cache key's id is then read as that chat id. Otherwise the chat id is null.
			var chatId = SelectedBoxType == ViewReportboxType.SharedReport && Cache.Item.UserId != Player.Id ? (ChatId)Cache.Key.Id.Key : null;

			// Detail wraps the response's Detail field, while StandbySoldierDetail wraps the whole
			// response.
			switch (mode)
			{
				case BattleReportDetailMode.Detail:
					var response = ReportModel.GetBattleReportDetailAsync(
							this.Cache.Item.ReportId,
							chatId, CancellationToken.None);
					yield return response;

					var detailResponse = response.Result;
					callback(new ReportBattleDetailViewModel(detailResponse.Detail));

					break;

				case BattleReportDetailMode.StandbySoldierDetail:
					var standbyResponse = ReportModel.GetBattleReportStandbySoldierDetailAsync(
							this.Cache.Item.ReportId,
							chatId, CancellationToken.None);
					yield return standbyResponse;

					var standbyDetailResponse = standbyResponse.Result;
					callback(new ReportBattleDetailViewModel(standbyDetailResponse));
					break;
			}
		}

		public AllianceGroupModel CreateAllianceGroupModel(AllianceOutline alliance)
		{
			var setting = AllianceModel.IsOwnAlliance(alliance)
				? AllianceGroupSetting.ToMyAllianceProfile()
				: AllianceGroupSetting.ToAllianceProfile(alliance.Id);

			return new AllianceGroupModel(_game, setting);
		}

		public Task<TranslateMailResponse> TranslateMailAsync(ReportId reportId, string languageCode, CancellationToken ct)
		{
			return ReportModel.TranslateMailAsync(reportId, languageCode, ct);
		}

		public Task SendChatMessageAsync(ChatType groupType, Report report)
		{
			var group = _game.Chat.Groups
				.FirstOrDefault(g => g.Group.Type == groupType);
			// If no chat group of that type exists, nothing is sent and an already completed task
			// is returned.
			if (group == null)
			{
				return Task.CompletedTask;
			}

			return _game.Chat.SendChatMessageAsync(group.GroupId,
				report.Title,
				report.ReportId,
				new GlobalPosition[0]
			);
		}

		/// <summary>
		/// Adds the report to the cache and switches to the SharedReport box before loading that
		/// box's outlines. It then selects the report by its key. The pages' NavigateToDetailAsync
		/// methods chain their navigation onto this task.
		/// </summary>
		public Task SetSharedReportAsync(ReportReferenceKey key, Report report, CancellationToken ct)
		{
			Cache.Add(key, report);
			SelectedBoxType = ViewReportboxType.SharedReport;
			return Cache.GetOutlinesAsync(ViewReportboxType.SharedReport, ct)
				.OnSuccess(() => Cache.SelectReportAsync(key, ct));
		}
	}
}
