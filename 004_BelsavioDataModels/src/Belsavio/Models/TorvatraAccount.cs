/*
 * Builds an account from process arguments of the form /viewer_id=N and /onetime_token=T, and
 * returns null unless both are present and the id is nonzero.
 */
using System;

namespace Belsavio.Models
{
	public class TorvatraAccount
	{
		public int ViewerId { get; set; }
		public string OnetimeToken { get; set; }

		public TorvatraAccount(int viewerId, string onetimeToken) { ViewerId = viewerId; OnetimeToken = onetimeToken; }

		public static TorvatraAccount CreateFromCommandLineArgs()
		{
			var viewer_id = 0;
			string onetime_token = null;
			var args = Environment.GetCommandLineArgs();
			for (int i = 1; i < args.Length; i++)
			{
				var x = args[i];

				if (x.StartsWith("/viewer_id="))
				{
					// int.Parse throws if the text after '=' is not a number.
					viewer_id = int.Parse(x.Split('=')[1]);
				}
				else if (x.StartsWith("/onetime_token="))
				{
					// Splitting into at most two pieces keeps any '=' inside the token. A repeated
					// argument overwrites the earlier one.
					onetime_token = x.Split(new[] { '=' }, 2)[1];
				}
			}

			if (viewer_id == 0 || onetime_token == null) return null;

			return new TorvatraAccount(viewer_id, onetime_token);
		}
	}
}
