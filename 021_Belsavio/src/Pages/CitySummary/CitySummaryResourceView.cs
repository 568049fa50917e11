/*
 * Drives the resource detail screen of the city summary. It has five resource tabs, three list
 * views (basic abilities, bonus abilities and producing buildings) and a return button.
 * StartInternal subscribes to data context and source property changes through OnStart, fills the
 * localized labels and selects the first tab. Switching a tab asks the view model to Invalidate
 * for that resource. When the view model reports its reassigned collections, the property-change
 * handler passes each one to the matching list view. AwaitReturn lets a caller wait for the back
 * button.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GeneratedCommon.Tasks;
using static I2.Loc.ScriptLocalization;

namespace Belsavio.Pages.CitySummary
{
	[DataContextType(typeof(CitySummaryResourceViewModel))]
	public partial class CitySummaryResourceView : CommonView, IDataContextType
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private ScrollRectManager _scrollRectManager;
		[SerializeField]
		private List<Text> _headerTexts;
		[SerializeField]
		private List<Text> _subLabelTexts;
		[SerializeField]
		private List<ListView> _contentListViews;
		[SerializeField]
		private List<CommonToggle> _tabToggles;
		[SerializeField]
		private CommonButton _returnButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(CitySummaryResourceViewModel); }
		}

		public CitySummaryResourceViewModel ViewModel
		{
			get { return (CitySummaryResourceViewModel)DataContext; }
		}
	}

	public partial class CitySummaryResourceView
	{
		private void OnStart()
		{
			// A new data context rebinds the tab toggles to that model and refills all three
			// lists. A null view model is skipped.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
				SetBasicAbilityContentModels(ViewModel?.BasicAbilityContentModels);
				SetBonusAbilityContentModels(ViewModel?.BonusAbilityContentModels);
				SetBuildingContentModels(ViewModel?.BuildingContentModels);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				// Only the three collection properties are handled, and nameof keeps these cases
				// in step with the view model's property names.
				switch (value.EventArgs.PropertyName)
				{
					case nameof(CitySummaryResourceViewModel.BasicAbilityContentModels):
						SetBasicAbilityContentModels(ViewModel?.BasicAbilityContentModels);
						break;
					case nameof(CitySummaryResourceViewModel.BonusAbilityContentModels):
						SetBonusAbilityContentModels(ViewModel?.BonusAbilityContentModels);
						break;
					case nameof(CitySummaryResourceViewModel.BuildingContentModels):
						SetBuildingContentModels(ViewModel?.BuildingContentModels);
						break;
				}
			});

			// Covers a data context that was already set before these subscriptions existed.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetBasicAbilityContentModels(ViewModel?.BasicAbilityContentModels);
				SetBonusAbilityContentModels(ViewModel?.BonusAbilityContentModels);
				SetBuildingContentModels(ViewModel?.BuildingContentModels);
			}
		}
	}

	public partial class CitySummaryResourceView
	{
		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			_titleText.text = TermDefinition.ResourceDetail;
			// _headerTexts, _subLabelTexts and _contentListViews are read by fixed index, so each
			// must hold at least three entries.
			_headerTexts[0].text = TermDefinition.Production;
			_headerTexts[1].text = TermDefinition.Ability;
			_headerTexts[2].text = TermDefinition.ListOfProductionBuilding;
			_subLabelTexts[0].text = TermDefinition_Common.IncreaseAmount;
			_subLabelTexts[1].text = TermDefinition.Level;
			_subLabelTexts[2].text = TermDefinition.AmountOfProduction;
			_returnButton.Label = TermDefinition_Common.Back;

			// Runs after OnStart, so when a view model is present the tab subscriptions already
			// exist to react to this toggle.
			_tabToggles[0].IsOn = true;
		}

		private void SetBindingThis(CitySummaryResourceViewModel value)
		{
			InitializeTab(value, ResourceType.Food);
			InitializeTab(value, ResourceType.Stone);
			InitializeTab(value, ResourceType.Wood);
			InitializeTab(value, ResourceType.Coin);
			InitializeTab(value, ResourceType.Ore);
		}

		private void SetBasicAbilityContentModels(IEnumerable<AbilityContentModel> value)
		{
			var listView = _contentListViews[0];
			// ToArray snapshots the sequence for the list view, and a null sequence makes it
			// throw. The same holds for the two methods below.
			listView.DataContext = value.ToArray();
		}

		private void SetBonusAbilityContentModels(IEnumerable<AbilityContentModel> value)
		{
			var listView = _contentListViews[1];
			listView.DataContext = value.ToArray();
		}

		private void SetBuildingContentModels(IEnumerable<CitySummaryBuildingContentModel> value)
		{
			var listView = _contentListViews[2];
			listView.DataContext = value.ToArray();
		}

		private void InitializeTab(CitySummaryResourceViewModel value, ResourceType type)
		{
			// Each resource type picks its toggle through type.ToIndex(), so _tabToggles needs an
			// entry for every index the five types produce.
			var toggle = _tabToggles[type.ToIndex()];
			toggle.Label = type.Format();
			// The handler captures the model passed in, so a tab switch invalidates the model that
			// was bound when the tabs were set up.
			DataContextDisposables.Add(toggle.IsOnChanged.Subscribe(isOn => ChangeTab(value, type, isOn)));
		}

		private void ChangeTab(CitySummaryResourceViewModel value, ResourceType type, bool isOn)
		{
			// Turning a toggle off does nothing. Only the toggle being switched on triggers a
			// reload, so one tab change runs Invalidate once.
			if (isOn && value != null)
			{
				// The scroll is reset first, so the new tab's lists don't open at the old tab's
				// offset.
				_scrollRectManager.SetVerticalNormalizedPosition();
				value.Invalidate(type);
			}
		}
	}

	public partial class CitySummaryResourceView
	{
		public Task AwaitReturn(CancellationToken ct)
		{
			// The cancel sound is set each time a caller starts waiting. The task finishes on the
			// first click after this call, or is cancelled through ct.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}
	}
}
