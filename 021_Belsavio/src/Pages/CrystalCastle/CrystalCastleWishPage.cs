/*
 * Lists the wish candidates of a crystal castle from the view model. Clicking one shows that world
 * ability in a dialog, which offers a decide choice only when the model's permission is Decision.
 * A true result from the dialog makes the model decide that wish. OnStart rebinds the click
 * handler and the list whenever the data context changes. Among property changes, only Wishes
 * updates the view.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.CrystalCastle
{
	[DataContextType(typeof(CrystalCastleWishPageModel))]
	public partial class CrystalCastleWishPage
		: PageViewBase<MainScene>, IComposite, ICrystalCastleWishDecider, IDataContextType, IAssetConsumer, IDialogUser
	{
		#region Unity Objects

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _contentListText;

		[SerializeField]
		private ListView _contentListView;

		[SerializeField]
		private CommonButton _returnButton;

		#endregion

		#region Control

		Type IDataContextType.DataContextType => typeof(CrystalCastleWishPageModel);

		public CrystalCastleWishPageModel ViewModel
		{
			get { return (CrystalCastleWishPageModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null) return;

					SetBindingThis(ViewModel);

					SetWishes(ViewModel?.Wishes);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(CrystalCastleWishPageModel.Wishes):
							SetWishes(ViewModel?.Wishes);
							break;

						// Permission and PresentWorld changes need no redraw here, because
						// Permission is read afresh on each click in OnContentClicked.
						case nameof(CrystalCastleWishPageModel.Permission):
							break;

						case nameof(CrystalCastleWishPageModel.PresentWorld):
							break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);

				SetWishes(ViewModel?.Wishes);
			}
		}

		#endregion

		#region Page Override

		protected override void StartInternal()
		{
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition.Wish;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			yield return ViewModel.LoadAsync();
		}

		private void SetBindingThis(CrystalCastleWishPageModel value)
		{
			// Each click yields the clicked item's WorldAbilityMaster. The subscription is tied to
			// the current data context through DataContextDisposables.
			DataContextDisposables.Add(_contentListView.SubscribeResult<WorldAbilityMaster>(x => OnContentClicked(x, value)));
		}

		private void OnContentClicked(WorldAbilityMaster master, CrystalCastleWishPageModel pageModel)
		{
			// Any permission other than Decision opens the dialog without the decide choice.
			var decide = pageModel.Permission == CrystalCastleWishPermission.Decision;

			this.ShowWorldAbilityMasterAsync(master, decide)
				.OnSuccessWithTask(async x =>
				{
					// Only a true dialog result decides the wish. The chain is fire-and-forget, so
					// the click handler does not wait for it.
					if (x)
					{
						await pageModel.DecideWishAsync(master);
					}
				})
				.FireAndForget();
		}

		private void SetWishes(System.Collections.Generic.IEnumerable<CrystalCastleWishContentModel> value)
		{
			// The enumerable is handed to the list view as is, with no separate message for an
			// empty list.
			_contentListView.DataContext = value;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			// Back is given the cancel sound effect and completes on its first click, with ct
			// passed through to stop the wait.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		#endregion
	}
}
