/*
 * Lists the files directly inside a folder, or returns none when the folder doesn't exist.
 */
using System.Collections.Generic;
using System.IO;

namespace Core.Shared.Extensions
{
	static class StringExtension
	{
		internal static IEnumerable<string> GetPhotoFiles(this string path)
		{
			if (!Directory.Exists(path))
				return new string[0];

			return Directory.GetFiles(path, "*", SearchOption.TopDirectoryOnly);
		}
	}
}
