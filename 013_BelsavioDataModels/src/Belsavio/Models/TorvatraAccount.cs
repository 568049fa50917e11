/*
 * Builds an account from the /viewer_id= and /onetime_token= process arguments, skipping the
 * program path, and returns null unless both are present and the viewer id is non-zero. A later
 * duplicate argument overrides an earlier one.
 */
using System;


namespace Belsavio.Models
{
	public class TorvatraAccount
	{
		public int ViewerId { get; set; }
		public string OnetimeToken { get; set; }

		public TorvatraAccount(int viewerId, string onetimeToken)
		{
			ViewerId = viewerId;
			OnetimeToken = onetimeToken;
		}

		public static TorvatraAccount CreateFromCommandLineArgs()
		{
			var viewerId = 0;
			string onetimeToken = null;

			var arguments = Environment.GetCommandLineArgs();
			for (var i = 1; i < arguments.Length; i++)
			{
				var arg = arguments[i];
				if (arg.StartsWith("/viewer_id="))
				{
					viewerId = int.Parse(arg.Split('=')[1]);
				}
				else if (arg.StartsWith("/onetime_token="))
				{
					// Splits at the first '=' only, so /onetime_token=a=b keeps a=b.
					onetimeToken = arg.Split(new[] { '=' }, 2)[1];
				}
			}

			if (viewerId == 0 || onetimeToken == null) return null;

			return new TorvatraAccount(viewerId, onetimeToken);
		}
	}
}
