/*
 * Holds one choice in a drama selection: the text that is shown and the label to branch to when it
 * is picked. It registers with TypeRepository as a complex type with two string fields at indices
 * 0 and 1. Neither field is flagged true, so the number accessors have no cases and either return
 * default or do nothing. As a MasterRepository dependent it only stores the injected repository,
 * since it has no nested records to pass it to.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using System.Runtime.CompilerServices;
namespace Belsavio.DataModels {
    public class DramaSelectionItem : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>  {
        protected MasterRepository _masters;
        /// <summary>選択肢のテキスト</summary>
        public System.String Name { get; set; }
        /// <summary>分岐先ラベル名</summary>
        public System.String DestinationLabel { get; set; }
        public DramaSelectionItem() {
        }
        public DramaSelectionItem(System.String name, System.String destinationLabel) {
            Name = name;
            DestinationLabel = destinationLabel;
        }
        static DramaSelectionItem() {
            TypeRepository.Register(typeof(DramaSelectionItem), new ComplexTypeInfo(typeof(DramaSelectionItem), new RecordFieldInfo[] { new RecordFieldInfo(typeof(System.String), "name", 0, false), new RecordFieldInfo(typeof(System.String), "destination_label", 1, false) }, 1744089003, () => new DramaSelectionItem()));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return Name;
            case 1: return DestinationLabel;
            }
            // Indices other than 0 and 1 read as null and are ignored by Set.
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: Name = (System.String)value; break;
            case 1: DestinationLabel = (System.String)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            }
        }
#endregion
#region Master
        private MasterRepository MasterRepository { get { return _masters; } }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            // A later call with another repository simply overwrites the earlier one.
            _masters = repository;
        }
#endregion
    }
}
