/*
 * Displays a friendship point amount in a thumbnail. The int given to
 * FriendshipPointThumbnailContentModel reaches the base model with Quantity display mode, and the
 * view copies that model's Quantity and ColorTransition into the thumbnail. StartInternal runs the
 * base start first, then applies the current model and subscribes so each later DataContext
 * replacement is applied too.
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

	[DataContextType(typeof(FriendshipPointThumbnailContentModel))]
	public class FriendshipPointThumbnailContent : ThumbnailBase, IDataContextType
	{
		public FriendshipPointThumbnailContent() :base() { }



		/// <summary>
		/// The cast throws InvalidCastException if DataContext holds another type, and a null
		/// DataContext yields null, which SetBindingThis skips.
		/// </summary>
		public FriendshipPointThumbnailContentModel ViewModel { get { return (FriendshipPointThumbnailContentModel)DataContext; } }

		Type IDataContextType.DataContextType { get { return typeof(FriendshipPointThumbnailContentModel); } }

		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc => SetBindingThis(ViewModel));
			SetBindingThis(ViewModel);
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}
		private void SetBindingThis(FriendshipPointThumbnailContentModel value)
		{
			if (value != null)
			{
				SetQuantity(value.Quantity);
				SetColorTransition(value.ColorTransition);
			}
		}
	}

	public class FriendshipPointThumbnailContentModel : ThumbnailContentModelBase
	{
		public FriendshipPointThumbnailContentModel(int friendshipPoint) : base(QuantityDisplayMode.Quantity, friendshipPoint) { }
	}
}
