/*
 * Shows one equipment slot of a valiant: a thumbnail, an optional effect object for the decoration
 * level, and a focus name set when the equipment has an empty enhancer slot. OnStart fills the
 * view from the current ValiantEquipmentContentModel and does so again on every
 * DataContextChanged, skipping a null model. Short clicks and holds on the thumbnail are passed on
 * with this view as the payload. Effect loads can overlap, so a request counter decides which
 * result is kept.
 */
using UnityEngine;
using System;
using WelneLio.UI.Controls;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.Pages.Equipment;
using Belsavio.ResourceModel;
using WelneLio;

namespace Belsavio.Pages.Valiant
{
	[DataContextType(typeof(ValiantEquipmentContentModel))]
	public class ValiantEquipmentContent : CommonView, IComposite, IDataContextType, Belsavio.ResourceModel.IAssetConsumer
	{
		[SerializeField] private ContentControl _thumbnailContent;
		[SerializeField] private GameObject _effectContainer;

		private GameObject _effectObject;
		private int _effectRequestId;

		Type IDataContextType.DataContextType => typeof(ValiantEquipmentContentModel);

		#region StartImpl

		public ValiantEquipmentContentModel ViewModel => (ValiantEquipmentContentModel)DataContext;

		private void OnStart()
		{
			// A change to a null model returns before anything is touched, so the previous
			// thumbnail, focus name and effect stay in place.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetBindingThis(ViewModel);
				SetThumbnail(ViewModel?.Thumbnail);
				SetHasEmptyEnhancerSlot(ViewModel?.HasEmptyEnhancerSlot ?? false);
				SetDecolationLevel(ViewModel?.DecolationLevel ?? 0);
			});
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetThumbnail(ViewModel?.Thumbnail);
				SetHasEmptyEnhancerSlot(ViewModel?.HasEmptyEnhancerSlot ?? false);
				SetDecolationLevel(ViewModel?.DecolationLevel ?? 0);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		#endregion

		#region Bindings
		private void SetBindingThis(ValiantEquipmentContentModel value)
		{
			// Each binding pass adds two subscriptions to DataContextDisposables that forward the
			// thumbnail's ShortClick and Hold to _ShortClick and _Hold with this view as the
			// value.
			DataContextDisposables.Add(new IDisposable[]
			{
				_thumbnailContent.ShortClick.Subscribe(() => _ShortClick.OnNext(this)),
				_thumbnailContent.Hold.Subscribe(() => _Hold.OnNext(this)),
			});
		}

		/// <summary>
		/// The old effect is always destroyed first, so a level of 0 or less only clears it. The
		/// load is asynchronous; the result is stored on success unless a newer level was set since,
		/// in which case it is destroyed, and cancelled if the view is destroyed.
		/// </summary>
		private void SetDecolationLevel(int value)
		{
			if (_effectObject != null)
			{
				Destroy(_effectObject);
			}

			// The counter goes up even when the value is 0 or less. A load still in flight, say
			// request 3 when the counter is now 4, then fails the check below and its object is
			// destroyed.
			var requestId = ++_effectRequestId;
			if (value > 0)
			{
				_effectContainer
					.SetThumbnailEffectObjectAsync(this.GetAssetManager(), value, CancelOnDestroy)
					.OnSuccess(go =>
					{
						if (requestId == _effectRequestId) _effectObject = go;
						else if (go != null) Destroy(go);
					})
					.FireAndForget();
			}
		}

		protected override void OnDataContextChanged()
		{
			base.OnDataContextChanged();
			// In Unity, moving the transform to the end of its parent's child list makes it draw
			// after its siblings in UI layout.
			transform.SetAsLastSibling();
		}

		private void SetThumbnail(BindableBase value)
		{
			_thumbnailContent.DataContext = value;
		}
		
		private void SetHasEmptyEnhancerSlot(bool value)
		{
			// GetComponent needs a DramaFocusUIView on the same GameObject; the name is a fixed
			// string when the flag is true and empty otherwise.
			GetComponent<DramaFocusUIView>().Name = value ? "HasEmptyEnhancerSlotEquipmentContent" : string.Empty;
		}
		#endregion
	}
}
