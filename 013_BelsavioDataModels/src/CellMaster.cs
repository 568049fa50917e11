/*
 * Holds one terrain cell master record with four fields: a vertex flag, a type id, a name and an
 * optional occupancy flag. The static constructor registers the fields' names and positions 0–3
 * with TypeRepository. The index-based Get/Set and GetNumber/SetNumber methods read and write the
 * fields by those same positions. Code packs Vertex and TypeId into a TerrainCode and unpacks it
 * again.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class CellMaster : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Code is rebuilt from Vertex and TypeId on every read, so a vertex type id above 7 keeps
		/// only its low three bits: Vertex true with TypeId 9 gives code 0x90, and the code reads
		/// back TypeId 1.
		/// </summary>
		public TerrainCode Code
		{
			get
			{
				return new TerrainCode(Vertex, TypeId);
			}
			set
			{
				this.Vertex = value.IsVertex;
				this.TypeId = value.TypeId;
			}
		}

		public bool Vertex { get; set; }

		public int TypeId { get; set; }

		public string Name { get; set; }

		public bool? CanOccupy { get; set; }

		public CellMaster()
		{

		}
		public CellMaster(bool vertex, int typeId, string name, bool? canOccupy)
		{
			this.Vertex = vertex;
			this.TypeId = typeId;
			this.Name = name;
			this.CanOccupy = canOccupy;
		}

		static CellMaster()
		{
			// The positions given here must match the case labels in the four accessor methods
			// below.
			TypeRepository.Register(typeof(CellMaster), new ComplexTypeInfo(typeof(CellMaster), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(bool), "vertex", 0, true),
				new RecordFieldInfo(typeof(int), "type_id", 1, true),
				new RecordFieldInfo(typeof(string), "name", 2, false),
				new RecordFieldInfo(typeof(bool?), "can_occupy", 3, true)
			}, -1726793330, () => new CellMaster(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Vertex;
				case 1: return this.TypeId;
				case 2: return this.Name;
				case 3: return this.CanOccupy;
				default: return null;
			}
		}

		/// <summary>
		/// Name (index 2) has no numeric form, so it falls to default(Number), as does any unknown
		/// index.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return this.Vertex;
				case 1: return this.TypeId;
				case 3: return this.CanOccupy;
				default: return default(Number);
			}
		}

		/// <summary>
		/// Values are unboxed directly, so each must already have the field's exact type. A null
		/// for index 0 or 1 throws, and an unknown index is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Vertex = (bool)value; break;
				case 1: this.TypeId = (int)value; break;
				case 2: this.Name = (string)value; break;
				case 3: this.CanOccupy = (bool?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: this.Vertex = value; break;
				case 1: this.TypeId = value; break;
				case 3: this.CanOccupy = (bool?)value; break;
			}
		}
	}
}
