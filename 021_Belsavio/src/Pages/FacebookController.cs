using System.Threading;
using System.Threading.Tasks;
using I2.Loc;

namespace Belsavio.Pages
{
	/// <summary>
	/// Stand-in for the Facebook SDK's login, which these machines lack: it signs nobody in, every
	/// login fails with the controller's error term.
	/// </summary>
	internal class FacebookController
	{
		private readonly LoadingIndicator _loading;

		public FacebookController(LoadingIndicator loading)
		{
			_loading = loading;
		}

		public Task<FacebookLoginResult> LoginAsync(CancellationToken ct)
		{
			return Task.FromResult(new FacebookLoginResult(null, ScriptLocalization.TermDefinition_FacebookController.LoginFacebookAccountFailed));
		}
	}

	/// <summary>
	/// The outcome of a Facebook login: the access token, or the error message when it failed.
	/// </summary>
	internal class FacebookLoginResult
	{
		public FacebookLoginResult(string accessToken, string errorMessage)
		{
			AccessToken = accessToken;
			ErrorMessage = errorMessage;
		}

		public string AccessToken { get; private set; }

		public string ErrorMessage { get; private set; }

		public bool IsFaulted { get { return ErrorMessage != null; } }

		public enum ErrorTypes
		{
			SucceedLogin,
			FailedLogin,
		}

		public ErrorTypes ErrorType { get { return IsFaulted ? ErrorTypes.FailedLogin : ErrorTypes.SucceedLogin; } }

		/// <summary>
		/// The name of the Facebook user who signed in.
		/// </summary>
		public string Username { get; private set; }
	}
}
