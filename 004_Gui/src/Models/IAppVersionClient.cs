/*
 * Contract for fetching the local and the latest published application versions.
 */
using System.Threading.Tasks;

namespace Gui.Models
{
	public interface IAppVersionClient
	{
		AppVersion GetAppVersion();
		Task<AppVersion> GetLatestAppVersion();
	}
}
