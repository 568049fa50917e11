/*
 * Holds a player's valiant record: ids for the owner, master and template, an optional skin
 * template, and experience. Derived values are lazy. The level index is computed from Exp against
 * the master's level table and cached until Exp changes. The display fields come from a skin
 * object built once from the template master and SkinTemplateId. All of these reads go through the
 * MasterRepository passed to SetRepository, so that call must come first. The six registered
 * fields are all numeric, so GetNumber and SetNumber cover every index that Get and Set do.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 兵種情報
    /// </summary>
    public class ValiantInfo : IValiantTemplate, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// マスターの参照
        /// </summary>
        protected MasterRepository _masters;


        /// <summary>
        /// ユーザー画面表示用レベル
        /// </summary>
        public int Level => LevelIndex + 1;


        /// <summary>
        /// 経験値をもとにレベルインデックスを取得する。
        /// </summary>
        /// <returns></returns>
        internal int LevelIndex => _levelIndex == int.MinValue ? _levelIndex = this.ValiantMaster.LevelMasters.GetLevelIndex(Exp) : _levelIndex;
		/// <summary>
		/// int.MinValue marks the level index as not yet computed; it is cached from Exp and reset
		/// when Exp changes.
		/// </summary>
		private int _levelIndex = int.MinValue;

        /// <summary>
        /// Example: with 10 level masters, an Exp that maps to index 9 gives Level 10, which equals
        /// MaxLevel.
        /// </summary>
        internal bool IsMaxLevel => MaxLevel == Level;

		/// <summary>
		/// The maximum level is the number of entries in the master's level table.
		/// </summary>
		internal int MaxLevel => ValiantMaster.LevelMasters.Length;
        

        /// <summary>
        /// 特定のテンプレートIDのValiantTemplateMasterを取得
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ValiantTemplateMaster GetTemplateMaster(int? id)
        {
            // A null id falls back to the current TemplateId.
            var tgtId = id ?? TemplateId;

            // First throws InvalidOperationException when no template master has the requested id.
            return ValiantMaster.TemplateMasters.First(x => x.Id == tgtId);
        }


        /// <summary>
        /// 現在のテンプレートIDのValiantTemplateMaster
        /// </summary>
        public ValiantTemplateMaster TemplateMaster => GetTemplateMaster(null);

        #region IValiantTemplate

        /// <summary>
        /// Name and DefaultName both resolve through the cached skin object.
        /// </summary>
        public string Name => DefaultName;


        /// <summary>
        /// Built on first use and kept for the life of the instance.
        /// </summary>
        private IValiantTemplate _valiantSkin;
        /// <summary>
        /// The skin is created from the TemplateMaster and SkinTemplateId current at first access;
        /// changing either later leaves the cached skin as it was.
        /// </summary>
        private IValiantTemplate ValiantSkin => _valiantSkin ?? (_valiantSkin = TemplateMaster.CreateValiantSkin(SkinTemplateId));


        public string DefaultName => ValiantSkin.DefaultName;

        /// <summary>
        /// 兵種の画像ID
        /// </summary>
        public int ImageId => ValiantSkin.ImageId;

        /// <summary>
        /// 行軍中に表示するアニメーションのURLキー
        /// </summary>
        public int MarchAnimationId => ValiantSkin.MarchAnimationId;

        /// <summary>
        /// 兵種の説明
        /// </summary>
        public string Description => ValiantSkin.Description;

        /// <summary>
        /// ボイスマスター
        /// </summary>
        public ValiantTemplateVoiceMaster VoiceMaster => ValiantSkin.VoiceMaster;

        #endregion


        public int Id { get; set; }

        /// <summary>
        /// これを所持するユーザ
        /// </summary>
        public int OwnerUserId { get; set; }

        /// <summary>
        /// マスターを参照するID
        /// </summary>
        public int MasterId { get; set; }

        /// <summary>
        /// マスターを参照する
        /// テンプレートID
        /// </summary>
        public int TemplateId { get; set; }

        /// <summary>
        /// Null when no skin is chosen, and passed to CreateValiantSkin as it is.
        /// </summary>
        public int? SkinTemplateId { get; set; }

        /// <summary>
        /// 兵種の経験値
        /// </summary>
        public long Exp { get => _exp; set { _exp = value; _levelIndex = int.MinValue; } }
        /// <summary>
        /// Backing field for Exp; the setter also clears the cached level index.
        /// </summary>
        private long _exp;

        /// <summary>
        /// The type registration uses this constructor as its factory.
        /// </summary>
        public ValiantInfo() { }

        public ValiantInfo(int id, int ownerUserId, int masterId, int templateId, int? skinTemplateId, long exp)
        {
            Id = id;
            OwnerUserId = ownerUserId;
            MasterId = masterId;
            TemplateId = templateId;
            SkinTemplateId = skinTemplateId;
            // Assigned through the property, so the level cache starts out unset.
            Exp = exp;
        }

        static ValiantInfo()
        {
            // Field order sets the accessor indices 0 to 5, and every field is flagged numeric.
            TypeRepository.Register(typeof(ValiantInfo), new ComplexTypeInfo(typeof(ValiantInfo), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"id",0,true),
                new RecordFieldInfo(typeof(int),"owner_user_id",1,true),
                new RecordFieldInfo(typeof(int),"master_id",2,true),
                new RecordFieldInfo(typeof(int),"template_id",3,true),
                new RecordFieldInfo(typeof(int?),"skin_template_id",4,true),
                new RecordFieldInfo(typeof(long),"exp",5,true),
            }
            , 828464229, () => new ValiantInfo()));
        }

        /// <summary>
        /// Returns the boxed value, or null for an index outside 0 to 5.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return OwnerUserId;
                case 2:
                    return MasterId;
                case 3:
                    return TemplateId;
                case 4:
                    return SkinTemplateId;
                case 5:
                    return Exp;
            }
            return null;
        }
        /// <summary>
        /// Every field is numeric, so each index that Get accepts has a Number here; SkinTemplateId
        /// may be null.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return OwnerUserId;
                case 2:
                    return MasterId;
                case 3:
                    return TemplateId;
                case 4:
                    return SkinTemplateId;
                case 5:
                    return Exp;
            }
            return default(Number);
        }


        /// <summary>
        /// Unboxing needs the exact type: index 5 takes a boxed long, and a boxed int there throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    OwnerUserId = (int)value;
                    break;
                case 2:
                    MasterId = (int)value;
                    break;
                case 3:
                    TemplateId = (int)value;
                    break;
                case 4:
                    SkinTemplateId = (int?)value;
                    break;
                case 5:
                    Exp = (long)value;
                    break;
            }
        }

        /// <summary>
        /// Setting index 5 goes through the Exp property, so the cached level index is reset here
        /// too.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = value;
                    break;
                case 1:
                    OwnerUserId = value;
                    break;
                case 2:
                    MasterId = value;
                    break;
                case 3:
                    TemplateId = value;
                    break;
                case 4:
                    SkinTemplateId = value;
                    break;
                case 5:
                    Exp = value;
                    break;
            }
        }

        #region IIdentifiable

        /// <summary>
        /// The identity is derived from Id.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
        #endregion

        #region IDependent

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Only stores the repository; this type holds no nested records to forward it to.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        #endregion


        /// <summary>
        /// 兵種のマスター
        /// </summary>
        public ValiantMaster ValiantMaster => MasterRepository.GetValiant(MasterId);

        /// <summary>
        /// 兵種の名前など影響の少ないマスターを返す
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(TemplateId);

    
        /// <summary>
        /// Master ids of valiants shown in place of a real one (an NPC empire's hero).
        /// </summary>
        public static class ValiantRevelationState
        {
            public const int Execute = 1;
        }
    }
}
