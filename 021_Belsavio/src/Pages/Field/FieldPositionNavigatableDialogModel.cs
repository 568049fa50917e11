/*
 * Holds a name and a GlobalPosition as bindable properties. Each setter writes into one private
 * NotifyRecord struct through SetProperty and passes a cached PropertyChangedEventArgs, so every
 * notification for a property reuses one args instance. The constructor sets both values through
 * those setters.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
	public class FieldPositionNavigatableDialogModel : BindableBase
	{
		public FieldPositionNavigatableDialogModel(string name, GlobalPosition globalPosition)
		{
			Name = name;
			GlobalPosition = globalPosition;
		}

		#region Properties

		#region Name

		static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty
			= new System.ComponentModel.PropertyChangedEventArgs("Name");

		public string Name
		{
			get { return _value.Name; }
			set { SetProperty(ref _value.Name, value, NameProperty); }
		}

		#endregion

		#region GlobalPosition

		static readonly System.ComponentModel.PropertyChangedEventArgs GlobalPositionProperty
            = new System.ComponentModel.PropertyChangedEventArgs("GlobalPosition");

        public GlobalPosition GlobalPosition
		{
			get { return _value.GlobalPosition; }
			set { SetProperty(ref _value.GlobalPosition, value, GlobalPositionProperty); }
		}

		#endregion

		#endregion

		#region NotifyPropertyChanged

		/// <summary>
		/// All backing values live in this single struct field, and SetProperty writes into its
		/// members by reference.
		/// </summary>
		private NotifyRecord _value;

		private struct NotifyRecord
		{
			public string Name;
			public GlobalPosition GlobalPosition;
		}

		#endregion
	}
}
