/*
 * Wraps one User synchronisation difference as a record field named "user" at index 0, registered
 * with TypeRepository with a factory for empty instances. Callers reach the field by index through
 * IRecordAccessor and enumerate it as a labelled item through ISyncDifferenceResponse. They supply
 * the master and sync repositories through the IDependent implementations, which store each one
 * and forward it to User. Setting User after those calls leaves the new value without either
 * repository until SetRepository runs again.
 */
namespace Belsavio.DataModels
{
  using System.Collections.Generic;
  using GeneratedCommon;
  using GeneratedCommon.Reflection;
  using GeneratedCommon.Repository;
  using GeneratedCommon.Dependency;
  using GraphTool.Model;

  public class UpdateUserIconResponse
    : IRecordAccessor
    , ISyncDifferenceResponse
    , IDependent<MasterRepository>
    , IDependent<SyncRepository>
  {

    protected MasterRepository _masters;
    protected SyncRepository _inventories;

    public SyncDifference<User> User {get; set;}

    public UpdateUserIconResponse() {}

    public UpdateUserIconResponse(SyncDifference<User> user)
    {
      // Keeps a DeepClone of the argument instead of sharing it; passing null leaves User unset.
      if (user != null) this.User = user.DeepClone();
    }

    /// <summary>
    /// Delegates to the cloning constructor with x.User, which throws NullReferenceException if x
    /// is null.
    /// </summary>
    public UpdateUserIconResponse(UpdateUserIconResponse x) : this(x.User) {}

    static UpdateUserIconResponse()
    {
      GeneratedCommon.Reflection.TypeRepository.Register(
          typeof(UpdateUserIconResponse)
        , new GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(UpdateUserIconResponse)
          , new []
            {
              new RecordFieldInfo(typeof(SyncDifference<User>), "user", 0)
            }
          , 1615084345, New
          ));
    }

    static private UpdateUserIconResponse New() => new UpdateUserIconResponse();

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return User;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        // Unknown indices are ignored; a value of the wrong type throws InvalidCastException.
        case 0: User = (SyncDifference<User>)value; break;
      }
    }

    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get
      {
        if (User != null) yield return new SyncDifferenceItem("User", User);
      }
    }

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (User != null) User.SetRepository(repository);
    }

    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (User != null) User.SetRepository(repository);
    }
  }
}
