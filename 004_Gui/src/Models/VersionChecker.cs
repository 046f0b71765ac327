/*
 * Reports an update only when the local version is strictly older than the latest one; an equal or
 * newer local version gives false.
 */
using Gui.Analysis;
using System.Threading.Tasks;

namespace Gui.Models
{
	public class VersionChecker : IVersionChecker
	{
		private readonly IAppVersionClient client;
		private readonly ICrashes crashes;

		public VersionChecker(IAppVersionClient client, ICrashes crashes)
		{
			this.client = client;
			this.crashes = crashes;
		}

		public async Task<bool> CheckForUpdate()
		{
			try
			{
				var localVer = client.GetAppVersion();
				var latestVer = await client.GetLatestAppVersion();
				return localVer < latestVer;
			}
			catch (InvalidVersionException ex)
			{
				crashes.TrackError(ex);
			}
			return false;
		}
	}
}
