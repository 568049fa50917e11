/*
 * Packs a consumable item's category, parameter code, 16-bit variation and 24-bit option into one
 * long, and the properties unpack each part with shifts and masks. The static factories fix the
 * category and variation for each kind of item, and all of them go through the same packing
 * constructor. Decode and the long constructor wrap an already packed value unchanged. Equality
 * and hashing use the whole long, so two codes that differ only in option or parameter bits are
 * not equal.
 */
using System;

namespace Belsavio.DataModels
{
  public struct ConsumableCode : IEquatable<ConsumableCode>, global::GeneratedCommon.ITypeAlias<long>
  {
    private readonly long _value; // (Option(24))(ParameterCode(16))(Variation(16))(Type(4))

    /// <summary>
    /// Only the low four bits are read, so at most 16 categories can be told apart.
    /// </summary>
    public ConsumableType Type { get { return (ConsumableType)(_value & 0xf); } }
    /// <summary>
    /// The 16 parameter bits are cast to short before decoding, so a set top bit reaches Decode as
    /// a negative number.
    /// </summary>
    public ParameterCode ParameterCode { get { return ParameterCode.Decode((short)((_value >> 20) & 0xffff)); } }
    /// <summary>
    /// Casting the masked 16 bits back to short restores a negative variation that the constructor
    /// stored as unsigned bits; for example, -1 is stored as 65535 and reads back as -1.
    /// </summary>
    public short Variation { get { return (short)((_value >> 4) & 0xffff); } }
    /// <summary>
    /// OtherIndex and CapacityExtensionIndex both read the same variation bits; which reading is
    /// meaningful depends on Type.
    /// </summary>
    public OtherConsumableIndex OtherIndex { get { return (OtherConsumableIndex)Variation; } }
    public CapacityExtensionIndex CapacityExtensionIndex { get { return (CapacityExtensionIndex)Variation; } }
    public AbilityOptionalCode Option { get { return new AbilityOptionalCode((int)((_value >> 36) & 0xffffff)); } }

    /// <summary>
    /// The parameter code's value is converted to int here, and the internal constructor keeps only
    /// its low 16 bits.
    /// </summary>
    public ConsumableCode(ConsumableType type, ParameterCode pCode, short variation, AbilityOptionalCode option = default(AbilityOptionalCode))
      : this(type, (int)pCode.Value, variation, option)
    {
    }

    internal ConsumableCode(ConsumableType type, int pCode, short variation, AbilityOptionalCode option)
    {
      // Each field is masked to its width before shifting, so an oversized input is cut off
      // instead of spilling into its neighbour. For example, type 2, pCode 3, variation 5 and an
      // option whose Code is 0 give 3<<20 | 2 | 5<<4 = 3145810.
      _value = (pCode & 0xffffL) << 20;
      _value |= (int)type & 0xf;
      // The variation is widened to int and masked to 0xffff first, so a negative short keeps only
      // its 16 bits and does not fill the higher fields with sign bits. The shifted result stays
      // below bit 20, so the int arithmetic cannot overflow.
      _value |= (variation & 0xffff) << 4;
      // The long mask makes the shift by 36 run in 64-bit arithmetic, which an int shift could not
      // hold.
      _value |= (option.Code & 0xffffffL) << 36;
    }

    /// <summary>
    /// The value is not checked; each getter extracts its field from it on every read.
    /// </summary>
    public static ConsumableCode Decode(long code)
    {
      return new ConsumableCode(code);
    }

    public static ConsumableCode Acquisition(ParameterCode pCode, byte quantityId)
    {
      return new ConsumableCode(ConsumableType.Acquisition, pCode, quantityId);
    }

    public static ConsumableCode Acquisition(ResourceType type)
    {
      return new ConsumableCode(ConsumableType.Acquisition, new ParameterCode(type), 0);
    }

    /// <summary>
    /// Every quantity variation of the parameter's acquisition items (the variation is 0).
    /// </summary>
    public static ConsumableCode Acquisition(ParameterCode pCode)
    {
      return Acquisition(pCode, 0);
    }

    public static ConsumableCode Boost(ParameterCode pCode, byte boostId, AbilityOptionalCode option)
    {
      return new ConsumableCode(ConsumableType.Boost, pCode, boostId, option);
    }

    public static ConsumableCode Shortening(byte ShorteningId)
    {
      // A parameterless ParameterCode is used, so only the category and the id in the variation
      // bits tell shortening items apart.
      return new ConsumableCode(ConsumableType.Shortening, new ParameterCode(), ShorteningId);
    }

    public static ConsumableCode Shortening()
    {
      return Shortening(0);
    }

    public static ConsumableCode MarchShortening(byte ShorteningId)
    {
      return new ConsumableCode(ConsumableType.MarchShortening, new ParameterCode(), ShorteningId);
    }

    public static ConsumableCode MarchShortening()
    {
      return MarchShortening(0);
    }

