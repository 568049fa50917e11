/*
 * Shows the terms-of-service agreement dialog. The agree button closes it with true, and the
 * disagree button closes it with no result value. StartInternal sets the localized labels, wires
 * the two closing buttons and then calls OnStart. OnStart keeps the description text and the
 * terms-link handler in step with the bound model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Models;
using Belsavio.Platforms;
using I2.Loc;

namespace Belsavio
{
	[DataContextType(typeof(TermsOfServiceDialogModel))]
	public class TermsOfServiceDialog : ResultDialogBase<bool>, IDataContextType
	{
		[SerializeField]
		private Text _textDiscription;

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private CommonButton _openTermsOfServiceUrlButton;

		[SerializeField]
		private CommonButton _disagreeButton;

		[SerializeField]
		private CommonButton _agreeButton;

		private IDisposable _openTermsOfServiceUrlSubscription;

		Type IDataContextType.DataContextType{ get { return typeof(TermsOfServiceDialogModel); } }

		public new TermsOfServiceDialogModel ViewModel
		{
			get{ return (TermsOfServiceDialogModel)DataContext; }
		}

		/// <summary>
		/// Subscribes to data-context swaps and to model property changes, then applies the current
		/// model once, so a model already present at start is also shown.
		/// </summary>
		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					// A cleared data context keeps the previous text and link handler in place.
					if (ViewModel == null)
					{
						return;
					}
					SetBindingThis(ViewModel);
					_textDiscription.text = ViewModel == null ? null : ViewModel.Discription;
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
					// Only the description is refreshed on a property change, and the link handler
					// stays tied to the model instance it was bound with.
					case "Discription":
						_textDiscription.text = ViewModel == null ? null : ViewModel.Discription;
						break;
					default:
						break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				_textDiscription.text = ViewModel == null ? null : ViewModel.Discription;
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			_titleText.text = ScriptLocalization.TermDefinition_TermsOfServiceDialog.TermsAgreement;

			_openTermsOfServiceUrlButton.Label = ScriptLocalization.TermDefinition_Common.Terms;
			_disagreeButton.Label = ScriptLocalization.TermDefinition_TermsOfServiceDialog.Disagree;
			_agreeButton.Label = ScriptLocalization.TermDefinition_TermsOfServiceDialog.Agree;

			// 規約に同意しない
			Disposables.Add(_disagreeButton.Click.Subscribe(_ => Close()));
			// 規約に同意する
			Disposables.Add(_agreeButton.Click.Subscribe(_ => Close(true)));

			OnStart();
		}

		/// <summary>
		/// Disposes any earlier link subscription, so a click calls only the latest model's
		/// OpenTermsOfServiceUrl. The new subscription also goes into Disposables so it ends with
		/// the dialog.
		/// </summary>
		private void SetBindingThis(TermsOfServiceDialogModel value)
		{
			// 規約リンクボタンを押した時
			if (_openTermsOfServiceUrlSubscription != null)
			{
				_openTermsOfServiceUrlSubscription.Dispose();
			}
			_openTermsOfServiceUrlSubscription = _openTermsOfServiceUrlButton.Click.Subscribe(_ => value.OpenTermsOfServiceUrl());
			Disposables.Add(_openTermsOfServiceUrlSubscription);
		}
	}
}
