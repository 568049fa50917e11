/*
 * Current resources by parameter code, a change stream, a points inventory and a VIP point item.
 */
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels {
	public interface ICurrentRepository {
		RecoverableValueSet GetResources(ParameterCode code);
		IObservable<Null> ResourceChanged { get; }
		INotifyItemChangedInventory<ParameterIndexedValue> Points { get; }
		INotifyItemChangedItem<long> VipPoint { get; }
	}
}
