/*
 * Holds one synchronisation difference for a User as a record whose single field, "user", sits at
 * index 0. The static constructor registers that layout with TypeRepository along with a
 * parameterless factory. Generic code reads and writes the field by index through IRecordAccessor
 * and lists it through ISyncDifferenceResponse.Items. It passes the master and sync repositories
 * down to it through the two IDependent implementations. Repositories reach only the User present
 * when SetRepository runs, so assign User first.
 */
namespace Belsavio.DataModels
{
  using System.Collections.Generic;
  using GeneratedCommon;
  using GeneratedCommon.Reflection;
  using GeneratedCommon.Repository;
  using GeneratedCommon.Dependency;
  using GraphTool.Model;

  public class UpdateProfileCommentResponse
    : IRecordAccessor
    , ISyncDifferenceResponse
    , IDependent<MasterRepository>
    , IDependent<SyncRepository>
  {

    protected MasterRepository _masters;
    protected SyncRepository _inventories;

    public SyncDifference<User> User {get; set;}

    public UpdateProfileCommentResponse() {}

    /// <summary>
    /// Stores the result of DeepClone rather than the caller's instance; a null argument leaves
    /// User null.
    /// </summary>
    public UpdateProfileCommentResponse(SyncDifference<User> user)
    {
      if (user != null) this.User = user.DeepClone();
    }

    /// <summary>
    /// Copies by sending x.User through the cloning constructor, so x itself must not be null.
    /// </summary>
    public UpdateProfileCommentResponse(UpdateProfileCommentResponse x) : this(x.User) {}

    static UpdateProfileCommentResponse()
    {
      GeneratedCommon.Reflection.TypeRepository.Register(
          typeof(UpdateProfileCommentResponse)
        , new GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(UpdateProfileCommentResponse)
          , new []
            {
              new RecordFieldInfo(typeof(SyncDifference<User>), "user", 0)
            }
          , 546025785, New
          ));
    }

    static private UpdateProfileCommentResponse New() => new UpdateProfileCommentResponse();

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
        // Yields nothing when User is null and one item labelled "User" otherwise; the check runs
        // when the sequence is enumerated, not when the property is read.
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
