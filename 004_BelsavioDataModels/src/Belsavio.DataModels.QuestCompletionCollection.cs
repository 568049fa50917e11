/*
 * Models a Collection-kind quest completion condition that holds an optional resource type and an
 * amount, and exposes both by index through IRecordAccessor. The static constructor registers the
 * type with TypeRepository, listing the two fields with indexes 0 and 1 and the parameterless
 * factory New. Code working from that registration can create an empty instance and then fill it
 * through Set. Get and Set use the same index mapping as the field list.
 */
namespace Belsavio.DataModels
{
	public class QuestCompletionCollection
		: global::Belsavio.DataModels.QuestCompletion
		, global::GeneratedCommon.Reflection.IRecordAccessor
	{
		/// <summary>レコードタイプを表します。</summary>
		public override global::Belsavio.DataModels.QuestCompletionType Discriminator => global::Belsavio.DataModels.QuestCompletionType.Collection;

		/// <summary>要求アイテムの種類</summary>
		public global::Belsavio.DataModels.ResourceType? ResourceType { get; set; }

		/// <summary>納品アイテムの数</summary>
		public int ResourceValue { get; set; }

		/// <summary>新しいインスタンスを初期化します。</summary>
		public QuestCompletionCollection() : base()
		{
		}

		/// <summary>新しいインスタンスを初期化します。</summary>
		public QuestCompletionCollection
		(
			global::Belsavio.DataModels.ResourceType? resourceType,
			int resourceValue
		)
			: base()
		{
			this.ResourceType = resourceType;
			this.ResourceValue = resourceValue;
		}

		/// <summary>新しいインスタンスを初期化します。</summary>
		public QuestCompletionCollection(global::Belsavio.DataModels.QuestCompletionCollection x) : this(x.ResourceType, x.ResourceValue)
		{
		}

		///<summary>type initializer</summary>
		static QuestCompletionCollection()
		{
			// Runs once, before the type is first used. Each field index here must match a case in
			// Get and Set. Reordering the list without updating the switches would route values to
			// the wrong property.
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.QuestCompletionCollection), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(
				typeof(global::Belsavio.DataModels.QuestCompletionCollection),
				new global::System.Collections.Generic.List<global::GeneratedCommon.Reflection.RecordFieldInfo>()
				{
					new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ResourceType?), "resource_type", 0),
					new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "resource_value", 1),
				},
				-1998667223,
				New,
				11,
				null
			));
		}

		/// <summary>新しいインスタンスを生成します。</summary>
		static global::Belsavio.DataModels.QuestCompletionCollection New()
		{
			return new global::Belsavio.DataModels.QuestCompletionCollection();
		}

		/// <summary>
		/// Index 0 returns the nullable ResourceType boxed, so an unset type comes back as null. An
		/// unknown index also returns null, so a null result alone does not show whether the index
		/// was valid.
		/// </summary>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.ResourceType;
				case 1:
					return this.ResourceValue;
				default:
					return null;
			}
		}

		/// <summary>
		/// An unknown index is ignored silently. Unboxing null or a value of another type into the
		/// int field at index 1 throws. A null value at index 0 clears ResourceType.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.ResourceType = (global::Belsavio.DataModels.ResourceType?)value;
					break;
				case 1:
					this.ResourceValue = (int)value;
					break;
			}
		}
	}
}
