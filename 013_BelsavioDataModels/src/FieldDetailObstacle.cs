/*
 * Obstacle case of the FieldDetail union: the inherited Position plus an ImageId and a
 * DisplayType, registered with merge key 10. All three fields are registered with the flag true.
 * They are also the fields that GetNumber and SetNumber handle, so each can be read or written as
 * an object or as a Number. Other indices give null or a default Number and are ignored on write.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldDetailObstacle : FieldDetail, IRecordAccessor, IRecordNumberAccessor
	{
		public override FieldDetailType Discriminator
		{
			get
			{
				return FieldDetailType.Obstacle;
			}
		}

		public int ImageId {
			get;
			set;
		}

		public FieldObstacleDisplayType DisplayType {
			get;
			set;
		}

		public FieldDetailObstacle()
		{
		}

		public FieldDetailObstacle(
			PositionIndex position,
			int imageId,
			FieldObstacleDisplayType displayType)
		{
			Position = position;
			ImageId = imageId;
			DisplayType = displayType;
		}

		static FieldDetailObstacle()
		{
			Type recordType = typeof(FieldDetailObstacle);
			int? mergeKey = 10;
			TypeRepository.Register(recordType, new MergedChildTypeInfo(typeof(FieldDetailObstacle), new[]{new RecordFieldInfo(typeof(PositionIndex), "position", 0, true),new RecordFieldInfo(typeof(int), "image_id", 1, true),new RecordFieldInfo(typeof(FieldObstacleDisplayType), "display_type", 2, true)}, -1522395825, () => new FieldDetailObstacle(), mergeKey, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return Position;
			case 1:
				return ImageId;
			case 2:
				return DisplayType;
			default:
				return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 0:
				// PositionIndex and the display enum travel as 32-bit int numbers; SetNumber
				// reverses this by casting the Number to int first and then to the target type.
				return (int)(Position);
			case 1:
				return (int)(ImageId);
			case 2:
				return (int)(DisplayType);
			default:
				return new Serialization.Number();
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				Position = (PositionIndex)(value);
				break;
			case 1:
				ImageId = (int)(value);
				break;
			case 2:
				DisplayType = (FieldObstacleDisplayType)(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			case 0:
				// Two casts are needed: Number converts to int, and only then can the int become a
				// PositionIndex.
				Position = (PositionIndex)(int)(value);
				break;
			case 1:
				ImageId = (int)(value);
				break;
			case 2:
				DisplayType = (FieldObstacleDisplayType)(int)(value);
				break;
			}
		}
	}
}
