/*
 * Shows one participant in a battle report: name, alliance icon, thumbnail, defeated-troop count,
 * and a list of soldier rows under four column labels. ReportBattleDetailUserContentModel wraps a
 * BattleAssistedUser. When a participant has neither a player nor an NPC user, it falls back to a
 * guard-soldier name and a system thumbnail. The view binds the same way as the standby content: a
 * full refresh when the data context changes, a single refresh by property name, and a first fill
 * at start. Its labels are set in OnInitialized instead.
 */
using GeneratedCommon.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
	[DataContextType(typeof(ReportBattleDetailUserContentModel))]
	public class ReportBattleDetailUserContent : CommonView, IDataContextType, IAssetConsumer
	{
		#region serialized
#pragma warning disable 0649
		[SerializeField] private Image _allianceIconImage;
		[SerializeField] private ContentControl _userThumbnailContent;
		[SerializeField] private Text _userNameText;
		[SerializeField] private Text _soldierLabelText;
		[SerializeField] private Text _soldierValueText;
		/// <summary>
		/// Holds the list column labels. OnInitialized writes to indices 0 through 3, so the list
		/// needs at least four entries.
		/// </summary>
		[SerializeField] private List<Text> _listLabelTexts;
		[SerializeField] private ListView _soldierListView;
#pragma warning restore 0649
		#endregion

		#region field
		#endregion

		#region property
		Type IDataContextType.DataContextType
		{
			get { return typeof(ReportBattleDetailUserContentModel); }
		}
		#endregion

		#region method
		public ReportBattleDetailUserContentModel ViewModel
		{
			get { return (ReportBattleDetailUserContentModel)DataContext; }
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		protected override void OnInitialized(CancellationToken ct)
		{
			_soldierLabelText.text = ScriptLocalization.TermDefinition_ReportBattleDetailUserContent.DefeatedTroopsCount;
			_listLabelTexts[0].text = ScriptLocalization.TermDefinition_Common.SquadCount;
			_listLabelTexts[1].text = ScriptLocalization.TermDefinition_ReportBattleDetailUserContent.InjuredDamaged;
			_listLabelTexts[2].text = ScriptLocalization.TermDefinition_ReportBattleDetailUserContent.Lost;
			_listLabelTexts[3].text = ScriptLocalization.TermDefinition_ReportBattleDetailUserContent.Survived;
		}
		#endregion

		//----------------------------------------------------------------------------
		//                               privates
		//----------------------------------------------------------------------------
		#region method
		private void OnStart()
		{
			// A null data context returns early and keeps the last shown participant.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetUser(ViewModel.User);
				SetAllianceIconImageId(ViewModel.AllianceIconImageId);
				SetUserThumbnailContent(ViewModel.UserThumbnailContent);
				SetDecimatedSoldiers(ViewModel.DecimatedSoldiers);
				SetSoldiers(ViewModel.Soldiers);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "User":
						SetUser(ViewModel == null ? null : ViewModel.User);
						break;
					case "AllianceIconImageId":
						SetAllianceIconImageId(ViewModel == null ? (int?)null : ViewModel.AllianceIconImageId);
						break;
					case "UserThumbnailContent":
						SetUserThumbnailContent(ViewModel == null ? null : ViewModel.UserThumbnailContent);
						break;
					case "DecimatedSoldiers":
						SetDecimatedSoldiers(ViewModel == null ? 0 : ViewModel.DecimatedSoldiers);
						break;
					case "Soldiers":
						SetSoldiers(ViewModel == null ? null : ViewModel.Soldiers);
						break;
				}
			});

			if (ViewModel != null)
			{
				SetUser(ViewModel.User);
				SetAllianceIconImageId(ViewModel.AllianceIconImageId);
				SetUserThumbnailContent(ViewModel.UserThumbnailContent);
				SetDecimatedSoldiers(ViewModel.DecimatedSoldiers);
				SetSoldiers(ViewModel.Soldiers);
			}
		}

		/// <summary>
		/// Without an id, the icon's GameObject is deactivated. With one, the alliance symbol load
		/// is started and tied to CancelOnDestroy.
		/// </summary>
		private void SetAllianceIconImageId(int? value)
		{
			if (value.HasValue)
			{
				_allianceIconImage.SetAllianceSymbolAsync(this.GetAssetManager(), value.Value, CancelOnDestroy);
			}
			else
			{
				_allianceIconImage.gameObject.SetActive(false);
			}
		}

		private void SetUserThumbnailContent(IUserThumbnailContentModel value)
		{
			_userThumbnailContent.DataContext = value;
		}

		/// <summary>
		/// A null user means neither a player nor an NPC user was attached, and it is shown as the
		/// localized guard-soldier name.
		/// </summary>
		private void SetUser(IUser value)
		{
			if (value != null)
			{
				_userNameText.text = value.GetDisplayName();
			}
			else
			{
				_userNameText.text = ScriptLocalization.TermDefinition_Common.GuardSoldier;
			}
		}

		private void SetDecimatedSoldiers(int value)
		{
			_soldierValueText.text = value.ToSeparateString();
		}

		private void SetSoldiers(IEnumerable<ReportBattleDetailSoldierContentModel> value)
		{
			_soldierListView.DataContext = value.ToArray();
		}
		#endregion
	}

	public class ReportBattleDetailUserContentModel : BindableBase
	{
		public ReportBattleDetailUserContentModel(BattleAssistedUser user)
		{
			_user = user;
			// Both sources may be null, which leaves User null; the alliance and thumbnail
			// properties below check for that case.
			User = (IUser)_user.User ?? _user.NpcUser;
		}

		#region field
		private BattleAssistedUser _user;
		#endregion

		#region property
		public IUser User { get; private set; }
		public int? AllianceIconImageId { get { return User == null || User.AllianceSummary == null ? (int?)null : User.AllianceSummary.IconImageId; } }
		public IUserThumbnailContentModel UserThumbnailContent
		{
			get
			{
				if (User != null)
				{
					return new UserThumbnailContentModel(User, true, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
				}

				// With no user, a fixed system thumbnail stands in for a player portrait.
				return new SystemThumbnailContentModel(Belsavio.ResourceModel.AssetManagerExtensions.SystemThumbnailName.CrystalCastle);
			}
		}
		public int DecimatedSoldiers { get { return _user.DecimatedSoldiers; } }
		public IEnumerable<ReportBattleDetailSoldierContentModel> Soldiers
		{
			get
			{
				// Keeps soldiers whose Embeded value is above zero and sorts them by master tier,
				// with stable order for ties. Example: Embeded 0 at tier 1 and Embeded 4 at tier 2
				// leave only the tier 2 row. Each read builds a new lazy query, and SetSoldiers
				// evaluates it with ToArray.
				return _user.Soldiers.EmptyIfNull()
					.Where(soldier => soldier.Embeded > 0)
					.OrderBy(soldier => soldier.SoldierMaster.Tier)
					.Select(soldier => new ReportBattleDetailSoldierContentModel(soldier));
			}
		}
		#endregion
	}
}
