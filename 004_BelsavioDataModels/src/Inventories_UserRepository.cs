/*
 * Declares an interface that exposes an enhancer inventory, and a Bind extension that subscribes
 * to the API's Responded stream. On each response, the handler builds queries over the sync
 * repository's Notification stream: one for ServerTime, and one for several other property names.
 * Disposing the returned value ends the subscription.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Api;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public interface IEnhancerRepository
    {
        INotifyItemChangedInventory<Enhancer> Enhancers { get; }
    }
    public static class 仮
    {
        public static IDisposable Bind(this IApi api, SyncRepository inventories, MasterRepository masters)
        {
            return api.Responded.Subscribe(x =>
            {
                var creps = inventories.Notification.Where(c => c.PropertyName == "ServerTime");
                
                    var crep = 
                        inventories.Notification.Where(c => c.PropertyName == "BuildingOutlines"
                        || c.PropertyName == "WorldAbility"
                        || c.PropertyName == "Researches"
                        || c.PropertyName == "User"
                        || c.PropertyName == "Jobs"
                    );
            });
        }
    }
}
