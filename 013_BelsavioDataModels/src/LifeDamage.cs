/*
 * Pairs a FieldBossAttackEffect kind with an int amount. Both fields are exposed by position to
 * the reflection layer. Both can also be read or written as Numbers, with the effect kind passed
 * as its underlying int.
 */
namespace Belsavio.DataModels
{

    using Serializable = GeneratedCommon.SerializableAttribute;
    using DataContance = GeneratedCommon.DataContractAttribute;
    using DataMember = GeneratedCommon.DataMemberAttribute;

#pragma warning disable RECS0021 // Enum に unchecked は付けられません。
#pragma warning disable CS0162 // 到達できないコードが検出されました

    public partial class LifeDamage
        : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 種別
        /// </summary>
        [DataMember(IsRequired = true)]
        public FieldBossAttackEffect EffectType { get; set; }

        /// <summary>
        /// 変動量
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Value { get; set; }

        /// <summary>
        /// The registered factory calls this to make an instance with the default effect and a
        /// value of 0.
        /// </summary>
        public LifeDamage() { }

        /// <param name="effectType">種別</param>
        /// <param name="value">変動量</param>
        public LifeDamage(FieldBossAttackEffect effectType, int value)
        {
            EffectType = effectType;
            Value = value;
        }

        # region Generated Reflector

        static LifeDamage()
        {
            // Registers effect_type and value at positions 0 and 1, both flagged true, which
            // matches the numeric accessors handling both indexes.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(LifeDamage), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(LifeDamage), new[] { new GeneratedCommon.Reflection.RecordFieldInfo(typeof(FieldBossAttackEffect), "effect_type", 0, true), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "value", 1, true) }, -822003921, () => new LifeDamage(), null));
        }
        /// <summary>
        /// Returns the effect boxed as its enum type; only GetNumber turns it into its underlying
        /// int.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return EffectType;
                case 1:
                    return Value;
            }
            return null;
        }
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        // Casts through int, so an effect whose underlying value is 3 becomes
                        // Number 3.
                        return (int)EffectType;
                    }
                case 1:
                    {
                        return Value;
                    }
            }
            return default(GeneratedCommon.Serialization.Number);
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    { EffectType = (FieldBossAttackEffect)value; break; }
                case 1:
                    { Value = (int)value; break; }
            }
        }
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                // Converts the Number to int and then to the enum. The enum cast does not check
                // the value, so an int with no matching member is stored as it is.
                case 0:
                    { EffectType = (FieldBossAttackEffect)(int)value; break; }
                case 1:
                    { Value = (int)value; break; }
            }
        }

        # endregion
    }

#pragma warning restore CS0162 // 到達できないコードが検出されました
#pragma warning restore RECS0021 // Enum に unchecked は付けられません。
}
