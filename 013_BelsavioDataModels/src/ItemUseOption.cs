/*
 * Pins each ItemUseOption subclass to one ItemUseOptionType through a constant Discriminator, so
 * code holding the base type can branch on that value. The constructors, TypeRepository
 * registration and indexed accessors sit in each subclass's other partial declaration. Every
 * partial declaration of a class must name the same base class as here.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionJob : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		/// <summary>
		/// Discriminator is not one of the indexed record fields read or written by Get, Set,
		/// GetNumber or SetNumber; it comes only from the concrete type.
		/// </summary>
		public override ItemUseOptionType Discriminator => ItemUseOptionType.Job;
		
		
		
	}

	public partial class ItemUseOptionNone : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public override ItemUseOptionType Discriminator => ItemUseOptionType.None;
		
		
		
	}

	public partial class ItemUseOptionPlatformInfo : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public override ItemUseOptionType Discriminator => ItemUseOptionType.PlatformInfo;
		
		
		
	}

	public partial class ItemUseOptionPosition : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public override ItemUseOptionType Discriminator => ItemUseOptionType.Position;
		
		
		
	}

	public partial class ItemUseOptionRemoveEnhancer : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public override ItemUseOptionType Discriminator => ItemUseOptionType.RemoveEnhancer;
		
		
		
	}

	public partial class ItemUseOptionUserRename : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public override ItemUseOptionType Discriminator => ItemUseOptionType.UserRename;
		
		
		
	}

	public partial class ItemUseOptionValiant : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public override ItemUseOptionType Discriminator => ItemUseOptionType.Valiant;
		/// <summary>
		/// ValiantId is declared here and is what ItemUseOptionValiant's constructor and accessors
		/// read and write at index 1.
		/// </summary>
		public int ValiantId { get; set; }
		
	}
}
