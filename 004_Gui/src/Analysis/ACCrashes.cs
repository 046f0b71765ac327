/*
 * Sends a caught exception to App Center Crashes as a handled error.
 */
using System;

namespace Gui.Analysis
{
	public class ACCrashes : ICrashes
	{
		public void TrackError(Exception ex)
		{
			Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
		}
	}
}
