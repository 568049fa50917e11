/*
 * Holds the data behind the announcement screen, which LoadAsync fills from the announcement group
 * model. LoadAsync fetches outlines and rotation banners and wraps each one in a content model. It
 * also records the requested scroll position and collects every image id the screen will need.
 */
using GeneratedCommon.Data;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Announcement
{
	public class AnnouncementViewModel : BindableBase
	{
		private readonly AnnouncementGroupModel _groupModel;
		private readonly AnnouncementModel _model;

		public AnnouncementViewModel(AnnouncementGroupModel groupModel, AnnouncementModel model)
		{
			_groupModel = groupModel;
			_model = model;
		}

		public AnnouncementContentModel[] ContentModels { get; private set; }
		public AnnouncementBannerContentModel[] BannerContentModels { get; private set; }

		public Task LoadAsync(float? viewPosition, CancellationToken ct)
		{
			return _groupModel.GetAnnouncementOutlinesAsync(ct)
				.OnSuccess(result =>
				{
					ContentModels = ToContentModels(result.Outlines).ToArray();
					ViewPosition = viewPosition;
					// Banners get a null guard here because their ToContentModels overload, unlike
					// the outline one, iterates without checking for null.
					var banners = result.Banners.EmptyIfNull().ToArray();
					BannerContentModels = ToContentModels(banners).ToArray();
					// Image ids come from the content items that have one, plus every banner, with
					// duplicates removed. For example, ImageIds 3, null and 5 with banner ids 5
					// and 7 give 3, 5 and 7.
					AnnouncementImageIds = ContentModels.Where(x => x.ImageId.HasValue).Select(x => x.ImageId.Value)
						.Concat(BannerContentModels.Select(x => x.ImageId)).Distinct().ToArray();
				});
		}

		/// <summary>
		/// お知らせ内容群に使用する画像。
		/// </summary>
		public IEnumerable<int> AnnouncementImageIds { get; private set; }

		/// <summary>
		/// スクロール位置。
		/// NOTE: 画面遷移時UIの縦サイズを用いて計算するため、画面遷移後に利用すること。(一時的に0が設定される場合があるので、遷移前にコンテンツキャッシュを作ると遷移時に思い通りのサイズにならない可能性がある)
		/// </summary>
		public float? ViewPosition { get; private set; }

		public bool IsStartupNavigated => _groupModel.IsStartupNavigated;

		/// <summary>
		/// This is a lazy iterator, and a null sequence yields nothing, so null Outlines produce an
		/// empty ContentModels array.
		/// </summary>
		private IEnumerable<AnnouncementContentModel> ToContentModels(IEnumerable<AnnouncementOutline> outlines)
		{
			if (outlines == null) yield break;
			foreach (var outline in outlines)
			{
				yield return new AnnouncementContentModel(outline);
			}
		}

		private IEnumerable<AnnouncementBannerContentModel> ToContentModels(IEnumerable<RotationBanner> banners)
		{
			foreach (var banner in banners)
			{
				yield return AnnouncementBannerContentModel.CreateForAnnouncement(_model, banner);
			}
		}
	}
}
