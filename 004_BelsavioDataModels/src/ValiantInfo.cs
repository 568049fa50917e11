/*
 * Holds a valiant's id, owner, master id, template id and experience. It derives the valiant's
 * level and template from master data reached through the repository given to SetRepository. The
 * level index is computed lazily from the level masters and Exp and then cached. The cache is
 * cleared whenever Exp is written, including through the constructor and IRecordAccessor.Set.
 */
using System.Linq;
using Belsavio.DataModels.Internal;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ValiantInfo : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// The level is one-based: a level index of 0 gives level 1.
        /// </summary>
        public int Level => LevelIndex + 1;

        internal int LevelIndex
        {
            get
            {
                // int.MinValue marks "not computed". The index is cached and recomputed
                // after Exp changes.
                if (_levelIndex == int.MinValue)
                    _levelIndex = LevelIndexExtension.GetLevelIndex(this.ValiantMaster.LevelMasters, Exp);
                return _levelIndex;
            }
        }

        /// <summary>
        /// MaxLevel is the number of level masters. For example, with 10 entries, a level index of
        /// 9 gives level 10, and this property is then true.
        /// </summary>
        internal bool IsMaxLevel => MaxLevel == Level;
        public int MaxLevel => this.ValiantMaster.LevelMasters.Length;

        /// <summary>
        /// Falls back to TemplateId when id is null. First throws InvalidOperationException when no
        /// template master has the requested id.
        /// </summary>
        public ValiantTemplateMaster GetTemplateMaster(int? id = null)
        {
            int tgtId = id ?? TemplateId;
            return this.ValiantMaster.TemplateMasters.First(x => x.Id == tgtId);
        }
        public ValiantTemplateMaster TemplateMaster => GetTemplateMaster();

        public string Name => TemplateMaster.Template.DefaultName;

        public int Id { get; set; }
        public int OwnerUserId { get; set; }
        public int MasterId { get; set; }
        public int TemplateId { get; set; }
        public long Exp { get => _exp; set { _exp = value; _levelIndex = int.MinValue; } }
        long _exp;

        int _levelIndex = int.MinValue;

        public ValiantInfo()
        {
        }

        public ValiantInfo(int id, int ownerUserId, int masterId, int templateId, long exp)
        {
            Id = id;
            OwnerUserId = ownerUserId;
            MasterId = masterId;
            TemplateId = templateId;
            Exp = exp;
        }

        /// <summary>
        /// Copies only x's field values, so the new info has no repository until SetRepository is
        /// called.
        /// </summary>
        public ValiantInfo(ValiantInfo x)
            : this(x.Id, x.OwnerUserId, x.MasterId, x.TemplateId, x.Exp)
        {
        }

        static ValiantInfo()
        {
            TypeRepository.Register(typeof(ValiantInfo), new ComplexTypeInfo(typeof(ValiantInfo), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int), "owner_user_id", 1),
                new RecordFieldInfo(typeof(int), "master_id", 2),
                new RecordFieldInfo(typeof(int), "template_id", 3),
                new RecordFieldInfo(typeof(long), "exp", 4),
            }, -356898034, New, null));
        }

        private static ValiantInfo New() => new ValiantInfo();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return OwnerUserId;
                case 2: return MasterId;
                case 3: return TemplateId;
                case 4: return Exp;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: OwnerUserId = (int)value; break;
                case 2: MasterId = (int)value; break;
                case 3: TemplateId = (int)value; break;
                case 4: Exp = (long)value; break;
            }
        }

        Identity IIdentifiable.Id => (Identity)Id;

        /// <summary>
        /// The cached level index survives a repository change; only a write to Exp clears it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Looks up the master on every access. Before SetRepository has run, _masters is null and
        /// reading this throws NullReferenceException.
        /// </summary>
        public ValiantMaster ValiantMaster => _masters.GetValiant(MasterId);
    }
}
