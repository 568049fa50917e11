/*
 * Defines login and consumable-use responses, an icon record and sales-period and smithy-craft
 * records that register their field layouts with the type repository, plus a helper that decides
 * whether an instance ability can be redrawn. Each record class registers, in its static
 * constructor, its fields (type, wire name, index), a record type hash and a factory. Its
 * IRecordAccessor Get and Set switch on the same indices, so generic code can build an empty
 * instance and then read or write fields by number. Types implementing IDependent are handed
 * repositories after construction and pass them on to nested records.
 * SalesPeriodEternity.IsAvailable, SalesPeriodLimited.IsAvailable and
 * SalesPeriodLimited.GetNextPeriod() read server time through the SyncRepository, so SetRepository
 * must run before they are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using WelneLio;
using WelneLio.Entities;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
  /// <summary>
  /// Three-field record; indices 0 to 2 in the registration must match the cases in Get and Set, or
  /// values land in the wrong property.
  /// </summary>
  public class LoginResponse : global::GeneratedCommon.IBaseUrlResponse, global::GeneratedCommon.Reflection.IRecordAccessor
  {
    public System.String  BaseUrl { get;set; }
    public System.String  ResourcesUpdateTime { get;set; }
    public System.Int64  ForceLogoutId { get;set; }
    /// <summary>
    /// Empty constructor used by the New factory, so the repository can create an instance and then
    /// fill it through Set.
    /// </summary>
    public LoginResponse()
    {
    }
    
    public LoginResponse(System.String baseUrl, System.String resourcesUpdateTime, System.Int64 forceLogoutId)
    {
      BaseUrl = baseUrl;
      ResourcesUpdateTime = resourcesUpdateTime;
      ForceLogoutId = forceLogoutId;
    }
    
    /// <summary>
    /// Copy constructor; the strings are immutable and the Int64 is a value, so the copy shares no
    /// mutable state with the source.
    /// </summary>
    public LoginResponse(LoginResponse x) :
        this(x.BaseUrl, x.ResourcesUpdateTime, x.ForceLogoutId)
    {
    }
    
    static LoginResponse()
    {
      // Each RecordFieldInfo pairs a CLR type and wire name with the index used by Get and Set;
      // reordering entries here without changing the switches misroutes values.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(LoginResponse), new ComplexTypeInfo(typeof(LoginResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "base_url", 0), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "resources_update_time", 1), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Int64), "force_logout_id", 2) }, recordTypeHash: -1075694436, factory: New));
    }
    
    private static LoginResponse New()
    {
      return new LoginResponse();
    }
    
    /// <summary>
    /// Returns the field boxed; any index outside 0 to 2 falls through to null.
    /// </summary>
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
        case 0:
          return BaseUrl;
        break;
        case 1:
          return ResourcesUpdateTime;
        break;
        case 2:
          return ForceLogoutId;
        break;
      }
    
      return null;
    }
    
    
    /// <summary>
    /// Each case unboxes to the exact field type, so a value of another type throws
    /// InvalidCastException; unknown indices are ignored without error.
    /// </summary>
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
        case 0:
          BaseUrl = (System.String)value;
        break;
        case 1:
          ResourcesUpdateTime = (System.String)value;
        break;
        case 2:
          // Unboxing needs the exact type: a boxed Int32 such as 5 throws here even though it
          // would fit in Int64.
          ForceLogoutId = (System.Int64)value;
        break;
      }
    }
  }
  
}
namespace Belsavio.DataModels
{
  /// <summary>
  /// Same layout as LoginResponse minus the logout id, so only indices 0 and 1 exist.
  /// </summary>
  public class ForceLoginResponse : global::GeneratedCommon.IBaseUrlResponse, global::GeneratedCommon.Reflection.IRecordAccessor
  {
    public System.String  BaseUrl { get;set; }
    public System.String  ResourcesUpdateTime { get;set; }
    public ForceLoginResponse()
    {
    }
    
    public ForceLoginResponse(System.String baseUrl, System.String resourcesUpdateTime)
    {
      BaseUrl = baseUrl;
      ResourcesUpdateTime = resourcesUpdateTime;
    }
    
    public ForceLoginResponse(ForceLoginResponse x) :
        this(x.BaseUrl, x.ResourcesUpdateTime)
    {
    }
    
    static ForceLoginResponse()
    {
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(ForceLoginResponse), new ComplexTypeInfo(typeof(ForceLoginResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "base_url", 0), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "resources_update_time", 1) }, recordTypeHash: -1634676150, factory: New));
    }
    
    private static ForceLoginResponse New()
    {
      return new ForceLoginResponse();
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
        case 0:
          return BaseUrl;
        break;
        case 1:
          return ResourcesUpdateTime;
        break;
      }
    
      return null;
    }
    
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
        case 0:
          BaseUrl = (System.String)value;
        break;
        case 1:
          ResourcesUpdateTime = (System.String)value;
        break;
      }
    }
  }
  
}
namespace Belsavio.DataModels
{
  /// <summary>
  /// Response that carries a used quantity and a SyncDifferences payload, exposes the payload's
  /// items through ISyncDifferenceResponse and forwards both repositories to it.
  /// </summary>
  public class UseConsumableResponse : global::GeneratedCommon.IBaseUrlResponse, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Repository.ISyncDifferenceResponse, global::GeneratedCommon.IDependent< global::MasterRepository >, global::GeneratedCommon.IDependent< global::SyncRepository >
  {
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
    public System.Int32  UsedQuantity { get;set; }
    public global::SyncDifferences  Sync { get;set; }
    public System.String  BaseUrl { get;set; }
    public UseConsumableResponse()
    {
    }
    
    public UseConsumableResponse(System.Int32 usedQuantity, global::SyncDifferences sync, System.String baseUrl)
    {
      UsedQuantity = usedQuantity;
      // The constructor deep-clones the payload so the new object shares no mutable difference
      // data with the caller; a null argument leaves Sync null.
      if (sync != null)
        Sync = sync.DeepClone();
      BaseUrl = baseUrl;
    }
    
    public UseConsumableResponse(UseConsumableResponse x) :
        this(x.UsedQuantity, x.Sync, x.BaseUrl)
    {
    }
    
    static UseConsumableResponse()
    {
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(UseConsumableResponse), new ComplexTypeInfo(typeof(UseConsumableResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Int32), "used_quantity", 0), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 1), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "base_url", 2) }, recordTypeHash: 1982120527, factory: New));
    }
    
    private static UseConsumableResponse New()
    {
      return new UseConsumableResponse();
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
        case 0:
          return UsedQuantity;
        break;
        case 1:
          return Sync;
        break;
        case 2:
          return BaseUrl;
        break;
      }
    
      return null;
    }
    
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
        case 0:
          UsedQuantity = (System.Int32)value;
        break;
        case 1:
          // Unlike the constructor, Set stores the given object as is, with no clone.
          Sync = (SyncDifferences)value;
        break;
        case 2:
          BaseUrl = (System.String)value;
        break;
      }
    }
    
    /// <summary>
    /// Iterator: Sync is read only when enumeration starts, and a null Sync yields an empty
    /// sequence.
    /// </summary>
    IEnumerable< SyncDifferenceItem > ISyncDifferenceResponse.Items
    { 
      get
      {
        if (Sync != null)    foreach (SyncDifferenceItem item in ((ISyncDifferenceResponse)Sync).Items)
          yield return item;
      
      }
    }
    
    /// <summary>
    /// Forwards the repository to Sync only if Sync is already assigned; a Sync set after this call
    /// does not receive it, so fields must be filled before SetRepository.
    /// </summary>
    void IDependent< MasterRepository >.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
    }
    
    void IDependent< SyncRepository >.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
    }
  }
  
}
namespace Belsavio.DataModels
{
  /// <summary>
  /// Identifiable icon record; Order returns Id, so sorting icons by Order is the same as sorting
  /// by Id.
  /// </summary>
  public class Icon : global::GeneratedCommon.Reflection.IRecordAccessor, global::WelneLio.Inventories.IIdentifiable
  {
    public Int32  Order { get { return Id; } }
    
    public System.Int32  Id { get;set; }
    public System.Int32  ImageId { get;set; }
    public System.String  Name { get;set; }
    public global::System.Nullable<System.Boolean>  IsNew { get;set; }
    public Icon()
    {
    }
    
    public Icon(System.Int32 id, System.Int32 imageId, System.String name, global::System.Nullable<System.Boolean> isNew)
    {
      Id = id;
      ImageId = imageId;
      Name = name;
      IsNew = isNew;
    }
    
    public Icon(Icon x) :
        this(x.Id, x.ImageId, x.Name, x.IsNew)
    {
    }
    
    static Icon()
    {
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Icon), new ComplexTypeInfo(typeof(Icon), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Int32), "id", 0), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.Int32), "image_id", 1), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "name", 2), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Nullable<System.Boolean>), "is_new", 3) }, recordTypeHash: 521112831, factory: New));
    }
    
    private static Icon New()
    {
      return new Icon();
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
        case 0:
          return Id;
        break;
        case 1:
          return ImageId;
        break;
        case 2:
          return Name;
        break;
        case 3:
          // Boxing a Nullable<bool> with no value gives null, which looks the same to the caller
          // as an unknown index.
          return IsNew;
        break;
      }
    
      return null;
    }
    
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
        case 0:
          Id = (System.Int32)value;
        break;
        case 1:
          ImageId = (System.Int32)value;
        break;
        case 2:
          Name = (System.String)value;
        break;
        case 3:
          // Unboxing null into Nullable<bool> yields an empty value rather than throwing, so null
          // is a valid input here.
          IsNew = (global::System.Nullable<System.Boolean>)value;
        break;
      }
    }
    
    /// <summary>
    /// The interface sees the Int32 Id converted through an explicit cast to Identity.
    /// </summary>
    Identity IIdentifiable.Id { get { return (Identity)Id; } }
  }
  
}
namespace Belsavio.DataModels
{
  /// <summary>
  /// Not a serialized record: wraps a SyncRepository and a redraw recipe to work out the discounted
  /// coin cost and which resources are short.
  /// </summary>
  public class RedrawInstanceAbilityInfo
  {
    private readonly SyncRepository _repository;
    private ICurrentRepository _currentRepository;
    private INotifyItemChangedInventory<Material> _inventoryMaterial;
    private IObservable<Object> _changed;
    public InstanceAbilityRedrawRecipeMaster RecipeMaster { get; }
    public IObservable<Object> Changed
    {
      // Built on first access and cached; merges resource changes and material inventory changes,
      // boxed to Object. CanRedraw and LackTypes are recomputed on every read, so a notification
      // here is the cue to read them again.
      get { return _changed ?? (_changed = _currentRepository.ResourceChanged.Select(x => (Object)x).Merge(_inventoryMaterial.Changed.Select(x => (Object)x))); }
    }
    
    public RedrawInstanceAbilityInfo(SyncRepository repository, InstanceAbilityRedrawRecipeMaster recipeMaster)
    {
      _repository = repository;
      // Current and Materials are captured once here, so later use goes through these references
      // rather than back through the repository.
      _currentRepository = repository.Current;
      _inventoryMaterial = repository.Materials;
      RecipeMaster = recipeMaster;
    }
    
    public CraftSufficiency<Material> GetRedrawSufficiency()
    {
      // A new CraftSufficiency is built on each call, so the result reflects inventory at the time
      // of the call.
      return new CraftSufficiency<Material>(_inventoryMaterial, RecipeMaster.RequiredMaterials);
    }
    
    public Int32 Cost
    {
      get
      {
        // Cost is the recipe cost divided by the ratio from the city's craft cost gain, then
        // rounded. Example: OriginalCost 100 with ratio 1.25 gives 80. Math.Round defaults to
        // rounding halves to even, so 82.5 becomes 82.
        var ratio = global::AbilityRepositoryExtensions.GainToRatio(_repository.CityAbility.CraftCostGain);
        return (int)Math.Round(OriginalCost / ratio);
      }
    }
    
    public Int32 OriginalCost { get { return RecipeMaster.Cost; } }
    /// <summary>
    /// True only when LackTypes has no flag set.
    /// </summary>
    public Boolean CanRedraw { get { return LackTypes == RedrawInstanceAbilityLack.None; } }
    internal RedrawInstanceAbilityLack LackTypes
    {
      get
      {
        // Both checks always run and their flags combine, so missing materials and coins together
        // gives Material | Coin.
        var lack = RedrawInstanceAbilityLack.None;
        if (!GetRedrawSufficiency().IsEnough)
          lack |= RedrawInstanceAbilityLack.Material;
        // Coins held are compared against the discounted Cost, not OriginalCost; having exactly
        // Cost coins counts as enough.
        var have = _currentRepository.GetCurrentIncrement((ParameterCode)ResourceType.Coin);
        if (have < Cost)
          lack |= RedrawInstanceAbilityLack.Coin;
        return lack;
      }
    }
  }
}
namespace Belsavio.DataModels
{
  public static class RedrawInstanceAbilityLackExtensions
  {
    /// <summary>
    /// True when every bit of target is set in self, so a target of None always yields true.
    /// LacksCoin and LacksMaterial call it by name, because self.HasFlag(...) on an enum value
    /// would bind to the Enum instance method instead.
    /// </summary>
    internal static bool HasFlag(this RedrawInstanceAbilityLack self, RedrawInstanceAbilityLack target)
    {
      return (self & target) == target;
    }
    /// <summary>
    /// Each call recomputes LackTypes, including a fresh material sufficiency check and coin
    /// lookup.
    /// </summary>
    public static Boolean LacksCoin(this RedrawInstanceAbilityInfo self)
    {
      return HasFlag(self.LackTypes, RedrawInstanceAbilityLack.Coin);
    }
    public static Boolean LacksMaterial(this RedrawInstanceAbilityInfo self)
    {
      return HasFlag(self.LackTypes, RedrawInstanceAbilityLack.Material);
    }
  }
}
namespace Belsavio.DataModels
{
  /// <summary>
  /// Abstract base of a discriminated family; Discriminator tells which subclass an instance is,
  /// and the base registration lists the children with no fields of its own.
  /// </summary>
  public abstract class SalesPeriod :  global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.IDependent< SyncRepository >
  {
    protected SyncRepository _inventories;
    /// <summary>
    /// The base answer is always true; the subclasses shown override it with a check against server
    /// time.
    /// </summary>
    public virtual Boolean IsAvailable()
    {
      return true;
    }
    
    /// <summary>
    /// The base returns the enum value cast from 0; each subclass overrides it with its own member.
    /// </summary>
    virtual public global::Belsavio.DataModels.SalesPeriodType Discriminator { get { return (global::Belsavio.DataModels.SalesPeriodType)0; } }
    public SalesPeriod()
    {
    }
    
    public SalesPeriod(SalesPeriod x) :
        this()
    {
    }
    
    /// <summary>
    /// Maps a discriminator to an empty instance of the matching subclass; any unlisted value falls
    /// back to SalesPeriodEternity.
    /// </summary>
    public static SalesPeriod New(SalesPeriodType disc)
    { switch (disc)
      { 
        case SalesPeriodType.Eternity:
          return new SalesPeriodEternity();
        case SalesPeriodType.Limited:
          return new SalesPeriodLimited();
        case SalesPeriodType.Stronghold:
          return new SalesPeriodStronghold();
        case SalesPeriodType.AfterLastAccess:
          return new SalesPeriodAfterLastAccess();
        default:
          return new SalesPeriodEternity();
      }
    }
    
    static SalesPeriod()
    {
      // MergedBaseTypeInfo names the subclasses; each child registers its own fields and sub type
      // code, for example Eternity as 1 and Limited as 2.
      TypeRepository.Register(typeof(SalesPeriod), new global::GeneratedCommon.Reflection.MergedBaseTypeInfo(typeof(SalesPeriod), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {  }, recordTypeHash: -827598696, children: new [] { typeof(SalesPeriodEternity), typeof(SalesPeriodLimited), typeof(SalesPeriodStronghold), typeof(SalesPeriodAfterLastAccess) }));
    }
    
    /// <summary>
    /// Returns null because the base is abstract; real instances come from New(SalesPeriodType) or
    /// the child factories.
    /// </summary>
    private static SalesPeriod New()
    {
      return null;
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
      }
      
      return null;
    }
    
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
      }
    }
    
    /// <summary>
    /// Subclasses re-implement this interface explicitly, so an interface call on a subclass goes
    /// to the subclass's own method, which sets the same protected field.
    /// </summary>
    void IDependent< SyncRepository >.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
    }
  }
  
  /// <summary>
  /// Open-ended period: available from StartDate onward, with no end.
  /// </summary>
  public class SalesPeriodEternity : SalesPeriod, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.IDependent< SyncRepository >
  {
    public override Boolean IsAvailable()
    {
      // Reads server time through the repository, so SetRepository must have been called first.
      var currentTime = _inventories.Time.CurrentServerTime;
      // Inclusive: available at exactly StartDate. DateTimeOffset compares instants, so the
      // offsets of the two values do not matter.
      return StartDate <= currentTime;
    }
    
    override public global::Belsavio.DataModels.SalesPeriodType Discriminator { get { return SalesPeriodType.Eternity; } }
    public System.DateTimeOffset  StartDate { get;set; }
    public SalesPeriodEternity()
    {
    }
    
    public SalesPeriodEternity(System.DateTimeOffset startDate)
    {
      StartDate = startDate;
    }
    
    public SalesPeriodEternity(SalesPeriodEternity x) :
        this(x.StartDate)
    {
    }
    
    static SalesPeriodEternity()
    {
      TypeRepository.Register(typeof(SalesPeriodEternity), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(SalesPeriodEternity), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.DateTimeOffset), "start_date", 0) }, recordTypeHash: -1650092489, factory: New, subTypeCode: 1));
    }
    
    private static SalesPeriodEternity New()
    {
      return new SalesPeriodEternity();
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
        case 0:
          return StartDate;
        break;
      }
      
      return null;
    }
    
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
        case 0:
          StartDate = (System.DateTimeOffset)value;
        break;
      }
    }
    
    void IDependent< SyncRepository >.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
    }
  }
  
  /// <summary>
  /// Sale made of several Periods; availability means the period chosen by GetNextPeriod is open at
  /// the current server time.
  /// </summary>
  public class SalesPeriodLimited : SalesPeriod, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.IDependent< SyncRepository >
  {
    /// <summary>
    /// Cache of Periods ordered by Start, filled on first use by SortedPeriods.
    /// </summary>
    private Period[] _sortedPeriods;
    public override Boolean IsAvailable()
    {
      return GetNextPeriod().IsAvailable(_inventories.Time.CurrentServerTime);
    }
    
    public Period GetNextPeriod()
    {
      var serverTime = _inventories.Time.CurrentServerTime;
      return GetNextPeriod(serverTime);
    }
    
    
    override public global::Belsavio.DataModels.SalesPeriodType Discriminator { get { return SalesPeriodType.Limited; } }
    public Period[]  Periods { get;set; }
    public SalesPeriodLimited()
    {
    }
    
    public SalesPeriodLimited(IEnumerable< Period > periods)
    {
      // Each period is deep-cloned into a new array; a null argument leaves Periods null.
      if (periods != null)
        Periods = periods.Select(a => a.DeepClone()).ToArray();
    }
    
    public SalesPeriodLimited(SalesPeriodLimited x) :
        this((IEnumerable< Period >)x.Periods)
    {
    }
    
    static SalesPeriodLimited()
    {
      TypeRepository.Register(typeof(SalesPeriodLimited), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(SalesPeriodLimited), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Period[]), "periods", 0) }, recordTypeHash: 2078779513, factory: New, subTypeCode: 2));
    }
    
    private static SalesPeriodLimited New()
    {
      return new SalesPeriodLimited();
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
        case 0:
          return Periods;
        break;
      }
      
      return null;
    }
    
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
        case 0:
          Periods = (Period[])value;
        break;
      }
    }
    
    void IDependent< SyncRepository >.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
    }
    
    /// <summary>
    /// Sorted once and cached, so later assignments to Periods, including through Set, are not seen
    /// by GetNextPeriod.
    /// </summary>
    private Period[] SortedPeriods
    {
      get { return _sortedPeriods ?? (_sortedPeriods = Periods.OrderBy(x => x.Start).ToArray()); }
    }
    #region GetNextPeriod
    
    /// <summary>
    /// Returns the earliest-starting period that is available at serverTime. If none is, it returns
    /// the latest-starting one: with periods starting at 10 and 20, both ended, the one starting at
    /// 20 comes back. With no periods it returns null.
    /// </summary>
    public Period GetNextPeriod(DateTimeOffset serverTime)
    {
      foreach (var period in SortedPeriods)
        if (period.IsAvailable(serverTime))
          return period;
      return SortedPeriods.LastOrDefault();
    }
    #endregion
  }
  
}
namespace Belsavio.DataModels
{
  /// <summary>
  /// Craft-result variant of SmithyInfo; AcquiredDate, Equipment and the repository fields are
  /// inherited and are set here alongside the craft-specific fields.
  /// </summary>
  public class SmithyInfoCraft : SmithyInfo, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.IDependent< MasterRepository >, global::GeneratedCommon.IDependent< SyncRepository >
  {
    public DramaMaster GetGreatSuccessDramaMaster()
    {
      // A null IsGreatSuccess counts as false, and the method then returns null.
      if (!(IsGreatSuccess ?? false))
        return null;
      // Picks one of the building's great-success dramas through Choose with a new Random on each
      // call, so repeated calls may return different dramas.
      return _masters
        .GetSmithyBuildingMaster()
        .GreatSuccessDramaMasters
        .Choose(new Random());
    }
    
    public DramaMaster GetEnhancerDramaMaster()
    {
      // Null when there is no Enhancer; otherwise the drama attached to the enhancer's master.
      return Enhancer?.EnhancerMaster.DramaMaster;
    }
    
    public CraftedEquipmentSpecialResult ResultStatus
    {
      get
      {
        // Flags accumulate independently, so a great success with an enhancer gives GreatSuccess |
        // Enhancer; InstanceAbility is set whenever the drama id has a value.
        var status = CraftedEquipmentSpecialResult.None;
        if (IsGreatSuccess ?? false)
          status |= CraftedEquipmentSpecialResult.GreatSuccess;
        if (Enhancer != null)
          status |= CraftedEquipmentSpecialResult.Enhancer;
        if (InstanceAbilityDramaMasterId != null)
          status |= CraftedEquipmentSpecialResult.InstanceAbility;
        return status;
      }
    }
    
    override public global::Belsavio.DataModels.SmithyInfoType Discriminator { get { return SmithyInfoType.Craft; } }
    public Enhancer  Enhancer { get;set; }
    public RewardPlan[]  Rewards { get;set; }
    public global::System.Nullable<System.Boolean>  IsGreatSuccess { get;set; }
    public global::System.Nullable<System.Int32>  InstanceAbilityDramaMasterId { get;set; }
    public SmithyInfoCraft()
    {
    }
    
    public SmithyInfoCraft(global::System.Nullable<System.DateTimeOffset> acquiredDate, Equipment equipment, Enhancer enhancer, IEnumerable< RewardPlan > rewards, global::System.Nullable<System.Boolean> isGreatSuccess, global::System.Nullable<System.Int32> instanceAbilityDramaMasterId)
    {
      // Reference-type inputs are deep-cloned and null inputs leave the property null; nullable
      // values are copied directly.
      AcquiredDate = acquiredDate;
      if (equipment != null)
        Equipment = equipment.DeepClone();
      if (enhancer != null)
        Enhancer = enhancer.DeepClone();
      if (rewards != null)
        Rewards = rewards.Select(a => a.DeepClone()).ToArray();
      IsGreatSuccess = isGreatSuccess;
      InstanceAbilityDramaMasterId = instanceAbilityDramaMasterId;
    }
    
    public SmithyInfoCraft(SmithyInfoCraft x) :
        this(x.AcquiredDate, x.Equipment, x.Enhancer, (IEnumerable< RewardPlan >)x.Rewards, x.IsGreatSuccess, x.InstanceAbilityDramaMasterId)
    {
    }
    
    static SmithyInfoCraft()
    {
      // Indices 0 and 1 cover the inherited AcquiredDate and Equipment, and indices 2 to 5 the
      // fields declared here; Get and Set use the same numbering.
      TypeRepository.Register(typeof(SmithyInfoCraft), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(SmithyInfoCraft), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Nullable<System.DateTimeOffset>), "acquired_date", 0), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Equipment), "equipment", 1), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Enhancer), "enhancer", 2), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(RewardPlan[]), "rewards", 3), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Nullable<System.Boolean>), "is_great_success", 4), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Nullable<System.Int32>), "instance_ability_drama_master_id", 5) }, recordTypeHash: 2062084904, factory: New, subTypeCode: 1));
    }
    
    private static SmithyInfoCraft New()
    {
      return new SmithyInfoCraft();
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch (index)
      {
        case 0:
          return AcquiredDate;
        break;
        case 1:
          return Equipment;
        break;
        case 2:
          return Enhancer;
        break;
        case 3:
          return Rewards;
        break;
        case 4:
          return IsGreatSuccess;
        break;
        case 5:
          return InstanceAbilityDramaMasterId;
        break;
      }
    
      return null;
    }
    
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch (index)
      {
        case 0:
          AcquiredDate = (global::System.Nullable<System.DateTimeOffset>)value;
        break;
        case 1:
          Equipment = (Equipment)value;
        break;
        case 2:
          Enhancer = (Enhancer)value;
        break;
        case 3:
          Rewards = (RewardPlan[])value;
        break;
        case 4:
          IsGreatSuccess = (global::System.Nullable<System.Boolean>)value;
        break;
        case 5:
          InstanceAbilityDramaMasterId = (global::System.Nullable<System.Int32>)value;
        break;
      }
    }
    
    /// <summary>
    /// Passes the master repository on to Equipment, Enhancer and every reward;
    /// InstanceAbilityDramaMaster and GetGreatSuccessDramaMaster depend on this having run.
    /// </summary>
    void IDependent< MasterRepository >.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Equipment != null) DependentExtensions.SetRepository<MasterRepository>(Equipment, repository);
      if (Enhancer != null) DependentExtensions.SetRepository<MasterRepository>(Enhancer, repository);
      if (Rewards != null) Rewards.SetRepository(repository);
    }
    
    public DramaMaster InstanceAbilityDramaMaster
    {
      // Looks up the drama by the nullable id through the master repository set in SetRepository.
      get { return _masters.GetDrama(InstanceAbilityDramaMasterId); }
    }
    
    /// <summary>
    /// The sync repository goes only to Equipment and Enhancer; Rewards receive the master
    /// repository alone.
    /// </summary>
    void IDependent< SyncRepository >.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (Equipment != null) DependentExtensions.SetRepository<SyncRepository>(Equipment, repository);
      if (Enhancer != null) DependentExtensions.SetRepository<SyncRepository>(Enhancer, repository);
    }
  }
  
}
