/*
 * Shows one side of a battle report: an attack or defense header, the player's alliance icon, tag
 * and name, lost power, a hero section with gained experience and life bars, a list of troop
 * counts, and a button for the city position. The model is built once from a `BattleReport`. It
 * picks the player or NPC user, builds the hero thumbnail and life info only when a hero took
 * part, and turns the soldier counts into list rows. The view copies those values into its widgets
 * when it starts and again on every later data context change. The position button opens a dialog
 * and may then navigate to the chosen field position.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Profile;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// View bound to `ReportDetailBattleReportUserContentModel`; the attribute and the explicit
	/// `DataContextType` both name that model type.
	/// </summary>
	[DataContextType(typeof(ReportDetailBattleReportUserContentModel))]
	public class ReportDetailBattleReportUserContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IFieldPositionNavigatableDialogUser, IGlobalPositionUser
	{
		#region SerializeField

		[SerializeField]
		private Text _userHeaderText;
		[SerializeField]
		private Image _allianceIconImage;
		[SerializeField]
		private ContentControl _userThumbnailContent;
		[SerializeField]
		private Text _userTagText;
		[SerializeField]
		private Text _userNameText;
		[SerializeField]
		private Text _powerLabelText;
		[SerializeField]
		private Text _powerValueText;
		[SerializeField]
		private CommonButton _positionButton;

		[SerializeField]
		private GameObject _heroGroup;
		[SerializeField]
		private Text _heroHeaderText;
		[SerializeField]
		private ContentControl _heroThumbnailContent;
		[SerializeField]
		private List<Slider> _lifeSliders;
		[SerializeField]
		private Image _lifeIconImage;
		[SerializeField]
		private Text _lifeSliderText;
		[SerializeField]
		private Text _lifeDamageText;
		[SerializeField]
		private Text _heroExpLabelText;
		[SerializeField]
		private Text _heroExpValueText;

		[SerializeField]
		private Text _operationHeaderText;
		[SerializeField]
		private ListView _operationListView;

		#endregion

		public ReportDetailBattleReportUserContent()
		{
		}

		Type IDataContextType.DataContextType { get { return typeof(ReportDetailBattleReportUserContentModel); } }

		/// <summary>
		/// Hard cast of `DataContext`, so a data context of any other non-null type throws
		/// `InvalidCastException`.
		/// </summary>
		public ReportDetailBattleReportUserContentModel ViewModel
		{
			get { return (ReportDetailBattleReportUserContentModel)DataContext; }
		}

		/// <summary>
		/// Subscribes to later data context changes and then applies the current model at once, so
		/// a model assigned before start is still shown. A null model returns early and leaves
		/// whatever was displayed before.
		/// </summary>
		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				// `SetBindingThis` runs first because it sets the header and wires the position
				// button from the same model the other setters read.
				SetBindingThis(ViewModel);
				SetReport(ViewModel == null ? null : ViewModel.Report);
				SetUser(ViewModel == null ? null : ViewModel.User);
				SetUserThumbnailContentModel(ViewModel == null ? null : ViewModel.UserThumbnailContentModel);
				SetSoldiers(ViewModel == null ? null : ViewModel.Soldiers);
				SetLostPower(ViewModel == null ? 0L : ViewModel.LostPower);
				SetLifeInfo(ViewModel == null ? null : ViewModel.LifeInfo);
				SetHeroThumbnail(ViewModel == null ? null : ViewModel.HeroThumbnail);
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetReport(ViewModel == null ? null : ViewModel.Report);
				SetUser(ViewModel == null ? null : ViewModel.User);
				SetUserThumbnailContentModel(ViewModel == null ? null : ViewModel.UserThumbnailContentModel);
				SetSoldiers(ViewModel == null ? null : ViewModel.Soldiers);
				SetLostPower(ViewModel == null ? 0L : ViewModel.LostPower);
				SetLifeInfo(ViewModel == null ? null : ViewModel.LifeInfo);
				SetHeroThumbnail(ViewModel == null ? null : ViewModel.HeroThumbnail);
			}
		}

		/// <summary>
		/// Sets the fixed labels and the life icon once; none of these depend on the model.
		/// </summary>
		protected override void OnInitialized(CancellationToken ct)
		{
			_powerLabelText.text = ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.LostPower;
			_heroHeaderText.text = ScriptLocalization.TermDefinition_Common.Hero;
			_heroExpLabelText.text = ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.GainedHeroExp;
			_operationHeaderText.text = ScriptLocalization.TermDefinition_Common.Squad;
			_lifeIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Life);
		}

		protected override void StartInternal()
		{
			// Base start logic runs before the bindings are applied.
			base.StartInternal();

			OnStart();
		}

		private void SetBindingThis(ReportDetailBattleReportUserContentModel value)
		{
			// The header reads Attack when the report is offensive and Defense otherwise.
			_userHeaderText.text = (value.Report.IsOffensive ? ScriptLocalization.TermDefinition_Common.Attack : ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.Defense);

			// ポジションのボタン
			DataContextDisposables.Add(_positionButton.Click.Subscribe((_) =>
			{
				// The coroutine is started and not awaited, so the click handler returns at once
				// while the dialog runs.
				TaskHelper.StartCoroutine(ShowFieldPositionNavigatableDialogIterator(value)).FireAndForget();
			}));
			// ポジションのボタンのラベル.
			_positionButton.Label = value.Report.CityPosition.Format();
		}

		/// <summary>
		/// Waits for the position dialog task. A null result ends the coroutine with no navigation.
		/// Any other `GlobalPosition` is passed to field navigation together with this view's
		/// navigation token.
		/// </summary>
		private IEnumerator ShowFieldPositionNavigatableDialogIterator(ReportDetailBattleReportUserContentModel data)
		{
			var position = data.Report.CityPosition;
			// The formatted position is the dialog's label, and the raw position plus world id
			// tell it which place to show.
			Task<GlobalPosition> t = this.ShowFieldPositionNavigatableDialogAsync(position.Format(), position.Position, false, position.WorldId);
			yield return t;
			if (t.Result == null)
			{
				yield break;
			}

			var destination = t.Result;
			// 行先に遷移します
			yield return this.NavigateToFieldPositionAsync(destination, this.GetNavigationToken(), true);
		}

		private void SetReport(BattleReport value)
		{
			// The hero group is hidden only when soldier data exists and hero data does not. If
			// both are missing, the group stays visible and the experience text shows "???".
			if (value.BattleReportSoldiersItem != null && value.BattleReportValiantItem == null)
			{
				// 英雄出撃がない場合は英雄グループ部分非表示
				_heroGroup.gameObject.SetActive(false);
			}
			else
			{
				_heroGroup.gameObject.SetActive(true);
				_heroExpValueText.text = value.BattleReportValiantItem == null ? "???" : value.BattleReportValiantItem.Exp.ToSeparateString();
			}
		}

		private void SetHeroThumbnail(HeroThumbnailContentModel value)
		{
			_heroThumbnailContent.DataContext = value;
		}

		private void SetUser(IUser value)
		{
			// 同盟アイコンと略称の表示
			if (value != null && value.HasAlliance)
			{
				// The alliance symbol loads asynchronously and is cancelled if this view is
				// destroyed first.
				_allianceIconImage.SetAllianceSymbolAsync(this.GetAssetManager(), value.AllianceSummary.IconImageId, CancelOnDestroy);
				_userTagText.text = value.AllianceSummary.GetDisplayAllianceTag();
			}
			else
			{
				_allianceIconImage.gameObject.SetActive(false);
				_userTagText.text = string.Empty;
			}
			// プレイヤー名
			if (value != null)
			{
				_userNameText.text = value.Name;
			}
			else
			{
				// A null user gets the guard soldier label in place of a player name.
				_userNameText.text = ScriptLocalization.TermDefinition_Common.GuardSoldier;
			}
		}

		private void SetUserThumbnailContentModel(IUserThumbnailContentModel value)
		{
			_userThumbnailContent.DataContext = value;
		}

		private void SetSoldiers(ReportDetailBattleReportSoldierContentModel[] value)
		{
			_operationListView.DataContext = value;
		}

		private void SetLostPower(long value)
		{
			_powerValueText.text = value.ToSeparateString();
		}

		/// <summary>
		/// With no life info, both bars are full and both texts show "???". Otherwise
		/// `_lifeSliders[0]` shows Current/Max and `_lifeSliders[1]` shows Previous/Max. For
		/// example, Max 1000, Previous 800 and Current 500 give bars of 0.5 and 0.8, the text
		/// "500/800" and a damage value of 300. The list needs at least two sliders.
		/// </summary>
		private void SetLifeInfo(BattleLifeInfo value)
		{
			if (value == null)
			{
				_lifeSliders[0].value = 1f;
				_lifeSliders[1].value = 1f;
				_lifeSliderText.text = "???";
				_lifeDamageText.text = "???";
			}
			else
			{
				// The cast to float comes before the division, so the ratio is not truncated to 0
				// by integer division.
				_lifeSliders[0].value = (float)value.Current / value.Max;
				_lifeSliders[1].value = (float)value.Previous / value.Max;
				_lifeSliderText.text = $"{value.Current}/{value.Previous}";
				_lifeDamageText.text = String.Format(ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.DamageFormat, value.Previous - value.Current);
			}
		}
	}

	/// <summary>
	/// Model built once from a `BattleReport`; every property except the thumbnail model is fixed
	/// in the constructor.
	/// </summary>
	public class ReportDetailBattleReportUserContentModel : IReportDetailContentModel
	{
		public ReportDetailBattleReportUserContentModel(BattleReport battleReport)
		{
			Report = battleReport;

			// The cast to `IUser` lets `??` combine the two source types. `UserOutline` wins, and
			// `NpcUser` is used only when it is null. `User` is null when both are null.
			User = (IUser)battleReport.UserOutline ?? battleReport.NpcUser;
			Hero = battleReport.BattleReportValiantItem;
			if (Hero != null)
			{
				HeroThumbnail = new HeroThumbnailContentModel(Hero.Valiant.Info, User, true, true);
			}
			// The lazy row sequence is materialised into an array here, so the rows are built
			// once.
			Soldiers = this.ToContentModels(Report.BattleReportSoldiersItem).ToIndexedArray();
			LostPower = battleReport.LostPower;
			// Life info comes from the hero item, so it is null whenever no hero took part.
			LifeInfo = Hero == null ? null : Hero.LifeInfo;
		}

		/// <summary>
		/// Yields four rows for an offensive report and six for a defensive one; the two weapon
		/// rows appear only when defending. When `item` is null, every row keeps its label but gets
		/// a null count.
		/// </summary>
		private IEnumerable<ReportDetailBattleReportSoldierContentModel> ToContentModels(BattleReportSoldiersItem item)
		{
			yield return new ReportDetailBattleReportSoldierContentModel(ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.TotalTroopsCount, item == null ? (int?)null : item.EmbeddedSoldier, false);
			yield return new ReportDetailBattleReportSoldierContentModel(ScriptLocalization.TermDefinition_Common.InjuredTroop, item == null ? (int?)null : item.WoundedSoldier, true);
			yield return new ReportDetailBattleReportSoldierContentModel(ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.LostSoldiers, item == null ? (int?)null : item.KilledSoldier, true);
			if (!Report.IsOffensive)
				yield return new ReportDetailBattleReportSoldierContentModel(ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.DamagedWeapon, item == null ? (int?)null : item.WoundedDefenseSoldier, true);
			if (!Report.IsOffensive)
				yield return new ReportDetailBattleReportSoldierContentModel(ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.LostWeapon, item == null ? (int?)null : item.KilledDefenseSoldier, true);
			yield return new ReportDetailBattleReportSoldierContentModel(ScriptLocalization.TermDefinition_ReportDetailBattleReportUserContent.TotalDamage, item == null ? (int?)null : item.TotalDamage, true);
		}

		public BattleReport Report { get; private set; }
		public IUser User { get; private set; }
		/// <summary>
		/// A new thumbnail model is created on each read. A null user falls back to the system
		/// thumbnail.
		/// </summary>
		public IUserThumbnailContentModel UserThumbnailContentModel
		{
			get
			{
				if (User != null)
				{
					return new UserThumbnailContentModel(User, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
				}
				else
				{
					return new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.CrystalCastle);
				}
			}
		}
		public BattleReportValiantItem Hero { get; private set; }
		public ReportDetailBattleReportSoldierContentModel[] Soldiers { get; private set; }
		public long LostPower { get; private set; }
		public BattleLifeInfo LifeInfo { get; private set; }
		public HeroThumbnailContentModel HeroThumbnail { get; private set; }
	}
}
