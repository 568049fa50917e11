/*
 * Holds an editable copy of the player's alliance profile for binding and pushes edits to the
 * group model. The constructor copies the authority type and the alliance detail fields into one
 * private struct, and each property reads and writes its own field of that struct, raising change
 * notification through SetProperty. Each Update method forwards its value to the group model's
 * matching update call and, through the callback handed to OnSuccess, copies the value into the
 * bound property, so the displayed profile follows the requests made through this class.
 */
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;


namespace Belsavio.Pages.Alliance
{
	public class AllianceProfileEditingPageModel : BindableBase
	{
		/// <summary>
		/// GroupModel must be assigned first, because SetLanguageLabel below reads it; both the
		/// Player and MyAllianceDetail items are dereferenced here, so they must be loaded before
		/// construction.
		/// </summary>
		public AllianceProfileEditingPageModel(AllianceGroupModel groupModel)
		{
			GroupModel = groupModel;
			AuthorityType = GroupModel.Player.Item.AllianceAuthorityType;

			var detail = GroupModel.MyAllianceDetail.Item;
			MemorialTitle = detail.Outline.MemorialTitle;
			SymbolImageId = detail.Outline.IconImageId;
			Tag = detail.Tag;
			Name = detail.Name;
			Description = detail.Description;

			SetLanguageLabel(detail.Outline.LanguageCode);
		}

		/// <summary>
		/// All bindable values live in this one struct, and SetProperty gets a ref to a field
		/// inside it; that works because _value is a field, not a property.
		/// </summary>
		private struct NotifyRecord
		{
			public AllianceAuthorityType AuthorityType;
			public MemorialTitleOutline MemorialTitle;
			public int SymbolImageId;
			public string Tag;
			public string Name;
			public string Description;
			public string LanguageLabel;
		}


		private NotifyRecord _value;

		/// <summary>
		/// Static, so every instance and every raise reuses the same args object rather than
		/// allocating one per change.
		/// </summary>
		private static readonly System.ComponentModel.PropertyChangedEventArgs AuthorityTypeProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(AuthorityType));
		public AllianceAuthorityType AuthorityType
		{
			get => _value.AuthorityType;
			set => SetProperty(ref _value.AuthorityType, value, AuthorityTypeProperty);
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs MemorialTitleProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(MemorialTitle));
		public MemorialTitleOutline MemorialTitle
		{
			get => _value.MemorialTitle;
			set => SetProperty(ref _value.MemorialTitle, value, MemorialTitleProperty);
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs SymbolImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(SymbolImageId));
		public int SymbolImageId
		{
			get => _value.SymbolImageId;
			set => SetProperty(ref _value.SymbolImageId, value, SymbolImageIdProperty);
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs TagProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(Tag));
		public string Tag
		{
			get => _value.Tag;
			set => SetProperty(ref _value.Tag, value, TagProperty);
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(Name));
		public string Name
		{
			get => _value.Name;
			set => SetProperty(ref _value.Name, value, NameProperty);
		}

		private static readonly System.ComponentModel.PropertyChangedEventArgs DescriptionProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(Description));
		public string Description
		{
			get => _value.Description;
			set => SetProperty(ref _value.Description, value, DescriptionProperty);
		}
		
		private static readonly System.ComponentModel.PropertyChangedEventArgs LanguageLabelProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(LanguageLabel));
		public string LanguageLabel
		{
			get => _value.LanguageLabel;
			set => SetProperty(ref _value.LanguageLabel, value, LanguageLabelProperty);
		}

		private AllianceGroupModel GroupModel { get; set; }
		
		/// <summary>
		/// Read from the group model on every access rather than cached, so it can differ from
		/// LanguageLabel, which changes only through SetLanguageLabel.
		/// </summary>
		public string LanguageCode => GroupModel.MyAllianceDetail.Item.Outline.LanguageCode;

		/// <summary>
		/// The label shown is the group model's text for the code, not the code itself.
		/// </summary>
		private void SetLanguageLabel(string languageCode)
		{
			LanguageLabel = GroupModel.GetLanguageLabel(languageCode);
		}

		public Task UpdateAllianceNameAsync(string name)
		{
			return GroupModel.UpdateAllianceNameAsync(name).OnSuccess(() => Name = name);
		}
		
		public Task UpdateAllianceTagAsync(string tag)
		{
			return GroupModel.UpdateAllianceTagAsync(tag).OnSuccess(() => Tag = tag);
		}
		
		public Task UpdateAllianceDescriptionAsync(string description)
		{
			return GroupModel.UpdateAllianceDescriptionAsync(description).OnSuccess(() => Description = description);
		}

		public Task UpdateAllianceLanguageAsync(string languageCode)
		{
			// The label is recomputed from the requested code in the callback rather than from
			// LanguageCode.
			return GroupModel.UpdateAllianceLanguageAsync(languageCode).OnSuccess(() => SetLanguageLabel(languageCode));
		}
	}
}
