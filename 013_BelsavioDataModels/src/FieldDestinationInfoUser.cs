/*
 * Holds a user as a field destination by name and alliance summary. It maps those two values to
 * record fields 0 and 1 so the serializer can read and write them by index. The static constructor
 * registers both fields with TypeRepository together with a factory for empty instances, and the
 * serializer fills those instances through IRecordAccessor.Set. Neither field is numeric, so the
 * number accessors do nothing. The SyncRepository is only stored.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class FieldDestinationInfoUser
        : FieldDestinationInfo
        , IAllianceSummaryHolder,
          IRecordAccessor,
          IRecordNumberAccessor,
          IDependent<SyncRepository> {

        [Obsolete]
        public override FieldDestinationInfoType Discriminator => FieldDestinationInfoType.User;



        public string Name { get; set; }
        public AllianceSummary AllianceSummary { get; set; }

        public FieldDestinationInfoUser() {
        }

        public FieldDestinationInfoUser(
            string name,
            AllianceSummary allianceSummary) {
            this.Name = name;
            this.AllianceSummary = allianceSummary;
        }

        static FieldDestinationInfoUser() {
            // name and alliance_summary get indices 0 and 1 here, and Get and Set depend on the
            // same numbering.
            TypeRepository.Register(typeof(FieldDestinationInfoUser), new MergedChildTypeInfo(typeof(FieldDestinationInfoUser), new[] {new RecordFieldInfo(typeof(string), "name", 0, false), new RecordFieldInfo(typeof(AllianceSummary), "alliance_summary", 1, false)}, 1435620815, () => new FieldDestinationInfoUser(), 1, null));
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
            // Any index other than 0 or 1 returns null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            // With no numeric fields, every index returns the default Number.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unknown indices are ignored; a value of the wrong type fails its cast with
            // InvalidCastException.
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
