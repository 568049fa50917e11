/*
 * Shows one expedition-related research requirement as its name and a met or unmet mark, with a
 * research-speed icon loaded at start. The view binds its RequirementResearchForExpedition at
 * start and on each context change, and a cleared context leaves the old display in place.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Research
{
	[DataContextType(typeof(RequirementResearchForExpedition))]
	public class RequirementResearchForExpeditionContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private Text _requirementText;

		[SerializeField]
		private Image _iconImage;

		[SerializeField]
		private Toggle _checkToggle;

		[SerializeField]
		private Toggle _crossToggle;

		Type IDataContextType.DataContextType
		{
			get { return typeof (RequirementResearchForExpedition); }
		}

		public new RequirementResearchForExpedition ViewModel
		{
			get { return (RequirementResearchForExpedition) DataContext; }
		}

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetSufficiency(ViewModel == null ? RequirementSufficiency.Enough : ViewModel.Sufficiency);
			});
			if (ViewModel != null)
			{
				SetName(ViewModel == null ? null : ViewModel.Name);
				SetSufficiency(ViewModel == null ? RequirementSufficiency.Enough : ViewModel.Sufficiency);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
			// The icon depends on no bound data, so it is set once at start.
			_iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.ResearchSpeed);
		}

		void SetName(string value)
		{
			_requirementText.text = value;
		}

		void SetSufficiency(RequirementSufficiency value)
		{
			// The check and cross toggles are always set opposite, so exactly one is on: Enough
			// turns on the check, any other value the cross.
			var isOn = (value == RequirementSufficiency.Enough);
			_checkToggle.isOn = isOn;
			_crossToggle.isOn = !isOn;
		}
	}
}
