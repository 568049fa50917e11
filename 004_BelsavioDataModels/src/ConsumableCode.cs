/*
 * Packs a consumable item's identity into one long: a 4-bit type in bits 0 to 3, a 16-bit
 * variation in bits 4 to 19 and a 16-bit parameter code in bits 20 to 35. The internal constructor
 * does the packing, and the Type, Variation and ParameterCode properties unpack the same bit
 * ranges. The static factories pick the type and variation for each kind of item. Equality,
 * hashing and the implicit conversions all work on the packed long alone, so two codes are equal
 * exactly when their bit patterns match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    public struct ConsumableCode : ITypeAlias<long>, ITypeAlias, IEquatable<ConsumableCode>
    {
        /// <summary>
        /// Selector for Teleporter. Its member values are not the stored ids; GetId maps them.
        /// </summary>
        public enum TeleporterType
        {
            Normal = 0,
            Random = 1,
            Beginners = 2,
            PrimaryArea = 3,
            SecondaryArea = 4,
            Alliance = 5,
            Colosseum = 6,
        }

        private readonly long _value;

        public long Value => this._value;

        object ITypeAlias.Value => this._value;

        public ConsumableCode(long value)
        {
            _value = value;
        }

        public static implicit operator long(ConsumableCode x) => x._value;
        public static implicit operator ConsumableCode(long x) => new ConsumableCode(x);
        public static bool operator ==(ConsumableCode x, ConsumableCode y) => x._value == y._value;
        public static bool operator !=(ConsumableCode x, ConsumableCode y) => x._value != y._value;

        public override bool Equals(object obj)
        {
            return obj is ConsumableCode && this._value.Equals(((ConsumableCode)obj)._value);
        }

        public override int GetHashCode() => this._value.GetHashCode();

        public static ConsumableCode Clone(ConsumableCode x) => new ConsumableCode(x._value);

        /// <summary>
        /// Returns a lazy Select, so the copies are made only as the result is enumerated. A null
        /// list throws ArgumentNullException.
        /// </summary>
        public static IEnumerable<ConsumableCode> Clone(IEnumerable<ConsumableCode> list) => list.Select(x => Clone(x));

        public ConsumableType Type => (ConsumableType)((this._value >> 0) & 0xF);
        public ParameterCode ParameterCode => Belsavio.DataModels.ParameterCode.Decode((short)((this._value >> 20) & 0xFFFF));

        /// <summary>
        /// Unpacks bits 4 to 19 as a short, so stored values from 0x8000 up come back negative. A
        /// variation built from -1 round-trips as -1.
        /// </summary>
        public short Variation => (short)((this._value >> 4) & 0xFFFF);
        public OtherConsumableIndex OtherIndex => (OtherConsumableIndex)this.Variation;
        public CapacityExtensionIndex CapacityExtensionIndex => (CapacityExtensionIndex)this.Variation;

        public ConsumableCode(ConsumableType type, ParameterCode pCode, short variation) : this(type, (int)pCode.Value, variation)
        {
        }

        /// <summary>
        /// Worked example: pCode 5, type value 2 and variation 3 give 5 &lt;&lt; 20 = 5242880, plus
        /// 3 &lt;&lt; 4 = 48, plus 2, for a value of 5242930. Type then reads 5242930 &amp; 0xF =
        /// 2, Variation reads (5242930 &gt;&gt; 4) &amp; 0xFFFF = 3, and ParameterCode decodes
        /// (5242930 &gt;&gt; 20) &amp; 0xFFFF = 5. Each part is masked first, so an input that is
        /// too wide loses its high bits instead of spilling into a neighbouring field.
        /// </summary>
        internal ConsumableCode(ConsumableType type, int pCode, short variation)
        {
            // The cast to long comes before the shift, because shifting an int by 20 would drop
            // the high bits of any code above 0xFFF.
            _value = ((((long)(pCode & 0xFFFF)) << 20));
            _value |= (((int)type) & 0xF) << 0;
            _value |= (((variation & 0xFFFF)) << 4);
        }

        /// <summary>
        /// Wraps an int as the packed value directly, without unpacking or checking it.
        /// </summary>
        public static ConsumableCode Decode(int code)
        {
            return new ConsumableCode((long)code);
        }

        public bool Equals(ConsumableCode other)
        {
            return this._value == other._value;
        }

        public static ConsumableCode Acquisition(ParameterCode pCode, byte quantityId)
        {
            return new ConsumableCode(ConsumableType.Acquisition, pCode, (short)quantityId);
        }

        public static ConsumableCode Boost(ParameterCode pCode, byte boostId)
        {
            return new ConsumableCode(ConsumableType.Boost, pCode, (short)boostId);
        }

        public static ConsumableCode Shortening(byte ShorteningId)
        {
            return new ConsumableCode(ConsumableType.Shortening, default(ParameterCode), (short)ShorteningId);
        }

        public static ConsumableCode MarchShortening(byte ShorteningId)
        {
            return new ConsumableCode(ConsumableType.MarchShortening, default(ParameterCode), (short)ShorteningId);
        }

        /// <summary>
        /// Items of type Other are told apart only by the variation, which holds an
        /// OtherConsumableIndex value.
        /// </summary>
        public static ConsumableCode MarchCancel()
        {
            return new ConsumableCode(ConsumableType.Other, default(ParameterCode), (short)OtherConsumableIndex.FieldMarchCancel);
        }

        public static ConsumableCode RallyMarchCancel()
        {
            return new ConsumableCode(ConsumableType.Other, default(ParameterCode), (short)OtherConsumableIndex.RallyMarchCancel);
        }

        public static ConsumableCode Teleporter(TeleporterType type)
        {
            // GetId returns a byte, which is widened to short here, so teleporter variations stay
            // within 0 to 255.
            return new ConsumableCode(ConsumableType.Other, default(ParameterCode), (short)GetId(type));
        }

        public static ConsumableCode Teleporter()
        {
            return Teleporter(TeleporterType.Normal);
        }

        public static ConsumableCode ValiantMetamorphose()
        {
            return new ConsumableCode(ConsumableType.Other, default(ParameterCode), (short)OtherConsumableIndex.ValiantMetamorphose);
        }

        public static ConsumableCode ValiantSkillReset()
        {
            return new ConsumableCode(ConsumableType.Other, default(ParameterCode), (short)OtherConsumableIndex.ValiantSkillReset);
        }

        public static ConsumableCode UserRenaming()
        {
            return new ConsumableCode(ConsumableType.Other, default(ParameterCode), (short)OtherConsumableIndex.UserRenaming);
        }

        public static ConsumableCode EnhancerRemover()
        {
            return new ConsumableCode(ConsumableType.Other, default(ParameterCode), (short)OtherConsumableIndex.EnhancerRemover);
        }

        public static ConsumableCode CapacityExtension(CapacityExtensionIndex index)
        {
            // Casting through byte keeps only the low 8 bits of the index before it is stored.
            return new ConsumableCode(ConsumableType.CapacityExtension, default(ParameterCode), (short)(byte)index);
        }

        public static ConsumableCode SummonFieldBoss(byte masterId)
        {
            return new ConsumableCode(ConsumableType.SummonFieldBoss, default(ParameterCode), (short)masterId);
        }

        public static ConsumableCode Artifact()
        {
            return new ConsumableCode(ConsumableType.Artifact, default(ParameterCode), (byte)0);
        }

        /// <summary>
        /// Maps each teleporter kind to its stored variation id. Normal and any value outside the
        /// listed cases fall through to 0, so they produce the same code.
        /// </summary>
        private static byte GetId(TeleporterType type)
        {
            switch (type)
            {
                case TeleporterType.Random:
                    return 1;
                case TeleporterType.Beginners:
                    return 2;
                case TeleporterType.PrimaryArea:
                    return 11;
                case TeleporterType.SecondaryArea:
                    return 10;
                case TeleporterType.Alliance:
                    return 14;
                case TeleporterType.Colosseum:
                    return 12;
                default:
                    return 0;
            }
        }

        public static ConsumableCode Acquisition(ResourceType type)
        {
            // Builds the parameter code from the resource type and uses quantity id 0.
            return Acquisition(new ParameterCode(type), (byte)0);
        }

        public static ConsumableCode Shortening()
        {
            return Shortening((byte)0);
        }

        public static ConsumableCode MarchShortening()
        {
            return MarchShortening((byte)0);
        }

        public static ConsumableCode SummonFieldBoss()
        {
            return SummonFieldBoss((byte)0);
        }

        public static ConsumableCode TutorialShortening()
        {
            // Same type as Shortening, but with id 2 in place of the default 0.
            return Shortening((byte)2);
        }
    }
}
