/*
 * Holds an integer rectangle as minimum and maximum X and Y bounds, registered with TypeRepository
 * under snake_case names so generic code can build it and reach its fields by index. All four
 * fields are ints, so besides the object-based Get and Set it also serves them as Number values
 * through GetNumber and SetNumber. The index order is the same in every accessor.
 */
namespace Belsavio.DataModels
{
	using global::GeneratedCommon.Dependency;
	using global::GeneratedCommon.Serialization;
	using global::GeneratedCommon.Reflection;
	using global::System.Collections.Generic;
	using global::System.Diagnostics.CodeAnalysis;
	
	// Rectangle
	public struct Rectangle
		: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		// MinX
		public int MinX { get; set; }
	
		// MinY
		public int MinY { get; set; }
	
		// MaxX
		public int MaxX { get; set; }
	
		// MaxY
		public int MaxY { get; set; }
	
		// コンストラクタ
		public Rectangle(int minX, int minY, int maxX, int maxY)
		{
			MinX = minX;
			MinY = minY;
			MaxX = maxX;
			MaxY = maxY;
		}
	
		// static
		static Rectangle()
		{
			// All four entries carry a true flag, and these are exactly the indexes that GetNumber
			// and SetNumber handle. Indexes 0 to 3 must stay in step with every switch below.
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.Rectangle), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(global::Belsavio.DataModels.Rectangle),
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(int), "min_x", 0, true),
					new RecordFieldInfo(typeof(int), "min_y", 1, true),
					new RecordFieldInfo(typeof(int), "max_x", 2, true),
					new RecordFieldInfo(typeof(int), "max_y", 3, true),
				},
				1625963537, 
				() => new Rectangle(),
				null
			));
		}
		
		// IRecordAccessor
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			// Each int comes back boxed, and an index other than 0 to 3 yields null.
			switch (index)
			{
				case 0: return this.MinX;
				case 1: return this.MinY;
				case 2: return this.MaxX;
				case 3: return this.MaxY;
			}
			return null;
		}

        // IRecordNumberAccessor
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Converts through Number's explicit conversion from int; an unknown index returns the
            // default Number.
            switch (index)
            {
                case 0: return (global::GeneratedCommon.Serialization.Number)MinX;
                case 1: return (global::GeneratedCommon.Serialization.Number)MinY;
                case 2: return (global::GeneratedCommon.Serialization.Number)MaxX;
                case 3: return (global::GeneratedCommon.Serialization.Number)MaxY;
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

		// IRecordAccessor
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			// The (int) unboxing needs exactly a boxed int: a null value throws
			// NullReferenceException and a boxed long throws InvalidCastException. An unknown
			// index is ignored.
			switch(index)
			{
				case 0: this.MinX = (int)value; break;
				case 1: this.MinY = (int)value; break;
				case 2: this.MaxX = (int)value; break;
				case 3: this.MaxY = (int)value; break;
			}
					}

        // IRecordNumberAccessor
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: this.MinX = (int)value; break;
                case 1: this.MinY = (int)value; break;
                case 2: this.MaxX = (int)value; break;
                case 3: this.MaxY = (int)value; break;
            }
                    }
    }
}
