using System;
using Belsavio;
using GeneratedCommon;
using GeneratedCommon.Repository;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
  [ClientApiAttribute("Belsavio.DataModels.CreateEquipmentResponse", "equipment成功・失敗結果", null)]
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RalvilorInfra2019.Generator", "0.1.0.0")]
  public class CreateEquipmentResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
  {
    [PropertyIndexAttribute(0)]
    [ClientMethodAttribute("synchronize", "synchronize")]
    public SyncDifferences Sync { get; set; }
    
    [ConstructorIndexAttribute(0)]
    public CreateEquipmentResponse() { }
    
    [ConstructorIndexAttribute(1)]
    public CreateEquipmentResponse(SyncDifferences sync)
    {
      this.Sync = sync;
    }
    
    [TypeLoaderAttribute()]
    static CreateEquipmentResponse()
    {
      TypeRepository.Register(typeof(CreateEquipmentResponse), new ComplexTypeInfo(
        typeof(CreateEquipmentResponse),
        new RecordFieldInfo[] {
          new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
        },
        id: -740752183,
            constructor: () => new CreateEquipmentResponse()
        ));
    }
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return this.Sync;
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
      }
      return default(Number);
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0: this.Sync = (global::Belsavio.DataModels.SyncDifferences)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
      }
    }
    
    protected SyncRepository _inventories;
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      this._inventories = repository;
      if(this.Sync != null) DependentExtensions.SetRepository(this.Sync, repository);
    }
    protected MasterRepository _masters;
    private MasterRepository MasterRepository { get { return this._masters; } }
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      this._masters = repository;
      if(this.Sync != null) DependentExtensions.SetRepository(this.Sync, repository);
    }
    
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get {
        if(this.Sync != null) foreach(var item in ((ISyncDifferenceResponse)this.Sync).Items) yield return item;
        yield break;
      }
    }
  }
  
  [ClientApiAttribute("Belsavio.DataModels.CreateSoldierRequest", "チュートリアル用兵士生成", null)]
  [ResponseAttribute("Belsavio.DataModels.CreateSoldierResponse")]
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RalvilorInfra2019.Generator", "0.1.0.0")]
  public struct CreateSoldierRequest : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
  {
    [PropertyIndexAttribute(0)]
    [ClientMethodAttribute("soldier", "Soldier")]
    public Soldier Soldier { get; set; }
    
    [PropertyIndexAttribute(1, OmittedInDdl = true)]
    [ClientMethodAttribute("instantly", "デバッグ用即完了フラグ")]
    public bool Instantly { get; set; }
    
    [ConstructorIndexAttribute(0)]
    public CreateSoldierRequest(Soldier soldier, bool instantly)
    {
      this.Soldier = soldier;
      this.Instantly = instantly;
    }
    
    [TypeLoaderAttribute()]
    static CreateSoldierRequest()
    {
      // struct 
      TypeRepository.Register(typeof(CreateSoldierRequest), new ComplexTypeInfo(
        typeof(CreateSoldierRequest),
        new RecordFieldInfo[] {
          new RecordFieldInfo(typeof(Soldier), "soldier", 0, false),
          new RecordFieldInfo(typeof(bool), "instantly", 1, true),
        },
        id: 2008306937,
            constructor: () => new CreateSoldierRequest()
        ));
    }
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return this.Soldier;
        case 1: return this.Instantly;
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 1: return this.Instantly;
      }
      return default(Number);
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0: this.Soldier = (global::Belsavio.DataModels.Soldier)value; break;
        case 1: this.Instantly = (bool)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
        case 1: this.Instantly = (bool)value; break;
      }
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      if(this.Soldier != null) DependentExtensions.SetRepository(this.Soldier, repository);
    }
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      if(this.Soldier != null) DependentExtensions.SetRepository(this.Soldier, repository);
    }
  }
  
  [ClientApiAttribute("Belsavio.DataModels.CreateSoldierResponse", "チュートリアル用兵士生成の成功・失敗結果", null)]
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RalvilorInfra2019.Generator", "0.1.0.0")]
  public struct CreateSoldierResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
  {
    [PropertyIndexAttribute(0)]
    [ClientMethodAttribute("synchronize", "synchronize")]
    public SyncDifferences Sync { get; set; }
    
    [ConstructorIndexAttribute(1)]
    public CreateSoldierResponse(SyncDifferences sync)
    {
      this.Sync = sync;
    }
    
    [TypeLoaderAttribute()]
    static CreateSoldierResponse()
    {
      // struct 
      TypeRepository.Register(typeof(CreateSoldierResponse), new ComplexTypeInfo(
        typeof(CreateSoldierResponse),
        new RecordFieldInfo[] {
          new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
        },
        id: -209866811,
            constructor: () => new CreateSoldierResponse()
        ));
    }
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return this.Sync;
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
      }
      return default(Number);
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0: this.Sync = (global::Belsavio.DataModels.SyncDifferences)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
      }
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      if(this.Sync != null) DependentExtensions.SetRepository(this.Sync, repository);
    }
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      if(this.Sync != null) DependentExtensions.SetRepository(this.Sync, repository);
    }
    
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get {
        if(this.Sync != null) foreach(var item in SyncDifferenceExtensions.GetSyncDifferenceItems((ISyncDifferenceResponse)this.Sync)) yield return item;
        yield break;
      }
    }
  }
  
  [CategoryAttribute("public enum Status")]
  [ClientApiAttribute("Belsavio.DataModels.CrystalCastle", "水晶城(Model&Client)", "Masterのpositionはnullableではない。")]
  [SubTypeAttribute("Belsavio.DataModels.CrystalCastleActual")]
  [SubTypeAttribute("Belsavio.DataModels.CrystalCastlePart")]
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RalvilorInfra2019.Generator", "0.1.0.0")]
  public abstract class CrystalCastle : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
  {
    public virtual CrystalCastleType Discriminator { get { return default(CrystalCastleType); } }
    
    #region Factory Method
    
    static public CrystalCastle New(CrystalCastleType disc)
    {
      switch (disc)
      {
        case CrystalCastleType.Actual: return new CrystalCastleActual();
        case CrystalCastleType.Part: return new CrystalCastlePart();
      }
      return new CrystalCastleActual();
    }
    #endregion
    
    [TypeLoaderAttribute()]
    static CrystalCastle()
    {
      TypeRepository.Register(typeof(CrystalCastle), new MergedBaseTypeInfo(
        typeof(CrystalCastle),
        new RecordFieldInfo[] {},
        id: 1346443476,
        subTypes: new [] {
          typeof(CrystalCastleActual),
          typeof(CrystalCastlePart),
        }
        ));
    }
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
      }
      return default(Number);
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
      }
    }
    
    protected SyncRepository _inventories;
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      this._inventories = repository;
    }
    protected MasterRepository _masters;
    protected MasterRepository MasterRepository { get { return this._masters; } }
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      this._masters = repository;
    }
  }
  
  [ReferableAttribute()]
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RalvilorInfra2019.Generator", "0.1.0.0")]
  public class CrystalCastlePart : CrystalCastle, IRecordAccessor, IRecordNumberAccessor
  {
    [PropertyIndexAttribute(0, OmittedInDdl = true)]
    [ClientMethodAttribute("actual_position", "本城の位置")]
    public global::Belsavio.DataModels.PositionIndex ActualPosition { get; set; }
    
    public override CrystalCastleType Discriminator { get { return CrystalCastleType.Part; } }
    
    [ConstructorIndexAttribute(0)]
    public CrystalCastlePart()
    {
    }
    
    [ConstructorIndexAttribute(1)]
    public CrystalCastlePart(global::Belsavio.DataModels.PositionIndex actualPosition)
    {
      this.ActualPosition = actualPosition;
    }
    
    [TypeLoaderAttribute()]
    static CrystalCastlePart()
    {
      // merged child type
      TypeRepository.Register(typeof(CrystalCastlePart), new MergedChildTypeInfo(
        typeof(CrystalCastlePart),
        new RecordFieldInfo[] {
          new RecordFieldInfo(typeof(global::Belsavio.DataModels.PositionIndex), "actual_position", 0, true),
        },
        id: -547287707,
            constructor: () => new CrystalCastlePart(),
        disc: 2
        ));
    }
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return this.ActualPosition;
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 0: return (Number)(int)this.ActualPosition;
      }
      return default(Number);
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0: this.ActualPosition = (global::Belsavio.DataModels.PositionIndex)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
        case 0: this.ActualPosition = (global::Belsavio.DataModels.PositionIndex)(int)value; break;
      }
    }
  }
  
  [ClientApiAttribute("Belsavio.DataModels.decideWishRequest", "ワイルドアビリティ決定", null)]
  [ResponseAttribute("GROWTH_MATRIX_API_COMMON_1.model.DecideWishViewResponse")]
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RalvilorInfra2019.Generator", "0.1.0.0")]
  public struct DecideWishRequest : IRecordAccessor, IRecordNumberAccessor
  {
    [PropertyIndexAttribute(0)]
    [ClientMethodAttribute("world_ability_master_id", "[api doc] ワイルドアビリティID novalue不可")]
    public int WorldAbilityMasterId { get; set; }
    
    [ConstructorIndexAttribute(0)]
    public DecideWishRequest(int worldAbilityMasterId)
    {
      this.WorldAbilityMasterId = worldAbilityMasterId;
    }
    
    [TypeLoaderAttribute()]
    static DecideWishRequest()
    {
      // struct 
      TypeRepository.Register(typeof(DecideWishRequest), new ComplexTypeInfo(
        typeof(DecideWishRequest),
        new RecordFieldInfo[] {
          new RecordFieldInfo(typeof(int), "world_ability_master_id", 0, true),
        },
        id: 1582251969,
            constructor: () => new DecideWishRequest()
        ));
    }
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return this.WorldAbilityMasterId;
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 0: return this.WorldAbilityMasterId;
      }
      return default(Number);
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0: this.WorldAbilityMasterId = (int)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
        case 0: this.WorldAbilityMasterId = (int)value; break;
      }
    }
  }
  
  [ClientApiAttribute("Belsavio.DataModels.DeleteBuildingRequest", "Building削除", null)]
  [ResponseAttribute("Belsavio.DataModels.DeleteBuildingResponse")]
  [System.SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RalvilorInfra2019.Generator", "0.1.0.0")]
  public struct DeleteBuildingRequest : IRecordAccessor, IRecordNumberAccessor
  {
    [PropertyIndexAttribute(0)]
    [ClientMethodAttribute("place_id", "削除する建物のPlaceId\nmissingで全削除")]
    public int PlaceId { get; set; }
    
    [PropertyIndexAttribute(1, OmittedInDdl = true)]
    [ClientMethodAttribute("instantly", "デバッグ用即完了フラグ")]
    public bool Instantly { get; set; }
    
    [ConstructorIndexAttribute(0)]
    public DeleteBuildingRequest(int placeId, bool instantly)
    {
      this.PlaceId = placeId;
      this.Instantly = instantly;
    }
    
    [TypeLoaderAttribute()]
    static DeleteBuildingRequest()
    {
      // struct 
      TypeRepository.Register(typeof(DeleteBuildingRequest), new ComplexTypeInfo(
        typeof(DeleteBuildingRequest),
        new RecordFieldInfo[] {
          new RecordFieldInfo(typeof(int), "place_id", 0, true),
          new RecordFieldInfo(typeof(bool), "instantly", 1, true),
        },
        id: 1606428098,
            constructor: () => new DeleteBuildingRequest()
        ));
    }
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return this.PlaceId;
        case 1: return this.Instantly;
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 0: return this.PlaceId;
        case 1: return this.Instantly;
      }
      return default(Number);
    }
    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        case 0: this.PlaceId = (int)value; break;
        case 1: this.Instantly = (bool)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
        case 0: this.PlaceId = (int)value; break;
        case 1: this.Instantly = (bool)value; break;
      }
    }
  }
}
