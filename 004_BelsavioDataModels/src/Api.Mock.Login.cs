/*
 * Registers in-process handlers for the login, portable and social account, player config,
 * synchronization, translation, main quest, invitation, fulfill, collaboration code, review and
 * token calls. Each method casts _client to DummyApiClient and, only when that succeeds, adds a
 * lambda under the call's name. The lambda converts the untyped argument to the handler's request
 * type and forwards it. The ApiFactory constructor builds its Api over a DummyApiClient before
 * running its Initialize…Mock methods, so registrations made from there take effect.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    public partial class Api
    {
		/// <summary>
		/// An argument of a type other than ForceLoginRequest makes the cast throw
		/// InvalidCastException when the call runs, not when it is registered.
		/// </summary>
		public void RegisterForceLoginMock(Func<ForceLoginRequest, Task<ForceLoginResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ForceLogin", arg => f((ForceLoginRequest)arg));
		}
		public void RegisterGetForceLoginUserMock(Func<GetForceLoginUserRequest, Task<GetForceLoginUserResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetForceLoginUser", arg => f((GetForceLoginUserRequest)arg));
		}
		/// <summary>
		/// Portable accounts log in and authenticate through separate calls with separate request
		/// types.
		/// </summary>
		public void RegisterLoginPortableAccountMock(Func<LoginPortableAccountRequest, Task<LoginPortableAccountResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("LoginPortableAccount", arg => f((LoginPortableAccountRequest)arg));
		}
		public void RegisterAuthenticatePortableAccountMock(Func<AuthenticatePortableAccountRequest, Task<AuthenticatePortableAccountResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("AuthenticatePortableAccount", arg => f((AuthenticatePortableAccountRequest)arg));
		}
		/// <summary>
		/// Each of the four social account calls needs its own handler, since their request types
		/// differ.
		/// </summary>
		public void RegisterGetSocialAccountExistsMock(Func<GetSocialAccountExistsRequest, Task<GetSocialAccountExistsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetSocialAccountExists", arg => f((GetSocialAccountExistsRequest)arg));
		}
		public void RegisterGetSocialAccountOtherAssociationMock(Func<GetSocialAccountOtherAssociationRequest, Task<GetSocialAccountOtherAssociationResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetSocialAccountOtherAssociation", arg => f((GetSocialAccountOtherAssociationRequest)arg));
		}
		public void RegisterLoginSocialAccountMock(Func<LoginSocialAccountRequest, Task<LoginSocialAccountResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("LoginSocialAccount", arg => f((LoginSocialAccountRequest)arg));
		}
		public void RegisterRegisterSocialAccountMock(Func<RegisterSocialAccountRequest, Task<RegisterSocialAccountResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("RegisterSocialAccount", arg => f((RegisterSocialAccountRequest)arg));
		}
		/// <summary>
		/// Reading the player config takes no request body, so the argument reaches the handler
		/// cast to Null.
		/// </summary>
		public void RegisterGetPlayerConfigMock(Func<Null, Task<GetPlayerConfigResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetPlayerConfig", arg => f((Null)arg));
		}
		/// <summary>
		/// Setting the config answers Task&lt;Null&gt;, so there is no response body to build.
		/// </summary>
		public void RegisterSetPlayerConfigMock(Func<SetPlayerConfigRequest, Task<Null>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SetPlayerConfig", arg => f((SetPlayerConfigRequest)arg));
		}
		/// <summary>
		/// Status synchronization carries a request; job completion synchronization below does not.
		/// </summary>
		public void RegisterSynchronizeStatusMock(Func<SynchronizeStatusRequest, Task<SynchronizeStatusResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SynchronizeStatus", arg => f((SynchronizeStatusRequest)arg));
		}
		public void RegisterSynchronizeJobCompletionMock(Func<Null, Task<SynchronizeJobCompletionResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SynchronizeJobCompletion", arg => f((Null)arg));
		}
		/// <summary>
		/// Chat messages and mail are translated through two calls with separate request types.
		/// </summary>
		public void RegisterTranslateChatMessageMock(Func<TranslateChatMessageRequest, Task<TranslateChatMessageResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("TranslateChatMessage", arg => f((TranslateChatMessageRequest)arg));
		}
		public void RegisterTranslateMailMock(Func<TranslateMailRequest, Task<TranslateMailResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("TranslateMail", arg => f((TranslateMailRequest)arg));
		}
		public void RegisterNextMainQuestMock(Func<NextMainQuestRequest, Task<NextMainQuestResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("NextMainQuest", arg => f((NextMainQuestRequest)arg));
		}
		/// <summary>
		/// Invitation info is read with no request; activating a code needs an
		/// ActivateInvitationCodeRequest.
		/// </summary>
		public void RegisterGetInvitationInfoMock(Func<Null, Task<GetInvitationInfoResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetInvitationInfo", arg => f((Null)arg));
		}
		public void RegisterActivateInvitationCodeMock(Func<ActivateInvitationCodeRequest, Task<ActivateInvitationCodeResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ActivateInvitationCode", arg => f((ActivateInvitationCodeRequest)arg));
		}
		public void RegisterGetFulfillResultMock(Func<GetFulfillResultRequest, Task<GetFulfillResultResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetFulfillResult", arg => f((GetFulfillResultRequest)arg));
		}
		/// <summary>
		/// Recommended lineup synchronization takes Null, like SynchronizeJobCompletion.
		/// </summary>
		public void RegisterSynchronizeRecommendedLineupMock(Func<Null, Task<SynchronizeRecommendedLineupResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SynchronizeRecommendedLineup", arg => f((Null)arg));
		}
		/// <summary>
		/// Collaboration codes go through validate, activate and a counter increment; the increment
		/// answers Task&lt;Null&gt;.
		/// </summary>
		public void RegisterValidateCollaborationCodeMock(Func<ValidateCollaborationCodeRequest, Task<ValidateCollaborationCodeResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ValidateCollaborationCode", arg => f((ValidateCollaborationCodeRequest)arg));
		}
		public void RegisterActivateCollaborationCodeMock(Func<ActivateCollaborationCodeRequest, Task<ActivateCollaborationCodeResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ActivateCollaborationCode", arg => f((ActivateCollaborationCodeRequest)arg));
		}
		public void RegisterIncrementCollaborationCounterMock(Func<IncrementCollaborationCounterRequest, Task<Null>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("IncrementCollaborationCounter", arg => f((IncrementCollaborationCounterRequest)arg));
		}
		/// <summary>
		/// ReviewApplication and RequestToken both take Null, so the handler's argument is the
		/// client's value cast to Null and carries no data.
		/// </summary>
		public void RegisterReviewApplicationMock(Func<Null, Task<ReviewApplicationResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReviewApplication", arg => f((Null)arg));
		}
		public void RegisterRequestTokenMock(Func<Null, Task<RequestTokenResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("RequestToken", arg => f((Null)arg));
		}
    }
}
