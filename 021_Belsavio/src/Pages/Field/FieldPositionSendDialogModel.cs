/*
 * Supplies the send dialog with a localized title, a localized description and a default chat
 * message built from a position and a name. Its three string properties share one NotifyRecord
 * backing struct and raise changes with cached args. This lets FieldPositionSendDialog refresh
 * each widget by property name.
 */
using GeneratedCommon.Data;
using I2.Loc;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
	public class FieldPositionSendDialogModel : BindableBase
	{
		public FieldPositionSendDialogModel(string name, GlobalPosition globalPosition)
		{
			Title = ScriptLocalization.TermDefinition_FieldPositionSendDialogModel.ShareCoordinateInChat;
            Description = ScriptLocalization.TermDefinition_FieldPositionSendDialogModel.WillShareThisCoordinateWithAllianceMemberMessageWillBeSentToAllianceChat;
            // The position's Format() output is wrapped in parentheses and placed directly before
            // the name, with no space between them. For the name "Camp" the result is "(<formatted
            // position>)Camp". Only this combined string is kept, not the name or position.
            DefaultMessage = $"({globalPosition.Format()}){name}";
		}

		#region Properties

		#region Title

		static readonly System.ComponentModel.PropertyChangedEventArgs TitleProperty
			= new System.ComponentModel.PropertyChangedEventArgs("Title");

		public string Title
		{
			get { return _value.Title; }
			set { SetProperty(ref _value.Title, value, TitleProperty); }
		}

		#endregion

		#region Description

		static readonly System.ComponentModel.PropertyChangedEventArgs DescriptionProperty
			= new System.ComponentModel.PropertyChangedEventArgs("Description");

		public string Description
		{
			get { return _value.Description; }
            set { SetProperty(ref _value.Description, value, DescriptionProperty); }
		}

        #endregion

        #region DefaultMessage

        static readonly System.ComponentModel.PropertyChangedEventArgs DefaultMessageProperty
            = new System.ComponentModel.PropertyChangedEventArgs("DefaultMessage");

        public string DefaultMessage
        {
            get { return _value.DefaultMessage; }
            set { SetProperty(ref _value.DefaultMessage, value, DefaultMessageProperty); }
        }

        #endregion
        #endregion

        #region NotifyPropertyChanged

        private NotifyRecord _value;

		private struct NotifyRecord
		{
			public string Title;
			public string Description;
            public string DefaultMessage;
		}

		#endregion
	}
}
