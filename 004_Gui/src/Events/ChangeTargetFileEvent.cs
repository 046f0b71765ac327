/*
 * Prism pub-sub event that hands one string payload to its subscribers.
 */
using Prism.Events;

namespace Gui.Events
{
	public class ChangeTargetFileEvent : PubSubEvent<string>
	{
	}
}
