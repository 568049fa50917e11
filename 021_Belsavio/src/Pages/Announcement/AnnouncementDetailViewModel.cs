/*
 * Loads one announcement's detail through the game model's announcement service and holds the
 * result for AnnouncementDetailView to bind. Title, Type, Items and the other loaded properties
 * keep their defaults until LoadAsync completes. The first call's task is cached, so every later
 * call returns that same task, whether it succeeded, faulted or was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.Models;
using Belsavio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.Announcement
{
	public class AnnouncementDetailViewModel
		: IIdentifiable
	{
		private bool _isNew;
		private int _announcementId;
		private readonly Belsavio.Models.GameModel _game;

		public AnnouncementDetailViewModel(int announcementId, bool isFirst, bool isLast, Belsavio.Models.GameModel game)
		{
			_announcementId = announcementId;
			IsFirst = isFirst;
			IsLast = isLast;
			_game = game;
		}

		public string Title { get; private set; }
		public AnnouncementType Type { get; private set; }
		public DateTimeOffset Date { get; private set; }

		public bool IsNew
		{
			get
			{
				// Reading the property returns the stored flag and clears it. For an unread
				// announcement, the first read after loading gives true and every later read gives
				// false.
				var isNew = _isNew; //Fresh only once
				_isNew = false;
				return isNew;
			}
			private set
			{
				_isNew = value;
			}
		}

		public bool IsImportant { get; private set; }
		public IDocumentItemContentModel[] Items { get; private set; }
		public IEnumerable<int> DocumentItemImageIds { get; private set; }

		public bool IsFirst { get; private set; }
		public bool IsLast { get; private set; }
		/// <summary>
		/// The identity comes from the announcement id alone, so two models built for the same id
		/// share one Id.
		/// </summary>
		public Identity Id => _announcementId.ToIdentity();

		private Task _loadAsyncCache;

		public Task LoadAsync(CancellationToken ct)
		{
			if (_loadAsyncCache != null) { return _loadAsyncCache; }

			_loadAsyncCache = _game.Announcement.GetAnnouncementDetailAsync(_announcementId, ct).OnSuccess(x =>
			{
				Title = x.Outline.Title;
				Type = x.Outline.AnnouncementType;
				Date = x.Outline.DisplayDate;
				IsNew = !x.Outline.IsRead;
				// The outline's important flag is nullable, and a missing value counts as not
				// important.
				IsImportant = x.Outline.IsImportant ?? false;
				Items = x.Detail.Items.ToContentModels(_game).ToArray();
				// Only banner items contribute. For example, items [text, banner with image 5,
				// banner with image 9] give 5 and 9. This reads Items, so it must follow the line
				// above.
				DocumentItemImageIds = Items.OfType<DocumentItemBannerContentModel>().Select(y => y.ImageId).EmptyIfNull();
			});
			return _loadAsyncCache;
		}
	}
}
