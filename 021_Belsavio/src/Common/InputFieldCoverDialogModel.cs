/*
 * Exposes an input field's end-of-edit events as an observable, which the cover dialog subscribes
 * to in order to close itself.
 */
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Common;
using UnityEngine.UI;
using UniRx;


namespace Belsavio.Common
{
	public class InputFieldCoverDialogModel
	{
		private InputField _inputField;
		public InputFieldCoverDialogModel(InputField inputField)
		{
			this._inputField = inputField;
		}
		public System.IObservable<string> OnEndEdit => _inputField.OnEndEditAsObservable();
	}
}
