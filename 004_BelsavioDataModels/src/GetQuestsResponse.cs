/*
 * Carries an array of Quest records, registered with TypeRepository as field "quests" at index 0
 * and accessed by Get and Set through that index. The constructor deep-clones each quest.
 * SetRepository keeps a MasterRepository and passes it to the quests array when one is present.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetQuestsResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public Quest[] Quests{ get; set;}

		public GetQuestsResponse () {}
		public GetQuestsResponse (System.Collections.Generic.IEnumerable<Quest> quests)
		{
			if (quests != null)
			Quests = quests.Select (a => a.DeepClone ()).ToArray ();
		}
		public GetQuestsResponse (GetQuestsResponse x)
		: this (x.Quests)
		{}

		static GetQuestsResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetQuestsResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetQuestsResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Quest[]), "quests", 0),
				},
				438310998,
				New,
				null
			));
		}
		static GetQuestsResponse New ()
		{
			return new GetQuestsResponse ();
		}
		/// <summary>
		/// Index 0 returns the live array, not a copy, so changes made through it affect this
		/// response.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Quests;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Quests = (Quest[])value; break;
			}
		}
		/// <summary>
		/// Repeated calls replace the stored repository and forward the new one again.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Quests != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Quests, repository);
		}
	}
}
