/*
 * Master record for a terrain cell, holding a vertex flag, a type id, a name and an optional
 * occupancy flag. The static constructor registers the four fields with TypeRepository under fixed
 * names and indices. The IRecordAccessor methods read and write the fields by those same indices.
 * Code packs Vertex and TypeId into a TerrainCode and unpacks it again.
 */
using UniModule.UnityTools;
using GeneratedCommon.Reflection;
using UniRx;
using Belsavio;
using GeneratedCommon;
using WelneLio.Commands.Exceptions;
using MinimumBridge.System;
using System.Threading.Tasks.Triggers;
using Bridge;
using MinimumBridge.System.Runtime;

namespace Belsavio.DataModels
{
	#region CellMaster
	public class CellMaster : IRecordAccessor
	{
		public bool Vertex { get; set; }
		public int TypeId { get; set; }
		public string Name { get; set; }
		public bool? CanOccupy { get; set; }

		public CellMaster()
		{ }

		public CellMaster(bool vertex, int typeId, string name, bool? canOccupy)
		{
			Vertex = vertex;
			TypeId = typeId;
			Name = name;
			CanOccupy = canOccupy;
		}

		public CellMaster(CellMaster x)
			: this(x.Vertex, x.TypeId, x.Name, x.CanOccupy)
		{}

		static CellMaster()
		{
			// Indices 0 to 3 here must match the case labels in Get and Set, or values land in the
			// wrong property.
			TypeRepository.Register(typeof(CellMaster), new ComplexTypeInfo(typeof(CellMaster), new RecordFieldInfo[] { new RecordFieldInfo(typeof(bool), "vertex", 0), new RecordFieldInfo(typeof(int), "type_id", 1), new RecordFieldInfo(typeof(string), "name", 2), new RecordFieldInfo(typeof(bool?), "can_occupy", 3) }, 578244635, New, null));
		}
		
		static CellMaster New()
		{
			return new CellMaster();
		}



		/// <summary>
		/// An index outside 0 to 3 returns null instead of throwing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Vertex;
				case 1: return TypeId;
				case 2: return Name;
				case 3: return CanOccupy;
			}
			return null;
		}

		/// <summary>
		/// Cases 0 and 1 unbox, so a null value throws NullReferenceException and a boxed value of
		/// another type throws InvalidCastException. Case 3 accepts null. Unknown indices are
		/// ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			case 0:
					Vertex = (bool)value;
				break;
			case 1:
					TypeId = (int)value;
				break;
			case 2:
					Name = (string)value;
				break;
			case 3:
					CanOccupy = (bool?)value;
				break;
			}
		}

		/// <summary>
		/// Reading builds a new TerrainCode from the two fields. Writing changes only Vertex and
		/// TypeId, so Name and CanOccupy stay as they were.
		/// </summary>
		public TerrainCode Code
		{
			get
			{
				return new TerrainCode(Vertex, TypeId);
			}

			set
			{
				Vertex = value.IsVertex;
				TypeId = value.TypeId;
			}
		}
	}
	#endregion
}
