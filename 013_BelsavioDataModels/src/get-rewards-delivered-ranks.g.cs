#pragma warning disable 1591, 3008, 3009
#region Generated file




namespace Belsavio.DataModels
{
    public partial struct GetRewardDeliveredRanksResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public int[] Ranks { get; set; }

		public GetRewardDeliveredRanksResponse(
			int[] ranks)
		{
			this.Ranks = ranks;
		}

		static GetRewardDeliveredRanksResponse()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRewardDeliveredRanksResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRewardDeliveredRanksResponse), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int[]), "ranks", 0, false),
			}, 1513154450, () => default(GetRewardDeliveredRanksResponse), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.Ranks;
				default: return null;
			}
		}

		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				default: return default(global::GeneratedCommon.Serialization.Number);
			}
		}

		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: this.Ranks = (int[])value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
			}
		}
	}
}
#endregion Generated file
#pragma warning restore 1591, 3008, 3009
