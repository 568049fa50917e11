/*
 * Carries an array of LoginBonusMaster records as a reflectively accessible record. The static
 * constructor registers field index 0 under the name "masters", and Get and Set switch on that
 * same index. Construction deep-clones the input, and SetRepository stores a MasterRepository and
 * passes it down to the array's elements.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetLoginBonusMastersResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public LoginBonusMaster[] Masters{ get; set;}

		public GetLoginBonusMastersResponse () {}
		/// <summary>
		/// Each element is deep-cloned into a fresh array, so later changes to the caller's items
		/// don't reach this response. A null sequence leaves Masters null.
		/// </summary>
		public GetLoginBonusMastersResponse (System.Collections.Generic.IEnumerable<LoginBonusMaster> masters)
		{
			if (masters != null)
			Masters = masters.Select (a => a.DeepClone ()).ToArray ();
		}
		public GetLoginBonusMastersResponse (GetLoginBonusMastersResponse x)
		: this (x.Masters)
		{}

		static GetLoginBonusMastersResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetLoginBonusMastersResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetLoginBonusMastersResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(LoginBonusMaster[]), "masters", 0),
				},
				689098114,
				New,
				null
			));
		}
		static GetLoginBonusMastersResponse New ()
		{
			return new GetLoginBonusMastersResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Masters;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Masters = (LoginBonusMaster[])value; break;
			}
		}
		/// <summary>
		/// Only the array held at call time receives the repository. An array assigned later
		/// through Masters or Set must be wired by calling this again.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Masters != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Masters, repository);
		}
	}
}
