/*
 * Prism pub-sub event that delivers one integer value to its subscribers.
 */
using Prism.Events;

namespace Gui.Events
{
	public class UpdateProgressEvent : PubSubEvent<int>
	{
	}
}
