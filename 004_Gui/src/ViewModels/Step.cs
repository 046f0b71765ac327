/*
 * Stages of the page workflow; PageSelect is the zero default value.
 */
namespace Gui.ViewModels
{
	public enum Step
	{
		PageSelect,
		PaperSizeSelect,
		LayerSelect,
		PhotosSelect,
	}
}
