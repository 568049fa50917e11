/*
 * Presents one bonus NPC from the city data as map content: it passes the record's fields through,
 * places it at a given node position, reports it as read through the city API and queues a
 * notification listing its rewards.
 */
using GraphTool.Layout;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Notifications.Requests;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belsavio.Pages.City
{
	public class CityBonusSneakerContentModel : DisposeOnDetachingBindableBase, ICityNpcContentModel, IIdentifiable
	{
		private readonly Belsavio.DataModels.CityBonusSneaker _sneaker;
		private readonly ICityApi _api;
		private readonly NotificationModel _notificationModel;

		Identity IIdentifiable.Id => Id.ToIdentity();

		public int Id => _sneaker.Id;

		public int ImageId => _sneaker.ImageId;

		public int? MessageIconImageId => _sneaker.MessageIconImageId;

		public string Name => _sneaker.Name;

		public string[] Voices => _sneaker.Voices;

		public IEnumerable<RewardPlan> Rewards => _sneaker.Rewards;

		public DramaMaster DramaMaster => _sneaker.DramaMaster;

		/// <summary>
		/// Fixed for every instance, because this content always carries bonus rewards.
		/// </summary>
		public CityNpcMessageType MessageType => CityNpcMessageType.HasBonusRewards;

		public NodePosition Position { get; }

		internal CityBonusSneakerContentModel(CityBonusSneaker sneaker, NodePosition position, ICityApi api, NotificationModel notificationModel)
		{
			_sneaker = sneaker;
			Position = position;
			_api = api;
			_notificationModel = notificationModel;
		}

		public async Task<bool> ReadAsync()
		{
			// The API result is discarded, so the method returns true whenever the call completes;
			// an exception from the call propagates to the caller instead.
			_ = await _api.ReadCityBonusSneakerAsync(Id);
			return true;
		}

		public void NoticeRewards()
		{
			// Shows every reward of the record in a single notification request.
			_notificationModel.Enqueue(new NotificationRequest[]
			{
				new NotificationReceiveCityNpcRewards(Rewards, true),
			});
		}
	}
}
