/*
 * Shows a world-age requirement as a localized sentence built from the age name, with check and
 * cross toggles for whether it is met. The RequirementWorldAge in DataContext is applied at start
 * and after each non-null context change, while a cleared context leaves the old display.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Research
{
	[DataContextType(typeof (RequirementWorldAge))]
	public class RequirementWorldAgeContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private Text _requirementText;

		[SerializeField]
		private Toggle _checkToggle;

		[SerializeField]
		private Toggle _crossToggle;

		Type IDataContextType.DataContextType
		{
			get { return typeof(RequirementWorldAge); }
		}

		public new RequirementWorldAge ViewModel
		{
			get { return (RequirementWorldAge)DataContext; }
		}

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
				SetSufficiency(ViewModel == null ? RequirementSufficiency.Enough : ViewModel.Sufficiency);
			});
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetSufficiency(ViewModel == null ? RequirementSufficiency.Enough : ViewModel.Sufficiency);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetBindingThis(RequirementWorldAge value)
		{
			// The age name is passed to the localized format as argument {0}.
			_requirementText.text = string.Format(ScriptLocalization.TermDefinition_RequirementWorldAgeContent.AfterWorldAgeFormat, value.Name);
		}

		void SetSufficiency(RequirementSufficiency value)
		{
			// Exactly one toggle ends up on: the check for Enough, the cross for any other
			// sufficiency.
			var isOn = (value == RequirementSufficiency.Enough);
			_checkToggle.isOn = isOn;
			_crossToggle.isOn = !isOn;
		}
	}
}
