/*
 * Builds a valiant's derived state. It gathers abilities from its level, learned skills, equipped
 * slots and friendship-point data into a lazily built ability dictionary, then computes stats,
 * skill point balances and friendship levels from that dictionary and from master data. Master
 * tables are read through _masters, and equipment suites, jobs and city abilities through
 * _inventories, so both repositories must be set through the IDependent setters before most
 * members are used. Friendship level indexes are cached per template id alongside the ability
 * dictionary, and InvalidateAbilities resets both. Clones get the same repositories attached
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels{
public abstract partial class Valiant:ICurrentRepository,
IAbilityRepository,
IValiant,
IDependent<MasterRepository>,
IDependent<SyncRepository>{
DictionaryInventory<ParameterIndexedValue> _points=
new DictionaryInventory<ParameterIndexedValue>(true);

ItemHolder<long> _vipPoint=new ItemHolder<long>(true);

protected MasterRepository _masters;

protected SyncRepository _inventories;

INotifyItemChangedInventory<ParameterIndexedValue> ICurrentRepository.Points=>
_points;

INotifyItemChangedItem<long> ICurrentRepository.VipPoint=>
_vipPoint;

/// <summary>
/// Observable.Empty completes at once without emitting, so subscribers are never told of resource
/// changes through this property.
/// </summary>
System.IObservable<Null> ICurrentRepository.ResourceChanged=>
System.Reactive.Linq.Observable.Empty<Null>();

/// <summary>
/// Energy reads the boss increment set; every other parameter code, Life included, reads the battle
/// increment set.
/// </summary>
RecoverableValueSet ICurrentRepository.GetResources(ParameterCode code){
return code==ParameterCode.Energy?BossIncrements:BattleIncrements;
}

IndexedDictionary _abilities;

/// <summary>
/// Built from the whole GetRawAbilities sequence on the first read where the cached dictionary
/// reports IsNull; later reads reuse it.
/// </summary>
public IndexedDictionary Abilities{
get{
if(_abilities.IsNull)_abilities=
new IndexedDictionary(GetRawAbilities());

return _abilities;
}
}

MasterRepository IAbilityRepository.MasterRepository=>
_masters;

/// <summary>
/// Replaces the cached ability dictionary and drops every cached friendship level index, so level
/// lookups are recomputed from the current points and grade.
/// </summary>
public void InvalidateAbilities(){
_abilities=new IndexedDictionary();
_friendshipPointLevelIndex.Clear();
}

public IEnumerable<AbilityIndexedValue>GetSkillAbilities(){
// A null skill array yields no abilities, and the used skill point methods count it as zero.
if(Skills==null)yield break;

foreach(var s in Skills){
// Each learned skill contributes the abilities of the grade it reached, looked up in the master by
// tree, node and grade.
var g=Master.Ability.GetGrade(s.TreeId,s.NodeId,s.Grade);

foreach(var a in g.Abilities){
yield return a;
}
}
}

bool isEquipmentsInitialized;

/// <summary>
/// Chains the ability sources in a fixed order: current level, learned skills, every equipment
/// slot, the current template's friendship level, template grades for all friendship entries, then
/// per-template valiant abilities.
/// </summary>
IEnumerable<AbilityIndexedValue>GetRawAbilities(){
// NOTICE 武装のアビリティが変更される場合
// 武装のアビリティのキャッシュが古いものになっている可能性があります

if(!isEquipmentsInitialized){
// Runs once per instance, when the first enumeration starts, and clears every slot's ability cache
// before any slot abilities are read.
isEquipmentsInitialized=true;
foreach(var s in GetSlots())s.InvalidateAbilities();
}

foreach(var a in CurrentLevelMaster.Abilities)yield return a;
foreach(var a in GetSkillAbilities())yield return a;
foreach(var s in GetSlots())
foreach(var a in s.GetAbilities())yield return a;

foreach(var a in GetFriendshipPointAbilities())yield return a;

foreach(var a in GetValiantTemplateGradeAbilities())yield return a;

foreach(var a in GetValiantAbilities())yield return a;
}

IEnumerable<AbilityIndexedValue>GetFriendshipPointAbilities(
int?templateId=null){
// With no templateId the valiant's own template is used; a template whose story type is not Normal
// resolves to null and yields nothing.
var m=GetCurrentFriendshipPointLevelMaster(templateId);
if(m==null)yield break;

var st=m.GetValiantTemplateAbilities();

// A null ability list from the level master yields nothing.
if(st.EmptyIfNull().Any()){
foreach(var a in st)yield return a;
}
}

IEnumerable<AbilityIndexedValue>GetValiantTemplateGradeAbilities(){
// Like GetValiantAbilities, a null FriendshipPoints yields no abilities.
return FriendshipPoints?.Select(p=>
GetTemplateGradeAbilityMaster(p.Id,p.Grade))
.Where(master=>master!=null).SelectMany(master=>master.Abilities)
??Enumerable.Empty<AbilityIndexedValue>();
}

/// <summary>
/// Unlike GetFriendshipPointAbilities, this visits every friendship entry and skips any template
/// whose level master resolves to null.
/// </summary>
IEnumerable<AbilityIndexedValue>GetValiantAbilities(){
if(FriendshipPoints==null)yield break;

foreach(var p in FriendshipPoints){
var t=GetCurrentFriendshipPointLevelMaster(p.Id);
if(t==null)continue;

var st=t.GetValiantAbilities();

foreach(var a in st.EmptyIfNull())yield return a;
}
}

/// <summary>
/// Yields core abilities from template level masters first, then from template grade masters.
/// </summary>
public IEnumerable<ValiantCoreAbility>GetValiantCoreAbilities(){
foreach(var ability in GetValiantCoreAbilitiesFromValiantAbility())
yield return ability;
foreach(var ability in GetValiantCoreAbilitiesFromTemplateGradeAbility())
yield return ability;
}

IEnumerable<ValiantCoreAbility>GetValiantCoreAbilitiesFromValiantAbility(
){
// Templates are visited in Order. Each level master becomes a source carrying its 1-based
// position, which matches GetFriendshipPointLevel: the level index plus one.
foreach(var master in Masters.GetValiantTemplates().OrderBy(x=>x.Order)){
var templateId=master.Id;
var sources=master
.LevelMasters.Select(
(levelMaster,index)=>new ValiantCoreAbilitySource(
templateId,
levelMaster.ValiantAbility?.Abilities,
index+1));
var friendshipPointLevel=GetFriendshipPointLevel(templateId);

foreach(var ability in sources
.Cast<IValiantCoreAbilitySource>()
.ExtractCoreAbilities(
master,
filter:
x=>friendshipPointLevel>=x.RequiredFriendshipPointLevelLevel,
repository:this))
yield return ability;
}
}

IEnumerable<ValiantCoreAbility>GetValiantCoreAbilitiesFromTemplateGradeAbility(
){
// Grade ability masters are grouped per template and sorted by grade before extraction.
foreach(var group in Masters.ValiantTemplateGradeAbilitys
.GroupBy(
p=>p.ValiantTemplateId
)){
IEnumerable<ValiantTemplateGradeAbilityMaster>masters=
group.OrderBy(
p=>p.Grade
);
var first=masters.First();

// When the lowest listed grade is above zero, an ability-free entry one grade lower is put in
// front; grades 2 and 3 become the sequence 1, 2, 3.
if(first.Grade>0)masters=
Enumerable.Concat(
EnumerableEx.Singleton(new ValiantTemplateGradeAbilityMaster(
first.Grade-1,
first.ValiantTemplateId,
Enumerable.Empty<AbilityIndexedValue>(),
"")),
masters);

var templateMaster=Masters.GetValiantTemplate(first.ValiantTemplateId);
// The grade held for this template, or 0 when FriendshipPoints is null or has no entry for it.
var grade=(FriendshipPoints?.FirstOrDefault(p=>p.Id==templateMaster.Id)
?.Grade) ??0;

foreach(var ability in masters
.Cast<IValiantCoreAbilitySource>()
.ExtractCoreAbilities(
templateMaster,
filter:x=>grade>=x.RequiredTemplateGrade,
repository:this))
yield return ability;
}
}

ValiantTemplateGradeAbilityMaster GetTemplateGradeAbilityMaster(
int templateId,
int grade){
return Masters.GetValiantTemplateGradeAbility(

ConvertToValiantTemplateGradeAbilityMasterKey(templateId,grade));
}

/// <summary>
/// &amp; binds tighter than |, so this is (grade &amp; 15) | (templateId &lt;&lt; 4): template 3 at
/// grade 2 gives 48 | 2 = 50. Only the low four bits of grade are kept, so grade 17 maps to the
/// same key as grade 1.
/// </summary>
static int ConvertToValiantTemplateGradeAbilityMasterKey(
int templateId,
int grade){
return grade&15|templateId<<4;
}

public int Id=>Info.Id;

internal IEnumerable<ValiantFriendshipPointLevelMaster>GetFriendshipPointLevelMasters(
int id){
var m=Info.GetTemplateMaster(id);

return m.LevelMasters;
}

/// <summary>
/// Templates whose story type is not Normal give null; others index LevelMasters by the cached
/// level index.
/// </summary>
internal ValiantFriendshipPointLevelMaster GetFriendshipPointLevelMaster(
int id){
var m=Info.GetTemplateMaster(id);
if(m.StoryType!=StoryType.Normal)return null;

return m.LevelMasters[GetFriendshipPointLevelIndex(id)];
}

ValiantFriendshipPoint GetValiantFriendshipPoint(int id){
return FriendshipPoints?.FirstOrDefault(x=>x.Id==id);
}

/// <summary>
/// A missing friendship entry, or a null FriendshipPoints array, reads as 0 points;
/// GetFriendshipGrade below does the same for grade.
/// </summary>
internal long GetFriendshipPoint(int id){
return GetValiantFriendshipPoint(id)?.Point??0;
}

internal int GetFriendshipGrade(int id){
return GetValiantFriendshipPoint(id)?.Grade??0;
}

internal int GetFriendshipPointLevel(int id){
return GetFriendshipPointLevelIndex(id)+1;
}

/// <summary>
/// Returns null when the template has no levels or the chosen level has no RequiredPoint; an index
/// past the end is pulled back to the last level. If the level's RequiredGrade is below the current
/// grade, its RequiredPoint is returned. Otherwise that point is returned only when the next level
/// needs the same grade: with levels at grades 0, 0, 1 and grade 0, index 0 gives its point and
/// index 1 gives null. At the last level in that case it throws.
/// </summary>
internal long?GetFriendshipPointNextPoint(int id){
var index=GetFriendshipPointLevelIndex(id);

var m=Info.GetTemplateMaster(id);

if(m.LevelMasters.Length==0)return null;

if(m.LevelMasters.Length<=index)index--;

var s=m.LevelMasters[index];
var grade=GetFriendshipGrade(id);

if(s.RequiredPoint==null)return null;
if(s.RequiredGrade<grade)return s.RequiredPoint;

// Gradeの途中段階でFriendshipPointが存在しないValue
// が見つかった場合は"Index<0"でException。
// その場合は"<="を外して調査をしてください。
if(index<m.LevelMasters.Length-1){
var next=m.LevelMasters[index+1];
return
s.RequiredGrade==next.RequiredGrade?
s.RequiredPoint:
null;
}else throw new Exception(

$"Invalid Data {nameof(ValiantFriendshipPointLevelMaster)} ID:{id} Index:{index}");
}

/// <summary>
/// Walks the levels from highest down, keeps those the current grade allows and skips the top one.
/// It returns the first non-null RequiredPoint below that; First throws InvalidOperationException
/// if none remains.
/// </summary>
internal long GetFriendshipPointForMaxLevel(int id){
var grade=GetFriendshipGrade(id);

return GetFriendshipPointLevelMasters(id)
.Reverse()
.Where(x=>x.RequiredGrade<=grade)
.Skip(1)// 最大Levelを肥やした時に次のLevelの必要ポイントは参考にならないため。
.First(x=>x.RequiredPoint!=null)
.RequiredPoint.Value;
}

internal int GetFriendshipPointLevelIndex(int id){
// Results are cached per template id and cleared by InvalidateAbilities, so later changes to points
// or grade are seen after the next invalidation.
if(_friendshipPointLevelIndex.ContainsKey(id))
return _friendshipPointLevelIndex[id];

var result=GetFriendshipPointLevelIndexInternal(id);
_friendshipPointLevelIndex[id]=result;
return result;
}

/// <summary>
/// Only levels whose RequiredGrade is within the current grade take part, and GetLevelIndex picks
/// the index among them from the point total.
/// </summary>
int GetFriendshipPointLevelIndexInternal(int id){
var point=GetFriendshipPoint(id);
var grade=GetFriendshipGrade(id);

var y=
from x in GetFriendshipPointLevelMasters(id).Where(x=>
x.RequiredGrade<=grade)
select(ILevelIndex)x;
return y.GetLevelIndex(point);
}

/// <summary>
/// Counts the levels unlocked by the current grade: levels needing grades 0, 0, 1 give 2 at grade 0
/// and 3 at grade 1.
/// </summary>
internal int GetFriendshipPointMaxLevel(int id){
var grade=GetFriendshipGrade(id);
var x=GetFriendshipPointLevelMasters(id).Where(m=>m.RequiredGrade<=grade);

return x.Count();
}

/// <summary>
/// Maps template id to level index; filled by GetFriendshipPointLevelIndex and emptied by
/// InvalidateAbilities.
/// </summary>
Dictionary<int,int>_friendshipPointLevelIndex=
new Dictionary<int, int>();

/// <summary>
/// A null templateId means the valiant's own Info.TemplateId.
/// </summary>
public ValiantFriendshipPointLevelMaster
GetCurrentFriendshipPointLevelMaster(int?templateId=null){
if(templateId!=null)return GetFriendshipPointLevelMaster(templateId.Value);

return GetFriendshipPointLevelMaster(Info.TemplateId);
}

public bool HasFriendshipPointAbility{
get{
var m=GetCurrentFriendshipPointLevelMaster();

return m?.HasTemplateAbility??false;
}
}

public string FriendshipPointAbilityName{
get{
var m=GetCurrentFriendshipPointLevelMaster();

return m?.TemplateAbilityName;
}
}

public string FriendshipPointAbilityDescription{
get{
var m=GetCurrentFriendshipPointLevelMaster();

return m?.TemplateAbilityDescription;
}
}

public IEnumerable<AbilityDisplay>CreateFriendshipPointAbilityDisplay(
int?templateId=null){
var a=GetFriendshipPointAbilities(templateId);

return this.CreateAbilityDisplays(a);
}

/// <summary>
/// Power comes only from this valiant's own abilities, while Attack, Defense, MarchSpeed and
/// Payload below also include the city's ability repositories.
/// </summary>
public int Power=>
Abilities.GetBoostedGainedValue(AbilityCode.Power,false);

public RecoverableGainedValue Life=>new RecoverableGainedValue(
this,ParameterCode.Life);

public RecoverableGainedValue Energy=>new RecoverableGainedValue(
this,ParameterCode.Energy);

public int Attack=>(int)AbilityRepositories.GetBoostedGainedValue(
AbilityCode.ValiantAttack,true);

public int Defense=>(int)AbilityRepositories.GetBoostedGainedValue(
AbilityCode.ValiantDefense,true);

public double MarchSpeed=>
AbilityRepositories.GetBoostedGainedValue(
AbilityCode.ValiantMarchSpeed,true);

public int Payload=>(int)AbilityRepositories.GetBoostedGainedValue(
AbilityCode.ValiantPayload,true);

/// <summary>
/// The city ability repositories followed by this valiant, read together by the boosted stat
/// properties.
/// </summary>
IEnumerable<IAbilityRepository>AbilityRepositories=>
_inventories.CityAbility.Concat(this);

/// <summary>
/// Wraps this valiant so that only abilities IsEffective accepts for the combined Capture and
/// Absent situation flags are exposed.
/// </summary>
public IAbilityRepository CapturedAndAbsentAbilityRepository=>
(IAbilityRepository)new FilteredAbilityRepository(
this,a=>
a.IsEffective(
AbilitySituationType.Capture|AbilitySituationType.Absent));

/// <summary>
/// Deep-clones this valiant and attaches both repositories to the clone so it resolves masters and
/// inventories like this one. It then sets the clone's experience to what the level table requires
/// for the given level.
/// </summary>
public Valiant CreateDummyValiant(int level){
var c=this.DeepClone<Valiant>();
((IDependent<MasterRepository>)c).SetRepository(_masters);
((IDependent<SyncRepository>)c).SetRepository(_inventories);
c.Info.Exp=Master.LevelMasters.GetRequiredExp(level);
return c;
}

public ValiantMaster Master=>Info.ValiantMaster;

internal MasterRepository Masters=>_masters;

public int MasterId=>Info.MasterId;

public ValiantTemplate Template=>Info.TemplateMaster.Template;

public int Level=>Info.Level;

public int MaxLevel=>Master.LevelMasters.Length;

public SoldierType SoldierType=>Master.Type;

public bool IsHero=>Master.IsHero??false;

public int ImageId=>Template.ImageId;

public string Name=>Info.GetTemplateMaster(Info.TemplateId).Template.DefaultName;

public string Description=>Template.Description;

/// <summary>
/// Resolves the suite named by EquipmentSuiteId against the equipment inventory on every read; all
/// the slot methods below go through it.
/// </summary>
public EquipmentSuite CurrentSuite=>
this.EquipmentSuite.Item.Resolve(this,_inventories.Equipments);

EquipmentSlot[]GetEquipments()=>CurrentSuite.Equipments;

/// <summary>
/// A slot matches when its Part shares any flag bit with parts, so a combined mask selects the
/// slots of several body parts.
/// </summary>
public IEnumerable<EquipmentSlot>GetSlots(BodyPart parts){
return GetEquipments().Where(slot=>(slot.Part&parts)!=0);
}

public IEnumerable<EquipmentSlot>GetSlots(){
return GetEquipments();
}

public EquipmentSlot GetSlot(int index){
return GetEquipments()[index];
}

public UserRelationship UserRelationship=>UserRelationship.Self;

/// <summary>
/// True when any job in the sync inventory reports this valiant as marching; OperationalJob returns
/// the first such job if it is an IOperationalJob, else null.
/// </summary>
public bool IsOnMarch=>_inventories.Jobs.Items.Any(j=>j.IsOnMarch(this));

public IOperationalJob OperationalJob=>
_inventories.Jobs.Items.FirstOrDefault(x=>x.IsOnMarch(this))
as IOperationalJob;

internal ValiantLevelMaster CurrentLevelMaster=>Master.LevelMasters[Info.LevelIndex];

/// <summary>
/// First throws when the current level has no skill point entry whose Index equals treeId.
/// </summary>
public int GetSkillPoint(int treeId){
return CurrentLevelMaster.SkillPoints.First(x=>x.Index==treeId).Value;
}

public int GetSkillPoint(){
return CurrentLevelMaster.SkillPoints.Select(x=>x.Value).Sum();
}

public int GetUsedSkillPoint(int treeId){
return Skills?.Where(x=>x.TreeId==treeId).Select(x=>x.Grade).Sum()??0;
}

public int GetUsedSkillPoint(){
return Skills?.Select(x=>x.Grade).Sum()??0;
}

public int GetAvailableSkillPoint(int treeId){
return GetSkillPoint(treeId)-GetUsedSkillPoint(treeId);
}

public int GetAvailableSkillPoint(){
return GetSkillPoint()-GetUsedSkillPoint();
}

/// <summary>
/// True when some tree still has grades left to learn and points available for it.
/// </summary>
public bool CanUseSkillPoint(){
return Master.Ability.Trees.Any(x=>!IsCompleted(x.Id)&&
GetAvailableSkillPoint(x.Id)>0);
}

/// <summary>
/// A tree is complete when the grades used in it equal the total grade count across all its nodes;
/// nodes with 3 and 2 grades need 5 used points.
/// </summary>
bool IsCompleted(int treeId){
var ms=Master.Ability.GetTree(treeId).Nodes;

var m=ms.Select(x=>x.Grades.Length).Sum();
var p=GetUsedSkillPoint(treeId);

return m==p;
}

/// <summary>
/// Does the same clone and repository attachment as CreateDummyValiant, without changing
/// experience.
/// </summary>
internal static Valiant DeepClone(Valiant origin){
var c=origin.DeepClone<Valiant>();
((IDependent<MasterRepository>)c).SetRepository(origin._masters);
((IDependent<SyncRepository>)c).SetRepository(origin._inventories);
return c;
}

}
}
