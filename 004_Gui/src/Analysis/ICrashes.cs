/*
 * Contract for reporting a caught exception to a crash tracking service.
 */
using System;

namespace Gui.Analysis
{
	public interface ICrashes
	{
		void TrackError(Exception ex);
	}
}
