namespace Belsavio
{
	/// <summary>
	/// A term's text in the current language; with arguments, the term is a format filled with them.
	/// </summary>
	public static class LocalizeExtensions
	{
		public static string Localize(this string term, params object[] args)
		{
			var text = I2.Loc.ScriptLocalization.Get(term);
			return args.Length == 0 ? text : string.Format(text, args);
		}
	}
}
