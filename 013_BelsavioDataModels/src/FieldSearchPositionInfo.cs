/*
 * Plain record of a search position: a memo, a terrain id, a Position and a boss type. It is
 * registered as a complex type with four fields and has no repository dependencies. Get and Set
 * handle all four indices, while the Number accessors handle only the two int fields.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldSearchPositionInfo : IRecordAccessor, IRecordNumberAccessor
	{
		public string Memo {
			get;
			set;
		}

		public int TerrainId {
			get;
			set;
		}

		public Position Position {
			get;
			set;
		}

		public int BossType {
			get;
			set;
		}

		public FieldSearchPositionInfo()
		{
		}

		public FieldSearchPositionInfo(
			string memo,
			int terrainId,
			Position position,
			int bossType)
		{
			Memo = memo;
			TerrainId = terrainId;
			Position = position;
			BossType = bossType;
		}

		static FieldSearchPositionInfo()
		{
			Type recordType = typeof(FieldSearchPositionInfo);
			// Only terrain_id and boss_type are registered with the flag true, and those two
			// indices are the only ones that GetNumber and SetNumber handle.
			TypeRepository.Register(recordType, new ComplexTypeInfo(typeof(FieldSearchPositionInfo), new[]{new RecordFieldInfo(typeof(string), "memo", 0, false),new RecordFieldInfo(typeof(int), "terrain_id", 1, true),new RecordFieldInfo(typeof(Position), "position", 2, false),new RecordFieldInfo(typeof(int), "boss_type", 3, true)}, 424398219, () => new FieldSearchPositionInfo(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return Memo;
			case 1:
				return TerrainId;
			case 2:
				return Position;
			case 3:
				return BossType;
			default:
				return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			// Memo (index 0) and Position (index 2) fall through to a default Number here, and
			// SetNumber ignores them.
			case 1:
				return (int)(TerrainId);
			case 3:
				return (int)(BossType);
			default:
				return new Serialization.Number();
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				Memo = (string)(value);
				break;
			case 1:
				TerrainId = (int)(value);
				break;
			case 2:
				Position = (Position)(value);
				break;
			case 3:
				// An unboxing cast: the value must be a boxed int, and any other boxed numeric
				// type throws InvalidCastException.
				BossType = (int)(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			case 1:
				TerrainId = (int)(value);
				break;
			case 3:
				BossType = (int)(value);
				break;
			}
		}
	}
}
