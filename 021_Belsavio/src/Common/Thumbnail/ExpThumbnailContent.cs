/*
 * Displays an experience amount in a thumbnail, taking the quantity and color transition from an
 * ExpThumbnailContentModel. Once started, it applies the current model and applies it again
 * whenever the data context is replaced. A null model leaves the thumbnail as it is.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Thumbnail
{
	using System.Reactive.Linq;

	[DataContextType(typeof(ExpThumbnailContentModel))]
	public class ExpThumbnailContent : ThumbnailBase, IDataContextType
	{
		public ExpThumbnailContent() :base() { }



		public ExpThumbnailContentModel ViewModel { get { return (ExpThumbnailContentModel)DataContext; } }

		Type IDataContextType.DataContextType { get { return typeof(ExpThumbnailContentModel); } }

		void OnStart()
		{
			// The lambda ignores dc and reads ViewModel again, so it applies whatever DataContext
			// holds when the notification arrives.
			this.DataContextChanged.Subscribe(dc => SetBindingThis(ViewModel));
			SetBindingThis(ViewModel);
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}
		private void SetBindingThis(ExpThumbnailContentModel value)
		{
			if (value != null)
			{
				SetQuantity(value.Quantity);
				SetColorTransition(value.ColorTransition);
			}
		}
	}

	public class ExpThumbnailContentModel : ThumbnailContentModelBase
	{
		public ExpThumbnailContentModel(long exp) : base(QuantityDisplayMode.Quantity, exp) { }
	}
}
