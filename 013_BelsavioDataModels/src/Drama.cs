/*
 * Represents a drama record: a titled, labelled entry with triggers, librettos and a link to the
 * next drama by label. It is registered with TypeRepository so its six fields can be read and
 * written by index. GetKey builds a string key from two optional master ids and a hash of the
 * serialized Triggers, which is computed once and cached. SetRepository stores the master
 * repository and passes it on to the trigger and libretto arrays, so it has to run after those
 * arrays are assigned for them to receive it.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    using System;

    public class Drama : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Holds the value cached by GetUniqueKey. It stays null until the first call and is never
        /// cleared, so assigning Triggers later leaves the key unchanged.
        /// </summary>
        private int? _uniqueKey;
        protected MasterRepository _masters;

        public bool IsRead { get; set; }

        public string GetKey(int? dramaMasterId, int? firstSituationMasterId)
        {
            // Missing ids become 0. For example, GetKey(12, null) with a trigger hash of 345 gives
            // "12_0_345".
            return string.Format("{0}_{1}_{2}", (dramaMasterId ?? 0), (firstSituationMasterId ?? 0), GetUniqueKey());
        }

        private int GetUniqueKey()
        {
            if (_uniqueKey != null) return _uniqueKey.Value;
            // The key part comes from the hash of the JSON text of Triggers, so dramas whose
            // triggers serialize identically get the same value.
            _uniqueKey = JsonSerializerFactory.Serialize(Triggers).GetHashCode();
            return _uniqueKey.Value;
        }

        public string Title { get; set; }
        public string Label { get; set; }
        public DramaTrigger[] Triggers { get; set; }
        public DramaLibretto[] Librettos { get; set; }
        public string NextLabel { get; set; }
        public bool? IsLast { get; set; }

        public Drama()
        {
        }

        public Drama(string title, string label, DramaTrigger[] triggers, DramaLibretto[] librettos, string nextLabel, bool? isLast)
        {
            Title = title;
            Label = label;
            Triggers = triggers;
            Librettos = librettos;
            NextLabel = nextLabel;
            IsLast = isLast;
        }

        static Drama()
        {
            // The indices 0 to 5 must match the switch cases below; is_last is the only field
            // flagged true in the fourth argument, and the only one the Number accessors handle.
            TypeRepository.Register(typeof(Drama), new ComplexTypeInfo(typeof(Drama), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(string), "title", 0, false),
                new RecordFieldInfo(typeof(string), "label", 1, false),
                new RecordFieldInfo(typeof(DramaTrigger[]), "triggers", 2, false),
                new RecordFieldInfo(typeof(DramaLibretto[]), "librettos", 3, false),
                new RecordFieldInfo(typeof(string), "next_label", 4, false),
                new RecordFieldInfo(typeof(bool?), "is_last", 5, true),
            }, -949427387, () => new Drama(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Title;
                case 1: return Label;
                case 2: return Triggers;
                case 3: return Librettos;
                case 4: return NextLabel;
                case 5: return IsLast;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Only is_last (index 5) has a numeric form; any other index yields the default
            // Number.
            if (index == 5) return (Number)IsLast;
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Title = (string)value; break;
                case 1: Label = (string)value; break;
                case 2: Triggers = (DramaTrigger[])value; break;
                case 3: Librettos = (DramaLibretto[])value; break;
                case 4: NextLabel = (string)value; break;
                // IsLast is nullable, so a null value unboxes to a null bool?.
                case 5: IsLast = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index != 5) return;
            IsLast = (bool?)value;
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Null arrays are skipped, so a drama without triggers or librettos can still be bound
            // to a repository.
            if (Triggers != null) Triggers.SetRepository(repository);
            if (Librettos != null) Librettos.SetRepository(repository);
        }
    }
}
