/*
 * Dialog showing a soldier master's name and description, taken from its SoldierDetailDialogModel.
 * At start it fills the texts from the current data context, fills them again on each data context
 * change, and wires the localized close button to Close.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Soldier
{
	[DataContextType(typeof(SoldierDetailDialogModel))]
	public class SoldierDetailDialog : DialogBase, IDataContextType
	{
		[SerializeField] Text _titleText;
		[SerializeField] Text _descriptionText;
		[SerializeField] CommonButton _closeButton;

		Type IDataContextType.DataContextType { get { return typeof(SoldierDetailDialogModel); } }

		public SoldierDetailDialogModel ViewModel { get { return (SoldierDetailDialogModel)DataContext; } }

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				// A cleared data context leaves the last texts shown instead of failing on a null
				// model.
				if (this.ViewModel == null) return;
				this.SetMaster(ViewModel.Master);
			});
			if (this.ViewModel != null)
			{
				this.SetMaster(ViewModel.Master);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
			Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));
		}

		void SetMaster(Belsavio.DataModels.SoldierMaster value)
		{
			_titleText.text = value.Name;
			_descriptionText.text = value.Description;
		}
	}
}
