/*
 * Shows the gallery quest header: on start it sets the title to a localized term and binds the
 * info button whenever a view model is present, both at once and after each data context change. A
 * click starts a coroutine that builds a gallery summary dialog model from the data bag's factory,
 * waits a frame, loads it and then shows it in the dialog group without awaiting the result.
 */
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using UnityEngine;
using System;
using GeneratedCommon.Tasks;
using System.Collections;

namespace Belsavio.Pages.Mission
{
	[DataContextType(typeof(GalleryQuestSelectionContentModel))]
	public class GalleryQuestHeaderContent : CommonView, IDialogUser, IDataContextType
	{
		#region Members

		[SerializeField]
		Text _titleText;

		[SerializeField]
		CommonButton _infoButton;

		#endregion // Members

		#region WelneLio.UI.Control.IComposite

		protected override void StartInternal()
		{
			base.StartInternal();
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.GalleryQuest;
			OnStart();
		}

		#endregion // ComcomVeiw

		#region IDataContextType

		Type IDataContextType.DataContextType
		{
			get { return typeof(GalleryQuestSelectionContentModel); }
		}

		public GalleryQuestSelectionContentModel ViewModel
		{
			get { return (GalleryQuestSelectionContentModel)DataContext; }
		}

		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetBindingThis(ViewModel);
			});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
					}
				});

			// Binds a view model that is already set when this runs, not only ones that arrive
			// through a later change.
			if (ViewModel != null)
				SetBindingThis(ViewModel);
		}

		void SetBindingThis(GalleryQuestSelectionContentModel value)
		{
			// The click subscription goes into DataContextDisposables, so its lifetime is tied to
			// that collection; each rebinding adds another one.
			DataContextDisposables.Add(_infoButton.Click.Subscribe(_ =>
			{
				// 親のボタン関係機能がAndroid EventSystemと相性が悪いのか、一回UpdateにWaitせず、Fireした後UpdateにWaitする
				TaskHelper.StartCoroutine(ShowGalleryRegistrationCountDialogIterator()).FireAndForget();
			}));
		}
		#endregion

		#region private method

		IEnumerator ShowGalleryRegistrationCountDialogIterator()
		{
			var dialogModel = this.GetDataBagValue<DialogModelFactory>().CreateGallerySummary();
			yield return null;
			yield return dialogModel.LoadAsync();
			this.GetDialogGroup().ShowDialogAsync(dialogModel).FireAndForget();
		}

		#endregion // private method
	}
}
