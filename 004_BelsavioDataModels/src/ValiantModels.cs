/*
 * Holds the valiant's stored record fields and the reflection metadata that maps them to named,
 * indexed slots. The static constructor registers the six fields with ValiantHero as the listed
 * subtype. IRecordAccessor reads and writes those same fields by indices 0 to 5, so the
 * registration, Get and Set must stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels{
public abstract partial class Valiant:
IRecordAccessor,
IValiant{

public virtual ValiantType Discriminator=>ValiantType.Unknown;

public ValiantInfo Info{ get; set; }

public int EquipmentSuiteId{ get; set; }

public RecoverableValueSet BattleIncrements{ get; set; }

public RecoverableValueSet BossIncrements{ get; set; }

public AbilityLearning[]Skills{ get; set; }

public ValiantFriendshipPoint[]FriendshipPoints{ get; set; }

public Valiant(){
}

/// <summary>
/// Each non-null argument is deep-cloned, and sequences are copied into new arrays; a null argument
/// leaves its property null.
/// </summary>
public Valiant(
ValiantInfo info,
int equipmentSuiteId,
RecoverableValueSet battleIncrements,
RecoverableValueSet bossIncrements,
IEnumerable<AbilityLearning>skills,
IEnumerable<ValiantFriendshipPoint>friendshipPoints)
{
if(info!=null)Info=info.DeepClone<ValiantInfo>();
EquipmentSuiteId=equipmentSuiteId;
if(battleIncrements!=null)
BattleIncrements=battleIncrements.DeepClone<RecoverableValueSet>();

if(bossIncrements!=null)
BossIncrements=bossIncrements.DeepClone<RecoverableValueSet>();
if(skills!=null)Skills=
skills.Select(
a=>a.DeepClone<AbilityLearning>())
.ToArray();
if(friendshipPoints!=null)FriendshipPoints=
friendshipPoints.Select(
a=>a.DeepClone<ValiantFriendshipPoint>())
.ToArray();
}

/// <summary>
/// Copies another valiant through the main constructor, deep-cloning each of its non-null parts.
/// </summary>
public Valiant(Valiant x):this(
x.Info,
x.EquipmentSuiteId,
x.BattleIncrements,
x.BossIncrements,
x.Skills,
x.FriendshipPoints)
{}

/// <summary>
/// Every discriminator, Unknown included, produces a ValiantHero.
/// </summary>
public static Valiant New(ValiantType disc){
switch(disc){
case ValiantType.Hero:return new ValiantHero();
}
return new ValiantHero();
}

static Valiant(){
TypeRepository.Register(
typeof(Valiant),
new MergedBaseTypeInfo(
typeof(Valiant),
new[]{
new RecordFieldInfo(typeof(ValiantInfo),"info",0),
new RecordFieldInfo(typeof(int),"equipment_suite_id",1),
new RecordFieldInfo(
typeof(RecoverableValueSet),"battle_increments",2),
new RecordFieldInfo(typeof(RecoverableValueSet),"boss_increments",
3),
new RecordFieldInfo(typeof(AbilityLearning[]),"skills",4),new RecordFieldInfo(
typeof(ValiantFriendshipPoint[]),"friendship_points",5),
},
230784250,
new[]{typeof(ValiantHero)},
null));
}

static Valiant New()=>null;

/// <summary>
/// An index outside 0 to 5 returns null here, and Set ignores it.
/// </summary>
object IRecordAccessor.Get(int index){
switch(index){
case 0:return Info;
case 1:return EquipmentSuiteId;
case 2:return BattleIncrements;
case 3:return BossIncrements;
case 4:return Skills;
case 5:return FriendshipPoints;
}
return null;
}

void IRecordAccessor.Set(int index,object value){
switch(index){
case 0:Info=(ValiantInfo)value;break;
case 1:EquipmentSuiteId=(int)value;break;
case 2:BattleIncrements=(RecoverableValueSet)value;break;
case 3:BossIncrements=(RecoverableValueSet)value;break;
case 4:Skills=(AbilityLearning[])value;break;
case 5:FriendshipPoints=(ValiantFriendshipPoint[])value;break;
}
}
}
}
