/*
 * Event names and parameter names for analytics. Callers pass their ToString names, and members
 * ending in _FAIL mark failed operations.
 */
namespace Gui.Analysis
{
	public enum TrackingEvent
	{
		Load,
		Load_FAIL,
		ReportConversion,
		ReportConversion_Setting,
		ReportConversion_Seminormality,
		ReportConversion_FAIL,
		PhotoLedger,
		PhotoLedger_FAIL,
		Information,
	}

	public enum TrackingCategory
	{
		Cause,
		Value,
		Message,
		ExecutionTime,
		DataPath,
		ExcludedLayer,
		PaperSetting,
		Photos,
		PhotoLedgerType,
		Cameras,
		ExceptionMessage,
	}
}
