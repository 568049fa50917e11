/*
 * Wraps one CraftEquipmentInfo as a bindable row for the craft equipment selection list. The
 * constructor fills every property once, partly straight from the info and partly from a
 * SmithyEquipmentModel built in Quantity display mode. The notifying values sit in a single
 * NotifyRecord struct, and each setter passes a ref to its field to SetProperty together with a
 * cached event-args instance. The extension class maps a sequence of infos to rows lazily.
 */
using System.Collections.Generic;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using Belsavio.Common.Thumbnail;
using GeneratedCommon.Data;
using Belsavio.Common;

namespace Belsavio.Pages.Smithy
{
	public class SmithyCraftEquipmentSelectionContentModel : BindableBase
	{
        public SmithyCraftEquipmentSelectionContentModel(CraftEquipmentInfo info)
		{
			Equipment = info.CraftedEquipment;
            Info = info;
			// The thumbnail uses status None and a disabled color transition, so it renders
			// without an equipment status state.
			Thumbnail = new EquipmentContentModel(Equipment, Belsavio.DataModels.Equipment.EquipmentStatus.None)
			{
				ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled,
			};
			Name = Equipment.Name;
			RequiredLevel = Equipment.RequiredLevel;

			// The helper model supplies BaseAbilities and ItemSufficiencies. EquipmentSufficiency
			// and IsGalleryQuestCompleted are read directly from the info instead.
			_smithyEquipmentModel = new SmithyEquipmentModel(info, QuantityDisplayMode.Quantity);

			IsGalleryQuestCompleted = info.IsGalleryQuestCompleted;
			BaseAbilities = _smithyEquipmentModel.BaseAbilities;
			EquipmentSufficiency = info.EquipmentSufficiency;
			ItemSufficiencies = _smithyEquipmentModel.ItemSufficiencies;
		}

		SmithyEquipmentModel _smithyEquipmentModel;

		/// <summary>
		/// One event-args instance per property is shared by every row, so setters allocate
		/// nothing. Each name string must match its property name exactly for bindings to react.
		/// </summary>
		static readonly System.ComponentModel.PropertyChangedEventArgs InfoProperty = new System.ComponentModel.PropertyChangedEventArgs("Info");
		static readonly System.ComponentModel.PropertyChangedEventArgs ThumbnailProperty = new System.ComponentModel.PropertyChangedEventArgs("Thumbnail");
		static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty = new System.ComponentModel.PropertyChangedEventArgs("Name");
		static readonly System.ComponentModel.PropertyChangedEventArgs RequiredLevelProperty = new System.ComponentModel.PropertyChangedEventArgs("RequiredLevel");
		static readonly System.ComponentModel.PropertyChangedEventArgs BaseAbilitiesProperty = new System.ComponentModel.PropertyChangedEventArgs("BaseAbilities");
		static readonly System.ComponentModel.PropertyChangedEventArgs EquipmentSufficiencyProperty = new System.ComponentModel.PropertyChangedEventArgs("EquipmentSufficiency");
		static readonly System.ComponentModel.PropertyChangedEventArgs ItemSufficienciesProperty = new System.ComponentModel.PropertyChangedEventArgs("ItemSufficiencies");
		static readonly System.ComponentModel.PropertyChangedEventArgs IsGalleryQuestCompletedProperty = new System.ComponentModel.PropertyChangedEventArgs("IsGalleryQuestCompleted");

		/// <summary>
		/// These are the backing fields for the notifying properties. _value is a mutable struct
		/// field, so ref _value.X lets SetProperty compare and overwrite that field in place.
		/// </summary>
		struct NotifyRecord
		{
			public CraftEquipmentInfo Info;
			public EquipmentContentModel Thumbnail;
			public string Name;
			public int RequiredLevel;
			public IEnumerable<AbilityContentModel> BaseAbilities;
			public IItemSufficiency<Belsavio.DataModels.Equipment> EquipmentSufficiency;
			public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies;
            public bool IsGalleryQuestCompleted;
		}
        NotifyRecord _value;

		public CraftEquipmentInfo Info { get { return _value.Info; } set { SetProperty(ref _value.Info, value, InfoProperty); } }
		public EquipmentContentModel Thumbnail { get { return _value.Thumbnail; } set { SetProperty(ref _value.Thumbnail, value, ThumbnailProperty); } }
		public string Name { get { return _value.Name; } set { SetProperty(ref _value.Name, value, NameProperty); } }
		public int RequiredLevel { get { return _value.RequiredLevel; } set { SetProperty(ref _value.RequiredLevel, value, RequiredLevelProperty); } }
		public IEnumerable<AbilityContentModel> BaseAbilities { get { return _value.BaseAbilities; } set { SetProperty(ref _value.BaseAbilities, value, BaseAbilitiesProperty); } }
		public IItemSufficiency<Belsavio.DataModels.Equipment> EquipmentSufficiency { get { return _value.EquipmentSufficiency; } set { SetProperty(ref _value.EquipmentSufficiency, value, EquipmentSufficiencyProperty); } }
		public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies { get { return _value.ItemSufficiencies; } set { SetProperty(ref _value.ItemSufficiencies, value, ItemSufficienciesProperty); } }
		public bool IsGalleryQuestCompleted { get { return _value.IsGalleryQuestCompleted; } set { SetProperty(ref _value.IsGalleryQuestCompleted, value, IsGalleryQuestCompletedProperty); } }
		/// <summary>
		/// Equipment is a plain auto-property and raises no change notification.
		/// </summary>
		public Belsavio.DataModels.Equipment Equipment { get; private set; }
	}

	public static class SmithyCraftEquipmentSelectionContentModelExtensions
	{
		/// <summary>
		/// This is an iterator, so nothing is built until the result is enumerated, and each
		/// enumeration creates new row objects. The page model calls ToArray to keep a single set.
		/// </summary>
		public static IEnumerable<SmithyCraftEquipmentSelectionContentModel> ToEquipmentSelectionContentModels(this IEnumerable<CraftEquipmentInfo> info)
		{
			foreach (var i in info)
			{
				yield return new SmithyCraftEquipmentSelectionContentModel(i);
			}
		}
	}

}
