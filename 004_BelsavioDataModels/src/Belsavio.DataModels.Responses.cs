/*
 * Defines a response record that carries three SyncDifference values and registers its shape with
 * TypeRepository, as the request types do. The value constructor passes each non-null argument
 * through DeepClone. The two SetRepository implementations store the injected repository and
 * forward it to Valiants and User. The Items property yields each non-null field as a named
 * SyncDifferenceItem.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 武将生成レスポンス
    /// </summary>
    public class InitializeHeroResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Assigned only by the SetRepository implementations; no other member of this class reads
        /// these fields.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        
        /// <summary>
        /// 初期武将のテンプレートID
        /// </summary>
        public SyncDifference<int> FirstValiantTemplateId { get; set; }
        
        /// <summary>
        /// 武将
        /// </summary>
        public SyncDifference<Valiant>[] Valiants { get; set; }
        
        /// <summary>
        /// ユーザー情報
        /// </summary>
        public SyncDifference<User> User { get; set; }
        
        public InitializeHeroResponse() { }
    
        public InitializeHeroResponse(
            SyncDifference<int> firstValiantTemplateId,
            System.Collections.Generic.IEnumerable<SyncDifference<Valiant>> valiants,
            SyncDifference<User> user)
            : this()
        {
            // A null argument leaves its property null; the constructor adds no default.
            if(firstValiantTemplateId != null)
                FirstValiantTemplateId = firstValiantTemplateId.DeepClone();
            if(valiants != null)
                Valiants = valiants.Select(a => a.DeepClone()).ToArray();
            if(user != null)
                User = user.DeepClone();
        }

        /// <summary>
        /// Goes through the cloning constructor, so the copy holds DeepClone results of x's values;
        /// x must not be null.
        /// </summary>
        public InitializeHeroResponse(InitializeHeroResponse x)
            : this(x.FirstValiantTemplateId,x.Valiants,x.User) { }
        
        static InitializeHeroResponse()
        {
            TypeRepository.Register(
                typeof(InitializeHeroResponse),
                new ComplexTypeInfo(
                    typeof(InitializeHeroResponse),
                    new List<RecordFieldInfo>()
                    {
                        new RecordFieldInfo(typeof(SyncDifference<int>),"first_valiant_template_id",0),
                        new RecordFieldInfo(typeof(SyncDifference<Valiant>[]),"valiants",1),
                        new RecordFieldInfo(typeof(SyncDifference<User>),"user",2)
                    },
                    -1268290474,
                    New,
                    null));
        }
    
        private static InitializeHeroResponse New() => new InitializeHeroResponse();
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:  return FirstValiantTemplateId;
                case 1:  return Valiants;
                case 2:  return User;
                default: return null;
            }
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // A value of the wrong type throws InvalidCastException; null is accepted and
                // clears the property.
                case 0: FirstValiantTemplateId = (SyncDifference<int>)value; break;
                case 1: Valiants = (SyncDifference<Valiant>[])value; break;
                case 2: User = (SyncDifference<User>)value; break;
            }
        }
        
        /// <summary>
        /// Only properties that are non-null at call time get the repository, so assign them before
        /// injecting. FirstValiantTemplateId is never forwarded.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            
            if(Valiants != null) Valiants.SetRepository(repository);
            if(User != null) User.SetRepository(repository);
        }
        
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            
            if(Valiants != null) Valiants.SetRepository(repository);
            if(User != null) User.SetRepository(repository);
        }
        
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Items are yielded in a fixed order: FirstValiantTemplateId, then Valiants, then
                // User. For example, with only User set, one item named "User" is produced. The
                // iterator reads the properties again on each enumeration.
                if(FirstValiantTemplateId != null)
                    yield return new SyncDifferenceItem("FirstValiantTemplateId", FirstValiantTemplateId);
                if(Valiants != null)
                    yield return new SyncDifferenceItem("Valiants", Valiants);
                if(User != null)
                    yield return new SyncDifferenceItem("User", User);
            }
        }
    }
}