    public static ConsumableCode MarchCancel()
    {
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)OtherConsumableIndex.MarchCancel);
    }

    public static ConsumableCode RallyMarchCancel()
    {
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)OtherConsumableIndex.RallyMarchCancel);
    }

    public static ConsumableCode Teleporter(TeleporterType type)
    {
      // The byte id from GetId is widened to short to fill the variation bits.
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)GetId(type));
    }

    /// <summary>
    /// Normal and every kind without a case, such as RemoteShop and RtsFieldItem, fall through to
    /// 0, so they all produce the same code as Teleporter().
    /// </summary>
    private static byte GetId(TeleporterType type)
    {
      switch (type)
      {
        case TeleporterType.Random:
          return (byte)OtherConsumableIndex.RandomTeleporter;
        case TeleporterType.Beginners:
          return (byte)OtherConsumableIndex.BeginnersTeleporter;
        case TeleporterType.PrimaryArea:
          return (byte)OtherConsumableIndex.PrimaryAreaTeleporter;
        case TeleporterType.SecondaryArea:
          return (byte)OtherConsumableIndex.SecondaryAreaTeleporter;
        case TeleporterType.Alliance:
          return (byte)OtherConsumableIndex.AllianceTeleporter;
        case TeleporterType.Colosseum:
          return (byte)OtherConsumableIndex.ColosseumTeleporter;
        case TeleporterType.Transmigrate:
          return (byte)OtherConsumableIndex.TransmigrateTeleporter;
        default:
          return 0; // normal
      }
    }

    public static ConsumableCode Teleporter()
    {
      return Teleporter(TeleporterType.Normal);
    }

    public static ConsumableCode ValiantMetamorphose()
    {
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)OtherConsumableIndex.ValiantMetamorphosing);
    }

    public static ConsumableCode ValiantSkillReset()
    {
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)OtherConsumableIndex.ValiantSkillReset);
    }

    public static ConsumableCode UserRenaming()
    {
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)OtherConsumableIndex.UserRenaming);
    }

    public static ConsumableCode EnhancerRemover()
    {
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)OtherConsumableIndex.EnhancerRemover);
    }

    /// <summary>
    /// The index goes straight into the variation bits and is read back through the
    /// CapacityExtensionIndex property.
    /// </summary>
    public static ConsumableCode CapacityExtension(CapacityExtensionIndex index)
    {
      return new ConsumableCode(ConsumableType.CapacityExtension, new ParameterCode(), (short)index);
    }

    public static ConsumableCode SummonFieldBoss(byte masterId)
    {
      return new ConsumableCode(ConsumableType.SummonFieldBoss, new ParameterCode(), masterId);
    }

    public static ConsumableCode SummonFieldBoss()
    {
      return SummonFieldBoss(0);
    }

    public static ConsumableCode Artifact()
    {
      return new ConsumableCode(ConsumableType.Artifact, new ParameterCode(), 0);
    }

    /// <summary>
    /// This is the same code as Shortening(2): a shortening item with id 2 in the variation bits.
    /// </summary>
    public static ConsumableCode TutorialShortening()
    {
      return Shortening(2);
    }

    public static ConsumableCode CaptureDummyValiant()
    {
      return new ConsumableCode(ConsumableType.CaptureDummyValiant, new ParameterCode(), 0);
    }

    public static ConsumableCode JobExpeditionPreparationForceFinish()
    {
      return new ConsumableCode(ConsumableType.Other, new ParameterCode(), (short)OtherConsumableIndex.JobExpeditionPreparationForceFinish);
    }

    public long Value { get { return _value; } }
    /// <summary>
    /// The untyped interface value is the same packed long, boxed.
    /// </summary>
    object global::GeneratedCommon.ITypeAlias.Value { get { return _value; } } 

    public ConsumableCode(long value)
    {
      _value = value;
    }

    public static explicit operator long(ConsumableCode x) { return x._value; }
    public static explicit operator ConsumableCode(long x) { return new ConsumableCode(x); }
    /// <summary>
    /// The comparison includes the option bits.
    /// </summary>
    public static bool operator ==(ConsumableCode x, ConsumableCode y) { return x._value == y._value; }
    public static bool operator !=(ConsumableCode x, ConsumableCode y) { return x._value != y._value; }
    public bool Equals(ConsumableCode other) { return _value.Equals(other._value); }
    public override bool Equals(object obj) { return obj is ConsumableCode ? _value.Equals(((ConsumableCode)obj)._value) : false; }
    public override int GetHashCode() { return _value.GetHashCode(); }

    /// <summary>
    /// These are the kinds accepted by Teleporter; their values run from 0 for Normal to 9 for
    /// RtsFieldItem.
    /// </summary>
    public enum TeleporterType
    {
      Normal = 0,
      Random,
      Beginners,
      PrimaryArea,
      SecondaryArea,
      Alliance,
      Colosseum,
      Transmigrate,
      RemoteShop,
      RtsFieldItem,
    }
  }
}
