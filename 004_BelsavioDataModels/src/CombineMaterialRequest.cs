/*
 * Request for combining a material, holding one Material with index-based access for the generic
 * record layer. The static constructor registers the material field at index 0, which Get and Set
 * also use. Only a master repository is accepted, and it is passed on to the material.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 素材の凸
	/// </summary>
	public class CombineMaterialRequest : IRecordAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// 凸する素材
		/// </summary>
		public Material Material { get; set; }

		public CombineMaterialRequest()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineMaterialRequest"/> class.
		/// </summary>
		/// <param name="material">凸する素材</param>
		public CombineMaterialRequest(Material material)
		{
			// A null material leaves the property null; otherwise the DeepClone result is stored.
			if (material != null) this.Material = material.DeepClone();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineMaterialRequest"/> class.
		/// </summary>
		public CombineMaterialRequest(CombineMaterialRequest x)
			: this(x.Material)
		{
		}

		static CombineMaterialRequest()
		{
			TypeRepository.Register(typeof(CombineMaterialRequest), new ComplexTypeInfo(typeof(CombineMaterialRequest), new[] { new RecordFieldInfo(typeof(Material), "material", 0) }, 1456293778, New, null));
		}

		private static CombineMaterialRequest New() => new CombineMaterialRequest();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Material;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// value must be a Material or null, or the cast throws InvalidCastException; other
				// indices are ignored.
				case 0: this.Material = (Material)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.Material != null) this.Material.SetRepository(repository);
		}
	}
}
