/*
 * Defines a group of items shown together: a title, a description, a flag for whether the group
 * starts expanded, and an array of items. Each item points at a template, an optional skin
 * template and a help entry. Both classes register their field layouts for index-based access and
 * implement IDependent, so a MasterRepository can be attached after loading. Attaching it to a
 * group passes it on to every item, and an item then uses it to look up its template on demand.
 * SetRepository therefore has to run on the group before an item's ValiantTemplateMaster is read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public class ValiantSkuGroupItem : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// Starts null and is assigned only by SetRepository.
        /// </summary>
        protected MasterRepository? _masters = null;
        
        public Int32 TemplateId { get; set; }
        
        /// <summary>
        /// Nullable, so an item may name no skin template; a null value set through either Set or
        /// SetNumber clears it.
        /// </summary>
        public Int32? SkinTemplateId { get; set; }
        
        public Int32 HelpId { get; set; }
        
        public ValiantSkuGroupItem()
        {
        }
        
        public ValiantSkuGroupItem(Int32 templateId, Int32? skinTemplateId, Int32 helpId)
        {
            TemplateId = templateId;
            SkinTemplateId = skinTemplateId;
            HelpId = helpId;
        }
        
        static ValiantSkuGroupItem()
        {
            TypeRepository.Register(typeof(ValiantSkuGroupItem),
                new ComplexTypeInfo(typeof(ValiantSkuGroupItem),
                    new RecordFieldInfo[]{
                        new RecordFieldInfo(typeof(Int32), "template_id", 0, true),
                        new RecordFieldInfo(typeof(Int32?), "skin_template_id", 1, true),
                        new RecordFieldInfo(typeof(Int32), "help_id", 2, true)
                    },
                    512317981,
                    () => new ValiantSkuGroupItem()
                    , null
                )
            );
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => TemplateId,
            1 => SkinTemplateId,
            2 => HelpId,
            _ => null
        };
        
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            0 => (Number)TemplateId,
            1 => (Number)SkinTemplateId,
            2 => (Number)HelpId,
            _ => default(Number)
        }
        ;
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    TemplateId = (Int32)value;
                    break;
                case 1:
                    SkinTemplateId = (Int32?)value;
                    break;
                case 2:
                    HelpId = (Int32)value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                case 0:
                    TemplateId = (Int32)value;
                    break;
                case 1:
                    SkinTemplateId = (Int32?)value;
                    break;
                case 2:
                    HelpId = (Int32)value;
                    break;
                default: break;
            };
        }
        
        /// <summary>
        /// Private wrapper over _masters that the template lookup below goes through.
        /// </summary>
        private MasterRepository MasterRepository => _masters;
        
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        
        /// <summary>
        /// The lookup runs on every read rather than being cached, and uses TemplateId as it is at
        /// that moment, so changing TemplateId changes the next result.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => this.MasterRepository.GetValiantTemplate(TemplateId);
    }
    public class ValiantSkuGroupMaster : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, GeneratedCommon.IDependent<MasterRepository>
    {
        protected MasterRepository? _masters = null;
        
        public Int32 Id { get; set; }
        
        /// <summary>
        /// The nullable annotations on these properties don't reach the registration, which uses
        /// plain String and array types.
        /// </summary>
        public String? Title { get; set; }
        
        public String? Description { get; set; }
        
        public Boolean IsDefaultExpanded { get; set; }
        
        public ValiantSkuGroupItem[]? Items { get; set; }
        
        public ValiantSkuGroupMaster()
        {
        }
        
        public ValiantSkuGroupMaster(
            Int32 id
            , String? title
            , String? description
            , Boolean isDefaultExpanded
            , ValiantSkuGroupItem[]? items
        )
        {
            Id = id;
            Title = title;
            Description = description;
            IsDefaultExpanded = isDefaultExpanded;
            Items = items;
        }
        
        static ValiantSkuGroupMaster()
        {
            TypeRepository.Register(typeof(ValiantSkuGroupMaster),
                new ComplexTypeInfo(typeof(ValiantSkuGroupMaster),
                    new RecordFieldInfo[]{
                        new RecordFieldInfo(typeof(Int32), "id", 0, true),
                        new RecordFieldInfo(typeof(String), "title", 1, false),
                        new RecordFieldInfo(typeof(String), "description", 2, false),
                        new RecordFieldInfo(typeof(Boolean), "is_default_expanded", 3, true),
                        new RecordFieldInfo(typeof(ValiantSkuGroupItem[]), "items", 4, false)
                    },
                    -977396142,
                    () => new ValiantSkuGroupMaster()
                    , null
                )
            );
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => Id,
            1 => Title,
            2 => Description,
            3 => IsDefaultExpanded,
            4 => Items,
            _ => null
        };
        
        /// <summary>
        /// Only id and the expanded flag have numeric views; title, description and items read as
        /// the default Number.
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            0 => (Number)Id,
            3 => (Number)IsDefaultExpanded,
            _ => default(Number)
        }
        ;
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 1:
                    Title = (String?)value;
                    break;
                case 2:
                    Description = (String?)value;
                    break;
                case 3:
                    IsDefaultExpanded = (Boolean)value;
                    break;
                case 4:
                    // Replacing Items after SetRepository doesn't pass the repository to the new
                    // items; SetRepository has to be called again to link them.
                    Items = (ValiantSkuGroupItem[]?)value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 3:
                    IsDefaultExpanded = (Boolean)value;
                    break;
                default: break;
            };
        }
        
        Identity WelneLio.Inventories.IIdentifiable.Id => Id.ToIdentity();
        
        private MasterRepository MasterRepository => _masters;
        
        /// <summary>
        /// Stores the repository first, then passes the same instance on to each item through the
        /// IEnumerable SetRepository extension.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // A group without items still keeps the repository; only the hand-off to the items is
            // skipped.
            if(Items is not null) ((IEnumerable<ValiantSkuGroupItem>)Items).SetRepository(repository);
        }
    }

}
