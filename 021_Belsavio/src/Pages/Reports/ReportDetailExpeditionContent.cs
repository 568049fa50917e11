/*
 * Shows an expedition report: its body text, the rewards list, a group of ability changes and the
 * alliance gifts. The model gets the ability rows from the report's ability differences. It takes
 * the alliance gifts from the expedition destination's master data, not from the report's rewards.
 * The view applies the model at start and on each later data context change. Its start method then
 * fills the fixed headers and descriptions. The ability group is the only section hidden when it
 * has no data.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Expedition;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
	[DataContextType(typeof(ReportDetailExpeditionContentModel))]
	public class ReportDetailExpeditionContent : CommonView, IDataContextType
	{
		[SerializeField]
		private Text _bodyText;
		[SerializeField]
		private Text _rewardHeaderText;
		[SerializeField]
		private ListView _rewardContentListView;
		[SerializeField]
		private GameObject _abilityGroup;
		[SerializeField]
		private Text _abilityHeaderText;
		/// <summary>
		/// Needs at least two entries; start fills index 0 with the collection count label and
		/// index 1 with the details label.
		/// </summary>
		[SerializeField]
		private Text[] _abilitySubHeaderTexts;
		[SerializeField]
		private Text _abilityDescriptionText;
		[SerializeField]
		private ListView _abilityListView;
		[SerializeField]
		private Text _allianceGiftHeaderText;
		[SerializeField]
		private Text _allianceGiftDescriptionText;
		[SerializeField]
		private ListView _allianceGiftListView;

		Type IDataContextType.DataContextType { get { return typeof(ReportDetailExpeditionContentModel); } }

		public ReportDetailExpeditionContentModel ViewModel
		{
			get { return (ReportDetailExpeditionContentModel)DataContext; }
		}

		private void OnStart()
		{
			// Non-null changes rebind all four parts; a null model returns early and leaves the
			// previous content in place.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBody(ViewModel == null ? null : ViewModel.Body);
				SetRewardContents(ViewModel == null ? null : ViewModel.RewardContents);
				SetExpeditionAbilityListContentModels(ViewModel == null ? null : ViewModel.ExpeditionAbilityListContentModels);
				SetAllianceGifts(ViewModel == null ? null : ViewModel.AllianceGifts);
			});

			if (ViewModel != null)
			{
				SetBody(ViewModel == null ? null : ViewModel.Body);
				SetRewardContents(ViewModel == null ? null : ViewModel.RewardContents);
				SetExpeditionAbilityListContentModels(ViewModel == null ? null : ViewModel.ExpeditionAbilityListContentModels);
				SetAllianceGifts(ViewModel == null ? null : ViewModel.AllianceGifts);
			}
		}

		protected override void StartInternal()
		{
			// Base start logic runs first, then the bindings, then the fixed localized texts.
			base.StartInternal();

			OnStart();
			_rewardHeaderText.text = ScriptLocalization.TermDefinition_ReportDetailExpeditionContent.RewardHeader;
			_abilityHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.ExpeditionAbilityHeader;
			_abilitySubHeaderTexts[0].text = ScriptLocalization.TermDefinition_ExpeditionCommon.CollectionCount;
			_abilitySubHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.Details;
			_abilityDescriptionText.text = ScriptLocalization.TermDefinition_ReportDetailExpeditionContent.AbilityDescription;
			_allianceGiftHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGift;
			_allianceGiftDescriptionText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGiftDescription;
		}

		private void SetBody(string value)
		{
			_bodyText.text = value;
		}

		/// <summary>
		/// The reward list has no empty placeholder, unlike the collection report, so null or empty
		/// rewards just give an empty list.
		/// </summary>
		private void SetRewardContents(RewardPlan[] value)
		{
			_rewardContentListView.DataContext = value;
		}

		private void SetExpeditionAbilityListContentModels(ExpeditionAbilityListContentModel[] value)
		{
			// The whole ability group is hidden when the array is null or empty; the list view is
			// given the value either way.
			_abilityGroup.SetActive(value != null && value.Any());
			_abilityListView.DataContext = value;
		}

		private void SetAllianceGifts(RewardPlanAllianceGift[] value)
		{
			_allianceGiftListView.DataContext = value;
		}
	}

	public class ReportDetailExpeditionContentModel : IReportDetailContentModel
	{
		public ReportDetailExpeditionContentModel(ReportExpedition report)
		{
			Body = report.Body;
			RewardContents = report.Rewards;
			// Each ability difference from the report becomes one list row, and the rows are
			// materialised into an array.
			ExpeditionAbilityListContentModels = report.GetExpeditionAbilityDifferences()
				.Select(x => new ExpeditionAbilityListContentModel(x)).ToIndexedArray();
			// The gifts come from the destination's master data, so they depend on where the
			// expedition went and not on the report's own rewards.
			AllianceGifts = report.ExpeditionDestinationMaster.AllianceGiftMaster
				.Select(x => x.ToRewardPlan()).ToArray();
		}

		public string Body { get; private set; }
		public RewardPlan[] RewardContents { get; private set; }
		public ExpeditionAbilityListContentModel[] ExpeditionAbilityListContentModels { get; private set; }
		public RewardPlanAllianceGift[] AllianceGifts { get; private set; }
	}
}
