/*
 * Maps each update mode to three independent flags (forced, difference and whole), so callers test
 * flags instead of comparing modes.
 */
using System;

namespace Belsavio.Field.DataModels
{
	public static class UpdateModeExtensions
	{
		/// <summary>
		/// 強制更新かどうか判別します。
		/// </summary>
		public static Boolean IsForced(this FieldObjectUpdater.UpdateMode updateMode)
		{
			// Whole, ForceDifference and RandomTeleportation are forced, while None and Difference
			// are not. Any other value throws NotImplementedException rather than falling back to
			// a default.
			switch(updateMode)
			{
				case FieldObjectUpdater.UpdateMode.None: return false;
				case FieldObjectUpdater.UpdateMode.Difference: return false;
				case FieldObjectUpdater.UpdateMode.Whole: return true;
				case FieldObjectUpdater.UpdateMode.ForceDifference: return true;
				case FieldObjectUpdater.UpdateMode.RandomTeleportation: return true;
				default:throw new NotImplementedException($"{updateMode}が強制更新かどうか判別不能です。");
			}
		}

		/// <summary>
		/// 差分更新かどうか判別します。
		/// </summary>
		public static Boolean IsDifference(this FieldObjectUpdater.UpdateMode updateMode)
		{
			// Only Difference and ForceDifference count as difference updates.
			switch(updateMode)
			{
				case FieldObjectUpdater.UpdateMode.None: return false;
				case FieldObjectUpdater.UpdateMode.Difference: return true;
				case FieldObjectUpdater.UpdateMode.Whole: return false;
				case FieldObjectUpdater.UpdateMode.ForceDifference: return true;
				case FieldObjectUpdater.UpdateMode.RandomTeleportation: return false;
				default: throw new NotImplementedException($"{updateMode}が差分更新かどうか判別不能です。");
			}
		}

		/// <summary>
		/// 全更新かどうか判別します。
		/// </summary>
		public static Boolean IsWhole(this FieldObjectUpdater.UpdateMode updateMode)
		{
			// Only Whole and RandomTeleportation count as whole updates, so ForceDifference is
			// forced yet not whole.
			switch(updateMode)
			{
				case FieldObjectUpdater.UpdateMode.None: return false;
				case FieldObjectUpdater.UpdateMode.Difference: return false;
				case FieldObjectUpdater.UpdateMode.Whole: return true;
				case FieldObjectUpdater.UpdateMode.ForceDifference: return false;
				case FieldObjectUpdater.UpdateMode.RandomTeleportation: return true;
				default: throw new NotImplementedException($"{updateMode}が全更新かどうか判別不能です。");
			}
		}
	}
}
