/*
 * Wires a valiant to its repositories: the master repository is passed on to Info, and the sync
 * repository to both increment sets when present. The equipment suite holder is then looked up in
 * the sync repository by EquipmentSuiteId.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels{
public abstract partial class Valiant:
IIdentifiable{

Identity IIdentifiable.Id=>(Identity)Info.Id;

void IDependent<MasterRepository>.SetRepository(MasterRepository repository){
_masters=repository;
if(Info!=null)Info.SetRepository(repository);
}

void IDependent<SyncRepository>.SetRepository(SyncRepository repository){
_inventories=repository;
if(BattleIncrements!=null)BattleIncrements.SetRepository(repository);

if(BossIncrements!=null)BossIncrements.SetRepository(repository);
}

public InventoryItemHolder<EquipmentSuite>EquipmentSuite=>
InventoryItemHolder.GetItemHolder(
_inventories.EquipmentSuites,
EquipmentSuiteId);

}
}
