/*
 * Pairs a badge type with a count, registers both fields for index-based access, and identifies
 * each badge by its type alone.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class Badge :  GeneratedCommon.Reflection.IRecordAccessor, WelneLio.Inventories.IIdentifiable
	{
		public BadgeType Type { get; set; }
		public int Count { get; set; }
		public Badge()
		{
		}
		public Badge(Belsavio.DataModels.BadgeType type, int count)
		{
			this.Type = type;
			this.Count = count;
		}
		public Badge(Badge x)
			: this(x.Type, x.Count)
		{
		}
		static Badge()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(Badge),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Badge), new[]
					{
						new RecordFieldInfo (typeof(Belsavio.DataModels.BadgeType), "type", 0),
						new RecordFieldInfo (typeof(int), "count", 1)
						}, -268558163, 
					New, 
					null
					)
				);
		}
		private static Badge New()
		{
			return new Badge();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Type;
				case 1: return this.Count;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Type = (Belsavio.DataModels.BadgeType)value;
					break;
				case 1:
					// Unboxing with (int) throws if value is null or is a boxed type other than
					// int, such as a long.
					Count = (int)value;
					break;
			}
		}

		#endregion

		/// <summary>
		/// The identity is the numeric value of Type and Count plays no part, so two badges of the
		/// same type with counts 1 and 5 report the same Id.
		/// </summary>
		Identity WelneLio.Inventories.IIdentifiable.Id
		{
			get { return (int)Type; }
		}
	}
}
