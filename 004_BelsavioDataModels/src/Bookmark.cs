/*
 * Stores a named map bookmark with an integer id, a type and a global position, registered at
 * indices 0 to 3 for index-based access. The position passes through DeepClone in the field
 * constructor, while the other members are assigned directly. The inventory identity is the Id
 * property.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class Bookmark :  GeneratedCommon.Reflection.IRecordAccessor, WelneLio.Inventories.IIdentifiable
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public BookmarkType Type { get; set; }
		public GlobalPosition Position { get; set; }
		public Bookmark()
		{
		}
		public Bookmark(int id, string name, Belsavio.DataModels.BookmarkType type, Belsavio.DataModels.GlobalPosition position)
		{
			this.Id = id;
			// Name keeps the same string reference; strings are immutable, so sharing it with the
			// caller cannot change this bookmark.
			this.Name = name;
			this.Type = type;
			if (position != null) this.Position = (Belsavio.DataModels.GlobalPosition)position.DeepClone();
		}
		public Bookmark(Bookmark x)
			: this(x.Id, x.Name, x.Type, x.Position)
		{
		}
		static Bookmark()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(Bookmark),
					new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Bookmark), new[]
					{
						new RecordFieldInfo (typeof(int), "id", 0),
						new RecordFieldInfo (typeof(string), "name", 1),
						new RecordFieldInfo (typeof(Belsavio.DataModels.BookmarkType), "type", 2),
						new RecordFieldInfo (typeof(Belsavio.DataModels.GlobalPosition), "position", 3)
						}, -2106340725, 
					New, 
					null
					)
				);
		}
		private static Bookmark New()
		{
			return new Bookmark();
		}
		#region IRecordAccessor メンバ

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.Name;
				case 2: return this.Type;
				case 3: return this.Position;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					Name = (string)value;
					break;
				case 2:
					Type = (Belsavio.DataModels.BookmarkType)value;
					break;
				case 3:
					Position = (Belsavio.DataModels.GlobalPosition)value;
					break;
			}
		}

		#endregion

		/// <summary>
		/// This returns the stored Id, so bookmarks of the same type stay distinct as long as their
		/// ids differ. Bookmarks built with the parameterless constructor and never given an Id all
		/// report the identity of 0.
		/// </summary>
		Identity WelneLio.Inventories.IIdentifiable.Id
		{
			get { return Id; }
		}
	}
}
