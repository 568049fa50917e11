/*
 * Wraps one PlayerConfig as a record registered with TypeRepository at index 0 under "config". The
 * constructor stores a deep clone and the copy constructor routes through it, so copies don't
 * share the config object.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetPlayerConfigResponse : GeneratedCommon.Reflection.IRecordAccessor
	{

		public PlayerConfig Config{ get; set;}

		public GetPlayerConfigResponse () {}
		public GetPlayerConfigResponse (PlayerConfig config)
		{
			if (config != null)
			Config = config.DeepClone ();
		}
		public GetPlayerConfigResponse (GetPlayerConfigResponse x)
		: this (x.Config)
		{}

		static GetPlayerConfigResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetPlayerConfigResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetPlayerConfigResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(PlayerConfig), "config", 0),
				},
				1095447829,
				New,
				null
			));
		}
		static GetPlayerConfigResponse New ()
		{
			return new GetPlayerConfigResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Config;
			}
			return null;
		}

		/// <summary>
		/// Stores value by reference. A value that isn't a PlayerConfig throws
		/// InvalidCastException, and any index but 0 does nothing.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Config = (PlayerConfig)value; break;
			}
		}
	}
}
