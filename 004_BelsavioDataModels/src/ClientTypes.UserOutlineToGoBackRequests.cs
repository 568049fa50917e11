/*
 * Defines request and response records for a batch of client calls. Each type registers its own
 * field layout with TypeRepository in its static constructor and names a private New factory for
 * building empty instances. Fields are read and written by index through IRecordAccessor, and
 * those indices match the order in the registered field list. Constructors and copy constructors
 * call DeepClone on nested records before storing them. Responses that implement IDependent keep
 * the repositories they are given and pass them on to the array they hold.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Request carrying a world id and a username; field 0 is world_id and field 1 is username in
    /// both the registration and the Get/Set switches.
    /// </summary>
    public class GetUserOutlineFromWorldRequest : IRecordAccessor
    {
        public int WorldId {get; set;}
        public string Username {get; set;}

        /// <summary>
        /// The parameterless constructor leaves WorldId at 0 and Username null; New uses it to make
        /// empty instances that are later filled through IRecordAccessor.Set.
        /// </summary>
        public GetUserOutlineFromWorldRequest()
        {
        }
        public GetUserOutlineFromWorldRequest(int worldId, string username)
        {
            this.WorldId = worldId;
            this.Username = username;
        }

        /// <summary>
        /// Copy constructor: the int is copied by value and the string reference is shared, which
        /// is harmless because strings are immutable; a null x throws NullReferenceException when
        /// its properties are read.
        /// </summary>
        public GetUserOutlineFromWorldRequest(GetUserOutlineFromWorldRequest x) : this(x.WorldId, x.Username)
        {
        }

        #region for Reflection

        /// <summary>
        /// The runtime runs a static constructor once, before the type is first used, so this
        /// registration happens only after the class has been touched.
        /// </summary>
        static GetUserOutlineFromWorldRequest()
        {
            // Field names, types and indices registered here must stay in step with the switch
            // cases in Get and Set below; adding a field means updating all three places with the
            // same index.
            TypeRepository.Register(
                typeof(GetUserOutlineFromWorldRequest),
                new ComplexTypeInfo(
                    typeof(GetUserOutlineFromWorldRequest),
                    new [] {
                        new RecordFieldInfo(typeof(int), "world_id", 0),
                        new RecordFieldInfo(typeof(string), "username", 1),
                    },
                    -1490396654,
                    New,
                    null
                )
            );
        }

        /// <summary>
        /// Private by default, so outside code can reach this factory only through the delegate
        /// handed to ComplexTypeInfo in the registration above.
        /// </summary>
        static GetUserOutlineFromWorldRequest New() { return new GetUserOutlineFromWorldRequest(); }
        /// <summary>
        /// Explicit interface implementation, so it is callable only through an IRecordAccessor
        /// reference; for an instance built with (3, "x"), Get(0) returns a boxed 3, Get(1) returns
        /// "x", and Get(2) falls through to null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.WorldId;
                case 1:
                    return this.Username;
            }
            // An index with no matching case, including a negative one, yields null instead of
            // throwing.
            return null;
        }
        /// <summary>
        /// Writes a field by its registered index; an unknown index is ignored and nothing changes.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // Unboxing needs an exact boxed int: Set(0, 5) stores 5, Set(0, 5L) throws
                    // InvalidCastException, and Set(0, null) throws NullReferenceException.
                    this.WorldId = (int)value;
                    break;
                case 1:
                    // A reference cast, so null is accepted and stored, while a non-string value
                    // throws InvalidCastException.
                    this.Username = (string)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Response listing user outlines; it accepts both a MasterRepository and a SyncRepository and
    /// passes each one on to the Users array.
    /// </summary>
    public class GetUserOutlineFromWorldResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public UserOutlineForWorldSearch[] Users {get; set;}

        /// <summary>
        /// These hold whatever SetRepository last received; they start out null, and the copy
        /// constructor does not carry them over, so a copy needs its own SetRepository calls.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public GetUserOutlineFromWorldResponse()
        {
        }
        /// <summary>
        /// A null sequence leaves Users null, while an empty sequence yields an empty array; each
        /// element goes through DeepClone before it is stored.
        /// </summary>
        public GetUserOutlineFromWorldResponse(IEnumerable<UserOutlineForWorldSearch> users)
        {
            // ToArray forces the Select to run right away, so the source sequence is enumerated
            // exactly once, here.
            if (users != null) this.Users = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(users, a => a.DeepClone()));
        }

        /// <summary>
        /// Chains to the sequence constructor, so the copy gets a new array with each element
        /// passed through DeepClone; when x.Users is null, the copy's Users is null too.
        /// </summary>
        public GetUserOutlineFromWorldResponse(GetUserOutlineFromWorldResponse x) : this(x.Users)
        {
        }

        #region for Reflection

        static GetUserOutlineFromWorldResponse()
        {
            TypeRepository.Register(
                typeof(GetUserOutlineFromWorldResponse),
                new ComplexTypeInfo(
                    typeof(GetUserOutlineFromWorldResponse),
                    new [] {
                        new RecordFieldInfo(typeof(UserOutlineForWorldSearch[]), "users", 0),
                    },
                    1844071363,
                    New,
                    null
                )
            );
        }

        static GetUserOutlineFromWorldResponse New() { return new GetUserOutlineFromWorldResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Users;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // Set stores the caller's array as is, with no clone, and does not pass any
                    // stored repository on to it; SetRepository must be called again for the new
                    // array to receive one.
                    this.Users = (UserOutlineForWorldSearch[])value;
                    break;
            }
        }

        /// <summary>
        /// Stores the repository before forwarding it, so it stays on this object even when Users
        /// is null at the time of the call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Forwarding covers only the array present at call time; an array assigned later
            // through Users or Set does not receive this repository.
            if (Users != null) Users.SetRepository(repository);
        }

        /// <summary>
        /// Mirrors the MasterRepository overload: it keeps the sync repository in _inventories and
        /// passes it on to the current Users array when there is one.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Users != null) Users.SetRepository(repository);
        }

        #endregion
    }

    /// <summary>
    /// Request holding a single language code string at field index 0 under the name language_code.
    /// </summary>
    public class GetUserPolicyRequest : IRecordAccessor
    {
        public string LanguageCode {get; set;}

        public GetUserPolicyRequest()
        {
        }
        public GetUserPolicyRequest(string languageCode)
        {
            this.LanguageCode = languageCode;
        }

        /// <summary>
        /// Copy constructor that shares the immutable string reference; a null LanguageCode stays
        /// null in the copy.
        /// </summary>
        public GetUserPolicyRequest(GetUserPolicyRequest x) : this(x.LanguageCode)
        {
        }

        #region for Reflection

        static GetUserPolicyRequest()
        {
            TypeRepository.Register(
                typeof(GetUserPolicyRequest),
                new ComplexTypeInfo(
                    typeof(GetUserPolicyRequest),
                    new [] {
                        new RecordFieldInfo(typeof(string), "language_code", 0),
                    },
                    1644919533,
                    New,
                    null
                )
            );
        }

        static GetUserPolicyRequest New() { return new GetUserPolicyRequest(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.LanguageCode;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // The cast accepts null or a string; any other value type throws
                    // InvalidCastException.
                    this.LanguageCode = (string)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Response carrying a single user_policy string at index 0; it takes no repository and stores
    /// the string as given.
    /// </summary>
    public class GetUserPolicyResponse : IRecordAccessor
    {
        public string UserPolicy {get; set;}

        public GetUserPolicyResponse()
        {
        }
        public GetUserPolicyResponse(string userPolicy)
        {
            this.UserPolicy = userPolicy;
        }

        public GetUserPolicyResponse(GetUserPolicyResponse x) : this(x.UserPolicy)
        {
        }

        #region for Reflection

        static GetUserPolicyResponse()
        {
            TypeRepository.Register(
                typeof(GetUserPolicyResponse),
                new ComplexTypeInfo(
                    typeof(GetUserPolicyResponse),
                    new [] {
                        new RecordFieldInfo(typeof(string), "user_policy", 0),
                    },
                    1701217886,
                    New,
                    null
                )
            );
        }

        static GetUserPolicyResponse New() { return new GetUserPolicyResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.UserPolicy;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.UserPolicy = (string)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Request wrapping a GetMastersOption at index 0; the constructors call DeepClone on the
    /// option, but Set stores the given reference directly.
    /// </summary>
    public class GetValiantMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option {get; set;}

        public GetValiantMastersRequest()
        {
        }
        public GetValiantMastersRequest(GetMastersOption option)
        {
            // A null option leaves Option null, and DeepClone is called only on a non-null
            // argument.
            if (option != null) this.Option = option.DeepClone();
        }

        /// <summary>
        /// Copy constructor routed through the option constructor, so the copy gets its own cloned
        /// option, or null if x had none.
        /// </summary>
        public GetValiantMastersRequest(GetValiantMastersRequest x) : this(x.Option)
        {
        }

        #region for Reflection

        static GetValiantMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetValiantMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetValiantMastersRequest),
                    new [] {
                        new RecordFieldInfo(typeof(GetMastersOption), "option", 0),
                    },
                    684646473,
                    New,
                    null
                )
            );
        }

        static GetValiantMastersRequest New() { return new GetValiantMastersRequest(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Option;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.Option = (GetMastersOption)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Response holding ValiantMaster records; it accepts only a MasterRepository and passes it on
    /// to the Masters array.
    /// </summary>
    public class GetValiantMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        public ValiantMaster[] Masters {get; set;}

        protected MasterRepository _masters;

        public GetValiantMastersResponse()
        {
        }
        public GetValiantMastersResponse(IEnumerable<ValiantMaster> masters)
        {
            // Null input leaves Masters null; otherwise every element is passed through DeepClone
            // into a new array, so later changes to the source elements do not reach this
            // response.
            if (masters != null) this.Masters = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(masters, a => a.DeepClone()));
        }

        public GetValiantMastersResponse(GetValiantMastersResponse x) : this(x.Masters)
        {
        }

        #region for Reflection

        static GetValiantMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetValiantMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetValiantMastersResponse),
                    new [] {
                        new RecordFieldInfo(typeof(ValiantMaster[]), "masters", 0),
                    },
                    -251484749,
                    New,
                    null
                )
            );
        }

        static GetValiantMastersResponse New() { return new GetValiantMastersResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Masters;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // Stores the array reference without cloning, and does not pass the stored
                    // _masters repository on to it.
                    this.Masters = (ValiantMaster[])value;
                    break;
            }
        }

        /// <summary>
        /// Keeps the repository and forwards it to the Masters array present right now; an array
        /// assigned later needs another call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Masters != null) Masters.SetRepository(repository);
        }

        #endregion
    }

    /// <summary>
    /// Same shape as the other master requests: a single GetMastersOption at index 0 that the
    /// constructors store through DeepClone.
    /// </summary>
    public class GetValiantTemplateGradeAbilityMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option {get; set;}

        public GetValiantTemplateGradeAbilityMastersRequest()
        {
        }
        public GetValiantTemplateGradeAbilityMastersRequest(GetMastersOption option)
        {
            // Skips DeepClone for a null option so that Option stays null.
            if (option != null) this.Option = option.DeepClone();
        }

        public GetValiantTemplateGradeAbilityMastersRequest(GetValiantTemplateGradeAbilityMastersRequest x) : this(x.Option)
        {
        }

        #region for Reflection

        static GetValiantTemplateGradeAbilityMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetValiantTemplateGradeAbilityMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetValiantTemplateGradeAbilityMastersRequest),
                    new [] {
                        new RecordFieldInfo(typeof(GetMastersOption), "option", 0),
                    },
                    -936061150,
                    New,
                    null
                )
            );
        }

        static GetValiantTemplateGradeAbilityMastersRequest New() { return new GetValiantTemplateGradeAbilityMastersRequest(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Option;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.Option = (GetMastersOption)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Unlike the neighbouring master responses, this type does not implement IDependent, so no
    /// repository is stored or forwarded for its Masters array.
    /// </summary>
    public class GetValiantTemplateGradeAbilityMastersResponse : IRecordAccessor
    {
        public ValiantTemplateGradeAbilityMaster[] Masters {get; set;}

        public GetValiantTemplateGradeAbilityMastersResponse()
        {
        }
        public GetValiantTemplateGradeAbilityMastersResponse(IEnumerable<ValiantTemplateGradeAbilityMaster> masters)
        {
            // A null sequence leaves Masters null; other input, including an empty one, becomes a
            // new array of cloned elements.
            if (masters != null) this.Masters = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(masters, a => a.DeepClone()));
        }

        public GetValiantTemplateGradeAbilityMastersResponse(GetValiantTemplateGradeAbilityMastersResponse x) : this(x.Masters)
        {
        }

        #region for Reflection

        static GetValiantTemplateGradeAbilityMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetValiantTemplateGradeAbilityMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetValiantTemplateGradeAbilityMastersResponse),
                    new [] {
                        new RecordFieldInfo(typeof(ValiantTemplateGradeAbilityMaster[]), "masters", 0),
                    },
                    -1931117134,
                    New,
                    null
                )
            );
        }

        static GetValiantTemplateGradeAbilityMastersResponse New() { return new GetValiantTemplateGradeAbilityMastersResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Masters;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.Masters = (ValiantTemplateGradeAbilityMaster[])value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Request with one GetMastersOption at index 0, built the same way as the other master
    /// requests in this file.
    /// </summary>
    public class GetVipRankMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option {get; set;}

        public GetVipRankMastersRequest()
        {
        }
        public GetVipRankMastersRequest(GetMastersOption option)
        {
            // The option is stored through DeepClone, so changing the caller's option after
            // construction does not affect this request.
            if (option != null) this.Option = option.DeepClone();
        }

        public GetVipRankMastersRequest(GetVipRankMastersRequest x) : this(x.Option)
        {
        }

        #region for Reflection

        static GetVipRankMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetVipRankMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetVipRankMastersRequest),
                    new [] {
                        new RecordFieldInfo(typeof(GetMastersOption), "option", 0),
                    },
                    1765507224,
                    New,
                    null
                )
            );
        }

        static GetVipRankMastersRequest New() { return new GetVipRankMastersRequest(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Option;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.Option = (GetMastersOption)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Response holding VipRankMaster records that takes a MasterRepository and passes it on to the
    /// Masters array.
    /// </summary>
    public class GetVipRankMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        public VipRankMaster[] Masters {get; set;}

        protected MasterRepository _masters;

        public GetVipRankMastersResponse()
        {
        }
        public GetVipRankMastersResponse(IEnumerable<VipRankMaster> masters)
        {
            // Builds a new array of cloned elements; when masters is null, the property stays
            // null.
            if (masters != null) this.Masters = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(masters, a => a.DeepClone()));
        }

        public GetVipRankMastersResponse(GetVipRankMastersResponse x) : this(x.Masters)
        {
        }

        #region for Reflection

        static GetVipRankMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetVipRankMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetVipRankMastersResponse),
                    new [] {
                        new RecordFieldInfo(typeof(VipRankMaster[]), "masters", 0),
                    },
                    -466196965,
                    New,
                    null
                )
            );
        }

        static GetVipRankMastersResponse New() { return new GetVipRankMastersResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Masters;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.Masters = (VipRankMaster[])value;
                    break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Forwarding happens only while Masters is non-null; a null array is skipped and the
            // repository is kept in _masters.
            if (Masters != null) Masters.SetRepository(repository);
        }

        #endregion
    }

    /// <summary>
    /// Response listing ints at index 0 under world_ability_master_ids; it takes no repository.
    /// </summary>
    public class GetWishesResponse : IRecordAccessor
    {
        public int[] WorldAbilityMasterIds {get; set;}

        public GetWishesResponse()
        {
        }
        public GetWishesResponse(IEnumerable<int> worldAbilityMasterIds)
        {
            // ToArray copies the ints into a new array, so the response does not share storage
            // with the source; for input {4, 7}, WorldAbilityMasterIds becomes a separate {4, 7}.
            if (worldAbilityMasterIds != null) this.WorldAbilityMasterIds = System.Linq.Enumerable.ToArray(worldAbilityMasterIds);
        }

        /// <summary>
        /// Because the values are ints, the ToArray copy in the chained constructor already gives
        /// the copy a fully independent array.
        /// </summary>
        public GetWishesResponse(GetWishesResponse x) : this(x.WorldAbilityMasterIds)
        {
        }

        #region for Reflection

        static GetWishesResponse()
        {
            TypeRepository.Register(
                typeof(GetWishesResponse),
                new ComplexTypeInfo(
                    typeof(GetWishesResponse),
                    new [] {
                        new RecordFieldInfo(typeof(int[]), "world_ability_master_ids", 0),
                    },
                    1420732592,
                    New,
                    null
                )
            );
        }

        static GetWishesResponse New() { return new GetWishesResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.WorldAbilityMasterIds;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // Set stores the given array reference without copying, so the caller and this
                    // response then share the same array.
                    this.WorldAbilityMasterIds = (int[])value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Request with a single GetMastersOption at index 0, cloned when passed through a constructor.
    /// </summary>
    public class GetWorldAbilityMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option {get; set;}

        public GetWorldAbilityMastersRequest()
        {
        }
        public GetWorldAbilityMastersRequest(GetMastersOption option)
        {
            // A null option is left unset, so Option remains null.
            if (option != null) this.Option = option.DeepClone();
        }

        public GetWorldAbilityMastersRequest(GetWorldAbilityMastersRequest x) : this(x.Option)
        {
        }

        #region for Reflection

        static GetWorldAbilityMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetWorldAbilityMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetWorldAbilityMastersRequest),
                    new [] {
                        new RecordFieldInfo(typeof(GetMastersOption), "option", 0),
                    },
                    813417552,
                    New,
                    null
                )
            );
        }

        static GetWorldAbilityMastersRequest New() { return new GetWorldAbilityMastersRequest(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Option;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.Option = (GetMastersOption)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Response holding WorldAbilityMaster records; like the grade-ability response, it does not
    /// implement IDependent.
    /// </summary>
    public class GetWorldAbilityMastersResponse : IRecordAccessor
    {
        public WorldAbilityMaster[] Masters {get; set;}

        public GetWorldAbilityMastersResponse()
        {
        }
        public GetWorldAbilityMastersResponse(IEnumerable<WorldAbilityMaster> masters)
        {
            // Builds a new array with each element passed through DeepClone; a null argument
            // leaves Masters null.
            if (masters != null) this.Masters = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(masters, a => a.DeepClone()));
        }

        public GetWorldAbilityMastersResponse(GetWorldAbilityMastersResponse x) : this(x.Masters)
        {
        }

        #region for Reflection

        static GetWorldAbilityMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetWorldAbilityMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetWorldAbilityMastersResponse),
                    new [] {
                        new RecordFieldInfo(typeof(WorldAbilityMaster[]), "masters", 0),
                    },
                    836999406,
                    New,
                    null
                )
            );
        }

        static GetWorldAbilityMastersResponse New() { return new GetWorldAbilityMastersResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Masters;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    this.Masters = (WorldAbilityMaster[])value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Response holding World records; it accepts only a SyncRepository, which it keeps in
    /// _inventories and passes on to the Worlds array.
    /// </summary>
    public class GetWorldsResponse : IRecordAccessor, IDependent<SyncRepository>
    {
        public World[] Worlds {get; set;}

        protected SyncRepository _inventories;

        public GetWorldsResponse()
        {
        }
        public GetWorldsResponse(IEnumerable<World> worlds)
        {
            // Each World is passed through DeepClone into a new array; a null sequence leaves
            // Worlds null.
            if (worlds != null) this.Worlds = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(worlds, a => a.DeepClone()));
        }

        public GetWorldsResponse(GetWorldsResponse x) : this(x.Worlds)
        {
        }

        #region for Reflection

        static GetWorldsResponse()
        {
            TypeRepository.Register(
                typeof(GetWorldsResponse),
                new ComplexTypeInfo(
                    typeof(GetWorldsResponse),
                    new [] {
                        new RecordFieldInfo(typeof(World[]), "worlds", 0),
                    },
                    -1997887260,
                    New,
                    null
                )
            );
        }

        static GetWorldsResponse New() { return new GetWorldsResponse(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Worlds;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // Replacing Worlds through Set does not pass any stored _inventories
                    // repository on to the new array.
                    this.Worlds = (World[])value;
                    break;
            }
        }

        /// <summary>
        /// Keeps the repository even when Worlds is null, and forwards it only to the array present
        /// at this moment.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Worlds != null) Worlds.SetRepository(repository);
        }

        #endregion
    }

    /// <summary>
    /// Request pairing a user id at index 0 with an effective-title master id at index 1; both are
    /// ints and stored as given.
    /// </summary>
    public class GiveEffectiveTitleRequest : IRecordAccessor
    {
        public int UserId {get; set;}
        public int EffectiveTitleMasterId {get; set;}

        public GiveEffectiveTitleRequest()
        {
        }
        /// <summary>
        /// Both values are stored without checks, so zero or negative ids pass through unchanged.
        /// </summary>
        public GiveEffectiveTitleRequest(int userId, int effectiveTitleMasterId)
        {
            this.UserId = userId;
            this.EffectiveTitleMasterId = effectiveTitleMasterId;
        }

        public GiveEffectiveTitleRequest(GiveEffectiveTitleRequest x) : this(x.UserId, x.EffectiveTitleMasterId)
        {
        }

        #region for Reflection

        static GiveEffectiveTitleRequest()
        {
            TypeRepository.Register(
                typeof(GiveEffectiveTitleRequest),
                new ComplexTypeInfo(
                    typeof(GiveEffectiveTitleRequest),
                    new [] {
                        new RecordFieldInfo(typeof(int), "user_id", 0),
                        new RecordFieldInfo(typeof(int), "effective_title_master_id", 1),
                    },
                    1291782870,
                    New,
                    null
                )
            );
        }

        static GiveEffectiveTitleRequest New() { return new GiveEffectiveTitleRequest(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.UserId;
                case 1:
                    return this.EffectiveTitleMasterId;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // Needs a boxed int; for example, a boxed long or a null value throws instead
                    // of being converted.
                    this.UserId = (int)value;
                    break;
                case 1:
                    this.EffectiveTitleMasterId = (int)value;
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Request carrying a single int id at index 0; the parameterless constructor leaves it at 0.
    /// </summary>
    public class GoBackCrystalCastleReinforcementRequest : IRecordAccessor
    {
        public int Id {get; set;}

        public GoBackCrystalCastleReinforcementRequest()
        {
        }
        public GoBackCrystalCastleReinforcementRequest(int id)
        {
            // The id is stored as given, with no range check.
            this.Id = id;
        }

        public GoBackCrystalCastleReinforcementRequest(GoBackCrystalCastleReinforcementRequest x) : this(x.Id)
        {
        }

        #region for Reflection

        static GoBackCrystalCastleReinforcementRequest()
        {
            TypeRepository.Register(
                typeof(GoBackCrystalCastleReinforcementRequest),
                new ComplexTypeInfo(
                    typeof(GoBackCrystalCastleReinforcementRequest),
                    new [] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                    },
                    1456499557,
                    New,
                    null
                )
            );
        }

        static GoBackCrystalCastleReinforcementRequest New() { return new GoBackCrystalCastleReinforcementRequest(); }
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return this.Id;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    // Like the other int fields here, this unboxing accepts only a boxed int and
                    // throws on null or on any other numeric type.
                    this.Id = (int)value;
                    break;
            }
        }

        #endregion
    }
}
