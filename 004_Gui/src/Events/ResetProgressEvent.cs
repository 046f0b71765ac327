/*
 * Prism pub-sub event that hands one integer payload to its subscribers.
 */
using Prism.Events;

namespace Gui.Events
{
	public class ResetProgressEvent : PubSubEvent<int>
	{
	}
}
