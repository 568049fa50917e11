/*
 * Describes a building requirement as a building master id plus a minimum grade, and checks it
 * against a building repository. MasterId and Grade map to record indices 0 and 1 in Get, Set and
 * the registration.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
	public class ConditionBuilding : IRecordAccessor, IDependent<MasterRepository> {
		protected MasterRepository _masters;

		public bool IsEnough(BuildingRepository repository) {
			var outlines = repository.GetBuildings(MasterId);
			// True when at least one building of that master has reached the grade. With Grade 3,
			// buildings at grades 1 and 4 pass, and no buildings at all gives false.
			return outlines.Any(outline => outline.Grade >= Grade);
		}

		public int MasterId {
			get;
			set;
		}
		public int Grade {
			get;
			set;
		}
		public ConditionBuilding() { }
		public ConditionBuilding(int masterId, int grade) {
			MasterId = masterId;
			Grade = grade;
		}
		public ConditionBuilding(ConditionBuilding x) : this(x.MasterId, x.Grade) {
		}
		static ConditionBuilding() {
			TypeRepository.Register(typeof(ConditionBuilding), new ComplexTypeInfo(typeof(ConditionBuilding), new[]{new RecordFieldInfo(typeof(int), "master_id", 0),new RecordFieldInfo(typeof(int), "grade", 1)}, -686708767, New, null));
		}

		private static ConditionBuilding New() {
			return new ConditionBuilding();
		}

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.MasterId;
				case 1: return this.Grade;
			} 
			return null;
		}
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.MasterId = (int)value; break;
				case 1: this.Grade = (int)value; break;
			} 
		}
	
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
		}

		/// <summary>
		/// Reads through _masters, so SetRepository must have run first.
		/// </summary>
		public BuildingMaster BuildingMaster { get { return _masters.GetBuilding(MasterId); } }
	}
}
