/*
 * Represents one User synchronisation difference as a record with field "user" at index 0,
 * registered with TypeRepository along with a factory that builds empty instances.
 * Serialisation-style code uses IRecordAccessor to get or set that field by index and
 * ISyncDifferenceResponse.Items to enumerate it. The IDependent implementations keep the given
 * repository in a field and pass it to User. Only the User present at that moment receives the
 * repository, so the call order is assign User, then SetRepository.
 */
namespace Belsavio.DataModels
{
  using System.Collections.Generic;
  using GeneratedCommon;
  using GeneratedCommon.Reflection;
  using GeneratedCommon.Repository;
  using GeneratedCommon.Dependency;
  using GraphTool.Model;

  public class UpdateUserMemorialTitleResponse
    : IRecordAccessor
    , ISyncDifferenceResponse
    , IDependent<MasterRepository>
    , IDependent<SyncRepository>
  {

    protected MasterRepository _masters;
    protected SyncRepository _inventories;

    public SyncDifference<User> User {get; set;}

    public UpdateUserMemorialTitleResponse() {}

    public UpdateUserMemorialTitleResponse(SyncDifference<User> user)
    {
      // Takes a DeepClone so later edits to the caller's object are not shared here; null leaves
      // User null.
      if (user != null) this.User = user.DeepClone();
    }

    /// <summary>
    /// Reuses the cloning constructor on x.User, so x must be non-null.
    /// </summary>
    public UpdateUserMemorialTitleResponse(UpdateUserMemorialTitleResponse x) : this(x.User) {}

    static UpdateUserMemorialTitleResponse()
    {
      GeneratedCommon.Reflection.TypeRepository.Register(
          typeof(UpdateUserMemorialTitleResponse)
        , new GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(UpdateUserMemorialTitleResponse)
          , new []
            {
              new RecordFieldInfo(typeof(SyncDifference<User>), "user", 0)
            }
          , 1351141246, New
          ));
    }

    static private UpdateUserMemorialTitleResponse New() => new UpdateUserMemorialTitleResponse();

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
        case 0: User = (SyncDifference<User>)value; break;
      }
    }

    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get
      {
        // Produces zero or one item, checked each time the sequence is enumerated.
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
