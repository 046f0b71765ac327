using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Gui.Models
{
	public class AppVersion : IComparable<AppVersion>
	{
		public readonly string Version;

		private int GetEachVersion(int i)
		{
			// The string is split and parsed on each call. A part too large for int makes
			// int.Parse throw OverflowException here, not in the constructor.
			return Version.Split(".").Select(p => int.Parse(p)).ElementAt(i);
		}

		public AppVersion(string version)
		{
			if(! Regex.IsMatch(version, "^[0-9]+\\.[0-9]+\\.[0-9]+\\.[0-9]+$"))
			{
				throw new InvalidVersionException($"不正なバージョンです。{version}");
			}
			Version = version;
		}

		public int CompareTo(AppVersion obj)
		{
			for (var i = 0; i < 4; i++)
			{
				var x = GetEachVersion(i);
				var y = obj.GetEachVersion(i);

				if (x < y) { return -1; }
				if (x > y) { return 1; }
			}
			return 0;
		}

		public static bool operator <(AppVersion x, AppVersion y)
		{
			if (x is null) throw new ArgumentNullException(nameof(x));
			return x.CompareTo(y) < 0;
		}
		public static bool operator >(AppVersion x, AppVersion y) => y < x;
	}
	public class InvalidVersionException : Exception
	{
		public InvalidVersionException(string message) : base(message) { }
	}
}
