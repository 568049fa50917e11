/*
 * Sends rank-reward, blacklist and bookmark requests to fixed server paths through _client. Every
 * method follows the same sequence: call OnRequest with the argument, wait on _lock, post, release
 * the lock, then call OnResponse. Because all of them share _lock, calls made through one Api
 * instance are posted one after another rather than in parallel.
 */
using System;
using Belsavio;
using System.Threading.Tasks;
using System.Threading;
namespace Belsavio.DataModels
{
	public partial class Api : IApi
	{
		///<summary>
		///団転生お祝いプレゼントを受け取る
		///ResultCodeからの追加はございません
		///</summary>
		public async Task<ReceiveRankRewardsResponse> ReceiveRankRewards(ReceiveRankRewardsRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
		{
			OnRequest("ReceiveRankRewards", arg);
			ReceiveRankRewardsResponse res=null;
			// Records whether WaitAsync finished. If ct cancels the wait, the finally block must
			// skip Release, because nothing was taken.
			bool acquired=false;
			try
			{
			await _lock.WaitAsync(ct).ConfigureAwait(false);
			acquired = true;
			// The first string names the call and the second is the server path. The false flag is
			// passed the same way by every method here.
			res = await _client.Post<ReceiveRankRewardsRequest, ReceiveRankRewardsResponse>("ReceiveRankRewards", "/Vip/receiveRankRewards", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
			if(acquired) _lock.Release();
			// Runs inside finally, so a cancelled wait or a throwing Post still reaches
			// OnResponse, with res still null, before the exception propagates.
			OnResponse("ReceiveRankRewards", res);
			}
			// Reached only when Post returned without throwing, so res holds whatever the client
			// produced.
			return res;
		}

		///<summary>
		///ブラックリストユーザ追加
		///ブラックリストにユーザを追加する
		///</summary>
		public async Task<AddBlacklistResponse> AddBlacklist(AddBlacklistRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
		{
			OnRequest("AddBlacklist", arg);
			AddBlacklistResponse res=null;
			bool acquired=false;
			try
			{
			await _lock.WaitAsync(ct).ConfigureAwait(false);
			acquired = true;
			// Same lock, post and release sequence as ReceiveRankRewards; only the name, path and
			// types differ.
			res = await _client.Post<AddBlacklistRequest, AddBlacklistResponse>("AddBlacklist", "/Blacklist/addBlacklist", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
			if(acquired) _lock.Release();
			OnResponse("AddBlacklist", res);
			}
			return res;
		}

		///<summary>
		///ブラックリストユーザ削除
		///ブラックリストからユーザを削除する
		///</summary>
		public async Task<RemoveBlacklistResponse> RemoveBlacklist(RemoveBlacklistRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
		{
			OnRequest("RemoveBlacklist", arg);
			RemoveBlacklistResponse res=null;
			bool acquired=false;
			try
			{
			await _lock.WaitAsync(ct).ConfigureAwait(false);
			acquired = true;
			// Posts to the removal path of the same controller that AddBlacklist uses.
			res = await _client.Post<RemoveBlacklistRequest, RemoveBlacklistResponse>("RemoveBlacklist", "/Blacklist/removeBlacklist", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
			if(acquired) _lock.Release();
			OnResponse("RemoveBlacklist", res);
			}
			return res;
		}

		///<summary>
		///ブックマークを追加
		///自分のブックマークにユーザ・拠点を登録する
		///</summary>
		public async Task<AddBookmarkResponse> AddBookmark(AddBookmarkRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
		{
			OnRequest("AddBookmark", arg);
			AddBookmarkResponse res=null;
			bool acquired=false;
			try
			{
			await _lock.WaitAsync(ct).ConfigureAwait(false);
			acquired = true;
			// Posts to the Bookmark controller that RemoveBookmark also uses.
			res = await _client.Post<AddBookmarkRequest, AddBookmarkResponse>("AddBookmark", "/Bookmark/addBookmark", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
			if(acquired) _lock.Release();
			OnResponse("AddBookmark", res);
			}
			return res;
		}

		///<summary>
		///ブックマークを削除
		///自分のブックマークを削除
		///</summary>
		public async Task<RemoveBookmarkResponse> RemoveBookmark(RemoveBookmarkRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
		{
			OnRequest("RemoveBookmark", arg);
			RemoveBookmarkResponse res=null;
			bool acquired=false;
			try
			{
			await _lock.WaitAsync(ct).ConfigureAwait(false);
			acquired = true;
			res = await _client.Post<RemoveBookmarkRequest, RemoveBookmarkResponse>("RemoveBookmark", "/Bookmark/removeBookmark", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
			if(acquired) _lock.Release();
			// As in the other methods, this runs after the lock is released, so its work does not
			// hold back the next queued call.
			OnResponse("RemoveBookmark", res);
			}
			return res;
		}
	}
}
