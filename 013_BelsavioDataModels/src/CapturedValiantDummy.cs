/*
 * Placeholder prisoner that carries only a level, stored as the single numeric record field at
 * index 0. It has no user and no valiant info, and IsDummy is true, so GetOrder puts it below any
 * real or NPC prisoner of comparable level.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ダミーの捕虜。
	/// </summary>
	public class CapturedValiantDummy : CapturedValiant, IRecordAccessor, IRecordNumberAccessor
	{
		public override bool IsDummy { get { return true; } }

		/// <summary>
		/// The only real data; it is not derived from valiant info.
		/// </summary>
		public override int Level { get { return LevelInternal; } }

		public override IUser User { get { return null; } }

		public override ValiantInfo ValiantInfo { get { return null; } }

		public override CapturedValiantType Discriminator { get { return CapturedValiantType.Dummy; } }

		#region Record

		internal int LevelInternal { get; set; }

		public CapturedValiantDummy()
		{
		}

		public CapturedValiantDummy(int levelInternal)
		{
			LevelInternal = levelInternal;
		}

		static CapturedValiantDummy()
		{
			TypeRepository.Register(typeof(CapturedValiantDummy), new MergedChildTypeInfo(typeof(CapturedValiantDummy), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "level", 0, true),
			}, -1111342171, () => new CapturedValiantDummy(), 2, null));
		}

		object IRecordAccessor.Get(int index)
		{
			// Index 0 is the level; any other index reads as null.
			if (index == 0)
				return LevelInternal;
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if (index == 0)
				return (Number)LevelInternal;
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index == 0)
				LevelInternal = (int)value;
		}

		/// <summary>
		/// The Number is converted to int, so a non-integral value is converted by Number's own
		/// conversion rules.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if (index == 0)
				LevelInternal = (int)value;
		}

		#endregion // Record
	}
}
