/*
 * Master data row for one valiant level, holding the experience requirement, skill point and
 * ability values and a dark crystal potential. It is registered with the reflection layer so it
 * can be built and filled by field index.
 */
#pragma warning disable 1591

namespace Belsavio.DataModels
{
	using System.Collections.Generic;
	using System.Linq;
	using GeneratedCommon.Reflection;
	
	public  partial class ValiantLevelMaster :  ILevelIndex , GeneratedCommon.Reflection.IRecordAccessor
	{
		public long? RequiredExp
		{
			get;
			set;
		}
		public IndexedValue[] SkillPoints
		{
			get;
			set;
		}
		public AbilityIndexedValue[] Abilities
		{
			get;
			set;
		}
		public int DarkCrystalPotential
		{
			get;
			set;
		}
		
		public ValiantLevelMaster()
		{
		}
		
		/// <summary>
		/// Arrays are rebuilt from deep clones of each element, so the row never shares elements
		/// with its source; a null sequence leaves the property null.
		/// </summary>
		public ValiantLevelMaster(long? requiredExp, IEnumerable<IndexedValue> skillPoints, IEnumerable<AbilityIndexedValue> abilities, int darkCrystalPotential)
		{
			this.RequiredExp = requiredExp;
			if (skillPoints != null) this.SkillPoints = skillPoints.Select(a => a.DeepClone()).ToArray();
			if (abilities != null) this.Abilities = abilities.Select(a => a.DeepClone()).ToArray();
			this.DarkCrystalPotential = darkCrystalPotential;
		}
		
		/// <summary>
		/// Goes through the main constructor, so the copy gets its own cloned arrays.
		/// </summary>
		public ValiantLevelMaster(ValiantLevelMaster x) : this(x.RequiredExp, x.SkillPoints, x.Abilities, x.DarkCrystalPotential)
		{
		}
		
		static ValiantLevelMaster()
		{
			// Indices 0 to 3 here follow the same order as the Get and Set cases.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(ValiantLevelMaster),new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(ValiantLevelMaster), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof( long? ), "required_exp", 0), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(IndexedValue[]), "skill_points", 1), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 2), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "dark_crystal_potential", 3)}, -285561125, New, null));
		}
		
		private static ValiantLevelMaster New() => new ValiantLevelMaster();
		
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.RequiredExp;
				case 1: return this.SkillPoints;
				case 2: return this.Abilities;
				case 3: return this.DarkCrystalPotential;
			}
			return null;
		}

		/// <summary>
		/// Unknown indices are ignored; a null value for index 3 or a mismatched type makes the
		/// cast throw.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.RequiredExp = (long? )value; break;
				case 1: this.SkillPoints = (IndexedValue[])value; break;
				case 2: this.Abilities = (AbilityIndexedValue[])value; break;
				case 3: this.DarkCrystalPotential = (int)value; break;
			}
		}	}
}
#pragma warning restore 1591
