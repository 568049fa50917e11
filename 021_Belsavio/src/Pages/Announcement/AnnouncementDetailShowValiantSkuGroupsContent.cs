/*
 * A Unity view that shows an item's label on a button and, when clicked, stores
 * ChargeCoinShopGroupModel.Mode.Valiants as its view result before raising _Click.
 * AnnouncementDetailView.AwaitChargeCoinShopForUnlockValiants waits for this result through the
 * list's ViewResultAsObservable.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Pages.ChargeCoinShop;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemShowValiantSkuGroupsContentModel))]
	public class AnnouncementDetailShowValiantSkuGroupsContent
		: CommonView, IDataContextType, IViewResult<ChargeCoinShopGroupModel.Mode>
	{
		[SerializeField]
		private CommonButton _button;

		Type IDataContextType.DataContextType => typeof(DocumentItemShowValiantSkuGroupsContentModel);
		public DocumentItemShowValiantSkuGroupsContentModel ViewModel => (DocumentItemShowValiantSkuGroupsContentModel)DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel is null) { return; }
					SetBindingThis(ViewModel);
					SetLabel(ViewModel?.Label);
				});

			if (ViewModel is not null)
			{
				SetBindingThis(ViewModel);
				SetLabel(ViewModel?.Label);
			}
		}

		public ChargeCoinShopGroupModel.Mode Result { get; private set; }

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		private void SetBindingThis(DocumentItemShowValiantSkuGroupsContentModel value)
		{
			DataContextDisposables.Add(
				_button.Click.Subscribe(_ =>
				{
					OnClick(value);
				}));
		}

		private void SetLabel(string value)
		{
			_button.Label = value;
		}

		private void OnClick(DocumentItemShowValiantSkuGroupsContentModel vm)
		{
			// Result is set before _Click is raised, so a listener that reads it on the click
			// already sees Valiants. Nothing here resets it afterward.
			Result = ChargeCoinShopGroupModel.Mode.Valiants;
			_Click.OnNext(this);
		}
	}
}
