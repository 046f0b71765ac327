/*
 * Contract for an asynchronous check of whether a newer version exists.
 */
using System.Threading.Tasks;

namespace Gui.Models
{
	public interface IVersionChecker
	{
		Task<bool> CheckForUpdate();
	}
}
