/*
 * Holds a crystal castle as a field destination by its name and alliance summary, and exposes both
 * to the record serializer by field index. The static constructor registers the type with
 * TypeRepository, including a factory that creates an empty instance; the serializer can then fill
 * it through IRecordAccessor.Set. Neither field is numeric, so the number accessors have no cases.
 * PresentWorld only works after a SyncRepository has been passed to SetRepository.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class FieldDestinationInfoCrystalCastle
        : FieldDestinationInfo
        , IAllianceSummaryHolder,
          IRecordAccessor,
          IRecordNumberAccessor,
          IDependent<SyncRepository> {

        /// <summary>
        /// Reads the world through the repository stored by
        /// IDependent&lt;SyncRepository&gt;.SetRepository, so that call has to come first.
        /// </summary>
        public World PresentWorld => this._inventories.World.Item;

        [Obsolete]
        public override FieldDestinationInfoType Discriminator => FieldDestinationInfoType.CrystalCastle;



        public string Name { get; set; }
        public AllianceSummary AllianceSummary { get; set; }

        public FieldDestinationInfoCrystalCastle() {
        }

        public FieldDestinationInfoCrystalCastle(
            string name,
            AllianceSummary allianceSummary) {
            this.Name = name;
            this.AllianceSummary = allianceSummary;
        }

        static FieldDestinationInfoCrystalCastle() {
            // Name is field 0 and alliance_summary is field 1, the same indices Get and Set switch
            // on; renumbering one side without the other would swap the fields.
            TypeRepository.Register(typeof(FieldDestinationInfoCrystalCastle), new MergedChildTypeInfo(typeof(FieldDestinationInfoCrystalCastle), new[] {new RecordFieldInfo(typeof(string), "name", 0, false), new RecordFieldInfo(typeof(AllianceSummary), "alliance_summary", 1, false)}, -83231748, () => new FieldDestinationInfoCrystalCastle(), 4, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Name;
                case 1:
                    return this.AllianceSummary;
            }
            // Indices other than 0 and 1 return null instead of throwing.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            // No field here is numeric, so every index gives the default Number.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unknown indices are ignored; a value of the wrong type for index 0 or 1 fails the
            // cast with InvalidCastException.
            switch (index)
            {
                case 0:
                    this.Name = ((string) (value));
                    break;
                case 1:
                    this.AllianceSummary = ((AllianceSummary) (value));
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }
    }
}
