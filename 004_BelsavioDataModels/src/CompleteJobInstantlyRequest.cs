using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ジョブの即時完了要求
	/// </summary>
	public class CompleteJobInstantlyRequest : IRecordAccessor
	{
		/// <summary>
		/// 即時完了するジョブのId
		/// </summary>
		public int Id { get; set; }

		public CompleteJobInstantlyRequest()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CompleteJobInstantlyRequest"/> class.
		/// </summary>
		/// <param name="id">即時完了するジョブのId</param>
		public CompleteJobInstantlyRequest(int id)
		{
			this.Id = id;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CompleteJobInstantlyRequest"/> class.
		/// </summary>
		public CompleteJobInstantlyRequest(CompleteJobInstantlyRequest x)
			: this(x.Id)
		{
		}

		static CompleteJobInstantlyRequest()
		{
			// Id is registered as field 0 under the wire name "id"; the Get and Set switches must
			// use the same index.
			TypeRepository.Register(typeof(CompleteJobInstantlyRequest), new ComplexTypeInfo(typeof(CompleteJobInstantlyRequest), new[] { new RecordFieldInfo(typeof(int), "id", 0) }, 977892233, New, null));
		}

		private static CompleteJobInstantlyRequest New() => new CompleteJobInstantlyRequest();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				// The int is boxed on read, and Set unboxes it with a direct cast, so a null or
				// non-int value throws.
				case 0: return this.Id;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Unknown indexes are ignored; there is no repository here because the request
				// holds only a plain ID.
				case 0: this.Id = (int)value; break;
			}
		}
	}
}
