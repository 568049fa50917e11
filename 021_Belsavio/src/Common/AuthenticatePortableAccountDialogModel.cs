/*
 * Holds the ID and password text shown by the portable account dialog, and both start as empty
 * strings. Each setter goes through SetProperty with a cached PropertyChangedEventArgs named "Id"
 * or "Password", the names the dialog's switch matches on.
 */
using System;

using WelneLio;
using WelneLio.ComponentModel;


namespace Belsavio.Common
{
	public class AuthenticatePortableAccountDialogModel : DisposeOnDetachingBindableBase
	{
		public AuthenticatePortableAccountDialogModel()
		{
			this.Id = String.Empty;
			this.Password = String.Empty;
		}


		#region INotifyPropartyChanged member

		private struct NotifyRecord
		{
			public String Id;
			public String Password;
		}

		/// <summary>
		/// Backing storage for both properties; SetProperty writes into its fields by reference.
		/// </summary>
		private NotifyRecord _value;


		private static readonly System.ComponentModel.PropertyChangedEventArgs IdProperty = new System.ComponentModel.PropertyChangedEventArgs( "Id" );
		private static readonly System.ComponentModel.PropertyChangedEventArgs PasswordProperty = new System.ComponentModel.PropertyChangedEventArgs( "Password" );

		#endregion


		public String Id
		{
			get { return this._value.Id; }
			set { this.SetProperty( ref this._value.Id, value, IdProperty ); }
		}

		public String Password
		{
			get { return this._value.Password; }
			set { this.SetProperty( ref this._value.Password, value, PasswordProperty ); }
		}
	}
}
