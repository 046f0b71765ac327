namespace Gui
{
	static class StringExtension
	{
		/// <summary>
		/// The first length characters; a shorter string stays as it is.
		/// </summary>
		public static string Truncate(this string value, int length) => value.Length <= length ? value : value.Substring(0, length);
	}
}
