/*
 * Copies an EffectiveTitleMaster's name, image id and description into three change-notifying
 * properties when constructed. The properties share one NotifyRecord field, as in the other dialog
 * models, and nothing here reads the master again afterwards.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Common.Profile
{
	public class ProfileEffectiveTitleDetailDialogModel : BindableBase
	{
		/// <summary>
		/// Backing fields passed by ref to SetProperty from each setter.
		/// </summary>
		struct NotifyRecord
		{
			public string Title;
			public int ImageId;
			public string Description;
		}
		NotifyRecord _value;

		static readonly System.ComponentModel.PropertyChangedEventArgs TitleProperty = new System.ComponentModel.PropertyChangedEventArgs("Title");
		public string Title
		{
			get { return _value.Title; }
			set { SetProperty(ref _value.Title, value, TitleProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs ImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("ImageId");
		public int ImageId
		{
			get { return _value.ImageId; }
			set { SetProperty(ref _value.ImageId, value, ImageIdProperty); }
		}

		static readonly System.ComponentModel.PropertyChangedEventArgs DescriptionProperty = new System.ComponentModel.PropertyChangedEventArgs("Description");
		public string Description
		{
			get { return _value.Description; }
			set { SetProperty(ref _value.Description, value, DescriptionProperty); }
		}

		/// <summary>
		/// Master must be non-null; its values are copied once, so later changes to the master are
		/// not shown.
		/// </summary>
		public ProfileEffectiveTitleDetailDialogModel(EffectiveTitleMaster master)
		{
			Title = master.Name;
			ImageId = master.ImageId;
			Description = master.Description;
		}

		/// <summary>
		/// The dialog shows the title alone: the holder and the power are not read.
		/// </summary>
		public ProfileEffectiveTitleDetailDialogModel(EffectiveTitleMaster master, User.Outline holder, string power)
			: this(master)
		{
		}
	}
}
