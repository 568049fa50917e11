/*
 * The Unity view for one announcement's detail page. It fills the header, the type image, the
 * icons and the item list from an AnnouncementDetailViewModel, and exposes clicks as observables
 * and tasks for a caller to await. The item list is a Selector whose data context is the model's
 * Items array, and the item views shown in this document act on those content models. Binding runs
 * at start and again on each data context change. Prev and next clicks are relayed through
 * subjects and reset the scroll position. Return, page button, ranking button and valiant-shop
 * results are each awaited as the first matching event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Pages.ChargeCoinShop;
using GeneratedCommon.Tasks;
using TaskStateMachine;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(AnnouncementDetailViewModel))]
	public class AnnouncementDetailView
		: CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Text _typeText;
		[SerializeField]
		private Image _typeImage;
		[SerializeField]
		private List<Sprite> _typeSprites;
		[SerializeField]
		private Image _importantIconImage;
		[SerializeField]
		private Image _newIconImage;
		[SerializeField]
		private Selector _contentListView;
		[SerializeField]
		private CommonButton _returnButton;
		[SerializeField]
		private CommonButton _prevButton;
		[SerializeField]
		private CommonButton _nextButton;
		[SerializeField]
		private ScrollRectManager _scrollRectManager;

		Type IDataContextType.DataContextType => typeof(AnnouncementDetailViewModel);
		public AnnouncementDetailViewModel ViewModel => (AnnouncementDetailViewModel)DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null) { return; }
					SetTitle(ViewModel?.Title);
					SetType(ViewModel == null ? (AnnouncementType)0 : ViewModel.Type);
					// ViewModel.IsNew clears itself when read, so the new icon shows only on the
					// first binding of a given model. A later rebind of the same model hides it.
					SetIsNew(ViewModel == null ? false : ViewModel.IsNew);
					SetIsImportant(ViewModel == null ? false : ViewModel.IsImportant);
					SetItems(ViewModel?.Items);
					SetIsFirst(ViewModel == null ? false : ViewModel.IsFirst);
					SetIsLast(ViewModel == null ? false : ViewModel.IsLast);
				});

			if (ViewModel is not null)
			{
				SetTitle(ViewModel?.Title);
				SetType(ViewModel == null ? (AnnouncementType)0 : ViewModel.Type);
				SetIsNew(ViewModel == null ? false : ViewModel.IsNew);
				SetIsImportant(ViewModel == null ? false : ViewModel.IsImportant);
				SetItems(ViewModel?.Items);
				SetIsFirst(ViewModel == null ? false : ViewModel.IsFirst);
				SetIsLast(ViewModel == null ? false : ViewModel.IsLast);
			}
		}

		/// <summary>
		/// These subjects carry Null values because only the fact of a click matters, and
		/// PrevButtonClicked and NextButtonClicked expose them read-only.
		/// </summary>
		private ISubject<Null> _prevButtonClicked = new Subject<Null>();
		private ISubject<Null> _nextButtonClicked = new Subject<Null>();

		public IObservable<Null> PrevButtonClicked => _prevButtonClicked;
		public IObservable<Null> NextButtonClicked => _nextButtonClicked;

		protected override void StartInternal()
		{
			OnStart();
			// _titleText gets the fixed localized heading, while the announcement's own title goes
			// to _typeText in SetTitle.
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition.Announcement;
			_returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;

			Disposables.Add(_prevButton.Click.Subscribe(_ =>
			{
				// Rx Subject.OnNext calls subscribers synchronously, so they handle the click
				// before the scroll position is reset.
				_prevButtonClicked.OnNext(null);
				ResetViewPosition();
			}));

			Disposables.Add(_nextButton.Click.Subscribe(_ =>
			{
				_nextButtonClicked.OnNext(null);
				ResetViewPosition();
			}));
		}

		private void ResetViewPosition()
		{
			_scrollRectManager.SetVerticalNormalizedPosition(null);
		}

		private void SetTitle(string value)
		{
			_typeText.text = value;
		}

		private void SetType(AnnouncementType value)
		{
			// The sprite is found by a name built from the enum member name: a member named X
			// gives "Type_X". So _typeSprites is expected to hold sprites named this way.
			var spriteName = "Type_" + value.ToString();
			_typeImage.SetSprite(_typeSprites, spriteName);
		}

		private void SetIsImportant(bool value)
		{
			_importantIconImage.gameObject.SetActive(value);
		}

		private void SetIsNew(bool value)
		{
			_newIconImage.gameObject.SetActive(value);
		}

		private void SetItems(IDocumentItemContentModel[] value)
		{
			_contentListView.DataContext = value;
		}

		private void SetIsFirst(bool value)
		{
			// The prev button is hidden on the first announcement, and the next button is hidden
			// on the last one in SetIsLast.
			_prevButton.IsVisible = !value;
		}

		private void SetIsLast(bool value)
		{
			_nextButton.IsVisible = !value;
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			// The cancel sound is set on every call, before waiting for the first click of the
			// return button.
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		public Task<string> AwaitPageGroupKey(CancellationToken ct)
		{
			// Clicks on other item kinds map to null and are filtered out, so the task completes
			// with the PageGroupName of the first page button clicked.
			return _contentListView.ItemClicked
				.Select(x => (x.EventArgs.Item as DocumentItemPageButtonContentModel))
				.Where(x => x is not null)
				.ToFirstTask(ct)
				.OnSuccess(x => x.PageGroupName);
		}

		public Task<Belsavio.Pages.ChargeCoinShop.ChargeCoinShopGroupModel.Mode> AwaitChargeCoinShopForUnlockValiants(CancellationToken ct)
		{
			// Completes with the first Mode view result reported by any list item, such as the
			// Valiants result set by AnnouncementDetailShowValiantSkuGroupsContent on click.
			return _contentListView.ViewResultAsObservable<Belsavio.Pages.ChargeCoinShop.ChargeCoinShopGroupModel.Mode>().ToFirstTask(ct);
		}
		public Task<DocumentItemShowRankingEventDetailButtonContentModel> AwaitShowRankingEventDetailButton(CancellationToken ct)
		{
			// Like AwaitPageGroupKey, this ignores other item kinds but returns the clicked model
			// itself rather than one of its properties.
			return _contentListView.ItemClicked
				.Select(x => (x.EventArgs.Item as DocumentItemShowRankingEventDetailButtonContentModel))
				.Where(x => x is not null)
				.ToFirstTask(ct);
		}
	}
}
