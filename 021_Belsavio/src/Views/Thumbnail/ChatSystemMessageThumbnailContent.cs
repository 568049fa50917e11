/*
 * Shows the icon of a chat system message. The model carries only an image id. The view loads the
 * matching system thumbnail into its Image when it starts and again whenever its data context
 * changes, and the startup check covers a context set before start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;

namespace Belsavio.Views.Thumbnail
{
	public class ChatSystemMessageThumbnailContentModel
	{
		public ChatSystemMessageThumbnailContentModel(int imageId) => ImageId = imageId;

		public int		ImageId		{ get; private set; }
	}

	[WelneLio.DataContextType(typeof(ChatSystemMessageThumbnailContentModel))]
	public class ChatSystemMessageThumbnailContent : WelneLio.UI.Controls.CommonView, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, Belsavio.ResourceModel.IAssetConsumer
	{
		[SerializeField]
		private Image		_iconImage	= default(Image);

		Type		WelneLio.IDataContextType.DataContextType	=> typeof(ChatSystemMessageThumbnailContentModel);

		public ChatSystemMessageThumbnailContentModel	ViewModel	=> (ChatSystemMessageThumbnailContentModel)this.DataContext;

		private void	OnStart()
		{
			this.DataContextChanged
				.Subscribe(dc =>
				{
					if (this.ViewModel == null)
						return;
					this.SetImageId(this.ViewModel?.ImageId ?? 0);
				});

			if (this.ViewModel != null)
				this.SetImageId(this.ViewModel?.ImageId ?? 0);
		}

		protected 	override	void 	StartInternal()
		{
			base.StartInternal();

			this.OnStart();
		}

		/// <summary>
		/// Passes the image id and the view's asset manager to the loader. The call is not awaited,
		/// so the icon can appear after this method returns.
		/// </summary>
		private	void	SetImageId(int value)
		{
			this._iconImage.SetSystemThumbnailAsync(this.GetAssetManager(), value, default);
		}
	}
}
