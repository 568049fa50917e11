/*
 * Caches each user's shortened display name under a 64-bit key built from the alliance id and the
 * user id. The name is computed on the first request, using the colosseum flag fixed at
 * construction.
 */
using System.Collections.Generic;
using Belsavio.Models;
using WelneLio;
using Belsavio.DataModels;
using System;
using I2.Loc;
using Belsavio.Common.Job;



namespace Belsavio
{
	public class ShortenedDisplayNameCache : IDisposable
	{
		private bool _isColosseum;

		private Dictionary<ulong, string> _cache = new Dictionary<ulong, string>();

		public ShortenedDisplayNameCache(bool isColosseum)
		{
			this._isColosseum = isColosseum;
		}

		const UInt64 EmptyAllianceId = 0;

		UInt64 GetKey(IUser user)
		{
			// A user without an alliance uses 0 as the alliance id.
			UInt64 isAllianceSummary = (UInt64)(user.HasAlliance ? user.AllianceSummary.Id : (long)EmptyAllianceId);
			// The alliance id fills the upper 32 bits and the user id the lower 32. For example,
			// alliance 5 and user 7 give 0x0000000500000007. Only the low 32 bits of each id take
			// part in the key.
			UInt64 allianceId = isAllianceSummary << 32;
			return allianceId | (uint)user.Id;
		}

		public string Get(IUser user)
		{
			UInt64 key = GetKey(user);
			string shortenedDisplayName;
			if (_cache.TryGetValue(key, out shortenedDisplayName))
			{
				return shortenedDisplayName;
			}

			shortenedDisplayName = user.GetShortenedDisplayName(_isColosseum);
			_cache[key] = shortenedDisplayName;
			return shortenedDisplayName;
		}

		public bool TryRemove(IUser user)
		{
			// The key includes the alliance, so removal finds only an entry cached while the user
			// had the same alliance.
			UInt64 key = GetKey(user);
			return _cache.Remove(key);
		}

		public void Dispose()
		{
			// Only empties the cache; Get still works afterwards and refills it.
			_cache.Clear();
		}
	}
}
