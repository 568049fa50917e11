/*
 * Serves as the abstract base of four action kinds, each identified by a TransitionActionType
 * discriminator. New maps a discriminator to an instance of the matching subclass with default
 * field values. The static constructor registers the base with TypeRepository together with those
 * four child types and no fields of its own. The base accessors hold no data: Get returns null,
 * GetNumber returns the default Number, and both setters do nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public abstract class TransitionAction : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public virtual TransitionActionType Discriminator => default(TransitionActionType);
        public static TransitionAction New(TransitionActionType disc)
        {
            switch (disc)
            {
                case TransitionActionType.Page: return new TransitionActionPage();
                case TransitionActionType.Help: return new TransitionActionHelp();
                case TransitionActionType.OpenUrl: return new TransitionActionOpenUrl();
                case TransitionActionType.AnnouncementDetail: return new TransitionActionAnnouncementDetail();
                // Any value without a case falls back to a TransitionActionPage, so an
                // unrecognised discriminator still yields an object rather than null.
                default: return new TransitionActionPage();
            }
        }

        static TransitionAction()
        {
            TypeRepository.Register(typeof(TransitionAction), new MergedBaseTypeInfo(typeof(TransitionAction), new RecordFieldInfo[] { }, -1254260031, new Type[] { typeof(TransitionActionPage), typeof(TransitionActionHelp), typeof(TransitionActionOpenUrl), typeof(TransitionActionAnnouncementDetail) }, null));
        }
        object IRecordAccessor.Get(int index) { return null; }
        Number IRecordNumberAccessor.GetNumber(int index) { return default; }
        void IRecordAccessor.Set(int index, object value) { }
        void IRecordNumberAccessor.SetNumber(int index, Number value) { }

        protected MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
