/*
 * Represents the help action kind, carrying one int help id at index 0, which HelpMaster resolves
 * through the MasterRepository. Because it re-lists the record and dependency interfaces,
 * interface calls reach these implementations rather than the base's empty ones. The static
 * constructor registers it with TypeRepository as a child type, and the id is available through
 * both the boxed and the numeric accessors.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    using Disc = TransitionActionType;
    public class TransitionActionHelp : TransitionAction, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override TransitionActionType Discriminator => Disc.Help;

        public int HelpId { get; set; }

        public TransitionActionHelp()
        {
        }

        public TransitionActionHelp(int helpId)
        {
            HelpId = helpId;
        }

        static TransitionActionHelp()
        {
            TypeRepository.Register(typeof(TransitionActionHelp), new MergedChildTypeInfo(typeof(TransitionActionHelp), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "help_id", 0, true) }, 890473798, () => new TransitionActionHelp(), 2));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return HelpId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return HelpId;
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: HelpId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: HelpId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Stores the repository into the inherited _masters field, which HelpMaster reads
            // through the base's MasterRepository property.
            _masters = repository;
        }

        /// <summary>
        /// Throws NullReferenceException until SetRepository has supplied a repository.
        /// </summary>
        public HelpMaster HelpMaster => MasterRepository.GetHelp(HelpId);
    }
}
