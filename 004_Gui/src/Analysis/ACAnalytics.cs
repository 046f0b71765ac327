/*
 * Forwards analytics events to App Center Analytics. The event name is the enum member's name
 * passed through Truncate(125). The tuple overload first builds a string dictionary and then calls
 * the dictionary overload.
 */
using System.Collections.Generic;
using System.Linq;

namespace Gui.Analysis
{
	public class ACAnalytics : IAnalytics
	{
		public void TrackEvent(TrackingEvent @event, params (string ParameterName, object ParameterValue)[] parameters)
		{
			// Null names and null values become empty strings, and values are turned into text
			// with ToString. Two parameters with the same name, including two null names, make
			// ToDictionary throw ArgumentException.
			var analyticsParameters =
				parameters.ToDictionary(
					p => p.ParameterName ?? string.Empty,
					v => v.ParameterValue?.ToString() ?? string.Empty);

			TrackEvent(@event, analyticsParameters);
		}

		public void TrackEvent(TrackingEvent @event, Dictionary<string, string> parameters = null)
		{
			Microsoft.AppCenter.Analytics.Analytics.TrackEvent(@event.ToString().Truncate(125), parameters);
		}

		public void TrackEvent(TrackingEvent @event)
		{
			Microsoft.AppCenter.Analytics.Analytics.TrackEvent(@event.ToString().Truncate(125));
		}
	}
}
