/*
 * Shows a troop skin's name, its formatted type and a march animation of its soldiers.
 * StartInternal creates the animation pool and animation on _marchContainer before calling
 * OnStart. OnStart may apply the model at once, and SetBindingThis relies on _marchAnimation
 * already existing. Each apply sets both texts, replays the animation and subscribes the close
 * button.
 */
using System;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Views
{
	[DataContextType(typeof(TroopsSkinDetailDialogModel))]
	public class TroopsSkinDetailDialog : DialogBase,
		IComposite,
		IDataContextType,
		IAssetConsumer,
		IAudioConsumer
    {
	   
		[SerializeField] private Text _titleText;
		[SerializeField] private GameObject _marchContainer;
		[SerializeField] private Text _descriptionText;
		[SerializeField] private CommonButton _closeButton;

		private FieldMarchAnimationPool _marchAnimationPool;
		private FieldMarchAnimation _marchAnimation;
		

		#region DataContext

		System.Type IDataContextType.DataContextType
		{
			get { return typeof(TroopsSkinDetailDialogModel); }
		}

		public TroopsSkinDetailDialogModel ViewModel
		{
			get { return (TroopsSkinDetailDialogModel)this.DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if(ViewModel == null) return;
				this.SetBindingThis(ViewModel);
			});
			this.SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch(value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.Master): break;
						case nameof(ViewModel.IsLocked): break;
						default: break;
					}
				});
			if(ViewModel != null) this.SetBindingThis(ViewModel);
        }
		#endregion

		protected override void StartInternal()
		{
			base.StartInternal();

			_marchAnimationPool = new FieldMarchAnimationPool(this.GetAssetManager(), _marchContainer.transform);
			_marchAnimation = new FieldMarchAnimation(_marchContainer, this, null);
			_marchAnimation.SetFieldMarchAnimationPool(_marchAnimationPool);

			OnStart();

			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			_closeButton.Sound = SoundEffectNames.Cancel;
		}

        private void SetBindingThis(TroopsSkinDetailDialogModel value)
        {
            // Requires a non-null Master; a model built with a null master throws here.
            _titleText.text = value.Master.Name;
            _descriptionText.text = value.Master.Type.Format();

			// Clearing first keeps soldiers from a previously shown skin out of the new animation.
			_marchAnimation.Clear();
			_marchAnimation.Update(value.Master.ToMarchSoldier());

			// The close handler is subscribed on each apply rather than once at start, and is
			// registered in DataContextDisposables.
			this.DataContextDisposables.Add(_closeButton.Click.Subscribe(() =>
			{
				Close();
			}));
		}
	}
}
