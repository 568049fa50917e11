/*
 * Shows one defender's standby troops in a battle report: a header, the owner's name, alliance
 * icon and thumbnail, the pending soldier total and a list of soldier rows.
 * ReportBattleDetailStandbyContentModel wraps a BattleReportStandbySoldierDetail and computes each
 * value when it is read, and the view copies those values into its UI controls. The view refreshes
 * everything when its data context is replaced. It refreshes a single control when the model
 * raises a change for a matching property name. If a model is already assigned at start, it does a
 * first full fill.
 */
using GeneratedCommon.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Tasks;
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
	[DataContextType(typeof(ReportBattleDetailStandbyContentModel))]
	public class ReportBattleDetailStandbyContent : CommonView, IDataContextType, IAssetConsumer
	{
		#region serialized
		#pragma warning disable 0649
		[SerializeField] private Text _headerText;
		[SerializeField] private Image _allianceIconImage;
		[SerializeField] private ContentControl _userThumbnailContent;
		[SerializeField] private Text _userNameText;
		[SerializeField] private Text _soldierLabelText;
		[SerializeField] private Text _soldierValueText;
		[SerializeField] private Text _listLabelText;
		[SerializeField] private ListView _soldierListView;
		#pragma warning restore 0649
		#endregion

		#region field
		#endregion

		#region property
		Type IDataContextType.DataContextType
		{
			get { return typeof(ReportBattleDetailStandbyContentModel); }
		}
		#endregion

		#region method
		public ReportBattleDetailStandbyContentModel ViewModel
		{
			get { return (ReportBattleDetailStandbyContentModel)DataContext; }
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
			// These labels come only from localization and do not depend on the model, so they are
			// written once at start.
			_headerText.text = ScriptLocalization.TermDefinition_ReportBattleDetailContent.Defense;
			_soldierLabelText.text = ScriptLocalization.TermDefinition_ReportBattleDetailStandbyContent.DefencePendingSoldierCount;
			_listLabelText.text = ScriptLocalization.TermDefinition_Common.SoldierCount;
		}
		#endregion

		//----------------------------------------------------------------------------
		//                               privates
		//----------------------------------------------------------------------------
		#region method
		private void OnStart()
		{
			// A new data context replaces every displayed value at once. A null context leaves the
			// previous values on screen, because the handler returns early.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetUser(ViewModel.User);
				SetAllianceIconImageId(ViewModel.AllianceIconImageId);
				SetUserThumbnailContent(ViewModel.UserThumbnailContent);
				SetStandbySoldierQuantity(ViewModel.StandbySoldierQuantity);
				SetSoldiers(ViewModel.Soldiers);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				// Property names are matched as literal strings, so a case only runs if the model
				// raises exactly that name, and other names are ignored. When the view model is
				// null, each setter gets null or 0.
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
					case "StandbySoldierQuantity":
						SetStandbySoldierQuantity(ViewModel == null ? 0L : ViewModel.StandbySoldierQuantity);
						break;
					case "Soldiers":
						SetSoldiers(ViewModel == null ? null : ViewModel.Soldiers);
						break;
				}
			});

			// Covers a model assigned before start, because the subscriptions above only react to
			// later changes.
			if (ViewModel != null)
			{
				SetUser(ViewModel.User);
				SetAllianceIconImageId(ViewModel.AllianceIconImageId);
				SetUserThumbnailContent(ViewModel.UserThumbnailContent);
				SetStandbySoldierQuantity(ViewModel.StandbySoldierQuantity);
				SetSoldiers(ViewModel.Soldiers);
			}
		}

		/// <summary>
		/// With an id, the alliance symbol is loaded asynchronously and cancelled if the view is
		/// destroyed. Without one, the icon's GameObject is deactivated.
		/// </summary>
		private void SetAllianceIconImageId(int? value)
		{
			if (value.HasValue)
			{
				_allianceIconImage.SetAllianceSymbolAsync(this.GetAssetManager(), value.Value, CancelOnDestroy).FireAndForget();
			}
			else
			{
				_allianceIconImage.gameObject.SetActive(false);
			}
		}

		private void SetUserThumbnailContent(UserThumbnailContentModel value)
		{
			_userThumbnailContent.DataContext = value;
		}

		private void SetUser(IUser value)
		{
			_userNameText.text = value.GetDisplayName();
		}

		private void SetStandbySoldierQuantity(long value)
		{
			_soldierValueText.text = value.ToSeparateString();
		}

		/// <summary>
		/// ToArray runs the model's lazy query once at this point, so the filter and sort are
		/// applied here and the list view receives a fixed snapshot.
		/// </summary>
		private void SetSoldiers(IEnumerable<ReportBattleDetailStandbySoldierContentModel> value)
		{
			_soldierListView.DataContext = value.ToArray();
		}
		#endregion
	}

	public class ReportBattleDetailStandbyContentModel : BindableBase
	{
		public ReportBattleDetailStandbyContentModel(BattleReportStandbySoldierDetail detailItem)
		{
			_detailItem = detailItem;
			// Uses the player user and falls back to the NPC user when the player user is null.
			User = (IUser)_detailItem.User ?? _detailItem.NpcUser;
		}

		#region field
		private BattleReportStandbySoldierDetail _detailItem;
		#endregion

		#region property
		public IUser User { get; private set; }
		public int? AllianceIconImageId
		{
			get { return User.AllianceSummary != null ? User.AllianceSummary.IconImageId : (int?)null; }
		}
		public UserThumbnailContentModel UserThumbnailContent
		{
			get
			{
				// A new thumbnail model is built on every read, so each refresh gives the
				// thumbnail control a fresh instance.
				return new UserThumbnailContentModel(User, true, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
			}
		}
		public long StandbySoldierQuantity
		{
			get { return _detailItem.Soldiers.GetQuantity(); }
		}
		public IEnumerable<ReportBattleDetailStandbySoldierContentModel> Soldiers
		{
			get
			{
				// Drops entries whose quantity is zero or below and sorts the rest by master tier;
				// OrderBy is stable, so equal tiers keep their source order. Example: tier 3 with
				// quantity 10, tier 1 with quantity 0 and tier 2 with quantity 5 yield rows for
				// tier 2 and then tier 3. A null soldier collection gives an empty sequence.
				return _detailItem.Soldiers.EmptyIfNull()
					.Where(soldier => soldier.Quantity > 0)
					.OrderBy(soldier => soldier.SoldierMaster.Tier)
					.Select(soldier => new ReportBattleDetailStandbySoldierContentModel(soldier));
			}
		}
		#endregion

		#region method
		#endregion
	}
}
