/*
 * Describes one kind of valiant as master data: its soldier type, hero flag, template masters,
 * ability master, equipment slot availability and level table. ValiantInfo fetches it by MasterId,
 * reads LevelMasters to turn experience into a level, and reads TemplateMasters to find its
 * current template. The seven registered fields are all covered by Get and Set, while GetNumber
 * and SetNumber handle only id, type and the hero flag. SetRepository stores the MasterRepository
 * and passes it to the nested template, ability and level records.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 兵種のマスター
    /// </summary>
    public class ValiantMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// 初期取得される兵種のマスター
        /// </summary>
        public IEnumerable<ValiantTemplateMaster> InitialTemplateMasters => TemplateMasters.Where(x => x.IsInitialTemplate);

        /// <summary>
        /// マスターの参照
        /// </summary>
        protected MasterRepository _masters;


        /// <summary>
        /// Also the source of the IIdentifiable identity.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 兵種タイプ
        /// </summary>
        public SoldierType Type { get; set; }

        /// <summary>
        /// 兵種の見た目繋がりの一覧
        /// </summary>
        public ValiantTemplateMaster[] TemplateMasters { get; set; }

        /// <summary>
        /// 特性マスター。
        /// </summary>
        public AbilityMaster Ability { get; set; }

        /// <summary>
        /// 英雄フラグ
        /// </summary>
        public bool? IsHero { get; set; }

        /// <summary>
        /// 装備スロット定義。ランクアップしたときに起動する。
        /// </summary>
        public EquipmentAvailability[] Equipments { get; set; }

        /// <summary>
        /// 兵種の成長マスター一覧
        /// </summary>
        public ValiantLevelMaster[] LevelMasters { get; set; }

        /// <summary>
        /// The type registration uses this constructor as its factory.
        /// </summary>
        public ValiantMaster() { }

        /// <summary>
        /// Assigns the fields only; SetRepository must be called afterwards so the nested records
        /// receive the repository.
        /// </summary>
        public ValiantMaster(int id, SoldierType type, ValiantTemplateMaster[] templateMasters, AbilityMaster ability, bool? isHero, EquipmentAvailability[] equipments, ValiantLevelMaster[] levelMasters)
        {
            Id = id;
            Type = type;
            TemplateMasters = templateMasters;
            Ability = ability;
            IsHero = isHero;
            Equipments = equipments;
            LevelMasters = levelMasters;
        }

        static ValiantMaster()
        {
            // Field indices run from 0 to 6; the true flags on id, type and is_hero match the
            // indices that GetNumber and SetNumber handle.
            TypeRepository.Register(typeof(ValiantMaster), new ComplexTypeInfo(typeof(ValiantMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"id",0,true),
                new RecordFieldInfo(typeof(SoldierType),"type",1,true),
                new RecordFieldInfo(typeof(ValiantTemplateMaster[]),"template_masters",2,false),
                new RecordFieldInfo(typeof(AbilityMaster),"ability",3,false),
                new RecordFieldInfo(typeof(bool?),"is_hero",4,true),
                new RecordFieldInfo(typeof(EquipmentAvailability[]),"equipments",5,false),
                new RecordFieldInfo(typeof(ValiantLevelMaster[]),"level_masters",6,false),
            }
            , 390051224, () => new ValiantMaster()));
        }

        /// <summary>
        /// Indices outside 0 to 6 return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Type;
                case 2:
                    return TemplateMasters;
                case 3:
                    return Ability;
                case 4:
                    return IsHero;
                case 5:
                    return Equipments;
                case 6:
                    return LevelMasters;
            }
            return null;
        }
        /// <summary>
        /// Type is converted through its int value and IsHero may be null; every other index
        /// returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return (int)Type;
                case 4:
                    return IsHero;
            }
            return default(Number);
        }


        /// <summary>
        /// A cast to a type other than the registered one throws InvalidCastException, and unknown
        /// indices do nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Type = (SoldierType)value;
                    break;
                case 2:
                    TemplateMasters = (ValiantTemplateMaster[])value;
                    break;
                case 3:
                    Ability = (AbilityMaster)value;
                    break;
                case 4:
                    IsHero = (bool?)value;
                    break;
                case 5:
                    Equipments = (EquipmentAvailability[])value;
                    break;
                case 6:
                    LevelMasters = (ValiantLevelMaster[])value;
                    break;
            }
        }

        /// <summary>
        /// Index 1 goes through int to SoldierType without a range check, so unnamed values are
        /// stored as they are.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = value;
                    break;
                case 1:
                    Type = (SoldierType)(int)value;
                    break;
                case 4:
                    IsHero = value;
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
        /// Each nested array or record receives the repository only when it is not null; Equipments
        /// is not forwarded.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            TemplateMasters?.SetRepository(repository);
            Ability?.SetRepository(repository);
            LevelMasters?.SetRepository(repository);
        }
        #endregion
    }
}
