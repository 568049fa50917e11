/*
 * A development dialog that looks up users by numeric id or by name and closes with the id of the
 * user picked from the result list; cancel closes it without an id. ForceLoginDialog is the view:
 * its buttons call into ForceLoginDialogModel, and the model's change notifications are pushed
 * back into the input field, the mode button and the list. The model keeps the typed text in
 * InputStore, which holds one saved text per mode and writes the active mode and each text to a
 * folder under the temporary cache path, so both survive reopening the dialog. The buttons reach
 * the model through ViewModel, which casts DataContext, so they depend on SetData having been
 * given the model.
 */
namespace Belsavio.Development
{
	using System;
	using System.ComponentModel;

	using I2.Loc;

	using WelneLio;
	using WelneLio.UI.Controls;

	using TaskNavigation.Navigatables.Dialogs;

	using UnityEngine;
	using UnityEngine.UI;

	[DataContextType(typeof(ForceLoginDialogModel))]
	public class ForceLoginDialog : ResultDialogBase<int?>, IDataContextType
	{
		[SerializeField] private InputField _userIdInputField;
		[SerializeField] private CommonButton _userIdButton;
		[SerializeField] private CommonButton _getUsersButton;
		[SerializeField] private CommonButton _cancelButton;
		[SerializeField] private Belsavio.ListView _userListView;

		Type IDataContextType.DataContextType { get { return typeof(ForceLoginDialogModel); } }

		protected override void StartInternal()
		{
			// View → View Model

			_userIdButton.Click.Subscribe(_ => ViewModel.InvertUserId(UserIdOrName));

			_getUsersButton.Click.Subscribe(_ =>
			{
				OnPropertyChanged(nameof(UserIdOrName));
				// GetUsers gets the raw field text; the model stores it under the current mode and
				// parses it only in id mode.
				ViewModel.GetUsers(_userIdInputField.text);
			});
			
			_cancelButton.Sound = SoundEffectNames.Cancel;
			_cancelButton.Click.Subscribe(_ => Close());

			// The item is cast to User, so the list must only hold User items, as bound from
			// Users.
			_userListView.ItemClicked.Subscribe(arg => 
			{
				var user = (Belsavio.DataModels.User)arg.EventArgs.Item;
				Close(user.Id);
			});
		}

		private void OnDataInitialized(ForceLoginDialogModel data)
		{
			_userIdInputField.text = data.UserIdOrName;
		}

		[BindingProperty("Users")]
		public Belsavio.DataModels.User [] Users
		{
			// Write-only: the array becomes the list view's data context and is not kept by this
			// view.
			set { _userListView.DataContext = value; }
		}

		[BindingProperty(nameof(IsUserId))]
		public bool IsUserId
		{
			// For true the button shows "Id", the keyboard is a number pad and only integers are
			// accepted; for false it shows "Name" with the default keyboard and no validation.
			set
			{
				_userIdButton.Label = value ? "Id" : "Name";
				_userIdInputField.keyboardType = value ? TouchScreenKeyboardType.NumberPad : TouchScreenKeyboardType.Default;
				_userIdInputField.characterValidation = value ? InputField.CharacterValidation.Integer : InputField.CharacterValidation.None;
			}
		}

		[BindingProperty(nameof(UserIdOrName))]
		public string UserIdOrName
		{
			get { return _userIdInputField.text; }
			set { _userIdInputField.text = value; }
		}

		public ForceLoginDialogModel ViewModel { get { return (ForceLoginDialogModel)DataContext; } }

		protected override void SetData(object source)
		{
			// this == null uses Unity's object equality, so a destroyed dialog returns here
			// instead of touching its controls.
			if (source is null || this == null)
				return;

			var data = source as ForceLoginDialogModel;

			if (data == null)
				throw new System.InvalidCastException(source.GetType().ToString() + " can't cast " + typeof(ForceLoginDialogModel).FullName);

			// The base call runs first so DataContext already holds the model when the private
			// overload pushes its values.
			base.SetData(source);
			SetData(data);
		}
		
		private void SetData(ForceLoginDialogModel data)
		{
			// 内容データを、このViewのBindablePropertyに流し込む.
			this.Users = data.Users;
			IsUserId = data.IsUserId;
			UserIdOrName = data.UserIdOrName;

			OnDataInitialized(data);
		}

		/// <summary>
		/// View to model: only the field text flows back, and setting it on the model also saves it
		/// through InputStore.
		/// </summary>
		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var data = this.DataContext as ForceLoginDialogModel;

			if (data == null)
				return;

			if (e.PropertyName == nameof(UserIdOrName)) { data.UserIdOrName = UserIdOrName; }
		}
		
		/// <summary>
		/// Model to view: each notified name refreshes its one bindable property; other names are
		/// ignored.
		/// </summary>
		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var data = this.DataContext as ForceLoginDialogModel;

