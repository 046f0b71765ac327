/*
 * Contract for tracking an event with no parameters, with name–value tuples, or with a ready
 * string dictionary.
 */
using System.Collections.Generic;

namespace Gui.Analysis
{
	public interface IAnalytics
	{
		void TrackEvent(TrackingEvent @event);

		void TrackEvent(TrackingEvent @event, params (string ParameterName, object ParameterValue)[] parameters);

		void TrackEvent(TrackingEvent @event, Dictionary<string, string> parameters);
	}
}
