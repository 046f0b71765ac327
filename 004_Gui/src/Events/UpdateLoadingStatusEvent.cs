/*
 * Prism pub-sub flag event; PhotoLedgerViewModel publishes true before conversion and false after
 * it.
 */
using Prism.Events;

namespace Gui.Events
{
	public class UpdateLoadingStatusEvent : PubSubEvent<bool>
	{
	}
}