			if (data == null)
				return;

			// ViewModelの変更をViewのBindableProperty経由でViewへ送る.
			if (e.PropertyName == nameof(Users)) { this.Users = data.Users; }
			if (e.PropertyName == nameof(IsUserId)) { IsUserId = data.IsUserId; }
			if (e.PropertyName == nameof(UserIdOrName)) { UserIdOrName = data.UserIdOrName; }			
		}
	}
}

namespace Belsavio.Development
{
	using System.ComponentModel;
	using System.Linq;
	
	using GeneratedCommon.Tasks;
	
	using WelneLio.ComponentModel;
	
	using Belsavio.Models;
	
	public class ForceLoginDialogModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Two slots: index 0 is the id text and index 1 the name text.
		/// </summary>
		InputStore _idStore;
		LoginModel _model;
		
		public ForceLoginDialogModel(LoginModel model)
		{
			_model = model;
			const string indexKey = "Debug_IdIndexKey";
			var valuesKeys = new string[] { "Debug_IdKey1", "Debug_IdKey2" };
			_idStore = new InputStore(indexKey, valuesKeys, string.Empty);
		}

		public bool IsUserId { get { return _idStore.Index == 0; } }

		public string UserIdOrName
		{
			get { return _idStore.Value; }
			set { _idStore.Value = value; OnPropertyChanged(nameof(UserIdOrName)); }
		}

		/// <summary>
		/// Example: in id mode with "123" typed, "123" is saved to the id slot, the index moves to
		/// 1, and both notifications switch the view to name mode and show the saved name text.
		/// </summary>
		public void InvertUserId(string value)
		{
			UserIdOrName = value;
			_idStore.IncIndex();
			OnPropertyChanged(nameof(IsUserId));
			OnPropertyChanged(nameof(UserIdOrName));
		}
		
		/// <summary>
		/// In id mode, text that does not parse, such as "abc" or empty, leaves both userId and
		/// name null; in name mode the text goes through unchanged. Nothing here handles a failed
		/// request.
		/// </summary>
		public void GetUsers(string value)
		{
			UserIdOrName = value;
			int? userId = null;
			string name = null;
			
			if (IsUserId)
			{
				int id;
				
				if (int.TryParse(UserIdOrName, out id))
					userId = id;
			}
			else
			{
				name = UserIdOrName;
			}
			
			_model.GetForceLoginUser(userId, name).OnSuccess(users => Users = users.Reverse().ToArray()).FireAndForget();
		}
		
		Belsavio.DataModels.User [] _users;
		public Belsavio.DataModels.User [] Users
		{
			get { return _users; }
			private set { SetProperty(ref _users, value, nameof(Users)); }
		}
	}
}

namespace Belsavio.Development {
	using System.Collections.Generic;

	using WelneLio.Storage;

	using UnityEngine;

	internal class InputStore {

		IKeyValueStorage _storage;
		readonly string _indexKey;
		readonly string [] _valueKeys;
		int _index;
		Dictionary<string, string> _values = new Dictionary<string, string>();

		public InputStore(string indexKey, string [] valueKeys, string defaultValue)
		{
			_indexKey = indexKey;
			_valueKeys = valueKeys;
			// Entries live in the Development/ForceLogin folder under Unity's temporary cache
			// path.
			var localStorage = new LocalFolderStorage(Application.temporaryCachePath);
			_storage = new LocalFolderKeyValueStorage(localStorage.OpenFolder("Development/ForceLogin"));

			var stored = _storage.Read(_indexKey);
			// A missing or non-numeric index falls back to 0; SetIndex then wraps it and writes it
			// back, so a stored "3" with two keys becomes 1.
			if (stored == null || !int.TryParse(stored, out _index))
				_index = 0;
			SetIndex(_index);

			_values.Clear();
			foreach (var valueKey in _valueKeys)
			{
				stored = _storage.Read(valueKey);
				// Missing or empty stored text becomes defaultValue.
				var value = string.IsNullOrEmpty(stored) ? defaultValue : stored;
				_values.Add(valueKey, value);
			}
		}

		public int Index { get { return _index; } }

		public void IncIndex()
		{
			SetIndex(_index + 1);
		}

		/// <summary>
		/// The index wraps by the key count, so with two keys 1 + 1 gives 0; every change is
		/// written straight to storage.
		/// </summary>
		public void SetIndex(int index)
		{
			_index = index % _valueKeys.Length;
			_storage.Write(_indexKey, _index.ToString());
		}

		/// <summary>
		/// Reads come from the in-memory copy; writes update it and storage at once.
		/// </summary>
		public string Value
		{
			get
			{
				var key = _valueKeys[_index];
				return _values[key];
			}
			set
			{
				var key = _valueKeys[_index];
				_values[key] = value;
				_storage.Write(key, value);
			}
		}
	}
}
